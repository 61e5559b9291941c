using System;
using System.Windows;

namespace zakotwienie_EC2
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            new Application().Run(new MainWindow());
        }
    }
}
