/*
 * Loads a fixed list of add-on assemblies into ZwCAD from the folder holding this assembly when
 * the WG_PI_start command runs, then reports on the active document's command line whether every
 * load succeeded. Ladujmoduly calls Zaladuj once per file name, in order. Each call builds the
 * path, tries Assembly.LoadFrom, and on any exception prints the message and increments the shared
 * counter zlicz. One extra module is loaded first only when the first active Ethernet adapter,
 * found by GetMacAddress, matches a fixed address string. A failed load never stops the sequence,
 * so the final message is chosen only after all loads have been tried.
 */
using System;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using System.Reflection;
using System.IO;
using System.Net.NetworkInformation;


namespace start_pi_zw
{
    public class ModuleLoader
    {
        /// <summary>
        /// Count of Zaladuj calls on this object that threw; Ladujmoduly reads it after its last
        /// load to choose between the success and the error message.
        /// </summary>
        int zlicz = 0;
        [CommandMethod("WG_PI_start")]
        public void Ladujmoduly()
        {
            // Compared as text with PhysicalAddress.ToString, which gives uppercase hex digits
            // with no separators, so the string must use that form.
            string mojID = "020000000001";
            // With no active Ethernet adapter GetMacAddress returns null, the ?. yields null, the
            // comparison is false and the extra module is skipped.
            if (GetMacAddress()?.ToString() == mojID)
            {
                Zaladuj("kolko_detaluj_zw.dll");
            }

            Zaladuj("skala_zw.dll");

            Zaladuj("command_zw.dll");

            Zaladuj("ribbon_zw.dll");
            Zaladuj("zw_przekroj_znak.dll");
            Zaladuj("kolko_detal_zw.dll");

            Zaladuj("opisz_przekroj_zw.dll");
            Zaladuj("opisz_detal_zw.dll");
            Zaladuj("opisz_skale_zw.dll");
            Zaladuj("opisz_osie_zw.dll");
            Zaladuj("oznaczenie_poziomu_zw.dll");
            Zaladuj("oznacz_przekroj_norma_zw.dll");
            Zaladuj("poziom_na_rzucie_zw.dll");
            Zaladuj("oznacz_widok_zw.dll");
            Zaladuj("opisz_widok_zw.dll");

            Zaladuj("opisz_odcinki_zw.dll");
            Zaladuj("ramki_zw.dll");
            Zaladuj("pi_linie_zw.dll");
            Zaladuj("profile_IN.dll");
            Zaladuj("profile_HE_.dll");
            Zaladuj("profile_IPE.dll");
            Zaladuj("profile_UPN.dll");
            Zaladuj("profile_UPE.dll");
            Zaladuj("profile_LR.dll");
            Zaladuj("wg_pilnuj_zw.dll");

            Zaladuj("spadek_zw.dll");
            Zaladuj("strzemie_zw.dll");
            Zaladuj("przekroj_zbrojenia2_zw.dll");
            Zaladuj("szyk_strzemie_zw.dll");
            Zaladuj("szachty_zw.dll");

            Zaladuj("projekt_lista.dll");
            Zaladuj("zest_zbrojenia.dll");
            Zaladuj("pret_kod_00_zw.dll");
            Zaladuj("baza_zbrojenia.dll");
            Zaladuj("wew_sred_zag_zw.dll");

            Zaladuj("zestaw_stal_zw.dll");
            Zaladuj("rury_kwadratowe.dll");
            Zaladuj("profile_rury.dll");
            Zaladuj("profile_LN.dll");
            Zaladuj("profile_RP.dll");
            // zlicz stays 0 only if no Zaladuj call has thrown.
            if (zlicz == 0)
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                ed.WriteMessage("\nPI 2019 załadowano poprawnie. Niektóre moduły PI korzystają z silnika bazy danych SQLite - www.sqlite.org.");
            }
            else
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                ed.WriteMessage("\nPI 2019 załadowano z błędami. Informacje o błędach mogą się znajdować we wczesniejszych komunikatach");
            }
        }
        /// <summary>
        /// Returns the address of the first interface, in enumeration order, that is both Ethernet
        /// and Up; wireless and other interface types are ignored.
        /// </summary>
        public static PhysicalAddress GetMacAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet && nic.OperationalStatus == OperationalStatus.Up)
                {
                    return nic.GetPhysicalAddress();
                }
            }
            return null;
        }

        public void Zaladuj(string nazwadll)
        {
            // CodeBase is a URI, so Uri.LocalPath turns it into a file path; the modules must sit
            // beside this assembly.
            string dllpath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string sciezka = Path.GetDirectoryName(dllpath) + "\\" + nazwadll;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            try
            {
                // Any exception, such as a missing file, is written out and counted, and control
                // returns to Ladujmoduly for the next module.
                Assembly.LoadFrom(sciezka);
            }
            catch (System.Exception ex)
            {
                ed.WriteMessage(ex.Message);
                zlicz += 1;
            }

        }

    }
}
