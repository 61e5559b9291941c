/*
 * Lets the user pick a bar size and a hook option, then draws a reinforcing bar outline as one
 * closed polyline in the current drawing. UserControl_Loaded restores the last combobox index and
 * checkbox state from Settings1. button_kod00_Click writes them back, closes the window and calls
 * DrawRebar. DrawRebar asks for three points and derives the bar width from the paired entries of
 * srednica and zeberko_pol. It offsets the picked line to the chosen side, builds the outline in
 * UCS coordinates, moves it to WCS, and stores it on its layer inside a new anonymous group.
 * czymodel and IsInLayoutPaper choose between model and paper space.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwApp = ZwSoft.ZwCAD.ApplicationServices.Application;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.IO;
using System.Diagnostics;
using ZwSoft.ZwCAD.Runtime;
using System.Resources;

namespace pret_kod_00_zw
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>      

    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Both arrays are indexed by the same combobox SelectedIndex, so they must keep the same
        /// length and order. Entries use a comma decimal separator, which ParseMm turns into a
        /// point.
        /// </summary>
        string[] srednica = { "4,5", "5", "6", "8", "10", "12", "14", "16", "18", "20", "22", "25", "28", "32" };
        string[] zeberko_pol = { "0,3", "0,32", "0,42", "0,52", "0,65", "0,78", "0,91", "1,04", "1,17", "1,30", "1,43", "1,63", "1,82", "2,08" };

        /// <summary>
        /// Every bar is drawn on this layer, and DrawRebar creates it when the drawing does not
        /// have it.
        /// </summary>
        string layername = "PI_ZBROJ_KOD_00";
        public UserControl1()
        {
            InitializeComponent();

        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //ustawienie ikony na pasku 
            string path_localization = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            // Looks for the icon next to the plugin assembly; if the file is missing, the window
            // keeps its default icon.
            string images_localization = Path.GetDirectoryName(path_localization) + @"\pi_icon32x32.ico";
            Uri fileUri = new Uri(images_localization, UriKind.RelativeOrAbsolute);
            if (File.Exists(images_localization))
                Window.GetWindow(this).Icon = BitmapFrame.Create(fileUri);
            //koniec                        

            //wczytanie ustawien

            combobox_kod00srednica.ItemsSource = srednica;
            // Restores the index saved by the last click; ItemsSource must be set first so the
            // index can select an entry.
            combobox_kod00srednica.SelectedIndex = Settings1.Default.srednica00;
            if (Settings1.Default.hak == false)
                checkbox_hak.IsChecked = false;
            if (Settings1.Default.hak == true)
                checkbox_hak.IsChecked = true;
        }

        private void button_kod00_Click(object sender, RoutedEventArgs e)
        {
            //zapisanie ustawien w pluginie
            Settings1.Default.srednica00 = combobox_kod00srednica.SelectedIndex;


            // A null IsChecked counts as checked here, the same test DrawRebar uses to choose the
            // hooked outline.
            if (checkbox_hak.IsChecked == false)
                Settings1.Default.hak = false;
            if (checkbox_hak.IsChecked != false)
                Settings1.Default.hak = true;
            // The window closes before the point prompts start. DrawRebar still reads this
            // control's combobox and checkbox afterwards, and they keep their values.
            Window.GetWindow(this).Close();

            DrawRebar();
        }

        /// <summary>
        /// Reads the selection of this control instance, so it relies on the combobox and checkbox
        /// still holding the values the user chose.
        /// </summary>
        public void DrawRebar()
        {
            Document doc = ZwApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            bool model = czymodel();
            bool LayoutPaper = IsInLayoutPaper();

            // zeberko is half the bar value plus the paired zeberko_pol value, and the outline is
            // drawn 2*zeberko wide. For example, index 5 gives 12/2 + 0.78 = 6.78.
            double zeberko = ParseMm(srednica[combobox_kod00srednica.SelectedIndex]) / 2 + ParseMm(zeberko_pol[combobox_kod00srednica.SelectedIndex]);
            double rozm = Convert.ToDouble(ZwApp.GetSystemVariable("DIMSCALE"));
            int insunits = Convert.ToUInt16(ZwApp.GetSystemVariable("INSUNITS"));
            double skalaJednostek = 1;

            // INSUNITS 5 and 6, centimetre and metre drawings, scale millimetre values by 0.1 and
            // 0.001. Any other value keeps 1, and paper space always uses 1.
            if (insunits == 5)
                skalaJednostek = 0.1;
            if (insunits == 6)
                skalaJednostek = 0.001;
            if (IsInLayoutPaper())
                skalaJednostek = 1;

            //pobranie punktów poczatkowego i koncowego:

            PromptPointResult pErg;

            PromptPointOptions pPtOpts = new PromptPointOptions("");
            pPtOpts.Message = "\nWskaż pierwszy punkt na pręcie: ";
            pErg = doc.Editor.GetPoint(pPtOpts);
            Point3d PunktPoczatkowy = pErg.Value;

            // Only a Cancel status ends the command, and the same test follows each of the next
            // two prompts.
            if (pErg.Status == PromptStatus.Cancel) return;


            pPtOpts.Message = "\nWskaż drugi punkt na pręcie: ";
            // With the first point as base point, a rubber band line follows the cursor while the
            // second and third points are picked.
            pPtOpts.UseBasePoint = true;
            pPtOpts.BasePoint = PunktPoczatkowy;
            pErg = doc.Editor.GetPoint(pPtOpts);
            Point3d PunktKoncowy = pErg.Value;

            if (pErg.Status == PromptStatus.Cancel) return;

            pPtOpts.Message = "\nWskaż ułożenie punktu wstawienia - góra lub dół lub lewo-prawo dla środka: ";
            pPtOpts.UseBasePoint = true;
            pPtOpts.BasePoint = PunktPoczatkowy;
            pErg = doc.Editor.GetPoint(pPtOpts);
            Point3d PunktWstawienia = pErg.Value;

            if (pErg.Status == PromptStatus.Cancel)
            {
                return;
            }

            //obliczenie zalerznosci z kolejnoscia wybory podanych punktów

            Vector3d p2 = PunktKoncowy - PunktPoczatkowy;
            // I1a is the unit direction of the bar. I1e drops its Z, and I1f turns it 90 degrees
            // counterclockwise to give the left-hand normal used for every side offset.
            Vector3d I1a = (p2 * 1) / p2.Length;

            Vector2d I1e = new Vector2d(I1a.X, I1a.Y);
            Vector2d I1f = I1e.RotateBy(Math.PI * 0.5);

            Vector3d I1g = new Vector3d(I1f.X, I1f.Y, p2.Z);

            //przygotowanie matryc dla prętów i obróotu oraz przesuniecia
            Vector3d p3 = PunktWstawienia - PunktPoczatkowy;


            Vector2d Ra = new Vector2d(p2.X, p2.Y);
            Vector2d Rb = new Vector2d(p3.X, p3.Y);

            Matrix3d currDoc_matrix = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d currDoc_matrix_koord = ed.CurrentUserCoordinateSystem.CoordinateSystem3d;

            // Maps UCS coordinates to WCS. The picked points are used as UCS values, and the
            // finished polyline is moved into WCS with this matrix.
            Matrix3d ucsDoWcs = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, currDoc_matrix_koord.Origin, currDoc_matrix_koord.Xaxis, currDoc_matrix_koord.Yaxis, currDoc_matrix_koord.Zaxis);
            Matrix3d mat_butt12 = ed.CurrentUserCoordinateSystem.Inverse();

            // Vector2d angles lie in [0, 2π), and the outline is always drawn 2*zeberko wide to
            // the right of the shifted line. Equal angles mean the third point lies along the bar
            // direction, so the line shifts one zeberko left and the outline is centred on the
            // picked line.
            if (Ra.Angle == Rb.Angle | Ra.Angle == -Rb.Angle)
            {
                PunktPoczatkowy = PunktPoczatkowy + I1g * zeberko * skalaJednostek;
                PunktKoncowy = PunktKoncowy + I1g * zeberko * skalaJednostek;
            }
            else
            {
                // The condition holds when the third point is clockwise from the bar direction,
                // that is, to its right; the outline then stays right of the picked line.
                // Otherwise the line shifts 2*zeberko left, so the outline lies on the left.
                // Example: for a bar along +X (angle 0), a third point at 3π/2 meets the second
                // clause and gets no shift, while one at π/2 meets no clause and is shifted.
                if (!(((Ra.Angle <= Math.PI) & (Rb.Angle < Ra.Angle)) |
                    ((Ra.Angle < Math.PI) & (Rb.Angle > (Ra.Angle + Math.PI))) |
                    ((Ra.Angle > Math.PI) & (Rb.Angle < Ra.Angle) & (Rb.Angle > (Ra.Angle - Math.PI)))))
                {
                    PunktPoczatkowy = PunktPoczatkowy + I1g * zeberko * skalaJednostek * 2;
                    PunktKoncowy = PunktKoncowy + I1g * zeberko * skalaJednostek * 2;
                }
            }

            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            {

                // The group goes into the dictionary under the name "*", which gives it a unique
                // anonymous name. It is registered with the transaction only after the polyline
                // has been appended.
                DBDictionary acGroupDict = (DBDictionary)acTrans.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                Group acGroup = new Group();
                // Wstaw grupę do słownika grup wraz z jej unikatową nazwą 
                acGroupDict.SetAt("*", acGroup);


                //pobieram blok aktwynej listy

                BlockTable acBlkTbl;
                BlockTableRecord acBlkTblRec;
                acBlkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                // Paper space is used only when the Model tab is off and the paper space viewport
                // is current. A model space viewport on a layout still draws into model space.
                if (!model & LayoutPaper)
                {
                    acBlkTblRec = (acTrans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord);
                    rozm = 1;
                }
                else
                {
                    acBlkTblRec = (acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord);
                }


                LayerTable acLyrTbl;
                acLyrTbl = acTrans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                if (!acLyrTbl.Has(layername))
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = layername;

                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 7);

                    // The layer table was opened for read, so it has to be upgraded before Add.
                    acLyrTbl.UpgradeOpen();
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);

                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }


                double promienGiecia,dlugoscHaka,bulge;

                // The bend radius is 4 half-values for values up to 16 and 7 half-values above
                // that, so 12 gives 24 and 20 gives 70. The hook leg is 5 times the value, which
                // is 60 for 12.
                if (ParseMm(srednica[combobox_kod00srednica.SelectedIndex]) <= 16)
                {
                  promienGiecia = 4*(ParseMm(srednica[combobox_kod00srednica.SelectedIndex])/2);
                }
                else
                {
                  promienGiecia = 7*(ParseMm(srednica[combobox_kod00srednica.SelectedIndex])/2);
                }

                dlugoscHaka = ParseMm(srednica[combobox_kod00srednica.SelectedIndex])*5;
                // sqrt(2) - 1, about 0.414, is tan(22.5°), the bulge of a 90-degree arc; its sign
                // sets the direction of the turn.
                bulge = ((2/Math.Sqrt(2))-1);

                // The hooked outline runs along the right edge from the start and turns through a
                // quarter arc of radius promienGiecia. It then goes down a hook leg of length
                // dlugoscHaka, crosses the 2*zeberko hook end, and returns through a concentric
                // arc of radius promienGiecia + 2*zeberko. Both arcs are centred 2*zeberko +
                // promienGiecia back from the end point and to its right, and closing the polyline
                // joins vertex 7 to vertex 0.
                if (checkbox_hak.IsChecked != false)
                {
                    //rysuje pręt haczykowy
                    using (Polyline acPoly = new Polyline())
                    {
                        acPoly.AddVertexAt(0, new Point2d(PunktPoczatkowy.X, PunktPoczatkowy.Y), 0.0, 0.0, 0.0);
                        acPoly.AddVertexAt(1, new Point2d(PunktPoczatkowy.X, PunktPoczatkowy.Y) - I1e.RotateBy(Math.PI*0.5)*2*zeberko*skalaJednostek, 0.0, 0.0, 0.0);
                        acPoly.AddVertexAt(2, new Point2d(PunktKoncowy.X, PunktKoncowy.Y) - I1e.RotateBy(Math.PI*0.5)*2*zeberko*skalaJednostek - I1e*(2*zeberko + promienGiecia)*skalaJednostek, -bulge, 0.0, 0.0);
                        acPoly.AddVertexAt(3, new Point2d(PunktKoncowy.X, PunktKoncowy.Y) - I1e.RotateBy(Math.PI*0.5)*(2*zeberko + promienGiecia)*skalaJednostek - I1e*(2*zeberko)*skalaJednostek, 0.0, 0.0, 0.0);
                        acPoly.AddVertexAt(4, new Point2d(PunktKoncowy.X, PunktKoncowy.Y) - I1e.RotateBy(Math.PI*0.5)*(2*zeberko + promienGiecia + dlugoscHaka)*skalaJednostek - I1e*(2*zeberko)*skalaJednostek, 0.0, 0.0, 0.0);
                        acPoly.AddVertexAt(5, new Point2d(PunktKoncowy.X, PunktKoncowy.Y) - I1e.RotateBy(Math.PI*0.5)*(2*zeberko + promienGiecia + dlugoscHaka)*skalaJednostek, 0.0, 0.0, 0.0);
                        acPoly.AddVertexAt(6, new Point2d(PunktKoncowy.X, PunktKoncowy.Y) - I1e.RotateBy(Math.PI*0.5)*(2*zeberko + promienGiecia)*skalaJednostek, bulge, 0.0, 0.0);
                        acPoly.AddVertexAt(7, new Point2d(PunktKoncowy.X, PunktKoncowy.Y) - I1e*(2*zeberko + promienGiecia)*skalaJednostek, 0.0, 0.0, 0.0);

                        acPoly.Closed = true; 
                        acPoly.Layer = layername;
                        // The vertices were built in UCS coordinates, so the polyline is moved to
                        // WCS before it is added to the database.
                        acPoly.TransformBy(ucsDoWcs);
                        acBlkTblRec.AppendEntity(acPoly);
                        acTrans.AddNewlyCreatedDBObject(acPoly, true);
                        acGroup.Append(acPoly.ObjectId);
                    };

                }
                else
                {
                    // rysuje pręt nie haczykowy
                    using (Polyline acPoly = new Polyline())
                    {
                        // The straight outline is a rectangle between the shifted line and its
                        // copy 2*zeberko to the right.
                        acPoly.AddVertexAt(0, new Point2d(PunktPoczatkowy.X, PunktPoczatkowy.Y), 0.0, 0.0, 0.0);
                        acPoly.AddVertexAt(1, new Point2d(PunktPoczatkowy.X, PunktPoczatkowy.Y) - I1e.RotateBy(Math.PI * 0.5) * 2 * zeberko * skalaJednostek, 0.0, 0.0, 0.0);
                        acPoly.AddVertexAt(2, new Point2d(PunktKoncowy.X, PunktKoncowy.Y) - I1e.RotateBy(Math.PI * 0.5) * 2 * zeberko * skalaJednostek, 0.0, 0.0, 0.0);
                        acPoly.AddVertexAt(3, new Point2d(PunktKoncowy.X, PunktKoncowy.Y), 0.0, 0.0, 0.0);

                        acPoly.Closed = true;
                        acPoly.Layer = layername;
                        acPoly.TransformBy(ucsDoWcs);
                        acBlkTblRec.AppendEntity(acPoly);
                        acTrans.AddNewlyCreatedDBObject(acPoly, true);
                        acGroup.Append(acPoly.ObjectId);
                    };

                }

                
                // Registering the group last means it already holds the polyline at commit. If the
                // method leaves before Commit, the transaction writes nothing.
                acTrans.AddNewlyCreatedDBObject(acGroup, true);
                acTrans.Commit();

            }
        }

        /// <summary>
        /// Returns the database TileMode, which is true while the Model tab is active.
        /// </summary>
        public static bool czymodel()
        {
            Document doc = ZwApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            if (db.TileMode == true) return true;
            return false;
        }
        
        /// <summary>
        /// Returns true only when the Model tab is off and the editor's current viewport is the
        /// layout's paper space viewport; a model space viewport on a layout gives false.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            Document doc = ZwApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // Not in paper space if in model space tiled viewport
            if (db.TileMode == true) return false;
            // Not in paper sapcer -> PaperSpaceVportId is NullObjectId
            if (db.PaperSpaceVportId == ObjectId.Null) return false;
            if (ed.CurrentViewportObjectId == ObjectId.Null) return false;
            if (ed.CurrentViewportObjectId == db.PaperSpaceVportId) return true;

            return false;
        }

        private static double ParseMm(string value)
        {
            // Commas become points and the text is parsed with the invariant culture, so the
            // result does not depend on the system locale.
            return double.Parse(value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Hands the fixed string to Process.Start.
            Process.Start("www.plugins.example");
        }
    }
}
