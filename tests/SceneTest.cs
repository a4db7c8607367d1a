using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the "prototype" scene that the example builds and plays its first frame.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Prototype.Register();
        // Clears fingers left by an earlier test before the scene loads.
        Input.touches = new Touch[0];
        Application.LoadLevel("prototype");
        PlayerLoop.Frame();
    }
    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>().FirstOrDefault();
    }
    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame();
        }
    }
    protected static object Field(object target, string name)
    {
        // Non-public instance fields only; a wrong name makes GetField give null and this throw.
        return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }
    // Unity's physics sends OnCollisionEnter2D to both objects.
    protected static void Collide(GameObject a, GameObject b)
    {
        a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
        b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
    }
}
