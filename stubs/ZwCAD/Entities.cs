// Stand-in for the ZWCAD .NET API (ZwSoft.ZwCAD.DatabaseServices entities), not the CAD program itself:
// entities keep what the code sets, transform their geometry and measure their extents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    /// <summary>
    /// Keeps entity properties in memory just as the calling code sets them. Each entity type
    /// applies a transformation matrix to its own points and sizes, and writes its geometry as
    /// text. Each type also supplies the points from which GeometricExtents builds its box, and
    /// entities that supply none give an empty enumeration. Polyline arcs are stored as bulges.
    /// Offsetting moves every vertex along the combined normals of the segments on either side of
    /// it.
    /// </summary>
    public enum TextHorizontalMode { TextLeft = 0, TextCenter = 1, TextRight = 2, TextMid = 4 }
    public enum TextVerticalMode { TextBase = 0, TextBottom = 1, TextVerticalMid = 2, TextTop = 3 }
    public enum HatchLoopTypes { Default = 0, Polyline = 2, Outermost = 16 }
    public enum HatchPatternType { PreDefined = 1 }

    public abstract class Entity : DBObject
    {
        /// <summary>A new entity takes the current layer of the drawing, colour and linetype ByLayer.</summary>
        protected Entity()
        {
            Layer = Database.Working == null ? "0" : (string)ApplicationServices.Application.GetSystemVariable("CLAYER");
        }
        public string Layer { get; set; }
        public int ColorIndex { get; set; } = 256;
        public string Linetype { get; set; } = "ByLayer";
        public Colors.Color Color
        {
            get { return Colors.Color.FromColorIndex(ColorIndex == 256 ? Colors.ColorMethod.ByLayer : Colors.ColorMethod.ByAci, (short)ColorIndex); }
            set { ColorIndex = value.ColorIndex; }
        }
        public virtual void TransformBy(Matrix3d transform) { }
        internal virtual IEnumerable<Point3d> ExtentPoints() { return Enumerable.Empty<Point3d>(); }
        public Extents3d GeometricExtents { get { return new Extents3d(ExtentPoints()); } }
        /// <summary>The geometry as the host prints it.</summary>
        internal abstract string Geometry();
    }

    public class Line : Entity
    {
        public Line() { }
        public Line(Point3d pointer1, Point3d pointer2) { StartPoint = pointer1; EndPoint = pointer2; }
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        public override void TransformBy(Matrix3d m) { StartPoint = StartPoint.TransformBy(m); EndPoint = EndPoint.TransformBy(m); }
        internal override IEnumerable<Point3d> ExtentPoints() { return new[] { StartPoint, EndPoint }; }
        internal override string Geometry() { return StartPoint + " " + EndPoint; }
    }

    public class Circle : Entity
    {
        public Circle() { }
        public Point3d Center { get; set; }
        public double Radius { get; set; }
        public override void TransformBy(Matrix3d m) { Center = Center.TransformBy(m); Radius *= m.Scale; }
        internal override IEnumerable<Point3d> ExtentPoints()
        {
            return new[] { Center - new Vector3d(Radius, Radius, 0), Center + new Vector3d(Radius, Radius, 0) };
        }
        internal override string Geometry() { return "centre " + Center + " r " + Fmt.N(Radius); }
    }

    public class Polyline : Entity
    {
        internal struct Vertex { public Point2d Point; public double Bulge, StartWidth, EndWidth; }
        internal readonly List<Vertex> Vertices = new List<Vertex>();
        internal double Elevation;
        public Polyline() { }
        public bool Closed { get; set; }

        public void AddVertexAt(int index, Point2d point, double bulge, double startWidth, double endWidth)
        {
            if (index < 0 || index > Vertices.Count) throw new Runtime.Exception("eInvalidIndex");
            Vertices.Insert(index, new Vertex { Point = point, Bulge = bulge, StartWidth = startWidth, EndWidth = endWidth });
        }

        public override void TransformBy(Matrix3d m)
        {
            bool mirror = m.Mirrors;
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertex v = Vertices[i];
                Point3d p = new Point3d(v.Point.X, v.Point.Y, Elevation).TransformBy(m);
                v.Point = new Point2d(p.X, p.Y);
                if (mirror) v.Bulge = -v.Bulge;
                v.StartWidth *= m.Scale; v.EndWidth *= m.Scale;
                Vertices[i] = v;
                if (i == 0) Elevation = p.Z;
            }
        }

        /// <summary>The vertices and, for each arc segment, points along the arc.</summary>
        internal override IEnumerable<Point3d> ExtentPoints()
        {
            // Each arc is sampled at sixteenths of its sweep, so the box can fall slightly inside
            // the exact extents that the real GeometricExtents gives, which reach the arc's
            // extreme points.
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertex v = Vertices[i];
                yield return new Point3d(v.Point.X, v.Point.Y, Elevation);
                if (v.Bulge == 0 || (i == Vertices.Count - 1 && !Closed)) continue;
                Point2d a = v.Point, b = Vertices[(i + 1) % Vertices.Count].Point;
                double theta = 4 * Math.Atan(v.Bulge);
                Vector2d chord = b - a;
                double r = chord.Length / (2 * Math.Sin(theta / 2));
                Point2d centre = a + chord / 2 + (chord / chord.Length).RotateBy(Math.PI / 2) * (r * Math.Cos(theta / 2));
                Vector2d start = a - centre;
                for (int k = 1; k < 16; k++)
                {
                    Point2d q = centre + start.RotateBy(theta * k / 16);
                    yield return new Point3d(q.X, q.Y, Elevation);
                }
            }
        }

        /// <summary>
        /// One polyline at the distance, to the right of the direction of travel for a positive one
        /// (outwards for a counter-clockwise outline). Arcs keep their bulge; corners meet at a mitre.
        /// </summary>
        public DBObjectCollection GetOffsetCurves(double offsetDist)
        {
            int n = Vertices.Count;
            var normals = new List<Vector2d>();
            for (int i = 0; i < n; i++)
            {
                Point2d a = Vertices[i].Point, b = Vertices[(i + 1) % n].Point;
                Vector2d d = (b - a) / (b - a).Length;
                double half = 2 * Math.Atan(Vertices[i].Bulge);
                // The normal to the right at the start and at the end of the segment.
                normals.Add(d.RotateBy(half - Math.PI / 2));
                normals.Add(d.RotateBy(-half - Math.PI / 2));
            }
            var result = new Polyline { Closed = Closed, Elevation = Elevation, Layer = Layer, ColorIndex = ColorIndex, Linetype = Linetype };
            int segments = Closed ? n : n - 1;
            for (int i = 0; i < n; i++)
            {
                bool hasIn = Closed || i > 0, hasOut = i < segments;
                Vector2d nIn = hasIn ? normals[(2 * (i - 1 + n) + 1) % (2 * n)] : normals[2 * i];
                Vector2d nOut = hasOut ? normals[2 * i] : nIn;
                Vector2d sum = new Vector2d(nIn.X + nOut.X, nIn.Y + nOut.Y);
                double cos = (nIn.X * nOut.X + nIn.Y * nOut.Y + 1) / 2;
                Vector2d shift = sum / sum.Length * (offsetDist / Math.Sqrt(Math.Max(cos, 1e-9)));
                Vertex v = Vertices[i];
                result.AddVertexAt(i, v.Point + shift, v.Bulge, v.StartWidth, v.EndWidth);
            }
            var coll = new DBObjectCollection();
            coll.Items.Add(result);
            return coll;
        }

        internal override string Geometry()
        {
            return (Closed ? "closed " : "") + string.Join(" ", Vertices.Select(v => v.Point + (v.Bulge != 0 ? " bulge " + Fmt.N(v.Bulge) : "")));
        }
    }

    /// <summary>A 3D polyline; enumerating it gives the ObjectIds of its vertices.</summary>
    public class Polyline3d : Entity, IEnumerable
    {
        internal readonly List<PolylineVertex3d> Vertices = new List<PolylineVertex3d>();
        public Polyline3d() { }
        public bool Closed { get; set; }
        public IEnumerator GetEnumerator() { return Vertices.Select(v => v.ObjectId).ToList().GetEnumerator(); }
        public override void TransformBy(Matrix3d m) { foreach (var v in Vertices) v.TransformBy(m); }
        internal override IEnumerable<Point3d> ExtentPoints() { return Vertices.Select(v => v.Position); }
        internal override string Geometry() { return (Closed ? "closed " : "") + string.Join(" ", Vertices.Select(v => v.Position.ToString())); }
    }

    public class PolylineVertex3d : Entity
    {
        public PolylineVertex3d() { }
        public Point3d Position { get; internal set; }
        public override void TransformBy(Matrix3d m) { Position = Position.TransformBy(m); }
        internal override IEnumerable<Point3d> ExtentPoints() { return new[] { Position }; }
        internal override string Geometry() { return Position.ToString(); }
    }

    public class DBText : Entity
    {
        public DBText()
        {
            if (Database.Working != null) TextStyleId = Database.Working.TextStyleTable["Standard"];
        }
        public string TextString { get; set; } = "";
        public Point3d Position { get; set; }
        public Point3d AlignmentPoint { get; set; }
        public double Height { get; set; }
        public double WidthFactor { get; set; } = 1;
        public double Rotation { get; set; }
        public ObjectId TextStyleId { get; set; }
        public TextHorizontalMode HorizontalMode { get; set; }
        public TextVerticalMode VerticalMode { get; set; }

        /// <summary>Left-baseline text stands at Position, any other alignment at AlignmentPoint.</summary>
        private Point3d Anchor
        {
            get { return HorizontalMode == TextHorizontalMode.TextLeft && VerticalMode == TextVerticalMode.TextBase ? Position : AlignmentPoint; }
        }

        public override void TransformBy(Matrix3d m)
        {
            Vector3d x = new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0).TransformBy(m);
            Position = Position.TransformBy(m);
            AlignmentPoint = AlignmentPoint.TransformBy(m);
            Rotation = new Vector2d(x.X, x.Y).Angle;
            Height *= m.Scale;
        }

        /// <summary>A plain estimate: each character is as wide as the height times the width factor.</summary>
        internal override IEnumerable<Point3d> ExtentPoints()
        {
            double w = TextString.Length * Height * WidthFactor;
            double left = HorizontalMode == TextHorizontalMode.TextLeft ? 0
                : HorizontalMode == TextHorizontalMode.TextRight ? -w : -w / 2;
            double bottom = VerticalMode == TextVerticalMode.TextTop ? -Height
                : VerticalMode == TextVerticalMode.TextVerticalMid || HorizontalMode == TextHorizontalMode.TextMid ? -Height / 2 : 0;
            Point3d a = Anchor;
            foreach (var c in new[] { new Vector2d(left, bottom), new Vector2d(left + w, bottom), new Vector2d(left, bottom + Height), new Vector2d(left + w, bottom + Height) })
            {
                Vector2d r = c.RotateBy(Rotation);
                yield return new Point3d(a.X + r.X, a.Y + r.Y, a.Z);
            }
        }

        internal override string Geometry()
        {
            return "\"" + TextString + "\" at " + Anchor + " h " + Fmt.N(Height) + " " + HorizontalMode + "/" + VerticalMode
                + (Rotation != 0 ? " rot " + Fmt.N(Rotation) : "") + (WidthFactor != 1 ? " wf " + Fmt.N(WidthFactor) : "")
                + " style " + (TextStyleId.Object as SymbolTableRecord)?.Name;
        }
    }

    /// <summary>A hatch keeps the outline of each loop as it was when the loop was appended.</summary>
    public class Hatch : Entity
    {
        internal readonly List<List<Point3d>> Loops = new List<List<Point3d>>();
        internal bool Evaluated;
        public Hatch() { }
        public bool Associative { get; set; }
        public HatchPatternType PatternType { get; private set; }
        public string PatternName { get; private set; } = "";
        public void SetHatchPattern(HatchPatternType patType, string patName) { PatternType = patType; PatternName = patName; }

        public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjIds)
        {
            var loop = new List<Point3d>();
            foreach (ObjectId id in dbObjIds.Ids)
            {
                var ent = id.Object as Entity;
                if (ent == null || ent.IsErased) throw new Runtime.Exception("eInvalidInput");
                loop.AddRange(ent.ExtentPoints());
            }
            Loops.Add(loop);
        }

        /// <summary>
        /// This stub only checks that a loop and a pattern name exist and then sets a flag, whereas
        /// the real EvaluateHatch computes the pattern lines that fill the boundary.
        /// </summary>
        public void EvaluateHatch(bool underEstimateNumLines)
        {
            if (Loops.Count == 0 || PatternName == "") throw new Runtime.Exception("eInvalidInput");
            Evaluated = true;
        }

        public override void TransformBy(Matrix3d m)
        {
            foreach (var loop in Loops)
                for (int i = 0; i < loop.Count; i++) loop[i] = loop[i].TransformBy(m);
        }
        internal override IEnumerable<Point3d> ExtentPoints() { return Loops.SelectMany(l => l); }
        internal override string Geometry()
        {
            return "pattern " + PatternName + " loops " + string.Join(" | ", Loops.Select(l => string.Join(" ", l.Distinct().Select(p => p.ToString()))));
        }
    }

    public class BlockReference : Entity
    {
        private readonly ObjectId blockTableRecord;
        public BlockReference(Point3d position, ObjectId blockTableRecord) { Position = position; this.blockTableRecord = blockTableRecord; }
        public string Name { get { return ((BlockTableRecord)blockTableRecord.Object).Name; } }
        public Point3d Position { get; set; }
        public Scale3d ScaleFactors { get; set; } = new Scale3d(1, 1, 1);
        /// <summary>
        /// Only the insertion point moves here, whereas the real BlockReference.TransformBy also
        /// changes the rotation and scale factors when the matrix rotates or scales.
        /// </summary>
        public override void TransformBy(Matrix3d m) { Position = Position.TransformBy(m); }
        /// <summary>
        /// The extents here are just the insertion point, whereas the real GeometricExtents of a
        /// block reference encloses the transformed contents of the block.
        /// </summary>
        internal override IEnumerable<Point3d> ExtentPoints() { return new[] { Position }; }
        internal override string Geometry() { return Name + " at " + Position + " scale " + ScaleFactors; }
    }

    /// <summary>A viewport of a layout: number 1 is paper space itself, the others show model space.</summary>
    public class Viewport : Entity
    {
        internal int Number;
        internal Point3d CenterPoint;
        internal double Width, Height;
        internal Viewport() { }
        public double CustomScale { get; set; } = 1;
        public override void TransformBy(Matrix3d m) { CenterPoint = CenterPoint.TransformBy(m); Width *= m.Scale; Height *= m.Scale; }
        internal override IEnumerable<Point3d> ExtentPoints()
        {
            return new[] { CenterPoint - new Vector3d(Width / 2, Height / 2, 0), CenterPoint + new Vector3d(Width / 2, Height / 2, 0) };
        }
        internal override string Geometry() { return "centre " + CenterPoint + " " + Fmt.N(Width) + "x" + Fmt.N(Height) + " scale " + Fmt.N(CustomScale); }
    }
}
