// Stand-in for the engine's Vector3, written from what the scripts in src/ call: not the engine's code.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }
}
