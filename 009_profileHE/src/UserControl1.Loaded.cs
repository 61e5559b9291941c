/*
 * Runs when the control is loaded. It first shows notices based on the first active Ethernet
 * adapter's physical address and on the machine name, and neither notice stops loading. It then
 * sets the window icon and both pictures and puts the saved drawing options back into the
 * controls. Last it prepares the catalogue in a fixed order: create the table if absent, read it
 * into dt, seed it when that read finds no rows, read it again into the grid, and restore the
 * saved row index.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Reflection;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;

using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.EditorInput;

using System.Data.SQLite;


using System.Net.NetworkInformation;

namespace profile_HE_
{
    /// <summary>
    /// Logika interakcji dla klasy UserControl1.xaml
    /// </summary>


    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Passes the fixed web address to Process.Start, which asks the operating system to open
        /// it.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.toolbox.example");
        }
        //------pobranie adrres karty sieciowej do autoryzacji-----------
        public static System.Net.NetworkInformation.PhysicalAddress GetMacAddress()
        {
            // Adapters are checked in the order the system reports them. The first that is
            // Ethernet and up wins. Wireless or inactive adapters are skipped, and null comes back
            // when none matches.
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet &&
                    nic.OperationalStatus == OperationalStatus.Up)
                { 
                  return nic.GetPhysicalAddress();
                }
            }
            return null;
        }
        //--------MyUserControl_Loaded

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //tworzymy adres fizyczny dla PC
            var macaddress = "020000000001";

            // A null result, meaning no active Ethernet adapter, shows the same notice as a
            // different address, and loading goes on.
            System.Net.NetworkInformation.PhysicalAddress mac = GetMacAddress();
            if (mac == null || mac.ToString() != macaddress)
            {
                MessageBox.Show("Informuję, że korzystasz z wersji darmowej.", "PI-INFO");
            }
            //logo w linku
            string path1 = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            // The icon is looked up in the assembly's folder. When the file is absent the window
            // keeps its existing icon.
            string iconpath = System.IO.Path.GetDirectoryName(path1) + "\\pi_icon32x32.ico" ;
            Uri iconuri = new Uri(iconpath, UriKind.RelativeOrAbsolute);
            if (File.Exists(iconpath)) Window.GetWindow(this).Icon = System.Windows.Media.Imaging.BitmapFrame.Create(iconuri);


            //autoryzacja na podstawie nazwy komputera
            string pcname = System.Environment.MachineName;
            // Both names are compared with the non-short-circuit &, so any other machine name gets
            // the message. Execution still continues.
            if (pcname != "WORKSTATION-1" & pcname != "WORKSTATION-2")
            {
                MessageBox.Show("Błąd autoryzacji. Jeśli nie chesz widzieć tego komunikatu skontaktuj się z autorem aplikacji - support@toolbox.example!");
              
            }
            //załadowanie loga
            System.Drawing.Bitmap bitmapa = Resource1.pi_icon_png;
            // Both pictures come from embedded resources and pass through the PNG conversion
            // method to become WPF image sources.
            image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(bitmapa);


            //załadowanie obrazka profilu
            bitmapa = Resource1.dwuteownik_HEA;
            Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(bitmapa);


            //zapamiętane ustawnienia ostatnio zapisane
            if (Settings1.Default.Osie == true) checkbox_rysujosie.IsChecked = true;
            if (Settings1.Default.Osie == false) checkbox_rysujosie.IsChecked = false;
            if (Settings1.Default.Warstwa == true) checkbox_dedykowana_warstwa.IsChecked = true;
            if (Settings1.Default.Warstwa == false) checkbox_dedykowana_warstwa.IsChecked = false;
            if (Settings1.Default.Polozenie == 0) radiobutton_dół.IsChecked = true;
            if (Settings1.Default.Polozenie == 1) radiobutton_srodek.IsChecked = true;
            if (Settings1.Default.Polozenie == 2) radiobutton_gora.IsChecked = true;
            if (Settings1.Default.Kreskuj == true) checkbox_kreskuj.IsChecked = true;
            if (Settings1.Default.Kreskuj == false) checkbox_kreskuj.IsChecked = false;
            if (Settings1.Default.Obrot == true) checkbox_obrot.IsChecked = true;
            if (Settings1.Default.Obrot == false) checkbox_obrot.IsChecked = false;
            if (Settings1.Default.Widok == 0) radiobutton_profil.IsChecked = true;
            if (Settings1.Default.Widok == 1) radiobutton_Widok_góra.IsChecked = true;
            if (Settings1.Default.Widok == 2) radiobutton_Widok_bok.IsChecked = true;

            //utworzenie tabeli w bazie
            Createkolumnifnotexist();
            //pobranie danych o profilach IPN z bazy danych
            Pobierz_dane_profili();
            //sprawdzenie czy istnieją dane w bazie danych, jeżeli nie to funkcja wstawia dane o profilach
            int lcount = dt.Rows.Count;
            // Seeding happens only for an empty table, so the profile rows are inserted once per
            // database file.
            if (lcount == 0)
            {
                Wstaw_dane_profili();
            }
            //załadowanie danych i rozmierzeń do wGrid
            Wyswietl_dane_w_grid();
            // The grid is bound by the call above, so this saved index refers to the freshly
            // loaded rows.
            dataGrid.SelectedIndex =  Settings1.Default.Index;
        }
    }
       

          
        
    }
