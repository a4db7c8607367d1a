// Unity's part for the "prototype" scene: its assets and objects built in code, serialized fields set
// by reflection as Unity's loader does, and the touch screen and physics played for the session.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register builds the prefabs and the scene builder; Finger, Stroke, Play, Contacts and Trigger
/// then stand in for the touch screen and the physics, driving PlayerLoop frame by frame.
/// </summary>
public static class Prototype
{
    public static void Register()
    {
        // Set first, because Finger maps world points to pixels through Screen.height and the
        // screen centre.
        Screen.width = 1280;
        Screen.height = 720;
        // Asset drops the object from GameObject.live, so a prefab is never updated, found or met
        // by Contacts; only copies made by Instantiate, which join live, take part.
        GameObject line = PlayerLoop.Asset(Make("Line"));
        line.AddComponent<SpriteRenderer>();
        Line linePrefab = line.AddComponent<Line>();
        GameObject arrowPool = PlayerLoop.Asset(Make("Arrows"));
        GameObject slash = PlayerLoop.Asset(Make("Zangeki", null, 0, 0, "SlashAttack"));
        slash.AddComponent<SpriteRenderer>().color = Color.clear;
        // With its collider disabled, a copy of the slash is skipped by Contacts until that
        // collider is enabled.
        slash.AddComponent<PolygonCollider2D>().enabled = false;
        ZangekiEffect zangeki = slash.AddComponent<ZangekiEffect>();
        GameObject zyuu = PlayerLoop.Asset(Make("Zyuu", null, 0, 0, "ShotAttack"));
        zyuu.AddComponent<BoxCollider2D>();
        zyuu.AddComponent<Zyuu>();
        GameObject enemy = PlayerLoop.Asset(Make("Enemy", null, 6, 0, "Enemy"));
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, 1) };
        enemy.AddComponent<Rigidbody2D>();
        Enemy enemyPrefab = enemy.AddComponent<Enemy>();
        // Prefab backgrounds and grounds get no GroundManager; only the scene's own pieces below
        // are given one.
        List<GameObject> backGrounds = new List<GameObject> { PlayerLoop.Asset(BackGround("BackGround A", null, 0, null)), PlayerLoop.Asset(BackGround("BackGround B", null, 0, null)) };
        List<GameObject> grounds = new List<GameObject> { PlayerLoop.Asset(Ground("Ground A", null, null)), PlayerLoop.Asset(Ground("Ground B", null, null)) };
        GameObject particle = PlayerLoop.Asset(Make("KazagurumaParticle"));
        particle.AddComponent<Sakura>();
        PlayerLoop.resources["KazagurumaParticle"] = particle;

        // LoadLevel removes every live object before calling this, so each load builds the scene
        // afresh while the prefabs above, kept out of live, are shared.
        PlayerLoop.scenes["prototype"] = () =>
        {
            GameObject player = Make("Player", null, 0, 0, "Player");
            player.AddComponent<SpriteRenderer>();
            player.AddComponent<BoxCollider2D>();
            Player playerScript = Set(player.AddComponent<Player>(), ("hpList", new List<GameObject> { Make("HP1"), Make("HP2"), Make("HP3") }));
            // The camera is a child of the player at z -10, so it follows the player; Camera.main
            // finds it by the MainCamera tag.
            GameObject camera = Make("Main Camera", player.transform, 0, 0, "MainCamera");
            camera.transform.localPosition = new Vector3(0, 0, -10);
            camera.AddComponent<Camera>();
            InputManager input = Set(Make("InputManager").AddComponent<InputManager>(), ("linePrefab", linePrefab), ("text", Label("TouchCount")),
                ("debugText", Label("InputDebug")), ("zyuuPrefab", zyuu), ("zangekiPrefab", zangeki), ("arrowPoolPrefab", arrowPool));
            Set(Make("GameSystem").AddComponent<GameSystem>(), ("player", playerScript), ("debugText", Label("GameSystemDebug")), ("inputManager", input), ("scoreText", Label("Score")));
            Make("ArrowPool");
            Set(Make("EnemyManager").AddComponent<EnemyManager>(), ("enemyPrefab", enemyPrefab), ("enemyCountText", Label("EnemyCount")));

            Transform ornament = Make("GroundManager", Make("Ornament").transform).transform;
            GroundManager groundManager = ornament.gameObject.AddComponent<GroundManager>();
            // The two scene backgrounds sit at x 0 and x 21 under Ornament and point back at this
            // GroundManager.
            Set(groundManager, ("backGroundPrefab", backGrounds), ("underGroundPrefab", grounds), ("oldBackGround", BackGround("BackGround 1", ornament, 0, groundManager)),
                ("nowBackGround", BackGround("BackGround 2", ornament, 21, groundManager)), ("underGround", Ground("Ground", ornament, groundManager)));
            Set(ornament.gameObject.AddComponent<GroundManager1>(), ("BackGroundPrefab", backGrounds), ("UnderGroundPrefab", grounds), ("Player", player));

            GameObject pinwheel = Make("Kazaguruma", null, 3, 3);
            pinwheel.AddComponent<BoxCollider2D>();
            pinwheel.AddComponent<Kazaguruma>();
            GameObject crows = Make("Karasu", null, 12, 3);
            // Inactive, so the crow inside is left out of FindObjectsOfType, frames and
            // GameObject.Find until the group is activated; the EnemySponeCollider below is given
            // the group.
            crows.SetActive(false);
            GameObject crow = Make("Crow", crows.transform, 0, 0, "Enemy");
            crow.AddComponent<BoxCollider2D>();
            crow.AddComponent<Karasu>().SetEnemyMove(new List<Karasu.MovePattern> { Karasu.MovePattern.RightDown, Karasu.MovePattern.Player, Karasu.MovePattern.RightStraight },
                new List<float> { 0.2f, 0.5f, 0 }, player.transform);
            GameObject spone = Make("EnemySponeCollider", null, 10, 0);
            spone.AddComponent<BoxCollider2D>();
            Set(spone.AddComponent<EnemySponeCollider>(), ("karasu", crows));
        };
    }
    /// <summary>
    /// The parent is set before the local position, so x and y are relative to the parent; with no
    /// parent they are world coordinates.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent;
        gameObject.transform.localPosition = new Vector3(x, y);
        return gameObject;
    }
    /// <summary>
    /// Each name is looked up on T itself, public or not, not on the runtime type; an absent name
    /// gives null and SetValue then throws NullReferenceException, and a value of the wrong type
    /// throws ArgumentException.
    /// </summary>
    static T Set<T>(T component, params (string name, object value)[] fields)
    {
        foreach (var field in fields)
        {
            typeof(T).GetField(field.name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(component, field.value);
        }
        return component;
    }
    /// <summary>
    /// Each label is a root object named for its role, which is how Program finds the Score text
    /// through GameObject.Find.
    /// </summary>
    static Text Label(string name)
    {
        return Make(name).AddComponent<Text>();
    }
    static GameObject BackGround(string name, Transform parent, float x, GroundManager groundManager)
    {
        GameObject backGround = Make(name, parent, x);
        backGround.AddComponent<BoxCollider2D>();
        backGround.AddComponent<BackGround>().groundManeger = groundManager;
        return backGround;
    }
    static GameObject Ground(string name, Transform parent, GroundManager groundManager)
    {
        // Grounds sit at y -4; their ChangeRange child carries the collider and an UnderGround
        // that points back at the ground.
        GameObject ground = Make(name, parent, 0, -4);
        GameObject changeRange = Make("ChangeRange", ground.transform);
        changeRange.AddComponent<BoxCollider2D>();
        UnderGround underGround = changeRange.AddComponent<UnderGround>();
        underGround.groundManeger = groundManager;
        underGround.parentGround = ground;
        return ground;
    }

    // The touch screen: a finger on each world point, or none.
    public static void Finger(params Vector3[] points)
    {
        Camera camera = Camera.main;
        Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f);
        // The inverse of Camera.ScreenToWorldPoint: with orthographicSize 5 and height 720, one
        // unit is 72 pixels, so a point one unit right of the camera lands at x 712; z is lost in
        // the Vector2.
        Input.touches = points.Select(p => new Touch { position = centre + (p - camera.transform.position) * (Screen.height / 2f / camera.orthographicSize) }).ToArray();
    }
    // A finger put down on one world point and drawn to another, a frame each step, then lifted.
    public static void Stroke(Vector3 from, Vector3 to)
    {
        // One step per half unit, plus one: a 2.86-unit stroke gives 6 steps, so 7 frames along
        // the line; a tap gives 1 step, so two frames on the point after the first touch.
        int steps = (int)(Vector3.Distance(from, to) / 0.5f) + 1;
        Finger(from);
        PlayerLoop.Frame();
        for (int i = 0; i <= steps; i++)
        {
            Finger(from + (to - from) * ((float)i / steps));
            PlayerLoop.Frame();
        }
        // No points means no touches, so the next frame sees the finger lifted.
        Finger();
        PlayerLoop.Frame();
    }
    // Frames, each followed by the physics' contacts.
    public static void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame();
            Contacts();
        }
    }
    // The physics: an attack whose collider is on meets each enemy and pinwheel within a unit of it.
    public static void Contacts()
    {
        Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
        // Snapshot of all colliders on active objects; attacks must be enabled and tagged, while
        // targets are tagged Enemy or carry a Kazaguruma, enabled or not.
        foreach (Collider2D attack in colliders.Where(c => c.enabled && (c.tag == "SlashAttack" || c.tag == "ShotAttack")))
        {
            foreach (Collider2D target in colliders.Where(c => c.tag == "Enemy" || c.GetComponent<Kazaguruma>() != null))
            {
                // Unity's == treats destroyed objects as null, so a collider destroyed by an
                // earlier Trigger in this pass is skipped; distance is between transform positions
                // in x and y, not collider shapes.
                if (attack != null && target != null && Vector2.Distance(attack.transform.position, target.transform.position) < 1)
                {
                    Trigger(attack.gameObject, target.gameObject);
                }
            }
        }
    }
    // Unity's physics sends OnTriggerEnter2D to both objects, each with the other's collider.
    public static void Trigger(GameObject a, GameObject b)
    {
        // Each side gets the other's first Collider2D, as found by GetComponent.
        Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
        a.SendMessage("OnTriggerEnter2D", colliderB);
        b.SendMessage("OnTriggerEnter2D", colliderA);
    }
}
