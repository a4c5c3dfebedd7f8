// Stand-in for the engine's physics, written from what the scripts in src/ call: not the engine's code.
// Every collider is a box around its object's position, as large as its localScale, solid or trigger.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;

        internal bool Overlaps(Collider other)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                float size = Math.Abs(transform.localScale[axis]) + Math.Abs(other.transform.localScale[axis]);
                if (Math.Abs(transform.position[axis] - other.transform.position[axis]) >= size / 2)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// How far along the ray it enters this box; infinity where it never does, or starts inside.
        /// </summary>
        internal float Entry(Vector3 origin, Vector3 direction)
        {
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float half = Math.Abs(transform.localScale[axis]) / 2;
                float low = transform.position[axis] - half - origin[axis], high = transform.position[axis] + half - origin[axis];
                if (direction[axis] == 0)
                {
                    if (low > 0 || high < 0)
                    {
                        return float.PositiveInfinity;
                    }
                    continue;
                }
                enter = Math.Max(enter, Math.Min(low / direction[axis], high / direction[axis]));
                exit = Math.Min(exit, Math.Max(low / direction[axis], high / direction[axis]));
            }
            return enter > 0 && enter <= exit ? enter : float.PositiveInfinity;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest collider of an object in play that the ray enters within maxDistance.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider collider in Room.Colliders())
            {
                float distance = collider.Entry(origin, direction);
                if (distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
