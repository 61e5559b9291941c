// Stand-in for the ZWCAD .NET API (ZwSoft.ZwCAD.Runtime, Internal, GraphicsInterface, Colors, Windows),
// not the CAD program itself: only the members that the project's files call.
using System;

namespace ZwSoft.ZwCAD.Runtime
{
    public enum CommandFlags { Modal = 0 }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandMethodAttribute : Attribute
    {
        public string GlobalName { get; }
        public CommandFlags Flags { get; }
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public CommandMethodAttribute(string globalName, CommandFlags flags) { GlobalName = globalName; Flags = flags; }
    }

    public class DisposableWrapper : IDisposable
    {
        public virtual void Dispose() { }
    }

    /// <summary>The CAD program's error, with the name of its error status as the message.</summary>
    public class Exception : System.Exception
    {
        internal Exception(string message) : base(message) { }
    }
}

namespace ZwSoft.ZwCAD.Internal
{
    public static class Utils
    {
        /// <summary>Gives the keyboard back to the drawing; the host has no window, so nothing to do.</summary>
        public static void SetFocusToDwgView() { }
    }
}

namespace ZwSoft.ZwCAD.GraphicsInterface
{
    using ZwSoft.ZwCAD.DatabaseServices;
    using ZwSoft.ZwCAD.Geometry;

    public class WorldDraw
    {
        public WorldGeometry Geometry { get; } = new WorldGeometry();
    }

    /// <summary>Draws a jig's preview; the host has no screen, so it only keeps the transforms.</summary>
    public class WorldGeometry
    {
        private readonly System.Collections.Generic.Stack<Matrix3d> transforms = new System.Collections.Generic.Stack<Matrix3d>();
        public bool PushModelTransform(Matrix3d matrix) { transforms.Push(matrix); return true; }
        public bool PopModelTransform() { transforms.Pop(); return true; }
        public bool Draw(Entity entity) { return true; }
    }
}

namespace ZwSoft.ZwCAD.Colors
{
    public enum ColorMethod { ByLayer = 192, ByAci = 195 }

    public class Color
    {
        public short ColorIndex { get; private set; }
        internal ColorMethod Method;
        private Color() { }

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            return new Color { Method = colorMethod, ColorIndex = colorMethod == ColorMethod.ByLayer ? (short)256 : colorIndex };
        }

        /// <summary>The RGB of the index colour: 1-9 as the CAD palette, 10-249 by hue, 250-255 grey.</summary>
        public System.Drawing.Color ColorValue
        {
            get
            {
                int[][] basic = { new[] { 0, 0, 0 }, new[] { 255, 0, 0 }, new[] { 255, 255, 0 }, new[] { 0, 255, 0 }, new[] { 0, 255, 255 },
                    new[] { 0, 0, 255 }, new[] { 255, 0, 255 }, new[] { 255, 255, 255 }, new[] { 128, 128, 128 }, new[] { 192, 192, 192 } };
                int i = ColorIndex;
                if (i >= 0 && i <= 9) return System.Drawing.Color.FromArgb(basic[i][0], basic[i][1], basic[i][2]);
                if (i >= 250 && i <= 255) { int g = 51 + (i - 250) * 204 / 5; return System.Drawing.Color.FromArgb(g, g, g); }
                if (i < 10 || i > 255) return System.Drawing.Color.White;
                double hue = (i / 10 - 1) * 15.0, value = new[] { 1.0, 0.8, 0.6, 0.5, 0.3 }[(i % 10) / 2], sat = i % 2 == 0 ? 1.0 : 0.5;
                double c = value * sat, x = c * (1 - Math.Abs(hue / 60 % 2 - 1)), m = value - c;
                double[] rgb = hue < 60 ? new[] { c, x, 0 } : hue < 120 ? new[] { x, c, 0 } : hue < 180 ? new[] { 0, c, x }
                    : hue < 240 ? new[] { 0, x, c } : hue < 300 ? new[] { x, 0, c } : new[] { c, 0, x };
                return System.Drawing.Color.FromArgb((int)((rgb[0] + m) * 255), (int)((rgb[1] + m) * 255), (int)((rgb[2] + m) * 255));
            }
        }
    }
}

namespace ZwSoft.ZwCAD.Windows
{
    using System.Windows.Forms;

    /// <summary>The CAD program's colour picker; the host has no screen, so it always answers Cancel.</summary>
    public class ColorDialog : CommonDialog
    {
        public ZwSoft.ZwCAD.Colors.Color Color { get; private set; } = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 7);
        public ColorDialog() { }
        public override void Reset() { }
        protected override bool RunDialog(IntPtr hwndOwner) { return false; }
    }

    public enum DockSides { Top = 1, Left = 4, Right = 8 }

    /// <summary>A dockable palette of the CAD program; the host has no screen, so it only keeps what it is given.</summary>
    public class PaletteSet
    {
        internal string Name;
        internal System.Collections.Generic.List<Control> Controls = new System.Collections.Generic.List<Control>();
        public PaletteSet(string name) { Name = name; }
        public System.Drawing.Size Size { get; set; }
        public DockSides DockEnabled { get; set; }
        public bool KeepFocus { get; set; }
        public bool Visible { get; set; }
        public void Add(string name, Control control) { Controls.Add(control); }
    }
}

namespace ZwSoft.ZwCAD.DatabaseServices.Filters
{
    internal class NamespacePlaceholder { }
}

namespace ZwSoft.ZwCAD.PlottingServices
{
    internal class NamespacePlaceholder { }
}
