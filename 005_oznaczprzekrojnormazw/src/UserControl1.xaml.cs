/*
 * Draws a section marking into the active ZwCAD drawing from a WPF panel. The panel collects a
 * letter, a colour, a straight or broken variant and an optional chain line. On load it restores
 * the previous choices from Settings1 and proposes the next letter; two buttons step the last
 * character of the letter up or down. The draw button checks the letter length, makes sure the
 * layer exists, writes the choices back into Settings1, closes the host window and runs the
 * straight or broken routine. Both routines prompt for points in the editor, build lines and texts
 * in UCS coordinates, move them to world coordinates and collect them in one new group inside one
 * transaction.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Windows;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.Runtime;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;



namespace oznacz_przekroj_norma_zw
{
    /// <summary>
    /// Logika interakcji dla klasy UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// ACI colour index used for arrows and stubs. It stays 0 until UserControl_Loaded copies
        /// Settings1.Default.Kolor into it, button1_Click replaces it when the user picks a colour,
        /// and button_Click writes it back to the settings.
        /// </summary>
        private short coloroznaczenia;
        /// <summary>
        /// Layer given to every entity the drawing routines create. wstawwarstwy adds it to the
        /// drawing when it is missing, so it has to run before either routine.
        /// </summary>
        private string layername = "PI_OZNACZPRZEKROJ";

        /// <summary>
        /// Only builds the XAML tree. The saved settings are applied later in UserControl_Loaded,
        /// once the control sits inside a window.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
        }
        //konwersja bitmapy czyli grafiki rastrowej na obiekt klasy BitmapImage
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            // Encodes the GDI+ bitmap as PNG into memory so that WPF can decode it as a
            // BitmapImage.
            MemoryStream memoryStream = new MemoryStream();
            bm.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
            // Save leaves the stream position at the end. Rewinding to 0 lets the BitmapImage read
            // the PNG from its first byte instead of finding no data.
            memoryStream.Position = 0;

            var wynik = new System.Windows.Media.Imaging.BitmapImage();
            wynik.BeginInit();
            wynik.StreamSource = memoryStream;
            // OnLoad makes EndInit decode the whole image at once, so the returned image does not
            // depend on reading the stream later.
            wynik.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            wynik.EndInit();

            return wynik;
        }

        /// <summary>
        /// Runs once the control is placed in its window. It sets the window icon and the header
        /// image, restores the saved radio button, checkbox, letter and colour, and selects the
        /// letter so that typing replaces it. It calls Window.GetWindow(this), so the control must
        /// be hosted in a window.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {  //wlasciwe wczytanie ikony okna 
            // CodeBase is a file URI. LocalPath turns it into a path so that the icon is looked
            // up next to the plugin DLL.
            var assembly = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            // The icon file name is joined to the DLL folder. When the file is absent, the window
            // keeps its default icon.
            var path = System.IO.Path.GetDirectoryName(assembly) + @"\pi_icon32x32.ico";
            Uri iconUri = new Uri(path, UriKind.RelativeOrAbsolute);
            if (File.Exists(path)) System.Windows.Window.GetWindow(this).Icon = System.Windows.Media.Imaging.BitmapFrame.Create(iconUri);

            // An embedded resource bitmap becomes the panel image through
            // Konwersja_bitmap_bitmapimage_png.
            System.Drawing.Bitmap bitmap = Resource1.pi_icon_png;
            image.Source = Konwersja_bitmap_bitmapimage_png(bitmap);


            //odczytanie ustawien/wyboru uzytkownika
            if (Settings1.Default.Prosty)
            {
                radio_prosty.IsChecked = true;
            }
            else
            {
                radio_lamany.IsChecked = true;
            }

            // Only the checked state is restored here. When the saved value is false, the checkbox
            // keeps whatever state its markup gives it.
            if (Settings1.Default.Linia)
            {
                linia_przekroju.IsChecked = true;
            }


            //wczytywanie wartosci ostatniej uzywanej litery
            string liter = Settings1.Default.Litera;

            // The saved letter is proposed one step further. Each character is taken as an ASCII
            // byte, all but the last are copied, and the last byte is raised by one: saved "A"
            // shows as "B", "A1" as "A2", "Z" as "[". Characters outside ASCII become '?' through
            // Encoding.ASCII before the step. An empty saved value leaves the box empty.
            byte[] tempString = System.Text.Encoding.ASCII.GetBytes(liter);
            string[] znak = new string[tempString.Length];
            for (int i = 0; i < tempString.Length; i++)
            {
                if (i == (tempString.Length - 1))
                {
                    znak[i] = Convert.ToChar(tempString[tempString.Length - 1] + 1).ToString();
                }
                else
                {
                    znak[i] = Convert.ToChar(tempString[i]).ToString();
                }
            }
            // Joins the single-character pieces back into one string in their original order.
            string tekst2 = "";
            for (int i = 0; i < tempString.Length; i++)
            {
                tekst2 += znak[i];
            }
            textBox.Text = tekst2;

            //wczytywanie koloru ostatniego uzywanego do oznaczen
            coloroznaczenia = Settings1.Default.Kolor;

            // A temporary Line serves only to turn the ACI index into RGB. Setting ColorIndex and
            // reading Color.ColorValue gives the palette colour used as the swatch background.
            Line l1 = new Line();
            l1.ColorIndex = coloroznaczenia;
            Color c1 = l1.Color;
            byte R = c1.ColorValue.R;
            byte G = c1.ColorValue.G;
            byte B = c1.ColorValue.B;
            gridcolor.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(R, G, B));


            // Focus plus a full selection lets the user type a new letter straight over the
            // proposed one.
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        


        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {

        }




        /// <summary>
        /// Steps the last character of the current letter one code forward, using the same ASCII
        /// byte routine as UserControl_Loaded: "C" becomes "D", and "B2" becomes "B3". Other
        /// characters are kept and an empty box stays empty. The text is then selected again so it
        /// can be overtyped.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            string liter = textBox.Text;

            byte[] tempString = System.Text.Encoding.ASCII.GetBytes(liter);
            string[] znak = new string[tempString.Length];
            for (int i = 0; i < tempString.Length; i++)
            {
                if (i == (tempString.Length - 1))
                {
                    znak[i] = Convert.ToChar(tempString[tempString.Length - 1] + 1).ToString();
                }
                else
                {
                    znak[i] = Convert.ToChar(tempString[i]).ToString();
                }
            }
            string tekst2 = "";
            for (int i = 0; i < tempString.Length; i++)
            {
                tekst2 += znak[i];
            }
            // The stepped text replaces the box content. The next click steps from this new value,
            // so two clicks turn "A" into "C".
            textBox.Text = tekst2;
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }



        /// <summary>
        /// Mirror of button2_Click that steps the last character one code back: "D" becomes "C",
        /// and "B3" becomes "B2".
        /// </summary>
        private void button2_Copy_Click(object sender, RoutedEventArgs e)
        {
            string liter = textBox.Text;

            byte[] tempString = System.Text.Encoding.ASCII.GetBytes(liter);
            string[] znak = new string[tempString.Length];
            for (int i = 0; i < tempString.Length; i++)
            {
                if (i == (tempString.Length - 1))
                {
                    // The last byte is lowered by one here, where button2_Click raises it; every
                    // other step of the routine is the same.
                    znak[i] = Convert.ToChar(tempString[tempString.Length - 1] - 1).ToString();
                }
                else
                {
                    znak[i] = Convert.ToChar(tempString[i]).ToString();
                }
            }
            string tekst2 = "";
            for (int i = 0; i < tempString.Length; i++)
            {
                tekst2 += znak[i];
            }
            textBox.Text = tekst2;
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        /// <summary>
        /// Opens the CAD colour dialog. On OK, the chosen colour's ACI index becomes the marking
        /// colour and its RGB value repaints the swatch; Cancel leaves both unchanged.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            //wybor koloru z dostepnego pojecia dla tego systemu
            var diag = new ColorDialog();
            System.Windows.Forms.DialogResult result = diag.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // coloroznaczenia keeps the index, since entities receive it through ColorIndex.
                // The R, G and B bytes feed only the preview brush.
                Color c = diag.Color;
                coloroznaczenia = c.ColorIndex;
                byte R = c.ColorValue.R;
                byte G = c.ColorValue.G;
                byte B = c.ColorValue.B;
                gridcolor.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(R, G, B));
            }

        }

        /// <summary>
        /// Main action of the panel: it checks the input, prepares the layer, stores the choices
        /// and then runs one of the two drawing routines.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            // More than three characters is refused with a message and nothing else happens. Zero
            // to three characters pass, so an empty label is accepted.
            if (textBox.Text.Length > 3)
            {
                System.Windows.MessageBox.Show("Przekroczenie limitu wynoszącego 3 znaki. Zmniejsz ilość znaków", "PI-INFO");
            }
            else
            {
                // The layer has to exist before the drawing routines assign layername to new
                // entities.
                wstawwarstwy();

                //zapamietanie uzytkownika wyboru
                Settings1.Default.Kolor = coloroznaczenia;
                Settings1.Default.Litera = textBox.Text;
                // Linia mirrors the checkbox, which the next opening restores only when it is
                // true.
                if (linia_przekroju.IsChecked == true)
                {
                    Settings1.Default.Linia = true;
                }
                else
                {
                    Settings1.Default.Linia = false;
                }

                // Prosty is derived from radio_lamany alone, so it is true whenever the broken
                // variant is not checked.
                if (radio_lamany.IsChecked == true)
                {
                    Settings1.Default.Prosty = false;
                }
                else
                {
                    Settings1.Default.Prosty = true;
                }

                // In both branches the window is closed before the routine starts its editor
                // prompts. The routine still reads textBox and linia_przekroju from this control
                // after Close.
                if (radio_prosty.IsChecked == true)
                {
                    //zamykanie okna
                    System.Windows.Window.GetWindow(this).Close();
                    Rysuj_przekroj_prosty();
                }
                else
                {
                    //zamykanie okna
                    System.Windows.Window.GetWindow(this).Close();
                    Rysuj_przekroj_lamany();
                }

            }
        }


        /// <summary>
        /// Draws a straight section marking from two picked end points and a third point that
        /// selects the viewing side. At each end it adds a 15-unit stub outward along the section,
        /// an arrow placed 12 units beyond the end (an 8-unit shaft across the section and two
        /// barbs), and a label. A chain line between the ends is optional. All sizes are multiplied
        /// by DIMSCALE in model space and by 1 in a paper-space layout, and every entity joins one
        /// group.
        /// </summary>
        public void Rysuj_przekroj_prosty()
        {
            //posluguje sie metoda tablicowa zamiast rozkazow linii w poleceniach bo wtedy jest lepsza edycja tego co sie narysowalo. dodając po każdej zatwierdzonej operacji linię do grupy i w finalnym etapie zdarzenia dodaje do modelu całą grupę to rysunek ma obiekty podpięte jako jeden obiekt grupa i można łatwo usunąć
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            // Side factor of -1 or 1. It multiplies every offset across the section, so changing
            // it flips arrows and labels to the other side.
            int koniecznyobrot = -1;


            // These two checks choose the target space. Entities go to paper space only when
            // TILEMODE is off and the editor is in the layout's own paper viewport. In every other
            // case, including work inside a floating viewport, they go to model space.
            bool modelczypaperspace = czymodel();
            bool wpaperspace = IsInLayoutPaper();

            int tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE")); //0 jesli to paperspace a 1 jesli model

           
                PromptPointResult pr1;
                PromptPointOptions ppr1 = new PromptPointOptions("");
                ppr1.Message = "\nWskaż początek przekroju: ";
                pr1 = doc.Editor.GetPoint(ppr1);

                Point3d ptStart = pr1.Value;
                // Value is read before the status check. Any status other than OK stops the
                // command.
                if (pr1.Status != PromptStatus.OK) return;

                // The second prompt rubber-bands from the start point.
                ppr1.Message = "\nWskaż koniec przekroju: ";
                ppr1.UseBasePoint = true;
                ppr1.BasePoint = ptStart;

                pr1 = doc.Editor.GetPoint(ppr1);
                Point3d ptEnd = pr1.Value;
                if (pr1.Status != PromptStatus.OK) return;

                // The third prompt sets the viewing side. Only its side relative to the
                // start-to-end direction is used, not its distance, and the rubber band still
                // starts at the start point.
                ppr1.Message = "\nWskaż kierunek przekroju: ";
                ppr1.UseBasePoint = true;
                ppr1.BasePoint = ptStart;

                pr1 = doc.Editor.GetPoint(ppr1);
                Point3d k = pr1.Value;
                if (pr1.Status != PromptStatus.OK) return;



            // GetPoint returns points in the current UCS, and all geometry below is built from
            // them. This matrix maps UCS coordinates to world coordinates and is applied to each
            // entity just before it is appended.
            Matrix3d ucs = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d curUCSCoords = ucs.CoordinateSystem3d;
            Matrix3d displayToWorldTransform = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, curUCSCoords.Origin, curUCSCoords.Xaxis, curUCSCoords.Yaxis, curUCSCoords.Zaxis);






            // DIMSCALE is the size multiplier in model space. A value of 2 doubles every offset
            // and text height, so the 12-unit arrow offset becomes 24.
            double skala = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));

            //wykrycie wariantu skali tekstu - pod model skaluje sie automatycznie w dół albo w góre a pod paper nie i skaluje sie tylko na pod wicokrotnoscia jednostki bazowej jako 1 dla oznaczenia przekroju
            int jednostki = Convert.ToUInt16(Application.GetSystemVariable("INSUNITS")); //0=unitless, 1=inches, 2=feet, 3=miles, 4=millimeters, 5=centimeters, 6=meters, 7=kilometers, 8=microinches, 9=mils, 10=yards, 11=angstroms, 12=nanometers, 13=microns, 14=decimeters, 15=decameters, 16=hectometers, 17=gigameters, 18=terameters, 19=nominal millimeters, 20=astronomical units, 21=light years, 22=parsecs 


            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                // The group dictionary is opened for write so that the new group can be registered
                // under the key "*". The same key is passed on every run, which requests an
                // anonymous name, so repeated runs each add their own group.
                DBDictionary gd = (DBDictionary)trans.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                Group group = new Group();
                gd.SetAt("*", group);

                // Open the Block table for read
                BlockTable acBlkTbl;
                acBlkTbl = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord acBlkTblRec;

                if (modelczypaperspace == false && wpaperspace == true)
                {
                    acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;

                    //zmienna skali paper space bez potzreby mnozenia ba jednostki bazowa lub jako jednostki mm
                    skala = 1.0;
                }
                else
                {
                    acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                }



                // v_glowny runs from start to end, and normal_v is that vector scaled to length 1.
                // The factors below are therefore drawing units along the section.
                Vector3d v_glowny = ptEnd - ptStart;
                Vector3d normal_v = v_glowny * 1 / v_glowny.Length;

                Vector3d v_dowolny = k - ptStart;
                // Only the XY components are compared, so the side test works in the UCS plane and
                // ignores differences in elevation.
                Vector2d v11 = new Vector2d(v_glowny.X, v_glowny.Y);
                Vector2d v22 = new Vector2d(v_dowolny.X, v_dowolny.Y);
                // Exactly equal angles mean the direction point lies on the ray from the start
                // through the end. In that case only a message is shown and no marking entities
                // are created.
                if (v11.Angle == v22.Angle)
                {
                    System.Windows.MessageBox.Show("Brak określenia kierunku przekroju");
                }
                else
                {
                    // Vector2d.Angle lies in [0, 2π). The three cases find a direction point on
                    // the clockwise, right-hand side of the start-to-end direction, including
                    // wrap-around past 2π. Example: start (0,0), end (100,0) and pick (50,-20)
                    // give v11 angle 0 and v22 about 5.90, which exceeds 0 + π, so the factor
                    // becomes 1. A pick at (50,20) gives about 0.38, no case matches and the
                    // factor stays -1.
                    if ((v11.Angle <= Math.PI && v22.Angle < v11.Angle) || (v11.Angle < Math.PI && v22.Angle > (v11.Angle + Math.PI)) || (v11.Angle > Math.PI && v22.Angle < v11.Angle && v22.Angle > (v11.Angle - Math.PI)))
                    {
                        koniecznyobrot = 1;
                    }



                    Vector2d v_glowny2d = new Vector2d(normal_v.X, normal_v.Y);
                    // v_glowny22d is the section direction turned 90° counter-clockwise, so it is
                    // the left-hand unit perpendicular in the XY plane.
                    Vector2d v_glowny22d = new Vector2d(normal_v.X, normal_v.Y).RotateBy(Math.PI / 2);



                    //obliczanie punktu pomocniczego aby ulozyc strzałki w pionie w bloku o polu minimalnh wymiarów wg normy
                    Point2d punkt_w_lamanym_oznaczenie_z = new Point2d(ptStart.X, ptStart.Y) + v_glowny22d;
                    // Adding the perpendicular to the start point and then subtracting the start
                    // point gives the same unit perpendicular as a 3D vector, with zero Z.
                    Point3d punkt_w_lamanym_rzutowany = new Point3d(punkt_w_lamanym_oznaczenie_z.X, punkt_w_lamanym_oznaczenie_z.Y, ptStart.Z);
                    Vector3d v_do_punktu_w_lamanym = punkt_w_lamanym_rzutowany - ptStart;

                    //rysowanie strzałek początek
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        // The arrow shaft starts 12 units before the start point along the section
                        // and runs 8 units across it; with factor 1 it lies on the left side.
                        // Example with DIMSCALE 1, start (0,0), end (100,0) and factor 1: the
                        // shaft runs from (-12,0) to (-12,8).
                        acLine.StartPoint = ptStart - normal_v * 12 * skala;
                        acLine.EndPoint = ptStart - normal_v * 12 * skala + koniecznyobrot * v_do_punktu_w_lamanym * 8 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }

                    //rysowanie tekstu początek
                    using (DBText acDBText = new DBText())
                    {
                        acDBText.TextString = textBox.Text;
                        acDBText.HorizontalMode = TextHorizontalMode.TextMid;
                        acDBText.VerticalMode = TextVerticalMode.TextVerticalMid;
                        // The label sits 4 units before the start along the section and 7 units
                        // across, on the shaft side. With the same example it is centred on
                        // (-4,7).
                        acDBText.AlignmentPoint = ptStart - normal_v * 4 * skala + koniecznyobrot * v_do_punktu_w_lamanym * 7 * skala;
                        acDBText.Layer = layername;
                        // Labels always use ACI 3 and the chain line uses ACI 1. Only stubs and
                        // arrows follow the chosen colour.
                        acDBText.ColorIndex = 3;
                        acDBText.Height = (4) * skala;
                        acDBText.WidthFactor = 0.8;
                        // Each label calls the style helper, which finds or creates PI_TYTUL in
                        // its own transaction.
                        acDBText.TextStyleId = Dodaj_styl_PI_TYTUL();
                        //atach the text to the drawing for understanding the other properties prior attaching text
                        //just write the text witth the object's properties (width, height) you need
                        acDBText.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acDBText);
                        trans.AddNewlyCreatedDBObject(acDBText, true);
                        group.Append(acDBText.ObjectId);
                    }

                    //rysowanie dolnej linii strzałki
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = ptStart - normal_v * 12 * skala;
                        // The two barbs start at the shaft base and end 3 units across and 3 units
                        // back or forward along the section. The arrow tip therefore sits at the
                        // base and points toward the side of the direction point. Example: this
                        // barb ends at (-15,3), and the next one at (-9,3).
                        acLine.EndPoint = ptStart - normal_v * 12 * skala + koniecznyobrot * v_do_punktu_w_lamanym * 3 * skala - koniecznyobrot * normal_v * 3 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }

                    //rysowanie górnej linii strzałki
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = ptStart - normal_v * 12 * skala;
                        acLine.EndPoint = ptStart - normal_v * 12 * skala + koniecznyobrot * v_do_punktu_w_lamanym * 3 * skala + koniecznyobrot * normal_v * 3 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }

                    //rysowanie strzałek koniec
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        // The end arrow mirrors the start arrow. Offsets along the section are
                        // added instead of subtracted, while the cross side stays the same, so
                        // both arrows point the same way. With end (100,0) the shaft runs from
                        // (112,0) to (112,8).
                        acLine.StartPoint = ptEnd + normal_v * 12 * skala;
                        acLine.EndPoint = ptEnd + normal_v * 12 * skala + koniecznyobrot * v_do_punktu_w_lamanym * 8 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }

                    //rysowanie tekstu koniec
                    using (DBText acDBText = new DBText())
                    {
                        acDBText.TextString = textBox.Text;
                        acDBText.HorizontalMode = TextHorizontalMode.TextCenter;
                        acDBText.VerticalMode = TextVerticalMode.TextVerticalMid;
                        // The end label uses the same offsets on the far side of the end point;
                        // with the example it is centred on (104,7).
                        acDBText.AlignmentPoint = ptEnd + normal_v * 4 * skala + koniecznyobrot * v_do_punktu_w_lamanym * 7 * skala;
                        acDBText.Layer = layername;
                        acDBText.ColorIndex = 3;
                        acDBText.Height = (4) * skala;
                        acDBText.WidthFactor = 0.8;
                        acDBText.TextStyleId = Dodaj_styl_PI_TYTUL();
                        //atach the text to the drawing for understanding the other properties prior attaching text
                        //just write the text witth the object's properties (width, height) you need
                        acDBText.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acDBText);
                        trans.AddNewlyCreatedDBObject(acDBText, true);
                        group.Append(acDBText.ObjectId);
                    }

                    //rysowanie dolnej  linii strzałki
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = ptEnd + normal_v * 12 * skala;
                        acLine.EndPoint = ptEnd + normal_v * 12 * skala + koniecznyobrot * v_do_punktu_w_lamanym * 3 * skala - koniecznyobrot * normal_v * 3 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }

                    //rysowanie górnej linii strzałki
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = ptEnd + normal_v * 12 * skala;
                        acLine.EndPoint = ptEnd + normal_v * 12 * skala + koniecznyobrot * v_do_punktu_w_lamanym * 3 * skala + koniecznyobrot * normal_v * 3 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }



                    //rysowanie oznaczenia lini przekroju
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = ptStart;
                        // The start stub runs 15 units outward along the section, past the arrow
                        // base at 12. Example: (0,0) to (-15,0).
                        acLine.EndPoint = ptStart - normal_v * 15 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }

                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = ptEnd;
                        // The end stub runs 15 units outward beyond the end point. Example:
                        // (100,0) to (115,0).
                        acLine.EndPoint = ptEnd + normal_v * 15 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }

                    //rysowanie linii przekroju kreska-kropka, z dodaniem rodzaju linii jesli go brak
                    if (linia_przekroju.IsChecked == true)
                    {
                        // The linetype table is opened for write only when the chain line is
                        // requested. The linetype is added only when no entry of that name exists,
                        // so the first routine to create it in a drawing defines the dash pattern
                        // for later runs of either routine.
                        LinetypeTable acLinTbl = (LinetypeTable)trans.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!acLinTbl.Has("PI_KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord acLinTblRec = new LinetypeTableRecord();
                            acLinTblRec.Name = "PI_KRESKA_KROPKA(13mm)";
                            acLinTblRec.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // The pattern length equals the sum of the absolute dash lengths: 31.2
                            // + 3.9 + 0.65 + 3.9 = 39.65. Positive lengths are drawn and negative
                            // ones are gaps.
                            acLinTblRec.PatternLength = 39.65;
                            acLinTblRec.NumDashes = 4;
                            acLinTblRec.SetDashLengthAt(0, 31.2);
                            acLinTblRec.SetDashLengthAt(1, -3.9);
                            acLinTblRec.SetDashLengthAt(2, 0.65);
                            acLinTblRec.SetDashLengthAt(3, -3.9);
                            ObjectId acLinObjId = acLinTbl.Add(acLinTblRec);
                            trans.AddNewlyCreatedDBObject(acLinTblRec, true);
                        }

                        using (Line acLine = new Line())
                        {
                            acLine.Layer = layername;
                            // The chain line is inset 3 units from each picked point. With
                            // DIMSCALE 1 and the example it runs from (3,0) to (97,0).
                            acLine.StartPoint = ptStart + normal_v * 3 * skala;
                            acLine.EndPoint = ptEnd - normal_v * 3 * skala;
                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            acLine.ColorIndex = 1;
                            acLine.TransformBy(displayToWorldTransform);
                            acBlkTblRec.AppendEntity(acLine);
                            trans.AddNewlyCreatedDBObject(acLine, true);
                            group.Append(acLine.ObjectId);
                        }
                    }
                }
                
                //tu bedzie rysowanie do modelu bo dodajemy cala grupe w ostatnim etapie
                trans.AddNewlyCreatedDBObject(group, true);

                trans.Commit();
            }
        }



        /// <summary>
        /// Draws a broken section through four picked points (start, two bends, end) plus a
        /// direction point picked from the start. Offsets use the unit vector of the segment they
        /// belong to: the start arrow and label follow the first segment, and the end arrow and
        /// label follow the third. Each bend gets two 10-unit stubs along its adjacent segments.
        /// The side factor is decided once, from the first segment. Space choice, scale, UCS
        /// transform and grouping follow Rysuj_przekroj_prosty.
        /// </summary>
        public void Rysuj_przekroj_lamany()
        {
            //posluguje sie metoda tablicowa zamiast rozkazow linii w poleceniach bo wtedy jest lepsza edycja tego co sie narysowalo. dodając po każdej zatwierdzonej operacji linię do grupy i w finalnym etapie zdarzenia dodaje do modelu całą grupę to rysunek ma obiekty podpięte jako jeden obiekt grupa i można łatwo usunąć
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            int koniecznyobrot = -1;

            bool modelczypaperspace = czymodel();
            bool wpaperspace = IsInLayoutPaper();

            int tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE")); //0 jesli to paperspace a 1 jesli model


                PromptPointResult pr1;
                PromptPointOptions ppr1 = new PromptPointOptions("");

                //wskazanie 1 punktu na płaszczyżnie
                ppr1.Message = "\nWskaż początek przekroju: ";
                pr1 = ed.GetPoint(ppr1);

                Point3d pto1 = pr1.Value;
                // Cancelling any of the five prompts returns before the transaction opens, so
                // nothing is added to the drawing.
                if (pr1.Status != PromptStatus.OK) return;

                //wskazanie 2 punktu na płaszczyżnie
                ppr1.Message = "\nWskaż 1 miejsce załamania przekroju: ";
                ppr1.UseBasePoint = true;
                ppr1.BasePoint = pto1;

                pr1 = doc.Editor.GetPoint(ppr1);
                Point3d pto2 = pr1.Value;
                if (pr1.Status != PromptStatus.OK) return;


                //wskazanie 3 punktu na płaszczyżnie
                ppr1.Message = "\nWskaż 2 miejsce załamania przekroju: ";
                ppr1.UseBasePoint = true;
                ppr1.BasePoint = pto2;

                pr1 = doc.Editor.GetPoint(ppr1);
                Point3d pto3 = pr1.Value;
                if (pr1.Status != PromptStatus.OK) return;

                //wskazanie 4 punktu na płaszczyżnie
                ppr1.Message = "\nWskaż koniec przekroju: ";
                ppr1.UseBasePoint = true;
                ppr1.BasePoint = pto3;

                pr1 = doc.Editor.GetPoint(ppr1);
                Point3d pto4 = pr1.Value;
                if (pr1.Status != PromptStatus.OK) return;

                //wskazanie 5 punktu to jest punkt dowolny na płaszczyżnie i wyznacza kierunek strzałek przekroju aby mógł być w odpowiedniej stronie i nie za wszelką cenę odbiaj prostymi liniami z oznaczenia szczytu przekroju i strzałek.
                ppr1.Message = "\nWskaż kierunek przekroju: ";
                ppr1.UseBasePoint = true;
                // The direction prompt starts its rubber band from the start point again, because
                // the side test measures against the first segment.
                ppr1.BasePoint = pto1;

                pr1 = doc.Editor.GetPoint(ppr1);
                Point3d detect = pr1.Value;
                if (pr1.Status != PromptStatus.OK) return;






            Matrix3d ucs = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d curUCSCoords = ucs.CoordinateSystem3d;
            Matrix3d displayToWorldTransform = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, curUCSCoords.Origin, curUCSCoords.Xaxis, curUCSCoords.Yaxis, curUCSCoords.Zaxis);


            double skala = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));

            //wykrycie wariantu skali tekstu - pod model skaluje sie automatycznie w dół albo w góre a pod paper nie i skaluje sie tylko na pod wicokrotnoscia jednostki bazowej jako 1 dla oznaczenia przekroju
            int jednostki = Convert.ToUInt16(Application.GetSystemVariable("INSUNITS")); //0=unitless, 1=inches, 2=feet, 3=miles, 4=millimeters, 5=centimeters, 6=meters, 7=kilometers, 8=microinches, 9=mils, 10=yards, 11=angstroms, 12=nanometers, 13=microns, 14=decimeters, 15=decameters, 16=hectometers, 17=gigameters, 18=terameters, 19=nominal millimeters, 20=astronomical units, 21=light years, 22=parsecs 


            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                DBDictionary gd = (DBDictionary)trans.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                Group group = new Group();
                gd.SetAt("*", group);

                // Open the Block table for read
                BlockTable acBlkTbl;
                acBlkTbl = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord acBlkTblRec;

                // Same space rule as the straight routine: a paper-space layout uses scale 1, and
                // model space uses DIMSCALE.
                if (modelczypaperspace == false && wpaperspace == true)
                {
                    acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;

                    //zmienna skali paper space bez potzreby mnozenia ba jednostki bazowa lub jako jednostki mm
                    skala = 1.0;
                }
                else
                {
                    acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                }


                // Unit direction vectors of the three segments: start to first bend, first bend to
                // second bend, and second bend to end.
                Vector3d normalpoczatku = pto2 - pto1;
                Vector3d normal1_10 = normalpoczatku * 1 / normalpoczatku.Length;

                Vector3d normalsrodka = pto3 - pto2;
                Vector3d normal2_10 = normalsrodka * 1 / normalsrodka.Length;

                Vector3d normalkoncu = pto4 - pto3;
                Vector3d normal3_10 = normalkoncu * 1 / normalkoncu.Length;


                // rzut normalnych na ID system
                Vector2d normal1_10_xy = new Vector2d(normal1_10.X, normal1_10.Y);
                // The "_ID" vectors turn the first and last segment directions 90°
                // counter-clockwise in XY and keep their Z. At each end they take the role that
                // v_do_punktu_w_lamanym has in the straight routine.
                Vector2d normal1_10_xy_plus90 = normal1_10_xy.RotateBy(Math.PI / 2);
                Vector3d normal1_10_ID = new Vector3d(normal1_10_xy_plus90.X, normal1_10_xy_plus90.Y, normal1_10.Z);


                Vector2d normal3_10_xy = new Vector2d(normal3_10.X, normal3_10.Y);
                Vector2d normal3_10_xy_plus90 = normal3_10_xy.RotateBy(Math.PI / 2);
                Vector3d normal3_10_ID = new Vector3d(normal3_10_xy_plus90.X, normal3_10_xy_plus90.Y, normal3_10.Z);


                //sprawdzanie czy wykryty kierunek oznaczenia strzałek jest równy czy zbyt duża jest krzywa uzyskana miedzy kierunkami
                Vector3d v_detect = detect - pto1;
                // The side test matches Rysuj_przekroj_prosty but uses only the first segment. The
                // arrows at the third segment therefore take the same factor, applied to that
                // segment's own perpendicular.
                Vector2d v11 = new Vector2d(normalpoczatku.X, normalpoczatku.Y);
                Vector2d v22 = new Vector2d(v_detect.X, v_detect.Y);
                if (v11.Angle == v22.Angle)
                {
                    System.Windows.MessageBox.Show("Brak określenia kierunku przekroju");
                }
                else
                {
                    if ((v11.Angle <= Math.PI && v22.Angle < v11.Angle) || (v11.Angle < Math.PI && v22.Angle > (v11.Angle + Math.PI)) || (v11.Angle > Math.PI && v22.Angle < v11.Angle && v22.Angle > (v11.Angle - Math.PI)))
                    {
                        koniecznyobrot = 1;
                    }

                    // oznaczenie linia przekroju
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = pto1;
                        // The start stub runs 15 units outward before pto1 along the first
                        // segment.
                        acLine.EndPoint = pto1 - normal1_10 * 15 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        // Bend marks: at pto2, one stub runs 10 units back along the first segment
                        // and one 10 units forward along the second; pto3 gets the same along the
                        // second and third segments. Example: pto2 (100,0) and pto3 (100,-50) give
                        // stubs (100,0)-(90,0), (100,0)-(100,-10) and (100,-50)-(100,-40).
                        acLine.StartPoint = pto2;
                        acLine.EndPoint = pto2 - normal1_10 * 10 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = pto2;
                        acLine.EndPoint = pto2 + normal2_10 * 10 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = pto3;
                        acLine.EndPoint = pto3 - normal2_10 * 10 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = pto3;
                        acLine.EndPoint = pto3 + normal3_10 * 10 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = pto4;
                        // The end stub runs 15 units past pto4 along the third segment.
                        acLine.EndPoint = pto4 + normal3_10 * 15 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }


                    //rysowanie strzałek przy dolnym początku
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        // The start arrow has the same shape as in the straight routine. It is
                        // based 12 units before pto1 along the first segment, with barbs and the
                        // 8-unit shaft across that segment on the side chosen by the factor.
                        acLine.StartPoint = pto1 - normal1_10 * 12 * skala;
                        acLine.EndPoint = pto1 - normal1_10 * 12 * skala + koniecznyobrot * normal1_10_ID * 3 * skala - koniecznyobrot * normal1_10 * 3 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = pto1 - normal1_10 * 12 * skala;
                        acLine.EndPoint = pto1 - normal1_10 * 12 * skala + koniecznyobrot * normal1_10_ID * 3 * skala + koniecznyobrot * normal1_10 * 3 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = pto1 - normal1_10 * 12 * skala;
                        acLine.EndPoint = pto1 - normal1_10 * 12 * skala + koniecznyobrot * normal1_10_ID * 8 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }




                    //rysowanie strzałek przy dolnym końcu
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        // The end arrow is based 12 units past pto4 and is oriented by the third
                        // segment's direction and perpendicular.
                        acLine.StartPoint = pto4 + normal3_10 * 12 * skala;
                        acLine.EndPoint = pto4 + normal3_10 * 12 * skala + koniecznyobrot * normal3_10_ID * 3 * skala - koniecznyobrot * normal3_10 * 3 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = pto4 + normal3_10 * 12 * skala;
                        acLine.EndPoint = pto4 + normal3_10 * 12 * skala + koniecznyobrot * normal3_10_ID * 3 * skala + koniecznyobrot * normal3_10 * 3 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }
                    using (Line acLine = new Line())
                    {
                        acLine.Layer = layername;
                        acLine.StartPoint = pto4 + normal3_10 * 12 * skala;
                        acLine.EndPoint = pto4 + normal3_10 * 12 * skala + koniecznyobrot * normal3_10_ID * 8 * skala;
                        acLine.ColorIndex = coloroznaczenia;
                        acLine.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acLine);
                        trans.AddNewlyCreatedDBObject(acLine, true);
                        group.Append(acLine.ObjectId);
                    }


                    //rysowanie tekstu przy dolnym początku
                    using (DBText acDBText = new DBText())
                    {
                        acDBText.TextString = textBox.Text;
                        acDBText.HorizontalMode = TextHorizontalMode.TextMid;
                        acDBText.VerticalMode = TextVerticalMode.TextVerticalMid;
                        // The start label is placed 4 units along and 7 units across from pto1, as
                        // in the straight routine.
                        acDBText.AlignmentPoint = pto1 - normal1_10 * 4 * skala + koniecznyobrot * normal1_10_ID * 7 * skala;
                        acDBText.Layer = layername;
                        acDBText.ColorIndex = 3;
                        acDBText.Height = (4) * skala;
                        acDBText.TextStyleId = Dodaj_styl_PI_TYTUL();
                        acDBText.WidthFactor = 0.8;
                        //atach the text to the drawing for understanding the other properties prior attaching text
                        //just write the text witth the object's properties (width, height) you need
                        acDBText.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acDBText);
                        trans.AddNewlyCreatedDBObject(acDBText, true);
                        group.Append(acDBText.ObjectId);
                    }

                    //rysowanie tekstu przy dolnym końcu
                    using (DBText acDBText = new DBText())
                    {
                        acDBText.TextString = textBox.Text;
                        acDBText.HorizontalMode = TextHorizontalMode.TextCenter;
                        acDBText.VerticalMode = TextVerticalMode.TextVerticalMid;
                        // The end label uses the same offsets around pto4, based on the third
                        // segment.
                        acDBText.AlignmentPoint = pto4 + normal3_10 * 4 * skala + koniecznyobrot * normal3_10_ID * 7 * skala;
                        acDBText.Layer = layername;
                        acDBText.ColorIndex = 3;
                        acDBText.Height = (4) * skala;
                        acDBText.TextStyleId = Dodaj_styl_PI_TYTUL();
                        acDBText.WidthFactor = 0.8;
                        //atach the text to the drawing for understanding the other properties prior attaching text
                        //just write the text witth the object's properties (width, height) you need
                        acDBText.TransformBy(displayToWorldTransform);
                        acBlkTblRec.AppendEntity(acDBText);
                        trans.AddNewlyCreatedDBObject(acDBText, true);
                        group.Append(acDBText.ObjectId);
                    }



                    if (linia_przekroju.IsChecked == true)
                    {
                        // Same find-or-add step as the straight routine, with every length one
                        // tenth as large: 3.12 + 0.39 + 0.065 + 0.39 = 3.965. Which pattern a
                        // drawing holds depends on which routine first added the name.
                        LinetypeTable acLinTbl = (LinetypeTable)trans.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!acLinTbl.Has("PI_KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord acLinTblRec = new LinetypeTableRecord();
                            acLinTblRec.Name = "PI_KRESKA_KROPKA(13mm)";
                            acLinTblRec.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            acLinTblRec.PatternLength = 3.965;
                            acLinTblRec.NumDashes = 4;
                            acLinTblRec.SetDashLengthAt(0, 3.12);
                            acLinTblRec.SetDashLengthAt(1, -0.39);
                            acLinTblRec.SetDashLengthAt(2, 0.065);
                            acLinTblRec.SetDashLengthAt(3, -0.39);
                            ObjectId acLinObjId = acLinTbl.Add(acLinTblRec);
                            trans.AddNewlyCreatedDBObject(acLinTblRec, true);
                        }

                        //rysowanie linji lamanej w środku
                        using (Line acLine = new Line())
                        {
                            acLine.Layer = layername;
                            // The chain pieces leave 3-unit insets at pto1 and pto4, and 13-unit
                            // gaps (the 10-unit stub plus 3) on both sides of each bend. Example:
                            // a first segment from (0,0) to (100,0) gives a piece from (3,0) to
                            // (87,0).
                            acLine.StartPoint = pto1 + normal1_10 * 3 * skala;
                            acLine.EndPoint = pto2 - normal1_10 * 13 * skala;
                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            acLine.ColorIndex = 1;
                            acLine.TransformBy(displayToWorldTransform);
                            acBlkTblRec.AppendEntity(acLine);
                            trans.AddNewlyCreatedDBObject(acLine, true);
                            group.Append(acLine.ObjectId);
                        }
                        using (Line acLine = new Line())
                        {
                            acLine.Layer = layername;
                            acLine.StartPoint = pto2 + normal2_10 * 13 * skala;
                            acLine.EndPoint = pto3 - normal2_10 * 13 * skala;
                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            acLine.ColorIndex = 1;
                            acLine.TransformBy(displayToWorldTransform);
                            acBlkTblRec.AppendEntity(acLine);
                            trans.AddNewlyCreatedDBObject(acLine, true);
                            group.Append(acLine.ObjectId);
                        }
                        using (Line acLine = new Line())
                        {
                            acLine.Layer = layername;
                            acLine.StartPoint = pto3 + normal3_10 * 13 * skala;
                            acLine.EndPoint = pto4 - normal3_10 * 3 * skala;
                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            acLine.ColorIndex = 1;
                            acLine.TransformBy(displayToWorldTransform);
                            acBlkTblRec.AppendEntity(acLine);
                            trans.AddNewlyCreatedDBObject(acLine, true);
                            group.Append(acLine.ObjectId);
                        }

                    }


                }

                //tu bedzie rysowanie do modelu bo dodajemy cala grupe w ostatnim etapie
                trans.AddNewlyCreatedDBObject(group, true);

                // The commit writes all stubs, arrows, labels and the group in one step.
                trans.Commit();
            }
        }




        //metoda wstawiająca style tekstu o nazwie stylu=nazwa control
        public ObjectId Dodaj_styl_PI_TYTUL()
        {
            // Returns the id of text style PI_TYTUL, adding it with font file arial.ttf and X
            // scale 0.8 when the table lacks it. It starts its own transaction; when a drawing
            // routine's transaction is open, this one is nested inside it.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            string nazwastylu = "PI_TYTUL";
            ObjectId wynik;

            using (Transaction tr =
          db.TransactionManager.StartTransaction())
            {
                TextStyleTable tst =
                  (TextStyleTable)tr.GetObject(db.TextStyleTableId, OpenMode.ForRead);

                if (!tst.Has(nazwastylu))
                {

                    //creating the new text style with the defined style name
                    tst.UpgradeOpen();
                    TextStyleTableRecord tstr = new TextStyleTableRecord();
                    tstr.Name = nazwastylu;
                    tstr.FileName = "arial.ttf";
                    tstr.XScale = 0.8;
                    tst.Add(tstr);
                    tr.AddNewlyCreatedDBObject(tstr, true);

                    // Both branches read the id by name from the table, so after an add the id of
                    // the new record is returned.
                    wynik = tst[nazwastylu];
                }
                else
                {
                    wynik = tst[nazwastylu];
                }
                tr.Commit();
                return wynik;
            }
        }





        public void wstawwarstwy()
        {
            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            // Adds layer layername when it is missing, plottable and coloured ACI 5; an existing
            // layer keeps its own settings. It uses its own transaction, which commits before any
            // drawing starts.
            Database acCurDb = acDoc.Database;


            // Start a transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Open the Layer table for read
                LayerTable acLyrTbl;
                acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;


                if (!acLyrTbl.Has(layername))
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    // Assign the layer the ACI color 5 and a name
                    acLyrTblRec.Name = layername;
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 5);
                    // The table is upgraded to write only when a record must be added.
                    acLyrTbl.UpgradeOpen();

                    // Append the new layer to the Layer table and the transaction
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }



                acTrans.Commit();
            }
        }



        public static bool czymodel()
        {
            // Returns true when TILEMODE is on (the model tab). On a layout tab it returns false,
            // whichever viewport is current.
            Document doc = Application.DocumentManager.MdiActiveDocument;


            if (doc.Database.TileMode)
            {
                return true;
            }

            return false;
        }


        public static bool IsInLayoutPaper()
        {
            // Returns true only on a layout tab whose current editor viewport is the layout's
            // paper-space viewport. It returns false on the model tab, when the layout has no
            // paper viewport, or when a floating viewport is active.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;


            // case: when TILEMODE is 1 then always it's model space
            if (db.TileMode)
                return false;

            // case: if there is no viewport in layout definition than we should operate in model space
            if (db.PaperSpaceVportId == ObjectId.Null)
                return false;

            // case: when current space is already paper space 
            if (ed.CurrentViewportObjectId == ObjectId.Null)
                return false;

            // Comparing ids tells the paper viewport apart from a floating viewport; any other
            // viewport id yields false.
            if (ed.CurrentViewportObjectId == db.PaperSpaceVportId)
                return true;

            return false;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Hands the fixed address string to Process.Start, which opens it with the shell's
            // default handler.
            Process.Start("www.sections-toolbox.example");
        }

        private void radio_prosty_Checked(object sender, RoutedEventArgs e)
        {
            // After the variant changes, the letter is selected again so the user can retype it at
            // once. The next two handlers do the same for the other radio button and the checkbox.
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        private void radio_lamany_Checked(object sender, RoutedEventArgs e)
        {
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        private void linia_przekroju_Checked(object sender, RoutedEventArgs e)
        {
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }
    }
}
