/*
 * Provides a WPF panel that places rows of labelled circle symbols in the active ZwCAD drawing. On
 * load it restores the last choices from Settings1 and makes sure the drawing holds a layer, a
 * text style and one block for each listed diameter. The button writes the choices back to the
 * settings, closes the host window, and runs one of two drawing methods. One method spreads a
 * given number of block references evenly between two picked points. The other steps them from the
 * first point at a fixed spacing. Both methods move the row to the picked side through the shared
 * field wyznacznik, scale it for the drawing units, and collect the inserts into a new group.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace przekroj_zbrojenia2_zw
{
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Diameters are kept as strings with comma decimals and serve as combo box items, block
        /// name suffixes and label text, and ParseMm parses them. Entries line up by index with
        /// zeberko_pol, and the combo box SelectedIndex indexes both arrays, so the two must keep
        /// the same length and order.
        /// </summary>
        private string[] srednica = new string[] { "4,5", "5", "6", "8", "10", "12", "14", "16", "18", "20", "22", "25", "28", "32" };
        /// <summary>
        /// Each entry is added to half of the matching diameter to give the outer circle radius and
        /// the sideways offset of a placed row. For example, index 3 gives 8 / 2 + 0.52 = 4.52.
        /// </summary>
        private string[] zeberko_pol = new string[] { "0,3", "0,32", "0,42", "0,52", "0,65", "0,78", "0,91", "1,04", "1,17", "1,30", "1,43", "1,63", "1,82", "2,08" };
        /// <summary>
        /// Every circle, hatch and label inside the blocks goes on this layer, and so does every
        /// inserted reference.
        /// </summary>
        private string nazwawarstwy = "PI_ZBROJ_PRZEKR";

        /// <summary>
        /// The comma is swapped for a dot so that parsing with the invariant culture works whatever
        /// the user's locale is, so "4,5" becomes 4.5. Text with any other invalid characters
        /// throws FormatException.
        /// </summary>
        private static double ParseMm(string value)
        {
            return double.Parse(value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Side selector read by both drawing methods: 0 keeps bars on the picked line, -1 shifts
        /// them along +perpendicular, and any other value shifts them along -perpendicular. It
        /// starts at -1, and the side tests only ever assign 0 or 1, leaving it unchanged when no
        /// test matches.
        /// </summary>
        private int wyznacznik = -1;

        public UserControl1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The bitmap is saved as PNG into a memory stream. The stream is rewound so the decoder
        /// reads from the start, and OnLoad makes EndInit decode the whole image at once, so the
        /// result no longer needs the stream afterwards.
        /// </summary>
        public BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            MemoryStream strumien = new MemoryStream();
            bm.Save(strumien, System.Drawing.Imaging.ImageFormat.Png);
            strumien.Position = 0;
            BitmapImage obraz = new BitmapImage();
            obraz.BeginInit();
            obraz.StreamSource = strumien;
            obraz.CacheOption = BitmapCacheOption.OnLoad;
            obraz.EndInit();
            return obraz;
        }

        /// <summary>
        /// Runs when the control is shown: it sets the icons, restores the saved inputs and then
        /// ensures the symbol blocks exist in the current drawing.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // CodeBase is a URI, and LocalPath turns it into a file path so the icon is looked for
            // in the same folder as the assembly.
            string sciezkaBiblioteki = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string sciezkaIkony = Path.GetDirectoryName(sciezkaBiblioteki) + "\\pi_icon32x32.ico";
            Uri uriIkony = new Uri(sciezkaIkony, UriKind.RelativeOrAbsolute);
            // The window icon is only replaced when the file exists. GetWindow returns the window
            // that hosts this control.
            if (File.Exists(sciezkaIkony))
            {
                System.Windows.Window.GetWindow(this).Icon = BitmapFrame.Create(uriIkony);
            }
            System.Drawing.Bitmap ikona = Resource1.pi_icon_png;
            image.Source = Konwersja_bitmap_bitmapimage_png(ikona);
            combobox_srednica.ItemsSource = srednica;
            // The restored index is later used to index both srednica and zeberko_pol, so it has
            // to stay within 0 to 13.
            combobox_srednica.SelectedIndex = Settings1.Default.srednica;
            textbox_ilosc.Text = Settings1.Default.ilosc;
            textbox_roztaw.Text = Settings1.Default.rozstaw;
            // Setting IsChecked raises the matching Checked handler, which enables one text box
            // and disables the other.
            if (Settings1.Default.ilosc_rozstaw)
            {
                radiobutton_ilosc.IsChecked = true;
            }
            else
            {
                radiobutton_ilosc_Copy.IsChecked = true;
            }
            // This runs on every load. Blocks that already exist are skipped, so repeat loads add
            // only the diameters that are missing.
            Utworz_bloki_pretow();
        }

        /// <summary>
        /// Works in one transaction. It creates the layer with colour index 5 if it is absent.
        /// Then, for each diameter, it builds a block named with the fixed prefix plus the diameter
        /// string. Each block holds a circle of half the diameter filled with a SOLID hatch, a
        /// centred label of the diameter, and an outer circle. For "12" this gives an inner radius
        /// of 6, an outer radius of 6 + 0.78 = 6.78 and a text height of 6.
        /// </summary>
        public void Utworz_bloki_pretow()
        {
            Document dokument = Application.DocumentManager.MdiActiveDocument;
            Database baza = dokument.Database;
            using (Transaction tr = baza.TransactionManager.StartTransaction())
            {
                LayerTable warstwy = (LayerTable)tr.GetObject(baza.LayerTableId, OpenMode.ForRead);
                if (!warstwy.Has(nazwawarstwy))
                {
                    LayerTableRecord warstwa = new LayerTableRecord();
                    warstwa.Name = nazwawarstwy;
                    warstwa.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 5);
                    // The layer table was opened for read, so it has to be upgraded before Add.
                    warstwy.UpgradeOpen();
                    warstwy.Add(warstwa);
                    tr.AddNewlyCreatedDBObject(warstwa, true);
                }
                BlockTable bloki = tr.GetObject(baza.BlockTableId, OpenMode.ForRead) as BlockTable;
                for (int nr = 0; nr < srednica.Length; nr++)
                {
                    string nazwaBloku = "PI$$WAGACAD_pret_fi" + srednica[nr];
                    // An existing block with this name is left as it is, so changes to the arrays
                    // do not change blocks already present in a drawing.
                    if (bloki.Has(nazwaBloku))
                    {
                        continue;
                    }
                    using (BlockTableRecord blok = new BlockTableRecord())
                    {
                        blok.Name = nazwaBloku;
                        blok.Origin = new Point3d(0, 0, 0);
                        using (Circle pret = new Circle())
                        {
                            pret.Center = new Point3d(0, 0, 0);
                            pret.Radius = ParseMm(srednica[nr]) / 2;
                            pret.Layer = nazwawarstwy;
                            // The circle goes into the block before the block is added to the
                            // table and the transaction, which gives the circle the ObjectId that
                            // the hatch boundary needs.
                            blok.AppendEntity(pret);
                            bloki.UpgradeOpen();
                            bloki.Add(blok);
                            tr.AddNewlyCreatedDBObject(blok, true);
                            // The hatch boundary is made of this single circle.
                            ObjectIdCollection obrys = new ObjectIdCollection();
                            obrys.Add(pret.ObjectId);
                            using (Hatch kreskowanie = new Hatch())
                            {
                                // The hatch is made database-resident inside the block before its
                                // pattern, association and loop are set.
                                blok.AppendEntity(kreskowanie);
                                tr.AddNewlyCreatedDBObject(kreskowanie, true);
                                kreskowanie.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                                kreskowanie.Associative = true;
                                kreskowanie.Layer = nazwawarstwy;
                                kreskowanie.AppendLoop(HatchLoopTypes.Outermost, obrys);
                                kreskowanie.EvaluateHatch(true);
                                kreskowanie.ColorIndex = 5;
                                kreskowanie.SetHatchPattern(kreskowanie.PatternType, kreskowanie.PatternName);
                                kreskowanie.EvaluateHatch(true);
                            }
                        }
                        using (DBText opis = new DBText())
                        {
                            opis.Position = new Point3d(0, 0, 0);
                            opis.HorizontalMode = TextHorizontalMode.TextCenter;
                            opis.VerticalMode = TextVerticalMode.TextVerticalMid;
                            // This is an exact string match, so only the "4,5" entry gets the
                            // smaller factor: 4.5 × 0.35 = 1.575, while for example "10" gets 10 ×
                            // 0.5 = 5.
                            if (srednica[nr] == "4,5")
                            {
                                opis.Height = ParseMm(srednica[nr]) * 0.35;
                            }
                            else
                            {
                                opis.Height = ParseMm(srednica[nr]) * 0.5;
                            }
                            opis.TextString = srednica[nr];
                            opis.ColorIndex = 7;
                            opis.Layer = nazwawarstwy;
                            // Calls a method that opens and commits its own transaction, nested
                            // inside this one, once for each new block.
                            opis.TextStyleId = Dodaj_styl_PI_TYTUL();
                            opis.WidthFactor = 0.8;
                            blok.AppendEntity(opis);
                            tr.AddNewlyCreatedDBObject(opis, true);
                        }
                        using (Circle zeberko = new Circle())
                        {
                            zeberko.Center = new Point3d(0, 0, 0);
                            // For "4,5" this gives 2.25 + 0.3 = 2.55, matching the insertion
                            // offset used by both drawing methods.
                            zeberko.Radius = ParseMm(srednica[nr]) / 2 + ParseMm(zeberko_pol[nr]);
                            zeberko.ColorIndex = 7;
                            zeberko.Layer = nazwawarstwy;
                            blok.AppendEntity(zeberko);
                            tr.AddNewlyCreatedDBObject(zeberko, true);
                        }
                    }
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Stores all four inputs in Settings1.Default, then picks the drawing method from the
        /// count radio button. The window is closed before the point prompts begin, and the drawing
        /// methods still read the combo box and text boxes of this control afterwards.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            Settings1.Default.srednica = combobox_srednica.SelectedIndex;
            Settings1.Default.ilosc = textbox_ilosc.Text;
            Settings1.Default.rozstaw = textbox_roztaw.Text;
            if (radiobutton_ilosc.IsChecked == true)
            {
                Settings1.Default.ilosc_rozstaw = true;
            }
            else
            {
                Settings1.Default.ilosc_rozstaw = false;
            }
            if (radiobutton_ilosc.IsChecked == true)
            {
                System.Windows.Window.GetWindow(this).Close();
                RysujIloscPretow();
            }
            else
            {
                System.Windows.Window.GetWindow(this).Close();
                RysujRozstawPretow();
            }
        }

        /// <summary>
        /// TileMode is true while the Model tab is active and false on a layout.
        /// </summary>
        public static bool czymodel()
        {
            return Application.DocumentManager.MdiActiveDocument.Database.TileMode;
        }

        /// <summary>
        /// Returns true only on a layout whose paper-space viewport is current. It returns false in
        /// model space and false while working inside a floating viewport.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            Document dokument = Application.DocumentManager.MdiActiveDocument;
            Database baza = dokument.Database;
            Editor edytor = dokument.Editor;
            if (baza.TileMode)
            {
                return false;
            }
            if (baza.PaperSpaceVportId == ObjectId.Null)
            {
                return false;
            }
            if (edytor.CurrentViewportObjectId == ObjectId.Null)
            {
                return false;
            }
            return edytor.CurrentViewportObjectId == baza.PaperSpaceVportId;
        }

        /// <summary>
        /// Returns 0 when the text is not an integer, so the TextChanged check treats bad text the
        /// same as a count below 1.
        /// </summary>
        public int Sprawdz_textbox_ilosc()
        {
            int ilosc;
            if (int.TryParse(textbox_ilosc.Text, out ilosc))
            {
                return ilosc;
            }
            return 0;
        }

        /// <summary>
        /// Parses with the current culture and returns 0 on failure, so the TextChanged check also
        /// rejects unparsable text.
        /// </summary>
        public double Sprawdz_textbox_rozstaw()
        {
            double rozstaw;
            if (double.TryParse(textbox_roztaw.Text, out rozstaw))
            {
                return rozstaw;
            }
            return 0;
        }

        /// <summary>
        /// Saves OSMODE, applies a fixed snap mask and asks for the first point, last point and
        /// side point; a Cancel at any prompt restores OSMODE and returns. It then places the
        /// chosen number of block references evenly from the first point to the last one, shifts
        /// them to one side of that line and gathers them into a group.
        /// </summary>
        public void RysujIloscPretow()
        {
            Document dokument = Application.DocumentManager.MdiActiveDocument;
            Database baza = dokument.Database;
            Editor edytor = dokument.Editor;
            int osmode = Convert.ToInt16(Application.GetSystemVariable("OSMODE"));
            PromptPointResult wynik;
            PromptPointOptions opcje = new PromptPointOptions("");
            Application.SetSystemVariable("Osmode", 511);
            opcje.Message = "\nWskaż punkt wstawienia pierszego pręta: ";
            wynik = dokument.Editor.GetPoint(opcje);
            // Value is read before the status is checked but is only used once the prompt has not
            // been cancelled. Only Cancel is tested here.
            Point3d punktPierwszy = wynik.Value;
            if (wynik.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", osmode);
                return;
            }
            opcje.Message = "\nWskaż punkt wstawienia ostatniego pręta: ";
            opcje.UseBasePoint = true;
            opcje.BasePoint = punktPierwszy;
            wynik = dokument.Editor.GetPoint(opcje);
            Point3d punktOstatni = wynik.Value;
            if (wynik.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", osmode);
                return;
            }
            opcje.Message = "\nWskaż sposób ułożenia prętów względem wyznaczonej prostej: ";
            opcje.UseBasePoint = true;
            opcje.BasePoint = punktPierwszy;
            wynik = dokument.Editor.GetPoint(opcje);
            Point3d punktStrony = wynik.Value;
            if (wynik.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", osmode);
                return;
            }
            // INSUNITS 5 (centimetres) scales by 0.1 and 6 (metres) by 0.001, and every other
            // setting keeps 1. Paper space always uses 1.
            int jednostki = Convert.ToUInt16(Application.GetSystemVariable("INSUNITS"));
            double skala = 1.0;
            if (jednostki == 5) skala = 0.1;
            if (jednostki == 6) skala = 0.001;
            if (IsInLayoutPaper()) skala = 1.0;
            using (Transaction tr = baza.TransactionManager.StartTransaction())
            {
                // The unit direction is rotated by +90° in the XY plane to get the perpendicular,
                // whose Z is taken from the segment's Z difference.
                Vector3d odcinek = punktOstatni - punktPierwszy;
                Vector3d kierunek = odcinek / odcinek.Length;
                Vector2d kierunek2d = new Vector2d(kierunek.X, kierunek.Y);
                Vector2d prostopadly2d = kierunek2d.RotateBy(Math.PI / 2);
                Vector3d prostopadly = new Vector3d(prostopadly2d.X, prostopadly2d.Y, odcinek.Z);
                Vector3d doStrony = punktStrony - punktPierwszy;
                Vector2d odcinek2d = new Vector2d(odcinek.X, odcinek.Y);
                Vector2d doStrony2d = new Vector2d(doStrony.X, doStrony.Y);
                // Compares the XY angles, each in [0, 2π), of the segment and of the side pick.
                // With a segment along +X (angle 0), a pick below has angle 3π/2 > 0 + π, sets 1
                // and shifts bars along −perpendicular, which is downwards. A pick above (π/2)
                // matches no clause and leaves the field as it was.
                if (odcinek2d.Angle == doStrony2d.Angle || odcinek2d.Angle == -doStrony2d.Angle)
                {
                    wyznacznik = 0;
                }
                else if ((odcinek2d.Angle <= Math.PI & doStrony2d.Angle < odcinek2d.Angle)
                    || (odcinek2d.Angle < Math.PI & doStrony2d.Angle > odcinek2d.Angle + Math.PI)
                    || (odcinek2d.Angle > Math.PI & doStrony2d.Angle < odcinek2d.Angle & doStrony2d.Angle > odcinek2d.Angle - Math.PI))
                {
                    wyznacznik = 1;
                }
                // Reads the box with Convert.ToInt32. The TextChanged handler resets values below
                // 1, or text that does not parse, to the saved value.
                int ilosc = Convert.ToInt32(textbox_ilosc.Text);
                // The row is shifted by the outer circle radius of the chosen diameter, for
                // example 6 + 0.78 = 6.78 for "12", before scaling.
                double odsuniecie = ParseMm(srednica[combobox_srednica.SelectedIndex]) / 2 + ParseMm(zeberko_pol[combobox_srednica.SelectedIndex]);
                // Setting the group under "*" gives it a generated anonymous name, so each run
                // creates a new group.
                DBDictionary grupy = (DBDictionary)tr.GetObject(baza.GroupDictionaryId, OpenMode.ForWrite);
                Group grupa = new Group();
                grupy.SetAt("*", grupa);
                BlockTable bloki = tr.GetObject(baza.BlockTableId, OpenMode.ForRead) as BlockTable;
                Matrix3d ukladUzytkownika = edytor.CurrentUserCoordinateSystem;
                CoordinateSystem3d uklad = ukladUzytkownika.CoordinateSystem3d;
                // GetPoint returns points in the current UCS, and this matrix maps the WCS axes
                // onto the UCS. Each insert is made at its UCS coordinates and then transformed,
                // so it lands where it was picked.
                Matrix3d przeksztalcenie = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, uklad.Origin, uklad.Xaxis, uklad.Yaxis, uklad.Zaxis);
                // The BlockTable indexer fails if the block is missing. The Loaded handler creates
                // every listed block before the button can run.
                ObjectId idBloku = bloki["PI$$WAGACAD_pret_fi" + srednica[combobox_srednica.SelectedIndex]];
                for (int nr = 0; nr < ilosc; nr++)
                {
                    Point3d punkt;
                    // With one bar there is no spacing, and ilosc − 1 would be zero, so only the
                    // optional side offset is applied.
                    if (ilosc == 1)
                    {
                        if (wyznacznik == 0)
                        {
                            punkt = punktPierwszy;
                        }
                        else if (wyznacznik == -1)
                        {
                            punkt = punktPierwszy + prostopadly * odsuniecie * skala;
                        }
                        else
                        {
                            punkt = punktPierwszy - prostopadly * odsuniecie * skala;
                        }
                    }
                    else
                    {
                        if (wyznacznik == 0)
                        {
                            // Splits the segment into ilosc − 1 equal steps, so the first and last
                            // bars sit on the picked points. For example, 5 bars over a length of
                            // 40 go at 0, 10, 20, 30 and 40.
                            punkt = punktPierwszy + nr * odcinek / (ilosc - 1);
                        }
                        else if (wyznacznik == -1)
                        {
                            punkt = punktPierwszy + nr * odcinek / (ilosc - 1) + prostopadly * odsuniecie * skala;
                        }
                        else
                        {
                            punkt = punktPierwszy + nr * odcinek / (ilosc - 1) - prostopadly * odsuniecie * skala;
                        }
                    }
                    // The scale is set first, and TransformBy then moves and orients the
                    // reference, scale included, from UCS to WCS.
                    using (BlockReference wstawienie = new BlockReference(punkt, idBloku))
                    {
                        wstawienie.ScaleFactors = new Scale3d(skala, skala, skala);
                        wstawienie.Layer = nazwawarstwy;
                        wstawienie.TransformBy(przeksztalcenie);
                        // CurrentSpaceId is model space or the current layout's space, depending
                        // on which is active.
                        BlockTableRecord przestrzen = tr.GetObject(baza.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                        przestrzen.AppendEntity(wstawienie);
                        // The reference is already in the space at this point, so its ObjectId is
                        // valid for the group.
                        grupa.Append(wstawienie.ObjectId);
                        tr.AddNewlyCreatedDBObject(wstawienie, true);
                    }
                }
                // The group is registered with the transaction only after all members are
                // appended, and it is committed together with them.
                tr.AddNewlyCreatedDBObject(grupa, true);
                tr.Commit();
            }
            Application.SetSystemVariable("Osmode", osmode);
        }

        /// <summary>
        /// Asks the same three prompts as RysujIloscPretow. It then steps from the first point
        /// towards the end point at the spacing from the text box and places a bar at each whole
        /// step. The last bar can fall short of the end point. The bars are shifted to the picked
        /// side and grouped.
        /// </summary>
        public void RysujRozstawPretow()
        {
            Document dokument = Application.DocumentManager.MdiActiveDocument;
            Database baza = dokument.Database;
            Editor edytor = dokument.Editor;
            int osmode = Convert.ToInt16(Application.GetSystemVariable("OSMODE"));
            PromptPointResult wynik;
            PromptPointOptions opcje = new PromptPointOptions("");
            Application.SetSystemVariable("Osmode", 511);
            opcje.Message = "\nWskaż punkt wstawienia pierszego pręta: ";
            wynik = dokument.Editor.GetPoint(opcje);
            Point3d punktPierwszy = wynik.Value;
            if (wynik.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", osmode);
                return;
            }
            opcje.Message = "\nWskaż kierunek i punkt przy którym należy zakończyć rozkład prętów: ";
            opcje.UseBasePoint = true;
            opcje.BasePoint = punktPierwszy;
            wynik = dokument.Editor.GetPoint(opcje);
            Point3d punktKoncowy = wynik.Value;
            if (wynik.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", osmode);
                return;
            }
            opcje.Message = "\nWskaż sposób ułożenia prętów względem wyznaczonej prostej: ";
            opcje.UseBasePoint = true;
            opcje.BasePoint = punktPierwszy;
            wynik = dokument.Editor.GetPoint(opcje);
            Point3d punktStrony = wynik.Value;
            if (wynik.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", osmode);
                return;
            }
            int jednostki = Convert.ToUInt16(Application.GetSystemVariable("INSUNITS"));
            double skala = 1.0;
            if (jednostki == 5) skala = 0.1;
            if (jednostki == 6) skala = 0.001;
            if (IsInLayoutPaper()) skala = 1.0;
            // The direction, perpendicular and side vectors are built as in RysujIloscPretow, here
            // before the transaction is opened.
            Vector3d odcinek = punktKoncowy - punktPierwszy;
            Vector3d kierunek = odcinek / odcinek.Length;
            Vector2d kierunek2d = new Vector2d(kierunek.X, kierunek.Y);
            Vector2d prostopadly2d = kierunek2d.RotateBy(Math.PI / 2);
            Vector3d prostopadly = new Vector3d(prostopadly2d.X, prostopadly2d.Y, odcinek.Z);
            Vector3d doStrony = punktStrony - punktPierwszy;
            Vector2d odcinek2d = new Vector2d(odcinek.X, odcinek.Y);
            Vector2d doStrony2d = new Vector2d(doStrony.X, doStrony.Y);
            Matrix3d ukladUzytkownika = edytor.CurrentUserCoordinateSystem;
            CoordinateSystem3d uklad = ukladUzytkownika.CoordinateSystem3d;
            Matrix3d przeksztalcenie = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, uklad.Origin, uklad.Xaxis, uklad.Yaxis, uklad.Zaxis);
            if (odcinek2d.Angle == doStrony2d.Angle || odcinek2d.Angle == -doStrony2d.Angle)
            {
                wyznacznik = 0;
            }
            else if ((odcinek2d.Angle <= Math.PI & doStrony2d.Angle < odcinek2d.Angle)
                || (odcinek2d.Angle < Math.PI & doStrony2d.Angle > odcinek2d.Angle + Math.PI)
                || (odcinek2d.Angle > Math.PI & doStrony2d.Angle < odcinek2d.Angle & doStrony2d.Angle > odcinek2d.Angle - Math.PI))
            {
                wyznacznik = 1;
            }
            double rozstaw = Convert.ToDouble(textbox_roztaw.Text) * 10 * skala;
            double liczbaOdstepow = odcinek.Length / rozstaw;
            // Only whole gaps that fit are taken, so the last bar never falls past the end point.
            // For example, a length of 100 with a spacing of 15 gives 6.67, so 6 gaps and 7 bars.
            // The 1e-9 keeps an exact multiple that floating point leaves a hair short whole.
            int odstepy = Convert.ToInt16(Math.Floor(liczbaOdstepow + 1e-9));
            double odsuniecie = ParseMm(srednica[combobox_srednica.SelectedIndex]) / 2 + ParseMm(zeberko_pol[combobox_srednica.SelectedIndex]);
            using (Transaction tr = baza.TransactionManager.StartTransaction())
            {
                BlockTable bloki = tr.GetObject(baza.BlockTableId, OpenMode.ForRead) as BlockTable;
                DBDictionary grupy = (DBDictionary)tr.GetObject(baza.GroupDictionaryId, OpenMode.ForWrite);
                Group grupa = new Group();
                grupy.SetAt("*", grupa);
                ObjectId idBloku = bloki["PI$$WAGACAD_pret_fi" + srednica[combobox_srednica.SelectedIndex]];
                // The loop runs odstepy + 1 times, one bar per gap end, including the bar at the
                // first point.
                for (int nr = 0; nr <= odstepy; nr++)
                {
                    Point3d punkt;
                    // When not even one full spacing fits, odstepy is 0 and a single bar goes at
                    // the first point.
                    if (odstepy < 1)
                    {
                        if (wyznacznik == 0)
                        {
                            punkt = punktPierwszy;
                        }
                        else if (wyznacznik == -1)
                        {
                            punkt = punktPierwszy + prostopadly * odsuniecie * skala;
                        }
                        else
                        {
                            punkt = punktPierwszy - prostopadly * odsuniecie * skala;
                        }
                    }
                    else
                    {
                        if (wyznacznik == 0)
                        {
                            // Steps go along the unit direction, for example spacing 150 over a
                            // length of 1000: 6 gaps, bars at 0 to 900, ending 100 short of the
                            // picked end.
                            punkt = punktPierwszy + nr * kierunek * rozstaw;
                        }
                        else if (wyznacznik == -1)
                        {
                            punkt = punktPierwszy + nr * kierunek * rozstaw + prostopadly * odsuniecie * skala;
                        }
                        else
                        {
                            punkt = punktPierwszy + nr * kierunek * rozstaw - prostopadly * odsuniecie * skala;
                        }
                    }
                    using (BlockReference wstawienie = new BlockReference(punkt, idBloku))
                    {
                        wstawienie.ScaleFactors = new Scale3d(skala, skala, skala);
                        wstawienie.Layer = nazwawarstwy;
                        wstawienie.TransformBy(przeksztalcenie);
                        BlockTableRecord przestrzen = tr.GetObject(baza.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                        przestrzen.AppendEntity(wstawienie);
                        tr.AddNewlyCreatedDBObject(wstawienie, true);
                        grupa.Append(wstawienie.ObjectId);
                    }
                }
                tr.AddNewlyCreatedDBObject(grupa, true);
                tr.Commit();
            }
            Application.SetSystemVariable("Osmode", osmode);
        }

        /// <summary>
        /// Returns the ObjectId of the PI_TYTUL text style. If the style is missing, it first
        /// creates it with the arial.ttf font file and an X scale of 0.8. It uses its own
        /// transaction, which becomes nested when it is called from Utworz_bloki_pretow.
        /// </summary>
        public ObjectId Dodaj_styl_PI_TYTUL()
        {
            Document dokument = Application.DocumentManager.MdiActiveDocument;
            Database baza = dokument.Database;
            string nazwaStylu = "PI_TYTUL";
            ObjectId idStylu;
            using (Transaction tr = baza.TransactionManager.StartTransaction())
            {
                TextStyleTable style = (TextStyleTable)tr.GetObject(baza.TextStyleTableId, OpenMode.ForRead);
                if (!style.Has(nazwaStylu))
                {
                    style.UpgradeOpen();
                    TextStyleTableRecord styl = new TextStyleTableRecord();
                    styl.Name = nazwaStylu;
                    styl.FileName = "arial.ttf";
                    styl.XScale = 0.8;
                    style.Add(styl);
                    tr.AddNewlyCreatedDBObject(styl, true);
                    // The id is read back by name from the table after the record is added.
                    idStylu = style[nazwaStylu];
                }
                else
                {
                    idStylu = style[nazwaStylu];
                }
                tr.Commit();
                return idStylu;
            }
        }

        /// <summary>
        /// Text that is not an integer of at least 1 shows a message and restores the saved value.
        /// Assigning Text raises this handler again, and it passes only if the saved value is
        /// itself valid.
        /// </summary>
        private void textbox_ilosc_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Sprawdz_textbox_ilosc() < 1)
            {
                MessageBox.Show("Wpisujesz niepoprawne dane");
                textbox_ilosc.Text = Settings1.Default.ilosc;
            }
        }

        /// <summary>
        /// Values below 0.5, or unparsable text, are rejected and replaced by the saved spacing in
        /// the same way as the count box.
        /// </summary>
        private void textbox_roztaw_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Sprawdz_textbox_rozstaw() < 0.5)
            {
                MessageBox.Show("Wpisujesz niepoprawne dane.");
                textbox_roztaw.Text = Settings1.Default.rozstaw;
            }
        }

        /// <summary>
        /// Count mode: only the count box is editable, and its whole text is selected so that
        /// typing replaces it.
        /// </summary>
        private void radiobutton_ilosc_Checked(object sender, RoutedEventArgs e)
        {
            textbox_roztaw.IsEnabled = false;
            textbox_ilosc.IsEnabled = true;
            textbox_ilosc.Focus();
            textbox_ilosc.SelectionStart = 0;
            textbox_ilosc.SelectionLength = textbox_ilosc.Text.Length;
        }

        /// <summary>
        /// Spacing mode: only the spacing box is editable, with its whole text selected.
        /// </summary>
        private void radiobutton_ilosc_Copy_Checked(object sender, RoutedEventArgs e)
        {
            textbox_roztaw.IsEnabled = true;
            textbox_ilosc.IsEnabled = false;
            textbox_roztaw.Focus();
            textbox_roztaw.SelectionStart = 0;
            textbox_roztaw.SelectionLength = textbox_roztaw.Text.Length;
        }

        /// <summary>
        /// Hands a fixed address string to Process.Start, which opens it with the shell's default
        /// handler.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Process.Start("www.narzedzia.example");
        }
    }
}
