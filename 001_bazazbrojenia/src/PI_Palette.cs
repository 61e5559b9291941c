using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;


using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Windows;

using ZwSoft.ZwCAD.Runtime;

using System.Windows.Forms.Integration;

using System.Drawing;



namespace baza_zbrojenia
{
    
   public class PI_Palette
    {

        /// <summary>
        /// Static so every call of the command reuses the one palette set; creating a second one
        /// would break dock and undock.
        /// </summary>
        private static PaletteSet PaletaBazaZbrojenia = null;

        [CommandMethod("WG_baza_zbr_paleta")]
        public void PaletaZbrojenieBaza()
        {

            // First check to see if the custom palette has already been created
            // Note: We have to create just one set to support Undock/Dock

            if (PaletaBazaZbrojenia == null)
            {
                // Create the custom palette
                PaletaBazaZbrojenia = new PaletteSet("PI 2019-Baza zbrojenia");




                PaletaBazaZbrojenia.Size = new Size(270, 600);

          


                PaletaBazaZbrojenia.DockEnabled = DockSides.Left | DockSides.Right;





                UserControl1 MyControlBazaZbrojenia_1 = new UserControl1();



                // We need to create an Element Host to wrap our control
                // since it is a WPF UserControl
                ElementHost host = new ElementHost();
                // Fill docking lets the WPF control follow the palette size when the user resizes
                // or docks it.
                host.AutoSize = true;
                host.Dock = DockStyle.Fill;
                host.Child = MyControlBazaZbrojenia_1;







                // Lastly, add our custom control to the palette
                PaletaBazaZbrojenia.Add("Baza zbrojenia", host);


            }

        
            // These run on every call, so repeating the command reopens a palette the user has
            // closed.
            PaletaBazaZbrojenia.KeepFocus = true;
            PaletaBazaZbrojenia.Visible = true;
        }

       /// <summary>
       /// Returns the first Ethernet adapter that is up, in enumeration order; Wi-Fi and adapters
       /// that are down are skipped, and null comes back when none qualifies.
       /// </summary>
       public static PhysicalAddress GetMacAddress()
       {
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


       // pobranie bierzacej sciezki dokumentu autocad
       public string sciezka_do_dokumentu()
       {

           Document adoc = Application.DocumentManager.MdiActiveDocument;
           // Only the folder is kept, so a drawing at C:\proj\a.dwg gives C:\proj.
           string sciezka_dokumentu = Path.GetDirectoryName(adoc.Name);
           return sciezka_dokumentu;


       }

       // pobranie sciezki katalogu biblioteki
       public string sciezka_do_katalogu()
       {


           // CodeBase is a file URI, so spaces arrive escaped as %20 and are unescaped before the
           // folder is taken.
           var codeBase = Assembly.GetExecutingAssembly().CodeBase;
           var uri = new Uri(codeBase);
           var path = Uri.UnescapeDataString(uri.AbsolutePath);
           string sciezka = Path.GetDirectoryName(path);
   
           return sciezka;


       }
       
       
   
    }
}
