/*
 * Computes reinforcing-bar anchorage and lap lengths in a WPF window. Its inputs are concrete
 * class, steel grade, bar diameter, bar shape, distances and reduction factors, and every
 * intermediate value is echoed into a text box. All results live in shared fields. The input
 * handlers recompute parts of the chain fctd → fbd → lbrqd → minimum lengths → α factors → design
 * lengths, so a length is only as current as the fields the last handler refreshed. The
 * constructor fills the controls from saved Settings1 values. Setting a selection or a text raises
 * that control's change handler, so the order of those assignments decides which fields are
 * already set when each handler runs. The machine name chooses between a short and a full list of
 * concrete classes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace zakotwienie_EC2
{
    /// <summary>
    /// Logika interakcji dla klasy MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Read once when the window is built; the constructor compares it with a fixed set of
        /// station names to pick the edition and the label text.
        /// </summary>
        private string name = Environment.MachineName;
        public MainWindow()
        {
            InitializeComponent();
            string verval = "1.03 (20181015)";
            // When the name matches none of the listed stations, the four-entry beton and fctk005
            // arrays from the field initializers stay in use and the label marks the educational
            // edition. A listed name swaps in the eleven-entry arrays below.
            if (name != "STACJA00" & name != "STACJA101" & name != "STACJA102" & name != "STACJA103"&name !="STACJA120"&name !="STACJA121"&name !="STACJA122" & name != "STACJA125" & name != "STACJA126" & name != "STACJA135" & name != "STACJA142" & name!="STACJA143")
            {
                MessageBox.Show("Wersja edukacyjna. Aplikacja z ograniczoną ilością klas betonu!");
                label_wersja.Content = "Wersja aplikacji :  v." + verval + " - edukacyjna";
            }
            else
            {
                beton = new string[] { "C12/15", "C16/20", "C20/25", "C25/30", "C30/37", "C35/45", "C40/50", "C45/55", "C50/60", "C55/67", "C60/75" };
                fctk005 = new string[] { "1,1", "1,3", "1,5", "1,8","2,0","2,2","2,5","2,7","2,9","3,0","3,1"};
                // Every listed station gets its own label suffix; the label is the only thing that
                // differs between them.
                if(name=="STACJA00") {label_wersja.Content = "Wersja aplikacji :  v." + verval + " - komercyjna - VELNODEX"; }
                if(name=="STACJA101") {label_wersja.Content="Wersja aplikacji :  v."+verval + " - komercyjna - BRARATO stanowisko (01)";}
                if(name=="STACJA102") { label_wersja.Content="Wersja aplikacji :  v."+verval + " - komercyjna - BRARATO stanowisko (02)";}
                if(name=="STACJA103") { label_wersja.Content="Wersja aplikacji :  v."+verval + " - komercyjna - BRARATO stanowisko (03)";}
                if(name=="STACJA120") { label_wersja.Content="Wersja aplikacji :  v."+verval + " - komercyjna - BRARATO stanowisko (20)";}
                if(name=="STACJA121") { label_wersja.Content="Wersja aplikacji :  v." + verval + " - komercyjna - BRARATO stanowisko (21)"; }
                if(name=="STACJA122") { label_wersja.Content="Wersja aplikacji :  v." + verval + " - komercyjna - BRARATO stanowisko (22)";}
                if(name=="STACJA125") { label_wersja.Content="Wersja aplikacji :  v." + verval + " - komercyjna - BRARATO stanowisko (25)";}
                if(name=="STACJA126") { label_wersja.Content="Wersja aplikacji :  v." + verval + " - komercyjna - BRARATO stanowisko (26)";}
                if(name=="STACJA135") { label_wersja.Content="Wersja aplikacji :  v." + verval + " - komercyjna - BRARATO stanowisko (35)";}
                if(name=="STACJA142") { label_wersja.Content="Wersja aplikacji :  v." + verval + " - komercyjna - BRARATO stanowisko (42)";}
                if(name=="STACJA143") { label_wersja.Content="Wersja aplikacji :  v." + verval + " - komercyjna - BRARATO stanowisko (43)";}


            }
            // A change of value runs Slider_ValueChanged, which sets udzial and alfa6 before any
            // lap length is needed. 100 gives alfa6 = √(100/25) = 2, clamped to 1,5.
            Slider_udzial.Value = 100;
            // Same default that the ΣAst handler restores after invalid input.
            textbox_sumaAst.Text = "0,28";
            // The saved index selects from whichever array is bound, so one index can name
            // different classes in the two editions: index 3 is C60/75 in the short list and
            // C25/30 in the full one.
            combobox_beton.ItemsSource = beton;
            // Each selection below runs its SelectionChanged handler at once, so a handler sees
            // only what the controls bound before it hold. For example, the concrete handler reads
            // combobox_wspol_bet before that box is bound.
            combobox_beton.SelectedIndex = Settings1.Default.beton;
            combobox_wspol_bet.ItemsSource = wspo_czesc;
            combobox_wspol_bet.SelectedIndex = Settings1.Default.wsp_beton;
            // The steel handler computes sigmasmax = fyk / γs and copies it into the actual-stress
            // box, which makes sigma follow it.
            combobox_stal.ItemsSource = stal;
            combobox_stal.SelectedIndex = Settings1.Default.stal;
            combobox_wspol_stal.ItemsSource = wspo_czesc_stal;
            combobox_wspol_stal.SelectedIndex = Settings1.Default.wsp_stal;
            // The diameter handler sets fipreta, ni2, fizastepcza and As, which the later cd, α
            // and ΣAsmin calculations need.
            combobox_srednica.ItemsSource = srednica;
            combobox_srednica.SelectedIndex = Settings1.Default.srednica;
            // Indices 0 and 2 set ni1 directly; index 1 fills and enables the height list, whose
            // own handler then sets ni1.
            combobox_kierunek.ItemsSource = kierunek;
            combobox_kierunek.SelectedIndex = Settings1.Default.kierunek;
            combobox_K_wspol.ItemsSource = Kwspol;
            // Only stored values 0, 1 and 2 select an item; any other value leaves the K list
            // without a selection.
            if (Settings1.Default.kwspol == 0) { combobox_K_wspol.SelectedIndex = 0; }
            if (Settings1.Default.kwspol == 1) { combobox_K_wspol.SelectedIndex = 1; }
            if (Settings1.Default.kwspol == 2) { combobox_K_wspol.SelectedIndex = 2; }
            // Assigning the saved distances raises their TextChanged handlers, which parse them
            // into a, c1 and c and recompute cd, α1 and α2.
            textbox_a.Text = Settings1.Default.a;
            textbox_c1.Text = Settings1.Default.c1;
            textbox_c.Text = Settings1.Default.c;
            // The stored bar kind picks one radio button and its sketch: 0 straight, 1 hooks, 2
            // loop. Checking a button also runs its Checked handler, which recomputes cd and α1.
            if (Settings1.Default.rodzaj_pręta == 0)
            {
                radiobuton_prosty.IsChecked = true;
                bm = Resource1.prety_prosty;
                image_ksztalt.Source = Konwersja_bitmap_bitmapimage_png(bm);
            }

            if (Settings1.Default.rodzaj_pręta == 1)
            {
                radiobuton_haki.IsChecked = true;
                bm = Resource1.prety_haki;
                image_ksztalt.Source = Konwersja_bitmap_bitmapimage_png(bm);
            }

            if (Settings1.Default.rodzaj_pręta == 2)
            {
                radiobuton_petla.IsChecked = true;
                bm = Resource1.prety_petla;
                image_ksztalt.Source = Konwersja_bitmap_bitmapimage_png(bm);
            }
            // A second fixed resource bitmap is converted the same way for image_vagacad.
            bm = Resource1._286090478539097a3198af;
            image_vagacad.Source = Konwersja_bitmap_bitmapimage_png(bm);
            // sigma starts at the design steel stress, so lbrqd assumes a fully stressed bar until
            // the actual-stress box holds a smaller value.
            sigma = sigmasmax;
            // lbrqd = (φ/4)·(σ/fbd), using the φ·√2 diameter when that box is ticked. Example: φ
            // 12, σ = 500/1,15 = 434,8, and fbd 2,25 (C20/25, γc 1,5, η1 = η2 = 1) give
            // 3·434,8/2,25 = 579,7.
            if (checkBox_srednica_zast.IsChecked == true)
            {
                lbrqd = ((fizastepcza / 4) * (sigma / fbd));
            }
            else { lbrqd = (fipreta / 4) * (sigma / fbd); }
            textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
            // Both minimums scale with lbrqd, so they must be computed after it.
            lbminroz_obl();
            lbminscisk_obl();
            textbox_alfa2scis.Text = alfa2scisk.ToString("0.00", CultureInfo.CurrentCulture);



            // Checking the beam or slab button runs its Checked handler, which recomputes ΣAsmin,
            // α3 and the lengths.
            if(Settings1.Default.belka_plyta==0){radiobutton_belka.IsChecked = true;}
            if(Settings1.Default.belka_plyta==1){radiobutton_płyta.IsChecked = true;}
            
            // Compression α2 and α3 keep their initializer value 1; only the tension factors vary.
            textbox_alfa3scis.Text = alfa3scisk.ToString("0.00", CultureInfo.CurrentCulture);
            textbox_alfa4.Text = alfa4.ToString("0.00", CultureInfo.CurrentCulture);
            // alfa4 is switched between 0,7 and 1 by the CheckBox_Checked and CheckBox_Unchecked
            // handlers when the box state changes.
            if(Settings1.Default.alfa4==false){checkbox_alfa4.IsChecked = false;}
            if(Settings1.Default.alfa4==true){checkbox_alfa4.IsChecked = true;}
           
            textbox_alfa5roz.Text = alfa5roz.ToString("0.00", CultureInfo.CurrentCulture);
            // Zero side pressure gives α5 = 1; the pressure handler parses this text.
            textbox_nacisk.Text = "0";
            // Final pass, so the displayed lengths reflect every field set during construction.
            Obliczeniowa_dlugosc_zakotwienia();
            Zaklad_minimalny();

        }
        /// <summary>
        /// Design tensile strength fctk0,05 / γc; only the concrete selection handler sets it.
        /// </summary>
        double fctd;
        /// <summary>
        /// Design steel stress fyk / γs; also the upper limit accepted for the actual stress.
        /// </summary>
        double sigmasmax;

        /// <summary>
        /// c1, c and a are parsed from their text boxes; only positive integers are accepted.
        /// </summary>
        int c1;
        int c;
        int a;
        /// <summary>
        /// Result of wylicz_cd; kept as int, so a/2 truncates.
        /// </summary>
        int cd;
        /// <summary>
        /// η1 is 1 or 0,7, chosen from the direction and height lists.
        /// </summary>
        double ni1;
        /// <summary>
        /// η2 is 1 up to φ 32 and (132 − φ)/100 above it.
        /// </summary>
        double ni2;
        double fipreta;
        /// <summary>
        /// φ·√2, used in place of fipreta wherever checkBox_srednica_zast is ticked.
        /// </summary>
        double fizastepcza;
        double fbd;
        /// <summary>
        /// The stress used in lbrqd: sigmasmax by default, or the user's smaller value.
        /// </summary>
        double sigma;
        double lbrqd;
        double lbminroz;
        double lbminscisk;
        double alfa1roz;
        double alfa1scisk;
        double alfa2roz;
        double alfa2scisk = 1;
        /// <summary>
        /// Bar area π(φ/2)² scaled by 0,01; φ 12 gives 1,13.
        /// </summary>
        double As;
        double sumaAsmin;
        double sumaAsmin_zaklad;
        double sumaAst;
        double alfa3roz;
        double alfa3scisk = 1;
        double alfa3roz_zaklad;
        double alfa4 = 1;
        double alfa5roz = 1;
        double lbd_rozciaganie;
        double lbd_sciskanie;
        double zaklad_rozciaganie;
        double zaklad_sciskanie;
        /// <summary>
        /// Share of lapped bars from the slider; 25 gives α6 = 1.
        /// </summary>
        double udzial;
        /// <summary>
        /// Lap factor √(udzial/25), clamped to [1; 1,5]; it stays 0 until the slider handler runs.
        /// </summary>
        double alfa6;
        double zakladminimalny;
        System.Drawing.Bitmap bm;
        
        






        /// <summary>
        /// Short class list, used unless the constructor swaps in the full one; parallel with
        /// fctk005.
        /// </summary>
        string[] beton = { "C12/15", "C16/20", "C20/25", "C60/75" };
        /// <summary>
        /// γc values; the selected string divides fctk0,05.
        /// </summary>
        string[] wspo_czesc = { "1,2", "1,4", "1,5" };
        string[] fctk005 = { "1,1", "1,3", "1,5", "3,1" };
        /// <summary>
        /// Selectable diameters; the chosen string is parsed into fipreta.
        /// </summary>
        string[] srednica = { "6", "8", "10", "12", "14", "16", "18", "20", "22", "25", "28", "32", "40" };
        /// <summary>
        /// Parallel with fyk: grade stal[i] has characteristic strength fyk[i].
        /// </summary>
        string[] stal = { "B500SP(C)", "B500B(B)", "St3-b-500(A)", "20G2VY(A)" };
        string[] fyk = { "500", "500", "500", "490" };
        string[] wspo_czesc_stal = { "1,0", "1,15" };
        /// <summary>
        /// Indices 0 and 2 set η1 to 1 and 0,7; index 1 defers to the height list.
        /// </summary>
        string[] kierunek = { "45° ≤ α ≤ 90°", "α < 45°", "formy ślizgowe" };
        /// <summary>
        /// Height cases: indices 0, 1 and 3 give η1 = 1; indices 2 and 4 give 0,7.
        /// </summary>
        string[] wysokosc = { "h ≤ 250", "250 < h ≤ 600 - pręt w strefie 250mm od dołu", "250 < h ≤ 600 - pręt poza strefą jak wyżej", "h > 600 mm - pręt poza strefą 300 mm od powierzchni górnej", "h > 600 mm - pręt w strefie 300 mm od powierzchni górnej" };
        /// <summary>
        /// K coefficients for α3, parsed from the selected string in Oblicza_alfa3.
        /// </summary>
        string[] Kwspol = { "0", "0,05", "0,10" };
        /// <summary>
        /// Tension minimum = max(0,3·lbrqd, 10φ, 100). Example: φ 12 and lbrqd 579,7 give
        /// max(173,9; 120; 100) = 173,9.
        /// </summary>
        private void lbminroz_obl()
        {
            if (checkBox_srednica_zast.IsChecked == true)
            {
                lbminroz = Math.Max(10 * fizastepcza, 100);
            }
            else
            {
                lbminroz = Math.Max(10 * fipreta, 100);
            }
            lbminroz = Math.Max(0.3 * lbrqd,lbminroz );
            textbox__minimalna_dług.Text = lbminroz.ToString("0.0", CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// Compression minimum uses 0,6·lbrqd instead; the same inputs give max(347,8; 120; 100) =
        /// 347,8.
        /// </summary>
        private void lbminscisk_obl()
        {
            if (checkBox_srednica_zast.IsChecked == true)
            {
                lbminscisk = Math.Max(10 * fizastepcza, 100);
            }
            else
            {
                lbminscisk = Math.Max(10 * fipreta, 100);
            }
            lbminscisk = Math.Max(0.6 * lbrqd,lbminscisk );
            textbox__minimalna_dług_sciskani.Text = lbminscisk.ToString("0.0", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Computes fctd = fctk0,05/γc and fbd = 2,25·η1·η2·fctd, then lbrqd and everything that
        /// depends on it. Example: C30/37 in the full list has fctk0,05 2,0, so γc 1,5 gives fctd
        /// 1,333 and, with η1 = η2 = 1, fbd 3,0.
        /// </summary>
        private void combobox_beton_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            fctd = Convert.ToDouble(fctk005[combobox_beton.SelectedIndex]) / Convert.ToDouble(combobox_wspol_bet.SelectedValue);
            textbox__beton_rozciaganie.Text = fctd.ToString("0.000", CultureInfo.CurrentCulture);
            fbd = 2.25 * ni1 * ni2 * fctd;
            textbox_fbd.Text = fbd.ToString("0.000", CultureInfo.CurrentCulture);
            if (checkBox_srednica_zast.IsChecked == true)
            {
                lbrqd = ((fizastepcza/4)*(sigma / fbd));
            }
            else { lbrqd = (fipreta/4) * (sigma / fbd); }
            textbox_lbrqd.Text = lbrqd.ToString("0.0",CultureInfo.CurrentCulture);
            lbminroz_obl();
            lbminscisk_obl();
            Obliczeniowa_dlugosc_zakotwienia();
            Zaklad_minimalny();

           
        }

        private void textbox__beton_rozciaganie_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void combobox_stal_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Example: fyk 500 with γs 1,15 gives 434,783.
            sigmasmax = Convert.ToDouble(fyk[combobox_stal.SelectedIndex]) / Convert.ToDouble(combobox_wspol_stal.SelectedItem);
            textbox__stal_sigmamax.Text = sigmasmax.ToString("0.000", CultureInfo.CurrentCulture);
            // Setting this text raises the actual-stress TextChanged handler; when the text
            // changes, it resets sigma to the new sigmasmax, so the lbrqd below already uses the
            // new stress.
            textbox_sigma_rzeczywiste.Text = textbox__stal_sigmamax.Text;
            if (checkBox_srednica_zast.IsChecked == true)
            {
                lbrqd = (fizastepcza / 4) * (sigma / fbd);
            } 
            else
            {
                lbrqd = (fipreta / 4) * (sigma / fbd);
            }
            textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
            lbminroz_obl();
            lbminscisk_obl();
            Obliczeniowa_dlugosc_zakotwienia();
            Zaklad_minimalny();
            
        }


        /// <summary>
        /// The checker returns 0 for both non-numeric and non-positive text, so both are rejected.
        /// The restored saved text raises this handler again before the rest of this call runs with
        /// the old c1.
        /// </summary>
        private void textbox_c1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sprawdz_textbox_c1() > 0)
            {
                c1 = Convert.ToInt32(textbox_c1.Text);
            }
            else { MessageBox.Show("Dane nieprawidłowe. Odległość to liczba naturalna większa od 0"); textbox_c1.Text = Settings1.Default.c1; }
            // cd depends on c1 for hooked and straight bars, so α1 and α2 are recomputed after it.
            wylicz_cd();
            // Compression α1 is set to 1 in every path.
            alfa1scisk = 1;
            textbox_alfa1scis.Text = alfa1scisk.ToString("0.00", CultureInfo.CurrentCulture);
            // Tension α1 becomes 0,7 only when cd > 3φ and the bar is not straight, and 1 when cd
            // ≤ 3φ. A straight bar with cd > 3φ keeps its previous value, which the straight-bar
            // handler sets to 1.
            if (checkBox_srednica_zast.IsChecked == false)
            {
                if (cd > 3 * fipreta)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            else
            {
                if (cd > 3 * fizastepcza)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            textbox_alfa1roz.Text = alfa1roz.ToString("0.00", CultureInfo.CurrentCulture);
            oblicza_alfa2();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Same flow as the c1 handler; c matters for loops and straight bars.
        /// </summary>
        private void textbox_c_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sprawdz_textbox_c() > 0)
            {
                c = Convert.ToInt32(textbox_c.Text);
            }
            else { MessageBox.Show("Dane nieprawidłowe. Odległość to liczba naturalna większa od 0"); textbox_c.Text = Settings1.Default.c; }
            wylicz_cd();
            alfa1scisk = 1;
            textbox_alfa1scis.Text = alfa1scisk.ToString("0.00", CultureInfo.CurrentCulture);
            if (checkBox_srednica_zast.IsChecked == false)
            {
                if (cd > 3 * fipreta)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            else
            {
                if (cd > 3 * fizastepcza)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            textbox_alfa1roz.Text = alfa1roz.ToString("0.00", CultureInfo.CurrentCulture);
            oblicza_alfa2();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Same flow as the c1 handler; a enters cd as a/2 for hooked and straight bars.
        /// </summary>
        private void textbox_a_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sprawdz_textbox_a() > 0)
            {
                a = Convert.ToInt32(textbox_a.Text);
            }
            else { MessageBox.Show("Dane nieprawidłowe. Odległość to liczba naturalna większa od 0"); textbox_a.Text = Settings1.Default.a; }
            wylicz_cd();
            alfa1scisk = 1;
            textbox_alfa1scis.Text = alfa1scisk.ToString("0.00", CultureInfo.CurrentCulture);
            if (checkBox_srednica_zast.IsChecked == false)
            {
                if (cd > 3 * fipreta)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            else
            {
                if (cd > 3 * fizastepcza)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            textbox_alfa1roz.Text = alfa1roz.ToString("0.00", CultureInfo.CurrentCulture);
            oblicza_alfa2();
            Obliczeniowa_dlugosc_zakotwienia();
        }


        /// <summary>
        /// Returns the parsed integer, or 0 when the text is not an integer; callers test &gt; 0,
        /// so failure and non-positive input are treated alike.
        /// </summary>
        public int sprawdz_textbox_c()
        {
            int wynik;
            if (int.TryParse(textbox_c.Text, out wynik))
            {
                return wynik;
            }
            else return 0;
        }
        public int sprawdz_textbox_a()
        {
            int wynik;
            if (int.TryParse(textbox_a.Text, out wynik))
            {
                return wynik;
            }
            else return 0;
        }
        public int sprawdz_textbox_c1()
        {
            int wynik;
            if (int.TryParse(textbox_c1.Text, out wynik))
            {
                return wynik;
            }
            else return 0;
        }
        /// <summary>
        /// cd per bar shape: loop → c; hooks → min(a/2, c1); straight → min(a/2, c, c1). Example,
        /// straight bar with a 60, c 25, c1 40: min(30, 25) = 25. Integer division makes a = 25
        /// count as 12. With no button checked, cd keeps its value.
        /// </summary>
        public void wylicz_cd()
        {
            if (radiobuton_petla.IsChecked == true)
            {
                cd = c;
            }
            if (radiobuton_haki.IsChecked == true)
            {
                cd = Math.Min(a / 2, c1);
            }
            if (radiobuton_prosty.IsChecked == true)
            {
                int cMin = Math.Min(c, c1);
                cd = Math.Min(a / 2, cMin);
            }
            textbox__cd.Text = cd.ToString();
        }
        /// <summary>
        /// Loop bars take α1 = 0,7 whenever cd &gt; 3φ. Example: c 40 and φ 12 give 40 &gt; 36, so
        /// 0,7.
        /// </summary>
        private void radiobuton_petla_Checked(object sender, RoutedEventArgs e)
        {
            bm = Resource1.prety_petla;
            image_ksztalt.Source = Konwersja_bitmap_bitmapimage_png(bm);
            wylicz_cd();
            alfa1scisk = 1;
            textbox_alfa1scis.Text = alfa1scisk.ToString("0.00", CultureInfo.CurrentCulture);
            if (checkBox_srednica_zast.IsChecked == false)
            {
                if (cd > 3 * fipreta)
                {
                    alfa1roz = 0.7;
                }
                else { alfa1roz = 1; }
            }
            else
            {
                if (cd > 3 * fizastepcza)
                {
                    alfa1roz = 0.7;
                }
                else { alfa1roz = 1; }
            }
            textbox_alfa1roz.Text = alfa1roz.ToString("0.00", CultureInfo.CurrentCulture);
            oblicza_alfa2();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Hooked bars: cd = min(a/2, c1), and α1 is 0,7 whenever cd &gt; 3φ.
        /// </summary>
        private void radiobuton_haki_Checked(object sender, RoutedEventArgs e)
        {
            bm = Resource1.prety_haki;
            image_ksztalt.Source = Konwersja_bitmap_bitmapimage_png(bm);
            wylicz_cd();
            alfa1scisk = 1;
            textbox_alfa1scis.Text = alfa1scisk.ToString("0.00", CultureInfo.CurrentCulture);
            if (checkBox_srednica_zast.IsChecked == false)
            {
                if (cd > 3 * fipreta)
                {
                    alfa1roz = 0.7;
                }
                else { alfa1roz = 1; }
            }
            else
            {
                if (cd > 3 * fizastepcza)
                {
                    alfa1roz = 0.7;
                }
                else { alfa1roz = 1; }
            }
            textbox_alfa1roz.Text = alfa1roz.ToString("0.00", CultureInfo.CurrentCulture);
            oblicza_alfa2();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Straight bars always get α1 = 1, in tension and in compression.
        /// </summary>
        private void radiobuton_prosty_Checked(object sender, RoutedEventArgs e)
        {
            bm = Resource1.prety_prosty;
            image_ksztalt.Source = Konwersja_bitmap_bitmapimage_png(bm);
            wylicz_cd();
            alfa1roz = 1;
            textbox_alfa1roz.Text = alfa1roz.ToString("0.00", CultureInfo.CurrentCulture);
            alfa1scisk = 1;
            textbox_alfa1scis.Text = alfa1scisk.ToString("0.00", CultureInfo.CurrentCulture);
            oblicza_alfa2();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Encodes the GDI+ bitmap as PNG into memory and loads it as a WPF BitmapImage. The stream
        /// is rewound because Save leaves it positioned at the end. OnLoad makes EndInit read the
        /// whole stream at once.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            bm.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
            memoryStream.Position = 0;
            System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = memoryStream;
            bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bitmapImage.EndInit();
            return bitmapImage;
        }

        /// <summary>
        /// ni1 is set here only for indices 0 and 2. For index 1 the SelectedIndex assignment
        /// raises combobox_wysokosc_SelectionChanged, which sets ni1 there.
        /// </summary>
        private void combobox_kierunek_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (combobox_kierunek.SelectedIndex == 0)
            {
                ni1 = 1;
                textbox_ni1.Text = ni1.ToString("0.00", CultureInfo.CurrentCulture);
                // Clearing ItemsSource drops the height selection, so a later switch back to index
                // 1 reselects the saved height.
                combobox_wysokosc.ItemsSource = null;
                combobox_wysokosc.IsEnabled = false;
                // fbd depends on ni1, so every ni1 change repeats the fbd → lbrqd → minimum →
                // length chain.
                fbd = 2.25 * ni1 * ni2 * fctd;
                textbox_fbd.Text = fbd.ToString("0.000", CultureInfo.CurrentCulture);
                if (checkBox_srednica_zast.IsChecked == true)
                {
                    lbrqd = ((fizastepcza / 4) * (sigma / fbd));
                }
                else { lbrqd = (fipreta / 4) * (sigma / fbd); }
                textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
                lbminroz_obl();
                lbminscisk_obl();
                Obliczeniowa_dlugosc_zakotwienia();
                Zaklad_minimalny();
            }
            if (combobox_kierunek.SelectedIndex == 2)
            {
                // With η1 0,7, fbd 2,25 becomes 1,575 and lbrqd 579,7 becomes 828,1.
                ni1 = 0.7;
                textbox_ni1.Text = ni1.ToString("0.00", CultureInfo.CurrentCulture);
                combobox_wysokosc.ItemsSource = null;
                combobox_wysokosc.IsEnabled = false;
                fbd = 2.25 * ni1 * ni2 * fctd;
                textbox_fbd.Text = fbd.ToString("0.000", CultureInfo.CurrentCulture);
                if (checkBox_srednica_zast.IsChecked == true)
                {
                    lbrqd = ((fizastepcza / 4) * (sigma / fbd));
                }
                else { lbrqd = (fipreta / 4) * (sigma / fbd); }
                textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
                lbminroz_obl();
                lbminscisk_obl();
                Obliczeniowa_dlugosc_zakotwienia();
                Zaklad_minimalny();
            }

            if (combobox_kierunek.SelectedIndex == 1)
            {
                combobox_wysokosc.IsEnabled = true;
                combobox_wysokosc.ItemsSource = wysokosc;
                // Reselecting from Settings1 raises the height handler, which sets ni1 and
                // recomputes fbd and lbrqd.
                combobox_wysokosc.SelectedIndex = Settings1.Default.wysokosc;

            }
        }

        /// <summary>
        /// Each case sets ni1 and repeats the same chain; only the ni1 value differs between cases.
        /// </summary>
        private void combobox_wysokosc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (combobox_wysokosc.SelectedIndex == 0)
            {
                ni1 = 1;
                textbox_ni1.Text = ni1.ToString("0.00", CultureInfo.CurrentCulture);
                fbd = 2.25 * ni1 * ni2 * fctd;
                textbox_fbd.Text = fbd.ToString("0.000", CultureInfo.CurrentCulture);
                if (checkBox_srednica_zast.IsChecked == true)
                {
                    lbrqd = ((fizastepcza / 4) * (sigma / fbd));
                }
                else { lbrqd = (fipreta / 4) * (sigma / fbd); }
                textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
                lbminroz_obl();
                lbminscisk_obl();
                Obliczeniowa_dlugosc_zakotwienia();
                Zaklad_minimalny();
            }
            if (combobox_wysokosc.SelectedIndex == 1)
            {
                ni1 = 1;
                textbox_ni1.Text = ni1.ToString("0.00", CultureInfo.CurrentCulture);
                fbd = 2.25 * ni1 * ni2 * fctd;
                textbox_fbd.Text = fbd.ToString("0.000", CultureInfo.CurrentCulture);
                if (checkBox_srednica_zast.IsChecked == true)
                {
                    lbrqd = ((fizastepcza / 4) * (sigma / fbd));
                }
                else { lbrqd = (fipreta / 4) * (sigma / fbd); }
                textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
                lbminroz_obl();
                lbminscisk_obl();
                Obliczeniowa_dlugosc_zakotwienia();
                Zaklad_minimalny();
            }
            if (combobox_wysokosc.SelectedIndex == 2)
            {
                ni1 = 0.7;
                textbox_ni1.Text = ni1.ToString("0.00", CultureInfo.CurrentCulture);
                fbd = 2.25 * ni1 * ni2 * fctd;
                textbox_fbd.Text = fbd.ToString("0.000", CultureInfo.CurrentCulture);
                if (checkBox_srednica_zast.IsChecked == true)
                {
                    lbrqd = ((fizastepcza / 4) * (sigma / fbd));
                }
                else { lbrqd = (fipreta / 4) * (sigma / fbd); }
                textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
                lbminroz_obl();
                lbminscisk_obl();
                Obliczeniowa_dlugosc_zakotwienia();
                Zaklad_minimalny();
            }
            if (combobox_wysokosc.SelectedIndex == 3)
            {
                ni1 = 1;
                textbox_ni1.Text = ni1.ToString("0.00", CultureInfo.CurrentCulture);
                fbd = 2.25 * ni1 * ni2 * fctd;
                textbox_fbd.Text = fbd.ToString("0.000", CultureInfo.CurrentCulture);
                if (checkBox_srednica_zast.IsChecked == true)
                {
                    lbrqd = ((fizastepcza / 4) * (sigma / fbd));
                }
                else { lbrqd = (fipreta / 4) * (sigma / fbd); }
                textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
                lbminroz_obl();
                lbminscisk_obl();
                Obliczeniowa_dlugosc_zakotwienia();
                Zaklad_minimalny();
            }
            if (combobox_wysokosc.SelectedIndex == 4)
            {
                ni1 = 0.7;
                textbox_ni1.Text = ni1.ToString("0.00", CultureInfo.CurrentCulture);
                fbd = 2.25 * ni1 * ni2 * fctd;
                textbox_fbd.Text = fbd.ToString("0.000", CultureInfo.CurrentCulture);
                if (checkBox_srednica_zast.IsChecked == true)
                {
                    lbrqd = ((fizastepcza / 4) * (sigma / fbd));
                }
                else { lbrqd = (fipreta / 4) * (sigma / fbd); }
                textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
                lbminroz_obl();
                lbminscisk_obl();
                Obliczeniowa_dlugosc_zakotwienia();
                Zaklad_minimalny();
            }
        }

        /// <summary>
        /// The diameter drives most fields: η2, fbd, the equivalent diameter, lbrqd, minimums, α1,
        /// α2, As, ΣAsmin and α3. As must be set before ΣAsmin multiplies it and α3 divides by it.
        /// </summary>
        private void combobox_srednica_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            fipreta = Convert.ToDouble(combobox_srednica.SelectedValue);
            // φ 40 gives η2 = (132 − 40)/100 = 0,92.
            if (fipreta > 32) { ni2 = (132 - fipreta) / 100; } else { ni2 = 1; }
            textbox_ni2.Text = ni2.ToString("0.00", CultureInfo.CurrentCulture);

            fbd = 2.25 * ni1 * ni2 * fctd;
            textbox_fbd.Text = fbd.ToString("0.000", CultureInfo.CurrentCulture);

            // φ 12 gives 12·√2 = 16,97.
            fizastepcza = fipreta * Math.Sqrt(2);
            textbox_fizast.Text = fizastepcza.ToString("0.00", CultureInfo.CurrentCulture);
            if (checkBox_srednica_zast.IsChecked == true)
            {
                lbrqd = ((fizastepcza / 4) * (sigma / fbd));
            }
            else { lbrqd = (fipreta / 4) * (sigma / fbd); }
            textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);

            lbminroz_obl();
            lbminscisk_obl();
            // These lengths use the previous α1, α2 and α3; they are computed again at the end,
            // once those factors are refreshed.
            Obliczeniowa_dlugosc_zakotwienia();
            Zaklad_minimalny();
            alfa1scisk = 1;
            textbox_alfa1scis.Text = alfa1scisk.ToString("0.00", CultureInfo.CurrentCulture);
            if (checkBox_srednica_zast.IsChecked == false)
            {
                if (cd > 3 * fipreta)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            else
            {
                if (cd > 3 * fizastepcza)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            textbox_alfa1roz.Text = alfa1roz.ToString("0.00", CultureInfo.CurrentCulture);
            oblicza_alfa2();
            Oblicz_As();
            Oblicz_sumaAsmin();
            // α3 needs the new As and ΣAsmin from the two calls above.
            Oblicza_alfa3();
            Obliczeniowa_dlugosc_zakotwienia();
            Zaklad_minimalny();
        }

        private void textbox_ni1_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void textbox_ni2_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void textbox_fbd_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Text equal to the σsmax text means the default, so sigma becomes sigmasmax. Any other
        /// text must parse to 0 &lt; σ ≤ σsmax, or it is replaced by the σsmax text, which raises
        /// this handler again.
        /// </summary>
        private void textbox_sigma_rzeczywiste_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textbox_sigma_rzeczywiste.Text != textbox__stal_sigmamax.Text)
            {
                // The checker returns 0 for unparsable text, which fails the > 0 test.
                if (sprawdz_textbox_sigma_rzeczywiste() > 0 & sprawdz_textbox_sigma_rzeczywiste() <= sigmasmax)
                {
                    sigma = Convert.ToDouble(textbox_sigma_rzeczywiste.Text);
                    if (checkBox_srednica_zast.IsChecked == true)
                    {
                        lbrqd = ((fizastepcza / 4) * (sigma / fbd));
                    }
                    else { lbrqd = (fipreta / 4) * (sigma / fbd); }
                    textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
                    lbminroz_obl();
                    lbminscisk_obl();
                    Obliczeniowa_dlugosc_zakotwienia();
                    Zaklad_minimalny();
                }
                else { MessageBox.Show("Dane nieprawidłowe. Wpisz naprężenie rzeczywiste 0 < σs <= σsmax wybranej stali"
                    ); textbox_sigma_rzeczywiste.Text = textbox__stal_sigmamax.Text;sigma = Convert.ToDouble(textbox_sigma_rzeczywiste.Text); }
            }
            else { sigma = sigmasmax;
                if (checkBox_srednica_zast.IsChecked == true)
                {
                    lbrqd = ((fizastepcza / 4) * (sigma / fbd));
                }
                else { lbrqd = (fipreta / 4) * (sigma / fbd); }
                textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
                lbminroz_obl();
                lbminscisk_obl();
                Obliczeniowa_dlugosc_zakotwienia();
                Zaklad_minimalny();
                
            }
            // ΣAsmin for the lap scales with σ/σsmax, so it follows every change of sigma, and
            // α3 and the lengths follow it.
            Oblicz_sumaAsmin();
            Oblicza_alfa3();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Returns the parsed stress, or 0 when the text is not a number.
        /// </summary>
        public double sprawdz_textbox_sigma_rzeczywiste()
        {
            double b1;
            if (double.TryParse(textbox_sigma_rzeczywiste.Text, out b1))
            {
                return b1;
            }
            else return 0;
        }

        /// <summary>
        /// Switching to the equivalent diameter recomputes lbrqd, minimums, α1, α2, As, ΣAsmin and
        /// α3 with fizastepcza in place of fipreta.
        /// </summary>
        private void checkBox_srednica_zast_Checked(object sender, RoutedEventArgs e)
        {
            lbrqd = ((fizastepcza / 4) * (sigma / fbd));
            textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
            lbminroz_obl();
            lbminscisk_obl();
            alfa1scisk = 1;
            textbox_alfa1scis.Text = alfa1scisk.ToString("0.00", CultureInfo.CurrentCulture);
            if (checkBox_srednica_zast.IsChecked == false)
            {
                if (cd > 3 * fipreta)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            else
            {
                if (cd > 3 * fizastepcza)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            textbox_alfa1roz.Text = alfa1roz.ToString("0.00", CultureInfo.CurrentCulture);
            oblicza_alfa2();
            Oblicz_As();
            Oblicz_sumaAsmin();
            Oblicza_alfa3();
            Obliczeniowa_dlugosc_zakotwienia();
            Zaklad_minimalny();
        }

        /// <summary>
        /// Same sequence as the Checked handler, using fipreta.
        /// </summary>
        private void checkBox_srednica_zast_Unchecked(object sender, RoutedEventArgs e)
        {
            lbrqd = ((fipreta / 4) * (sigma / fbd));
            textbox_lbrqd.Text = lbrqd.ToString("0.0", CultureInfo.CurrentCulture);
            lbminroz_obl();
            lbminscisk_obl();
            alfa1scisk = 1;
            textbox_alfa1scis.Text = alfa1scisk.ToString("0.00", CultureInfo.CurrentCulture);
            if (checkBox_srednica_zast.IsChecked == false)
            {
                if (cd > 3 * fipreta)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            else
            {
                if (cd > 3 * fizastepcza)
                {
                    if (radiobuton_prosty.IsChecked == false) { alfa1roz = 0.7; }
                }
                else { alfa1roz = 1; }
            }
            textbox_alfa1roz.Text = alfa1roz.ToString("0.00", CultureInfo.CurrentCulture);
            oblicza_alfa2();
            Oblicz_As();
            Oblicz_sumaAsmin();
            Oblicza_alfa3();
            Obliczeniowa_dlugosc_zakotwienia();
            Zaklad_minimalny();
        }

        /// <summary>
        /// α2 = 1 − 0,15·(cd − φ)/φ for straight bars and 1 − 0,15·(cd − 3φ)/φ otherwise, clamped
        /// to [0,7; 1]. Example, straight, cd 30, φ 12: 1 − 0,15·18/12 = 0,775. A hooked bar with
        /// the same values gives 1,075, clamped to 1.
        /// </summary>
        public void oblicza_alfa2()
        {
            if (checkBox_srednica_zast.IsChecked == false)
            {
                if (radiobuton_prosty.IsChecked == true)
                {
                    // cd is an int but fipreta is a double, so the division is floating-point.
                    alfa2roz = 1 - 0.15 * (((cd - fipreta) / fipreta));
                    if (alfa2roz < 0.7) { alfa2roz = 0.7; }
                    if (alfa2roz > 1) { alfa2roz = 1; }
                    textbox_alfa2roz.Text = alfa2roz.ToString("0.00", CultureInfo.CurrentCulture);
                }
                else
                {
                    alfa2roz = 1 - 0.15 * (((cd - 3 * fipreta) / fipreta));
                    if (alfa2roz < 0.7) { alfa2roz = 0.7; }
                    if (alfa2roz > 1) { alfa2roz = 1; }
                    textbox_alfa2roz.Text = alfa2roz.ToString("0.00", CultureInfo.CurrentCulture);
                }
            }
            else
            {
                if (radiobuton_prosty.IsChecked == true)
                {
                    alfa2roz = 1 - 0.15 * (((cd - fizastepcza) / fizastepcza));
                    if (alfa2roz < 0.7) { alfa2roz = 0.7; }
                    if (alfa2roz > 1) { alfa2roz = 1; }
                    textbox_alfa2roz.Text = alfa2roz.ToString("0.00", CultureInfo.CurrentCulture);
                }
                else
                {
                    alfa2roz = 1 - 0.15 * (((cd - 3 * fizastepcza) / fizastepcza));
                    if (alfa2roz < 0.7) { alfa2roz = 0.7; }
                    if (alfa2roz > 1) { alfa2roz = 1; }
                    textbox_alfa2roz.Text = alfa2roz.ToString("0.00", CultureInfo.CurrentCulture);
                }

            }
        }

        /// <summary>
        /// φ 12 gives π·36·0,01 = 1,13; the equivalent diameter doubles it to 2,26.
        /// </summary>
        public void Oblicz_As()
        {
            if (checkBox_srednica_zast.IsChecked == false)
            {
                As = Math.PI * (fipreta / 2) * (fipreta / 2) * 0.01;
            }
            else
            {
                As = Math.PI * (fizastepcza / 2) * (fizastepcza / 2) * 0.01;
            }
            textbox_As.Text = As.ToString("0.00", CultureInfo.CurrentCulture);

        }

        /// <summary>
        /// ΣAsmin is 0,25·As for a beam and 0 for a slab. The lap variant As·σ/σsmax equals As at
        /// full stress. Example, φ 12 beam: 0,28, and 1,13 for the lap.
        /// </summary>
        public void Oblicz_sumaAsmin()
        {
            if (radiobutton_belka.IsChecked == true)
            {
                sumaAsmin = 0.25 * As;
            }
            else { sumaAsmin = 0; }
            textbox_sumaAsmin.Text = sumaAsmin.ToString("0.00", CultureInfo.CurrentCulture);
            sumaAsmin_zaklad = As * sigma / sigmasmax;
            textbox_sumaAsmin_zaklad.Text = sumaAsmin_zaklad.ToString("0.00", CultureInfo.CurrentCulture);
        }

        private void radiobutton_belka_Checked(object sender, RoutedEventArgs e)
        {
            Oblicz_sumaAsmin();
            Oblicza_alfa3();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        private void radiobutton_płyta_Checked(object sender, RoutedEventArgs e)
        {
            Oblicz_sumaAsmin();
            Oblicza_alfa3();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Unparsable text comes back as the 0.0000001 marker, so typing exactly that value is
        /// rejected too. The restored 0,28 raises this handler again.
        /// </summary>
        private void textbox_sumaAst_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sprawdz_textbox_sumaAst() == 0.0000001)
            {
                MessageBox.Show("Dane nieprawidłowe!");
                textbox_sumaAst.Text = "0,28";
                sumaAst = Convert.ToDouble(textbox_sumaAst.Text);
            }
            else
            {
                sumaAst = Convert.ToDouble(textbox_sumaAst.Text);
            }
            Oblicza_alfa3();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Returns the parsed ΣAst, or 0.0000001 as a failure marker.
        /// </summary>
        public double sprawdz_textbox_sumaAst()
        {
            double a1;
            if (double.TryParse(textbox_sumaAst.Text, out a1))
            {
                return a1;
            }
            else return 0.0000001;
        }
        /// <summary>
        /// α3 = 1 − K·(ΣAst − ΣAsmin)/As, clamped to [0,7; 1], once with the anchorage ΣAsmin and
        /// once with the lap one. Example, K 0,10, slab, ΣAst 0,28, As 1,13: 1 − 0,1·0,28/1,13 =
        /// 0,975. For the lap at full stress, ΣAsmin 1,13 gives 1,075, clamped to 1.
        /// </summary>
        public void Oblicza_alfa3()
        {
            alfa3roz = 1 - Convert.ToDouble(combobox_K_wspol.SelectedValue) * ((sumaAst - sumaAsmin) / As);
            if (alfa3roz < 0.7) { alfa3roz = 0.7; };
            if (alfa3roz > 1) { alfa3roz = 1; };
            textbox_alfa3roz.Text = alfa3roz.ToString("0.00", CultureInfo.CurrentCulture);

            alfa3roz_zaklad = 1 - Convert.ToDouble(combobox_K_wspol.SelectedValue) * ((sumaAst - sumaAsmin_zaklad) / As);
            if (alfa3roz_zaklad < 0.7) { alfa3roz_zaklad = 0.7; };
            if (alfa3roz_zaklad > 1) { alfa3roz_zaklad = 1; };
            textbox_alfa3roz_zaklad.Text = alfa3roz_zaklad.ToString("0.00", CultureInfo.CurrentCulture);
        }

        private void combobox_K_wspol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Oblicza_alfa3();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Sets α4 to 0,7 and recomputes the lengths; the Unchecked handler below sets it back to
        /// 1.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            alfa4 = 0.7;
            textbox_alfa4.Text = alfa4.ToString("0.00", CultureInfo.CurrentCulture);
            Obliczeniowa_dlugosc_zakotwienia();
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            alfa4 = 1;
            textbox_alfa4.Text = alfa4.ToString("0.00", CultureInfo.CurrentCulture);
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// α5 = 1 − 0,04·p, with only a lower bound of 0,7: p 5 gives 0,80, and p 10 gives 0,60,
        /// raised to 0,70. Unparsable text resets α5 to 1 and the box to 0, which raises this
        /// handler again.
        /// </summary>
        private void textbox_nacisk_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sprawdz_textbox_nacisk() == 0.0000001)
            {
                MessageBox.Show("Nieprawidłowe dane");
                alfa5roz = 1;
                textbox_alfa5roz.Text = alfa5roz.ToString("0.00", CultureInfo.CurrentCulture);
                textbox_nacisk.Text = "0";
            }
            else
            {
                alfa5roz = 1 - 0.04 * (Convert.ToDouble(textbox_nacisk.Text));
                if (alfa5roz < 0.7) { alfa5roz = 0.7; }
                textbox_alfa5roz.Text = alfa5roz.ToString("0.00", CultureInfo.CurrentCulture);
            }
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Returns the parsed pressure, or the 0.0000001 failure marker.
        /// </summary>
        public double sprawdz_textbox_nacisk()
        { 
             
            double a1;
            if (double.TryParse(textbox_nacisk.Text, out a1))
            {
                return a1;
            }
            else return 0.0000001;
        }

        /// <summary>
        /// In compression, alfa2, alfa3 and alfa5 use fixed values of 1. The lap uses the lap
        /// variant of alfa3 together with alfa6 in tension only.
        /// </summary>
        public void Obliczeniowa_dlugosc_zakotwienia()
        {
            // Compression lengths use α1 with α4 for anchorage and α6 for the lap; the other
            // factors are the fixed 1s.
            lbd_sciskanie = lbrqd * alfa1scisk * alfa2scisk * alfa3scisk * alfa4;
            textbox_lbdscisk.Text = lbd_sciskanie.ToString("0.0", CultureInfo.CurrentCulture);
            zaklad_sciskanie = lbrqd * alfa1scisk * alfa2scisk * alfa3scisk * alfa6;
            textbox_zaklad_scisk.Text = zaklad_sciskanie.ToString("0.0", CultureInfo.CurrentCulture);
            // If the product α2·α3·α5 falls below 0,7, then 0,7 replaces the whole product.
            // Example: α2 0,775, α3 1 and α5 0,8 give 0,62, so lbd = 579,7·1·0,7·1 = 405,8.
            double iloczyn_r = alfa2roz * alfa3roz * alfa5roz;
            double iloczyn_z = alfa2roz * alfa3roz_zaklad * alfa5roz;
            if (iloczyn_r >= 0.7)
            {
                lbd_rozciaganie = lbrqd * alfa1roz * alfa2roz * alfa3roz * alfa5roz * alfa4;
                textbox_lbd_rozc.Text = lbd_rozciaganie.ToString("0.0", CultureInfo.CurrentCulture);
            }
            else
            {
                lbd_rozciaganie = lbrqd * alfa1roz * 0.7 * alfa4;
                textbox_lbd_rozc.Text = lbd_rozciaganie.ToString("0.0", CultureInfo.CurrentCulture);
            }

            // The lap applies the same floor to α2·α3(lap)·α5 and multiplies by α6 instead of α4.
            if (iloczyn_z >= 0.7)
            {
                zaklad_rozciaganie = lbrqd * alfa1roz * alfa2roz * alfa3roz_zaklad * alfa5roz * alfa6;
                textbox_zaklad_rozc.Text = zaklad_rozciaganie.ToString("0.0", CultureInfo.CurrentCulture);
            }
            else
            {
                zaklad_rozciaganie = lbrqd * alfa1roz * 0.7 * alfa6;
                textbox_zaklad_rozc.Text = zaklad_rozciaganie.ToString("0.0", CultureInfo.CurrentCulture);
            }



        }

        private void textbox_lbrqd_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// α6 = √(udzial/25), clamped to [1; 1,5]: 25 gives 1, 50 gives 1,41, and 100 gives 2,
        /// clamped to 1,5.
        /// </summary>
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            udzial = Slider_udzial.Value;
            textbox_udział_zbrojenia.Text = udzial.ToString("0.0", CultureInfo.CurrentCulture);
            alfa6 = Math.Sqrt(udzial / 25);
            if(alfa6>1.5) {alfa6=1.5;}
            if(alfa6<1) {alfa6=1;}
            textbox_alfa6.Text = alfa6.ToString("0.00", CultureInfo.CurrentCulture);
            // The lap minimum uses α6, so it is refreshed before the lengths.
            Zaklad_minimalny();
            Obliczeniowa_dlugosc_zakotwienia();
        }

        /// <summary>
        /// Minimum lap = max(0,3·α6·lbrqd, 15φ, 200). Example: α6 1,5, lbrqd 579,7 and φ 12 give
        /// max(260,9; 180; 200) = 260,9.
        /// </summary>
        private void Zaklad_minimalny()
        {
            if (checkBox_srednica_zast.IsChecked == true)
            {
                zakladminimalny = Math.Max(15 * fizastepcza, 200);
            }
            else
            {
                zakladminimalny = Math.Max(15 * fipreta, 200);
            }
            zakladminimalny = Math.Max(0.3 * alfa6 * lbrqd, zakladminimalny);
            textbox_zaklad_minimalny.Text = zakladminimalny.ToString("0.0", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Hands a fixed address string to Process.Start, which opens it through the shell's
        /// default handler.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.przybornik.velnodex.example/kontakt");
        }
    }
}
