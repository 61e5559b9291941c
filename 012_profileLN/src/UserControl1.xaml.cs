/*
 * Lets the user pick an unequal-leg angle section from a SQLite table and draw it in ZwCAD, either
 * as a cross-section outline or as three edge lines laid beside a picked axis line. When the
 * control loads, it restores its options from Settings1. It then makes sure the Kat_rownor_LR
 * table exists, seeds the table with built-in sizes when it is empty, and binds the table to the
 * grid. The draw button first ensures the PI_STAL layers and closes the host window. It then runs
 * one of three drawing routines, each reading dimensions from the selected DataRowView by column
 * position and scaling them by INSUNITS. The options are written back to Settings1 after the
 * drawing routine returns.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Data;
using baza_zbrojenia;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Colors;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using Color = ZwSoft.ZwCAD.Colors.Color;




namespace profile_LN
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        
        
        /// <summary>
        /// Single SQLite connection shared by every table method. Each method opens it, runs its
        /// commands and closes it, so these methods must not overlap, since opening an already open
        /// connection throws.
        /// </summary>
        System.Data.SQLite.SQLiteConnection db_con;
        /// <summary>
        /// Holds the result of the latest full table read. Pobierz_dane_profili uses it only for
        /// the row count, and Wyswietl_dane_w_grid then replaces it with the table the grid shows.
        /// </summary>
        System.Data.DataTable dt;
        /// <summary>
        /// Local file path of this assembly. The database file and the window icon are looked up in
        /// its folder.
        /// </summary>
        string path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
       
        /// <summary>
        /// INSUNITS is read once, when this control instance is built, so a later change of units
        /// in the drawing is not seen by it.
        /// </summary>
        int insunits = Convert.ToInt16(Application.GetSystemVariable("INSUNITS"));//system o jednostkach
        
        /// <summary>
        /// Divisor that turns the table's lengths into drawing units. INSUNITS 4 (millimetres)
        /// keeps 1, 5 (centimetres) gives 10, and 6 (metres) gives 1000. Any other code leaves the
        /// value set last, which starts at 1.
        /// </summary>
        int mnoznik =1;//metr, centymetr, milimetr

        /// <summary>
        /// Sets the grid to read-only so that the only interaction is choosing a row, and builds
        /// the connection without opening it. The table methods called from UserControl_Loaded do
        /// the opening.
        /// </summary>
        public UserControl1()
        {
            this.InitializeComponent();
            
            dataGrid.CanUserAddRows = false;
            dataGrid.CanUserDeleteRows = false;
            dataGrid.IsReadOnly = true;
           
            // The database file is expected in a Bazy subfolder next to the assembly.
            string dbPath = System.IO.Path.GetDirectoryName(path) + "\\Bazy\\profile.wgb";
           
            db_con = new System.Data.SQLite.SQLiteConnection(@"Data Source = " + dbPath + "; Version = 3");

        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // All three drawing routines cast dataGrid.SelectedItem to a DataRowView, so nothing
            // may run without a selected row.
            if (dataGrid.SelectedIndex == -1)
            {
                MessageBox.Show("Wybierz rekord z tabeli powyżej", "Przybornik-Info");
                return;
            }

            // The layers are created and committed in their own transaction first, so the PI_STAL
            // names that the drawing routines assign already exist. Setting Layer to a name
            // missing from the layer table would fail.
            Wstawwarstwy();
            if (radiobutton_profil.IsChecked == true)
            {
                // The host window is closed before drawing, but the drawing routines still read
                // this control's checkboxes afterwards, which works because the control object
                // itself stays alive.
                System.Windows.Window.GetWindow(this).Close();
                
                Rysuj_profil();
            }
            if (radiobutton_Widok_góra.IsChecked == true)
            {
                System.Windows.Window.GetWindow(this).Close();
                RysujWidokzGory();
            }
            if (radiobutton_Widok_bok.IsChecked == true)
            {
                System.Windows.Window.GetWindow(this).Close();
                RysujWidokzBoku();
            }
                // The options are stored only after the drawing routine returns, which also covers
                // a cancelled pick or drag. UserControl_Loaded reads them back into the controls.
                Settings1.Default.Index = dataGrid.SelectedIndex;
            if (checkbox_rysujosie.IsChecked == true)
                Settings1.Default.Osie = true;
            if (checkbox_rysujosie.IsChecked == false)
                Settings1.Default.Osie = false;

            if (checkbox_dedykowana_warstwa.IsChecked == true)
                Settings1.Default.Warstwa = true;
            if (checkbox_dedykowana_warstwa.IsChecked == false)
                Settings1.Default.Warstwa = false;

            // Polozenie codes are 0 for dół, 1 for środek and 2 for góra. If no button in a set is
            // checked, the stored value stays as it was.
            if (radiobutton_dół.IsChecked == true)
                Settings1.Default.Polozenie = 0;
            if (radiobutton_srodek.IsChecked == true)
                Settings1.Default.Polozenie = 1;
            if (radiobutton_gora.IsChecked == true)
                Settings1.Default.Polozenie = 2;

                if (checkbox_kreskuj.IsChecked == true)
                Settings1.Default.Kreskuj = true;
            if (checkbox_kreskuj.IsChecked == false)
                Settings1.Default.Kreskuj = false;

            if (checkbox_obrot.IsChecked == true)
                Settings1.Default.Obrot = true;
            if (checkbox_obrot.IsChecked == false)
                Settings1.Default.Obrot = false;

            // Widok codes are 0 for the cross-section, 1 for the top view and 2 for the side view,
            // matching the branches at the top of this handler.
            if (radiobutton_profil.IsChecked == true)
                Settings1.Default.Widok = 0;
            if (radiobutton_Widok_góra.IsChecked == true)
                Settings1.Default.Widok = 1;
            if (radiobutton_Widok_bok.IsChecked == true)
                Settings1.Default.Widok = 2;
        }


        /// <summary>
        /// Draws the side view of the section as three lines parallel to a line the user picks. The
        /// picked line is treated as the centroid axis, and the view uses h, t and zs from the
        /// selected row.
        /// </summary>
        private void RysujWidokzBoku()
        {
            // Recomputed on every call from the insunits value captured at construction. Example:
            // INSUNITS 6 gives mnoznik 1000, so h 30 becomes 0.03.
            if (insunits == 4)
                mnoznik = 1;//metr
            if (insunits == 5)
                mnoznik = 10;//centymetr
            if (insunits == 6)
                mnoznik = 1000;//milimetr
            //----------------------------
            double h = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
            double t = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;
            // y is zs from column 7. zs is stored ten times smaller than the lengths (0.99 against
            // h 30 for LN 30x20x3), so it is multiplied by 10 before it is divided by mnoznik.
            double y = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[7]) * 10 / mnoznik;
            
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            //-----------
            PromptSelectionOptions pso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();
            //---------------
            bool czyTopmodel = Czymodel();//jaka przestrzeń
            bool czyPaper = IsInLayoutPaper();
            int tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

            //------------------
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            // SingleOnly ends the prompt after one pick, so normally only one entity arrives,
            // although the loop below handles every id in the set.
            pso.SingleOnly = true;
            psr = doc.Editor.GetSelection(pso);
            // A cancel returns before any transaction starts. Any other status that is not OK
            // opens the transaction, shows the message in the else branch, and leaves without a
            // commit.
            if (psr.Status == PromptStatus.Cancel)
                return;
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    // The group is stored in the group dictionary under "*", which requests an
                    // anonymous name. Each new line is appended to it so that the pieces stay
                    // together.
                    DBDictionary dict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group ourGroup = new Group();
                    dict.SetAt("*", ourGroup);
                    //----------------------
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord BTRecord;
                    // Model space is used when TILEMODE is on, or when a model-space viewport is
                    // active inside a layout. Only a layout whose paper space itself is active
                    // gets paper space.
                    if (czyTopmodel || !czyPaper)
                    {
                        BTRecord = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite)
                                    as BlockTableRecord;
                    }
                    else
                    {
                        BTRecord = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite)
                                        as BlockTableRecord;
                    }
                    SelectionSet ss = psr.Value;
                    foreach (ObjectId id in ss.GetObjectIds())
                    {

                        Entity ent = tr.GetObject(id, OpenMode.ForWrite) as Entity;
                        string sprwlini;
                        // The entity kind is tested by comparing its ToString text with the Line
                        // class name. Any other entity gets the message and adds nothing, yet the
                        // group is still committed afterwards.
                        sprwlini = ent.ToString();
                        string prefiks = "PI_";
                        // The linetypes are created on first need inside this transaction. Because
                        // of the Has checks, a definition that already exists under the same name
                        // is reused unchanged.
                        LinetypeTable lt = tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite) as LinetypeTable;
                        if (!lt.Has(prefiks + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord dot1 = new LinetypeTableRecord();
                            dot1.Name = prefiks + "KRESKOWA(13mm)";
                            dot1.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            // A positive dash length draws a dash and a negative one leaves a gap.
                            // PatternLength is the sum of their absolute values: 1.56 + 0.39 =
                            // 1.95.
                            dot1.PatternLength = 1.95;
                            dot1.NumDashes = 2;
                            dot1.SetDashLengthAt(0, 1.56);
                            dot1.SetDashLengthAt(1, -0.39);
                            ObjectId dotId = lt.Add(dot1);
                            tr.AddNewlyCreatedDBObject(dot1, true);
                        }
                        if (!lt.Has(prefiks + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord kkt = new LinetypeTableRecord();
                            kkt.Name = prefiks + "KRESKA_KROPKA(13mm)";
                            kkt.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // This definition of PI_KRESKA_KROPKA(13mm) is ten times longer than
                            // the one in RysujWidokzGory and Rysuj_profil: 31.20 + 3.9 + 0.65 +
                            // 3.9 = 39.65, against 3.965. Whichever routine first creates the
                            // linetype in a drawing fixes the pattern for every later use.
                            kkt.PatternLength = 39.65;
                            kkt.NumDashes = 4;
                            kkt.SetDashLengthAt(0, 31.20);
                            kkt.SetDashLengthAt(1, -3.9);
                            kkt.SetDashLengthAt(2, 0.65);
                            kkt.SetDashLengthAt(3, -3.9);
                            ObjectId kkId = lt.Add(kkt);
                            tr.AddNewlyCreatedDBObject(kkt, true);
                        }
                        if (sprwlini == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line plm = ent as Line;
                            // The picked line itself is restyled as a dash-dot axis and stays in
                            // the drawing, but it is not added to the group.
                            plm.Linetype = prefiks + "KRESKA_KROPKA(13mm)";
                            // These steps build wekt3, the unit vector in the XY plane that is
                            // turned 90 degrees counter-clockwise from the line's direction and
                            // has no Z part. Example: a line from (0,0) to (10,0) gives direction
                            // (1,0) and wekt3 (0,1). The line must have non-zero length for the
                            // division by its length.
                            Vector3d wekt1 = plm.EndPoint - plm.StartPoint;
                            Vector3d wekt2 = wekt1 * (1 / wekt1.Length);
                            Vector2d wekt2d1 = new Vector2d(wekt2.X, wekt2.Y).RotateBy(Math.PI / 2);
                            Point2d dodjej = new Point2d(plm.StartPoint.X, plm.StartPoint.Y) + wekt2d1;
                            Vector3d wekt3 = new Point3d(dodjej.X, dodjej.Y, plm.StartPoint.Z) - plm.StartPoint;
//-------------------
                            Point3d verte1 = plm.StartPoint + wekt3 * (h - y);
                            // The axis lies y from one outer face and h − y from the other.
                            // Example for LN 30x20x3 in millimetres (h 30, y 9.9): the two yellow
                            // lines lie at +20.1 and −9.9 along wekt3, which puts them 30 apart.
                            Point3d verte2 = plm.EndPoint + wekt3 * (h - y);
                            Point3d verte3 = plm.StartPoint - wekt3 * y;
                            Point3d verte4 = plm.EndPoint - wekt3 * y;
                             using (Line lBlue = new Line(verte1, verte2))
                            {
                                // ACI 2 is yellow. The colour is set on the entity, so it
                                // overrides the colour of layer PI_STAL.
                                lBlue.ColorIndex = 2;//zolty
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                   lBlue.Layer= "PI_STAL";
                                BTRecord.AppendEntity(lBlue);
                                tr.AddNewlyCreatedDBObject(lBlue, true);
                                // The ObjectId exists only after AppendEntity, so the line is
                                // appended to the group after it has been added to the block.
                                ourGroup.Append(lBlue.ObjectId);
                            }

                             using (Line lBlue = new Line(verte3, verte4))
                            
                            {
                                lBlue.ColorIndex = 2;//zolty
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                   lBlue.Layer= "PI_STAL";

                                BTRecord.AppendEntity(lBlue);
                                tr.AddNewlyCreatedDBObject(lBlue, true);
                                ourGroup.Append(lBlue.ObjectId);
    
                            }

                            //--------------------
                            verte1 = plm.StartPoint - wekt3 * (y - t);
                            // This is the inner face of the leg, t in from the −y face. For the
                            // example it lies at −(9.9 − 3) = −6.9. The side view draws it red
                            // (ACI 1), while the top view draws it yellow.
                            verte2 = plm.EndPoint - wekt3 * (y - t);
                            using (Line lRed = new Line(verte1, verte2))
                            {
                                lRed.ColorIndex = 1;//red     
                               if (checkbox_dedykowana_warstwa.IsChecked == true)
                                   lRed.Layer = "PI_STAL";
                                BTRecord.AppendEntity(lRed);
                                tr.AddNewlyCreatedDBObject(lRed, true);
                                ourGroup.Append(lRed.ObjectId);
                            }

                        }
                        else
                        {
                            // One message is shown for each entity that is not a line, and the
                            // loop and the transaction carry on.
                            System.Windows.MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }


                    // The group joins the transaction only after its entities were appended, and
                    // it is committed even when it holds no lines.
                    tr.AddNewlyCreatedDBObject(ourGroup, true);
                    tr.Commit();

                }
                else
                {
                    System.Windows.MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }
        }

        /// <summary>
        /// Draws the top view the same way as RysujWidokzBoku, but with b from column 3 and ys from
        /// column 8 in place of h and zs. All three lines are yellow.
        /// </summary>
        private void RysujWidokzGory()
        {
            
            if (insunits == 4)
                mnoznik = 1;//metr
            if (insunits == 5)
                mnoznik = 10;//centymetr
            if (insunits == 6)
                mnoznik = 1000;//milimetr
            //----------------------------
            double b = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;
            double t = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;
            // y here is ys times 10. For LN 30x20x3 in millimetres, b is 20 and y is 5.02.
            double y = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[8]) * 10 / mnoznik;
            
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            //-----------
            PromptSelectionOptions pso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();
            //----------------
            bool czyTopmodel = Czymodel();//jaka przestrzeń
            bool czyPaper = IsInLayoutPaper();
            int tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

            //------------------
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            pso.SingleOnly = true;
            psr = doc.Editor.GetSelection(pso);
            if (psr.Status == PromptStatus.Cancel)
                return;
            // The transaction starts even after a failed pick. The else branch below then shows
            // its message inside the transaction and commits nothing.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    DBDictionary dict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group ourGroup = new Group();
                    dict.SetAt("*", ourGroup);
                    //-----------------------
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord BTRecord;
                    if (czyTopmodel || !czyPaper)
                    {
                        BTRecord = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite)
                                    as BlockTableRecord;
                    }
                    else
                    {
                        BTRecord = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite)
                                        as BlockTableRecord;
                    }
                    SelectionSet ss = psr.Value;
                    foreach (ObjectId id in ss.GetObjectIds())
                    {

                        Entity ent = tr.GetObject(id, OpenMode.ForWrite) as Entity;
                        string sprwlini;
                        sprwlini = ent.ToString();
                        string prefiks = "PI_";
                        LinetypeTable lt = tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite) as LinetypeTable;
                        if (!lt.Has(prefiks + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord dot1 = new LinetypeTableRecord();
                            dot1.Name = prefiks + "KRESKOWA(13mm)";
                            dot1.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            dot1.PatternLength = 1.95;
                            dot1.NumDashes = 2;
                            dot1.SetDashLengthAt(0, 1.56);
                            dot1.SetDashLengthAt(1, -0.39);
                            ObjectId dotId = lt.Add(dot1);
                            tr.AddNewlyCreatedDBObject(dot1, true);
                        }
                        if (!lt.Has(prefiks + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord kkt = new LinetypeTableRecord();
                            kkt.Name = prefiks + "KRESKA_KROPKA(13mm)";
                            kkt.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // The dash values sum to 3.12 + 0.39 + 0.065 + 0.39 = 3.965. A drawing
                            // that received this linetype from RysujWidokzBoku keeps the longer
                            // pattern instead.
                            kkt.PatternLength = 3.965;//długość wzoru
                            kkt.NumDashes = 4;
                            kkt.SetDashLengthAt(0, 3.12);
                            kkt.SetDashLengthAt(1, -0.39);
                            kkt.SetDashLengthAt(2, 0.065);
                            kkt.SetDashLengthAt(3, -0.39);
                            ObjectId kkId = lt.Add(kkt);
                            tr.AddNewlyCreatedDBObject(kkt, true);
                        }
                        if (sprwlini == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line plm = ent as Line;
                            plm.Linetype = prefiks + "KRESKA_KROPKA(13mm)";
                            Vector3d wekt1 = plm.EndPoint - plm.StartPoint;
                            Vector3d wekt2 = wekt1 * (1 / wekt1.Length);
                            Vector2d wekt2d1 = new Vector2d(wekt2.X, wekt2.Y).RotateBy(Math.PI / 2);
                            Point2d dodjej = new Point2d(plm.StartPoint.X, plm.StartPoint.Y) + wekt2d1;
                            Vector3d wekt3 = new Point3d(dodjej.X, dodjej.Y, plm.StartPoint.Z) - plm.StartPoint;
                            //-------------------
                            Point3d verte1 = plm.StartPoint + wekt3 * (b - y);
                            // Example for LN 30x20x3 in millimetres (b 20, y 5.02, t 3): the outer
                            // lines lie at +14.98 and −5.02 along wekt3, and the inner line lies
                            // at −2.02.
                            Point3d verte2 = plm.EndPoint + wekt3 * (b - y);
                            Point3d verte3 = plm.StartPoint - wekt3 * y;
                            Point3d verte4 = plm.EndPoint - wekt3 * y;
                             using (Line lBlue = new Line(verte1, verte2))
                            {
                                lBlue.ColorIndex = 2;//zolty
                                 if (checkbox_dedykowana_warstwa.IsChecked == true)
                                   lBlue.Layer= "PI_STAL";

                                BTRecord.AppendEntity(lBlue);
                                tr.AddNewlyCreatedDBObject(lBlue, true);
                                ourGroup.Append(lBlue.ObjectId);
                            }

                             using (Line lBlue = new Line(verte3, verte4))
                            
                            {
                                lBlue.ColorIndex = 2;//zolty
                                 if (checkbox_dedykowana_warstwa.IsChecked == true)
                                   lBlue.Layer= "PI_STAL";

                                BTRecord.AppendEntity(lBlue);
                                tr.AddNewlyCreatedDBObject(lBlue, true);
                                ourGroup.Append(lBlue.ObjectId);
    
                            }

                            //--------------------
                            verte1 = plm.StartPoint - wekt3 * (y - t);
                            verte2 = plm.EndPoint - wekt3 * (y - t);
                            using (Line lRed = new Line(verte1, verte2))
                            {
                                // Unlike the side view, the inner face line here is also yellow.
                                lRed.ColorIndex = 2;//zolty
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                   lRed.Layer= "PI_STAL";
                                BTRecord.AppendEntity(lRed);
                                tr.AddNewlyCreatedDBObject(lRed, true);
                                ourGroup.Append(lRed.ObjectId);
                            }
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }

                    tr.AddNewlyCreatedDBObject(ourGroup, true);
                    tr.Commit();
                }
                else
                {
                    System.Windows.MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }
        }
        /// <summary>
        /// Builds the closed outline of the section with rounded toes and a root fillet, plus an
        /// optional solid hatch and optional centroid axes, all in one group. The group is dragged
        /// with a jig and committed only when the drag ends OK. Exceptions are written to the
        /// command line, and the using block then ends the transaction without a commit.
        /// </summary>
        private void Rysuj_profil()
        {
            try
            {
                


                if (insunits == 4)
                    mnoznik = 1;//metr
                if (insunits == 5)
                    mnoznik = 10;//centymetr
                if (insunits == 6)
                    mnoznik = 1000;//milimetr
                //----------------------------
                double h = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
                double b = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;
                double t = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;
                double r1 = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik;
                double y = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[7]) * 10 / mnoznik;
                double z = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[8]) * 10 / mnoznik;
                                                                                  //----------------------------------------------------
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;
                // sprawdzanie czy rysunek w przestzreni modelu
                bool czyTopmodel = Czymodel();//jaka przestrzeń
                bool czyPaper = IsInLayoutPaper();
                int tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));
                //----------------------------------------------------------------
                Point3d placeSelect = new Point3d(-100000, -100000, 0);
                DrawJigger7 jigr = new DrawJigger7(placeSelect);
                // Dół moves the heel b to the left, so the drag reference ends at the toe of the
                // horizontal leg. Example: b 20 puts the heel at X −100020. Góra has no branch and
                // leaves the reference at the heel.
                if (radiobutton_dół.IsChecked == true)
                {
                    placeSelect = new Point3d((placeSelect.X - b), placeSelect.Y, placeSelect.Z);
                }
                if (radiobutton_srodek.IsChecked == true)
                {
                    // "Środek" shifts the base by z, the horizontal centroid distance ys (column 8
                    // times 10). Example for LN 30x20x3 with mnoznik 1: z = 0.502 * 10 = 5.02.
                    placeSelect = new Point3d((placeSelect.X - z), placeSelect.Y, placeSelect.Z);
                }
                // matrixp maps world coordinates into the current UCS. The outline and the axes
                // are built in world XY and moved by it last.
                Matrix3d matrix0 = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d cs = matrix0.CoordinateSystem3d;

                Matrix3d matrixp = Matrix3d.AlignCoordinateSystem
                                               (Point3d.Origin, Vector3d.XAxis,
                                               Vector3d.YAxis, Vector3d.ZAxis,
                                                cs.Origin, cs.Xaxis, cs.Yaxis, cs.Zaxis);
                    // matrix1 turns 90 degrees counter-clockwise about the UCS Z axis around
                    // placeSelect as it stands here, which is the heel. It is taken before
                    // placeSelect moves to the centroid, so the axes turn about the same point as
                    // the outline.
                    Matrix3d matrix1 = Matrix3d.Rotation(Math.PI / 2,
                                                    cs.Zaxis,
                                                    placeSelect);
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    DBDictionary dict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group ourGroup = new Group();
                    dict.SetAt("*", ourGroup);
                    // Unlike the views, the group joins the transaction at once, and an aborted
                    // drag later removes it along with its contents.
                    tr.AddNewlyCreatedDBObject(ourGroup, true);
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord BTRecord;
                    // This is the same space choice as in the views, written in negated form:
                    // paper space only when TILEMODE is off and paper space itself is active.
                    if (czyTopmodel == false && czyPaper == true)
                    {
                        BTRecord = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite)
                                    as BlockTableRecord;
                    }
                    else
                    {
                        BTRecord = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite)
                                     as BlockTableRecord;
                    }
                    // Outline of the angle, counter-clockwise from the heel. The horizontal leg is
                    // b long, the vertical leg is h long, and both are t thick. The toes are
                    // rounded with radius 0.5 * r1, and the inner root fillet has radius r1.
                    Point2d verte1 = new Point2d(placeSelect.X, placeSelect.Y);
                    Point2d verte2 = new Point2d(placeSelect.X + b, placeSelect.Y);
                    Point2d verte3 = new Point2d(placeSelect.X + b, placeSelect.Y + t - 0.5 * r1);
                    Point2d verte4 = new Point2d(placeSelect.X + b - 0.5 * r1, placeSelect.Y + t);
                    // verte5 and verte6 are the ends of the root fillet. Both lie r1 away from the
                    // inner corner (t, t).
                    Point2d verte5 = new Point2d(placeSelect.X + t + r1, placeSelect.Y + t);
                    Point2d verte6 = new Point2d(placeSelect.X + t, placeSelect.Y + t + r1);
                    Point2d verte7 = new Point2d(placeSelect.X + t, placeSelect.Y + h - 0.5 * r1);
                    Point2d verte8 = new Point2d(placeSelect.X + t - 0.5 * r1, placeSelect.Y + h);
                    Point2d verte9 = new Point2d(placeSelect.X, placeSelect.Y + h);
                    // A bulge of 0.4142 is tan(22.5°), which gives a 90-degree arc, and a positive
                    // bulge bends counter-clockwise. Each bulge applies to the segment from its
                    // vertex to the next. verte3 to verte4 and verte7 to verte8 are the convex toe
                    // arcs (+0.4142), and verte5 to verte6 is the concave root fillet (−0.4142).
                    double arrc = -0.4142;
                    Polyline pLine = new Polyline();
                    // For LN 30x20x3 in millimetres, the vertices relative to the heel are (0,0),
                    // (20,0), (20,1), (18,3), (7,3), (3,7), (3,28), (1,30) and (0,30). Closed adds
                    // the edge from (0,30) back to (0,0).
                    pLine.AddVertexAt(0, verte1, 0, 0, 0);
                    pLine.AddVertexAt(1, verte2, 0, 0, 0);
                    pLine.AddVertexAt(2, verte3, -arrc, 0, 0);
                    pLine.AddVertexAt(3, verte4, 0, 0, 0);
                    pLine.AddVertexAt(4, verte5, arrc, 0, 0);
                    pLine.AddVertexAt(5, verte6, 0, 0, 0);
                    pLine.AddVertexAt(6, verte7, -arrc, 0, 0);
                    pLine.AddVertexAt(7, verte8, 0, 0, 0);
                    pLine.AddVertexAt(8, verte9, 0, 0, 0);
                    pLine.Closed = true;
                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                        pLine.Layer = "PI_STAL";
                    // The rotation must come before the UCS transform, because matrix1's pivot is
                    // a world point in the unrotated layout.
                    if (checkbox_obrot.IsChecked == true)
                        pLine.TransformBy(matrix1);
                    pLine.TransformBy(matrixp);
                    // The hatch enters the block before the outline, but its loop is added only
                    // after the outline has an ObjectId. The associative hatch is linked to that
                    // boundary object.
                    Hatch hatch = new Hatch();
                    BTRecord.AppendEntity(hatch);
                    tr.AddNewlyCreatedDBObject(hatch, true);
                    ourGroup.Append(hatch.ObjectId);
                    BTRecord.AppendEntity(pLine);
                    tr.AddNewlyCreatedDBObject(pLine, true);
                    ourGroup.Append(pLine.ObjectId);
                    ObjectIdCollection objidco = new ObjectIdCollection();
                    objidco.Add(pLine.ObjectId);
                    hatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
            
                    hatch.Associative = true;
                    hatch.AppendLoop(HatchLoopTypes.Outermost, objidco);
                    // EvaluateHatch computes the fill from the loop. The layer is assigned
                    // afterwards and relies on PI_STAL_SZRAF, which Wstawwarstwy created.
                    hatch.EvaluateHatch(true);

                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                        hatch.Layer = "PI_STAL_SZRAF";
        
                    // When Kreskuj is off, the hatch is still built and then erased within this
                    // same transaction, so it does not appear after the commit.
                    if (checkbox_kreskuj.IsChecked != true)
                        hatch.Erase();
                    //rysuj osie poprowadzające
                    if (checkbox_rysujosie.IsChecked == true)
                    {
                        string prefiks = "PI_";
                        LinetypeTable lt = tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite) as LinetypeTable;

                        // Only the dash-dot linetype is needed here, in the same 3.965 form as in
                        // the top view.
                        if (!lt.Has(prefiks + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord kkt = new LinetypeTableRecord();
                            kkt.Name = prefiks + "KRESKA_KROPKA(13mm)";
                            kkt.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            kkt.PatternLength = 3.965;//długość wzoru
                            kkt.NumDashes = 4;
                            kkt.SetDashLengthAt(0, 3.12);
                            kkt.SetDashLengthAt(1, -0.39);
                            kkt.SetDashLengthAt(2, 0.065);
                            kkt.SetDashLengthAt(3, -0.39);
                            ObjectId kkId = lt.Add(kkt);
                            tr.AddNewlyCreatedDBObject(kkt, true);
                        }
                        // placeSelect moves from the heel to the centroid, ys to the right and zs
                        // up. Example: with dół and LN 30x20x3 in millimetres, the heel at
                        // (−100020, −100000) gives (−100014.98, −99990.1).
                        placeSelect = new Point3d((placeSelect.X + z), placeSelect.Y + y, placeSelect.Z);
                        // The horizontal axis is 1.2 b long and centred on the centroid, so b 20
                        // gives 12 on each side. The vertical axis below is 1.2 h long, so h 30
                        // gives 18 on each side.
                        using (Line lBlue = new Line(new Point3d(placeSelect.X - 1.2 * b / 2, placeSelect.Y, placeSelect.Z),
                            new Point3d(placeSelect.X + 1.2 * b / 2, placeSelect.Y, placeSelect.Z)))
                        {
                            if (checkbox_obrot.IsChecked == true)
                                lBlue.TransformBy(matrix1);
                            lBlue.TransformBy(matrixp);
                            lBlue.ColorIndex = 1;
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                                lBlue.Layer = "PI_STAL_OSIE";
                            // This linetype name is valid here because it was created just above
                            // if it was missing.
                            lBlue.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            BTRecord.AppendEntity(lBlue);
                            tr.AddNewlyCreatedDBObject(lBlue, true);
                            ourGroup.Append(lBlue.ObjectId);
                        }
                        using (Line lBlue = new Line(new Point3d(placeSelect.X, placeSelect.Y + 1.2 * h / 2, placeSelect.Z),
                            new Point3d(placeSelect.X, placeSelect.Y - 1.2 * h / 2, placeSelect.Z))) 
                        {
                            if (checkbox_obrot.IsChecked == true)
                                lBlue.TransformBy(matrix1);
                            lBlue.TransformBy(matrixp);
                            lBlue.ColorIndex = 1;
                            lBlue.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                                lBlue.Layer = "PI_STAL_OSIE";
                            BTRecord.AppendEntity(lBlue);
                            tr.AddNewlyCreatedDBObject(lBlue, true);
                            ourGroup.Append(lBlue.ObjectId);
                        }
                    }
                   //---------------------- 
                    foreach (ObjectId oiId in ourGroup.GetAllEntityIds())
                    {
                        Entity ent = (Entity)tr.GetObject(oiId, OpenMode.ForWrite);
                        jigr.AddEntity(ent);
                    }
                    
                    // The drag blocks until the user places the section or cancels.
                    PromptResult prRes1 = ed.Drag(jigr);
                   
                    if (prRes1.Status == PromptStatus.OK)
                    {
                        // On OK, jigr.TransformEntities runs and then the transaction commits. Any
                        // other result aborts and discards the outline, hatch, axes, group and any
                        // new linetype, but the layers committed by Wstawwarstwy remain.
                        jigr.TransformEntities();
                        tr.Commit();   
                    }
                    else
                        tr.Abort();
                }

            }
            catch (System.Exception ex)
            {
                // The full exception text, including the stack trace, goes to the command line
                // instead of a dialog.
                ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }

        }
        /// <summary>
        /// Returns the database's TileMode, which is true while the Model tab is current.
        /// </summary>
        public static bool Czymodel()
        {
            if (ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TileMode == true)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true only when a layout is current and its paper-space viewport is the active
        /// one. It returns false on the Model tab, when either viewport id is null, or when a
        /// model-space viewport inside the layout is active.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            if (db.TileMode == true)
                return false;

            if (db.PaperSpaceVportId == ObjectId.Null)
                return false;

            if (ed.CurrentViewportObjectId == ObjectId.Null)
                return false;

            if (ed.CurrentViewportObjectId == db.PaperSpaceVportId)
                return true;

            return false;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Passes a fixed web address to the shell, which opens it with the default handler.
            System.Diagnostics.Process.Start("www.narzedzia.example");
        }
        //---------
        /// <summary>
        /// Returns a physical address of a local network interface to identify a specific user
        /// </summary>
        /// <returns>physical address</returns>
        public static System.Net.NetworkInformation.PhysicalAddress GetMacAddress()
        {
            foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet &&
                    nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    return nic.GetPhysicalAddress();
                }
            }

            return null;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //start wersja darmowa 
            string DeMo = "MAC_ADDRESS_PLACEHOLDER";
            System.Net.NetworkInformation.PhysicalAddress mac = GetMacAddress();
            // A missing adapter or any address other than the fixed string shows the free-version
            // notice. Loading continues the same way in both cases.
            if (mac == null || mac.ToString() != DeMo)
            {
                MessageBox.Show("Informuję, że korzystasz z wersji darmowej.", "PI-INFO");

            }

            string path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string path2 = System.IO.Path.GetDirectoryName(path) + "\\pi_icon32x32.ico";
            Uri uri2 = new Uri(path2, UriKind.RelativeOrAbsolute);
            // The icon is set only when the .ico file exists beside the assembly. GetWindow needs
            // the control to be inside a window, which holds during Loaded.
            if (System.IO.File.Exists(path2) == true)
                System.Windows.Window.GetWindow(this).Icon = System.Windows.Media.Imaging.BitmapFrame.Create(uri2);
            // Resource bitmaps are GDI images, so they go through Konwersja_bitmap_bitmapimage_png
            // before they can be WPF image sources.
            System.Drawing.Bitmap dbm = Resource1.pi_icon_png;
            image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(dbm);
            dbm = Resource1.katowniki_LR;
            Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(dbm);
            //------Pobieranie zmiennych z ustawień

            if (profile_LN.Settings1.Default.Osie == true)
                checkbox_rysujosie.IsChecked = true;
            if (profile_LN.Settings1.Default.Osie == false)
                checkbox_rysujosie.IsChecked = false;

            if (profile_LN.Settings1.Default.Warstwa == true)
                checkbox_dedykowana_warstwa.IsChecked = true;
            if (profile_LN.Settings1.Default.Warstwa == false)
                checkbox_dedykowana_warstwa.IsChecked = false;

            if (profile_LN.Settings1.Default.Polozenie == 0)
                radiobutton_dół.IsChecked = true;
            if (profile_LN.Settings1.Default.Polozenie == 1)
                radiobutton_srodek.IsChecked = true;
            if (profile_LN.Settings1.Default.Polozenie == 2)
                radiobutton_gora.IsChecked = true;

            if (profile_LN.Settings1.Default.Kreskuj == true)
                checkbox_kreskuj.IsChecked = true;
            if (profile_LN.Settings1.Default.Kreskuj == false)
                checkbox_kreskuj.IsChecked = false;

            if (profile_LN.Settings1.Default.Obrot == true)
                checkbox_obrot.IsChecked = true;
            if (profile_LN.Settings1.Default.Obrot == false)
                checkbox_obrot.IsChecked = false;

            if (profile_LN.Settings1.Default.Widok == 0)
                radiobutton_profil.IsChecked = true;
            if (profile_LN.Settings1.Default.Widok == 1)
                radiobutton_Widok_góra.IsChecked = true;
            if (profile_LN.Settings1.Default.Widok == 2)
                radiobutton_Widok_bok.IsChecked = true;

            // The table must exist before the row count is read. Only a table with zero rows is
            // seeded, and a table with any rows is left as it is.
            Createkolumnifnotexist();


            Pobierz_dane_profili();
            int ilerkdane = dt.Rows.Count;
            if (ilerkdane == 0)
            {
                Wstaw_dane_profili();
            }


            // The grid gets a fresh read after the seeding, so newly inserted rows appear.
            Wyswietl_dane_w_grid();
            // The stored index is a position in the list, so it selects a different size if the
            // rows change.
            dataGrid.SelectedIndex = profile_LN.Settings1.Default.Index;
        }
        /// <summary>
        /// Creates PI_STAL (ACI 4, cyan), PI_STAL_SZRAF (ACI 254) and PI_STAL_OSIE (ACI 1, red)
        /// when they are missing, then commits. Layers that already exist keep their own settings.
        /// </summary>
        public void Wstawwarstwy()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            Transaction tr = db.TransactionManager.StartTransaction();
            using (tr)
            {
                LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                if (!lt.Has("PI_STAL"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL";
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 4);
                    // The table is upgraded to write only when a layer is really missing. After
                    // that, IsWriteEnabled makes the later checks skip the upgrade.
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId ltId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                if (!lt.Has("PI_STAL_SZRAF"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL_SZRAF";
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 254);
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId ltId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                if (!lt.Has("PI_STAL_OSIE"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL_OSIE";
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId ltId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                tr.Commit();
            }
        }
        /// <summary>
        /// Reads the whole table into a new dt and binds its DefaultView. Each grid item is
        /// therefore a DataRowView, which the drawing routines index by column position.
        /// </summary>
        public void Wyswietl_dane_w_grid()
        {
            //otwarcie
            db_con.Open();
            System.Data.SQLite.SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Kat_rownor_LR";
            // ExecuteNonQuery runs the SELECT and discards its output. Fill below runs the command
            // again to get the rows.
            cmd.ExecuteNonQuery();

            dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter da = new System.Data.SQLite.SQLiteDataAdapter(cmd);
            da.Fill(dt);
            dataGrid.ItemsSource = dt.DefaultView;
            db_con.Close();
        }

        /// <summary>
        /// Inserts the built-in sizes. The value order is Oznaczenie, Masa, h, b, t, r1, A, zs, ys.
        /// Numbers are given as quoted text, but the DOUBLE columns have REAL affinity in SQLite,
        /// so numeric text is stored as numbers. The table has no key, so running this again would
        /// duplicate every row.
        /// </summary>
        public void Wstaw_dane_profili()
        {
            db_con.Open();
            System.Data.SQLite.SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 30x20x3','1.1203','30','20','3','4.0','1.43','0.99','0.502')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 30x20x4','1.46','30','20','4','4.0','1.86','1.03','0.541')";
            cmd.ExecuteNonQuery();
            //------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 40x20x4','1.77','40','20','4','4.0','2.26','1.47','0.481')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 40x25x3','1.47','40','25','3','4.0','1.88','1.32','0.583')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 40x25x4','1.93','40','25','4','4.0','2.46','1.36','0.623')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 40x25x5','2.37','40','25','5','4.0','3.02','1.40','0.661')";
            cmd.ExecuteNonQuery();
            //------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 45x30x4','2.25','45','30','4','4.5','2.87','1.48','0.740')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 45x30x5','2.76','45','30','5','4.0','3.52','1.52','0.779')";
            cmd.ExecuteNonQuery();
            //------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 50x30x5','2.96','50','30','5','5.0','3.78','1.73','0.741')";
            cmd.ExecuteNonQuery();
            //------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 60x30x5','3.36','60','30','5','5.0','4.28','2.17','0.684')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 60x40x5','3.76','60','40','5','6.0','4.79','1.96','0.972')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 60x40x6','4.46','60','40','6','6.0','5.68','2.0','1.01')";
            cmd.ExecuteNonQuery();
            //------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 65x50x5','4.35','65','50','5','6.0','5.54','1.99','1.25')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 65x50x6','5.16','65','50','6','6.0','6.58','2.04','1.29')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 65x50x7','5.96','65','50','7','6.0','7.60','2.08','1.33')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 65x50x8','6.75','65','50','8','6.0','8.60','2.11','1.37')";
            cmd.ExecuteNonQuery();
            //------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 70x50x6','5.41','70','50','6','7.0','6.89','2.23','1.25')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 70x50x7','6.25','70','50','7','7.0','7.96','2.27','1.29')";
            cmd.ExecuteNonQuery();
            //------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 75x50x5','4.75','75','50','5','7.0','6.05','2.39','1.17')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 75x50x6','5.65','75','50','6','7.0','7.19','2.44','1.21')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 75x50x7','6.53','75','50','7','7.0','8.31','2.48','1.25')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 75x50x8','7.39','75','50','8','7.0','9.41','2.52','1.29')";
            cmd.ExecuteNonQuery();
            //------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 80x40x6','5.41','80','40','6','7.0','6.89','2.85','0.884')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 80x40x8','7.07','80','40','8','7.0','9.01','2.94','0.963')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 80x60x6','6.37','80','60','6','8.0','8.11','2.47','1.48')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 80x60x7','7.36','80','60','7','8.0','9.38','2.51','1.52')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 80x60x8','8.34','80','60','8','8.0','10.6','2.55','1.56')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 80x65x10','10.7','80','65','10','8.0','13.6','2.55','1.81')";
            cmd.ExecuteNonQuery();
            //--------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 90x60x8','8.97','90','60','8','8.0','11.4','2.96','1.48')";
            cmd.ExecuteNonQuery();
            //--------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 100x50x6','6.84','100','50','6','8.0','8.71','3.51','1.05')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 100x50x8','8.97','100','50','8','8.0','11.4','3.60','1.13')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 100x65x7','8.77','100','65','7','10.0','11.2','3.23','1.51')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 100x65x8','9.94','100','65','8','10.0','12.7','3.27','1.55')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 100x65x9','11.1','100','65','9','10.0','14.1','3.32','1.59')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 100x65x10','12.3','100','65','10','10.0','15.6','3.36','1.63')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 100x65x12','14.5','100','65','12','10.0','18.5','3.44','1.71')";
            cmd.ExecuteNonQuery();
            //--------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 110x70x10','13.4','110','70','10','10.0','17.1','3.69','1.72')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 110x70x12','15.9','110','70','12','10.0','20.3','3.77','1.79')";
            cmd.ExecuteNonQuery();
            //--------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 120x80x8','12.2','120','80','8','11.0','15.5','3.83','1.87')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 120x80x10','15.0','120','80','10','11.0','19.1','3.92','1.95')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 120x80x12','17.8','120','80','12','11.0','22.7','4.00','2.03')";
            cmd.ExecuteNonQuery();
            //--------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 130x90x10','16.6','130','90','10','11.0','21.2','4.16','2.19')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 130x90x12','19.7','130','90','12','11.0','25.1','4.24','2.26')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 130x90x14','22.8','130','90','14','11.0','29.0','4.33','2.34')";
            cmd.ExecuteNonQuery();
            //--------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 140x90x8','14.0','140','90','8','11.0','17.9','4.49','2.03')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 140x90x10','17.4','140','90','10','11.0','22.1','4.58','2.11')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 140x90x12','20.6','140','90','12','11.0','26.3','4.66','2.19')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 140x90x14','23.8','140','90','14','11.0','30.4','4.74','2.27')";
            cmd.ExecuteNonQuery();
            //--------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 150x90x10','18.2','150','90','10','12.0','23.2','5.0','2.04')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 150x90x11','19.9','150','90','11','12.0','25.3','5.04','2.08')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 150x90x12','21.6','150','90','12','12.0','27.5','5.08','2.12')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 150x100x10','19.0','150','100','10','12.0','24.2','4.81','2.34')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 150x100x12','22.5','150','100','12','12.0','28.7','4.90','2.42')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 150x100x14','26.1','150','100','14','12.0','33.2','4.98','2.50')";
            cmd.ExecuteNonQuery();
            //--------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 200x100x10','23.0','200','100','10','15.0','29.2','6.93','2.01')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 200x100x12','27.3','200','100','12','15.0','34.8','7.03','2.10')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 200x100x14','31.6','200','100','14','15.0','40.3','7.12','2.18')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 200x100x15','33.8','200','100','15','15.0','43.0','7.16','2.22')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 200x100x16','35.9','200','100','16','15.0','45.7','7.20','2.26')";
            cmd.ExecuteNonQuery();
            //--------------
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 250x90x12','31.3','250','90','12','18.0','39.8','9.50','1.64')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 250x90x14','36.1','250','90','14','18.0','46.0','9.60','1.73')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Kat_rownor_LR VALUES ('LN 250x90x16','40.9','250','90','16','18.0','52.1','9.70','1.81')";
            cmd.ExecuteNonQuery();
            // Each INSERT runs as its own statement on the open connection. An exception midway
            // leaves the earlier rows stored and the connection open.
            db_con.Close();
        }

        /// <summary>
        /// Loads the whole table only so that UserControl_Loaded can count the rows.
        /// </summary>
        public void Pobierz_dane_profili()
        {
            //otwarcie
            db_con.Open();
            System.Data.SQLite.SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Kat_rownor_LR";
            cmd.ExecuteNonQuery();
            dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter da = new System.Data.SQLite.SQLiteDataAdapter(cmd);
            da.Fill(dt);
            db_con.Close();

        }
        /// <summary>
        /// Defines the column order that the drawing routines rely on by position: 0 Oznaczenie
        /// through 8 ys. Reordering the columns would change which values become h, b, t, r1, zs
        /// and ys. IF NOT EXISTS leaves an existing table unchanged, whatever its columns.
        /// </summary>
        public void Createkolumnifnotexist()
        {
            db_con.Open();
            System.Data.SQLite.SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS Kat_rownor_LR ([Oznaczenie]  Varchar(50), [Masa] DOUBLE, [h] DOUBLE, [b] DOUBLE, [t] DOUBLE, [r1] DOUBLE, [A] DOUBLE, [zs] DOUBLE, [ys] DOUBLE)";
            cmd.ExecuteNonQuery();
            db_con.Close();
        }
        /// <summary>
        /// Converts a GDI bitmap into a WPF BitmapImage by writing it as PNG to a memory stream and
        /// decoding that stream.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // The stream is rewound after Save, because otherwise the decoder would start reading
            // at the end and find no data.
            ms.Position = 0;

            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            // OnLoad decodes the whole stream during EndInit, so the returned image does not need
            // the stream afterwards.
            bi.CacheOption = BitmapCacheOption.OnLoad;
            bi.EndInit();
            return bi;
        }


    }
}
