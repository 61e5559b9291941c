/*
 * Fixed-size, top-most window, centred on screen, that hosts a single UserControl1 as its content.
 * It has no logic of its own; the control closes it once drawing starts.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using ZwSoft.ZwCAD.Runtime;
using System.Windows;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using System.Windows.Media;
using System.Windows.Controls;
using ZwSoft.ZwCAD.Colors;

namespace kolko_detal_zw
{
    public class Window1: System.Windows.Window
    {

        public Window1(int szer, int wys)
        {
            Width = szer;
            Height = wys;
            // Setting minimum and maximum equal to the requested size pins the window so it cannot
            // be resized. For the 275 by 190 call, both bounds are exactly 275 and 190.
            MaxHeight = wys;
            MinHeight = wys;
            MaxWidth = szer;
            MinWidth = szer;

            UserControl1 p = new UserControl1();
            this.AddChild(p);
            Title = "PI 2019";
            HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
            Topmost = true;

        }
    }
}
