// The start: loads the "prototype" scene and plays a short session through the touch screen and the physics.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static void Main()
    {
        // Register has to come first, because it fills PlayerLoop.scenes with the "prototype"
        // builder that LoadLevel runs.
        Prototype.Register();
        Application.LoadLevel("prototype");
        PlayerLoop.Frame();
        // A second frame gives Start and Update to any script created during the first, since each
        // frame starts only the scripts found at its beginning.
        PlayerLoop.Frame();
        Vector3 enemy = Object.FindObjectsOfType<Enemy>()[0].transform.position;
        System.Console.WriteLine("Enemy at " + enemy);
        // The finger goes from 1.36 above to 1.5 below the enemy and 0.3 to its left, a vertical
        // line of 2.86 units drawn in six steps.
        Prototype.Stroke(enemy + new Vector3(-0.3f, 1.36f), enemy + new Vector3(-0.3f, -1.5f));
        System.Console.WriteLine("Stroke across the enemy released: " + Object.FindObjectsOfType<ZangekiEffect>().Length + " slash effects");
        Prototype.Play(6);
        Enemy[] enemies = Object.FindObjectsOfType<Enemy>();
        Rigidbody2D[] pieces = Object.FindObjectsOfType<Rigidbody2D>();
        System.Console.WriteLine(enemies.Length > 0 ? "Enemy at " + enemies[0].transform.position
            : "Enemy cut into " + pieces.Length + " pieces, falling with gravity " + string.Join(" and ", pieces.Select(p => p.gravityScale)));

        Vector3 pinwheel = Object.FindObjectsOfType<Kazaguruma>()[0].transform.position;
        // The same start and end point make a tap on the pinwheel.
        Prototype.Stroke(pinwheel, pinwheel);
        Prototype.Contacts();
        Zyuu shot = Object.FindObjectsOfType<Zyuu>()[0];
        System.Console.WriteLine("Tap on the pinwheel: shot at " + shot.transform.position);
        shot.gameObject.SendMessage("OnAnimationFinish");
        System.Console.WriteLine(GameObject.Find("Score").GetComponent<Text>().text);
        System.Console.WriteLine("Player HP: " + Object.FindObjectsOfType<Player>()[0].playerHP);
    }
}
