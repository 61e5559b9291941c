/*
 * Defines two fixed-size WPF tool windows, Window2 showing UserControl3 and Window3 showing
 * UserControl2, which differ only in their hosted control and title. Each constructor takes a
 * width and a height in device-independent units. It pins the minimum and maximum sizes to those
 * values so the window cannot be resized. The window opens centred on screen and stays above other
 * windows.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Forms;

using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace zestaw_stal_zw
{
    public class Window2 : Window
    {
        public Window2(int szer, int wys)
        {
            // With equal minimum, maximum and actual values, a call such as Window2(300, 400)
            // keeps the window at exactly 300 by 400.
            this.Width = szer;
            this.Height = wys;
            this.MaxHeight = wys;
	    this.MinHeight = wys;
            this.MaxWidth = szer;
	    this.MinWidth = szer;
            UserControl3 userform = new UserControl3();
            // AddChild sets the control as the window's only content, and the Stretch alignments
            // below make it fill the window.
            this.AddChild(userform);
            //tytul okna
            this.Title = "PI - Dodaj element stalowy";
            this.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.WindowStyle = System.Windows.WindowStyle.ToolWindow;
	    this.Topmost = true;


        }
    }

    public class Window3 : Window
    {
        public Window3(int szer, int wys)
        {
            this.Width = szer;
            this.Height = wys;
            this.MaxHeight = wys;
	    this.MinHeight = wys;
            this.MaxWidth = szer;
	    this.MinWidth = szer;
            UserControl2 userform = new UserControl2();
            // Content and layout are set up the same way as in Window2.
            this.AddChild(userform);
            //tytul okna
            this.Title = "PI - Dodaj profil";
            this.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.WindowStyle = System.Windows.WindowStyle.ToolWindow;
	    this.Topmost = true;


        }
    }

}
