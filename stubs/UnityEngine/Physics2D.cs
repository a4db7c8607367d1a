// Stand-ins for Unity's SpriteRenderer, Rigidbody2D, colliders and Collision2D. They hold values only:
// no rendering or physics; the host sends the contact messages.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}
