// Stand-in for UnityEngine.Transform (the Unity engine can't be had here): the object tree, with
// positions, scales and rotations kept as plain values (a parent's position adds to its children's).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> m_children = new List<Transform>();
        Transform m_parent;
        Vector3 m_euler;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => m_parent;
            set => SetParent(value, true);
        }

        public Transform root => m_parent == null ? this : m_parent.root;

        public Vector3 position
        {
            get => m_parent == null ? localPosition : m_parent.position + localPosition;
            set => localPosition = m_parent == null ? value : value - m_parent.position;
        }

        public Vector3 localEulerAngles
        {
            get => new Vector3(Mathf.Repeat(m_euler.x, 360f), Mathf.Repeat(m_euler.y, 360f), Mathf.Repeat(m_euler.z, 360f));
            set => m_euler = value;
        }

        /// <summary>
        /// World rotation and eulerAngles here are just the local ones. Parent rotations are not
        /// combined with them as Unity does.
        /// </summary>
        public Vector3 eulerAngles
        {
            get => localEulerAngles;
            set => localEulerAngles = value;
        }

        public Quaternion localRotation
        {
            get => Quaternion.Euler(m_euler);
            set => m_euler = value.eulerAngles;
        }

        public Quaternion rotation
        {
            get => localRotation;
            set => localRotation = value;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        /// <summary>
        /// Keeping the world position here changes only localPosition. Unity also adjusts rotation
        /// and scale so the object stays put.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            m_parent?.m_children.Remove(this);
            m_parent = parent;
            parent?.m_children.Add(this);
            if (worldPositionStays)
                position = world;
            if (parent != null && parent.gameObject.m_inScene && !gameObject.m_inScene)
                gameObject.EnterScene();
        }

        public Transform GetChild(int index) => m_children[index];

        // A path of child names separated by '/', as Unity's Transform.Find takes it.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.m_children.Find(c => c.gameObject.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
            m_euler = other.m_euler;
        }
    }
}
