/*
 * Registers the ZwCAD command WG_rury_kwadratowe, which builds Window1 around UserControl1 and
 * shows it as a centred, topmost modal dialog whose size cannot change.
 */
using System.Windows;
using ZwSoft.ZwCAD.ApplicationServices;

namespace rury_kwadratowe
{
    public class Window1 : Window
    {
        public Window1(int szer, int wys)
        {
            this.Width = szer;
            this.Height = wys;
            // Setting the minimum and maximum bounds equal to Width and Height locks the window at
            // the size passed in, so the user cannot resize it.
            MaxHeight = wys;
            MinHeight = wys;
            MaxWidth = szer;
            MinWidth = szer;

            UserControl1 c1 = new UserControl1();
            this.AddChild(c1);
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.Title = "PI 2019";
            this.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
            this.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
            this.Topmost = true;
        }
    }

    public class RuryKwadratoweCommands
    {
        [ZwSoft.ZwCAD.Runtime.CommandMethod("WG_rury_kwadratowe")]
        public void otworzokno()
        {
            // Opens a 656 by 580 window; the modal call returns only after the dialog closes.
            Window1 window = new Window1(656, 580);
            ZwSoft.ZwCAD.ApplicationServices.Application.ShowModalWindow(window);
        }
    }
}
