// Stand-in for Unity.Mathematics.double4x4 (Unity Mathematics package): blittable 4x4 double matrix stored as
// columns c0..c3.
using System.Runtime.InteropServices;

namespace Unity.Mathematics
{
    [StructLayout(LayoutKind.Sequential)]
    public struct double4x4
    {
        public double4 c0;
        public double4 c1;
        public double4 c2;
        public double4 c3;

        // Values are given row by row: m01 is row 0, column 1.
        public double4x4(
            double m00, double m01, double m02, double m03,
            double m10, double m11, double m12, double m13,
            double m20, double m21, double m22, double m23,
            double m30, double m31, double m32, double m33)
        {
            c0 = new double4(m00, m10, m20, m30);
            c1 = new double4(m01, m11, m21, m31);
            c2 = new double4(m02, m12, m22, m32);
            c3 = new double4(m03, m13, m23, m33);
        }
    }
}
