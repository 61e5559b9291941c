/*
 * A WPF form that adds a rebar row to tabelapretow or edits one, in the database file beside the
 * active drawing. Diameter and steel grade come from fixed lists, and
 * Settings1.Default.dodaj_zmien2 picks the mode. Insert mode takes the element, drawing and Do
 * from settings, so the parent element must be chosen before this form is used. Edit mode starts
 * from the saved bar values and updates one row by its ID.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace baza_zbrojenia
{
    /// <summary>
    /// Interaction logic for UserControl3.xaml
    /// </summary>
    public partial class UserControl3 : UserControl
    {
        /// <summary>
        /// Diameters are held as invariant-culture strings, so "5.5" parses to 5.5 when OK is
        /// pressed.
        /// </summary>
        private string[] srednice =
                    new string[] { "4.5", "5", "5.5", "6", "8", "10", "12", "14", "16" };
        private string[] stale =
                    new string[] { "AIIIN", "B500SP" };

        public UserControl3()
        {
            InitializeComponent();
            comboBox_fi.ItemsSource = srednice;
            comboBox_stal.ItemsSource = stale;
            // Index 0 is preselected, so SelectedItem has a value before OK is pressed.
            comboBox_fi.SelectedIndex = 0;
            comboBox_stal.SelectedIndex = 0;
            // dodaj_zmien2 1 zmienia wybrany pręt, więc pola startują z jego danych.
            if (Settings1.Default.dodaj_zmien2 == 1)
            {
                textBox_nr.Text = Settings1.Default.nr_preta.ToString();
                textBox_szt.Text = Settings1.Default.sztuk_preta.ToString();
                // The saved value is compared as a string with the list entries, so it must be
                // written like "5.5" to match.
                comboBox_fi.SelectedItem = Settings1.Default.srednice;
                textBox_dlugosc.Text = Settings1.Default.dlugosc_preta;
                comboBox_stal.SelectedItem = Settings1.Default.stal;
            }
        }

        private void button_OK_Click(object sender, RoutedEventArgs e)
        {
            int nr, szt;
            double dlugosc;
            // Commas become points before the invariant parse, so "1,25" and "1.25" both give
            // 1.25. All three fields must parse, or nothing is written.
            if (!int.TryParse(textBox_nr.Text, out nr) || !int.TryParse(textBox_szt.Text, out szt) ||
                !double.TryParse(textBox_dlugosc.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out dlugosc))
            {
                MessageBox.Show("Nr i szt muszą być liczbami całkowitymi, a długość liczbą");
                return;
            }
            double fi = double.Parse(comboBox_fi.SelectedItem.ToString(), CultureInfo.InvariantCulture);

            string dbPath = System.IO.Path.GetDirectoryName(Application.DocumentManager.MdiActiveDocument.Name) + "\\bazazbrojenia.wgd";
            SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source = " + dbPath + "; Version = 3");

            m_dbConnection.Open();

            SQLiteCommand command = m_dbConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.Parameters.AddWithValue("@nr", nr);
            command.Parameters.AddWithValue("@szt", szt);
            command.Parameters.AddWithValue("@fi", fi);
            command.Parameters.AddWithValue("@dlugosc", dlugosc);
            command.Parameters.AddWithValue("@stal", comboBox_stal.SelectedItem.ToString());
            if (Settings1.Default.dodaj_zmien2 == 0)
            {
                // A new bar is linked to the element, drawing and Do number saved by whatever
                // chose the element.
                command.Parameters.AddWithValue("@element", Settings1.Default.Element);
                command.Parameters.AddWithValue("@rysunek", Settings1.Default.Rysunek);
                command.Parameters.AddWithValue("@do", Settings1.Default.NumeruDo);
                command.CommandText = "INSERT INTO tabelapretow ([Nr],[szt],[Ø],[Długość],[Stal],[Element],[Rysunek],[Do]) " +
                                      "VALUES (@nr, @szt, @fi, @dlugosc, @stal, @element, @rysunek, @do)";
            }
            else
            {
                // Edit mode changes only the bar's own fields by ID and keeps its Element, Rysunek
                // and Do.
                command.Parameters.AddWithValue("@id", Settings1.Default.id_preta);
                command.CommandText = "UPDATE tabelapretow SET [Nr] = @nr, [szt] = @szt, [Ø] = @fi, [Długość] = @dlugosc, " +
                                      "[Stal] = @stal WHERE [ID] = @id";
            }
            // A single execute serves both branches, because each branch only sets the SQL text
            // and its extra parameters.
            command.ExecuteNonQuery();
            m_dbConnection.Close();

            Window.GetWindow(this).Close();
        }
    }
}
