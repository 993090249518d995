// Stand-in for Unity's Transform: a place in the hierarchy with local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
        }

        /// <summary>
        /// With worldPositionStays the world position and rotation are kept; otherwise the local
        /// ones are, relative to the new parent.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            bool wasActive = gameObject.activeInHierarchy;

            // Unlike Unity, which with worldPositionStays also changes localScale so that the
            // world scale is kept, this stub keeps only the world position and rotation;
            // localScale is left as it was, so the lossy scale can change under a scaled parent.
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);

            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }

            if (wasActive != gameObject.activeInHierarchy)
                EngineHost.ActivationChanged(gameObject);
        }

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get
            {
                if (parent == null)
                    return localPosition;

                return parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            }
            set
            {
                if (parent == null)
                {
                    localPosition = value;
                    return;
                }

                Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                Vector3 scale = parent.lossyScale;
                localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        /// <summary>
        /// Moves this transform to the index among its siblings, which sets the draw order.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            // A transform with no parent is left where it is in this stub, whereas Unity moves a
            // root object among the scene's root objects.
            List<Transform> siblings = parent == null ? null : parent.children;
            if (siblings == null)
                return;

            siblings.Remove(this);
            siblings.Insert(System.Math.Min(index, siblings.Count), this);
        }
    }
}
