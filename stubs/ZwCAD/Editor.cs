// Stand-in for the ZWCAD .NET API (ZwSoft.ZwCAD.EditorInput), not the CAD program itself:
// every prompt prints its message and takes the next line of standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.EditorInput
{
    /// <summary>
    /// Answers prompts from the host's command line. Every prompt goes through Input.Read, which
    /// echoes the typed line and trims it, and turns end of input or ESC into Cancel while setting
    /// the shared Cancelled flag. A point is two or three comma-separated numbers in invariant
    /// culture, and a missing z becomes 0. Entities are named by hexadecimal handles, matched
    /// against the drawing's entities that are not erased. A distance may be a number or a point
    /// measured from the base point. Point, entity and distance prompts ask again until the answer
    /// is valid, while a selection prompt reads one line only.
    /// </summary>
    public enum PromptStatus { Cancel = -5002, Error = -5001, OK = 5100 }
    public enum SamplerStatus { OK = 0, NoChange = 1, Cancel = 2 }

    public class PromptResult
    {
        public PromptStatus Status { get; internal set; }
    }

    public class PromptPointResult : PromptResult
    {
        public Point3d Value { get; internal set; }
    }

    public class PromptDoubleResult : PromptResult
    {
        public double Value { get; internal set; }
    }

    public class PromptEntityResult : PromptResult
    {
        public ObjectId ObjectId { get; internal set; }
    }

    public class SelectionSet
    {
        private readonly ObjectId[] ids;
        internal SelectionSet(ObjectId[] ids) { this.ids = ids; }
        public ObjectId[] GetObjectIds() { return ids; }
    }

    public class PromptSelectionResult : PromptResult
    {
        public SelectionSet Value { get; internal set; }
    }

    public class PromptPointOptions
    {
        public PromptPointOptions(string message) { Message = message; }
        public string Message { get; set; }
        public bool UseBasePoint { get; set; }
        public Point3d BasePoint { get; set; }
    }

    public class PromptEntityOptions
    {
        internal string Message;
        public PromptEntityOptions(string message) { Message = message; }
    }

    public class PromptSelectionOptions
    {
        public PromptSelectionOptions() { }
        public string MessageForAdding { get; set; } = "\nSelect objects: ";
        public bool SingleOnly { get; set; }
    }

    public class JigPromptPointOptions
    {
        internal string Message;
        public JigPromptPointOptions(string message) { Message = message; }
        public bool UseBasePoint { get; set; }
    }

    public class JigPromptDistanceOptions
    {
        internal string Message;
        public JigPromptDistanceOptions(string message) { Message = message; }
        public Point3d BasePoint { get; set; }
    }

    /// <summary>Input while a jig drags: a point, or for a distance a number or a point measured from the base point.</summary>
    public class JigPrompts
    {
        private readonly Editor editor;
        internal JigPrompts(Editor editor) { this.editor = editor; }

        public PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            return editor.ReadPoint(options.Message);
        }

        public PromptDoubleResult AcquireDistance(JigPromptDistanceOptions options)
        {
            while (true)
            {
                string line = Input.Read(options.Message);
                if (line == null) return new PromptDoubleResult { Status = PromptStatus.Cancel };
                double d;
                if (double.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return new PromptDoubleResult { Status = PromptStatus.OK, Value = d };
                Point3d p;
                if (Input.TryPoint(line, out p))
                    return new PromptDoubleResult { Status = PromptStatus.OK, Value = (p - options.BasePoint).Length };
                Console.Write("\nRequires numeric distance or a point.");
            }
        }
    }

    public abstract class Jig
    {
        internal abstract SamplerStatus Sample(JigPrompts prompts);
        internal abstract void Show();
    }

    public abstract class DrawJig : Jig
    {
        protected abstract bool WorldDraw(GraphicsInterface.WorldDraw draw);
        protected abstract SamplerStatus Sampler(JigPrompts prompts);
        internal override SamplerStatus Sample(JigPrompts prompts) { return Sampler(prompts); }
        internal override void Show() { WorldDraw(new GraphicsInterface.WorldDraw()); }
    }

    public abstract class EntityJig : Jig
    {
        protected EntityJig(Entity entity) { Entity = entity; }
        public Entity Entity { get; }
        protected abstract bool Update();
        protected abstract SamplerStatus Sampler(JigPrompts prompts);
        internal override SamplerStatus Sample(JigPrompts prompts) { return Sampler(prompts); }
        internal override void Show() { Update(); }
    }

    public class Editor
    {
        private readonly Document document;
        internal Editor(Document document) { this.document = document; }
        public Document Document { get { return document; } }
        public Matrix3d CurrentUserCoordinateSystem { get; internal set; }

        /// <summary>Paper space's own viewport when on a layout outside the floating viewports, else the floating one entered.</summary>
        public ObjectId CurrentViewportObjectId
        {
            get
            {
                Database db = document.Database;
                if (db.TileMode) return ObjectId.Null;
                int number = Convert.ToInt32(Application.GetSystemVariable("CVPORT"));
                var vp = db.Objects.OfType<Viewport>().FirstOrDefault(v => v.Number == number && !v.IsErased);
                return vp == null ? ObjectId.Null : vp.ObjectId;
            }
        }

        public void WriteMessage(string message, params object[] parameter)
        {
            Console.Write(parameter == null || parameter.Length == 0 ? message : string.Format(message, parameter));
        }

        internal PromptPointResult ReadPoint(string message)
        {
            while (true)
            {
                string line = Input.Read(message);
                if (line == null) return new PromptPointResult { Status = PromptStatus.Cancel };
                Point3d p;
                if (Input.TryPoint(line, out p)) return new PromptPointResult { Status = PromptStatus.OK, Value = p };
                Console.Write("\nPoint or option keyword required.");
            }
        }

        public PromptPointResult GetPoint(PromptPointOptions options) { return ReadPoint(options.Message); }

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                string line = Input.Read(options.Message);
                if (line == null) return new PromptEntityResult { Status = PromptStatus.Cancel };
                var ids = Input.Entities(document.Database, line);
                if (ids.Length == 1) return new PromptEntityResult { Status = PromptStatus.OK, ObjectId = ids[0] };
                Console.Write("\nNothing selected.");
            }
        }

        /// <summary>The host keeps no selection from before the command, so there is never one.</summary>
        public PromptSelectionResult SelectImplied() { return new PromptSelectionResult { Status = PromptStatus.Error }; }

        public PromptSelectionResult GetSelection(PromptSelectionOptions options)
        {
            string line = Input.Read(options.MessageForAdding);
            if (line == null) return new PromptSelectionResult { Status = PromptStatus.Cancel };
            var ids = Input.Entities(document.Database, line);
            if (options.SingleOnly) ids = ids.Take(1).ToArray();
            return ids.Length == 0 ? new PromptSelectionResult { Status = PromptStatus.Error }
                : new PromptSelectionResult { Status = PromptStatus.OK, Value = new SelectionSet(ids) };
        }

        /// <summary>Each input line is one sample, taken as the final pick: the jig updates its preview and the drag ends.</summary>
        public PromptResult Drag(Jig jig)
        {
            if (jig.Sample(new JigPrompts(this)) == SamplerStatus.Cancel) return new PromptResult { Status = PromptStatus.Cancel };
            jig.Show();
            return new PromptResult { Status = PromptStatus.OK };
        }

        /// <summary>
        /// In this stub the view is only printed as its centre and size, whereas the real
        /// SetCurrentView changes what the editor displays.
        /// </summary>
        public void SetCurrentView(ViewTableRecord value)
        {
            Console.Write("\n[view centre " + value.CenterPoint + " width " + Fmt.N(value.Width) + " height " + Fmt.N(value.Height) + "]");
        }
    }

    /// <summary>The command line of the host: standard input, one answer a line; ESC or its end cancels.</summary>
    internal static class Input
    {
        internal static bool Cancelled;

        internal static string Read(string message)
        {
            Console.Write(message);
            string line = Console.In.ReadLine();
            Console.WriteLine(line == null ? "*Cancel*" : line);
            if (line == null || line.Trim().Equals("ESC", StringComparison.OrdinalIgnoreCase))
            {
                Cancelled = true;
                return null;
            }
            return line.Trim();
        }

        internal static bool TryPoint(string text, out Point3d point)
        {
            point = Point3d.Origin;
            var parts = text.Split(',');
            var values = new double[3];
            if (parts.Length < 2 || parts.Length > 3) return false;
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i])) return false;
            point = new Point3d(values[0], values[1], values[2]);
            return true;
        }

        /// <summary>The entities in the drawing whose handles (hexadecimal, as the host prints them) the line names.</summary>
        internal static ObjectId[] Entities(Database db, string line)
        {
            var ids = new List<ObjectId>();
            foreach (string word in line.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                long handle;
                if (!long.TryParse(word, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out handle)) continue;
                var ent = db.Objects.OfType<Entity>().FirstOrDefault(e => e.Handle == handle && !e.IsErased);
                if (ent != null && !ids.Contains(ent.ObjectId)) ids.Add(ent.ObjectId);
            }
            return ids.ToArray();
        }
    }
}
