// Stand-in for the Unity engine's 2D physics: box colliders and a point raycast; collisions
// come from the host through Engine.Collide. Camera maps screen to world one to one.
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        bool trigger;

        public bool isTrigger
        {
            get => trigger;
            set => Engine.Change(ref trigger, value, name, "isTrigger " + Engine.Format(value));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal bool Holds(Vector2 point)
        {
            Vector3 centre = transform.position + (Vector3)offset;
            return System.Math.Abs(point.x - centre.x) <= size.x / 2 && System.Math.Abs(point.y - centre.y) <= size.y / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public Transform transform => collider == null ? null : collider.transform;
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }

        public Transform transform => gameObject.transform;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The direction is ignored and only boxes holding the origin are hit, unlike Unity, which
        /// casts a ray along the direction.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<BoxCollider2D>())
                .FirstOrDefault(box => box.enabled && box.Holds(origin))
        };
    }

    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
