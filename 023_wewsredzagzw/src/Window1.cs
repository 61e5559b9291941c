/*
 * Builds a WPF window whose size is locked to the given dimensions and whose only content is
 * UserControl1, centered on screen and kept above other windows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace wew_sred_zag_zw
{
    public class Window1 : Window
    {
        public Window1(int szer, int wys)
        {
            Width = szer;
            Height = wys;

            // Setting the minimum and maximum equal to the requested size stops the user from
            // resizing the window.
            MaxHeight = wys;
            MinHeight = wys;
            MaxWidth = szer;
            MinWidth = szer;

            UserControl1 uc = new UserControl1();
            AddChild(uc);

            Title = "PI 2019 - Minimalna wewnętrzna średnica zagięcia";
            HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;

            Topmost = true;
        }
    }
}
