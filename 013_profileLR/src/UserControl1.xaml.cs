/*
 * Lets the user pick an equal-leg angle section from a SQLite catalogue and draw it in the active
 * ZwCAD drawing, either as a filled cross-section, a top view or a side view. On load, the panel
 * creates the catalogue table if needed, seeds it when empty, binds it to the grid and restores
 * the last choices from Settings1. The draw button creates the dedicated layers, closes the host
 * window and runs one drawing routine. That routine reads the selected grid row by column
 * position. Afterwards the handler writes the current choices back to Settings1. Catalogue sizes
 * are in millimetres and are divided by a factor chosen from INSUNITS, which is read once when the
 * control is created.
 */
using System;
using System.IO;
using System.Windows;
using System.Reflection;
using System.Windows.Controls;
using System.Data;
using System.Data.SQLite;
using baza_zbrojenia;
using System.Net.NetworkInformation;
using System.Windows.Media.Imaging;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Colors;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace profile_LR
{
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Local file path of the running assembly. The constructor takes its folder to find the
        /// Bazy subfolder that holds the catalogue database.
        /// </summary>
        private string path = new System.Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
        
        // ustawienia dla insunits
        private int insunits = System.Convert.ToInt16(Application.GetSystemVariable("INSUNITS"));
        /// <summary>
        /// Divisor applied to every catalogue size before drawing. The draw routines set it to 1,
        /// 10 or 1000 for INSUNITS 4, 5 or 6 (millimetres, centimetres, metres). For any other
        /// INSUNITS value it keeps whatever it last held, starting at 1, so sizes are then used as
        /// millimetres.
        /// </summary>
        private int mnoznik = 1;

        // db connection
        private SQLiteConnection db_con;
        /// <summary>
        /// Filled by Pobierz_dane_profili and replaced by Wyswietl_dane_w_grid. The loader reads
        /// its row count to decide whether to seed the catalogue; after display it backs the grid's
        /// items.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Prepares the grid and the SQLite connection but opens nothing. Each database method
        /// below opens the connection and closes it again around its own command.
        /// </summary>
        public UserControl1()
        {
            // Builds the controls declared in the XAML; the grid settings that follow need
            // dataGrid to exist already.
            InitializeComponent();
            
            // The grid is selection-only. The draw routines read the selected row by column
            // position, so rows must keep the catalogue's column order and values.
            dataGrid.CanUserAddRows = false;
            dataGrid.CanUserDeleteRows = false;
            dataGrid.IsReadOnly = true;
            
            // connect
            string path01 = System.IO.Path.GetDirectoryName(path) + @"\Bazy\profile.wgb";
            // The catalogue file sits next to the assembly in Bazy\profile.wgb. SQLite ignores the
            // extension and opens it as a version 3 database.
            db_con = new SQLiteConnection("Data Source = " + path01 + "; Version = 3");
        }

        /// <summary>
        /// Draw button handler. Nothing is drawn until a row is selected. Otherwise it creates the
        /// layers, closes the host window so the editor can take input, runs the routine for the
        /// checked view, and then stores the control states in Settings1 for the next load.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            //if no item is selected
            if (dataGrid.SelectedIndex == -1)
            {
                // Without a selection the handler stops here, so neither drawing nor the settings
                // block below runs.
                MessageBox.Show("Wybierz rekord z tabeli powyżej", "Przybornik-Info");
            }
            else
            {
                // Layers must exist first, because the routines assign PI_STAL, PI_STAL_SZRAF and
                // PI_STAL_OSIE by name when the dedicated-layer box is ticked.
                Wstawwarstwy();
                if (radiobutton_profil.IsChecked == true)
                {
                    // The window is closed before the routine runs, so the selection prompt or
                    // drag that follows happens in the drawing. The control object itself stays in
                    // memory, and the settings block below still reads its check states.
                    Window.GetWindow(this).Close();
                    Rysuj_profil();
                }
                // The three view tests are independent ifs. With radio buttons only one is
                // checked, so exactly one routine runs for a normal selection.
                if (radiobutton_Widok_góra.IsChecked == true)
                {
                    Window.GetWindow(this).Close();
                    RysujWidokzGory();
                }
                if (radiobutton_Widok_bok.IsChecked == true)
                {
                    Window.GetWindow(this).Close();
                    RysujWidokzBoku();
                }

                // zapisanie danych o ostatniej pozycji z tabeli grid
                Settings1.Default.Index = dataGrid.SelectedIndex;

                // check boxes
                if (checkbox_rysujosie.IsChecked == true) Settings1.Default.Osie = true;
                // IsChecked is a nullable bool, so each box is tested against true and against
                // false separately. An indeterminate (null) state matches neither test and leaves
                // the stored setting unchanged.
                if (checkbox_rysujosie.IsChecked == false) Settings1.Default.Osie = false;

                if (checkbox_dedykowana_warstwa.IsChecked == true) Settings1.Default.Warstwa = true;
                if (checkbox_dedykowana_warstwa.IsChecked == false) Settings1.Default.Warstwa = false;

                // Polozenie stores the alignment radio buttons as 0 for radiobutton_dół, 1 for
                // radiobutton_srodek and 2 for radiobutton_gora. UserControl_Loaded reads the same
                // codes back.
                if (radiobutton_dół.IsChecked == true) Settings1.Default.Polozenie = 0;
                if (radiobutton_srodek.IsChecked == true) Settings1.Default.Polozenie = 1;
                if (radiobutton_gora.IsChecked == true) Settings1.Default.Polozenie = 2;

                if (checkbox_kreskuj.IsChecked == true) Settings1.Default.Kreskuj = true; 
                if (checkbox_kreskuj.IsChecked == false) Settings1.Default.Kreskuj = false; 
                
                if (checkbox_obrot.IsChecked == true) Settings1.Default.Obrot = true; 
                if (checkbox_obrot.IsChecked == false) Settings1.Default.Obrot = false; 
                

                // Widok records which routine ran: 0 for Rysuj_profil, 1 for RysujWidokzGory and 2
                // for RysujWidokzBoku, matching the branches above.
                if (radiobutton_profil.IsChecked == true) Settings1.Default.Widok = 0;
                if (radiobutton_Widok_góra.IsChecked == true) Settings1.Default.Widok = 1;
                if (radiobutton_Widok_bok.IsChecked == true) Settings1.Default.Widok = 2;
            }
        }

        /// <summary>
        /// Draws a side view along an existing axis line picked by the user. The axis is restyled
        /// as dash-dot, and three parallel lines are added at signed perpendicular offsets: two
        /// solid yellow, and the third red with the dashed linetype. All new lines go into one new
        /// group that is committed in the same transaction as the linetypes and the restyled axis.
        /// </summary>
        private void RysujWidokzBoku()
        {
            // Example: h = 50 from the catalogue stays 50 with INSUNITS 4, becomes 5 with INSUNITS
            // 5, and becomes 0.05 with INSUNITS 6.
            if (insunits == 4) this.mnoznik = 1;
            if (insunits == 5) this.mnoznik = 10;
            if (insunits == 6) this.mnoznik = 1000;

            // The selected item is cast to DataRowView and read by column index. These positions
            // must match the column order set in Createkolumnifnotexist, or the wrong sizes are
            // drawn.
            double h = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / this.mnoznik;
            double t = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / this.mnoznik; ;
            // zs comes from column 6, the centroid distance [zs=ys] in centimetres, so it is
            // multiplied by 10. t comes from column 3, the leg thickness. For LR 50x50x5 in mm
            // this gives h = 50, t = 5, zs = 14.
            double zs = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[6]) * 10 / this.mnoznik;

            // Works on whichever drawing is active when the routine runs; the window has already
            // closed, so that is the drawing the user sees.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            PromptSelectionOptions pso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();

            // The target space is model space unless tile mode is off and the paper-space viewport
            // itself is current. Czymodel and IsInLayoutPaper decide this.
            bool modelspace = Czymodel();
            bool paperspace = IsInLayoutPaper();
            var TILEMODE = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            // SingleOnly ends the prompt after the first pick, so the set normally holds one
            // entity. The loop below still processes every id it contains.
            pso.SingleOnly = true;
            psr = doc.Editor.GetSelection(pso);

            // A cancelled prompt leaves before any transaction starts. Any other status that is
            // not OK reaches the message in the else branch, and nothing is written.
            if (psr.Status == PromptStatus.Cancel) return;
            // The transaction is opened even for statuses that are not OK. In that case the else
            // branch creates nothing and the transaction ends without a commit, so the drawing is
            // unchanged.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    // The group dictionary is opened for write so the new group can be added to
                    // it. The group then collects the three new lines so they move and select as
                    // one.
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);

                    Group grp = new Group(); // create a new empty group object
                    gd.SetAt("*", grp);      // insert the new group to the dictionary

                    // The block table is only read. Just the chosen space record is opened for
                    // write, to take the new lines.
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                    BlockTableRecord btr;

                    // This is true unless modelspace is false and paperspace is true. Rysuj_profil
                    // writes the same rule as its negation.
                    if (modelspace == true || paperspace == false)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }

                    SelectionSet ss = psr.Value;

                    foreach (ObjectId id in ss.GetObjectIds())
                    {
                        // Opened for write because a picked line has its linetype changed to the
                        // dash-dot pattern below.
                        Entity ent = tr.GetObject(id, OpenMode.ForWrite) as Entity;

                        string type = ent.GetType().ToString();
                        string prefix = "PI_";

                        // Linetypes are looked up and created inside the loop, but the Has checks
                        // mean each name is added at most once per drawing.
                        LinetypeTable lt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                        // Defines the dashed pattern: a 1.56 dash and a 0.39 gap. Negative lengths
                        // are gaps, so PatternLength 1.95 is the sum of their absolute values.
                        if (false == lt.Has(prefix + "KRESKOWA(13mm)"))
                        {
                            using (LinetypeTableRecord ltt = new LinetypeTableRecord())
                            {
                                ltt.Name = prefix + "KRESKOWA(13mm)";
                                ltt.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                                ltt.PatternLength = 1.95;
                                ltt.NumDashes = 2;
                                ltt.SetDashLengthAt(0, 1.56);
                                ltt.SetDashLengthAt(1, -0.39);
                                // dodanie ltT do tablicy linetypes
                                ObjectId ltid = lt.Add(ltt);
                                tr.AddNewlyCreatedDBObject(ltt, true);
                            }
                        }

                        // Here the dash-dot pattern is ten times the size used in RysujWidokzGory
                        // and Rysuj_profil: 31.2 + 3.9 + 0.65 + 3.9 = 39.65. Whichever routine
                        // first creates the name fixes its scale in that drawing, since later
                        // calls find it with Has and skip creation.
                        if (false == lt.Has(prefix + "KRESKA_KROPKA(13mm)"))
                        {
                            using (LinetypeTableRecord ltt = new LinetypeTableRecord())
                            {
                                ltt.Name = prefix + "KRESKA_KROPKA(13mm)";
                                ltt.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                                ltt.PatternLength = 39.65;
                                ltt.NumDashes = 4;

                                ltt.SetDashLengthAt(0, 31.2);
                                ltt.SetDashLengthAt(1, -3.9);
                                ltt.SetDashLengthAt(2, 0.65);
                                ltt.SetDashLengthAt(3, -3.9);

                                // dodanie ltT do tablicy linetypes
                                ObjectId ltid = lt.Add(ltt);
                                tr.AddNewlyCreatedDBObject(ltt, true);
                            }
                        }

                        // The type is compared by full class name, so only a plain Line is
                        // accepted. Any other entity triggers the message in the else branch and
                        // adds no lines.
                        if (type == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {

                            Line ln = ent as Line;
                            ln.Linetype = prefix + "KRESKA_KROPKA(13mm)";
                            // Builds a unit vector perpendicular to the axis in the XY plane. The
                            // axis direction is normalised, reduced to 2D, turned 90°
                            // counter-clockwise and lifted back at the start point's Z. Positive
                            // multiples therefore point to the left of the StartPoint→EndPoint
                            // direction.
                            Vector3d ntArc = ln.EndPoint - ln.StartPoint;
                            Vector3d newVectorArc = (ntArc * 1.0) / ntArc.Length;
                            Vector2d v1Arc = new Vector2d(newVectorArc.X, newVectorArc.Y);
                            Vector2d vNewArc = v1Arc.RotateBy(Math.PI / 2);
                            Point2d p2dNewCenterArc = new Point2d(ln.StartPoint.X, ln.StartPoint.Y) + vNewArc;
                            Point3d p3dNewCenterArc = new Point3d(p2dNewCenterArc.X, p2dNewCenterArc.Y, ln.StartPoint.Z);
                            // ptCenterVectorArc equals vNewArc with zero Z. Example: an axis from
                            // (0,0) to (10,0) gives (0,1), so the h − zs line lands at y = 36 for
                            // 50x50x5 in millimetres. An axis from (0,0) to (0,10) gives (−1,0)
                            // instead.
                            Vector3d ptCenterVectorArc = p3dNewCenterArc - ln.StartPoint;
                            
                            using (Line Ln = new Line())
                            {
                                // The three edges sit at signed offsets from the picked centroid
                                // axis: far face at h − zs, heel face at −zs, and inner face of
                                // the other leg at t − zs. For 50x50x5 these are +36, −14 and −9.
                                Ln.StartPoint = ln.StartPoint + ptCenterVectorArc * (h - zs);
                                Ln.EndPoint = ln.EndPoint + ptCenterVectorArc * (h - zs);

                                // ColorIndex values are AutoCAD Color Index numbers: 2 draws the
                                // two visible edges yellow and 1 draws the third edge red.
                                Ln.ColorIndex = 2;

                                // Without the dedicated-layer box the lines stay on the current
                                // layer.
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    Ln.Layer = "PI_STAL";
                                }

                                // Each line is appended to the space and registered with the
                                // transaction before its ObjectId goes into the group.
                                // Group.Append needs an id that already belongs to the database.
                                btr.AppendEntity(Ln);
                                tr.AddNewlyCreatedDBObject(Ln, true);
                                grp.Append(Ln.ObjectId);
                            }
                            using (Line Ln = new Line())
                            {
                                Ln.StartPoint = ln.StartPoint - ptCenterVectorArc * (zs);
                                Ln.EndPoint = ln.EndPoint - ptCenterVectorArc * (zs);

                                Ln.ColorIndex = 2;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    Ln.Layer = "PI_STAL";
                                }

                                btr.AppendEntity(Ln);
                                tr.AddNewlyCreatedDBObject(Ln, true);
                                grp.Append(Ln.ObjectId);
                            }
                            using (Line Ln = new Line())
                            {
                                Ln.StartPoint = ln.StartPoint - ptCenterVectorArc * (zs - t);
                                Ln.EndPoint = ln.EndPoint - ptCenterVectorArc * (zs - t);
                                // In this routine the t − zs edge is red and gets the dashed
                                // linetype. RysujWidokzGory draws the same edge yellow and solid.
                                Ln.ColorIndex = 1;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    Ln.Layer = "PI_STAL";
                                }

                                Ln.Linetype = prefix + "KRESKOWA(13mm)";

                                btr.AppendEntity(Ln);
                                tr.AddNewlyCreatedDBObject(Ln, true);
                                grp.Append(Ln.ObjectId);
                            }
                        }
                        else
                        {
                            // Shown once per non-line entity in the set. The transaction still
                            // commits afterwards, keeping the group and any linetypes created
                            // above.
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }
                    // foreach zakończenie

                    tr.AddNewlyCreatedDBObject(grp, true);
                    // The group is registered only after its members are appended. A single commit
                    // then keeps the linetypes, the restyled axis, the three lines and the group
                    // together.
                    tr.Commit();
                }
                else
                {
                    // Reached for statuses other than OK and Cancel, such as an error or an empty
                    // result. Nothing is created.
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }


        }
        /// <summary>
        /// Draws a top view. It uses the same prompt, target space, perpendicular vector and
        /// offsets as RysujWidokzBoku, but all three lines are yellow with the default linetype. If
        /// the dash-dot linetype is missing, it is created at the smaller scale also used by
        /// Rysuj_profil.
        /// </summary>
        private void RysujWidokzGory()
        {
            if (insunits == 4) this.mnoznik = 1;
            if (insunits == 5) this.mnoznik = 10;
            if (insunits == 6) this.mnoznik = 1000;

            // Example for LR 40x40x4 in millimetres: h = 40, t = 4 and zs = 1.120 × 10 = 11.2.
            // That gives offsets of +28.8, −11.2 and −7.2 from the axis.
            double h = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / this.mnoznik;
            double t = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / this.mnoznik;
            // As in the side view: h is the leg length, t is the thickness from column 3, and zs
            // is the centroid distance from column 6, multiplied by 10 to convert centimetres to
            // millimetres.
            double zs = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[6]) * 10 / this.mnoznik;
            
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            PromptSelectionOptions pso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();

            bool modelspace = Czymodel();
            bool paperspace = IsInLayoutPaper();
            var TILEMODE = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            pso.SingleOnly = true;
            psr = doc.Editor.GetSelection(pso);

            // As in the side view, cancelling returns before a transaction starts; other statuses
            // that are not OK show the message below.
            if (psr.Status == PromptStatus.Cancel) return;
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);

                    Group grp = new Group(); // create a new empty group object
                    gd.SetAt("*", grp);      // insert the new group to the dictionary

                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                    BlockTableRecord btr;

                    // Model space unless tile mode is off and the paper-space viewport is current.
                    if (modelspace == true || paperspace == false)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }

                    SelectionSet ss = psr.Value;

                    foreach (ObjectId id in ss.GetObjectIds())
                    {
                        Entity ent = tr.GetObject(id, OpenMode.ForWrite) as Entity;

                        string type = ent.GetType().ToString();
                        string prefix = "PI_";

                        // Opened for write so a missing linetype can be added. The Has checks keep
                        // each name unique across repeated runs.
                        LinetypeTable lt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                        if (false == lt.Has(prefix + "KRESKOWA(13mm)"))
                        {
                            using (LinetypeTableRecord ltt = new LinetypeTableRecord())
                            {
                                ltt.Name = prefix + "KRESKOWA(13mm)";
                                ltt.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                                ltt.PatternLength = 1.95;
                                ltt.NumDashes = 2;
                                ltt.SetDashLengthAt(0, 1.56);
                                ltt.SetDashLengthAt(1, -0.39);
                                // dodanie ltT do tablicy linetypes
                                ObjectId ltid = lt.Add(ltt);
                                tr.AddNewlyCreatedDBObject(ltt, true);
                            }
                        }

                        // Dash-dot pattern at the smaller scale: a 3.12 dash, a 0.39 gap, a 0.065
                        // dot and a 0.39 gap, totalling 3.965.
                        if (false == lt.Has(prefix + "KRESKA_KROPKA(13mm)"))
                        {
                            using (LinetypeTableRecord ltt = new LinetypeTableRecord())
                            {
                                ltt.Name = prefix + "KRESKA_KROPKA(13mm)";
                                ltt.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                                ltt.PatternLength = 3.965;
                                ltt.NumDashes = 4;

                                ltt.SetDashLengthAt(0, 3.12);
                                ltt.SetDashLengthAt(1, -0.39);
                                ltt.SetDashLengthAt(2, 0.065);
                                ltt.SetDashLengthAt(3, -0.39);

                                // dodanie ltT do tablicy linetypes
                                ObjectId ltid = lt.Add(ltt);
                                tr.AddNewlyCreatedDBObject(ltt, true);
                            }
                        }

                        // Only a plain Line is processed. Its linetype is replaced with the
                        // dash-dot pattern, just as in the side view.
                        if (type == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line ln = ent as Line;
                            ln.Linetype = prefix + "KRESKA_KROPKA(13mm)";
                            Vector3d ntArc = ln.EndPoint - ln.StartPoint;
                            Vector3d newVectorArc = (ntArc * 1.0) / ntArc.Length;
                            Vector2d v1Arc = new Vector2d(newVectorArc.X, newVectorArc.Y);
                            Vector2d vNewArc = v1Arc.RotateBy(Math.PI / 2);
                            Point2d p2dNewCenterArc = new Point2d(ln.StartPoint.X, ln.StartPoint.Y) + vNewArc;
                            Point3d p3dNewCenterArc = new Point3d(p2dNewCenterArc.X, p2dNewCenterArc.Y, ln.StartPoint.Z);
                            Vector3d ptCenterVectorArc = p3dNewCenterArc - ln.StartPoint;
                            
                            using (Line Ln = new Line())
                            {
                                // First edge at +(h − zs). For LR 40x40x4 in millimetres this is
                                // 28.8 to the left of the axis direction.
                                Ln.StartPoint = ln.StartPoint + ptCenterVectorArc * (h - zs);
                                Ln.EndPoint = ln.EndPoint + ptCenterVectorArc * (h - zs);
                                Ln.ColorIndex = 2;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    Ln.Layer = "PI_STAL";
                                }

                                btr.AppendEntity(Ln);
                                tr.AddNewlyCreatedDBObject(Ln, true);
                                grp.Append(Ln.ObjectId);
                            }
                            using (Line Ln = new Line())
                            {
                                // Heel face at −zs, on the right of the axis direction: 11.2 for
                                // LR 40x40x4.
                                Ln.StartPoint = ln.StartPoint - ptCenterVectorArc * (zs);
                                Ln.EndPoint = ln.EndPoint - ptCenterVectorArc * (zs);
                                Ln.ColorIndex = 2;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    Ln.Layer = "PI_STAL";
                                }

                                btr.AppendEntity(Ln);
                                tr.AddNewlyCreatedDBObject(Ln, true);
                                grp.Append(Ln.ObjectId);
                            }
                            using (Line Ln = new Line())
                            {
                                // Same offsets as in the side view: +(h − zs), −zs and +(t − zs)
                                // from the picked axis. In the top view all three are visible
                                // edges in yellow.
                                Ln.StartPoint = ln.StartPoint - ptCenterVectorArc * (zs - t);
                                Ln.EndPoint = ln.EndPoint - ptCenterVectorArc * (zs - t);
                                Ln.ColorIndex = 2;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    Ln.Layer = "PI_STAL";
                                }

                                btr.AppendEntity(Ln);
                                tr.AddNewlyCreatedDBObject(Ln, true);
                                grp.Append(Ln.ObjectId);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }

                    }
                    // foreach zakończenie

                    tr.AddNewlyCreatedDBObject(grp, true);
                    // The commit keeps the restyled axis, the three lines, the group and any new
                    // linetype together. The else branch below writes nothing.
                    tr.Commit();
                }
                else
                {
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }
        }

        /// <summary>
        /// Draws the cross-section as a closed polyline with rounded toes and a root fillet,
        /// optionally solid-hatched and with two centroid axes, then lets the user drag the group
        /// into place. Everything is created in one transaction that commits only when the drag
        /// ends with OK; on any other result it aborts and the drawing is unchanged. Exceptions are
        /// caught and written to the command line.
        /// </summary>
        private void Rysuj_profil()
        {
            try
            {
                if (insunits == 4) mnoznik = 1;
                if (insunits == 5) mnoznik = 10;
                if (insunits == 6) mnoznik = 1000;

                // Example for LR 50x50x5 with INSUNITS 4: h = 50, t = 5, r1 = 7 and zs = 14. With
                // INSUNITS 5 the same row gives 5, 0.5, 0.7 and 1.4.
                double h = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
                double t = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;
                double r1 = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;
                // The catalogue stores sizes in millimetres, and columns go by their position in
                // Kat_rownor_L: 0 Oznaczenie, 1 Masa, 2 h=b, 3 t, 4 r1, 5 A, 6 zs=ys: t is the leg
                // thickness and r1 the root radius.
                double zs = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[6]) * 10 / mnoznik;

                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;

                // some data
                bool modelspace = Czymodel(); //if 1 return modelspace, if 0 return paperspace
                // The space is chosen from these two values below; paper space is used only when
                // modelspace is false and paperspace is true.
                bool paperspace = IsInLayoutPaper();
                var TILEMODE = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

                //starting points
                Point3d pstart = new Point3d(-100000, -100000, 0);
                
                // The jig receives pstart as it is at this point. The reassignments of pstart
                // below do not change what was passed to it.
                DrawJigger7 myJigger = new DrawJigger7(pstart);

                //h alignment
                if (radiobutton_dół.IsChecked == true)
                {
                    // Alignment shifts the outline along X before any rotation. radiobutton_dół
                    // moves it by −h, radiobutton_srodek by −zs, and radiobutton_gora leaves it.
                    // Example with h = 50 and zs = 14: the heel moves from X = −100000 to −100050
                    // or to −100014.
                    pstart = new Point3d(pstart.X - h, pstart.Y, pstart.Z);
                }
                if (radiobutton_srodek.IsChecked == true)
                {
                    pstart = new Point3d(pstart.X - zs, pstart.Y, pstart.Z);
                }

                // get UCS matrix
                Matrix3d curUCSMatrix = ed.CurrentUserCoordinateSystem;

                // get current UCS
                CoordinateSystem3d curUCS = curUCSMatrix.CoordinateSystem3d;

                // UCS matrix get
                Matrix3d ocsTowcsMatrix =
                    Matrix3d.AlignCoordinateSystem(
                      Point3d.Origin, Vector3d.XAxis,
                      Vector3d.YAxis, Vector3d.ZAxis,
                      curUCS.Origin, curUCS.Xaxis,
                      curUCS.Yaxis, curUCS.Zaxis
                    );

                // UCS matrix create on basis of 90 degrees rotation
                // The rotation pivots on pstart after the placement shift. Because of that, the
                // alignment choice also changes the pivot.
                Matrix3d theRotationMatrix = 
                    Matrix3d.Rotation(
                        (Math.PI / 2) // back into radians
                        , curUCS.Zaxis
                        , pstart
                        );

                // get UCS - end

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    //get group dictionary
                    DBDictionary dictionary = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);

                    // The group is registered right away here, unlike in the view routines.
                    // Entities are appended to it as they are created, and its member list later
                    // feeds the jig.
                    Group group = new Group(); // create a new empty group object
                    dictionary.SetAt("*", group);
                    tr.AddNewlyCreatedDBObject(group, true);

                    BlockTable blockTable = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                    BlockTableRecord btr;

                    // Paper space only when tile mode is off and the paper-space viewport is
                    // current. A model-space viewport active inside a layout sends the section to
                    // model space.
                    if (!modelspace && paperspace)
                    {
                        // open the paper space for write
                        btr = tr.GetObject(blockTable[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        // open the model space for write
                        btr = tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }

                    //points 
                    Point2d pt1 = new Point2d(pstart.X, pstart.Y);
                    // The outline runs from the heel at pstart. pt2–pt3 and pt8–pt9 are the leg
                    // ends, with toe roundings of radius 0.5·r1. pt5–pt6 is the root fillet of
                    // radius r1 inside the corner, and t is the thickness. For 50x50x5 (r1 = 7): pt5
                    // = (+12, +5) and pt6 = (+5, +12).
                    Point2d pt2 = new Point2d(pstart.X + h, pstart.Y);
                    // Remaining points for 50x50x5 with r1 = 7, relative to pstart: pt2 (50, 0),
                    // pt3 (50, 1.5), pt4 (46.5, 5), pt7 (5, 46.5), pt8 (1.5, 50) and pt9 (0, 50).
                    Point2d pt3 = new Point2d(pstart.X + h, pstart.Y + t - 0.5 * r1);
                    Point2d pt4 = new Point2d(pstart.X + h - 0.5 * r1, pstart.Y + t);
                    Point2d pt5 = new Point2d(pstart.X + t + r1, pstart.Y + t);
                    Point2d pt6 = new Point2d(pstart.X + t, pstart.Y + t + r1);
                    Point2d pt7 = new Point2d(pstart.X + t, pstart.Y + h - 0.5 * r1);
                    Point2d pt8 = new Point2d(pstart.X + t - 0.5 * r1, pstart.Y + h);
                    Point2d pt9 = new Point2d(pstart.X, pstart.Y + h);

                    // Bulge of a quarter circle. A bulge is tan(θ/4), and tan(90°/4) = tan(22.5°)
                    // ≈ 0.4142. The sign sets the direction: positive turns counter-clockwise,
                    // negative clockwise.
                    double kat1 = -0.4142;
                    
                    using (Polyline pline1 = new Polyline())
                    {
                        // add the points
                        pline1.AddVertexAt(0, pt1, 0, 0, 0);
                        // A vertex's bulge shapes the segment leaving that vertex. Only pt3→pt4,
                        // pt5→pt6 and pt7→pt8 are arcs; every other segment is straight, including
                        // the closing pt9→pt1.
                        pline1.AddVertexAt(1, pt2, 0, 0, 0);
                        // +0.4142 makes a counter-clockwise quarter arc from pt3 to pt4 about (h −
                        // 0.5·r1, t − 0.5·r1), rounding the toe outward.
                        pline1.AddVertexAt(2, pt3, -kat1, 0, 0);
                        pline1.AddVertexAt(3, pt4, 0, 0, 0);
                        // −0.4142 turns clockwise from pt5 to pt6 about (t + r1, t + r1), so the
                        // fillet is concave into the inner corner.
                        pline1.AddVertexAt(4, pt5, kat1, 0, 0);
                        pline1.AddVertexAt(5, pt6, 0, 0, 0);
                        // Same outward rounding at the other toe, from pt7 to pt8 about (t −
                        // 0.5·r1, h − 0.5·r1).
                        pline1.AddVertexAt(6, pt7, -kat1, 0, 0);
                        pline1.AddVertexAt(7, pt8, 0, 0, 0);
                        pline1.AddVertexAt(8, pt9, 0, 0, 0);

                        //close
                        pline1.Closed = true;
                        
                        // Without the dedicated-layer box the outline stays on the current layer;
                        // the hatch and the axes follow the same rule.
                        if (checkbox_dedykowana_warstwa.IsChecked == true)
                        {
                            pline1.Layer = "PI_STAL";
                        }

                        //if checked rotate
                        if (checkbox_obrot.IsChecked == true)
                        {
                            // A quarter turn about pstart around curUCS.Zaxis, made while the
                            // outline is still in world axes. Because pstart already holds the
                            // alignment shift, the alignment choice also moves the pivot.
                            pline1.TransformBy(theRotationMatrix);
                        }

                        // Applied after the optional rotation. The outline is built in world axes,
                        // and this matrix maps the world origin and axes onto the current UCS, so
                        // the section lands in the UCS plane at the matching position.
                        pline1.TransformBy(ocsTowcsMatrix);

                        // solid hatch bounded by the polyline
                        using (Hatch hatch1 = new Hatch())
                        {
                            // The hatch and the polyline are both added to the space and to the
                            // group before the loop is built. AppendLoop takes the boundary by
                            // ObjectId, so the polyline must already be in the database.
                            btr.AppendEntity(hatch1);
                            tr.AddNewlyCreatedDBObject(hatch1, true);
                            group.Append(hatch1.ObjectId);

                            btr.AppendEntity(pline1);
                            tr.AddNewlyCreatedDBObject(pline1, true);
                            group.Append(pline1.ObjectId);

                            //use ObjectIdCollection to define boundary
                            ObjectIdCollection boundaryIds = new ObjectIdCollection();
                            boundaryIds.Add(pline1.ObjectId);

                            //as predefined solid
                            hatch1.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                            // Associative is set before AppendLoop, which links the hatch to the
                            // polyline given as its boundary.
                            hatch1.Associative = true;
                            //add with object id collection and the boundary type outermost
                            hatch1.AppendLoop(HatchLoopTypes.Outermost, boundaryIds);
                            //evaluate builds
                            hatch1.EvaluateHatch(true);

                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                // The hatch has its own layer, PI_STAL_SZRAF, so the fill can be
                                // switched off or recoloured apart from the outline.
                                hatch1.Layer = "PI_STAL_SZRAF";
                            }
                            // When checkbox_kreskuj is not ticked, the hatch is created and then
                            // erased in the same transaction, so only the outline remains.
                            if (checkbox_kreskuj.IsChecked != true) hatch1.Erase();

                        }
                        // Check to make sure the osie checkbox is checked
                        if (checkbox_rysujosie.IsChecked == true)
                        {
                            string prefix = "PI_";

                            LinetypeTable lt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                            // Created here with the small-scale pattern only when missing. A
                            // drawing where RysujWidokzBoku already made this name keeps its
                            // pattern ten times larger.
                            if (false == lt.Has(prefix + "KRESKA_KROPKA(13mm)"))
                            {
                                using (LinetypeTableRecord ltt = new LinetypeTableRecord())
                                {
                                    ltt.Name = prefix + "KRESKA_KROPKA(13mm)";
                                    ltt.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                                    ltt.PatternLength = 3.965;
                                    ltt.NumDashes = 4;

                                    ltt.SetDashLengthAt(0, 3.12);
                                    ltt.SetDashLengthAt(1, -0.39);
                                    ltt.SetDashLengthAt(2, 0.065);
                                    ltt.SetDashLengthAt(3, -0.39);

                                    // dodanie ltT do tablicy linetypes
                                    ObjectId ltid = lt.Add(ltt);
                                    tr.AddNewlyCreatedDBObject(ltt, true);
                                }
                            }

                            // Create the line 
                            pstart = new Point3d((pstart.X + zs), (pstart.Y + zs), pstart.Z);

                            // pstart now sits at the centroid, zs along both legs from the heel.
                            // Each axis is 1.2·h long and centred there. For h = 50 it runs 30 to
                            // either side, extending 5 beyond the far leg ends and 16 beyond the
                            // heel.
                            using (Line ln1 = new Line())
                            {
                                ln1.StartPoint = new Point3d(pstart.X - ((1.2 / 2) * h), pstart.Y, pstart.Z);
                                ln1.EndPoint = new Point3d(pstart.X + ((1.2 / 2) * h), pstart.Y, pstart.Z);

                                // The axes get the same rotation and UCS mapping as the outline,
                                // in the same order, so they stay on its centroid.
                                if (checkbox_obrot.IsChecked == true)
                                {
                                    // Transform the line
                                    ln1.TransformBy(theRotationMatrix);
                                }

                                ln1.TransformBy(ocsTowcsMatrix);

                                // Red, on PI_STAL_OSIE when the dedicated-layer box is ticked,
                                // otherwise on the current layer.
                                ln1.ColorIndex = 1;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    ln1.Layer = "PI_STAL_OSIE";
                                }

                                ln1.Linetype = prefix + "KRESKA_KROPKA(13mm)";

                                // Append the line to the database
                                btr.AppendEntity(ln1);
                                tr.AddNewlyCreatedDBObject(ln1, true);
                                group.Append(ln1.ObjectId);
                            }

                            // Create the line
                            using (Line ln2 = new Line())
                            {

                                // Vertical axis through the same centroid, also 1.2·h long; it is
                                // drawn top to bottom.
                                ln2.StartPoint = new Point3d(pstart.X, pstart.Y + (1.2 / 2) * h, pstart.Z);
                                ln2.EndPoint = new Point3d(pstart.X, pstart.Y - (1.2 / 2) * h, pstart.Z);

                                if (checkbox_obrot.IsChecked == true)
                                {
                                    // Transform the line
                                    ln2.TransformBy(theRotationMatrix);
                                }

                                ln2.TransformBy(ocsTowcsMatrix);

                                ln2.ColorIndex = 1;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    ln2.Layer = "PI_STAL_OSIE";
                                }

                                ln2.Linetype = prefix + "KRESKA_KROPKA(13mm)";

                                // Append the line to the database
                                btr.AppendEntity(ln2);
                                tr.AddNewlyCreatedDBObject(ln2, true);
                                group.Append(ln2.ObjectId);
                            }
                        }


                        // Every group member is reopened for write and handed to the jig, so the
                        // drag works on entities that already live in the database.
                        foreach (ObjectId id in group.GetAllEntityIds())
                        {
                            Entity ent = (Entity)tr.GetObject(id, OpenMode.ForWrite);
                            myJigger.AddEntity(ent);
                        }

                        // Drag returns when the user ends or cancels the interaction; its status
                        // decides whether anything is kept.
                        PromptResult pr = ed.Drag(myJigger);

                        // Only OK commits. Cancel or any other status aborts the transaction,
                        // which discards the group, outline, hatch, axes and any linetype made
                        // here.
                        if (pr.Status == PromptStatus.OK)
                        {
                            // Entities are moved to the picked position before the transaction is
                            // committed.
                            myJigger.TransformEntities();
                            tr.Commit();
                        }
                        else tr.Abort();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Catches any failure in the routine and writes the full exception text to the
                // command line. By then the using block has disposed the transaction without a
                // commit, so its changes are dropped.
                ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }

        // LINKLABEL
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Hands a fixed target string to Process.Start, and the shell decides how to open it.
            System.Diagnostics.Process.Start("www.toolbox.example");
        }

        /// <summary>
        /// Returns the address of the first enumerated interface that is both Ethernet and up, or
        /// null when none qualifies.
        /// </summary>
        public static PhysicalAddress GetMacAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only consider Ethernet network interfaces, thereby ensuring that the
                // NIC being searched for is actually a physical NIC.
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet &&
                    nic.OperationalStatus == OperationalStatus.Up)
                {
                    return nic.GetPhysicalAddress();
                }
            }

            return null;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //version checking mechanism
            string MAC_ADDRESS_STRING = "020000000001";
            // PhysicalAddress.ToString gives the bytes as hex digits without separators, which is
            // the form compared below.
            PhysicalAddress macAddress = GetMacAddress();
            string strMacAdress = macAddress != null ? macAddress.ToString() : "";

            // The notice is only informational; the rest of the load runs either way.
            if (strMacAdress != MAC_ADDRESS_STRING)
            {
                MessageBox.Show("Informuję, że korzystasz z wersji darmowej.", "PI-INFO");
            }
            //end checking mechanism for the version

            //start icon
            string filePath01 = new System.Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            // The icon file is looked for next to the assembly. If it is missing, the window keeps
            // its existing icon.
            string filePath = System.IO.Path.GetDirectoryName(filePath01) + @"\pi_icon32x32.ico";

            Uri iconUri = new Uri(filePath, UriKind.RelativeOrAbsolute);
            // Window.GetWindow(this) finds the hosting window, which exists by the time Loaded
            // fires.
            if(File.Exists(filePath)) Window.GetWindow(this).Icon = BitmapFrame.Create(iconUri);
            //end icon

            // image creation
            System.Drawing.Bitmap bmp0 = profile_LR.Resource1.pi_icon_png;
            // Embedded bitmaps from Resource1 are turned into WPF images through
            // Konwersja_bitmap_bitmapimage_png.
            this.image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(bmp0);

            System.Drawing.Bitmap bmp1 = profile_LR.Resource1.katowniki_LR;
            this.Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(bmp1);

            // get values and data from settings
            if (Settings1.Default.Osie) this.checkbox_rysujosie.IsChecked = true;
            // Each stored flag sets its box either way, so the panel shows exactly what was saved
            // by the last draw.
            if (!Settings1.Default.Osie) this.checkbox_rysujosie.IsChecked = false;

            if (Settings1.Default.Warstwa) this.checkbox_dedykowana_warstwa.IsChecked = true;
            if (!Settings1.Default.Warstwa) this.checkbox_dedykowana_warstwa.IsChecked = false;

            // These codes match those written in button_Click. A value outside 0–2 checks none of
            // these buttons and leaves them as they were.
            if (Settings1.Default.Polozenie == 0) this.radiobutton_dół.IsChecked = true;
            if (Settings1.Default.Polozenie == 1) this.radiobutton_srodek.IsChecked = true;
            if (Settings1.Default.Polozenie == 2) this.radiobutton_gora.IsChecked = true;

            if (Settings1.Default.Kreskuj) this.checkbox_kreskuj.IsChecked = true;
            if (!Settings1.Default.Kreskuj) this.checkbox_kreskuj.IsChecked = false;

            if (Settings1.Default.Obrot) this.checkbox_obrot.IsChecked = true;
            if (!Settings1.Default.Obrot) this.checkbox_obrot.IsChecked = false;

            if (Settings1.Default.Widok == 0) this.radiobutton_profil.IsChecked = true;
            if (Settings1.Default.Widok == 1) this.radiobutton_Widok_góra.IsChecked = true;
            if (Settings1.Default.Widok == 2) this.radiobutton_Widok_bok.IsChecked = true;

            // database operations

            // creating or opening of the table
            Createkolumnifnotexist();
            // Fills dt only to learn the row count. Wyswietl_dane_w_grid reads the table again
            // after any seeding.
            Pobierz_dane_profili();

            // checking and filling in the data into the table
            int i = dt.Rows.Count;
            if (i == 0)
            {
                // Seeding happens only for an empty table, so reopening the panel never duplicates
                // the catalogue.
                Wstaw_dane_profili();
            }

            // display data from the base in the grid
            Wyswietl_dane_w_grid();
            // Restores the last drawn row from Settings1, so the draw button works without a fresh
            // selection.
            this.dataGrid.SelectedIndex = Settings1.Default.Index;

        }

        /// <summary>
        /// True when the active drawing's TileMode is on, that is, when the Model tab is current.
        /// </summary>
        public static bool Czymodel()
        {
            if (Application.DocumentManager.MdiActiveDocument.Database.TileMode)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True only when tile mode is off, the drawing has a paper-space viewport, and that
        /// viewport is the current one. If a model-space viewport is active inside a layout, it
        /// returns false and drawing goes to model space.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;

            if (acCurDb.TileMode)
                return false;
            else
            {
                if (acCurDb.PaperSpaceVportId == ObjectId.Null)
                    return false;
                else if (ed.CurrentViewportObjectId == ObjectId.Null)
                    return false;
                else if (ed.CurrentViewportObjectId == acCurDb.PaperSpaceVportId)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Creates the three layers the drawing routines use, each only if missing, with ACI
        /// colours 4, 254 and 1. The layer table is opened for read and upgraded only before the
        /// first add, and one commit covers all new records.
        /// </summary>
        public void Wstawwarstwy()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId,
                                                 OpenMode.ForRead);
                if (!lt.Has("PI_STAL"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL";
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 4);
                    // The IsWriteEnabled check makes sure UpgradeOpen runs at most once, even when
                    // more than one layer is missing.
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId ltrId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }

                if (!lt.Has("PI_STAL_SZRAF"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL_SZRAF";
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 254);
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId ltrId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }

                if (!lt.Has("PI_STAL_OSIE"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL_OSIE";
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId ltrId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Reloads the whole table into a new DataTable and binds its DefaultView. The connection
        /// is closed after binding, because the DataTable holds its rows independently of it.
        /// </summary>
        public void Wyswietl_dane_w_grid()
        {
            db_con.Open();
            SQLiteCommand command = db_con.CreateCommand();
            command.CommandType = CommandType.Text;
            // select * returns columns in table order, which the index-based reads in the draw
            // routines depend on.
            command.CommandText = "select * from Kat_rownor_L";
            command.ExecuteNonQuery();
            dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(command);
            // dt is replaced here. The grid shows it through its DefaultView, and the draw
            // routines read the row selected there.
            da.Fill(dt);

            // DefaultView allows the grid to sort rows. SelectedItem is still a DataRowView, so
            // the draw routines read the row that appears selected.
            dataGrid.ItemsSource = dt.DefaultView;
            db_con.Close();
        }

        /// <summary>
        /// Seeds Kat_rownor_L with the catalogue rows, one INSERT per row on a single reused
        /// command. Values follow the ten-column order of Createkolumnifnotexist. They are written
        /// as quoted text, but DOUBLE columns have REAL affinity in SQLite, so numeric text is
        /// stored as numbers.
        /// </summary>
        public void Wstaw_dane_profili()
        {
            db_con.Open();
            SQLiteCommand command = db_con.CreateCommand();
            command.CommandType = CommandType.Text;

            // Without an explicit transaction, each INSERT commits on its own. A failure partway
            // keeps the rows inserted so far, and the next load then sees a non-empty table and
            // does not seed again.
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 35x35x4','2.09','35','4','5.0','2.67','1.000','2.47','1.42','1.24')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 35x35x5','2.57','35','5','5.0','3.28','1.040','2.47','1.48','1.25')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 40x40x4','2.42','40','4','6.0','3.08','1.120','2.83','1.58','1.45')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 40x40x5','2.97','40','5','6.0','3.79','1.160','2.83','1.64','1.41')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 40x40x6','3.52','40','6','6.0','4.48','1.200','2.83','1.70','1.43')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 45x45x3','2.09','45','3','7.0','2.66','1.180','3.18','1.67','1.57')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 45x45x4','2.74','45','4','7.0','3.49','1.230','3.18','1.75','1.57')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 45x45x5','3.38','45','5','7.0','4.30','1.280','3.18','1.81','1.58')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 45x45x6','4.00','45','6','7.0','5.09','1.320','3.18','1.87','1.59')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 45x45x7','4.60','45','7','7.0','5.86','1.360','3.18','1.92','1.61')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 50x50x4','3.06','50','4','7.0','3.89','1.360','3.54','1.92','1.75')";
            command.ExecuteNonQuery();
            // Row used in the worked examples: zs=ys is stored as 1.400, and the ×10 in the
            // drawing routines turns it into 14.
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 50x50x5','3.77','50','5','7.0','4.80','1.400','3.54','1.99','1.76')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 50x50x6','4.47','50','6','7.0','5.59','1.450','3.54','2.04','1.77')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 50x50x7','5.15','50','7','7.0','6.56','1.490','3.54','2.10','1.78')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 50x50x8','5.82','50','8','7.0','7.41','1.520','3.54','2.16','1.80')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 50x50x9','6.47','50','9','7.0','8.24','1.560','3.54','2.21','1.82')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 55x55x4','3.38','55','4','8.0','4.31','1.470','3.89','2.08','1.92')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 55x55x5','4.18','55','5','8.0','5.32','1.520','3.89','2.15','1.93')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 55x55x6','4.95','55','6','8.0','6.31','1.560','3.89','2.21','1.94')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 60x60x4','3.70','60','4','8.0','4.71','1.60','4.24','2.26','2.10')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 60x60x5','4.57','60','5','8.0','5.82','1.64','4.24','2.32','2.11')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 60x60x6','5.42','60','6','8.0','6.91','1.69','4.24','2.39','2.11')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 60x60x7','6.26','60','7','8.0','7.98','1.73','4.24','2.45','2.13')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 60x60x8','7.09','60','8','8.0','9.03','1.77','4.24','2.50','2.14')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 60x60x10','8.69','60','10','8.0','11.10','1.85','4.24','2.61','2.17')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 63x63x5','4.82','63','5','9.0','6.14','1.71','4.45','2.42','2.21')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 63x63x6','5.72','63','6','9.0','7.29','1.75','4.45','2.48','2.21')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 65x65x4','4.02','65','4','9.0','5.13','1.71','4.60','2.41','2.28')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 65x65x5','4.97','65','5','9.0','6.34','1.76','4.60','2.49','2.28')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 65x65x6','5.91','65','6','9.0','7.53','1.80','4.60','2.55','2.28')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 65x65x7','6.83','65','7','9.0','8.70','1.85','4.60','2.61','2.29')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 65x65x8','7.73','65','8','9.0','9.85','1.89','4.60','2.67','2.31')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 65x65x9','8.62','65','9','9.0','11.00','1.93','4.60','2.73','2.32')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 65x65x10','9.49','65','10','9.0','12.10','1.97','4.60','2.78','2.34')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 65x65x11','10.30','65','11','9.0','13.20','2.00','4.60','2.83','2.35')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 70x70x5','5.37','70','5','9.0','6.84','1.88','4.95','2.66','2.46')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 70x70x6','6.38','70','6','9.0','8.13','1.93','4.95','2.73','2.46')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 70x70x7','7.38','70','7','9.0','9.40','1.97','4.95','2.79','2.47')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 70x70x8','8.37','70','8','10','10.70','2.01','4.95','2.84','2.47')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 70x70x9','9.32','70','9','9','11.90','2.05','4.95','2.90','2.50')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 70x70x10','10.30','70','10','9','13.10','2.09','4.95','2.96','2.51')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 75x75x4','4.65','75','4','9.0','5.93','1.96','5.30','2.76','2.63')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 75x75x5','5.76','75','5','9.0','7.34','2.01','5.30','2.84','2.63')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 75x75x6','6.85','75','6','9.0','8.73','2.05','5.30','2.90','2.64')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 75x75x7','7.93','75','7','9.0','10.10','2.10','5.30','2.96','2.65')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 75x75x8','8.99','75','8','9.0','11.40','2.14','5.30','3.02','2.66')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 75x75x9','10.0','75','9','9.0','12.80','2.18','5.30','3.08','2.67')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 75x75x10','11.1','75','10','9.0','14.10','2.22','5.30','3.13','2.69')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 80x80x5','6.17','80','5','10.0','7.86','2.12','5.66','3.00','2.81')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 80x80x6','7.34','80','6','10.0','9.35','2.17','5.66','3.07','2.81')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 80x80x7','8.49','80','7','10.0','10.8','2.21','5.66','3.13','2.82')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 80x80x8','9.63','80','8','10.0','12.3','2.26','5.66','3.19','2.83')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 80x80x9','10.8','80','9','10.0','13.7','2.30','5.66','3.25','2.84')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 80x80x10','11.9','80','10','10.0','15.1','2.34','5.66','3.30','2.85')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 90x90x5','6.97','90','5','11.0','8.88','2.35','6.36','3.33','3.16')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 90x90x6','8.30','90','6','11.0','10.6','2.42','6.36','3.42','3.16')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 90x90x7','9.61','90','7','11.0','12.2','2.45','6.36','3.47','3.16')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 90x90x8','10.9','90','8','11.0','13.9','2.50','6.36','3.53','3.17')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 90x90x9','12.2','90','9','11.0','15.5','2.54','6.36','3.59','3.18')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 90x90x10','13.4','90','10','11.0','17.1','2.58','6.36','3.65','3.19')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 90x90x11','14.7','90','11','11.0','18.7','2.62','6.36','3.70','3.21')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 90x90x16','20.7','90','16','11.0','26.4','2.81','6.36','3.97','3.29')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x6','9.26','100','6','12.0','11.8','2.64','7.07','3.74','3.51')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x7','10.70','100','7','12.0','13.7','2.69','7.07','3.81','3.51')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x8','12.20','100','8','12.0','15.5','2.74','7.07','3.87','3.52')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x9','13.60','100','9','12.0','17.3','2.78','7.07','3.93','3.53')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x10','15.0','100','10','12.0','19.2','2.82','7.07','3.99','3.54')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x11','16.4','100','11','12.0','20.9','2.86','7.07','4.05','3.55')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x12','17.8','100','12','12.0','22.7','2.90','7.07','4.11','3.57')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x14','20.6','100','14','12.0','26.2','2.98','7.07','4.22','3.60')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x16','23.2','100','16','12.0','29.6','3.06','7.07','4.32','3.63')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 100x100x18','26.2','100','18','12.0','32.9','3.13','7.07','4.43','3.67')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 110x110x6','10.2','110','6','12.0','13.0','2.89','7.78','4.09','3.87')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 110x110x7','11.8','110','7','12.0','15.1','2.94','7.78','4.16','3.87')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 110x110x8','13.4','110','8','12.0','17.1','2.99','7.78','4.22','3.87')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 110x110x9','15.0','110','9','12.0','19.1','3.03','7.78','4.28','3.88')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 110x110x10','16.6','110','10','13.0','21.2','3.06','7.78','4.33','3.88')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 110x110x11','18.2','110','11','13.0','23.2','3.11','7.78','4.39','3.89')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 110x110x12','19.7','110','12','13.0','25.1','3.15','7.78','4.45','3.91')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 110x110x14','23.3','110','14','13.0','29.0','3.23','7.78','4.56','3.94')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x7','12.9','120','7','13.0','16.5','3.18','8.49','4.49','4.22')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x8','14.7','120','8','13.0','18.7','3.23','8.49','4.56','4.22')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x9','16.5','120','9','13.0','21.0','3.27','8.49','4.62','4.23')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x10','18.2','120','10','13.0','23.2','3.31','8.49','4.69','4.24')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x11','19.9','120','11','13.0','25.4','3.36','8.49','4.75','4.25')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x12','21.6','120','12','13.0','27.5','3.40','8.49','4.80','4.26')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x13','23.3','120','13','13.0','29.7','3.44','8.49','4.86','4.28')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x14','25.0','120','14','13.0','31.8','3.48','8.49','4.92','4.29')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x15','26.6','120','15','13.0','33.9','3.51','8.49','4.97','4.31')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 120x120x16','28.3','120','16','13.0','36.0','3.55','8.49','5.02','4.32')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 130x130x8','16.0','130','8','14.0','20.4','3.46','9.19','4.90','4.57')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 130x130x9','17.9','130','9','14.0','22.8','3.51','9.19','4.96','4.57')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 130x130x10','19.8','130','10','14.0','25.2','3.55','9.19','5.03','4.58')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 130x130x11','21.7','130','11','14.0','27.6','3.60','9.19','5.09','4.59')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 130x130x12','23.6','130','12','14.0','30.0','3.64','9.19','5.15','4.60')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 130x130x13','25.4','130','13','14.0','32.3','3.68','9.19','5.20','4.62')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 130x130x14','27.2','130','14','14.0','34.7','3.72','9.19','5.26','4.63')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 130x130x15','29.0','130','15','14.0','37.0','3.76','9.19','5.32','4.65')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 130x130x16','30.8','130','16','14.0','39.3','3.80','9.19','5.37','4.66')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 140x140x9','19.3','140','9','15.0','24.6','3.75','9.90','5.30','4.92')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 140x140x10','21.4','140','10','15.0','27.2','3.79','9.90','5.37','4.93')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 140x140x11','23.4','140','11','15.0','29.8','3.84','9.90','5.43','4.94')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 140x140x12','25.4','140','12','15.0','32.4','3.88','9.90','5.49','4.95')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 140x140x13','27.5','140','13','15.0','35.0','3.92','9.90','5.55','4.96')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 140x140x14','29.4','140','14','15.0','37.5','3.96','9.90','5.61','4.97')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 140x140x15','31.4','140','15','15.0','40.0','4.00','9.90','5.66','4.99')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 140x140x16','33.3','140','16','15.0','42.5','4.04','9.90','5.72','5.00')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 140x140x18','37.2','140','18','15.0','47.4','4.12','9.90','5.83','5.03')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 150x150x10','23.0','150','10','16.0','29.3','4.03','10.60','5.71','5.28')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 150x150x12','27.3','150','12','16.0','34.8','4.12','10.60','5.83','5.29')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 150x150x13','29.5','150','13','16.0','37.6','4.17','10.60','5.89','5.30')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 150x150x14','31.6','150','14','16.0','40.3','4.21','10.60','5.95','5.32')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 150x150x15','33.8','150','15','16.0','43.0','4.25','10.60','6.01','5.33')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 150x150x16','35.9','150','16','16.0','45.7','4.29','10.60','6.06','5.34')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 150x150x18','40.1','150','18','16.0','51.0','4.37','10.60','6.17','5.37')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 150x150x20','44.2','150','20','16.0','56.3','4.44','10.60','6.28','5.41')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 160x160x12','29.3','160','12','17.0','37.3','4.36','11.30','6.17','5.64')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 160x160x14','33.9','160','14','17.0','43.2','4.45','11.30','6.29','5.66')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 160x160x15','36.2','160','15','17.0','46.1','4.49','11.30','6.35','5.67')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 160x160x16','38.4','160','16','17.0','49.0','4.53','11.30','6.41','5.69')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 160x160x17','40.7','160','17','17.0','51.8','4.57','11.30','6.46','5.70')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 160x160x18','42.9','160','18','17.0','54.7','4.61','11.30','6.52','5.71')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 160x160x19','45.1','160','19','17.0','57.5','4.65','11.30','6.58','5.73')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 160x160x20','47.3','160','20','17.0','60.3','4.69','11.30','6.63','5.75')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 180x180x13','35.7','180','13','18.0','45.5','4.90','12.70','6.93','6.35')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 180x180x14','38.3','180','14','18.0','48.8','4.94','12.70','6.99','6.36')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 180x180x15','40.9','180','15','18.0','52.1','4.98','12.70','7.05','6.37')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 180x180x16','43.5','180','16','18.0','55.4','5.02','12.70','7.10','6.38')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 180x180x17','46.0','180','17','18.0','58.7','5.06','12.70','7.16','6.40')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 180x180x18','48.6','180','18','18.0','61.9','5.10','12.70','7.22','6.41')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 180x180x19','51.1','180','19','18.0','65.1','5.14','12.70','7.27','6.42')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 180x180x20','53.7','180','20','18.0','68.3','5.18','12.70','7.33','6.44')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 180x180x22','58.6','180','22','18.0','74.7','5.26','12.70','7.44','6.47')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x13','39.8','200','13','18.0','50.7','5.40','14.1','7.63','7.06')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x15','45.6','200','15','18.0','58.1','5.48','14.1','7.75','7.08')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x16','48.5','200','16','18.0','61.8','5.52','14.1','7.81','7.09')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x17','51.4','200','17','18.0','65.5','5.56','14.1','7.87','7.10')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x18','54.3','200','18','18.0','69.1','5.60','14.1','7.93','7.12')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x19','57.1','200','19','18.0','72.7','5.64','14.1','7.98','7.13')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x20','59.9','200','20','18.0','76.3','5.68','14.1','8.04','7.15')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x21','62.8','200','21','18.0','79.9','5.72','14.1','8.09','7.16')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x22','65.6','200','22','18.0','83.5','5.76','14.1','8.15','7.18')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x23','68.3','200','23','18.0','87.1','5.80','14.1','8.20','7.19')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x24','71.1','200','24','18.0','90.6','5.84','14.1','8.26','7.21')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x25','73.9','200','25','18.0','94.1','5.88','14.1','8.31','7.23')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x26','76.6','200','26','18.0','97.6','5.91','14.1','8.36','7.25')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Kat_rownor_L VALUES ('LR 200x200x28','82.0','200','28','18.0','105','5.99','14.1','8.47','7.28')";
            command.ExecuteNonQuery();

            // Reached only if every INSERT succeeded; an exception leaves the connection as it was
            // at that moment.
            db_con.Close();
        }

        /// <summary>
        /// Reads all rows into a fresh DataTable without binding it. UserControl_Loaded uses the
        /// result only to test whether the table is empty.
        /// </summary>
        public void Pobierz_dane_profili()
        {
            db_con.Open();
            SQLiteCommand command = db_con.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "select * from Kat_rownor_L";
            command.ExecuteNonQuery();
            dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(command);
            da.Fill(dt);

            db_con.Close();
        }

        /// <summary>
        /// Creates the catalogue table when it is absent. An existing table is left as it is, even
        /// if its columns differ, while the draw routines read columns 2, 3, 4 and 6 by position.
        /// </summary>
        public void Createkolumnifnotexist()
        {
            db_con.Open();
            SQLiteCommand command = db_con.CreateCommand();
            command.CommandType = CommandType.Text;

            // [h=b] and [zs=ys] are bracket-quoted because '=' cannot appear in a bare SQL
            // identifier.
            command.CommandText = ("CREATE TABLE IF NOT EXISTS Kat_rownor_L ([Oznaczenie]  Varchar(50), [Masa] DOUBLE, [h=b] DOUBLE, [t] DOUBLE, [r1] DOUBLE, [A] DOUBLE, [zs=ys] DOUBLE,  [v] Double, [u1] DOUBLE, [u2] DOUBLE)");
            command.ExecuteNonQuery();
            db_con.Close();
        }

        /// <summary>
        /// Converts a GDI+ bitmap to a WPF BitmapImage by encoding it as PNG in memory and decoding
        /// it again. Position is reset to 0 so decoding starts at the PNG header. With the OnLoad
        /// cache option, EndInit reads the whole stream at once.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            MemoryStream ms = new MemoryStream();
            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Position = 0;
            System.Windows.Media.Imaging.BitmapImage b =
                new System.Windows.Media.Imaging.BitmapImage();
            b.BeginInit();
            b.StreamSource = ms;
            b.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            b.EndInit();
            return b;
        }
    }
}
