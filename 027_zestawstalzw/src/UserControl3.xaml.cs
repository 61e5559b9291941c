/*
 * Reads the mode from the shared Settings1.Default, and in change mode also the selected element's
 * values, then writes the form back to bazaelementow. The OK handler checks the piece count and
 * binds the boxes to one command. It then either inserts a row or runs two updates through that
 * same command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.SQLite;
using ZwSoft.ZwCAD.ApplicationServices;

namespace zestaw_stal_zw
{
    /// <summary>
    /// Adds a steel element (Settings1.dodaj_zmien 0) or changes the selected one (1) in
    /// bazastali.wgd, then closes its window; the caller reloads its grid.
    /// </summary>
    public partial class UserControl3 : UserControl
    {
        public UserControl3()
        {
            InitializeComponent();

            // Settings1.Default.Element is also the old name in the later WHERE clauses, so it
            // must still hold the selected element's name.
            if (Settings1.Default.dodaj_zmien == 1)
            {
                textbox_element.Text = Settings1.Default.Element;
                textbox_sztuk.Text = Settings1.Default.Sztuk.ToString();
                textbox_rysunek.Text = Settings1.Default.Rysunek;
                textbox_uwagi.Text = Settings1.Default.Uwagi;
            }
        }

        private void button_ok_Click(object sender, RoutedEventArgs e)
        {
            int sztuk;
            if (!int.TryParse(textbox_sztuk.Text, out sztuk))
            {
                MessageBox.Show("Podaj liczbę sztuk jako liczbę całkowitą", "PI-INFO");
                return;
            }

            string adres = UserControl1.sciezka_do_dokumentu() + "\\bazastali.wgd";
            SQLiteConnection polaczenie = new SQLiteConnection("Data Source = " + adres + "; Version = 3");
            polaczenie.Open();

            SQLiteCommand cmd = polaczenie.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Parameters.AddWithValue("@element", textbox_element.Text);
            cmd.Parameters.AddWithValue("@sztuk", sztuk);
            cmd.Parameters.AddWithValue("@rysunek", textbox_rysunek.Text);
            cmd.Parameters.AddWithValue("@uwagi", textbox_uwagi.Text);

            if (Settings1.Default.dodaj_zmien == 0)
            {
                // A new element always starts with Do set to 0, and any mode other than 0 goes to
                // the change branch.
                cmd.CommandText = "INSERT INTO bazaelementow ([Element],[Sztuk],[Rysunek],[Uwagi],[Do]) VALUES (@element, @sztuk, @rysunek, @uwagi, 0)";
                cmd.ExecuteNonQuery();
            }
            else
            {
                // The element's profiles are linked by name, so they follow the renamed element.
                cmd.Parameters.AddWithValue("@stary", Settings1.Default.Element ?? "");
                // Every row whose Element equals the old name is rewritten, so two elements
                // sharing a name change together.
                cmd.CommandText = "UPDATE bazaelementow SET [Element] = @element, [Sztuk] = @sztuk, [Rysunek] = @rysunek, [Uwagi] = @uwagi WHERE [Element] = @stary";
                cmd.ExecuteNonQuery();
                // The parameters bound above stay on the command, so this statement reuses
                // @element and @rysunek; the two updates run outside any transaction.
                cmd.CommandText = "UPDATE tabelaprofil SET [Element] = @element, [Rysunek] = @rysunek WHERE [Element] = @stary";
                cmd.ExecuteNonQuery();
            }

            polaczenie.Close();

            Window.GetWindow(this).Close();
        }
    }
}
