// Stand-in for the ZWCAD .NET API (ZwSoft.ZwCAD.Geometry), not the CAD program itself:
// only the members that the project's files call, with plain vector and matrix math.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZwSoft.ZwCAD.Geometry
{
    public struct Point2d
    {
        public double X { get; }
        public double Y { get; }
        public Point2d(double x, double y) { X = x; Y = y; }
        public static Point2d operator +(Point2d p, Vector2d v) { return new Point2d(p.X + v.X, p.Y + v.Y); }
        public static Point2d operator -(Point2d p, Vector2d v) { return new Point2d(p.X - v.X, p.Y - v.Y); }
        public static Vector2d operator -(Point2d a, Point2d b) { return new Vector2d(a.X - b.X, a.Y - b.Y); }
        public override string ToString() { return "(" + Fmt.N(X) + "," + Fmt.N(Y) + ")"; }
    }

    public struct Vector2d
    {
        public double X { get; }
        public double Y { get; }
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double Length { get { return Math.Sqrt(X * X + Y * Y); } }
        /// <summary>Angle from the X axis, from 0 to 2π.</summary>
        public double Angle
        {
            get
            {
                double a = Math.Atan2(Y, X);
                return a < 0 ? a + 2 * Math.PI : a;
            }
        }
        public Vector2d RotateBy(double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return new Vector2d(X * c - Y * s, X * s + Y * c);
        }
        public static Vector2d operator *(Vector2d v, double d) { return new Vector2d(v.X * d, v.Y * d); }
        public static Vector2d operator *(double d, Vector2d v) { return new Vector2d(v.X * d, v.Y * d); }
        public static Vector2d operator /(Vector2d v, double d) { return new Vector2d(v.X / d, v.Y / d); }
    }

    public struct Vector3d
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static Vector3d XAxis { get { return new Vector3d(1, 0, 0); } }
        public static Vector3d YAxis { get { return new Vector3d(0, 1, 0); } }
        public static Vector3d ZAxis { get { return new Vector3d(0, 0, 1); } }
        public double Length { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }
        public static Vector3d operator *(Vector3d v, double d) { return new Vector3d(v.X * d, v.Y * d, v.Z * d); }
        public static Vector3d operator *(double d, Vector3d v) { return new Vector3d(v.X * d, v.Y * d, v.Z * d); }
        public static Vector3d operator /(Vector3d v, double d) { return new Vector3d(v.X / d, v.Y / d, v.Z / d); }
        internal Vector3d TransformBy(Matrix3d m) { return m.Apply(X, Y, Z, 0).ToVector(); }
    }

    public class Tolerance
    {
        internal double EqualVector, EqualPoint;
        public Tolerance(double equalVector, double equalPoint) { EqualVector = equalVector; EqualPoint = equalPoint; }
    }

    public struct Point3d
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static Point3d Origin { get { return new Point3d(0, 0, 0); } }
        public static Point3d operator +(Point3d p, Vector3d v) { return new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z); }
        public static Point3d operator -(Point3d p, Vector3d v) { return new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z); }
        public static Vector3d operator -(Point3d a, Point3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static bool operator ==(Point3d a, Point3d b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(Point3d a, Point3d b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Point3d && (Point3d)obj == this; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17); }
        public Point3d TransformBy(Matrix3d m) { return m.Apply(X, Y, Z, 1).ToPoint(); }
        public Vector3d GetVectorTo(Point3d p) { return p - this; }
        public bool IsEqualTo(Point3d p, Tolerance tol) { return (p - this).Length <= tol.EqualPoint; }
        public override string ToString() { return "(" + Fmt.N(X) + "," + Fmt.N(Y) + "," + Fmt.N(Z) + ")"; }
    }

    public struct CoordinateSystem3d
    {
        public Point3d Origin { get; }
        public Vector3d Xaxis { get; }
        public Vector3d Yaxis { get; }
        public Vector3d Zaxis { get; }
        internal CoordinateSystem3d(Point3d o, Vector3d x, Vector3d y, Vector3d z) { Origin = o; Xaxis = x; Yaxis = y; Zaxis = z; }
    }

    /// <summary>A 4x4 transform, row-major; the default value is the identity.</summary>
    public struct Matrix3d
    {
        private readonly double[] m;
        private Matrix3d(double[] values) { m = values; }
        private double this[int r, int c] { get { return m == null ? (r == c ? 1 : 0) : m[r * 4 + c]; } }

        internal struct Tuple4
        {
            public double X, Y, Z;
            public Point3d ToPoint() { return new Point3d(X, Y, Z); }
            public Vector3d ToVector() { return new Vector3d(X, Y, Z); }
        }

        internal Tuple4 Apply(double x, double y, double z, double w)
        {
            return new Tuple4
            {
                X = this[0, 0] * x + this[0, 1] * y + this[0, 2] * z + this[0, 3] * w,
                Y = this[1, 0] * x + this[1, 1] * y + this[1, 2] * z + this[1, 3] * w,
                Z = this[2, 0] * x + this[2, 1] * y + this[2, 2] * z + this[2, 3] * w
            };
        }

        private static Matrix3d FromColumns(Vector3d x, Vector3d y, Vector3d z, Point3d o)
        {
            return new Matrix3d(new double[] { x.X, y.X, z.X, o.X, x.Y, y.Y, z.Y, o.Y, x.Z, y.Z, z.Z, o.Z, 0, 0, 0, 1 });
        }

        internal static Matrix3d Multiply(Matrix3d a, Matrix3d b)
        {
            double[] r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++) s += a[i, k] * b[k, j];
                    r[i * 4 + j] = s;
                }
            return new Matrix3d(r);
        }

        public CoordinateSystem3d CoordinateSystem3d
        {
            get
            {
                return new CoordinateSystem3d(new Point3d(this[0, 3], this[1, 3], this[2, 3]),
                    new Vector3d(this[0, 0], this[1, 0], this[2, 0]),
                    new Vector3d(this[0, 1], this[1, 1], this[2, 1]),
                    new Vector3d(this[0, 2], this[1, 2], this[2, 2]));
            }
        }

        /// <summary>The transform that takes the first coordinate system onto the second.</summary>
        public static Matrix3d AlignCoordinateSystem(Point3d fromOrigin, Vector3d fromXAxis, Vector3d fromYAxis, Vector3d fromZAxis,
            Point3d toOrigin, Vector3d toXAxis, Vector3d toYAxis, Vector3d toZAxis)
        {
            return Multiply(FromColumns(toXAxis, toYAxis, toZAxis, toOrigin), FromColumns(fromXAxis, fromYAxis, fromZAxis, fromOrigin).Inverse());
        }

        /// <summary>Turns by the angle (counter-clockwise, radians) about the axis through the centre.</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d u = axis / axis.Length;
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new double[]
            {
                t * u.X * u.X + c,       t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0,
                t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c,       t * u.Y * u.Z - s * u.X, 0,
                t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c,       0,
                0, 0, 0, 1
            };
            Matrix3d rot = new Matrix3d(r);
            return Multiply(Displacement(center - Point3d.Origin), Multiply(rot, Displacement(Point3d.Origin - center)));
        }

        public static Matrix3d Displacement(Vector3d v)
        {
            return new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });
        }

        public Matrix3d Inverse()
        {
            double[] a = new double[16], inv = new double[16];
            for (int i = 0; i < 16; i++) { a[i] = this[i / 4, i % 4]; inv[i] = i / 4 == i % 4 ? 1 : 0; }
            for (int col = 0; col < 4; col++)
            {
                int piv = col;
                for (int r = col + 1; r < 4; r++)
                    if (Math.Abs(a[r * 4 + col]) > Math.Abs(a[piv * 4 + col])) piv = r;
                if (Math.Abs(a[piv * 4 + col]) < 1e-14)
                    throw new ZwSoft.ZwCAD.Runtime.Exception("eInvalidInput: singular matrix");
                for (int k = 0; k < 4; k++)
                {
                    double t = a[col * 4 + k]; a[col * 4 + k] = a[piv * 4 + k]; a[piv * 4 + k] = t;
                    t = inv[col * 4 + k]; inv[col * 4 + k] = inv[piv * 4 + k]; inv[piv * 4 + k] = t;
                }
                double d = a[col * 4 + col];
                for (int k = 0; k < 4; k++) { a[col * 4 + k] /= d; inv[col * 4 + k] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == col) continue;
                    double f = a[r * 4 + col];
                    for (int k = 0; k < 4; k++) { a[r * 4 + k] -= f * a[col * 4 + k]; inv[r * 4 + k] -= f * inv[col * 4 + k]; }
                }
            }
            return new Matrix3d(inv);
        }

        /// <summary>How much the transform scales lengths in the XY plane, and whether it mirrors.</summary>
        internal double Scale { get { return new Vector3d(1, 0, 0).TransformBy(this).Length; } }
        internal bool Mirrors
        {
            get
            {
                Vector3d x = new Vector3d(1, 0, 0).TransformBy(this), y = new Vector3d(0, 1, 0).TransformBy(this);
                return x.X * y.Y - x.Y * y.X < 0;
            }
        }
    }

    public class Point3dCollection
    {
        private readonly List<Point3d> points = new List<Point3d>();
        public Point3dCollection() { }
        public int Add(Point3d p) { points.Add(p); return points.Count - 1; }
        public Point3d this[int index] { get { return points[index]; } }
        public int Count { get { return points.Count; } }
    }

    public struct Scale3d
    {
        internal double X, Y, Z;
        public Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public override string ToString() { return "(" + Fmt.N(X) + "," + Fmt.N(Y) + "," + Fmt.N(Z) + ")"; }
    }

    /// <summary>Number format of the host's printout: invariant, at most four decimals.</summary>
    internal static class Fmt
    {
        internal static string N(double v)
        {
            string s = Math.Round(v, 4).ToString("0.####", CultureInfo.InvariantCulture);
            return s == "-0" ? "0" : s;
        }
    }
}
