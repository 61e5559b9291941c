/*
 * A fixed-size WPF tool window that hosts a new UserControl2 as its only content, opens centred on
 * screen and stays above other windows.
 */
using System.Windows;



namespace baza_zbrojenia
{
   public class Window2 : Window
   {
       public Window2(int szer, int wys)
       {
           this.Width = szer;
           this.Height = wys;
           // Pinning the minimum and maximum to the requested size stops any resizing, so a window
           // built with 400 and 300 stays exactly 400 by 300.
           this.MaxHeight = wys;
           this.MinHeight = wys;
           this.MaxWidth = szer;
           this.MinWidth = szer;
           baza_zbrojenia.UserControl2 moja_kontrolka = new UserControl2();
           this.AddChild(moja_kontrolka);
           this.Title = "PI - Dodaj element żelbetowy";
           this.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;

         
           this.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
         
         
           this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
           this.WindowStyle = System.Windows.WindowStyle.ToolWindow;
           this.Topmost = true;

       }
   }
}
