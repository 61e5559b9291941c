using System;
using System.Windows;

namespace zakotwienie_EC2
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // The program's values and defaults are written with decimal commas.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
            new Application().Run(new MainWindow());
        }
    }
}
