// Stand-in for Unity's Transform: hierarchy and positions (scale is stored, not composed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Tracks parent and child links and the scene root list, keeping world position across
    /// reparenting.
    /// </summary>
    public class Transform : Component
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Vector3 m_LocalScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        // the world position stays
        public void SetParent(Transform p)
        {
            if (ReferenceEquals(p, m_Parent))
                return;
            for (Transform t = p; t != null; t = t.m_Parent)
            {
                if (t == this)
                {
                    Debug.LogError("SetParent: cannot parent " + name + " to its own child");
                    return;
                }
            }
            Vector3 world = position;
            bool wasActive = m_GameObject.activeInHierarchy;
            Attach(p);
            position = world;
            if (wasActive != m_GameObject.activeInHierarchy)
                Engine.RefreshTree(m_GameObject);
        }

        // moves this transform under p (or to the roots) without messages
        internal void Attach(Transform p)
        {
            if (m_Parent != null)
                m_Parent.m_Children.Remove(this);
            else
                Engine.s_Roots.Remove(m_GameObject);
            m_Parent = p;
            if (p != null)
                p.m_Children.Add(this);
            else if (!m_GameObject.m_Destroyed)
                Engine.s_Roots.Add(m_GameObject);
        }

        public Vector3 position
        {
            // World position is just the sum of local offsets up the parent chain, whereas Unity
            // also applies each parent's rotation and scale.
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        internal Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.m_Children)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next == null)
                    return null;
                t = next;
            }
            return t;
        }
    }
}
