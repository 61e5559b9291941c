/*
 * Registers the WG_pret_kod_00 command, which opens Window1 as a modal window hosting
 * UserControl1, where all input and drawing take place.
 */
using System.Windows;
using Zw = ZwSoft.ZwCAD;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Colors;

namespace pret_kod_00_zw
{
    public class Window1 : Window
    {
        public Window1(int szer, int wys)
        {
            // Min and Max are set to the same Width and Height, so the window stays at the size
            // passed in and cannot be resized.
            Width = szer;
            Height = wys;
            MaxHeight = wys;
            MinHeight =wys;
            MaxWidth = szer;
            MinWidth = szer;
            pret_kod_00_zw.UserControl1 kontrolka = new UserControl1();
            this.AddChild(kontrolka);
            Title = "PI 2019";
            this.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            this.VerticalContentAlignment = VerticalAlignment.Stretch;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.WindowStyle = WindowStyle.SingleBorderWindow;
            this.Topmost = true;
        }
    }


    public class RebarCommands
    {
       [CommandMethod("WG_pret_kod_00")]
        public void OpenWindow()
        {
            Window1 window = new Window1(230, 185);
            // ShowModalWindow blocks the command until the window is closed.
            Zw.ApplicationServices.Application.ShowModalWindow(window);

        }
    }
   
}
