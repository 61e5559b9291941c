/*
 * Provides the dialog content for labelling a drawing axis: it proposes the next label from the
 * settings, lets the user step that label up or down and pick an index color, and shows that color
 * in a swatch. On confirmation it saves both values to the settings, ensures the label layer
 * exists, closes its window and asks for one line in the drawing. For that line it adds, in one
 * transaction, a text and a circle beyond each end, sized by DIMSCALE and collected into an
 * anonymous group. The text style and layer are created on demand by helper methods, and a layout
 * check decides between paper space and model space. The chosen color index is kept in a field
 * between the color dialog and the drawing step.
 */
using System;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.EditorInput;
using System.IO;
using System.Text;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using GraphicsUnit = System.Drawing.GraphicsUnit;
using System.Drawing;
using PixelFormat = System.Windows.Media.PixelFormat;
using Application = System.Windows.Application;

namespace opisz_osie_zw
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>

    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Reprezentuje wybrany przez użytkownika kolor oznaczenia przekroju, jako jego indeks numeryczny.
        /// </summary>
        private short coloroznaczenia;

        /// <summary>
        /// Name of the layer that wstawwarstwy creates when it is absent, and that every text and
        /// circle drawn by Rysuj_opis_osi is placed on.
        /// </summary>
        private string layername = "PI_OPIS_OSI";

        public UserControl1()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Konwertuje obrazek typu System.Drawing.Bitmap na obrazek typu BitmapImage
        /// </summary>
        public BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            // The bitmap is encoded as PNG into memory; OnLoad caching makes BitmapImage read the
            // whole stream during EndInit, so the image stays usable without the stream being read
            // again later.
            MemoryStream ms = new MemoryStream();
            bm.Save(ms, ImageFormat.Png);
            // Rewinds to the start, because Save leaves the position at the end and the decoder
            // would otherwise find nothing to read.
            ms.Position = 0;
            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            bi.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bi.EndInit();
            return bi;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Builds the path of pi_icon32x32.ico in the folder that holds this assembly; the
            // window icon is replaced only when that file exists, otherwise the default icon
            // stays.
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            string path = new Uri(codeBase).LocalPath;
            string folderpath = Path.GetDirectoryName(path) + @"\pi_icon32x32.ico";
            var uriSource = new Uri(folderpath, UriKind.RelativeOrAbsolute);


            if (File.Exists(folderpath)) Window.GetWindow(this).Icon = BitmapFrame.Create(uriSource);

            // The embedded PNG is converted so it can be shown in the WPF image element.
            System.Drawing.Bitmap pi_icon_png = Resource1.pi_icon_png;
            image.Source = Konwersja_bitmap_bitmapimage_png(pi_icon_png);
            // Proposes the label after the stored one: only the last character's ASCII code is
            // raised by one and the others are copied, so "A" (65) becomes "B" (66) and "A1"
            // becomes "A2"; an empty setting gives an empty text because neither loop runs.
            string letter = Settings1.Default.Litera; // pobranie wartości od użytkownika
            Byte[] letterByte = Encoding.ASCII.GetBytes(letter); //zamienia tekst na tablicę cyfr, z których same możemy zrobić nową literę o kodzie alfabetu ASCII bezpośrednio po tej wybranej

            var output = new string[letterByte.Length];
            for (int i = 0; i < letterByte.Length; i++)
            {
                if (i == letterByte.Length - 1)
                {
                    output[i] = Convert.ToChar(letterByte[letterByte.Length - 1] + 1).ToString();
                }
                else
                {
                    output[i] = Convert.ToChar(letterByte[i]).ToString();
                }
            }
            string wynik;
            wynik = "";
            for (int i = 0; i < letterByte.Length; i++)
            {
                wynik += output[i];
            }
            textBox.Text = wynik;


            // The Line is never added to a database; it only converts the stored index color into
            // its RGB value for the preview swatch.
            coloroznaczenia = Settings1.Default.Kolor; //demonstracja pobrania koloru z ustawień

            Line panel_koloru = new Line();
            panel_koloru.ColorIndex = coloroznaczenia;
            ZwSoft.ZwCAD.Colors.Color color = panel_koloru.Color;
            byte _R_kolor = color.ColorValue.R;
            byte _G_kolor = color.ColorValue.G;
            byte _B_kolor = color.ColorValue.B;
            gridcolor.Background = new SolidColorBrush(Color.FromRgb(_R_kolor, _G_kolor, _B_kolor));


            // Selecting the whole text lets the user overwrite the proposed label by simply
            // typing.
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {


        }

        /// <summary>
        /// Applies the same step-up rule as UserControl_Loaded to the current text, so "C" becomes
        /// "D", and repeated clicks keep advancing the last character.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            {
                string letter = textBox.Text; // pobranie wartości od użytkownika
                Byte[] letterByte = Encoding.ASCII.GetBytes(letter); //zamienia tekst na tablicę cyfr, z których same możemy zrobić nową literę o kodzie alfabetu ASCII bezpośrednio po tej wybranej

                var output = new string[letterByte.Length];
                for (int i = 0; i < letterByte.Length; i++)
                {
                    if (i == letterByte.Length - 1)
                    {
                        output[i] = Convert.ToChar(letterByte[letterByte.Length - 1] + 1).ToString();
                    }
                    else
                    {
                        output[i] = Convert.ToChar(letterByte[i]).ToString();
                    }
                }
                string wynik;
                wynik = "";
                for (int i = 0; i < letterByte.Length; i++)
                {
                    wynik += output[i];
                }
                textBox.Text = wynik;
                textBox.Focus();
                textBox.SelectionStart = 0;
                textBox.SelectionLength = textBox.Text.Length;
            }
        }

        /// <summary>
        /// Mirrors button2_Click but lowers the last character's ASCII code by one, so "B" (66)
        /// becomes "A" (65); earlier characters are kept unchanged.
        /// </summary>
        private void button2_Copy_Click(object sender, RoutedEventArgs e)
        {
            {
                string letter = textBox.Text; // pobranie wartości od użytkownika
                Byte[] letterByte = Encoding.ASCII.GetBytes(letter); //zamienia tekst na tablicę cyfr, z których same możemy zrobić nową literę o kodzie alfabetu ASCII bezpośrednio przed tą wybraną

                var output = new string[letterByte.Length];
                for (int i = 0; i < letterByte.Length; i++)
                {
                    if (i == letterByte.Length - 1)
                    {
                        output[i] = Convert.ToChar(letterByte[letterByte.Length - 1] - 1).ToString();
                    }
                    else
                    {
                        output[i] = Convert.ToChar(letterByte[i]).ToString();
                    }
                }
                string wynik;
                wynik = "";
                for (int i = 0; i < letterByte.Length; i++)
                {
                    wynik += output[i];
                }
                textBox.Text = wynik;
                textBox.Focus();
                textBox.SelectionStart = 0;
                textBox.SelectionLength = textBox.Text.Length;
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            {
                // Display the dialog and retrieve the result
                ZwSoft.ZwCAD.Windows.ColorDialog colorDialog = new ZwSoft.ZwCAD.Windows.ColorDialog();
                // Only an OK result changes coloroznaczenia and the swatch; cancelling the dialog
                // keeps the previous color.
                System.Windows.Forms.DialogResult res = colorDialog.ShowDialog();

                // Process on if the users confirms (selects OK)
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    ZwSoft.ZwCAD.Colors.Color colorSelectedByUser = colorDialog.Color;
                    // The index is stored rather than the RGB value because the circles are
                    // colored by ColorIndex; the RGB components only feed the swatch.
                    coloroznaczenia = colorSelectedByUser.ColorIndex;
                    byte _R_kolor = colorSelectedByUser.ColorValue.R;
                    byte _G_kolor = colorSelectedByUser.ColorValue.G;
                    byte _B_kolor = colorSelectedByUser.ColorValue.B;
                    gridcolor.Background = new SolidColorBrush(Color.FromRgb(_R_kolor, _G_kolor, _B_kolor));
                }
            }
        }


        // ----------------------- button zamknij okno, zapisz kolor, rozpocznij -----------------------
        private void button_Click(object sender, RoutedEventArgs e)

        {
            // Labels longer than three characters are rejected and the window stays open so the
            // user can shorten them.
            if (textBox.Text.Length > 3)
            {
                System.Windows.MessageBox.Show("Przekroczenie limitu wynoszącego 3 znaki. Zmniejsz ilość znaków", "PI-INFO");
                return;
            }
            else
            {
                // The layer has to exist before Rysuj_opis_osi assigns it to the new entities.
                wstawwarstwy();
                // Storing the color and label here lets the next UserControl_Loaded start from
                // them, where the label is advanced by one.
                Settings1.Default.Kolor = coloroznaczenia;
                Settings1.Default.Litera = textBox.Text;
                // The modal window is closed before the selection prompt so the user can pick in
                // the drawing. Rysuj_opis_osi still reads textBox.Text from this control
                // afterwards.
                Window.GetWindow(this).Close();
                Rysuj_opis_osi();
            }
        }

        /// <summary>
        /// Prompts for one line and draws a labelled bubble beyond each of its ends, using the
        /// label in textBox, the color in coloroznaczenia and sizes scaled by DIMSCALE.
        /// </summary>
        public void Rysuj_opis_osi()
        {



            // Get the current document and database
            ZwSoft.ZwCAD.ApplicationServices.Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;
            PromptSelectionOptions opt = new PromptSelectionOptions();
            PromptSelectionResult psr = acDoc.Editor.SelectImplied();
            // Paper space is used only when TILEMODE is off and the paper-space viewport itself is
            // active; from inside a model viewport on a layout the entities go to model space.
            Boolean JestModel = czymodel();
            Boolean JestPaper = IsInLayoutPaper();



            int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            // Request for objects to be selected in the drawing area



            opt.MessageForAdding = "\nWskaż oś do opisania: ";
            // SingleOnly ends the prompt after one pick; only Cancel returns early, and any other
            // non-OK status simply skips the drawing block below.
            opt.SingleOnly = true;
            psr = acDoc.Editor.GetSelection(opt);

            if (psr.Status == PromptStatus.Cancel) return;

            // ucsMatrix maps world coordinates into the current UCS; transforming the world X unit
            // vector through it gives the UCS X direction, whose 2D angle becomes the text
            // rotation so labels read horizontally in the UCS.
            Matrix3d UCS = ed.CurrentUserCoordinateSystem;
            var xform = UCS.CoordinateSystem3d;
            var ucsMatrix = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, xform.Origin, xform.Xaxis, xform.Yaxis, xform.Zaxis);


            // DIMSCALE multiplies every size and offset below; in paper space it is replaced by 1
            // so the labels keep their plotted size.
            double dimentionsscale = Convert.ToDouble(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));


            if (psr.Status == PromptStatus.OK)
            {
                using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
                {
                    BlockTable bt = tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // Both flags are evaluated with the non-short-circuit & operator, which gives
                    // the same result here because they are plain booleans.
                    if (JestModel == false & JestPaper == true)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                        dimentionsscale = 1;
                    }

                    else
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }


                    // The group is stored under "*", which makes it anonymous, and it collects the
                    // two texts and two circles so they are selected and moved together.
                    DBDictionary gd = (DBDictionary)tr.GetObject(acCurDb.GroupDictionaryId, OpenMode.ForWrite);
                    // Now create a group, and add it to that dictionary:
                    Group grp = new Group();
                    gd.SetAt("*", grp);
                    tr.AddNewlyCreatedDBObject(grp, true);

                    SelectionSet acSSet = psr.Value;
                    foreach (ObjectId acObjId in acSSet.GetObjectIds())
                    {
                        Entity entin = tr.GetObject(acObjId, OpenMode.ForWrite) as Entity;
                        var rodzajentitysta = entin.ToString();

                        // The entity type is checked through its ToString result; any other type
                        // shows a message and stops the loop, while the transaction below is still
                        // committed.
                        if (rodzajentitysta == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            var currentLine = entin as Line;

                            Point3d p1 = currentLine.StartPoint;
                            Point3d p2 = currentLine.EndPoint;
                            var pointA = new Point3d(0, 0, 0);
                            var pointB = new Point3d(1, 0, 0);
                            Vector3d moved = pointB.TransformBy(ucsMatrix) -
                                             pointA.TransformBy(ucsMatrix);
                            Vector2d ucsXAxis2d = new Vector2d(moved.X, moved.Y);


                            // Unit direction from start to end, used to push the bubbles outward
                            // along the line on both sides.
                            Vector3d lineVector = p2 - p1;
                            Vector3d lineUnitVector = lineVector * 1.0d / lineVector.Length;


                            // Create a Text descriptionLabel
                            using (DBText acText1 = new DBText())
                            {

                                acText1.TextString = textBox.Text;
                                acText1.HorizontalMode = TextHorizontalMode.TextCenter;
                                acText1.VerticalMode = TextVerticalMode.TextVerticalMid;
                                // The text center lies 5.5 × scale before the start point, the
                                // same as the circle center, so the label sits centered inside its
                                // bubble. Example: DIMSCALE 10 and a line from (0,0) to (0,100)
                                // give unit vector (0,1), center (0,-55), radius 55 and text
                                // height 70.
                                acText1.AlignmentPoint = p1 - lineUnitVector * 5.5 * dimentionsscale;
                                acText1.Height = dimentionsscale * 7;
                                acText1.Layer = layername;
                                // Text color is fixed to index 3, while only the circles take the
                                // user's chosen color.
                                acText1.ColorIndex = 3;
                                acText1.Rotation = ucsXAxis2d.Angle;
                                // The style is looked up for each text; the helper creates it on
                                // first use.
                                acText1.TextStyleId = Dodaj_styl_PI_TYTUL();
                                acText1.WidthFactor = 0.8;



                                btr.AppendEntity(acText1);
                                tr.AddNewlyCreatedDBObject(acText1, true);
                                // The group can only take the entity after it has been appended
                                // and registered, because only then does it have a valid ObjectId.
                                grp.Append(acText1.ObjectId);
                            }


                            // Create a Text descriptionLabel
                            using (DBText acText1 = new DBText())
                            {

                                acText1.TextString = textBox.Text;
                                acText1.HorizontalMode = TextHorizontalMode.TextCenter;
                                acText1.VerticalMode = TextVerticalMode.TextVerticalMid;
                                // The second label sits beyond the end point, pushed outward along
                                // the same direction by the same distance.
                                acText1.AlignmentPoint = p2 + lineUnitVector * 5.5 * dimentionsscale;
                                acText1.Height = dimentionsscale * 7;
                                acText1.Layer = layername;
                                acText1.ColorIndex = 3;
                                acText1.Rotation = ucsXAxis2d.Angle;
                                acText1.TextStyleId = Dodaj_styl_PI_TYTUL();
                                acText1.WidthFactor = 0.8;

                                btr.AppendEntity(acText1);
                                tr.AddNewlyCreatedDBObject(acText1, true);
                                grp.Append(acText1.ObjectId);
                            }

                            using (Circle acCir = new Circle())
                            {
                                acCir.Center = p1 - lineUnitVector * 5.5 * dimentionsscale;
                                // A radius equal to the center offset makes the circle pass
                                // exactly through the line's end point, so the bubble touches the
                                // axis.
                                acCir.Radius = 5.5 * dimentionsscale;
                                acCir.Layer = layername;
                                acCir.ColorIndex = coloroznaczenia;
                                btr.AppendEntity(acCir);
                                tr.AddNewlyCreatedDBObject(acCir, true);
                                grp.Append(acCir.ObjectId);
                            }
                            using (Circle acCir = new Circle())
                            {
                                acCir.Center = p2 + lineUnitVector * 5.5 * dimentionsscale;
                                acCir.Radius = 5.5 * dimentionsscale;
                                acCir.Layer = layername;
                                acCir.ColorIndex = coloroznaczenia;
                                btr.AppendEntity(acCir);
                                tr.AddNewlyCreatedDBObject(acCir, true);
                                grp.Append(acCir.ObjectId);
                            }


                        }
                        else
                        {
                            MessageBox.Show("Obiekt musi być linią!");
                            break;
                        }

                    }

                    // Commit makes the group and all appended entities permanent; leaving the
                    // using block without it would discard them.
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Returns the id of the PI_TYTUL text style, creating it with arial.ttf and a width factor
        /// of 0.8 when the table lacks it. It opens its own transaction, which runs nested inside
        /// the caller's open transaction when invoked from Rysuj_opis_osi, and commits it before
        /// returning the id.
        /// </summary>
        public ObjectId Dodaj_styl_PI_TYTUL()

        {
            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            string nazwastylu = "PI_TYTUL";
            ObjectId paramstylid;


            Transaction tr = db.TransactionManager.StartTransaction();
            using (tr)
            {
                TextStyleTable tst = (TextStyleTable)tr.GetObject(db.TextStyleTableId, OpenMode.ForRead);
                if (tst.Has(nazwastylu) == false)
                {
                    // The table is opened read-only and upgraded only when a record must actually
                    // be added.
                    tst.UpgradeOpen();
                    TextStyleTableRecord ptstr = new TextStyleTableRecord();
                    ptstr.Name = nazwastylu;
                    ptstr.FileName = "arial.ttf";
                    ptstr.XScale = 0.8;
                    tst.Add(ptstr);
                    tr.AddNewlyCreatedDBObject(ptstr, true);
                    paramstylid = tst[nazwastylu];

                }
                else
                {
                    paramstylid = tst[nazwastylu];
                }

                tr.Commit();
            }

            return paramstylid;
        }

        /// <summary>
        /// Ensures the layer named by layername exists, creating it as plottable with color index
        /// 5; an existing layer is left unchanged, including its color.
        /// </summary>
        public void wstawwarstwy()
        {


            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            Transaction tr = db.TransactionManager.StartTransaction();
            using (tr)
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                if (lt.Has(layername) == false)
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = layername;
                    ltr.IsPlottable = true;
                    ltr.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 5);

                    lt.UpgradeOpen();
                    ObjectId ltId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Sprawdza czy aktywny rysunek jest w przestrzeni modelu
        /// </summary>
        public static bool czymodel()
        {
            // TileMode is true while the Model tab is active.
            if (ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TileMode) return true;
            else return false;
        }

        /// <summary>
        /// Returns true only on a layout tab while the user works in the paper itself rather than
        /// inside a floating model viewport.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            // Get the current document and database
            ZwSoft.ZwCAD.ApplicationServices.Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = acDoc.Database;
            Editor ed = acDoc.Editor;

            if (db.TileMode)
                return false;
            if (db.PaperSpaceVportId == ObjectId.Null)
                return false;
            if (ed.CurrentViewportObjectId == ObjectId.Null)
                return false; //shouldn't happen outside Model Tab, but check anyway
            // An active viewport equal to the paper-space viewport means paper space is current;
            // any other viewport id means a model viewport is active.
            if (ed.CurrentViewportObjectId == db.PaperSpaceVportId)
                return true;

            return false;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Passes a fixed string to Process.Start, leaving the shell to open it with its
            // default handler.
            System.Diagnostics.Process.Start("www.tools.example");
        }
    }
}
