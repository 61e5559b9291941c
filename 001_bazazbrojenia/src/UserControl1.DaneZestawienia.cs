/*
 * Manages the bar list of a reinforcement database panel inside ZwCAD and prepares the data for a
 * reinforcement schedule. Selecting a row in the bar grid copies that bar's fields into
 * Settings1.Default, and the edit and delete buttons act on the selected bar and then reload the
 * grid. Each query opens its own SQLite connection to bazazbrojenia.wgd in the folder returned by
 * sciezka_do_dokumentu and closes it after reading. The schedule button picks a scope (one
 * element, one drawing or the whole project), loads its bars into the shared dt table and counts
 * the used diameter and steel pairs into kolumn. It then builds a column table of exactly that
 * size, collects the element names and calls the matching drawing routine. The diameter and mass
 * lists are filled at load only when the first active Ethernet adapter has a fixed address.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace baza_zbrojenia
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        #region Przycisk Poprawka
        private void button_zmienPret_Click(object sender, RoutedEventArgs e)
        {
            // The edit mode flag is written to shared settings before the dialog opens, so Window3
            // can read it alongside the bar fields stored there by
            // dataGrid_prety_SelectionChanged.
            Settings1.Default.dodaj_zmien2 = 1;//SET
            if (dataGrid_prety.SelectedIndex != -1)
            {
                // ShowDialog blocks until the window closes, so the grid reload below runs only
                // after the user has finished the edit.
                Window3 okno = new Window3(260, 245);
                okno.Title = "PI-Zmień dane pręta";
                okno.ShowDialog();
                WyswietlGridPrety_Element(element);
            }
            else
            {
                // With no row selected (SelectedIndex is -1), nothing is written except the mode
                // flag, and no dialog opens.
                MessageBox.Show("Nie wybrałeś rekordu w bazie prętów");
            }
        }
        #endregion

        #region Usuwanin danych pręta z bazy
        /// <summary>
        /// Deletes the single tabelapretow row whose ID equals idpreta, the value captured from
        /// column 8 of the last selected grid row. The caller must make sure a row is selected
        /// first, or a stale ID would be used.
        /// </summary>
        private void UsundaneDanePreta()
        {
            string sciezka = sciezka_do_dokumentu() + "\\" + "bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie =
                new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
            polaczenie.Open();
            System.Data.SQLite.SQLiteCommand zapytanie = polaczenie.CreateCommand();
            zapytanie.CommandType = System.Data.CommandType.Text;
            zapytanie.CommandText =
                "delete from " + " tabelapretow" + " where [ID] = @id";
            // The ID is bound as its string form, so "[ID] = @id" relies on SQLite comparing it
            // with the stored ID value.
            zapytanie.Parameters.AddWithValue("@id", idpreta.ToString());
            zapytanie.ExecuteNonQuery();
            polaczenie.Close();
        }
        #endregion

        #region Przycisk kasowania pręta
        /// <summary>
        /// Confirms with a WinForms Yes/No box, deletes the selected bar, reloads the element's bar
        /// grid and returns keyboard focus to the drawing view. Choosing No leaves the database and
        /// the grid unchanged.
        /// </summary>
        private void button_kasujPret_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so only real rows pass this check.
            if (dataGrid_prety.SelectedIndex >= 0)
            {
                string message = "Czy na pewno chcesz usunąć wybrany pręt?";
                string caption = "PI-INFO";
                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(message, caption, buttons);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // The delete must come before the reload so the grid no longer shows the
                    // removed bar.
                    UsundaneDanePreta();
                    WyswietlGridPrety_Element(element);
                    ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                }
            }
            else
            {
                MessageBox.Show("Nie wybrałeś rekordu w bazie");
            }
        }
        #endregion

        #region SELECTION CHANGE nr pręta
        private void dataGrid_prety_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            /*Funkcja wykorzystywana do przechowywania wybranego indeksu grida prety
               oraz danych wybranego pręta.*/
            index_preta = dataGrid_prety.SelectedIndex;
            // index_preta is stored even when it is -1, but the settings below keep the previous
            // bar's values when the selection is cleared.
            if (dataGrid_prety.SelectedIndex != -1)
            {
                // Fixed column positions are read from the grid row: 0 number, 1 count, 2
                // diameter, 3 length, 4 steel, 8 database ID. Reordering the tabelapretow columns
                // would shift all of these.
                System.Data.DataRowView rowSelected = dataGrid_prety.SelectedItem as System.Data.DataRowView;
                idpreta = Convert.ToInt32(rowSelected[8]);
                Settings1.Default.id_preta = idpreta.ToString();//SET
                Settings1.Default.sztuk_preta = Convert.ToInt32(rowSelected[1]);//SET
                Settings1.Default.dlugosc_preta = rowSelected[3].ToString();//SET
                Settings1.Default.nr_preta = Convert.ToInt32(rowSelected[0]);//SET
                Settings1.Default.stal = rowSelected[4].ToString();//SET
                // A decimal comma in the diameter is turned into a dot, e.g. "12,5" becomes
                // "12.5", matching the dot form used in the srednice list.
                Settings1.Default.srednice = rowSelected[2].ToString().Replace(",", ".");//SET
            }
        }
        #endregion

        #region MAC ADRESS
        /// <summary>
        /// Returns the physical address of the first interface, in enumeration order, that is
        /// Ethernet and operationally Up. Returns null when no such adapter exists, and the caller
        /// handles that null.
        /// </summary>
        public static System.Net.NetworkInformation.PhysicalAddress GetMacAddress()
        {
            foreach (System.Net.NetworkInformation.NetworkInterface nic in
                    System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet
                        && nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    return nic.GetPhysicalAddress();
                }
            }
            return null;
        }
        #endregion

        #region Usercontrol LOADED
        /// <summary>
        /// On load, the diameter list (srednice) and the mass list (masy) are set only when the
        /// adapter address string matches MasterMac. The drawing radio button is then selected as
        /// the default scope.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            string MasterMac = "BC5FF4CFB5D1";
            System.Net.NetworkInformation.PhysicalAddress mac = GetMacAddress();
            // PhysicalAddress.ToString gives the hex digits without separators, which is the form
            // MasterMac is written in. A missing adapter becomes an empty string, which never
            // matches.
            string myMac = mac != null ? mac.ToString() : "";
            if (myMac == MasterMac)
            {
                // srednice and masy are parallel arrays of 17 entries: index 7 pairs diameter "8"
                // with mass "0.395".
                srednice = new string[] { "3", "3.5", "4", "4.5", "5", "5.5", "6", "8", "10", "12", "14", "16", "20", "22", "25", "28", "32" };
                masy = new string[] { "0.055", "0.075", "0.098", "0.125", "0.154", "0.187", "0.222", "0.395", "0.617", "0.888", "1.210", "1.580", "2.466", "2.984", "3.853", "4.834", "6.313" };
            }
            radiobitton_rysunek.IsChecked = true;
        }
        #endregion

        #region Tworzenie tablicy stali i fi RYSUNEK
        /// <summary>
        /// Returns the steel value (column 4) of every tabelapretow bar with diameter fi in the
        /// current drawing rysunek, one entry per bar, so duplicates are kept. Returns an empty
        /// array when nothing matches.
        /// </summary>
        public string[] TablicastalidlapretaRysunek(string fi)
        {
            string sciezka = sciezka_do_dokumentu() + "\\" + "bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie = new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
            polaczenie.Open();

            System.Data.SQLite.SQLiteCommand zapytanie = polaczenie.CreateCommand();
            zapytanie.CommandType = System.Data.CommandType.Text;

            zapytanie.CommandText = "select * from " + "tabelapretow" +
            " where [Ø] = @fi and " + "[Rysunek]" + " = @rysunek ";
            zapytanie.Parameters.AddWithValue("@fi", fi);
            zapytanie.Parameters.AddWithValue("@rysunek", rysunek);
            // The rows are actually read by the adapter Fill below, which runs the same select
            // again.
            zapytanie.ExecuteNonQuery();

            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(zapytanie);
            adapter.Fill(dt);
            polaczenie.Close();

            int liczba_rekordow = dt.Rows.Count;

            string[] tablicastaliifi = new string[liczba_rekordow];


            if (liczba_rekordow > 0)
            {
                for (int i = 0; i < liczba_rekordow; i++)
                {
                    System.Data.DataRow wiersz = dt.Rows[i];
                    tablicastaliifi[i] = wiersz[4].ToString();
                }
            }
            return tablicastaliifi;
        }
        #endregion

        #region Liczenie kolumn
        /// <summary>
        /// Counts the (diameter, steel) pairs that have at least one bar in the current drawing.
        /// For each diameter in srednice, the bars' steels are checked against each name in stale.
        /// Example: with bars 8/X, 8/X and 12/Y, diameter 8 adds 1 and diameter 12 adds 1, so the
        /// result is 2. The rekordow argument is not read.
        /// </summary>
        public int ZliczkolumnyRysunek(int rekordow)
        {
            int p = 0;
            int ile_kolumn = 0;
            for (int i = 0; i < srednice.Count<string>(); i++)
            {
                string narze = srednice[i];
                string[] pretogi = TablicastalidlapretaRysunek(narze);            
                if (pretogi.Count<string>() > 0)
                {
                    for (int j = 0; j < stale.Count<string>(); j++)
                    {
                        // p is reset for each steel, so it counts only that steel's bars at this
                        // diameter. The pair adds one column no matter how many bars it has.
                        p = 0;                                               
                            for (int k = 0; k < pretogi.Count<string>(); k++)
                            {
                                if (pretogi[k] == stale[j])
                                    p += 1;
                            }
                            if (p > 0)
                                ile_kolumn++;
                        
                    }
                }
            }
            return ile_kolumn;
        }
        #endregion

        #region Pobieranie danych rysunku
        /// <summary>
        /// Returns column 0 of every bazaelementow row assigned to the current drawing rysunek, in
        /// query order. Returns an empty array when the drawing has no elements.
        /// </summary>
        public string[] PobierzdaneoelementachRysunek()
        {            
            string sciezka = sciezka_do_dokumentu() + "\\" + "bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie = new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
            polaczenie.Open();

            System.Data.SQLite.SQLiteCommand zapytanie = polaczenie.CreateCommand();
            zapytanie.CommandType = System.Data.CommandType.Text;

            zapytanie.CommandText = "select * from " + "bazaelementow" +
            " where [Rysunek] = @rysunek";
            zapytanie.Parameters.AddWithValue("@rysunek", rysunek);
            zapytanie.ExecuteNonQuery();

            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(zapytanie);
            adapter.Fill(dt);
            polaczenie.Close();

            int liczba_rekordow = dt.Rows.Count;

            string[] tablicastaliifi = new string[liczba_rekordow];

            if (liczba_rekordow > 0)
            {
                for (int i = 0; i < liczba_rekordow; i++)
                {
                    System.Data.DataRow wiersz = dt.Rows[i];
                    tablicastaliifi[i] = wiersz[0].ToString();
                }
            }
            return tablicastaliifi;
        }
        #endregion

        #region Tworzenie tablicy kolumn - RYSUNEK
        /// <summary>
        /// Builds one row per used (diameter, steel) pair: [index, steel, diameter]. It walks
        /// srednice and stale in the same order and with the same filter as ZliczkolumnyRysunek.
        /// The array is sized by kolumn, so that count must be computed first, and the two walks
        /// fill the same number of rows.
        /// </summary>
        public string[,] Tablica_kolumn_Rysunek()
        {
            string[,] tablicakolumn = new string[kolumn, 3];
            int nr_kolumny = 0;
            for (int i = 0; i < srednice.Count<string>(); i++)
            {
                string narze = srednice[i];
                for (int j = 0; j < stale.Count<string>(); j++)
                {
                    string stal = stale[j];
                    // A fresh query runs for every diameter and steel combination. Only whether
                    // any row comes back matters here.
                    System.Data.DataTable polecenie_sql = tablicastaliifiRysunek(stal, narze);
                    if (polecenie_sql.Rows.Count != 0)
                    {
                        tablicakolumn[nr_kolumny, 0] = nr_kolumny.ToString();
                        tablicakolumn[nr_kolumny, 1] = stal;
                        tablicakolumn[nr_kolumny, 2] = narze;
                        nr_kolumny += 1;
                    }
                }
            }
            return tablicakolumn;
        }
        #endregion

        #region Tworzenie tablicy stali i fi dla Rysunku
        /// <summary>
        /// Returns every tabelapretow row for the given diameter and steel in the current drawing
        /// rysunek. The callers use only its row count.
        /// </summary>
        public System.Data.DataTable tablicastaliifiRysunek(string stal, string fi)
        {
            System.Data.DataTable polecenie = new System.Data.DataTable();
            string sciezka = sciezka_do_dokumentu() + "\\" + "bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie =
                new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
            polaczenie.Open();

            System.Data.SQLite.SQLiteCommand zapytanie = polaczenie.CreateCommand();
            zapytanie.CommandType = System.Data.CommandType.Text;

            zapytanie.CommandText = "select * from " + " tabelapretow" + " where [Ø]= @fi and [Stal] = @stal" +
            " and [Rysunek] = @rysunek";
            zapytanie.Parameters.AddWithValue("@fi", fi);
            zapytanie.Parameters.AddWithValue("@stal", stal);
            zapytanie.Parameters.AddWithValue("@rysunek", rysunek);
            zapytanie.ExecuteNonQuery();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(zapytanie);
            adapter.Fill(polecenie);
            polaczenie.Close();

            return polecenie;
        }
        #endregion 

        #region grid wszystko ELEMENT
        /// <summary>
        /// Replaces the shared dt field with every tabelapretow row for the given element. The
        /// parameter shadows the element field, so whichever name is passed is queried.
        /// </summary>
        public void GridPretyElement(string element)
        {
            string sciezka = sciezka_do_dokumentu() + "\\" + "bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie =
                new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
            polaczenie.Open();

            System.Data.SQLite.SQLiteCommand zapytanie = polaczenie.CreateCommand();
            zapytanie.CommandType = System.Data.CommandType.Text;

            zapytanie.CommandText = "select * from " + "tabelapretow" +
            " where [Element] = @element";
            zapytanie.Parameters.AddWithValue("@element", element);
            zapytanie.ExecuteNonQuery();

            dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(zapytanie);
            adapter.Fill(dt);
            polaczenie.Close();
        }
        #endregion

        #region Liczenie kolumn
        /// <summary>
        /// Counts the used (diameter, steel) pairs for the current element, in the same way as
        /// ZliczkolumnyRysunek, but the bars are filtered by element instead of drawing. The
        /// rekordow argument is not read.
        /// </summary>
        public int ZliczkolumnyElement(int rekordow)
        {
            int p = 0;
            int ile_kolumn = 0;
            for (int i = 0; i < srednice.Count<string>(); i++)
            {
                string narze = srednice[i];
                string[] pretogi = TablicastalidlapretaElement(narze);
                if (pretogi.Count<string>() > 0)
                {
                    for (int j = 0; j < stale.Count<string>(); j++)
                    {
                        p = 0;
                        for (int k = 0; k < pretogi.Count<string>(); k++)
                        {
                            if (pretogi[k] == stale[j])
                                p += 1;
                        }
                        if (p > 0)
                            ile_kolumn++;
                    }
                }
            }
            return ile_kolumn;
        }
        #endregion

        #region Tworzenie tablicy stali i fi dla ELEMENTU
        /// <summary>
        /// Returns the steel value (column 4) of each bar with diameter fi in the current element
        /// field, with duplicates kept. Returns an empty array when there are none.
        /// </summary>
        public string[] TablicastalidlapretaElement(string fi)
        {
            string sciezka = sciezka_do_dokumentu() + "\\" + "bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie = new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
            polaczenie.Open();

            System.Data.SQLite.SQLiteCommand zapytanie = polaczenie.CreateCommand();
            zapytanie.CommandType = System.Data.CommandType.Text;

            zapytanie.CommandText = "select * from " + "tabelapretow" +
            " where [Ø] = @fi and " + "[Element]" + " = @element";
            zapytanie.Parameters.AddWithValue("@fi", fi);
            zapytanie.Parameters.AddWithValue("@element", element);
            zapytanie.ExecuteNonQuery();

            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(zapytanie);
            adapter.Fill(dt);
            polaczenie.Close();

            int liczba_rekordow = dt.Rows.Count;

            string[] tablicastaliifi = new string[liczba_rekordow];


            if (liczba_rekordow > 0)
            {
                for (int i = 0; i < liczba_rekordow; i++)
                {
                    System.Data.DataRow wiersz = dt.Rows[i];
                    tablicastaliifi[i] = wiersz[4].ToString();
                }
            }
            return tablicastaliifi;
        }
        #endregion

        #region Tworzenie tablicy kolumn - ELEMENT
        /// <summary>
        /// Builds the element's column rows [index, steel, diameter] in the same order as
        /// ZliczkolumnyElement counts them. kolumn must already hold that count, because it sets
        /// the array size.
        /// </summary>
        public string[,] Tablica_kolumn_Element()
        {
            string[,] tablicakolumn = new string[kolumn, 3];
            int nr_kolumny = 0;
            for (int i = 0; i < srednice.Count<string>(); i++)
            {
                string narze = srednice[i];
                for (int j = 0; j < stale.Count<string>(); j++)
                {
                    string stal = stale[j];
                    System.Data.DataTable polecenie_sql = tablicastaliifiElement(stal, narze);
                    if (polecenie_sql.Rows.Count != 0)
                    {
                        tablicakolumn[nr_kolumny, 0] = nr_kolumny.ToString();
                        tablicakolumn[nr_kolumny, 1] = stal;
                        tablicakolumn[nr_kolumny, 2] = narze;
                        nr_kolumny += 1;
                    }
                }
            }
            return tablicakolumn;
        }
        #endregion

        #region Tworzenie tablicy stali i fi dla ELEMENTU
        /// <summary>
        /// Returns all bars of the current element with the given diameter and steel.
        /// Tablica_kolumn_Element only tests whether the result is empty.
        /// </summary>
        public System.Data.DataTable tablicastaliifiElement(string stal, string fi)
        {
            System.Data.DataTable polecenie = new System.Data.DataTable();
            string sciezka = sciezka_do_dokumentu() + "\\" + "bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie =
                new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
            polaczenie.Open();

            System.Data.SQLite.SQLiteCommand zapytanie = polaczenie.CreateCommand();
            zapytanie.CommandType = System.Data.CommandType.Text;

            zapytanie.CommandText = "select * from " + " tabelapretow" + " where [Ø]= @fi and [Stal] = @stal" +
            " and [Element] = @element";
            zapytanie.Parameters.AddWithValue("@fi", fi);
            zapytanie.Parameters.AddWithValue("@stal", stal);
            zapytanie.Parameters.AddWithValue("@element", element);
            zapytanie.ExecuteNonQuery();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(zapytanie);
            adapter.Fill(polecenie);
            polaczenie.Close();

            return polecenie;
        }
        #endregion

        #region Przycisk Zestauia zbrojenie
        /// <summary>
        /// Builds a schedule only on a layout sheet. If czymodel() reports model space, or
        /// IsInLayoutPaper() is false, only a message is shown. Each scope runs the same sequence:
        /// load bars into dt, count columns into kolumn, size and fill tablicakolumn, set elementy,
        /// focus the drawing, then draw.
        /// </summary>
        private void button_zestawienie_Click(object sender, RoutedEventArgs e)
        {
            if (czymodel() || (IsInLayoutPaper() == false))
            {
                MessageBox.Show("Zestawienie można tworzyć tylko w obszarze papieru");
            }
            else
            {



                //WYBRANO ZESTAWIENIE ELEMENTÓW
                if (radiobitton_element.IsChecked == true)
                {
                    // The element scope needs a selection in the element grid, and it uses the
                    // element field as the single entry of elementy.
                    if (dataGrid_elementy.SelectedIndex != -1)
                    {
                        #region Wywołanie wszystkich procedur dla elementu
                        GridPretyElement(element);

                        int rekordow = dt.Rows.Count;
                        // kolumn must be set before Tablica_kolumn_Element runs, because that
                        // method allocates its array from it.
                        kolumn = ZliczkolumnyElement(rekordow);
                        tablicakolumn = Tablica_kolumn_Element();
                        elementy = new string[1];
                        elementy[0] = element;
                        ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                        Zestaw_WszystkoElement();
                        #endregion
                    }
                    else
                        MessageBox.Show("Musisz wskazć element - w przypadku zestawienia do rysunku element musi być przypisany do tego rysunku.");
                }

                //WYBRANO ZESTAWIENIE RYSUNKU
                if (radiobitton_rysunek.IsChecked == true)
                {
                    // The drawing scope also checks the element grid selection and not a drawing
                    // selection. After that, it gathers every element of rysunek.
                    if (dataGrid_elementy.SelectedIndex != -1)
                    {
                        #region Wywołanie wszystkich procedur dla rysunku
                        GridPretyRysunek(rysunek);

                        int rekordow = dt.Rows.Count;
                        kolumn = ZliczkolumnyRysunek(rekordow);
                        tablicakolumn = Tablica_kolumn_Rysunek();
                        elementy = PobierzdaneoelementachRysunek();
                        ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                        Zestaw_WszystkoRysunek();
                        #endregion
                    }
                    else
                        MessageBox.Show("Musisz wskazć element - w przypadku zestawienie do rysunku element musi być przypisany do tego rysunku.");
                }

                //WYBRANO ZESTAWIENIE WSZYSTKIEGO
                if (radiobitton_projekt.IsChecked == true)
                {
                    #region Wywołanie wszystkich procedur dla projektu

                    // The whole-project scope needs no grid selection and uses the project-wide
                    // counting and column routines in the same order.
                    PobierzDaneWszystko();
                    int rekordow = dt.Rows.Count;
                    kolumn = Zliczkolumnywszystko(rekordow);
                    tablicakolumn = Tablica_kolumn();
                    elementy = Pobierzdaneoelementachwszystko();
                    ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                    Zestaw_Wszystko();

                    #endregion
                }
            }
        }
        #endregion


    }
}
