/*
 * Runs a ZwCAD dialog that records a level value, a marker colour and a decimal separator choice,
 * then draws an elevation marker into the active drawing. On load, the saved settings are restored
 * into the controls. The OK button creates the target layer, saves the settings, closes the window
 * and calls Rysuj_kote. Rysuj_kote prompts for three points and, in one transaction, builds the
 * arrow, the leader, the texts and, at zero level, a solid fill, gathering them into an anonymous
 * group. The colour field and the textBox and kropka controls are shared state read during
 * drawing.
 */
namespace oznaczenie_poziomu_zw
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using System.Runtime.Serialization.Formatters;
    using System.Reflection;
    using System.Resources;
    using System.Drawing;
    using ZwApp = ZwSoft.ZwCAD.ApplicationServices.Application;
    using ZwCADColor = ZwSoft.ZwCAD.Colors.Color;
    using ZwException = ZwSoft.ZwCAD.Runtime.Exception;
    using ZwWindow = ZwSoft.ZwCAD.Windows;
    using WinForms = System.Windows.Forms;
    using ZwDocument = ZwSoft.ZwCAD.ApplicationServices.Document;
    using ZwDatabase = ZwSoft.ZwCAD.DatabaseServices.Database;
    using ZwEditor = ZwSoft.ZwCAD.EditorInput.Editor;
    using ZwLayerTable = ZwSoft.ZwCAD.DatabaseServices.LayerTable;
    using ZwLayerTableRecord = ZwSoft.ZwCAD.DatabaseServices.LayerTableRecord;
    using ZwTransaction = ZwSoft.ZwCAD.DatabaseServices.Transaction;
    using ZwBlockTableRecord = ZwSoft.ZwCAD.DatabaseServices.BlockTableRecord;
    using ZwBlockTable = ZwSoft.ZwCAD.DatabaseServices.BlockTable;
    using ZwPolyline = ZwSoft.ZwCAD.DatabaseServices.Polyline;
    using ZwEntity = ZwSoft.ZwCAD.DatabaseServices.Entity;
    using ZwLine = ZwSoft.ZwCAD.DatabaseServices.Line;
    using ZwGroup = ZwSoft.ZwCAD.DatabaseServices.Group;
    using ZwDBDict = ZwSoft.ZwCAD.DatabaseServices.DBDictionary;
    using ZwDBText = ZwSoft.ZwCAD.DatabaseServices.DBText;
    using ZwObjectId = ZwSoft.ZwCAD.DatabaseServices.ObjectId;
    using ZwPoint3d = ZwSoft.ZwCAD.Geometry.Point3d;
    using ZwPoint2d = ZwSoft.ZwCAD.Geometry.Point2d;
    using ZwPromptPointResult = ZwSoft.ZwCAD.EditorInput.PromptPointResult;
    using ZwPromptPointOptions = ZwSoft.ZwCAD.EditorInput.PromptPointOptions;
    using ZwSoft.ZwCAD.EditorInput;
    using ZwSoft.ZwCAD.Geometry;
    using System.Globalization;
    using System.IO;
    using ZwSoft.ZwCAD.DatabaseServices;
    using ZwMatrix3d = ZwSoft.ZwCAD.Geometry.Matrix3d;

    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// ACI colour index for the arrow, leader, fill and hatch. It is loaded from settings on
        /// load, replaced by the colour dialog and written back to settings by the OK button.
        /// </summary>
        short coloroznaczenia;
        /// <summary>
        /// Layer given to the arrow, leader, texts and hatch. wstawwarstwy runs before drawing so
        /// that the layer already exists when entities are assigned to it.
        /// </summary>
        string layername = "PI_KOTA_WYS";

        public UserControl1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Converts a GDI bitmap into a WPF BitmapImage by encoding it as PNG into an in-memory
        /// stream and decoding that stream.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            MemoryStream ms = new MemoryStream();

            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

            // Save leaves the stream position at the end, so it is rewound here or the decoder
            // would find no data to read.
            ms.Position = 0;
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            // OnLoad makes EndInit read the whole stream at once, so the returned image does not
            // depend on the stream later.
            bi.CacheOption = BitmapCacheOption.OnLoad;
            bi.EndInit();

            return bi;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // CodeBase is a file URI, and LocalPath turns it into a file-system path so the icon
            // is looked up beside the plugin assembly.
            String localPath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string ico = System.IO.Path.GetDirectoryName(localPath) + "\\pi_icon32x32.ico";
            Uri iconUri = new Uri(ico, UriKind.RelativeOrAbsolute);
            // The window icon is replaced only when the file exists; otherwise the window keeps
            // its default icon.
            if (File.Exists(ico))
                Window.GetWindow(this).Icon = System.Windows.Media.Imaging.BitmapFrame.Create(iconUri);

            System.Drawing.Bitmap img = Resource1.pi_icon_png;
            image.Source = Konwersja_bitmap_bitmapimage_png(img);

            coloroznaczenia = Settings1.Default.Kolor;

            if (Settings1.Default.Kropka)
                kropka.IsChecked = true;

            // A temporary Line that is never added to a database is used only to turn the stored
            // ACI index into RGB through its Color property, for the swatch.
            ZwLine liniaKoloru = new ZwLine();

            liniaKoloru.ColorIndex = coloroznaczenia;

            ZwCADColor o = liniaKoloru.Color;

            Byte red = o.ColorValue.R;
            Byte green = o.ColorValue.G;
            Byte blue = o.ColorValue.B;

            gridcolor.Background =
                        new SolidColorBrush(
                        System.Windows.Media.Color.FromRgb(
                        red,
                        green,
                        blue));

            // Restores the last level text and selects all of it, so typing replaces it rather
            // than appending to it.
            textBox.Text = Settings1.Default.poziom;

            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        /// <summary>
        /// Asks the shell to open a fixed web address.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.cad-tools.example");
        }

        /// <summary>
        /// OK handler. The layer is created first, then the settings are stored and the window is
        /// closed before Rysuj_kote runs, so its point prompts happen with the dialog gone.
        /// Rysuj_kote still reads textBox and kropka from this control after the close.
        /// </summary>
        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            wstawwarstwy();
            Settings1.Default.poziom = textBox.Text;
            Settings1.Default.Kolor = coloroznaczenia;

            // IsChecked is a nullable bool, so an indeterminate state is stored as false.
            if (kropka.IsChecked == true)
            {
                Settings1.Default.Kropka = true;
            }
            else
            {
                Settings1.Default.Kropka = false;
            }

            Window.GetWindow(this).Close();

            Rysuj_kote();
        }

        /// <summary>
        /// Draws one elevation marker. p1 is the measured point and supplies the level value from
        /// its Y. Only p2's Y relative to p1 is used, choosing whether the marker points up or
        /// down. Only p3's X relative to p1 is used, choosing which side the shelf and texts go to.
        /// All geometry is built from the picked coordinates and then moved by mat1.
        /// </summary>
        public void Rysuj_kote()
        {
            ZwDocument aDoc = ZwApp.DocumentManager.MdiActiveDocument;
            ZwDatabase aCurDb = aDoc.Database;
            ZwEditor aEd = aDoc.Editor;

            // Together with wPaperspace, decides whether the entities go to paper space (unscaled)
            // or to model space.
            bool modelspace = czymodel();

            // Ask for point
            ZwPoint3d p1, p2, p3;

            bool wPaperspace = IsInLayoutPaper();

            //Pobranie punktu wysokościowego
            ZwPromptPointResult ppr;
            ZwPromptPointOptions pp = new ZwPromptPointOptions("");

            // The current OSMODE is saved and a fixed snap mode is forced for the picks. The saved
            // value is restored on each Cancel and after the commit.
            int os = Convert.ToInt16(ZwApp.GetSystemVariable("OSMODE"));
            ZwApp.SetSystemVariable("Osmode", 512);
            pp.Message = "\nWskaż punkt wysokościowy: ";
            ppr = aDoc.Editor.GetPoint(pp);
            // The value is read before the status check, and only Cancel aborts; any other non-OK
            // status lets drawing continue with the returned value.
            p1 = ppr.Value;
            if (ppr.Status == PromptStatus.Cancel)
            {
                ZwApp.SetSystemVariable("Osmode", os);
                return;
            }

            //Pobranie kierunku oznaczenia
            pp.Message = "\nWskaż dół/góra: ";
            pp.UseBasePoint = true;
            // Using p1 as the base point gives a rubber-band line from the measured point while
            // the direction is picked.
            pp.BasePoint = p1;
            ppr = aDoc.Editor.GetPoint(pp);
            p2 = ppr.Value;
            if (ppr.Status == PromptStatus.Cancel)
            {
                ZwApp.SetSystemVariable("Osmode", os);
                return;
            }

            //Pobranie miejsca dodatkowego przejścia odnośnika i opisu
            pp.Message = "\nWskaż kierunek odnośnika: ";
            pp.UseBasePoint = true;
            // Here the base point is p2, so the rubber band runs from the direction point while
            // the leader side is picked.
            pp.BasePoint = p2;
            ppr = aDoc.Editor.GetPoint(pp);
            p3 = ppr.Value;
            if (ppr.Status == PromptStatus.Cancel)
            {
                ZwApp.SetSystemVariable("Osmode", os);
                return;
            }

            //Przeliczenie wszystkich współrzędnych z uwzględnieniem UCS
            ZwMatrix3d ucs = aEd.CurrentUserCoordinateSystem;
            CoordinateSystem3d ucsDetail = ucs.CoordinateSystem3d;
            // mat1 aligns the world axes onto the current UCS, so geometry built from the picked
            // coordinates as if they were world values is placed correctly in the UCS when
            // transformed.
            ZwMatrix3d mat1 = ZwMatrix3d.AlignCoordinateSystem(ZwPoint3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, ucsDetail.Origin, ucsDetail.Xaxis, ucsDetail.Yaxis, ucsDetail.Zaxis);

            //Pobranie wielkości czcionki
            double sf;
            // DIMSCALE scales every size below. For example, with sf = 100, the arrow half-width
            // 3.5 becomes 350 and the text height 2.5 becomes 250.
            sf = Convert.ToDouble(ZwApp.GetSystemVariable("DIMSCALE"));

            //Pobierz skróconą jednostkę długości
            var insunits = Convert.ToUInt16(ZwApp.GetSystemVariable("INSUNITS"));

            using (ZwTransaction aTrans = aCurDb.TransactionManager.StartTransaction())
            {
                //Tworzenie grupy
                ZwDBDict gd = (ZwDBDict)aTrans.GetObject(aCurDb.GroupDictionaryId, OpenMode.ForWrite);
                ZwGroup g = new ZwGroup();
                // The "*" key adds the group as an anonymous group. The group itself is registered
                // with the transaction only at the end, after all members are appended.
                gd.SetAt("*", g);

                ZwBlockTable bt = aTrans.GetObject(aCurDb.BlockTableId, OpenMode.ForRead) as ZwBlockTable;

                ZwBlockTableRecord btr;
                // Paper space is used only on a layout with the paper-space viewport current. sf
                // is then forced to 1 so sizes are in plotted units. Work inside a floating
                // viewport, or on the Model tab, goes to model space with DIMSCALE applied.
                if (!modelspace && wPaperspace)
                {
                    // If VP in paper space add points and entities to PSS
                    // and do not scale
                    btr = aTrans.GetObject(bt[BlockTableRecord.PaperSpace],
                                            OpenMode.ForWrite) as BlockTableRecord;
                    sf = 1;
                }
                else
                {
                    // If we're in model space, add to MS
                    btr = aTrans.GetObject(bt[BlockTableRecord.ModelSpace],
                    OpenMode.ForWrite) as BlockTableRecord;
                }
                //Oznaczenie - strzałka poziomu
                using (ZwPolyline plZero = new ZwPolyline())
                {
                    // A p1.Y within ±0.009 counts as the zero level, which gets a five-vertex
                    // outline: a triangle plus its top edge. For example, with sf = 1, p1 = (10,0)
                    // and p2 above, the vertices are (10,3.5), (13.5,3.5), (10,0), (6.5,3.5),
                    // (10,3.5), giving a triangle whose apex touches p1.
                    if (p2.Y >= p1.Y && p1.Y >= -0.009 && p1.Y <= 0.009)
                    {
                        plZero.AddVertexAt(0, new ZwPoint2d(p1.X, p1.Y + (3.5 * sf)), 0, 0, 0);
                        plZero.AddVertexAt(1, new ZwPoint2d(p1.X + (3.5 * sf), p1.Y + (3.5 * sf)), 0, 0, 0);
                        plZero.AddVertexAt(2, new ZwPoint2d(p1.X, p1.Y), 0, 0, 0);
                        plZero.AddVertexAt(3, new ZwPoint2d(p1.X - (3.5 * sf), p1.Y + (3.5 * sf)), 0, 0, 0);
                        plZero.AddVertexAt(4, new ZwPoint2d(p1.X, p1.Y + (3.5 * sf)), 0, 0, 0);
                    }
                    else if (p2.Y <= p1.Y && p1.Y >= -0.009 && p1.Y <= 0.009)
                    {
                        // Mirror of the zero-level outline for a marker pointing down: the
                        // triangle lies below p1 with its apex at p1.
                        plZero.AddVertexAt(0, new ZwPoint2d(p1.X, p1.Y - (3.5 * sf)), 0, 0, 0);
                        plZero.AddVertexAt(1, new ZwPoint2d(p1.X + (3.5 * sf), p1.Y - (3.5 * sf)), 0, 0, 0);
                        plZero.AddVertexAt(2, new ZwPoint2d(p1.X, p1.Y), 0, 0, 0);
                        plZero.AddVertexAt(3, new ZwPoint2d(p1.X - (3.5 * sf), p1.Y - (3.5 * sf)), 0, 0, 0);
                        plZero.AddVertexAt(4, new ZwPoint2d(p1.X, p1.Y - (3.5 * sf)), 0, 0, 0);
                    }
                    else
                    {
                        // For non-zero levels the arrow is an open three-vertex V with its tip at
                        // p1, opening toward p2.
                        if (p2.Y > p1.Y)
                        {
                            plZero.AddVertexAt(0, new ZwPoint2d(p1.X + (3.5 * sf), p1.Y + (3.5 * sf)), 0, 0, 0);
                            plZero.AddVertexAt(1, new ZwPoint2d(p1.X, p1.Y), 0, 0, 0);
                            plZero.AddVertexAt(2, new ZwPoint2d(p1.X - (3.5 * sf), p1.Y + (3.5 * sf)), 0, 0, 0);
                        }
                        else if (p2.Y < p1.Y)
                        {
                            plZero.AddVertexAt(0, new ZwPoint2d(p1.X + (3.5 * sf), p1.Y - (3.5 * sf)), 0, 0, 0);
                            plZero.AddVertexAt(1, new ZwPoint2d(p1.X, p1.Y), 0, 0, 0);
                            plZero.AddVertexAt(2, new ZwPoint2d(p1.X - (3.5 * sf), p1.Y - (3.5 * sf)), 0, 0, 0);
                        }
                    }
                    plZero.Layer = layername;
                    plZero.ColorIndex = coloroznaczenia;
                    // The transform is applied after the layer and colour are set and before
                    // appending. The ObjectId used for the group exists only after AppendEntity.
                    plZero.TransformBy(mat1);

                    btr.AppendEntity(plZero);
                    aTrans.AddNewlyCreatedDBObject(plZero, true);
                    g.Append(plZero.ObjectId);
                }

                // Shelf length in sf units is the digit count of the rounded displayed value plus
                // 8. For example, p1.Y = 12345 in millimetres gives Round(12.345) = 12, which is 2
                // characters, so the length is 10. Any INSUNITS other than 5 or 6 uses the 1000
                // divisor here, and a minus sign counts as a character.
                double dlugoscPolki = Math.Round(p1.Y / 1000, 0).ToString().Length + 8;
                if (insunits == 5) dlugoscPolki = Math.Round(p1.Y / 100, 0).ToString().Length + 8;
                if (insunits == 6) dlugoscPolki = Math.Round(p1.Y, 0).ToString().Length + 8;

                //Oznaczenie - polilinia odejścia odnośnika
                using (ZwPolyline plZero = new ZwPolyline())
                {
                    // The leader rises or falls 9.5·sf from p1, or from the triangle's flat side
                    // at zero level, and then turns horizontally by the shelf length toward p3's
                    // side.
                    if (p2.Y >= p1.Y && p1.Y >= -0.009 && p1.Y <= 0.009)
                    {
                        plZero.AddVertexAt(0, new ZwPoint2d(p1.X, p1.Y + (3.5 * sf)), 0, 0, 0);         //1 środek strzałki + 3,5 wys.
                        plZero.AddVertexAt(1, new ZwPoint2d(p1.X, p1.Y + (9.5 * sf)), 0, 0, 0);         //2 prosto do góry o 6 wys
                        if (p1.X < p3.X)
                        {
                            plZero.AddVertexAt(2, new ZwPoint2d(p1.X + (dlugoscPolki * sf), p1.Y + (9.5 * sf)), 0, 0, 0);    //3 mała półka
                        }
                        else
                        {
                            plZero.AddVertexAt(2, new ZwPoint2d(p1.X - (dlugoscPolki * sf), p1.Y + (9.5 * sf)), 0, 0, 0);    //3 mała półka
                        }
                    }
                    else if (p2.Y <= p1.Y && p1.Y >= -0.009 && p1.Y <= 0.009)
                    {
                        plZero.AddVertexAt(0, new ZwPoint2d(p1.X, p1.Y - (3.5 * sf)), 0, 0, 0);         //1 środek strzałki - 3,5 wys.
                        plZero.AddVertexAt(1, new ZwPoint2d(p1.X, p1.Y - (9.5 * sf)), 0, 0, 0);
                        if (p1.X < p3.X)
                        {
                            plZero.AddVertexAt(2, new ZwPoint2d(p1.X + (dlugoscPolki * sf), p1.Y - (9.5 * sf)), 0, 0, 0);    //3 mała półka
                        }
                        else
                        {
                            plZero.AddVertexAt(2, new ZwPoint2d(p1.X - (dlugoscPolki * sf), p1.Y - (9.5 * sf)), 0, 0, 0);    //3 mała półka
                        }
                    }
                    else
                    {
                        // For non-zero levels the leader starts at p1 itself, at the tip of the V.
                        if (p2.Y > p1.Y)
                        {
                            plZero.AddVertexAt(0, new ZwPoint2d(p1.X, p1.Y), 0, 0, 0);
                            plZero.AddVertexAt(1, new ZwPoint2d(p1.X, p1.Y + (9.5 * sf)), 0, 0, 0);
                            if (p1.X < p3.X)
                            {
                                plZero.AddVertexAt(2, new ZwPoint2d(p1.X + (dlugoscPolki * sf), p1.Y + (9.5 * sf)), 0, 0, 0);    //3 mała półka
                            }
                            else
                            {
                                plZero.AddVertexAt(2, new ZwPoint2d(p1.X - (dlugoscPolki * sf), p1.Y + (9.5 * sf)), 0, 0, 0);    //3 mała półka
                            }
                        }
                        else if (p2.Y < p1.Y)
                        {
                            plZero.AddVertexAt(0, new ZwPoint2d(p1.X, p1.Y), 0, 0, 0);
                            plZero.AddVertexAt(1, new ZwPoint2d(p1.X, p1.Y - (9.5 * sf)), 0, 0, 0);
                            if (p1.X < p3.X)
                            {
                                plZero.AddVertexAt(2, new ZwPoint2d(p1.X + (dlugoscPolki * sf), p1.Y - (9.5 * sf)), 0, 0, 0);    //3 mała półka
                            }
                            else
                            {
                                plZero.AddVertexAt(2, new ZwPoint2d(p1.X - (dlugoscPolki * sf), p1.Y - (9.5 * sf)), 0, 0, 0);    //3 mała półka
                            }
                        }
                    }
                    plZero.Layer = layername;
                    plZero.ColorIndex = coloroznaczenia;
                    plZero.TransformBy(mat1);

                    btr.AppendEntity(plZero);
                    aTrans.AddNewlyCreatedDBObject(plZero, true);
                    g.Append(plZero.ObjectId);
                }

                // Tekst poziomu
                if (p1.Y >= -0.009 && p1.Y <= 0.009 && p2.Y > p1.Y)
                {
                    using (ZwDBText acDbText = new ZwDBText())
                    {
                        if (kropka.IsChecked == true)
                        {
                            // The checkbox decides the separator: checked turns commas into dots,
                            // unchecked turns dots into commas.
                            acDbText.TextString = textBox.Text.Replace(",", ".");
                        }
                        else
                        {
                            acDbText.TextString = textBox.Text.Replace(".", ",");
                        }

                        if (p1.X < p3.X)
                        {
                            acDbText.HorizontalMode = TextHorizontalMode.TextLeft;
                            acDbText.VerticalMode = TextVerticalMode.TextBottom;
                            acDbText.AlignmentPoint = new ZwPoint3d(p1.X + (1 * sf), p1.Y + (5 * sf), p1.Z);
                        }
                        else
                        {
                            acDbText.HorizontalMode = TextHorizontalMode.TextRight;
                            acDbText.VerticalMode = TextVerticalMode.TextBottom;
                            acDbText.AlignmentPoint = new ZwPoint3d(p1.X - (1 * sf), p1.Y + (5 * sf), p1.Z);
                        }
                        // Dodaj_styl_PI_DIMENSIONTEXT opens and commits its own transaction nested
                        // inside this one, creating the style only if it is missing.
                        acDbText.TextStyleId = Dodaj_styl_PI_DIMENSIONTEXT();
                        acDbText.WidthFactor = 0.65;
                        acDbText.Height = sf * 2.5;
                        acDbText.Layer = layername;
                        // Texts always use ACI 2, whatever colour was chosen for the marker.
                        acDbText.ColorIndex = 2;
                        acDbText.TransformBy(mat1);

                        btr.AppendEntity(acDbText);
                        aTrans.AddNewlyCreatedDBObject(acDbText, true);
                        g.Append(acDbText.ObjectId);
                    }
                }


                //Dodatkowy odnośnik
                using (ZwDBText acDbText = new ZwDBText())
                {
                    // The displayed value is p1.Y converted to metres: divided by 1000 for
                    // INSUNITS 4 and by 100 for 5, otherwise unchanged. For example, 12345 mm
                    // becomes 12.345.
                    var wartosc = p1.Y;
                    if (insunits == 4) wartosc = wartosc / 1000;
                    if (insunits == 5) wartosc = wartosc / 100;

                    // Within ±0.001 the text is prefixed with "%%p", the plus-minus control code,
                    // for example "%%p0,000". Above that a "+" is added. Negative values get their
                    // minus sign from the formatting. pl-PL formatting yields a comma and en-US a
                    // dot, always with three decimals.
                    if (p1.Y >= -0.001 && p1.Y <= 0.001)
                        if (kropka.IsChecked != true)
                        {
                            acDbText.TextString = "%%p" + wartosc.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));
                        }
                        else
                        {
                            acDbText.TextString = "%%p" + wartosc.ToString("0.000", CultureInfo.GetCultureInfo("en-US"));
                        }
                    else if (p1.Y > 0.001)
                    {
                        if (kropka.IsChecked != true)
                        {
                            acDbText.TextString = "+" + wartosc.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));
                        }
                        else
                        {
                            acDbText.TextString = "+" + wartosc.ToString("0.000", CultureInfo.GetCultureInfo("en-US"));
                        }
                    }
                    else
                    {
                        if (kropka.IsChecked != true)
                        {
                            acDbText.TextString = wartosc.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));
                        }
                        else
                        {
                            acDbText.TextString = wartosc.ToString("0.000", CultureInfo.GetCultureInfo("en-US"));
                        }
                    }

                    // When pointing up, the value sits bottom-aligned 10·sf above p1, above the
                    // shelf at 9.5·sf. When pointing down, it is top-aligned 10.5·sf below p1,
                    // under the shelf. Left or right alignment at p1.X makes the text run along
                    // the shelf toward p3.
                    if (p2.Y > p1.Y)
                    {
                        if (p1.X < p3.X)
                        {
                            acDbText.HorizontalMode = TextHorizontalMode.TextLeft;
                            acDbText.VerticalMode = TextVerticalMode.TextBottom;
                        }
                        else
                        {
                            acDbText.HorizontalMode = TextHorizontalMode.TextRight;
                            acDbText.VerticalMode = TextVerticalMode.TextBottom;
                        }
                        acDbText.AlignmentPoint = new ZwPoint3d(p1.X, p1.Y + (10 * sf), p1.Z);
                    }
                    else
                    {
                        if (p1.X < p3.X)
                        {
                            acDbText.HorizontalMode = TextHorizontalMode.TextLeft;
                            acDbText.VerticalMode = TextVerticalMode.TextTop;
                        }
                        else
                        {
                            acDbText.HorizontalMode = TextHorizontalMode.TextRight;
                            acDbText.VerticalMode = TextVerticalMode.TextTop;
                        }
                        acDbText.AlignmentPoint = new ZwPoint3d(p1.X, p1.Y - (10.5 * sf), p1.Z);
                    }
                    acDbText.TextStyleId = Dodaj_styl_PI_DIMENSIONTEXT();
                    acDbText.WidthFactor = 0.65;
                    acDbText.Height = sf * 2.5;
                    acDbText.Layer = layername;
                    acDbText.ColorIndex = 2;
                    acDbText.TransformBy(mat1);

                    btr.AppendEntity(acDbText);
                    aTrans.AddNewlyCreatedDBObject(acDbText, true);
                    g.Append(acDbText.ObjectId);
                }

                //Kreska wypełnienie
                if (p1.Y >= -0.009 && p1.Y <= 0.009)
                {
                    using (ZwPolyline plZero = new ZwPolyline())
                    {
                        if (p1.Y < p2.Y)
                        {
                            plZero.AddVertexAt(0, new ZwPoint2d(p1.X, p1.Y), 0, 0, 0);
                            plZero.AddVertexAt(1, new ZwPoint2d(p1.X, p1.Y + (3.5 * sf)), 0, 0, 0);
                            plZero.AddVertexAt(2, new ZwPoint2d(p1.X + (3.5 * sf), p1.Y + (3.5 * sf)), 0, 0, 0);
                            plZero.Closed = true;
                        }
                        else
                        {
                            plZero.AddVertexAt(0, new ZwPoint2d(p1.X, p1.Y), 0, 0, 0);
                            plZero.AddVertexAt(1, new ZwPoint2d(p1.X, p1.Y - (3.5 * sf)), 0, 0, 0);
                            plZero.AddVertexAt(2, new ZwPoint2d(p1.X + (3.5 * sf), p1.Y - (3.5 * sf)), 0, 0, 0);
                            plZero.Closed = true;
                        }
                        plZero.ColorIndex = coloroznaczenia;
                        plZero.TransformBy(mat1);

                        btr.AppendEntity(plZero);
                        aTrans.AddNewlyCreatedDBObject(plZero, true);

                        ObjectIdCollection acObjIdColl = new ObjectIdCollection();
                        acObjIdColl.Add(plZero.ObjectId);

                        using (ZwSoft.ZwCAD.DatabaseServices.Hatch acHatch = new ZwSoft.ZwCAD.DatabaseServices.Hatch())
                        {
                            // The hatch is appended to the block and the transaction before its
                            // pattern and loop are set, so it is already a database object when
                            // the boundary is attached.
                            btr.AppendEntity(acHatch);
                            aTrans.AddNewlyCreatedDBObject(acHatch, true);
                            g.Append(acHatch.ObjectId);
                            acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                            acHatch.Associative = (true);
                            acHatch.AppendLoop(
                            HatchLoopTypes.Outermost,
                            acObjIdColl);
                            acHatch.EvaluateHatch(true);
                            acHatch.Layer = layername;
                            acHatch.ColorIndex = coloroznaczenia;
                        }
                        // The temporary boundary is erased after the hatch is evaluated and was
                        // never added to the group, so only the hatch remains as the fill.
                        plZero.Erase(true);
                    }
                }
                // The group is registered only after all its members exist in the database.
                aTrans.AddNewlyCreatedDBObject(g, true);

                aTrans.Commit();
            }
            // Restores the snap mode saved before the first pick once the marker is committed.
            ZwApp.SetSystemVariable("Osmode", os);
        }

        /// <summary>
        /// Returns the ObjectId of the text style, creating it first with simplex.shx and an X
        /// scale of 0.65 when the table lacks it. The table is opened for read and upgraded only
        /// when a record must be added. The id is read back from the table by name in both
        /// branches.
        /// </summary>
        public ZwObjectId Dodaj_styl_PI_DIMENSIONTEXT()
        //Sprawdza czy istnieje styl o nazwie "PI_DIMENSIONTEXT" i w przeciwnym razie go tworzy
        {
            ZwDocument aDoc = ZwApp.DocumentManager.MdiActiveDocument;
            ZwDatabase aCurDb = aDoc.Database;
            string Nazwastylu = "PI_DIMENSIONTEXT";
            using (ZwTransaction aTrans = aCurDb.TransactionManager.StartTransaction())
            {
                ZwObjectId theid;
                TextStyleTable tst = (TextStyleTable)aTrans.GetObject(
                                       aCurDb.TextStyleTableId, OpenMode.ForRead);
                if (tst.Has(Nazwastylu) == false)
                {

                    tst.UpgradeOpen(); // It will be written to, so upgrade
                    TextStyleTableRecord tstr = new TextStyleTableRecord();
                    tstr.Name = Nazwastylu;
                    tstr.FileName = "simplex.shx";
                    tstr.XScale = 0.65;
                    tst.Add(tstr);
                    aTrans.AddNewlyCreatedDBObject(tstr, true);
                    theid = tst[Nazwastylu];
                }
                else
                {
                    theid = tst[Nazwastylu];
                }
                aTrans.Commit();
                return theid;
            }
        }

        //Czy w Modelu
        public static bool czymodel()
        {
            ZwDocument aDoc = ZwApp.DocumentManager.MdiActiveDocument;
            Database aCurDb = aDoc.Database;

            if (aCurDb.TileMode)
                return true;
            else
                return false;
        }

        //Czy w przestrzeni papieru 
        public static bool IsInLayoutPaper()
        {
            ZwDocument aDoc = ZwApp.DocumentManager.MdiActiveDocument;
            Database aCurDb = aDoc.Database;
            Editor aEd = aDoc.Editor;

            if (aCurDb.TileMode == true)
            {
                return false; // Means you are inside the Model tab
            }
            else
            {
                if (aCurDb.PaperSpaceVportId == ObjectId.Null)
                    return false;
                else if (aEd.CurrentViewportObjectId == ObjectId.Null)
                    return false;
                else if (aEd.CurrentViewportObjectId == aCurDb.PaperSpaceVportId)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Ensures the marker layer exists, creating it plottable with ACI colour 5 when missing.
        /// An existing layer is left unchanged. The transaction is committed in both cases.
        /// </summary>
        public void wstawwarstwy()
        {
            ZwDocument aDoc = ZwApp.DocumentManager.MdiActiveDocument;
            Database aCurDb = aDoc.Database;

            using (ZwTransaction trans = aCurDb.TransactionManager.StartTransaction())
            {
                //Dodanie warstwy
                ZwLayerTable layerTable = (ZwLayerTable)trans.GetObject(aCurDb.LayerTableId, OpenMode.ForRead);

                // Check the layer name
                if (!layerTable.Has(layername))
                {
                    ZwLayerTableRecord newLayer = new ZwLayerTableRecord();

                    newLayer.Name = layername;
                    newLayer.IsPlottable = true;
                    newLayer.Color = ZwCADColor.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 5);

                    // Add the new layer to the Layer table
                    layerTable.UpgradeOpen();
                    // Add must follow UpgradeOpen, because the table was opened for read.
                    ZwObjectId LayerId = layerTable.Add(newLayer);
                    trans.AddNewlyCreatedDBObject(newLayer, true);
                }
                trans.Commit();
            }
        }

        /// <summary>
        /// Opens the ZwCAD colour dialog. On OK it stores the chosen colour's index for drawing and
        /// paints the swatch from the colour's RGB value.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            ZwSoft.ZwCAD.Windows.ColorDialog colorpicker = new ZwSoft.ZwCAD.Windows.ColorDialog();
            WinForms.DialogResult result = colorpicker.ShowDialog();
            if (result == WinForms.DialogResult.OK)
            {
                ZwSoft.ZwCAD.Colors.Color color;
                color = colorpicker.Color;
                coloroznaczenia = color.ColorIndex;

                Byte red = color.ColorValue.R;
                Byte green = color.ColorValue.G;
                Byte blue = color.ColorValue.B;

                gridcolor.Background =
                    new SolidColorBrush(
                    System.Windows.Media.Color.FromRgb(
                    red,
                    green,
                    blue));

            }
        }

        /// <summary>
        /// Returns focus to the level text with everything selected after the separator checkbox is
        /// ticked, so the value can be retyped at once.
        /// </summary>
        private void kropka_Checked(object sender, RoutedEventArgs e)
        {
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }
    }

}
