/*
 * Draws steel I-sections taken from a SQLite catalogue into the active ZwCAD drawing. The
 * constructor sets up a read-only grid and the connection, and the Loaded handler fills that grid.
 * The draw button saves the options, makes sure three layers exist, closes the window and runs one
 * of three routines. Each routine reads dimensions from the selected row by column position,
 * divides them by a unit factor, and adds entities inside one transaction and one new group. The
 * section routine builds a filleted outline, optional hatch and optional axes and then starts a
 * drag; the two view routines offset parallel lines from a picked axis line.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Reflection;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Microsoft.Win32;
using System.IO;

using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.EditorInput;

using System.Data;
using System.Data.SQLite;
using baza_zbrojenia;

using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace profile_HE_
{
    /// <summary>
    /// Logika interakcji dla klasy UserControl1.xaml
    /// </summary>


    public partial class UserControl1 : UserControl
    {
        //połączenie bazy danych

        SQLiteConnection db_con;
        /// <summary>
        /// Holds the rows of the profile table; the grid shows them through this table's DefaultView,
        /// and the draw routines read the row selected there.
        /// </summary>
        System.Data.DataTable dt;
        /// <summary>
        /// Local file path of the loaded assembly. The constructor takes its folder to locate the
        /// database file.
        /// </summary>
        String path = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
        /// <summary>
        /// Read once when the control is built, so a later change of units in the drawing is not
        /// seen by the draw routines. In the DXF convention 4 means millimetres, 5 centimetres and
        /// 6 metres.
        /// </summary>
        int insunits = System.Convert.ToInt16 (ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));
        /// <summary>
        /// Divisor for the catalogue's millimetre values. The draw routines set it for INSUNITS 4,
        /// 5 and 6 only; any other unit keeps the last value, which starts at 1.
        /// </summary>
        int mnoznik = 1;
        /// <summary>
        /// The grid only displays the catalogue. Rows enter the table solely through the seeding
        /// method.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
            dataGrid.CanUserAddRows = false;
            dataGrid.CanUserDeleteRows = false;
            dataGrid.IsReadOnly = true;
           
            // The database file sits in a Bazy folder beside the assembly. The connection is only
            // built here; each data method opens it and closes it again before returning.
            String path1 = System.IO.Path.GetDirectoryName(path) + "\\Bazy\\profile.wgb";
            db_con = new SQLiteConnection("Data Source = " + path1 + "; Version = 3");

        }
        //Klikamy "Rysuj" i wywołujemy procedury rysowania
        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Every draw routine reads the grid's selected row, so drawing must stop here when no
            // row is selected.
            if (dataGrid.SelectedIndex == -1) { MessageBox.Show("Wybierz rekord z tabeli powyżej", "Przybornik-Info"); return; }
            // Layers are created before any draw routine runs, because those routines assign
            // PI_STAL, PI_STAL_SZRAF and PI_STAL_OSIE by name when the dedicated-layer box is
            // checked.
            Wstawwarstwy();
            // Every option and the row index go into the settings object before drawing, so the
            // Loaded handler can restore them next time. A radio group writes only when one of its
            // buttons is checked, so with none checked the earlier value stays.
            Settings1.Default.Index = dataGrid.SelectedIndex ;
            if(checkbox_rysujosie.IsChecked == true) Settings1.Default.Osie = true ;
            if (checkbox_rysujosie.IsChecked == false) Settings1.Default.Osie = false ;
            if (checkbox_dedykowana_warstwa.IsChecked == true) Settings1.Default.Warstwa = true;
            if (checkbox_dedykowana_warstwa.IsChecked == false) Settings1.Default.Warstwa = false;
            if (radiobutton_dół.IsChecked == true) Settings1.Default.Polozenie = 0;
            if (radiobutton_srodek.IsChecked == true) Settings1.Default.Polozenie = 1;
            if (radiobutton_gora.IsChecked == true) Settings1.Default.Polozenie = 2;
            if (checkbox_kreskuj.IsChecked == true) Settings1.Default.Kreskuj = true;
            if (checkbox_kreskuj.IsChecked == false) Settings1.Default.Kreskuj = false ;
            if (checkbox_obrot.IsChecked == true) Settings1.Default.Obrot  = true;
            if (checkbox_obrot.IsChecked == false) Settings1.Default.Obrot = false;
            if (radiobutton_profil.IsChecked == true) Settings1.Default.Widok = 0;
            if (radiobutton_Widok_góra.IsChecked == true) Settings1.Default.Widok = 1;
            if (radiobutton_Widok_bok.IsChecked == true) Settings1.Default.Widok = 2;

            //sprawdzamy który widok jest wybrany do rysowania
            if (radiobutton_profil.IsChecked == true) { Window.GetWindow(this).Close(); Rysuj_profil(); }
            if (radiobutton_Widok_góra.IsChecked == true) { Window.GetWindow(this).Close(); RysujWidokzGory(); }
            if (radiobutton_Widok_bok.IsChecked == true) { Window.GetWindow(this).Close(); RysujWidokzBoku(); }
        }
       

        //------implementacja funkcji rysującej widok z boku
        private void RysujWidokzBoku()
        {
            // Side view: the picked axis gets four parallel lines, the outer flange faces at h/2
            // and the inner faces at h/2 − tf on each side. Unit example: with INSUNITS 6 the
            // divisor is 1000, so a stored h of 190 becomes 0.19.
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;

            
            // Column 2 holds h and column 5 holds tf, following the column order of the CREATE
            // TABLE statement (Oznaczenie, Masa, h, b, tw, tf, r, …). The cast works because the
            // grid is bound to dt.DefaultView, and button_Click has already returned when nothing
            // is selected.
            double h = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2])/mnoznik;
            double tf = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5])/mnoznik;
            
           
            
           //Pobierz uchwyt do dokumentu i bazy, oraz Edytora do interakcji z użytkownikiem
            Document doc = Application.DocumentManager.MdiActiveDocument;
            // The document, database and editor all come from the active document, so the lines go
            // into whichever drawing is current when the window closes.
            Database db = doc.Database;
            Editor ed = doc.Editor;

            //zdefiniuj nam zmiennych lokalnych
            
            PromptSelectionOptions pso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();
            // These two checks choose the target space below. Paper space is used only when a
            // layout is shown with its paper-space viewport active; model space covers the Model
            // tab and a model viewport entered on a layout.
            bool czymodel = Czymodel();
            bool iilp = IsInLayoutPaper();
            int TILE = System.Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            // Prompt user to select an entity
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            pso.SingleOnly = true;
            psr = doc.Editor.GetSelection(pso);
          
            // If the user will escape, return
            if (psr.Status == PromptStatus.Cancel) return;

            //Otwórz transakcję w bazie danych aby stworzyć obiekt.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction()) 
            {
                if ((psr.Status == PromptStatus.OK))
                {
                    // A new group is registered under the "*" key. Each line is appended to it as
                    // it is drawn, and the group itself is handed to the transaction only after
                    // the loop, just before the commit.
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group group = new Group();
                    gd.SetAt("*", group);


                    BlockTable acBlkTbl;
                    // The block table is opened only to look up the space record. That record is
                    // opened for write so the new lines can be appended to it.
                    acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                    BlockTableRecord acBlkTblRec;
                    if (czymodel == true || iilp == false)
                    {
                        acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                         OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                         OpenMode.ForWrite) as BlockTableRecord;
                    }

                    // SingleOnly ends the prompt after one pick, but the loop processes every id
                    // the set contains.
                    SelectionSet acSSet = psr.Value;
                   

                        foreach (ObjectId acSSObj in acSSet.GetObjectIds())
                    {
                        // Each picked object is opened for write because a picked line has its own
                        // linetype changed to dash-dot.
                        Entity ed_obj = tr.GetObject(acSSObj, OpenMode.ForWrite) as Entity;
                        string typobj = ed_obj.ToString();

                        string pre = "PI_";
                        // Both linetypes are added only if the drawing lacks them. Whichever
                        // routine runs first in a drawing fixes the dash lengths, and later calls
                        // find the name and reuse that definition.
                        LinetypeTable ltt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!ltt.Has(pre + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord ltkresk13 = new LinetypeTableRecord();
                            ltkresk13.Name = pre + "KRESKOWA(13mm)";
                            ltkresk13.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            // Negative lengths are gaps: a 1.56 dash plus a 0.39 gap gives the
                            // 1.95 pattern length.
                            ltkresk13.PatternLength = 1.95;
                            ltkresk13.NumDashes = 2;
                            ltkresk13.SetDashLengthAt(0, 1.56);
                            ltkresk13.SetDashLengthAt(1, -0.390);
                            ObjectId normalId = ltt.Add(ltkresk13);
                            tr.AddNewlyCreatedDBObject(ltkresk13, true);
                        }

                        if (!ltt.Has(pre + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltkkropk13 = new LinetypeTableRecord();
                            ltkkropk13.Name = pre + "KRESKA_KROPKA(13mm)";
                            ltkkropk13.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // Here the pattern length is the sum of the absolute dash values: 31.2
                            // + 3.9 + 0.65 + 3.9 = 39.65.
                            ltkkropk13.PatternLength = 39.65;
                            ltkkropk13.NumDashes = 4;
                            ltkkropk13.SetDashLengthAt(0, 31.2);
                            ltkkropk13.SetDashLengthAt(1, -0.39 * 10);
                            ltkkropk13.SetDashLengthAt(2, 0.65);
                            ltkkropk13.SetDashLengthAt(3, -0.39 * 10);
                            ObjectId normalId = ltt.Add(ltkkropk13);
                            tr.AddNewlyCreatedDBObject(ltkkropk13, true);
                        }


                        // The object counts as an axis only when its string form equals the Line
                        // class name. Anything else, such as a polyline, gets the message and is
                        // skipped, and the transaction still commits.
                        if (typobj == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line lin = ed_obj as Line;
                            // The axis itself switches to the dash-dot linetype, which is
                            // guaranteed to exist by the check just above.
                            lin.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            // q is the line's direction turned 90° counter-clockwise in the XY
                            // plane, keeping the start point's Z. Example: a line from (0,0,0) to
                            // (10,0,0) gives n = (1,0,0), w = (0,1) and q = (0,1,0), so the
                            // offsets move along Y. For a line that also rises in Z, q is shorter
                            // than one unit, because only the XY part of the unit direction is
                            // turned.
                            Vector3d v = lin.EndPoint - lin.StartPoint;
                            Vector3d n = v * 1 / v.Length;
                            Vector2d w = new Vector2d(n.X, n.Y).RotateBy(Math.PI / 2);
                            Point2d p = new Point2d(lin.StartPoint.X, lin.StartPoint.Y) + w;
                            Vector3d q = new Point3d(p.X, p.Y, lin.StartPoint.Z) - lin.StartPoint;

                            // For h = 10, the outer lines lie 5 units on each side of the axis.
                            Point3d t1 = lin.StartPoint + q * h / 2;
                            Point3d t2 = lin.EndPoint + q * h / 2;
                            Point3d t3 = lin.StartPoint - q * h / 2;
                            Point3d t4 = lin.EndPoint - q * h / 2;

                            // Each line is appended to the space and registered with the
                            // transaction before it joins the group, because the group needs the
                            // ObjectId that appending assigns.
                            using (Line acLine1 = new Line(t1, t2))
                            {

                                acLine1.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    // PI_STAL exists at this point because button_Click ran
                                    // Wstawwarstwy before calling this routine.
                                    acLine1.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine1);
                                tr.AddNewlyCreatedDBObject(acLine1, true);
                                group.Append(acLine1.ObjectId);

                            }
                            using (Line acLine1 = new Line(t3, t4))
                            {

                                acLine1.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine1.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine1);
                                tr.AddNewlyCreatedDBObject(acLine1, true);
                                group.Append(acLine1.ObjectId);

                            }
                            // The inner lines lie tf closer to the axis than the outer ones. For
                            // h = 10 and tf = 2, they are 3 units from it.
                            t1 = lin.StartPoint + q * (h / 2 - tf);
                            t2 = lin.EndPoint + q * (h / 2 - tf);
                            t3 = lin.StartPoint - q * (h / 2 - tf);
                            t4 = lin.EndPoint - q * (h / 2 - tf);

                            using (Line acLine1 = new Line(t1, t2))
                            {

                                acLine1.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine1.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine1);
                                tr.AddNewlyCreatedDBObject(acLine1, true);
                                group.Append(acLine1.ObjectId);

                            }
                            using (Line acLine1 = new Line(t3, t4))
                            {

                                acLine1.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine1.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine1);
                                tr.AddNewlyCreatedDBObject(acLine1, true);
                                group.Append(acLine1.ObjectId);

                            }

                        }
                        else
                        {
                            // The message appears once per non-line object in the selection, while
                            // the loop goes on with the rest.
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }


                    }
                        // Because this runs after the loop, a pick that is not a line still
                        // commits an empty group along with the linetypes.
                        tr.AddNewlyCreatedDBObject(group, true);
                        tr.Commit();


                }
                else
                {
                    // Reached for any prompt status other than OK and Cancel; no entities are
                    // added.
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }
        }

        //-----------------funkcja rysująca widok z góry

        private void RysujWidokzGory()
        {
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;
            
            // Column 3 is b and column 4 is tw in the catalogue's column order.
            double b = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3])/mnoznik;
            double tw = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4])/mnoznik;
            
            //Pobierz uchwyt do dokumentu i bazy, oraz Edytora do interakcji z użytkownikiem
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            //zdefiniuj nam zmiennych lokalnych
            PromptSelectionOptions pso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();

            // These checks pick the space the same way as in the side view.
            bool czymodel = Czymodel();
            bool iilp = IsInLayoutPaper();
            int TILE = System.Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            // Prompt user to select an entity
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            pso.SingleOnly = true;
            psr = doc.Editor.GetSelection(pso);
          
            // If the user will escape, return
            if (psr.Status == PromptStatus.Cancel) return;

            //Otwórz transakcję w bazie danych aby stworzyć obiekt.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
            if ((psr.Status == PromptStatus.OK))
                {
                    // The group is filled during the loop and added to the transaction after it,
                    // as in the side view.
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group group = new Group();
                    gd.SetAt("*", group);


                    BlockTable acBlkTbl;
                    acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                    BlockTableRecord acBlkTblRec;
                    if (czymodel == true || iilp == false)
                    {
                        acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                         OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                         OpenMode.ForWrite) as BlockTableRecord;
                    }

                    // The loop covers every id in the set, even though the prompt allows only one
                    // pick.
                    SelectionSet acSSet = psr.Value;

                    foreach (ObjectId acSSObj in acSSet.GetObjectIds())
                    {
                        Entity ed_obj = tr.GetObject(acSSObj, OpenMode.ForWrite) as Entity;
                        string typobj = ed_obj.ToString();

                        string pre = "PI_";
                        // If absent, this routine defines the dash-dot pattern as 3.12 + 0.39 +
                        // 0.065 + 0.39 = 3.965. A definition already present, from whichever
                        // routine made it, is kept unchanged.
                        LinetypeTable ltt =  (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!ltt.Has( pre + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord ltkresk13 = new LinetypeTableRecord();
                            ltkresk13.Name = pre + "KRESKOWA(13mm)";
                            ltkresk13.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            ltkresk13.PatternLength = 1.95;
                            ltkresk13.NumDashes = 2;
                            ltkresk13.SetDashLengthAt(0, 1.56);
                            ltkresk13.SetDashLengthAt(1, -0.390);
                            ObjectId normalId = ltt.Add(ltkresk13);
                            tr.AddNewlyCreatedDBObject(ltkresk13, true);
                        }

                        if (!ltt.Has(pre + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltkkropk13 = new LinetypeTableRecord();
                            ltkkropk13.Name = pre + "KRESKA_KROPKA(13mm)";
                            ltkkropk13.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            ltkkropk13.PatternLength = 3.965;
                            ltkkropk13.NumDashes = 4;
                            ltkkropk13.SetDashLengthAt(0, 3.12);
                            ltkkropk13.SetDashLengthAt(1, -0.39);
                            ltkkropk13.SetDashLengthAt(2, 0.065);
                            ltkkropk13.SetDashLengthAt(3, -0.39);
                            ObjectId normalId = ltt.Add(ltkkropk13);
                            tr.AddNewlyCreatedDBObject(ltkkropk13, true);
                        }


                        // Only a Line, judged by its string form, gets the view lines; other
                        // objects just show the message.
                        if (typobj == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line lin = ed_obj as Line;
                            lin.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            Vector3d v = lin.EndPoint - lin.StartPoint;
                            Vector3d n = v * 1 / v.Length;
                            // Same perpendicular offset vector as in the side view: the unit
                            // direction turned a quarter turn in XY.
                            Vector2d w = new Vector2d(n.X, n.Y).RotateBy(Math.PI / 2);
                            Point2d p = new Point2d(lin.StartPoint.X, lin.StartPoint.Y) + w;
                            Vector3d q = new Point3d(p.X, p.Y, lin.StartPoint.Z) - lin.StartPoint;

                            // The outer pair lies b/2 to each side of the axis, so the two lines
                            // are exactly b apart.
                            Point3d t1 = lin.StartPoint + q * b / 2;
                            Point3d t2 = lin.EndPoint + q * b / 2;
                            Point3d t3 = lin.StartPoint - q * b / 2;
                            Point3d t4 = lin.EndPoint - q * b / 2;

                            using (Line acLine1 = new Line(t1, t2))
                            {

                                acLine1.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine1.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine1);
                                tr.AddNewlyCreatedDBObject(acLine1, true);
                                group.Append(acLine1.ObjectId);

                            }
                            using (Line acLine1 = new Line(t3, t4))
                            {

                                acLine1.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine1.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine1);
                                tr.AddNewlyCreatedDBObject(acLine1, true);
                                group.Append(acLine1.ObjectId);

                            }
                            // The inner pair is also measured from the axis, tw/2 each side, not
                            // from the flange edges.
                            t1 = lin.StartPoint + q * tw / 2;
                            t2 = lin.EndPoint + q * tw / 2;
                            t3 = lin.StartPoint - q * tw / 2;
                            t4 = lin.EndPoint - q * tw / 2;

                            using (Line acLine1 = new Line(t1, t2))
                            {

                                // Colour 1 and the dashed linetype set the web lines apart from
                                // the solid flange edges. The linetype is present because it was
                                // ensured earlier in this same transaction.
                                acLine1.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true) 
                                {
                                    acLine1.Layer = "PI_STAL";
                                }
                                 acLine1.Linetype = "PI_KRESKOWA(13mm)";
                                acBlkTblRec.AppendEntity(acLine1);
                                tr.AddNewlyCreatedDBObject(acLine1, true);
                                group.Append(acLine1.ObjectId);

                            }
                            using (Line acLine1 = new Line(t3, t4))
                            {

                                acLine1.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine1.Layer = "PI_STAL";
                                }
                                acLine1.Linetype = "PI_KRESKOWA(13mm)";
                                acBlkTblRec.AppendEntity(acLine1);
                                tr.AddNewlyCreatedDBObject(acLine1, true);
                                group.Append(acLine1.ObjectId);

                            }

                        }
                        else
                        {
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }


                    }
                        // The group joins the transaction only now, and the commit keeps the
                        // lines, the changed axis linetype and any new linetypes together.
                        tr.AddNewlyCreatedDBObject(group, true);
                        tr.Commit();


                }
                else
                {
                    // Any status other than OK and Cancel ends here with nothing drawn.
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }
        }

        //----impelemetacja rysowania widoku profilu stalowego
        private void Rysuj_profil()
        {
            // Cross-section: builds the closed I-shaped outline, an optional solid hatch and
            // optional axes far from the work area, then starts a drag so the user places them.
            // Any exception is written to the command line instead of reaching the window code.
            try
            {
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;

            // All five dimensions come from columns 2 to 6 (h, b, tw, tf, r). Example row HEA 200
            // in millimetres: h 190, b 200, tw 6.5, tf 10, r 18.
            double h = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2])/mnoznik;
            double b = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3])/mnoznik;
            double tw = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4])/mnoznik;
            double tf = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5])/mnoznik;
            double r = System.Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[6])/mnoznik;

            //Pobierz uchwyt do dokumentu i bazy, oraz Edytora do interakcji z użytkownikiem
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            bool czymodel = Czymodel();
            bool iilp = IsInLayoutPaper();
            int TILE = System.Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            //Set Jigg to insert point
          
                Point3d ptSt = new Point3d(-100000, -100000, 0);
                DrawJigger7 jigger = new DrawJigger7(ptSt);
            
                //obliczenie przesunięcie środka wierzchołka do punktu ptst
               
                if (radiobutton_gora.IsChecked == true && checkbox_obrot.IsChecked == false)
                {
                    ptSt = new Point3d(ptSt.X, ptSt.Y - h / 2, ptSt.Z);

                }
                if (radiobutton_gora.IsChecked == true && checkbox_obrot.IsChecked == true)
                {
                    ptSt = new Point3d(ptSt.X, ptSt.Y - b / 2, ptSt.Z);

                }
                if (radiobutton_dół.IsChecked == true && checkbox_obrot.IsChecked == false)
                {
                    ptSt = new Point3d(ptSt.X, ptSt.Y + h / 2, ptSt.Z);

                }
                if (radiobutton_dół.IsChecked == true && checkbox_obrot.IsChecked == true)
                {
                    ptSt = new Point3d(ptSt.X, ptSt.Y + b / 2, ptSt.Z);

                }



           
           
            Matrix3d curUCSMatrix;
            CoordinateSystem3d curUCS;
            Matrix3d WCS2UCS;
            Matrix3d rot;
         
           
                // The outline is built in world coordinates around ptSt and then mapped into the
                // current UCS, so it lies in the plane the user works in.
                curUCSMatrix = ed.CurrentUserCoordinateSystem;
                curUCS = curUCSMatrix.CoordinateSystem3d;

                WCS2UCS = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                    curUCS.Origin, curUCS.Xaxis, curUCS.Yaxis, curUCS.Zaxis);

                // The quarter turn is about the UCS Z axis through the shifted ptSt, so the
                // section turns about its own centre.
                rot = Matrix3d.Rotation(Math.PI / 2, curUCS.Zaxis, ptSt);

                using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                {
                    // First have to create a new group...
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group group = new Group();
                    gd.SetAt("*", group);
                    tr.AddNewlyCreatedDBObject(group, true);
                    // Open the Block table record for write
                    BlockTable acBlkTbl;
                    acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                   

                    BlockTableRecord acBlkTblRec;
                    // Paper space only when a layout's paper-space viewport is active, the same
                    // rule the view routines use.
                    if (czymodel == false && iilp == true)
                    {
                        acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                         OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                         OpenMode.ForWrite) as BlockTableRecord;
                    }


                    // The sixteen vertices start at the top of the web's left face, go down the
                    // web, around the bottom flange, up the right face and across the top flange.
                    // Web faces lie tw/2 from the centre and stop r short of the flange inner
                    // faces to leave room for the fillets. Example HEA 200: p1 = (x − 3.25, y + 95
                    // − 10 − 18) = (x − 3.25, y + 67).
                    Point2d p1 = new Point2d(ptSt.X - tw / 2, ptSt.Y + h / 2 - tf - r);
                    Point2d p2 = new Point2d(ptSt.X - tw / 2, ptSt.Y - h / 2 + tf + r);
                    Point2d p3 = new Point2d(ptSt.X - tw / 2 - r, ptSt.Y - h / 2 + tf);
                    Point2d p4 = new Point2d(ptSt.X - b / 2, ptSt.Y - h / 2 + tf);
                    Point2d p5 = new Point2d(ptSt.X - b / 2, ptSt.Y - h / 2);
                    Point2d p6 = new Point2d(ptSt.X + b / 2, ptSt.Y - h / 2);
                    Point2d p7 = new Point2d(ptSt.X + b / 2, ptSt.Y - h / 2 + tf);
                    Point2d p8 = new Point2d(ptSt.X + tw / 2 + r, ptSt.Y - h / 2 + tf);
                    Point2d p9 = new Point2d(ptSt.X + tw / 2, ptSt.Y - h / 2 + tf + r);
                    Point2d p10 = new Point2d(ptSt.X + tw / 2, ptSt.Y + h / 2 - tf - r);
                    Point2d p11 = new Point2d(ptSt.X + tw / 2 + r, ptSt.Y + h / 2 - tf);
                    Point2d p12 = new Point2d(ptSt.X + b / 2, ptSt.Y + h / 2 - tf);
                    Point2d p13 = new Point2d(ptSt.X + b / 2, ptSt.Y + h / 2);
                    Point2d p14 = new Point2d(ptSt.X - b / 2, ptSt.Y + h / 2);
                    Point2d p15 = new Point2d(ptSt.X - b / 2, ptSt.Y + h / 2 - tf);
                    Point2d p16 = new Point2d(ptSt.X - tw / 2 - r, ptSt.Y + h / 2 - tf);

                    // A polyline bulge is tan(angle/4). tan(90°/4) ≈ 0.41421 gives a quarter
                    // circle of radius r between the fillet's two ends, and the negative sign
                    // makes the arc turn clockwise into the corner between web and flange.
                    double bul = -0.4142135647 ;
                   
                    // Vertices go in at consecutive indices 0 to 15, so the order of these calls
                    // is the order of the outline.
                    Polyline pl = new Polyline();
                    pl.AddVertexAt(0, p1, 0, 0, 0);
                    // The bulge is set only on p2, p8, p10 and p16, the vertices that start a
                    // web-to-flange segment. Every other segment stays straight.
                    pl.AddVertexAt(1, p2, bul, 0, 0);
                    pl.AddVertexAt(2, p3, 0, 0, 0);
                    pl.AddVertexAt(3, p4, 0, 0, 0);
                    pl.AddVertexAt(4, p5, 0, 0, 0);
                    pl.AddVertexAt(5, p6, 0, 0, 0);
                    pl.AddVertexAt(6, p7, 0, 0, 0);
                    pl.AddVertexAt(7, p8, bul, 0, 0);
                    pl.AddVertexAt(8, p9, 0, 0, 0);
                    pl.AddVertexAt(9, p10, bul, 0, 0);
                    pl.AddVertexAt(10, p11, 0, 0, 0);
                    pl.AddVertexAt(11, p12, 0, 0, 0);
                    pl.AddVertexAt(12, p13, 0, 0, 0);
                    pl.AddVertexAt(13, p14, 0, 0, 0);
                    pl.AddVertexAt(14, p15, 0, 0, 0);
                    pl.AddVertexAt(15, p16, bul, 0, 0);
                    // Closing adds the segment from p16 back to p1, which carries the last
                    // fillet's bulge.
                    pl.Closed = true;
                if (checkbox_dedykowana_warstwa.IsChecked == true)
                {
                    pl.Layer = "PI_STAL";
                }
                    // The rotation is applied before the UCS mapping; the axes below follow the
                    // same order so they stay on the outline.
                    if (checkbox_obrot.IsChecked == true)
                    {
                        pl.TransformBy(rot);
                    }
                    // Maps world coordinates into the current UCS; with the world UCS active this
                    // matrix is the identity.
                    pl.TransformBy(WCS2UCS);

                    // The hatch is appended first, but its boundary is attached only after the
                    // outline has an ObjectId, because AppendLoop takes ids rather than entities.
                    Hatch hatch = new Hatch();

                    acBlkTblRec.AppendEntity(hatch);
                    tr.AddNewlyCreatedDBObject(hatch, true);
                    group.Append(hatch.ObjectId);

                    acBlkTblRec.AppendEntity(pl);
                    group.Append(pl.ObjectId);
                    tr.AddNewlyCreatedDBObject(pl, true);

                    ObjectIdCollection ids = new ObjectIdCollection();
                    ids.Add(pl.ObjectId);
                    hatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                    // Associativity ties the solid fill to the outline given in the loop, so
                    // editing that outline later updates the fill.
                    hatch.Associative = true;
                    hatch.AppendLoop(HatchLoopTypes.Outermost, ids);
                if (checkbox_dedykowana_warstwa.IsChecked == true)
                {
                    // The fill goes on PI_STAL_SZRAF (colour index 254) while the outline stays on
                    // PI_STAL.
                    hatch.Layer = "PI_STAL_SZRAF";
                }
                    // With hatching off, the hatch is still created and then erased inside the
                    // same transaction, so the commit keeps only the outline and axes.
                    if (checkbox_kreskuj.IsChecked != true) hatch.Erase();

                    //---------------------wstawianie osi obrotu

                    if (checkbox_rysujosie.IsChecked == true) 
                    {
                        //------------------w celu rysowana przerywanych linii wczytywnay typ linii

                        string pre = "PI_";
                        // The dash-dot linetype is ensured here only when axes are requested,
                        // since nothing else in this routine uses it.
                        LinetypeTable ltt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                        if (!ltt.Has(pre + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltkkropk13 = new LinetypeTableRecord();
                            ltkkropk13.Name = pre + "KRESKA_KROPKA(13mm)";
                            ltkkropk13.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            ltkkropk13.PatternLength = 3.965;
                            ltkkropk13.NumDashes = 4;
                            ltkkropk13.SetDashLengthAt(0, 3.12);
                            ltkkropk13.SetDashLengthAt(1, -0.39);
                            ltkkropk13.SetDashLengthAt(2, 0.065);
                            ltkkropk13.SetDashLengthAt(3, -0.39);
                            ObjectId normalId = ltt.Add(ltkkropk13);
                            tr.AddNewlyCreatedDBObject(ltkkropk13, true);
                        }
                        // Each axis reaches 1.2 times the half-size, 10% past the section on both
                        // sides. For b = 200 the horizontal axis runs from x − 120 to x + 120; for
                        // h = 190 the vertical one runs from y + 114 to y − 114.
                        using (Line acLine1 = new Line(new Point3d(ptSt.X - 1.2 * b / 2, ptSt.Y, ptSt.Z),
                         new Point3d(ptSt.X + 1.2 * b / 2, ptSt.Y, ptSt.Z)))
                        {
                            if (checkbox_obrot.IsChecked == true)
                            {
                                // The axes take the same rotation and UCS mapping as the outline,
                                // so they stay centred on it in every option.
                                acLine1.TransformBy(rot);
                            }
                            acLine1.TransformBy(WCS2UCS);
                            acLine1.ColorIndex = 1;

                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLine1.Layer = "PI_STAL_OSIE";
                            }
                            acLine1.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            acBlkTblRec.AppendEntity(acLine1);
                            tr.AddNewlyCreatedDBObject(acLine1, true);
                            group.Append(acLine1.ObjectId);
                        }
                        using (Line acLine1 = new Line(new Point3d(ptSt.X, ptSt.Y + 1.2 * h / 2, ptSt.Z),
                         new Point3d(ptSt.X, ptSt.Y - 1.2 * h / 2, ptSt.Z)))
                        {
                            if (checkbox_obrot.IsChecked == true)
                            {
                                acLine1.TransformBy(rot);
                            }
                            acLine1.TransformBy(WCS2UCS);
                           
                            acLine1.ColorIndex = 1;
                            acLine1.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLine1.Layer = "PI_STAL_OSIE";
                            }
                            acBlkTblRec.AppendEntity(acLine1);
                            tr.AddNewlyCreatedDBObject(acLine1, true);
                            group.Append(acLine1.ObjectId);

                        }
                    }

                    // Every entity in the group, including an erased hatch if the group still
                    // lists it, is opened for write and handed to the jig before the drag starts.
                    foreach (ObjectId id in group.GetAllEntityIds())
                    {
                        Entity ents = (Entity)tr.GetObject(id, OpenMode.ForWrite);
                        jigger.AddEntity(ents);
                    }
                    // The commit happens only after an OK drag and the jig's TransformEntities
                    // call. A cancelled drag aborts the transaction, which removes the group,
                    // outline, hatch, axes and any new linetype together.
                    PromptResult pres = ed.Drag(jigger);



                    if (pres.Status == PromptStatus.OK)
                    {
                        jigger.TransformEntities();
                        tr.Commit();
                    }
                    else
                        tr.Abort();
                 }
            }
            catch (System.Exception ex)
            {
                // The full exception text, including the stack trace, goes to the editor's command
                // line.
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }
        //----end of Rysuj profil
       

        //-------------------sprawdzamy czy mamy zakłądkę model i layout---------
        public static bool Czymodel()
        {
            // True on the Model tab, where TileMode is set, and false on any layout.
            if (Application.DocumentManager.MdiActiveDocument.Database.TileMode) return true;
            else return false;
        }
        /// <summary>
        /// Returns true only on a layout whose paper-space viewport is the current one. It returns
        /// false on the Model tab, when either viewport id is null, and inside a floating model
        /// viewport.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
          Document doc = Application.DocumentManager.MdiActiveDocument;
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

          return false;    // If you reach, you're in a user viewport

        }
        //-------------- Wstaw warstwy do rysunku
        public void Wstawwarstwy()
        {
            // Adds each of the three layers that is missing, all plottable, with colour index 4
            // for PI_STAL, 254 for PI_STAL_SZRAF and 1 for PI_STAL_OSIE. Existing layers are left
            // untouched, so repeated calls add nothing.
            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            //1.3. Opening a transaction
            Transaction tr = db.TransactionManager.StartTransaction();
            using (tr)
            {
                //1.4. Opening the Layer table for read
                LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);

                //1.5. Checking for the presence of the layer. If the layer is absent it is created
                if (!lt.Has("PI_STAL"))
                {
                    //1.6. Creating the new layer
                    LayerTableRecord ltr = new LayerTableRecord();

                    //1.7. Setting the properties for the new layer
                    ltr.Name = "PI_STAL";                    
                    ltr.IsPlottable = true;
                    ltr.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 4);
                    //1.8. Adding the new layer to the layer table. The layer table has to be opened for write
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId id = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                if (!lt.Has("PI_STAL_SZRAF"))
                {
                    //1.6. Creating the new layer
                    LayerTableRecord ltr1 = new LayerTableRecord();

                    //1.7. Setting the properties for the new layer
                    ltr1.Name = "PI_STAL_SZRAF";
                    ltr1.IsPlottable = true;
                    ltr1.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 254);
                    //1.8. Adding the new layer to the layer table. The layer table has to be opened for write
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId id = lt.Add(ltr1);
                    tr.AddNewlyCreatedDBObject(ltr1, true);
                }
                if (!lt.Has("PI_STAL_OSIE"))
                {
                    //1.6. Creating the new layer
                    LayerTableRecord ltr2 = new LayerTableRecord();

                    //1.7. Setting the properties for the new layer
                    ltr2.Name = "PI_STAL_OSIE";
                    ltr2.IsPlottable = true;
                    ltr2.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 1);
                    //1.8. Adding the new layer to the layer table. The layer table has to be opened for write
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId id = lt.Add(ltr2);
                    tr.AddNewlyCreatedDBObject(ltr2, true);
                }
                // Commits even when nothing was added; the draw routines use these layer names in
                // their own later transactions.
                tr.Commit();
            }
        }

        //-------------pokziujemy dane w wGrid  --- 
        public void Wyswietl_dane_w_grid()
        {


            // Reloads the whole table into a new DataTable, replaces the shared dt and binds the
            // grid to its DefaultView. The grid and the draw routines therefore read the same
            // rows. The connection stays open only for the length of this method.
            db_con.Open();

            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Dwuteowniki_HEA";
            // The SELECT runs once here and again when the adapter fills, and only the adapter's
            // run supplies the rows.
            cmd.ExecuteNonQuery();

            dt = new System.Data.DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);
            // Binding to DefaultView makes SelectedItem a DataRowView, which the draw routines
            // cast to.
            dataGrid.ItemsSource = dt.DefaultView;



            db_con.Close();
        }

        //--------------------funkcja wstawiająca dane o kształtownikach HE do bazy danych SQLite
        public void Wstaw_dane_profili()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 100','12.2','91','100','4.2','5.5','12','15.6','80','56','M10','54','58')";
            cmd.ExecuteNonQuery();
            // Example: the 'HEA 100' row gives h 96, b 100, tw 5, tf 8 and r 12, so the section
            // routine draws a 96-high, 100-wide outline with 12-radius fillets.
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 100','16.7','96','100','5','8','12','21.2','80','56','M10','54','58')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 100','20.4','100','100','6','10','12','26.0','80','56','M10','56','58')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 100','30.9','110','103','9','15','12','39.3','80','56','M10','59','61')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 100','41.8','120','106','12','20','12','53.2','80','56','M10','62','64')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 120','14.6','109','120','4.2','5.5','12','18.6','98','74','M12','58','68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 120','19.9','114','120','5','8','12','25.3','98','74','M12','58','68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 120','26.7','120','120','6.5','11','12','34.0','98','74','M12','60','68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 120','39.2','130','123','9.5','16','12','49.9','98','74','M12','63','72')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 120','52.1','140','126','12.5','21','12','66.4','98','74','M12','66','74')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 140','18.1','128','140','4.3','6','12','23.0','116','92','M16','64','76')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 140','24.7','133','140','5.5','8.5','12','31.4','116','92','M16','64','76')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 140','33.7','140','140','7','12','12','43.0','116','92','M16','66','76')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 140','48.2','150','143','10','17','12','61.5','116','92','M16','69','79')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 140','63.2','160','146','13','22','12','80.6','116','92','M16','72','82')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 160','23.8','148','160','4.5','7','15','30.4','134','104','M20','76','84')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 160','30.4','152','160','6','9','15','38.8','134','104','M20','78','84')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 160','42.6','160','160','8','13','15','54.3','134','104','M20','80','84')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 160','59.2','170','163','11','18','15','75.4','134','104','M20','84','88')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 160','76.2','180','166','14','23','15','97.1','134','104','M20','86','90')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 180','28.7','167','180','5','7.5','15','36.5','152','122','M24','84','92')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 180','35.5','171','180','6','9.5','15','45.3','152','122','M24','86','92')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 180','51.2','180','180','8.5','14','15','65.3','152','122','M24','88','92')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 180','69.8','190','183','11.5','19','15','89.0','152','122','M27','91.5','96')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 180','88.9','200','186','14.5','24','15','113.3','152','122','M24','94','98')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 200','34.6','186','200','5.5','8','18','44.1','170','134','M27','96','100')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 200','42.3','190','200','6.5','10','18','53.8','170','134','M27','98','100')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 200','61.3','200','200','9','15','18','78.1','170','134','M27','100','100')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 200','81.9','210','203','12','20','18','104.4','170','134','M27','104','104')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 200','103','220','206','15','25','18','131.3','170','134','M27','106','106')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 220','40.4','205','220','6','8.5','18','51.5','188','152','M27','98','118')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 220','50.5','210','220','7','11','18','64.3','188','152','M27','98','118')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 220','71.5','220','220','9.5','16','18','91.0','188','152','M27','100','118')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 220','94.1','230','223','12.5','21','18','119.9','188','152','M27','104','122')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 220','117','240','226','15.5','26','18','149.4','188','152','M27','108','124')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 240','47.4','224','240','6.5','9','21','60.4','206','164','M27','104','138')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 240','60.3','230','240','7.5','12','21','76.8','206','164','M27','104','138')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 240','83.2','240','240','10','17','21','106.0','206','164','M27','108','118')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 240','119','255','244','14','24.5','21','152.2','206','164','M27','112','142')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 240','157','270','248','18','32','21','199.6','206','164','M27','116','146')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 260','54.1','244','260','6.5','9.5','24','69.0','225','177','M27','110','158')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 260','68.2','250','260','7.5','12.5','24','86.8','225','177','M27','110','158')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 260','93.0','260','260','10','17.5','24','118.4','225','177','M27','114','158')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 260','132','275','264','14','25','24','168.4','225','177','M27','118','162')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 260','172','290','268','18','32.5','24','219.6','225','177','M27','122','166')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 280','61.2','264','280','7','10','24','78.0','244','196','M27','110','178')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 280','76.4','270','280','8','13','24','97.3','244','196','M27','112','178')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 280','103','280','280','10.5','18','24','131.4','244','196','M27','114','178')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 280','145','295','284','14.5','25.5','24','185.2','244','196','M27','118','182')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 280','189','310','288','18.5','33','24','240.2','244','196','M27','122','186')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 300','69.8','283','300','7.5','10.5','27','88.9','262','208','M27','116','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 300','88.3','290','300','8.5','14','27','112.5','262','208','M27','118','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 300','117','300','300','11','19','27','149.1','262','208','M27','120','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 300','177','320','305','16','29','27','225.1','262','208','M27','126','204')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 300','238','340','310','21','39','27','303.1','262','208','M27','132','208')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 320','74.2','301','300','8','11','27','94.6','279','225','M27','118','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 320','97.6','310','300','9','15.5','27','124.4','279','225','M27','118','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 320','127','320','300','11.5','20.5','27','161.3','279','225','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEC 320','186','340','305','16','30.5','27','236.9','279','225','M27','126','204')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 320','245','359','309','21','40','27','312.0','279','225','M27','132','204')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 340','78.9','320','300','8.5','11.5','27','100.5','297','243','M27','118','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 340','105','330','300','9.5','16.5','27','133.5','297','243','M27','118','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 340','134','340','300','12','21.5','27','170.9','297','243','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 340','248','377','309','21','40','27','315.8','297','243','M27','132','204')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 360','83.7','339','300','9','12','27','106.6','315','261','M27','118','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 360','112','350','300','10','17.5','27','142.8','315','261','M27','120','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 360','142','360','300','12.5','22.5','27','180.6','315','261','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 360','250','395','308','21','40','27','318.8','315','261','M27','132','204')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 400','92.4','378','300','9.5','13','27','117.7','352','298','M27','118','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 400','125','390','300','11','19','27','159.0','352','298','M27','120','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 400','155','400','300','13.5','24','27','197.8','352','298','M27','124','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 400','256','432','307','21','40','27','325.8','352','298','M27','132','202')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 450','99.7','425','300','10','13.5','27','127.1','398','344','M27','120','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 450','140','440','300','11.5','21','27','178.0','398','344','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 450','171','450','300','14','26','27','218.0','398','344','M27','124','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 450','263','478','307','21','40','27','335.4','398','344','M27','132','202')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 500','107','472','300','10.5','14','27','136.9','444','390','M27','120','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 500','155','490','300','12','23','27','197.5','444','390','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 500','187','500','300','14.5','28','27','238.6','444','390','M27','124','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 500','270','524','306','21','40','27','344.3','444','390','M27','132','202')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 550','120','522','300','11.5','15','27','152.8','492','438','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 550','166','540','300','12.5','24','27','211.8','492','438','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 550','199','550','300','15','29','27','254.1','492','438','M27','124','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 550','278','572','306','21','40','27','354.4','492','438','M27','132','202')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 600','129','571','300','12','15.5','27','164.1','540','486','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 600','178','590','300','13','25','27','226.5','540','486','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEB 600','212','600','300','15.5','30','27','270.0','540','486','M27','126','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEM 600','285','620','305','21','40','27','363.7','540','486','M27','132','200')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEAA 650','138','620','300','12.5','16','27','175.8','588','534','M27','122','198')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_HEA VALUES ('HEA 650','190','640','300','13.5','26','27','241.6','588','534','M27','124','198')";
            cmd.ExecuteNonQuery();
            // The connection is closed only after the last INSERT. An exception before this line
            // leaves it open.
            db_con.Close();
        }
        //-------------------------------wczytnanie danych z proilami


        public void Pobierz_dane_profili()
        {
            // Loads all rows into a new DataTable in dt without touching the grid. The Loaded
            // handler uses that table only to count rows before deciding whether to seed.
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Dwuteowniki_HEA";
            cmd.ExecuteNonQuery();

            dt = new System.Data.DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);


            db_con.Close();
        }
        //--------Tworzenie Kolumn w bazie danych Jeżeli nie istnieją----
        public void Createkolumnifnotexist()
        {
            // Creates the catalogue table only when it is missing, so an existing table keeps its
            // rows. The column order fixed here is the one the INSERT statements and the
            // index-based reads in the draw routines rely on.
            db_con.Open();

            //Tworzenie nowych kolumn - jeżeli te nie istnieją
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // Declaring a column INT gives it integer affinity, but SQLite still stores a value
            // such as 91.5, the pmin of HEC 180, as a real number, because it converts to an
            // integer only when nothing is lost.
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS Dwuteowniki_HEA ([Oznaczenie]  Varchar(50), [Masa] DOUBLE, [h] INT, [b] INT, [tw] DOUBLE, [tf] DOUBLE, [r] DOUBLE,  [A] Double, [hi] DOUBLE, [d] DOUBLE, [śruba] Varchar(50), [pmin] INT, [pmax] INT)";
            cmd.ExecuteNonQuery();
            db_con.Close();
        }
        //konwersja bitmap tp bitmapsource
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            // Encodes the GDI+ bitmap as PNG into memory and rewinds the stream. Without Position
            // = 0 the decoder would start reading at the end and find no data.
            MemoryStream ms = new MemoryStream();
            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Position = 0;

            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            // OnLoad makes the image decode fully during EndInit, so the returned image no longer
            // needs the stream afterwards.
            bi.CacheOption = BitmapCacheOption.OnLoad;
            bi.EndInit();
            return bi;
        }

    }

}
