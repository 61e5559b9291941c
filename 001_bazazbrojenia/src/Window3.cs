/*
 * A fixed-size WPF tool window that shows a new UserControl3 as its content, opens centred on
 * screen and stays above other windows.
 */
using System.Windows;



namespace baza_zbrojenia
{
  public  class Window3 : Window
    {

      public Window3(int szer, int wys)
      {
          this.Width = szer;
          this.Height = wys;
          this.MaxHeight = wys;
          this.MinHeight = wys;
          this.MaxWidth = szer;
          this.MinWidth = szer;
          baza_zbrojenia.UserControl3 moja_kontrolka = new UserControl3();
          // AddChild makes the control the window's single Content, which the Stretch alignments
          // below then spread over the whole client area.
          this.AddChild(moja_kontrolka);
          this.Title = "PI - Dodaj pręt zbrojeniowy";
          this.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;


          this.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;

  
          this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
          this.WindowStyle = System.Windows.WindowStyle.ToolWindow;
          this.Topmost = true;


      }




    }
}
