// Stand-in for Unity.Mathematics.double4 (Unity Mathematics package): blittable double 4-vector.
using System.Runtime.InteropServices;

namespace Unity.Mathematics
{
    [StructLayout(LayoutKind.Sequential)]
    public struct double4
    {
        public double x;
        public double y;
        public double z;
        public double w;

        public double4(double x, double y, double z, double w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public double4(double3 xyz, double w) : this(xyz.x, xyz.y, xyz.z, w)
        {
        }

        /// <summary>
        /// Read-only here, while in Unity.Mathematics xyz can also be assigned.
        /// </summary>
        public double3 xyz { get { return new double3(x, y, z); } }
    }
}
