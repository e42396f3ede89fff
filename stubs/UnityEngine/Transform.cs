// Stand-in for the Unity engine's Transform, BoxCollider and Time. Positions follow their parent
// by translation; a box collider is a box around its world position.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // World position is the parent's position plus localPosition; the parent's rotation
            // and scale are ignored, unlike Unity, which applies both.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        /// <summary>Keeps the world position, as the engine does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
            if (wasActive != gameObject.activeInHierarchy) EngineHost.ActivationChanged(gameObject, !wasActive);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>A child by name, or a path of names separated by '/'.</summary>
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                current = current.children.Find(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray()) child.parent = null;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal bool Overlaps(BoxCollider other)
        {
            // The box is not scaled or turned with its transform, unlike Unity's collider bounds.
            Vector3 a = transform.position + center, b = other.transform.position + other.center;
            return System.Math.Abs(a.x - b.x) * 2 < System.Math.Abs(size.x) + System.Math.Abs(other.size.x)
                && System.Math.Abs(a.y - b.y) * 2 < System.Math.Abs(size.y) + System.Math.Abs(other.size.y)
                && System.Math.Abs(a.z - b.z) * 2 < System.Math.Abs(size.z) + System.Math.Abs(other.size.z);
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }
}
