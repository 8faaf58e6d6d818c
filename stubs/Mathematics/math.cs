// Stand-in for Unity.Mathematics.math (Unity Mathematics package): the double-precision functions used by the
// viewer and the Cesium stand-in.
using System;

#pragma warning disable CS8981 // the name is lower case as in Unity.Mathematics

namespace Unity.Mathematics
{
    /// <summary>
    /// Only six functions exist here, with one overload each. Unity.Mathematics.math has many more,
    /// with float, int and vector overloads.
    /// </summary>
    public static class math
    {
        public static double radians(double degrees) { return degrees * (Math.PI / 180.0); }
        public static double sin(double x) { return Math.Sin(x); }
        public static double cos(double x) { return Math.Cos(x); }
        public static double sqrt(double x) { return Math.Sqrt(x); }
        public static double dot(double3 a, double3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static double4 mul(double4x4 m, double4 v)
        {
            return new double4(
                m.c0.x * v.x + m.c1.x * v.y + m.c2.x * v.z + m.c3.x * v.w,
                m.c0.y * v.x + m.c1.y * v.y + m.c2.y * v.z + m.c3.y * v.w,
                m.c0.z * v.x + m.c1.z * v.y + m.c2.z * v.z + m.c3.z * v.w,
                m.c0.w * v.x + m.c1.w * v.y + m.c2.w * v.z + m.c3.w * v.w);
        }
    }
}
