/*
 * WPF control for a ZwCAD window that, on load, sets the host window's icon from an .ico file next
 * to the plugin assembly and shows an embedded PNG in the image element. It then looks for the
 * bazazbrojenia.wgd database in the active drawing's folder and closes the window with a message
 * if the file is missing.
 */
namespace zest_zbrojenia
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using System.IO;
    using System.Reflection;
    using ZwSoft.ZwCAD.EditorInput;
    using ZwSoft.ZwCAD.Geometry;
    using ZwSoft.ZwCAD.Runtime;
    using ZwSoft.ZwCAD.DatabaseServices;
    using ZwSoft.ZwCAD.ApplicationServices;
    using ZwSoft.ZwCAD.Colors;
    using System.Drawing;
    using System.Drawing.Imaging;

    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }

        public BitmapImage Konwersja_bitmap_bitmapimage_png(Bitmap bm)
        {
            using (MemoryStream stream = new MemoryStream())
            {

                bm.Save(stream, ImageFormat.Png);
                // Saving leaves the stream position at its end, so it is rewound to let the
                // decoder read from the first byte.
                stream.Position = 0;
                BitmapImage result = new BitmapImage();
                result.BeginInit();
                // According to MSDN, "The default OnDemand cache option retains access to the stream until the image is needed."
                // Force the bitmap to load right now so we can dispose the stream.
                result.StreamSource = stream;
                result.CacheOption = BitmapCacheOption.OnLoad;
                result.EndInit();
                return result;
            }
        }


        public String sciezka_do_dokumentu()
        {
            ZwSoft.ZwCAD.ApplicationServices.Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            // Name holds the active drawing's file path, so only its directory is returned.
            return System.IO.Path.GetDirectoryName(acDoc.Name);
        }

        public String sciezka_do_katalogu()
        {
            String appDir;
            // CodeBase is a URI string, and LocalPath turns it into a file-system path before the
            // directory is taken.
            appDir = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            appDir = System.IO.Path.GetDirectoryName(appDir);

            return appDir;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            /////// zmiana ikony okna 
            ///
            String appDir;
            appDir = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            appDir = System.IO.Path.GetDirectoryName(appDir) + "\\pi_icon32x32.ico";
            Uri uriico = new Uri(appDir, UriKind.RelativeOrAbsolute);
            // The icon is only set when the .ico file exists, so a missing file leaves the default
            // icon.
            if (File.Exists(appDir)) Window.GetWindow(this).Icon = BitmapFrame.Create(uriico);


            /// logo



            System.Drawing.Bitmap pp = Resource1.pi_icon_png;


            image.Source = Konwersja_bitmap_bitmapimage_png(pp);


            // The database is looked up beside the active drawing, not beside the assembly, so
            // each drawing folder needs its own copy.
            String sciezka_baza = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            if (File.Exists(sciezka_baza))
            
                {}
            else
            {
                MessageBox.Show("W katalogu z plikiem aktywnego dokumentu brak bazy danych z prętami. Utwórz ją za pomocą modułu bazy danych pretów zbrojeniowych", "PI - INFO");
                // This closes the whole hosting window, not just this control.
                Window.GetWindow(this).Close();
            }
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
           


        }
    }
}
