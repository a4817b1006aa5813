// Stand-in for Unity's Transform and RectTransform: positions and scales through the parent chain; rotation is kept as
// euler angles and does not move anything.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Vector3 scale = Vector3.one;
        Vector3 euler;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 lossyScale { get { return parentT is null ? scale : Vector3.Scale(parentT.lossyScale, scale); } }

        public Vector3 position
        {
            // World position ignores rotation here; Unity also rotates the offset by the parent's
            // rotation, so children of a rotated parent land elsewhere.
            get { return parentT is null ? localPos : parentT.position + Vector3.Scale(parentT.lossyScale, localPos); }
            set { localPos = parentT is null ? value : Unscale(value - parentT.position, parentT.lossyScale); }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(euler.x, euler.y, euler.z); }
            set { euler = value.eulerAngles; }
        }

        /// <summary>
        /// Adds raw euler angles here, while Unity composes quaternions and reports eulerAngles
        /// wrapped to 0–360.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { euler += new Vector3(xAngle, yAngle, zAngle); }

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>Appends this as p's last child (or a last root for null).</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = go.activeInHierarchy;
            Vector3 worldPos = position, worldScale = lossyScale;
            Reparent(p);
            if (worldPositionStays)
            {
                position = worldPos;
                scale = p is null ? worldScale : Unscale(worldScale, p.lossyScale);
            }
            Engine.ActiveChanged(go, was);
        }

        internal void Reparent(Transform p)
        {
            if (parentT is null) Engine.roots.Remove(go);
            else parentT.children.Remove(this);
            parentT = p;
            if (p is null) Engine.roots.Add(go);
            else p.children.Add(this);
        }

        static Vector3 Unscale(Vector3 v, Vector3 s)
        {
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }
    }

    /// <summary>anchoredPosition is the local position's x, y; the other members are plain stored values
    /// (sizeDelta gives a graphic's hit rectangle).</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 offsetMin;
        public Vector2 offsetMax;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
