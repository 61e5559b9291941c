/*
 * Provides a WPF dialog for drawing reinforcement stirrups into the active ZwCAD drawing. On load
 * it restores the bar diameter, four cover values, two ACI colours and the closed/open choice from
 * Settings1, and shows colour swatches. The change handlers keep the numeric fields in step with
 * the controls. The draw button writes the settings back, closes the window and calls one of two
 * drawing routines. Each routine asks for three points, scales the covers by INSUNITS and builds
 * the outline in UCS coordinates. Inside one transaction it then creates its layer if absent, adds
 * the entities to model or paper space and groups them.
 */
using System;
using System.IO;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Drawing=System.Drawing;

//
using ZwSoft.ZwCAD.Windows;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Runtime;

using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Colors;
//
using System.Linq;

using Color=ZwSoft.ZwCAD.Colors.Color;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace strzemie_zw
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Index of the chosen diameter. It is written back to Settings1.srednica by the draw
        /// button and restored into the combo box on load.
        /// </summary>
        int wybor = 0;
        /// <summary>
        /// Bar diameter plus twice the rib height from zeberko; for example "8" gives 8 + 2·0.52 =
        /// 9.04. It drives hook length, corner insets and the offset distance, and stays 0 until
        /// the combo box reports a selection.
        /// </summary>
        double srednicapreta = 0;
        /// <summary>
        /// Nominal diameter without ribs; the closed stirrup uses twice this value as its corner
        /// arc radius.
        /// </summary>
        double srednicanominalna = 0;
        /// <summary>
        /// Cover values set only by the text-changed handlers, and multiplied by t_umn when
        /// drawing.
        /// </summary>
        int otulina_gora = 0;
        int otulina_dol = 0;
        int otulina_lewo = 0;
        int otulina_prawo = 0;
        /// <summary>
        /// srednica and zeberko are parallel arrays: the same index picks a diameter and its rib
        /// allowance, so both must keep the same length and order.
        /// </summary>
        string[] srednica = { "6", "8", "10", "12" };
        string[] zeberko = { "0,42", "0,52", "0,65", "0,78" };
        string[] hak_prosty = { };
        string[] hak_pookragly = { };
        /// <summary>
        /// Layer used by the closed stirrup; nazwawarstwy2 is used by the open one. Either layer is
        /// created on first use with the matching colour.
        /// </summary>
        string nazwawarstwy = "PI_STRZEMIE_1";
        string nazwawarstwy2 = "PI_ZBROJENIE";
        /// <summary>
        /// ACI colour indexes for the closed (colorsymbolu) and open (colorwydanie) stirrups. These
        /// defaults are replaced from Settings1 on load and by the colour buttons.
        /// </summary>
        short colorsymbolu=7;
        short colorwydanie =5;

        public UserControl1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Converts a GDI+ bitmap into a WPF image by writing it out as PNG into memory and
        /// decoding it back.
        /// </summary>
        public BitmapImage Konwersja_bitmap_bitmapimage_png(Drawing.Bitmap bm)
        {
            MemoryStream ms = new MemoryStream();
            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // Save leaves the stream at its end, so rewinding lets BitmapImage read from the first
            // byte.
            ms.Position = 0;

            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            // OnLoad decodes the whole stream during EndInit, so the returned image does not need
            // the stream afterwards.
            bi.CacheOption = BitmapCacheOption.OnLoad;
            bi.EndInit();

            return bi;
        }
        /// <summary>
        /// Restores the last-used options into the controls and paints the two colour swatches.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            // Looks for the icon file next to the running assembly; the window icon is set only
            // when that file exists.
            string executingFileName = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string path = System.IO.Path.GetDirectoryName(executingFileName);
            string filePath = path + "\\pi_icon32x32.ico";
            Uri iconUri = new Uri(filePath, UriKind.RelativeOrAbsolute);
            if (File.Exists(filePath))
                Window.GetWindow(this).Icon = BitmapFrame.Create(iconUri);
            Drawing.Bitmap bm = Resource1.pi_icon_png;
            image.Source= Konwersja_bitmap_bitmapimage_png(bm);
            combobox_srednica.ItemsSource = srednica;
            // Setting SelectedIndex raises SelectionChanged, which fills srednicapreta and
            // srednicanominalna before any drawing runs.
            combobox_srednica.SelectedIndex = Settings1.Default.srednica;
            //
            textbox_ot_gora.Text = Settings1.Default.otulina_gora;
            textbox_ot_dol.Text = Settings1.Default.otulina_dol;
            textbox_ot_lewa.Text = Settings1.Default.otulina_lewo;
            textbox_ot_prawa.Text = Settings1.Default.otulina_prawo;
            colorsymbolu = Settings1.Default.colorsymbolu;
            //
            ZwSoft.ZwCAD.DatabaseServices.Line temp = new ZwSoft.ZwCAD.DatabaseServices.Line();
            temp.ColorIndex = colorsymbolu;
            Color color = temp.Color;
            byte red   = color.ColorValue.R;
            byte green = color.ColorValue.G;
            byte blue  = color.ColorValue.B;
            grid_color_symb.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(red,green,blue ));
            //
            if (Settings1.Default.przekroj)
            {
                radiobutton_przekrój.IsChecked = true;
            }
            else
            {
                radiobutton_wydanie.IsChecked = true;
            }
            //
            colorwydanie = Settings1.Default.colorwydanie;
            // Same ACI-to-RGB conversion, here for the open stirrup's swatch.
            temp = new ZwSoft.ZwCAD.DatabaseServices.Line();
            temp.ColorIndex = colorwydanie;
            color = temp.Color;
            red = color.ColorValue.R;
            green = color.ColorValue.G;
            blue = color.ColorValue.B;
            grid_color_wydanie.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(red, green, blue));
        }

        /// <summary>
        /// Saves all current choices to Settings1.Default, then closes the window and starts the
        /// matching drawing routine.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            Settings1.Default.srednica = wybor;
            Settings1.Default.otulina_gora = textbox_ot_gora.Text;
            Settings1.Default.otulina_dol = textbox_ot_dol.Text;
            Settings1.Default.otulina_lewo = textbox_ot_lewa.Text;
            Settings1.Default.otulina_prawo = textbox_ot_prawa.Text;
            Settings1.Default.colorsymbolu = colorsymbolu;
            Settings1.Default.colorwydanie = colorwydanie;
            // IsChecked is a nullable bool, so comparing it with true maps null to false.
            Settings1.Default.przekroj = radiobutton_przekrój.IsChecked == true;
            if (radiobutton_przekrój.IsChecked == true)
            {
                // The window is closed first, so the point prompts run in the drawing with the
                // dialog gone.
                Window.GetWindow(this).Close();
                RysujStrzemieZamknietyProsty();
            }
            else
            {
                Window.GetWindow(this).Close();
                RysujStrzemieOtwarteProsty();
            }
        }

        /// <summary>
        /// Recomputes both diameter fields from the selected entry. For index 2, "10" + 2·0.65
        /// gives srednicapreta 11.3 and srednicanominalna 10.
        /// </summary>
        private void combobox_srednica_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.wybor = combobox_srednica.SelectedIndex;
            //Dodatkowe parametry wyliczane
            this.srednicapreta = Convert.ToInt16(combobox_srednica.SelectedValue) + 2 * double.Parse(zeberko[combobox_srednica.SelectedIndex].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            this.srednicanominalna = Convert.ToInt16(combobox_srednica.SelectedValue);
        }
        //
        public int Sprawdz_textbox_ot_gora()
        {
            int result;
            if (Int32.TryParse(textbox_ot_gora.Text, out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Accepts the text only when it parses to a non-zero integer. A 0, blank or non-numeric
        /// text shows a warning and puts back the saved value, which, if valid, fires this handler
        /// again and loads that value.
        /// </summary>
        private void textbox_ot_gora_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Sprawdz_textbox_ot_gora() != 0)
            {
                // Sprawdz has already shown the text parses, so this conversion does not throw
                // here; negative numbers pass as well.
                this.otulina_gora = Convert.ToInt32(textbox_ot_gora.Text);
            }
            else
            {
                MessageBox.Show("Nieprawidłowa wartość!", "PRZYBORNIK INFO");
                textbox_ot_gora.Text = Settings1.Default.otulina_gora;
            }
        }

        /// <summary>
        /// Same validation as the top cover, applied to the bottom cover box.
        /// </summary>
        private void textbox_ot_dol_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Sprawdz_textbox_ot_dol() != 0)
            {
                this.otulina_dol = Convert.ToInt32(textbox_ot_dol.Text);
            }
            else
            {
                MessageBox.Show("Nieprawidłowa wartość!", "PRZYBORNIK INFO");
                textbox_ot_dol.Text = Settings1.Default.otulina_dol;
            }
        }

        /// <summary>
        /// Parse helper for the bottom cover, returning 0 on failure.
        /// </summary>
        public int Sprawdz_textbox_ot_dol()
        {
            int result;
            if (Int32.TryParse(textbox_ot_dol.Text, out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same validation, applied to the left cover box.
        /// </summary>
        private void textbox_ot_lewa_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Sprawdz_textbox_ot_lewa() != 0)
            {
                this.otulina_lewo = Convert.ToInt32(textbox_ot_lewa.Text);
            }
            else
            {
                MessageBox.Show("Nieprawidłowa wartość!", "PRZYBORNIK INFO");
                textbox_ot_lewa.Text = Settings1.Default.otulina_lewo;
            }
        }
        /// <summary>
        /// Parse helper for the left cover, returning 0 on failure.
        /// </summary>
        public int Sprawdz_textbox_ot_lewa()
        {
            int result;
            if (Int32.TryParse(textbox_ot_lewa.Text, out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same validation, applied to the right cover box.
        /// </summary>
        private void textbox_ot_prawa_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Sprawdz_textbox_ot_prawo() != 0)
            {
                this.otulina_prawo = Convert.ToInt32(textbox_ot_prawa.Text);
            }
            else
            {
                MessageBox.Show("Nieprawidłowa wartość!", "PRZYBORNIK INFO");
                textbox_ot_prawa.Text = Settings1.Default.otulina_prawo;
            }
        }

        /// <summary>
        /// Parse helper for the right cover, returning 0 on failure.
        /// </summary>
        public int Sprawdz_textbox_ot_prawo()
        {
            int result;
            if (Int32.TryParse(textbox_ot_prawa.Text, out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }
        //----
        public void RysujStrzemieOtwarteProsty()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database database = doc.Database;
            Editor ed = doc.Editor;
            //------------sprawdzenie na jakiej filozofii rysujemy

            bool czyModel = czymodel();//true == model
            // Both flags are read before any prompt; they later choose paper space or model space
            // for the new entity.
            bool czyPapier = IsInLayoutPaper();
            // The user's object snap setting is saved here and restored on every return path,
            // including a cancel at any of the three prompts.
            int old_osmode = Convert.ToInt16(Application.GetSystemVariable("OSMODE"));
            

            //-------------
            // Get the points from the user
            PromptPointResult res;
            PromptPointOptions ppo = new PromptPointOptions("");
            // Snap mode is set to a fixed value for the three picks only.
            Application.SetSystemVariable("Osmode", 129);
            ppo.Message = "\nWskaż lewy dolny punkt przekroju betonowego: ";
            res = doc.Editor.GetPoint(ppo);
            
            // Only a Cancel status ends the routine; the point is read from the result before the
            // status is checked.
            Point3d point1 = res.Value;
            if (res.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", old_osmode);
                return;
            }
            ppo.Message = "\nWskaż wysokość przekroju betonowego: ";
            ppo.UseBasePoint = true;
            // The height and width picks rubber-band from the first point.
            ppo.BasePoint = point1; 
            res = doc.Editor.GetPoint(ppo);
            Point3d point2 = res.Value;
            if (res.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", old_osmode);
                return;
            }
            ppo.Message = "\nWskaż szerokość przekroju betonowego: ";
            ppo.UseBasePoint = true;
            ppo.BasePoint = point1;
            res = doc.Editor.GetPoint(ppo);
            Point3d point3 = res.Value;
            if (res.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", old_osmode);
                return;
            }
            //-------------------------
            //---------------------
            double SKLAD_DIMSCALE = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));
            // t_umn converts the inputs to drawing units: INSUNITS 5 gives 0.1, 6 gives 0.001, and
            // anything else keeps 1. For example, a cover of 30 in a centimetre drawing becomes 3
            // units.
            int SKLAD_INSUNITS = Convert.ToUInt16(Application.GetSystemVariable("INSUNITS"));
            double t_umn = 1;
            
            //milimetry-default
            if ((SKLAD_INSUNITS == 5))//centymetry
            {
                t_umn = 0.1;
            }
            if ((SKLAD_INSUNITS == 6))//metry
            {
                t_umn = 0.001;
            }

            // GetPoint returns UCS coordinates, so the geometry is built in UCS and this matrix
            // moves the finished entities into world coordinates through TransformBy.
            Matrix3d curUCSMatrix = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d curUCS = curUCSMatrix.CoordinateSystem3d;
            //
            Matrix3d matUcsToWorld = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, curUCS.Origin, curUCS.Xaxis, curUCS.Yaxis, curUCS.Zaxis);
            //-------------------
            double srednicapreta_haka = 10 * this.srednicapreta * t_umn;
            if ((this.srednicapreta * 10) < 70) srednicapreta_haka = 70 * t_umn; // co najmniej 7cm

            // p2 and p3 are the top corners on the cover lines, p4 is the bottom-right corner (its
            // height taken from point3) and p5 is the bottom-left corner. p1 sits on the left
            // side, below p2 by 3·srednicapreta plus the hook plus 5 (all scaled); the polyline
            // starts there.
            Point2d p1 = new Point2d(point2.X + this.otulina_lewo * t_umn, point2.Y - this.otulina_gora * t_umn - 3 * this.srednicapreta * t_umn - srednicapreta_haka - 5 * t_umn);
            Point2d p2 = new Point2d(point2.X + this.otulina_lewo * t_umn, point2.Y - this.otulina_gora * t_umn);
            Point2d p3 = new Point2d(point3.X - this.otulina_prawo * t_umn, point2.Y - this.otulina_gora * t_umn);
            Point2d p4 = new Point2d(point3.X - this.otulina_prawo * t_umn, point3.Y + this.otulina_dol * t_umn);
            Point2d p5 = new Point2d(point1.X + this.otulina_lewo * t_umn, point1.Y + this.otulina_dol * t_umn);
            // p6 is p1 moved left by 3·srednicapreta plus the hook length; it is used only to set
            // the slant direction from p5.
            Point2d p6 = new Point2d(p1.X - 3 * this.srednicapreta * t_umn - srednicapreta_haka, p1.Y);
            //główną zmienne dla haków
            Vector2d directionVec1 = p6 - p5;
            Vector2d directionNormalize = directionVec1 * 1 / directionVec1.Length; // Normalize a direction vector -- wektor jednostkowy
            Vector2d leftSide = p2 - p5;
            double leftSideLength = leftSide.Length;//length of the jego normal
            //for upper vertex
            Point2d p8 = p5 + directionNormalize * leftSideLength;
            //And the second vertex of leader (offset to p1 to the left)
            Vector2d leftLeg = p2 - p1;
            double leftLegLength = leftLeg.Length;//length of the jego normal
            // Rotating the direction by +90° and subtracting it amounts to a 90° clockwise turn.
            // p7 is p8 moved that way by the p1–p2 length, which forms the closing hook segment.
            Point2d p7 = p8 - directionNormalize.RotateBy(Math.PI / 2) * leftLegLength;

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                //tworzenie warstw
                LayerTable lt = (LayerTable)tr.GetObject(database.LayerTableId, OpenMode.ForRead);
                ObjectId idlayer;
                // A missing layer is created with the colour chosen for this stirrup, while an
                // existing layer keeps its own colour. The table is opened for read and upgraded
                // only when a record must be added.
                if (lt.Has(nazwawarstwy2) == false)
                {
                    LayerTableRecord acLayerTableRec = new LayerTableRecord();
                    acLayerTableRec.Name = nazwawarstwy2;
                    acLayerTableRec.Color = Color.FromColorIndex(ColorMethod.ByAci, colorwydanie);
                    lt.UpgradeOpen();
                    var ltr = lt.Add(acLayerTableRec);
                    tr.AddNewlyCreatedDBObject(acLayerTableRec, true);
                    idlayer = lt[nazwawarstwy2];
                }
                else
                {
                    idlayer = lt[nazwawarstwy2];
                }
                //--------------------------
                //grupy
                DBDictionary groups = (DBDictionary)tr.GetObject(database.GroupDictionaryId, OpenMode.ForWrite);
                Group acGroup = new Group();
                groups.SetAt("*", acGroup);

                BlockTable acBlkTbl;
                BlockTableRecord acBlkTblRec;

                // Open the Block table for read
                acBlkTbl = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                // Paper space is used only when the Model tab is off and the editor is in the
                // layout's own paper viewport; drawing from inside a layout viewport goes to model
                // space.
                if ((czyModel == false) && (czyPapier == true))
                {
                    // Open the Block table record Paper space for write
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                     OpenMode.ForWrite) as BlockTableRecord;
                    SKLAD_DIMSCALE = 1;

                }
                else
                {
                    // Open the Block table record Model space for write
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                     OpenMode.ForWrite) as BlockTableRecord;
                }

                // All vertices have zero bulge, so the seven segments are straight.
                using (Polyline acPoly = new Polyline())
                {
                    acPoly.AddVertexAt(0, p1, 0, 0, 0);
                    acPoly.AddVertexAt(1, p2, 0, 0, 0);
                    acPoly.AddVertexAt(2, p3, 0, 0, 0);
                    acPoly.AddVertexAt(3, p4, 0, 0, 0);
                    acPoly.AddVertexAt(4, p5, 0, 0, 0);
                    //poziomy haczyk
                    acPoly.AddVertexAt(5, p8, 0, 0, 0);
                    acPoly.AddVertexAt(6, p7, 0, 0, 0);
                    // The colour index is also set on the entity itself, so it shows that colour
                    // regardless of the layer's colour.
                    acPoly.Layer = nazwawarstwy2;
                    acPoly.ColorIndex = colorwydanie;
                    acPoly.TransformBy(matUcsToWorld);
                    // Add the new object to the block table record and the transaction
                    acBlkTblRec.AppendEntity(acPoly);
                    tr.AddNewlyCreatedDBObject(acPoly, true);
                    acGroup.Append(acPoly.ObjectId);
                }
                // The group joins the transaction only after its member has been added.
                tr.AddNewlyCreatedDBObject(acGroup, true);
                // Save changes and dispose of the transaction
                tr.Commit();
            }
            // Restores the user's snap setting after a completed drawing.
            Application.SetSystemVariable("Osmode", old_osmode);
        }
        /// <summary>
        /// Draws the closed stirrup: a closed eight-vertex polyline with quarter-circle corners, a
        /// second outline offset from it by one bar diameter, and a short tick line. All three go
        /// on nazwawarstwy in colorsymbolu and are grouped together.
        /// </summary>
        public void RysujStrzemieZamknietyProsty()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database database = doc.Database;
            Editor ed = doc.Editor;
            //------------sprawdzenie na jakiej filozofii rysujemy

            bool czyModel = czymodel();//true == model
            bool czyPapier = IsInLayoutPaper();
            // Same snap save and restore, and the same three prompts, as the open routine.
            int old_osmode = Convert.ToInt16(Application.GetSystemVariable("OSMODE"));
            

            //-------------
            // Get the points from the user
            PromptPointResult res;
            PromptPointOptions ppo = new PromptPointOptions("");
            Application.SetSystemVariable("Osmode", 129);
            ppo.Message = "\nWskaż lewy dolny punkt przekroju betonowego: ";
            res = doc.Editor.GetPoint(ppo);

            Point3d point1 = res.Value;
            if (res.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", old_osmode);
                return;
            }
            ppo.Message = "\nWskaż wysokość przekroju betonowego: ";
            ppo.UseBasePoint = true;
            ppo.BasePoint = point1;
            res = doc.Editor.GetPoint(ppo);
            
            Point3d point2 = res.Value;
            if (res.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", old_osmode);
                return;
            }
            ppo.Message = "\nWskaż szerokość przekroju betonowego: ";
            ppo.UseBasePoint = true;
            ppo.BasePoint = point1;
            res = doc.Editor.GetPoint(ppo);
            Point3d point3 = res.Value;
            if (res.Status == PromptStatus.Cancel)
            {
                Application.SetSystemVariable("Osmode", old_osmode);
                return;
            }
            //-------------------------
            //---------------------
            double SKLAD_DIMSCALE = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));
            int SKLAD_INSUNITS = Convert.ToUInt16(Application.GetSystemVariable("INSUNITS"));
            double t_umn = 1;
            
            //milimetry-default
            if ((SKLAD_INSUNITS == 5))//centymetry
            {
                t_umn = 0.1;
            }
            if ((SKLAD_INSUNITS == 6))//metry
            {
                t_umn = 0.001;
            }

            Matrix3d curUCSMatrix = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d curUCS = curUCSMatrix.CoordinateSystem3d;
            //
            Matrix3d matUcsToWorld = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, curUCS.Origin, curUCS.Xaxis, curUCS.Yaxis, curUCS.Zaxis);
            //-------------------
            double srednicapreta_haka = 10 * this.srednicapreta * t_umn;
            // Same hook rule: ten bar diameters, never less than 70·t_umn.
            if ((this.srednicapreta * 10) < 70) srednicapreta_haka = 70 * t_umn; // co najmniej 7cm
            
            // Each side is inset one srednicapreta from its cover line, and each corner is cut
            // back a further 2·srednicanominalna to leave room for an arc. For example, with "8"
            // and a left cover of 25 in millimetres, p1.X = point1.X + 9.04 + 16 + 25 = point1.X +
            // 50.04. The points run counter-clockwise: p1–p2 along the bottom, p3–p4 up the right
            // side, p5–p6 across the top and p7–p8 down the left side.
            Point2d p1 = new Point2d(point1.X + (1 * this.srednicapreta + 2 * this.srednicanominalna) * t_umn + this.otulina_lewo * t_umn, point1.Y + this.otulina_dol * t_umn + this.srednicapreta * t_umn);
            Point2d p2 = new Point2d(point3.X - (1 * this.srednicapreta + 2 * this.srednicanominalna) * t_umn - this.otulina_prawo * t_umn, point1.Y + this.otulina_dol * t_umn + this.srednicapreta * t_umn);
            Point2d p3 = new Point2d(point3.X - 1 * this.srednicapreta * t_umn - this.otulina_prawo * t_umn, point1.Y + this.otulina_dol * t_umn + (1 * this.srednicapreta + 2 * this.srednicanominalna) * t_umn);
            Point2d p4 = new Point2d(point3.X - 1 * this.srednicapreta * t_umn - this.otulina_prawo * t_umn, point2.Y - this.otulina_gora * t_umn - (1 * this.srednicapreta + 2 * this.srednicanominalna) * t_umn);
            Point2d p5 = new Point2d(point3.X - (1 * this.srednicapreta + 2 * this.srednicanominalna) * t_umn - this.otulina_prawo * t_umn, point2.Y - this.otulina_gora * t_umn - 1 * this.srednicapreta * t_umn);
            Point2d p6 = new Point2d(point1.X + (1 * this.srednicapreta + 2 * this.srednicanominalna) * t_umn + this.otulina_lewo * t_umn, point2.Y - this.otulina_gora * t_umn - 1 * this.srednicapreta * t_umn);
            Point2d p7 = new Point2d(point1.X + 1 * this.srednicapreta * t_umn + this.otulina_lewo * t_umn, point2.Y - this.otulina_gora * t_umn - (1 * this.srednicapreta + 2 * this.srednicanominalna) * t_umn);
            Point2d p8 = new Point2d(point1.X + 1 * this.srednicapreta * t_umn + this.otulina_lewo * t_umn, point1.Y + this.otulina_dol * t_umn + (1 * this.srednicapreta + 2 * this.srednicanominalna) * t_umn);

            // p9 and p10 share one X, set 3·srednicapreta plus the hook length in from the left
            // cover. The pair runs from one srednicapreta below the top cover line up to that
            // line.
            Point2d p9 = new Point2d(point1.X + 3 * this.srednicapreta * t_umn + this.otulina_lewo * t_umn + srednicapreta_haka, point2.Y - this.otulina_gora * t_umn - 1 * this.srednicapreta * t_umn);
            Point2d p10 = new Point2d(point1.X + 3 * this.srednicapreta * t_umn + this.otulina_lewo * t_umn + srednicapreta_haka, point2.Y - this.otulina_gora * t_umn);

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                //tworzenie warstw
                LayerTable lt = (LayerTable)tr.GetObject(database.LayerTableId, OpenMode.ForRead);
                ObjectId idlayer;
                if (lt.Has(nazwawarstwy) == false)
                {
                    LayerTableRecord acLayerTableRec = new LayerTableRecord();
                    acLayerTableRec.Name = nazwawarstwy;
                    acLayerTableRec.Color = Color.FromColorIndex(ColorMethod.ByAci, colorsymbolu);
                    lt.UpgradeOpen();
                    var ltr = lt.Add(acLayerTableRec);
                    tr.AddNewlyCreatedDBObject(acLayerTableRec, true);
                    idlayer = lt[nazwawarstwy];
                }
                else
                {
                    idlayer = lt[nazwawarstwy];
                }
                //--------------------------
                //grupy
                DBDictionary groups = (DBDictionary)tr.GetObject(database.GroupDictionaryId, OpenMode.ForWrite);
                Group acGroup = new Group();
                groups.SetAt("*", acGroup);

                BlockTable acBlkTbl;
                BlockTableRecord acBlkTblRec;

                // Open the Block table for read
                acBlkTbl = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                if ((czyModel == false)&&(czyPapier == true))
                {
                    // Open the Block table record Paper space for write
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                     OpenMode.ForWrite) as BlockTableRecord;
                    SKLAD_DIMSCALE = 1;

                }
                else
                {
                    // Open the Block table record Model space for write
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                     OpenMode.ForWrite) as BlockTableRecord;
                }

                //Definition of line
                using (Line acLine = new Line())
                {
                    // The tick is built from UCS values at the first point's Z, then moved to
                    // world coordinates like the polyline.
                    acLine.StartPoint = new Point3d(p9.X, p9.Y, point1.Z);
                    acLine.Layer = nazwawarstwy;
                    acLine.EndPoint = new Point3d(p10.X, p10.Y, point1.Z);
                    acLine.ColorIndex = colorsymbolu;
                    acLine.TransformBy(matUcsToWorld);
                    acBlkTblRec.AppendEntity(acLine);
                    tr.AddNewlyCreatedDBObject(acLine, true);
                    acGroup.Append(acLine.ObjectId);
                }
                // Bulge is the tangent of a quarter of the arc angle, so tan(22.5°) = √2 − 1 ≈
                // 0.414 gives a 90° arc. A positive bulge turns counter-clockwise, matching the
                // vertex order, so each corner curves outward. With nominal 8, the arc from p2 to
                // p3 spans 16 in X and in Y, giving a radius of 16.
                double bulge90 = 2 / Math.Sqrt(2) - 1;
                using (Polyline acPoly = new Polyline())
                {
                    acPoly.AddVertexAt(0, p1, 0, 0, 0);
                    // The bulge on a vertex shapes the segment leaving it, so p2, p4, p6 and p8
                    // each start a corner arc.
                    acPoly.AddVertexAt(1, p2, bulge90, 0, 0);
                    acPoly.AddVertexAt(2, p3, 0, 0, 0);
                    acPoly.AddVertexAt(3, p4, bulge90, 0, 0);
                    acPoly.AddVertexAt(4, p5, 0, 0, 0);
                    acPoly.AddVertexAt(5, p6, bulge90, 0, 0);
                    acPoly.AddVertexAt(6, p7, 0, 0, 0);
                    acPoly.AddVertexAt(7, p8, bulge90, 0, 0);
                    // Closing the polyline adds the straight segment p8→p1.
                    acPoly.Closed = true;
                    acPoly.Layer = nazwawarstwy;
                    acPoly.ColorIndex = colorsymbolu;
                    acPoly.TransformBy(matUcsToWorld);
                    // Add the new object to the block table record and the transaction
                    acBlkTblRec.AppendEntity(acPoly);
                    tr.AddNewlyCreatedDBObject(acPoly, true);
                    acGroup.Append(acPoly.ObjectId);
                    // The offset distance is one srednicapreta, so the two outlines lie one bar
                    // thickness apart. Every curve returned is added to the space and to the
                    // group.
                    DBObjectCollection acDbObjColl = acPoly.GetOffsetCurves(this.srednicapreta * t_umn);// to jest promień dlatego nie ma 2* i pozniej średnica wewnetrzna +1* średnica

                    // Add the offset objects to the drawing 
                    // and to the transaction 
                    foreach (Entity acEnt in acDbObjColl)
                    {
                        acBlkTblRec.AppendEntity(acEnt);
                        tr.AddNewlyCreatedDBObject(acEnt, true);
                        acGroup.Append(acEnt.ObjectId);
                    }
                }
                // The group is handed to the transaction only after all of its members are in it.
                tr.AddNewlyCreatedDBObject(acGroup, true);
                // Save changes and dispose of the transaction
                tr.Commit();
            }
            // Restores the user's snap setting after a completed drawing.
            Application.SetSystemVariable("Osmode", old_osmode);
        }

        //--

        public static bool czymodel()
        {
            // TileMode is true while the Model tab is active.
            if (Application.DocumentManager.MdiActiveDocument.Database.TileMode) return true;
            else return false;
        }
        
        /// <summary>
        /// Returns true only when a layout tab is active and the editor's current viewport is the
        /// layout's paper-space viewport. A null id or any other viewport counts as model space.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            //--
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            if (db.TileMode) return false; // Model Space
            if (db.PaperSpaceVportId == ObjectId.Null) return false; // Model Space
            if (ed.CurrentViewportObjectId == ObjectId.Null) return false; // Model Space
            if (ed.CurrentViewportObjectId == db.PaperSpaceVportId) return true; // Paper Space
            return false; // Model Space
        }
        //--
        private void button_color_symb_Click(object sender, RoutedEventArgs e)
        {
            // The CAD colour dialog yields a Color. Its ColorIndex is kept for the layer and
            // entities, and its RGB value paints the swatch; cancelling leaves both unchanged.
            ZwSoft.ZwCAD.Windows.ColorDialog colorDialog = new ZwSoft.ZwCAD.Windows.ColorDialog();
            System.Windows.Forms.DialogResult result = colorDialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                ZwSoft.ZwCAD.Colors.Color color = colorDialog.Color;
                this.colorsymbolu = color.ColorIndex;
                byte red = color.ColorValue.R;
                byte green = color.ColorValue.G;
                byte blue = color.ColorValue.B;
                grid_color_symb.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(red, green, blue));
            }
        }

        /// <summary>
        /// Same as the symbol colour button, but for the open stirrup's colour and swatch.
        /// </summary>
        private void button_color_wydanie_Click(object sender, RoutedEventArgs e)
        {
            ZwSoft.ZwCAD.Windows.ColorDialog colorDialog = new ZwSoft.ZwCAD.Windows.ColorDialog();
            System.Windows.Forms.DialogResult result = colorDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                ZwSoft.ZwCAD.Colors.Color color = colorDialog.Color;
                this.colorwydanie = color.ColorIndex;
                byte red = color.ColorValue.R;
                byte green = color.ColorValue.G;
                byte blue = color.ColorValue.B;
                grid_color_wydanie.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(red, green, blue));
            }
        }

        /// <summary>
        /// Hands a fixed web address to the shell, which opens it in the default handler.
        /// </summary>
        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.toolbox.example");
        }
        //--
    }
}
