/*
 * Builds a fixed-size, topmost window centred on screen whose only content is a new UserControl1;
 * the WG_strzemie command shows it modally.
 */
using System.Windows;

namespace strzemie_zw
{
	public class Window1 : Window
	{
		public Window1(int szer, int wys)
		{
			Width = szer;
			Height = wys;
			// Equal min and max bounds keep the user from resizing the window.
			MaxHeight = wys;
			MinHeight = wys;
			MaxWidth = szer;
			MinWidth = szer;
			UserControl1 child = new UserControl1();
			AddChild(child);
			base.Title = "PI 2019";
			base.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
			base.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
			base.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
			base.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
			base.Topmost = true;
		}
	}
}
