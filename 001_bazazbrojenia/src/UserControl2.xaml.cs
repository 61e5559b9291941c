/*
 * A WPF form that adds an element row to the SQLite database kept beside the active ZwCAD drawing,
 * or edits one. Settings1.Default.dodaj_zmien picks the mode: 0 inserts a new row, and 1 starts
 * from the saved Element, Sztuk, Rysunek and Uwagi and updates by the old name. The caller must
 * fill those settings before it builds the control, because the constructor reads them once. On OK
 * the values are checked, written, and the hosting window is closed.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace baza_zbrojenia
{
    /// <summary>
    /// Interaction logic for UserControl2.xaml
    /// </summary>
    public partial class UserControl2 : UserControl
    {
        public UserControl2()
        {
            InitializeComponent();
            // dodaj_zmien 1 zmienia wybrany element, więc pola startują z jego danych.
            if (Settings1.Default.dodaj_zmien == 1)
            {
                textBox_element.Text = Settings1.Default.Element;
                textBox_sztuk.Text = Settings1.Default.Sztuk.ToString();
                textBox_rysunek.Text = Settings1.Default.Rysunek;
                textBox_uwagi.Text = Settings1.Default.Uwagi;
            }
        }

        private void button_OK_Click(object sender, RoutedEventArgs e)
        {
            int sztuk;
            // The count is checked before the database is opened, so a value such as "2a" only
            // shows the message and leaves the form open with nothing written.
            if (!int.TryParse(textBox_sztuk.Text, out sztuk))
            {
                MessageBox.Show("Liczba sztuk musi być liczbą całkowitą");
                return;
            }

            // bazazbrojenia.wgd is looked for in the folder of the active drawing, so each drawing
            // folder has its own database.
            string dbPath = System.IO.Path.GetDirectoryName(Application.DocumentManager.MdiActiveDocument.Name) + "\\bazazbrojenia.wgd";
            SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source = " + dbPath + "; Version = 3");

            m_dbConnection.Open();

            SQLiteCommand command = m_dbConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            // Both branches share these bound values, and empty text boxes are stored as empty
            // strings.
            command.Parameters.AddWithValue("@element", textBox_element.Text);
            command.Parameters.AddWithValue("@sztuk", sztuk);
            command.Parameters.AddWithValue("@rysunek", textBox_rysunek.Text);
            command.Parameters.AddWithValue("@uwagi", textBox_uwagi.Text);
            if (Settings1.Default.dodaj_zmien == 0)
            {
                // New elements always start with Do set to 0.
                command.CommandText = "INSERT INTO bazaelementow ([Element],[Sztuk],[Rysunek],[Uwagi],[Do]) " +
                                      "VALUES (@element, @sztuk, @rysunek, @uwagi, 0)";
                command.ExecuteNonQuery();
            }
            else
            {
                // Pręty należą do elementu przez nazwę, więc idą za zmienioną nazwą i rysunkiem.
                command.Parameters.AddWithValue("@stary", Settings1.Default.Element);
                // The match is on the old name, so every element row with that name gets the new
                // values.
                command.CommandText = "UPDATE bazaelementow SET [Element] = @element, [Sztuk] = @sztuk, " +
                                      "[Rysunek] = @rysunek, [Uwagi] = @uwagi WHERE [Element] = @stary";
                command.ExecuteNonQuery();
                // The same command is run again, so @stary still holds the old name, and bar rows
                // keep their own counts.
                command.CommandText = "UPDATE tabelapretow SET [Element] = @element, [Rysunek] = @rysunek WHERE [Element] = @stary";
                command.ExecuteNonQuery();
            }
            m_dbConnection.Close();

            // This is reached only after both writes succeed; if a database call throws, the
            // window stays open.
            Window.GetWindow(this).Close();
        }
    }
}
