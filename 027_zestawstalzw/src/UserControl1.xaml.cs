/*
 * Hosts a CAD-side panel that manages a small SQLite database of steel elements and the profiles
 * defined for each, kept in a file named bazastali.wgd beside the active drawing. The buttons
 * first check that the drawing has been saved and is not read-only, then create the two tables if
 * needed and load the elements grid. Selecting an element loads its profile rows into the second
 * grid. Selecting a row copies its values into fields and into Settings1.Default, which the edit
 * dialogs and the delete methods rely on, so a row must be selected before change or delete. Each
 * database method opens and closes its own connection.
 */
using System;
using System.IO;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.Data.SQLite;
using Forms = System.Windows.Forms;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.EditorInput;

namespace zestaw_stal_zw
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Name of the currently selected element, set by dataGrid_elementy_SelectionChanged and
        /// used as the key for loading and deleting profile rows.
        /// </summary>
        string element;
        int index_element;
        int index_profil;
        int sztuk;
        string rysunek;
        string uwagi;
        int numerujdo;
        /// <summary>
        /// ID primary key of the selected profile row, used by UsundaneDaneProfil to delete exactly
        /// that row.
        /// </summary>
        int idprofil;
        ZwSoft.ZwCAD.Geometry.Point3d ptMax, ptMin;

        public UserControl1()
        {
            InitializeComponent();
            // Hooks the document events once, when the panel is built, against whichever drawing
            // is active at that moment.
            AddDocEvent();

            // Both grids are display-only; all edits go through the Window2 and Window3 dialogs.
            dataGrid_elementy.CanUserAddRows = false;
           dataGrid_elementy.CanUserDeleteRows = false;
           dataGrid_elementy.IsReadOnly = true;

           dataGrid_profile.CanUserAddRows = false;
           dataGrid_profile.CanUserDeleteRows = false;
           dataGrid_profile.IsReadOnly = true;
        }

        public void AddDocEvent()
        {
            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            doc.BeginDocumentClose += new DocumentBeginCloseEventHandler(docBeginDocClose);
            ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.DocumentToBeDeactivated += new DocumentCollectionEventHandler(DocumentManager_DocumentToBeDeactivated);
        }


        /// <summary>
        /// Empties both grids when the user switches away from a drawing, because their rows belong
        /// to the previous drawing's database file.
        /// </summary>
        private void DocumentManager_DocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
        {
            this.dataGrid_elementy.ItemsSource = null;
            this.dataGrid_profile.ItemsSource = null;
        }
       
        private void docBeginDocClose(object sender, DocumentBeginCloseEventArgs e)
        {
            DocumentCollection dm = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager;
            // Grids are cleared only when the last open document closes; closing one of several
            // leaves them alone.
            if (dm.Count == 1)
            {
                this.dataGrid_elementy.ItemsSource = null;
                this.dataGrid_profile.ItemsSource = null;
            }
        }

        /// <summary>
        /// Returns the folder of the active drawing. For an unsaved drawing whose name has no
        /// folder part, GetDirectoryName gives an empty string, which the buttons test with Length
        /// == 0.
        /// </summary>
        public static string sciezka_do_dokumentu()
        {
            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var dir = System.IO.Path.GetDirectoryName(doc.Name);
            return dir;
        }

        public string sciezka_do_katalogu()
        {
            // Turns the assembly's CodeBase URI into a local file path, then takes its folder.
            string path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string dir = System.IO.Path.GetDirectoryName(path);

            return dir;
        }

       
       
        /// <summary>
        /// Ensures both tables exist, shows the elements and preselects the drawing radio button;
        /// nothing is created when the drawing has no folder or is read-only.
        /// </summary>
        private void button_polacz_Click(object sender, RoutedEventArgs e)
        {

            if (sciezka_do_dokumentu().Length == 0 || ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.IsReadOnly)
            {
                MessageBox.Show("Baza nie będzie mogła być utworzona jeśli dokument nie jest nigdzie zapisany lub katalog jest tylko do odczytu. Zapisz na dysku aktywny dokument i uruchom ponownie moduł.", "PI-INFO");
            }
            else
            {
                DodajTabliceElementy();
                WyswietlGridElementy();
                UtworzGridProfil();

                radiobitton_rysunek.IsChecked = true;
            }

        }

        public void DodajTabliceElementy()
        {
                       // SQLite creates bazastali.wgd on Open if it does not yet exist, so this
                       // method also creates the database file.
                       string adres = sciezka_do_dokumentu() + "\\bazastali.wgd";

             SQLiteConnection polaczenie = new SQLiteConnection("Data Source = "+ adres +"; Version = 3");

            polaczenie.Open();

            SQLiteCommand cmd = polaczenie.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            // The column order here (Element, Sztuk, Rysunek, Uwagi, Do) fixes the indexes 0 to 4
            // read in dataGrid_elementy_SelectionChanged.
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS bazaelementow ([Element] TEXT, [Sztuk]  INT, [Rysunek] TEXT, [Uwagi] TEXT,[Do] INT)";
            cmd.ExecuteNonQuery();

            polaczenie.Close();

        }


        public void WyswietlGridElementy()
        {
            string adres = sciezka_do_dokumentu() + "\\bazastali.wgd";
            SQLiteConnection polaczenie = new SQLiteConnection("Data Source = " + adres + "; Version = 3");

            polaczenie.Open();

            SQLiteCommand cmd = polaczenie.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = "select * from bazaelementow " ;
           
            cmd.ExecuteNonQuery();
            
            // The adapter runs the same select again to fill the table, which becomes the grid's
            // source through its default view.
            DataTable dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);

            this.dataGrid_elementy.ItemsSource = dt.DefaultView;

            // Hides the fifth column, Do, from the grid; the DataRowView still holds it, so the
            // selection handler can read drv[4].
            dataGrid_elementy.Columns.RemoveAt(4);
          
            polaczenie.Close();
        
        }

        /// <summary>
        /// Runs the same checks and table setup as button_polacz_Click, then opens Window2 in add
        /// mode and reloads the grid after it closes.
        /// </summary>
        private void button_dodaj_Click(object sender, RoutedEventArgs e)
        {

            if (sciezka_do_dokumentu().Length == 0 || ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.IsReadOnly)
            {
                MessageBox.Show("Baza nie będzie mogła być utworzona jeśli dokument nie jest nigdzie zapisany lub katalog jest tylko do odczytu. Zapisz na dysku aktywny dokument i uruchom ponownie moduł.", "PI-INFO");
            }
            else
            {
               DodajTabliceElementy();
               WyswietlGridElementy();
               UtworzGridProfil();

            // dodaj_zmien is 0 here and 1 in button_zmien_Click, the only difference between the
            // two ways Window2 is opened.
            Settings1.Default.dodaj_zmien = 0;
                Window2 okno = new Window2(365, 210);
                okno.ShowDialog();
                WyswietlGridElementy();

                // Returns keyboard focus to the drawing view after the modal dialog.
                ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
            }
        }

        public void UtworzGridProfil()
        {
            string adres = sciezka_do_dokumentu() + "\\bazastali.wgd";

               SQLiteConnection polaczenie = new SQLiteConnection("Data Source = " + adres + "; Version = 3");
            polaczenie.Open();

            SQLiteCommand cmd = polaczenie.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            // Column order gives the indexes used in dataGrid_profile_SelectionChanged: Nr 0, szt
            // 1, Nazwa 2, Dług 3, Szer 4, Stal 5, Ciężar 6, Element 7, Rysunek 8, Do 9, TYP 10, ID
            // 11. ID is autoincremented, so each profile row has a unique key.
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS tabelaprofil ([Nr] INTEGER, [szt] INTEGER, [Nazwa] TEXT, [Dług] INTEGER,[Szer] INTEGER, [Stal] TEXT, [Ciężar] float,[Element] TEXT, [Rysunek] TEXT, [Do] INT, [TYP] TEXT, ID INTEGER PRIMARY KEY AUTOINCREMENT)";
            cmd.ExecuteNonQuery();

         
            polaczenie.Close();
        }
               


        /// <summary>
        /// Opens Window2 for the selected element only; its values were already put into
        /// Settings1.Default by the selection handler.
        /// </summary>
        private void button_zmien_Click(object sender, RoutedEventArgs e)
        {
            Settings1.Default.dodaj_zmien = 1;
            if (!(dataGrid_elementy.SelectedIndex == -1))
            {
                Window2 okno = new Window2(365, 210);
                okno.Title = "PI_Zmień dane elementu";
                okno.ShowDialog();
                WyswietlGridElementy(); 
            
            }
            else
            {
                MessageBox.Show("Nie wybrałeś rekordu w bazie");
            }
        }

        /// <summary>
        /// Deletes the selected element and every profile row that carries its name, using the
        /// element field from the last selection.
        /// </summary>
        private void  Usundane()
        { 
            string adres = sciezka_do_dokumentu() + "\\bazastali.wgd";

            SQLiteConnection polaczenie = new SQLiteConnection("Data Source = " + adres + "; Version = 3");

            polaczenie.Open();

            SQLiteCommand cmd = polaczenie.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;

            cmd.CommandText = "delete from  bazaelementow where [Element] = @element";
            // A null element is sent as an empty string, so the delete matches only rows whose
            // Element is empty.
            cmd.Parameters.AddWithValue("@element", element ?? "");
            cmd.ExecuteNonQuery();

            // The @element parameter stays on the command, so the second delete reuses the same
            // value without adding it again.
            cmd.CommandText = "delete from  tabelaprofil where [Element] = @element";
            cmd.ExecuteNonQuery();


            polaczenie.Close();
            
        }

        private void button_kasuj_Click(object sender, RoutedEventArgs e)
        {
            if (!(dataGrid_elementy.SelectedIndex == -1))
            {
                string message = "Czy na pewno chcesz usunąć wybrany element i zdefiniowane dla niego pręty?";
                string caption = "PI-INFO";
                Forms.MessageBoxButtons buttons = Forms.MessageBoxButtons.YesNo;
                Forms.DialogResult result;

                result = Forms.MessageBox.Show(message, caption, buttons);
                if (result == Forms.DialogResult.Yes)
                {

                    // After the rows are removed and the grid reloads, the deleted name has no
                    // profile rows left, so the following call clears the profile grid.
                    Usundane();
                    WyswietlGridElementy();

                    WyswietlGridProfil_Element(element);
                    ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                }

            }
            else
            {
                MessageBox.Show("Nie wybrałeś rekordu w bazie");
            }

        }
                

        private void dataGrid_elementy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A reload of the grid can leave the selection at -1; the fields then keep the last
            // selected element's values.
            index_element = dataGrid_elementy.SelectedIndex;
            if (!(dataGrid_elementy.SelectedIndex == -1))
            {

                DataRowView drv = (DataRowView)dataGrid_elementy.SelectedItem;
                // Indexes 0 to 4 follow the column order Element, Sztuk, Rysunek, Uwagi, Do from
                // DodajTabliceElementy. A NULL in Sztuk or Do is taken as 0.
                element = Convert.ToString(drv[0]);
                sztuk = drv[1] == DBNull.Value ? 0 : Convert.ToInt32(drv[1]);
                rysunek = Convert.ToString(drv[2]);
                uwagi = Convert.ToString(drv[3]);
                numerujdo = drv[4] == DBNull.Value ? 0 : Convert.ToInt32(drv[4]);

                // These values go into Settings1.Default, the only data this control passes on
                // before opening Window2.
                Settings1.Default.Element = element;
                Settings1.Default.Sztuk = sztuk;
                Settings1.Default.Rysunek = rysunek;
                Settings1.Default.Uwagi = uwagi;
                Settings1.Default.NumeruDo = numerujdo;

                // Reloading the profile grid here keeps it in step with the selected element.
                WyswietlGridProfil_Element(element);
              }

        }

        /// <summary>
        /// Shows only profile rows whose Element equals the given name; the parameter hides the
        /// field of the same name.
        /// </summary>
        public void WyswietlGridProfil_Element(string element)
        {
            string adres = sciezka_do_dokumentu() + "\\bazastali.wgd";

            SQLiteConnection polaczenie = new SQLiteConnection("Data Source = " + adres + "; Version = 3");
             polaczenie.Open();

            SQLiteCommand cmd = polaczenie.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = "select * from tabelaprofil where [Element] = @element";
            cmd.Parameters.AddWithValue("@element", element ?? "");
            cmd.ExecuteNonQuery();

            DataTable dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);

            this.dataGrid_profile.ItemsSource = dt.DefaultView;

            polaczenie.Close();
        }


        /// <summary>
        /// Adding a profile needs a selected element, since the profile grid is then reloaded by
        /// that element's name.
        /// </summary>
        private void button_dodaj_profil_Click(object sender, RoutedEventArgs e)
        {
            // dodaj_zmien2 is 0 for adding and 1 in button_zmien_profil_Click, the only difference
            // in how Window3 is opened.
            Settings1.Default.dodaj_zmien2 = 0; 
            if (!(dataGrid_elementy.SelectedIndex == -1))
            {
                Window3 okno = new Window3(415, 480);
                okno.ShowDialog();
                WyswietlGridProfil_Element(element);
            }
           else
           {
              MessageBox.Show("Nie wybrałeś elementu w tabeli powyżej");
            }
        }


        private void dataGrid_profile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            index_profil= dataGrid_profile.SelectedIndex;
            if (!(dataGrid_profile.SelectedIndex == -1))
            {

                DataRowView drv = (DataRowView)dataGrid_profile.SelectedItem;

                // Index 11 is the ID primary key, kept both in idprofil for deletion and as text
                // in Settings1.Default.id_profil.
                idprofil = Convert.ToInt32(drv[11]);

                Settings1.Default.id_profil = Convert.ToString(idprofil);
                Settings1.Default.sztuk_profil = Convert.ToInt32(drv[1]);
                Settings1.Default.Nazwa_profil = Convert.ToString(drv[2]);
                Settings1.Default.dlugosc = Convert.ToString(drv[3]);
                Settings1.Default.numer_prof = Convert.ToInt32(drv[0]);
                Settings1.Default.szerokosc = Convert.ToString(drv[4]);
                Settings1.Default.stal = Convert.ToString(drv[5]);
                // The weight is turned to text and any comma becomes a dot; for example a value
                // shown as "12,5" under a comma-decimal culture is stored as "12.5".
                Settings1.Default.Ciezar = drv[6].ToString().Replace(",", ".");
                Settings1.Default.Typ = Convert.ToString(drv[10]);
            }
        }

        private void button_zmien_profil_Click(object sender, RoutedEventArgs e)
        {
            Settings1.Default.dodaj_zmien2 = 1;
            if (!(dataGrid_profile.SelectedIndex == -1))
            {
                  Window3 okno = new Window3(415, 480);
                okno.ShowDialog();
                WyswietlGridProfil_Element(element);
            }
            else
            {
                MessageBox.Show("Nie wybrałeś numeru profilu do zmiany");
            }
       }


             

        /// <summary>
        /// Deletes a single profile row by its ID, so rows of the same element with equal values
        /// are not affected.
        /// </summary>
        private void UsundaneDaneProfil()
        {
            string adres = sciezka_do_dokumentu() + "\\bazastali.wgd";

            SQLiteConnection polaczenie = new SQLiteConnection("Data Source = "+ adres +"; Version = 3");

            polaczenie.Open();

            SQLiteCommand cmd = polaczenie.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;

            cmd.CommandText = "delete from  tabelaprofil where [ID] = @id";
            cmd.Parameters.AddWithValue("@id", idprofil);
            cmd.ExecuteNonQuery();

            polaczenie.Close();
        }

        private void button_kasuj_profil_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex < 0 means no row is selected, the same test as == -1 used elsewhere.
            if (!(dataGrid_profile.SelectedIndex <0))
            {
                string message = "Czy na pewno chcesz usunąć wybrany kształtownik?";
                string caption = "PI-INFO";
                Forms.MessageBoxButtons buttons = Forms.MessageBoxButtons.YesNo;
                Forms.DialogResult result;

                result = Forms.MessageBox.Show(message, caption, buttons);
                if (result == Forms.DialogResult.Yes)
                {

                    UsundaneDaneProfil();
                    // Reloads by the current element name, so the grid shows that element's
                    // remaining profiles.
                    WyswietlGridProfil_Element(element);
                    ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                }

            }
            else
            {
                MessageBox.Show("Nie wybrałeś rekordu w bazie");
            }
        }
    }
}
