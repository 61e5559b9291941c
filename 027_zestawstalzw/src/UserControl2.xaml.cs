/*
 * Depends on values a caller leaves in the shared Settings1.Default. In change mode the
 * constructor copies the selected profile into the text boxes. The OK handler checks the two
 * integer fields, binds each box to a named parameter and writes to the tabelaprofil table of the
 * SQLite file. It runs either an INSERT tied to the selected element or an UPDATE keyed by the
 * stored row ID, so the caller must set these settings before it creates the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.SQLite;
using ZwSoft.ZwCAD.ApplicationServices;

namespace zestaw_stal_zw
{
    /// <summary>
    /// Adds a profile to the selected element (Settings1.dodaj_zmien2 0) or changes the selected
    /// profile (1) in bazastali.wgd, then closes its window; the caller reloads its grid.
    /// </summary>
    public partial class UserControl2 : UserControl
    {
        public UserControl2()
        {
            InitializeComponent();

            // Only the value 1 prefills the boxes; with 0 they keep whatever the markup gives
            // them.
            if (Settings1.Default.dodaj_zmien2 == 1)
            {
                textbox_nr.Text = Settings1.Default.numer_prof.ToString();
                textbox_szt.Text = Settings1.Default.sztuk_profil.ToString();
                textbox_nazwa.Text = Settings1.Default.Nazwa_profil;
                textbox_dlugosc.Text = Settings1.Default.dlugosc;
                textbox_szerokosc.Text = Settings1.Default.szerokosc;
                textbox_stal.Text = Settings1.Default.stal;
                textbox_ciezar.Text = Settings1.Default.Ciezar;
                textbox_typ.Text = Settings1.Default.Typ;
            }
        }

        private void button_ok_Click(object sender, RoutedEventArgs e)
        {
            int nr;
            int szt;
            // Both numbers are checked before the file is opened, so input such as "12a" shows the
            // message and nothing is written.
            if (!int.TryParse(textbox_nr.Text, out nr) || !int.TryParse(textbox_szt.Text, out szt))
            {
                MessageBox.Show("Podaj numer i liczbę sztuk jako liczby całkowite", "PI-INFO");
                return;
            }

            string adres = UserControl1.sciezka_do_dokumentu() + "\\bazastali.wgd";
            SQLiteConnection polaczenie = new SQLiteConnection("Data Source = " + adres + "; Version = 3");
            polaczenie.Open();

            SQLiteCommand cmd = polaczenie.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Parameters.AddWithValue("@nr", nr);
            cmd.Parameters.AddWithValue("@szt", szt);
            cmd.Parameters.AddWithValue("@nazwa", textbox_nazwa.Text);
            cmd.Parameters.AddWithValue("@dlug", textbox_dlugosc.Text);
            cmd.Parameters.AddWithValue("@szer", textbox_szerokosc.Text);
            cmd.Parameters.AddWithValue("@stal", textbox_stal.Text);
            // The weight is kept with a dot separator, as UserControl1 reads it back.
            cmd.Parameters.AddWithValue("@ciezar", textbox_ciezar.Text.Replace(",", "."));
            cmd.Parameters.AddWithValue("@typ", textbox_typ.Text);

            // Any value other than 0 takes the update branch, not just 1.
            if (Settings1.Default.dodaj_zmien2 == 0)
            {
                cmd.CommandText = "INSERT INTO tabelaprofil ([Nr],[szt],[Nazwa],[Dług],[Szer],[Stal],[Ciężar],[Element],[Rysunek],[Do],[TYP]) VALUES (@nr, @szt, @nazwa, @dlug, @szer, @stal, @ciezar, @element, @rysunek, @do, @typ)";
                // Null settings are stored as empty strings; these three values attach the new
                // profile to the currently selected element.
                cmd.Parameters.AddWithValue("@element", Settings1.Default.Element ?? "");
                cmd.Parameters.AddWithValue("@rysunek", Settings1.Default.Rysunek ?? "");
                cmd.Parameters.AddWithValue("@do", Settings1.Default.NumeruDo);
            }
            else
            {
                cmd.CommandText = "UPDATE tabelaprofil SET [Nr] = @nr, [szt] = @szt, [Nazwa] = @nazwa, [Dług] = @dlug, [Szer] = @szer, [Stal] = @stal, [Ciężar] = @ciezar, [TYP] = @typ WHERE [ID] = @id";
                // Convert.ToInt32 turns a null id_profil into 0 and throws FormatException for
                // text that is not a whole number.
                cmd.Parameters.AddWithValue("@id", Convert.ToInt32(Settings1.Default.id_profil));
            }
            cmd.ExecuteNonQuery();

            // If ExecuteNonQuery throws, the method leaves before this line, so the connection
            // stays open and the window stays up.
            polaczenie.Close();

            Window.GetWindow(this).Close();
        }
    }
}
