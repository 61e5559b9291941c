/*
 * Lets the user pick a square steel tube size from a SQLite table and draw it in ZwCAD as a
 * cross-section, a top view or a side view. On load it restores the last choices from Settings1,
 * makes sure the Rury_kwadratowe table exists in Bazy\profile.wgb beside the assembly, seeds the
 * table when it is empty and binds it to the grid. The draw button creates the PI_STAL layers,
 * closes the host window and calls one of three drawing methods. Each of these reads its sizes
 * from the selected row and scales them by the drawing's INSUNITS. Each method builds its entities
 * in one transaction and collects them in a new group in model or paper space, as Czymodel and
 * IsInLayoutPaper decide. The cross-section is placed by a drag, while the two views are offset
 * sideways from a line the user picks.
 */
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.DatabaseServices;

using System;
using System.Windows;
using System.Windows.Controls;

using System.Data;
using System.Data.SQLite;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using baza_zbrojenia;


namespace rury_kwadratowe
{
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Built in the constructor but not opened there; each query method opens it at its start
        /// and closes it at its end.
        /// </summary>
        SQLiteConnection db_con;
        /// <summary>
        /// Holds the rows of Rury_kwadratowe. Pobierz_dane_profili and Wyswietl_dane_w_grid each
        /// replace it with a new table, and UserControl_Loaded reads its row count to decide
        /// whether to seed the table.
        /// </summary>
        DataTable dt;

        /// <summary>
        /// Local file path of this assembly, taken from its CodeBase URI. The constructor builds
        /// the database path from the folder of this file.
        /// </summary>
        String path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;

        /// <summary>
        /// Read once, when the field initialisers run at construction, so a later change of
        /// INSUNITS in the drawing is not seen by this instance. The draw methods map it to
        /// mnoznik: 4 (millimetres) gives 1, 5 (centimetres) gives 10, 6 (metres) gives 1000.
        /// </summary>
        int insunits = Convert.ToInt16(Application.GetSystemVariable("INSUNITS"));
        /// <summary>
        /// Divisor that turns table sizes into drawing units. With INSUNITS 5 a side of 20 becomes
        /// 2. For any other INSUNITS code it keeps its initial 1, because insunits never changes
        /// within an instance.
        /// </summary>
        int mnoznik = 1;

        /// <summary>
        /// Only prepares the grid and the connection string. Creating and reading the table is left
        /// to UserControl_Loaded.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();

            // The grid is only used to choose a row. With adding, deleting and editing turned off,
            // the rows on screen stay as they were read into dt.
            dataGrid.CanUserAddRows = false;

            dataGrid.CanUserDeleteRows = false;

            dataGrid.IsReadOnly = true;

            // The database file is Bazy\profile.wgb in the assembly's folder. "Version = 3"
            // selects the SQLite 3 format, and the file is only touched when a query method opens
            // the connection.
            string dbase = System.IO.Path.GetDirectoryName(path) + "\\Bazy\\profile.wgb";
            db_con = new SQLiteConnection("Data Source = " + dbase + "; Version = 3");
        }



        /// <summary>
        /// Draws the tube for the selected grid row in the chosen view. It then stores the dialog's
        /// choices in Settings1, and UserControl_Loaded reads them back the next time the control
        /// is shown.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no row is selected. The draw methods cast
            // dataGrid.SelectedItem to a DataRowView and index it, so they are called only after
            // this check passes.
            if (dataGrid.SelectedIndex == -1)
            {
                MessageBox.Show("Wybierz rekord z tabeli powyżej", "Przybornik-Info");
            }
            else
            {
                // The layers must exist before any draw method sets an entity's Layer to PI_STAL,
                // PI_STAL_SZRAF or PI_STAL_OSIE. They are created here whether or not the
                // dedicated-layer checkbox is on.
                Wstawwarstwy();

                if (radiobutton_profil.IsChecked == true)
                {
                    // The host window is closed before drawing starts, so the editor prompts and
                    // the drag run with the dialog gone. The draw methods still read this
                    // control's grid selection and checkboxes after the close.
                    Window.GetWindow(this).Close();
                    Rysuj_profil();
                }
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

                // The row is stored as a position in the grid. It therefore points at the same
                // profile only while the table keeps its row order.
                Settings1.Default.Index = dataGrid.SelectedIndex;
                // IsChecked is a nullable bool, so each setting is written by two tests, one for
                // true and one for false. If a box is in the null state, neither test matches and
                // the stored setting is left unchanged.
                if (checkbox_rysujosie.IsChecked == true) Settings1.Default.Osie = true;
                if (checkbox_rysujosie.IsChecked == false) Settings1.Default.Osie = false;
                if (checkbox_dedykowana_warstwa.IsChecked == true) Settings1.Default.Warstwa = true;
                if (checkbox_dedykowana_warstwa.IsChecked == false) Settings1.Default.Warstwa = false;
                // Placement codes: 0 puts the base point on the bottom edge, 1 at the centre and 2
                // on the top edge. Rysuj_profil applies the matching shift, and UserControl_Loaded
                // maps the same codes back to the radio buttons.
                if (radiobutton_dół.IsChecked == true) Settings1.Default.Polozenie = 0;
                if (radiobutton_srodek.IsChecked == true) Settings1.Default.Polozenie = 1;
                if (radiobutton_gora.IsChecked == true) Settings1.Default.Polozenie = 2;
                if (checkbox_kreskuj.IsChecked == true) Settings1.Default.Kreskuj = true;
                if (checkbox_kreskuj.IsChecked == false) Settings1.Default.Kreskuj = false;
                if (checkbox_obrot.IsChecked == true) Settings1.Default.Obrot = true;
                if (checkbox_obrot.IsChecked == false) Settings1.Default.Obrot = false;
                // View codes: 0 for the cross-section, 1 for the top view and 2 for the side view,
                // matching the three draw calls above.
                if (radiobutton_profil.IsChecked == true) Settings1.Default.Widok = 0;
                if (radiobutton_Widok_góra.IsChecked == true) Settings1.Default.Widok = 1;
                if (radiobutton_Widok_bok.IsChecked == true) Settings1.Default.Widok = 2;
            }
        }



        /// <summary>
        /// Draws the side view along a line the user picks: two outer edges, two dashed inner edges,
        /// and the picked line restyled as the axis.
        /// </summary>
        private void RysujWidokzBoku()
        {
            // Table sizes are divided by mnoznik to fit the drawing's INSUNITS. A 40 side stays 40
            // in a millimetre drawing, becomes 4 in centimetres and 0.04 in metres.
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;
            double a = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
            double t = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;
            // The tube is symmetric about its axis, so each outer edge lies half the side away.
            double osiec = a / 2;


            Document doc = Application.DocumentManager.MdiActiveDocument;

            Database db = doc.Database;

            Editor ed = doc.Editor;

            PromptSelectionOptions pso = new PromptSelectionOptions();
            // SelectImplied picks up any preselection, but psr is overwritten by GetSelection
            // below. Only the object picked at the prompt is used.
            PromptSelectionResult psr = doc.Editor.SelectImplied();

            // Both flags are read before the transaction starts. They decide below whether the new
            // edges go to model space or paper space.
            bool isModel = Czymodel();
            bool isLayoutPaper = IsInLayoutPaper();

            int TileModeValue = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";

            // SingleOnly ends the selection after one pick, so the loop below normally sees a
            // single object.
            pso.SingleOnly = true;

            psr = doc.Editor.GetSelection(pso);
            // Cancel returns before any transaction is started. Other statuses that are not OK
            // reach the message in the else branch below.
            if (psr.Status == PromptStatus.Cancel) return;

            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    // The group dictionary is opened for write so the new group can be stored.
                    // Passing "*" as the name has the database generate an anonymous group name,
                    // so repeated runs do not collide.
                    DBDictionary groupDict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);

                    Group grp = new Group();
                    groupDict.SetAt("*", grp);

                    // The block table is only read, to look up the block of model space or of the
                    // current layout.
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // Model space is used in tile mode, and also on a layout while a floating
                    // viewport is active. Paper space, which is the block of the current layout,
                    // is used only when the layout's own paper-space viewport is current.
                    if (isModel == true || isLayoutPaper == false)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }


                    SelectionSet acSSet = psr.Value;

                    // Step through the objects in the selection set

                    foreach (ObjectId acObjId in acSSet.GetObjectIds())
                    {
                        // Opened for write because the picked line's linetype is changed below.
                        Entity acEnt = tr.GetObject(acObjId, OpenMode.ForWrite) as Entity;
                        // ToString returns the entity's full type name here, and the test below
                        // compares it against the name of the plain Line class.
                        string selectit = acEnt.ToString();

                        string prefix = "PI_";

                        // The linetype table is opened for write so that missing linetypes can be
                        // added. A linetype that already exists under the same name is kept as it
                        // is.
                        LinetypeTable lt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                        // Dashed pattern: a 1.56 dash then a 0.39 gap (negative lengths are gaps),
                        // giving PatternLength 1.95.
                        if (!lt.Has(prefix + "KRESKOWA(13mm)"))
                        {

                            LinetypeTableRecord ltType = new LinetypeTableRecord();

                            ltType.Name = prefix + "KRESKOWA(13mm)";
                            ltType.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            ltType.PatternLength = 1.95;
                            ltType.NumDashes = 2;

                            ltType.SetDashLengthAt(0, 1.56);
                            ltType.SetDashLengthAt(1, -0.39);

                            ObjectId idtable = lt.Add(ltType);
                            tr.AddNewlyCreatedDBObject(ltType, true);
                        }

                        // Dash-dot pattern: 31.2 dash, 3.9 gap, 0.65 dot, 3.9 gap, total 39.65.
                        // RysujWidokzGory and Rysuj_profil define the same name with lengths one
                        // tenth of these (total 3.965). Whichever method creates it first in a
                        // drawing fixes the pattern for all three.
                        if (!lt.Has(prefix + "KRESKA_KROPKA(13mm)"))
                        {

                            LinetypeTableRecord ltType = new LinetypeTableRecord();

                            ltType.Name = prefix + "KRESKA_KROPKA(13mm)";
                            ltType.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            ltType.PatternLength = 39.65;
                            ltType.NumDashes = 4;

                            ltType.SetDashLengthAt(0, 31.2);
                            ltType.SetDashLengthAt(1, -3.9);
                            ltType.SetDashLengthAt(2, 0.65);
                            ltType.SetDashLengthAt(3, -3.9);

                            ObjectId idtable = lt.Add(ltType);
                            tr.AddNewlyCreatedDBObject(ltType, true);
                        }



                        // Only an exact Line passes this test; a polyline or arc gets the message
                        // below. Even in that case the transaction still commits the linetypes and
                        // the empty group.
                        if (selectit == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {

                            Line acLine = acEnt as Line;
                            // The picked line itself becomes the axis and is restyled in place. It
                            // is not copied and is not added to the group.
                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";

                            Vector3d vec = acLine.EndPoint - acLine.StartPoint;
                            Vector3d unitvec = (vec * 1.0) / vec.Length;
                            // Rotating the unit direction by +90° in the XY plane gives its
                            // left-hand normal. For an axis from (0,0) to (100,0), (1,0) becomes
                            // (0,1), so the +offsets below move the edges towards positive Y.
                            Vector2d p2 = new Vector2d(unitvec.X, unitvec.Y).RotateBy(Math.PI / 2.0);

                            Point2d cen2 = new Point2d(acLine.StartPoint.X, acLine.StartPoint.Y) + p2;

                            // Adding p2 to the start point and subtracting the start point again
                            // turns the 2D normal into a 3D vector with zero Z. Every edge is then
                            // the axis shifted by a multiple of this unit vector, so the offsets
                            // are in drawing units.
                            Vector3d vec1 = new Point3d(cen2.X, cen2.Y, acLine.StartPoint.Z) - acLine.StartPoint;

                            // The outer edges sit at +(a - osiec) and -osiec from the axis, so
                            // they are always a apart. Example: a = 20, osiec = 10 gives +10 and
                            // -10.
                            Point3d line16_start = acLine.StartPoint + vec1 * (a - osiec);
                            Point3d line16_end = acLine.EndPoint + vec1 * (a - osiec);
                            Point3d line17_start = acLine.StartPoint - vec1 * osiec;
                            Point3d line17_end = acLine.EndPoint - vec1 * osiec;

                            using (Line acLine16 = new Line(line16_start, line16_end))
                            {
                                // The outer edges get the explicit colour 2 and the inner edges
                                // colour 1. An explicit colour index overrides the colour of
                                // whichever layer holds the line.
                                acLine16.ColorIndex = 2;

                                // Without the checkbox the Layer property is not set here. With it
                                // on, the line goes to PI_STAL, which Wstawwarstwy has already
                                // created.
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine16.Layer = "PI_STAL";
                                }

                                // The line must be appended to the space and registered with the
                                // transaction before it has an ObjectId that the group can hold.
                                btr.AppendEntity(acLine16);
                                tr.AddNewlyCreatedDBObject(acLine16, true);

                                // Grouping the edges lets the user select and move them as one
                                // object.
                                grp.Append(acLine16.ObjectId);
                            }

                            using (Line acLine17 = new Line(line17_start, line17_end))
                            {
                                acLine17.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine17.Layer = "PI_STAL";
                                }

                                btr.AppendEntity(acLine17);
                                tr.AddNewlyCreatedDBObject(acLine17, true);

                                grp.Append(acLine17.ObjectId);
                            }

                            // The dashed inner edges sit at ±(osiec - t). With t = 2 and osiec = 10
                            // they lie at ±8, one wall thickness inside the outer edges.
                            line16_start = acLine.StartPoint - vec1 * (osiec - t);
                            line16_end = acLine.EndPoint - vec1 * (osiec - t);
                            line17_start = acLine.StartPoint + vec1 * (osiec - t);
                            line17_end = acLine.EndPoint + vec1 * (osiec - t);

                            using (Line acLine18 = new Line(line16_start, line16_end))
                            {
                                // The inner wall faces are drawn in colour 1 with the dashed
                                // linetype created above.
                                acLine18.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine18.Layer = "PI_STAL";
                                }
                                // PI_KRESKOWA(13mm) is guaranteed to exist at this point, because
                                // it was added to the linetype table earlier in this transaction
                                // if it was missing.
                                acLine18.Linetype = "PI_KRESKOWA(13mm)";
                                btr.AppendEntity(acLine18);
                                tr.AddNewlyCreatedDBObject(acLine18, true);

                                grp.Append(acLine18.ObjectId);
                            }

                            using (Line acLine19 = new Line(line17_start, line17_end))
                            {
                                acLine19.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine19.Layer = "PI_STAL";
                                }
                                acLine19.Linetype = "PI_KRESKOWA(13mm)";
                                btr.AppendEntity(acLine19);
                                tr.AddNewlyCreatedDBObject(acLine19, true);

                                grp.Append(acLine19.ObjectId);
                            }








                        }
                        else
                        {
                            // Shown for each picked object that is not a Line. The commit below
                            // still runs.
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }

                    }
                    // The group is registered after all edges are appended. The commit then saves
                    // the restyled axis, the new edges, any new linetypes and the group together.
                    tr.AddNewlyCreatedDBObject(grp, true);
                    tr.Commit();

                }
                else
                {
                    // Reached for statuses other than OK and Cancel, for example when the pick
                    // finds nothing.
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }

            }
        }




        /// <summary>
        /// Draws the top view along a picked axis line: two outer edges at ±a/2 in colour 2, two
        /// dashed inner edges at ±(a/2 − t) in colour 1, and the axis restyled as dash-dot, all in
        /// one new group. The prompt, the choice of space and the linetype setup follow
        /// RysujWidokzBoku, except that the dash-dot pattern here is the shorter one.
        /// </summary>
        private void RysujWidokzGory()
        {
            // Same INSUNITS scaling as the side view: in a metre drawing a 100 side becomes 0.1.
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;
            // Only columns 2 and 3 are read here; the corner values are not needed for a view
            // along the tube.
            double a = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
            double t = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;


            Document doc = Application.DocumentManager.MdiActiveDocument;

            Database db = doc.Database;

            Editor ed = doc.Editor;

            PromptSelectionOptions pso = new PromptSelectionOptions();
            // Any preselection found here is replaced by the result of GetSelection below.
            PromptSelectionResult psr = doc.Editor.SelectImplied();

            bool isModel = Czymodel();
            bool isLayoutPaper = IsInLayoutPaper();

            int TileModeValue = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";

            pso.SingleOnly = true;

            // One object is picked at the prompt. Cancel leaves without touching the database.
            psr = doc.Editor.GetSelection(pso);
            if (psr.Status == PromptStatus.Cancel) return;

            // All changes, including the restyled axis, stay pending until Commit. If a message
            // branch is taken, the using block ends the transaction without committing it.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    // "*" asks the database for a generated anonymous group name.
                    DBDictionary groupDict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);

                    Group grp = new Group();
                    groupDict.SetAt("*", grp);

                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // Paper space is used only when the layout's paper-space viewport is current;
                    // every other case draws in model space.
                    if (isModel == true || isLayoutPaper == false)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }


                    SelectionSet acSSet = psr.Value;

                    // Step through the objects in the selection set

                    foreach (ObjectId acObjId in acSSet.GetObjectIds())
                    {
                        // Opened for write because a Line passing the test below has its linetype
                        // changed.
                        Entity acEnt = tr.GetObject(acObjId, OpenMode.ForWrite) as Entity;
                        string selectit = acEnt.ToString();

                        string prefix = "PI_";

                        // Missing linetypes are added before the test for Line, so they are
                        // created even if a different entity type was picked.
                        LinetypeTable lt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                        // Dashed pattern: a 1.56 dash and a 0.39 gap, 1.95 in total, the same as
                        // in the side view.
                        if (!lt.Has(prefix + "KRESKOWA(13mm)"))
                        {

                            LinetypeTableRecord ltType = new LinetypeTableRecord();

                            ltType.Name = prefix + "KRESKOWA(13mm)";
                            ltType.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            ltType.PatternLength = 1.95;
                            ltType.NumDashes = 2;

                            ltType.SetDashLengthAt(0, 1.56);
                            ltType.SetDashLengthAt(1, -0.39);

                            ObjectId idtable = lt.Add(ltType);
                            tr.AddNewlyCreatedDBObject(ltType, true);
                        }

                        // Dash-dot pattern: 3.12 dash, 0.39 gap, 0.065 dot, 0.39 gap, total 3.965.
                        // It is written only if the name is absent, so a longer pattern created
                        // earlier by RysujWidokzBoku stays in use.
                        if (!lt.Has(prefix + "KRESKA_KROPKA(13mm)"))
                        {

                            LinetypeTableRecord ltType = new LinetypeTableRecord();

                            ltType.Name = prefix + "KRESKA_KROPKA(13mm)";
                            ltType.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            ltType.PatternLength = 3.965;
                            ltType.NumDashes = 4;

                            ltType.SetDashLengthAt(0, 3.12);
                            ltType.SetDashLengthAt(1, -0.39);
                            ltType.SetDashLengthAt(2, 0.065);
                            ltType.SetDashLengthAt(3, -0.39);

                            ObjectId idtable = lt.Add(ltType);
                            tr.AddNewlyCreatedDBObject(ltType, true);
                        }



                        // Only a plain Line is accepted as the axis. For any other entity a
                        // message is shown, and the group is still committed without members.
                        if (selectit == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {

                            Line acLine = acEnt as Line;
                            // The picked line is restyled in place as the centre line and is not
                            // added to the group.
                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";

                            Vector3d vec = acLine.EndPoint - acLine.StartPoint;
                            Vector3d unitvec = (vec * 1.0) / vec.Length;
                            // The +90° turn gives the left-hand normal in the XY plane. For an
                            // axis pointing along +Y, (0,1) becomes (−1,0).
                            Vector2d p2 = new Vector2d(unitvec.X, unitvec.Y).RotateBy(Math.PI / 2.0);

                            Point2d cen2 = new Point2d(acLine.StartPoint.X, acLine.StartPoint.Y) + p2;

                            // vec1 is that normal as a 3D vector with zero Z, one drawing unit
                            // long.
                            Vector3d vec1 = new Point3d(cen2.X, cen2.Y, acLine.StartPoint.Z) - acLine.StartPoint;

                            // vec1 * a / 2 is evaluated as (vec1 * a) / 2, a shift of half the
                            // side. For a = 20 the outer edges lie 10 units on either side of the
                            // axis.
                            Point3d line16_start = acLine.StartPoint + vec1 * a / 2;
                            Point3d line16_end = acLine.EndPoint + vec1 * a / 2;
                            Point3d line17_start = acLine.StartPoint - vec1 * a / 2;
                            Point3d line17_end = acLine.EndPoint - vec1 * a / 2;

                            using (Line acLine16 = new Line(line16_start, line16_end))
                            {
                                // Colour 2 is set explicitly on both outer edges; the layer is set
                                // only when the dedicated-layer checkbox is on.
                                acLine16.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine16.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(acLine16);
                                tr.AddNewlyCreatedDBObject(acLine16, true);

                                grp.Append(acLine16.ObjectId);
                            }

                            using (Line acLine17 = new Line(line17_start, line17_end))
                            {
                                acLine17.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine17.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(acLine17);
                                tr.AddNewlyCreatedDBObject(acLine17, true);

                                grp.Append(acLine17.ObjectId);
                            }

                            // The inner edges are placed at ±(a/2 - t). With a = 20 and t = 2 they
                            // fall at ±8. The signs are mirrored against the pair above, so each
                            // dashed line lies inside its edge.
                            line16_start = acLine.StartPoint - vec1 * (a / 2 - t);
                            line16_end = acLine.EndPoint - vec1 * (a / 2 - t);
                            line17_start = acLine.StartPoint + vec1 * (a / 2 - t);
                            line17_end = acLine.EndPoint + vec1 * (a / 2 - t);

                            using (Line acLine18 = new Line(line16_start, line16_end))
                            {
                                // Inner edges get colour 1 and the dashed linetype, the same as in
                                // the side view.
                                acLine18.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine18.Layer = "PI_STAL";
                                }
                                // The dashed linetype exists at this point, because it was added
                                // above within this transaction if it was missing.
                                acLine18.Linetype = "PI_KRESKOWA(13mm)";
                                btr.AppendEntity(acLine18);
                                tr.AddNewlyCreatedDBObject(acLine18, true);

                                grp.Append(acLine18.ObjectId);
                            }

                            using (Line acLine19 = new Line(line17_start, line17_end))
                            {
                                acLine19.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine19.Layer = "PI_STAL";
                                }
                                acLine19.Linetype = "PI_KRESKOWA(13mm)";
                                btr.AppendEntity(acLine19);
                                tr.AddNewlyCreatedDBObject(acLine19, true);

                                grp.Append(acLine19.ObjectId);
                            }





                        }
                        else
                        {
                            // The transaction still commits after this message, saving any
                            // linetypes it added.
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }

                    }
                    // Registering the group and committing makes the restyled axis, the four edges
                    // and the group permanent together.
                    tr.AddNewlyCreatedDBObject(grp, true);
                    tr.Commit();

                }
                else
                {
                    // Shown when the selection status is neither OK nor Cancel; nothing is
                    // committed.
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }

            }
        }




        /// <summary>
        /// Draws the cross-section: a rounded outer square, a rounded inner square, an optional
        /// solid hatch between them and optional centre lines, all in one new group. The user then
        /// drags the group into place. The transaction is committed only if the drag ends with OK.
        /// </summary>
        private void Rysuj_profil()
        {
            // Any exception is written to the command line. Leaving the using block without Commit
            // ends the transaction, so no partial section is saved.
            try
            {
                if (insunits == 4) mnoznik = 1;
                if (insunits == 5) mnoznik = 10;
                if (insunits == 6) mnoznik = 1000;
                // Column layout from Createkolumnifnotexist: 2 = side b, 3 = wall t, 4 = Rz, 5 =
                // Rw. Here a is the side and t the wall thickness.
                double a = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
                double t = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;
                // ra, from Rz, is the size of the outer corner arcs and rw, from Rw, that of the
                // inner ones. For the RK 20x20x2 row they are 3.0 and 2.0 before division by
                // mnoznik.
                double ra = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;
                double rw = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik;



                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;


                // Read before the transaction starts; used below to pick paper space or model
                // space.
                bool isModel = Czymodel();
                bool isLayoutPaper = IsInLayoutPaper();

                Int16 TileModeValue = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));




                // The section is built around the fixed point (−100000, −100000, 0).
                Point3d punktBazowy = new Point3d(-100000, -100000, 0);
                // The jigger receives the point before the placement shift below, so the drag is
                // referenced to the original point and not to the section's centre.
                DrawJigger7 jigger = new DrawJigger7(punktBazowy);

                // The current UCS is read from the editor so the outlines can be built in plain XY
                // and moved into the user's plane afterwards.
                Matrix3d curUCS = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d curUCSCoord = curUCS.CoordinateSystem3d;
                // Maps the world origin and axes onto the origin and axes of the current UCS.
                // Outlines and centre lines built in world XY are transformed by it before being
                // appended.
                Matrix3d toModelWcs = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, curUCSCoord.Origin, curUCSCoord.Xaxis, curUCSCoord.Yaxis, curUCSCoord.Zaxis);




                // Bottom placement moves the centre up by a/2, so the jigger's point lies on the
                // bottom edge. For a = 20 the centre Y becomes −99990. Middle placement leaves the
                // centre on the point.
                if (radiobutton_dół.IsChecked == true)
                {
                    punktBazowy = new Point3d(punktBazowy.X, punktBazowy.Y + a / 2, punktBazowy.Z);
                }
                // Top placement moves the centre down by a/2, which puts the jigger's point on the
                // top edge.
                if (radiobutton_gora.IsChecked == true)
                {
                    punktBazowy = new Point3d(punktBazowy.X, punktBazowy.Y - a / 2, punktBazowy.Z);
                }


                Matrix3d rot = Matrix3d.Rotation(Math.PI / 2, curUCSCoord.Zaxis, punktBazowy);






                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // The group is stored under "*", so the database generates an anonymous name.
                    DBDictionary groupDict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);

                    Group grp = new Group();
                    groupDict.SetAt("*", grp);
                    // Unlike the two views, this method registers the group right away, before any
                    // entity is added to it.
                    tr.AddNewlyCreatedDBObject(grp, true);


                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // The same rule as in the views, written as its negation: paper space only on
                    // a layout whose paper-space viewport is current.
                    if (isModel == false && isLayoutPaper == true)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }







                    // The outer outline is a square of side a with each corner cut back by ra and
                    // closed with an arc. Points go round clockwise, starting from the bottom-left
                    // corner.
                    Point2d acPoint2d1 = new Point2d(punktBazowy.X - a / 2 + ra, punktBazowy.Y - a / 2);
                    Point2d acPoint2d2 = new Point2d(punktBazowy.X - a / 2, punktBazowy.Y - a / 2 + ra);
                    Point2d acPoint2d3 = new Point2d(punktBazowy.X - a / 2, punktBazowy.Y + a / 2 - ra);
                    Point2d acPoint2d4 = new Point2d(punktBazowy.X - a / 2 + ra, punktBazowy.Y + a / 2);
                    Point2d acPoint2d5 = new Point2d(punktBazowy.X + a / 2 - ra, punktBazowy.Y + a / 2);
                    Point2d acPoint2d6 = new Point2d(punktBazowy.X + a / 2, punktBazowy.Y + a / 2 - ra);
                    Point2d acPoint2d7 = new Point2d(punktBazowy.X + a / 2, punktBazowy.Y - a / 2 + ra);
                    Point2d acPoint2d8 = new Point2d(punktBazowy.X + a / 2 - ra, punktBazowy.Y - a / 2);

                    // The bulge is tan(θ/4); for a 90° arc this gives 0.4142, a quarter circle
                    // between two cut points. The negative sign turns the arc clockwise, which
                    // matches the point order, so corners round outward. For ra = 3 the arc is
                    // centred 3 units in from both sides.
                    double bulge = -0.4142;

                    // The inner outline is inset by the wall thickness t, with its corners cut by
                    // rw. For the 20x20x2 row this gives an inner square of 16 with 2-unit
                    // corners.
                    Point2d acPoint2d9 = new Point2d(punktBazowy.X - a / 2 + rw + t, punktBazowy.Y - a / 2 + t);
                    Point2d acPoint2d10 = new Point2d(punktBazowy.X - a / 2 + t, punktBazowy.Y - a / 2 + t + rw);
                    Point2d acPoint2d11 = new Point2d(punktBazowy.X - a / 2 + t, punktBazowy.Y + a / 2 - t - rw);
                    Point2d acPoint2d12 = new Point2d(punktBazowy.X - a / 2 + rw + t, punktBazowy.Y + a / 2 - t);
                    Point2d acPoint2d13 = new Point2d(punktBazowy.X + a / 2 - rw - t, punktBazowy.Y + a / 2 - t);
                    Point2d acPoint2d14 = new Point2d(punktBazowy.X + a / 2 - t, punktBazowy.Y + a / 2 - t - rw);
                    Point2d acPoint2d15 = new Point2d(punktBazowy.X + a / 2 - t, punktBazowy.Y - a / 2 + t + rw);
                    Point2d acPoint2d16 = new Point2d(punktBazowy.X + a / 2 - t - rw, punktBazowy.Y - a / 2 + t);

                    // The hatch is added to the space before its loops are appended, because
                    // associative loops refer to database objects by ObjectId.
                    using (Hatch hats = new Hatch())
                    {
                        // From here on the hatch is part of the transaction, so an aborted drag
                        // removes it along with the outlines.
                        btr.AppendEntity(hats);
                        tr.AddNewlyCreatedDBObject(hats, true);

                        Polyline pol1 = new Polyline();
                        // Each even-indexed vertex carries the bulge, so the segment that starts
                        // there is a corner arc. Each odd-indexed vertex starts a straight side.
                        pol1.AddVertexAt(0, acPoint2d1, bulge, 0, 0);
                        pol1.AddVertexAt(1, acPoint2d2, 0, 0, 0);
                        pol1.AddVertexAt(2, acPoint2d3, bulge, 0, 0);
                        pol1.AddVertexAt(3, acPoint2d4, 0, 0, 0);
                        pol1.AddVertexAt(4, acPoint2d5, bulge, 0, 0);
                        pol1.AddVertexAt(5, acPoint2d6, 0, 0, 0);
                        pol1.AddVertexAt(6, acPoint2d7, bulge, 0, 0);
                        pol1.AddVertexAt(7, acPoint2d8, 0, 0, 0);
                        // Closing the polyline adds the last straight side, from acPoint2d8 back
                        // to acPoint2d1.
                        pol1.Closed = true;
                        if (checkbox_dedykowana_warstwa.IsChecked == true)
                        {
                            pol1.Layer = "PI_STAL";
                        }

                        // The polyline is transformed into the current UCS before it is appended.
                        // The same matrix is applied to pol2 and to the centre lines.
                        pol1.TransformBy(toModelWcs);

                        Polyline pol2 = new Polyline();
                        pol2.AddVertexAt(0, acPoint2d9, bulge, 0, 0);
                        pol2.AddVertexAt(1, acPoint2d10, 0, 0, 0);
                        pol2.AddVertexAt(2, acPoint2d11, bulge, 0, 0);
                        pol2.AddVertexAt(3, acPoint2d12, 0, 0, 0);
                        pol2.AddVertexAt(4, acPoint2d13, bulge, 0, 0);
                        pol2.AddVertexAt(5, acPoint2d14, 0, 0, 0);
                        pol2.AddVertexAt(6, acPoint2d15, bulge, 0, 0);
                        pol2.AddVertexAt(7, acPoint2d16, 0, 0, 0);
                        pol2.Closed = true;
                        if (checkbox_dedykowana_warstwa.IsChecked == true)
                        {
                            pol2.Layer = "PI_STAL";
                        }
                        pol2.TransformBy(toModelWcs);

                        // Both polylines must be appended before their ObjectIds are used as hatch
                        // loops; an object not yet in the database has a null ObjectId.
                        btr.AppendEntity(pol2);
                        tr.AddNewlyCreatedDBObject(pol2, true);


                        // The outer outline is appended after the inner one; both are in the
                        // database before any loop is built.
                        btr.AppendEntity(pol1);
                        tr.AddNewlyCreatedDBObject(pol1, true);


                        // The inner outline becomes the first loop and the outer one the second,
                        // so the solid fill is bounded by both outlines.
                        ObjectIdCollection petla = new ObjectIdCollection();
                        petla.Add(pol2.ObjectId);

                        hats.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                        hats.Associative = true;
                        hats.AppendLoop(HatchLoopTypes.Polyline, petla);
                        hats.EvaluateHatch(true);


                        // The collection is cleared and reused, so each AppendLoop call gets
                        // exactly one boundary.
                        petla.Clear();
                        petla.Add(pol1.ObjectId);
                        hats.AppendLoop(HatchLoopTypes.Polyline, petla);
                        hats.EvaluateHatch(true);

                        // The hatch's layer is set only after both loops are evaluated; it goes to
                        // PI_STAL_SZRAF only when the dedicated-layer checkbox is on.
                        if (checkbox_dedykowana_warstwa.IsChecked == true)
                        {
                            hats.Layer = "PI_STAL_SZRAF";
                        }

                        grp.Append(hats.ObjectId);
                        grp.Append(pol1.ObjectId);
                        grp.Append(pol2.ObjectId);

                        // With hatching unchecked, the hatch is still built and grouped but then
                        // erased, so only the outlines remain after the commit.
                        if (checkbox_kreskuj.IsChecked != true) hats.Erase();
                    }


                    // Centre lines are drawn only when the checkbox is on. Their dash-dot linetype
                    // is added with the short pattern if it is missing.
                    if (checkbox_rysujosie.IsChecked == true)
                    {
                        string prefix = "PI_";

                        LinetypeTable lt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);


                        // If a drawing already holds this name from RysujWidokzBoku, that longer
                        // pattern is kept and used for the centre lines.
                        if (!lt.Has(prefix + "KRESKA_KROPKA(13mm)"))
                        {

                            LinetypeTableRecord ltType = new LinetypeTableRecord();

                            ltType.Name = prefix + "KRESKA_KROPKA(13mm)";
                            ltType.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            ltType.PatternLength = 3.965;
                            ltType.NumDashes = 4;

                            ltType.SetDashLengthAt(0, 3.12);
                            ltType.SetDashLengthAt(1, -0.39);
                            ltType.SetDashLengthAt(2, 0.065);
                            ltType.SetDashLengthAt(3, -0.39);

                            ObjectId idtable = lt.Add(ltType);
                            tr.AddNewlyCreatedDBObject(ltType, true);
                        }

                        // Each centre line is 1.2·a long and runs 0.1·a past each side of the
                        // section. For a = 20 it spans 24, from 12 left to 12 right of the centre,
                        // which includes the placement shift applied above.
                        using (Line acLinehori = new Line(new Point3d(punktBazowy.X - 1.2 * a / 2, punktBazowy.Y, punktBazowy.Z), new Point3d(punktBazowy.X + 1.2 * a / 2, punktBazowy.Y, punktBazowy.Z)))
                        {
                            acLinehori.TransformBy(toModelWcs);

                            acLinehori.ColorIndex = 1;
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLinehori.Layer = "PI_STAL_OSIE";
                            }
                            acLinehori.Linetype = "PI_KRESKA_KROPKA(13mm)";

                            btr.AppendEntity(acLinehori);
                            tr.AddNewlyCreatedDBObject(acLinehori, true);

                            grp.Append(acLinehori.ObjectId);
                        }

                        // The vertical centre line mirrors the horizontal one: 1.2·a long, centred
                        // on the shifted centre, and transformed into the UCS.
                        using (Line acLinevert = new Line(new Point3d(punktBazowy.X, punktBazowy.Y + 1.2 * a / 2, punktBazowy.Z), new Point3d(punktBazowy.X, punktBazowy.Y - 1.2 * a / 2, punktBazowy.Z)))
                        {
                            acLinevert.TransformBy(toModelWcs);
                            acLinevert.ColorIndex = 1;
                            acLinevert.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLinevert.Layer = "PI_STAL_OSIE";
                            }

                            btr.AppendEntity(acLinevert);
                            tr.AddNewlyCreatedDBObject(acLinevert, true);

                            grp.Append(acLinevert.ObjectId);
                        }
                    }



                    // Every entity in the group is read back by id, opened for write and handed to
                    // the jigger, so the drag covers the outlines, the hatch and the centre lines
                    // together.
                    foreach (ObjectId acObjId in grp.GetAllEntityIds())
                    {
                        Entity acEnt = (Entity)tr.GetObject(acObjId, OpenMode.ForWrite);
                        jigger.AddEntity(acEnt);
                    }

                    // Drag runs the interactive placement. Its status decides whether the section
                    // is kept.
                    PromptResult jigres = ed.Drag(jigger);

                    if (jigres.Status == PromptStatus.OK)
                    {
                        // Only on OK is TransformEntities called and the transaction committed.
                        // Any other result aborts it, which removes the entities, the group and
                        // any linetype added here. The layers from Wstawwarstwy remain, since they
                        // were committed in their own transaction.
                        jigger.TransformEntities();


                        tr.Commit();
                    }
                    else
                        tr.Abort();
                }
            }
            catch (System.Exception ex)
            {
                // ToString gives the exception type, message and stack trace, all written to the
                // command line.
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }



        /// <summary>
        /// Returns Database.TileMode, which is true while the Model tab is active.
        /// </summary>
        public static bool Czymodel()
        {
            if (Application.DocumentManager.MdiActiveDocument.Database.TileMode == true) return true;
            else return false;
        }

        /// <summary>
        /// Returns true only on a layout whose paper-space viewport is current. It returns false in
        /// the Model tab, when there is no paper-space viewport, and while the user works in model
        /// space through a floating viewport.
        /// </summary>
        public static bool IsInLayoutPaper()
        {

            Document acdoc = Application.DocumentManager.MdiActiveDocument;

            Database acCurDb = acdoc.Database;

            // Open the Editor object for the active document
            Editor ed = acdoc.Editor;

            // Return false if in Tilemode
            if (acCurDb.TileMode == true)
                return false;
            else
            {
                // Get the paper space VP ID
                if (acCurDb.PaperSpaceVportId == ObjectId.Null)
                    return false;

                // Get the current VP ID
                else if (ed.CurrentViewportObjectId == ObjectId.Null)
                    return false;

                // Return true if in paper space
                else if (ed.CurrentViewportObjectId == acCurDb.PaperSpaceVportId)
                    return true;
                else
                    return false;
            }
        }



        /// <summary>
        /// Passes a fixed address to Process.Start, which hands it to the shell's default handler.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.toolbox.example");
        }



        /// <summary>
        /// Returns the address of the first interface that is both of Ethernet type and up, in the
        /// order GetAllNetworkInterfaces lists them. Wireless and other interface types are
        /// skipped.
        /// </summary>
        public static System.Net.NetworkInformation.PhysicalAddress GetMacAddress()
        {
            foreach (var nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet && nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    return nic.GetPhysicalAddress();
                }
            }

            // Reached when no interface meets both tests; UserControl_Loaded then treats the
            // address as not matching.
            return null;
        }

        /// <summary>
        /// Runs when the control is shown. Its order matters: the table must exist before it is
        /// read, and dt must be filled before its row count decides whether to seed.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            string mac = "001122334455";

            System.Net.NetworkInformation.PhysicalAddress macAddress = GetMacAddress();
            // The notice is shown when no Ethernet interface is up, or when its address, printed
            // by PhysicalAddress.ToString as hex digits without separators, differs from mac.
            // Nothing else in the control depends on this test.
            if (macAddress == null || macAddress.ToString() != mac)
            {
                MessageBox.Show("Informuję, że korzystasz z wersji darmowej.", "PI-INFO");
            }

            // The icon is looked for beside the assembly, the same way the constructor locates the
            // database.
            string pathforicon = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string sciezkaIkony = System.IO.Path.GetDirectoryName(pathforicon) + "\\pi_icon32x32.ico";
            Uri uriIkony = new Uri(sciezkaIkony, UriKind.RelativeOrAbsolute);
            // The window icon is replaced only when the file exists; otherwise the window keeps
            // its default icon.
            if (System.IO.File.Exists(sciezkaIkony)) Window.GetWindow(this).Icon = System.Windows.Media.Imaging.BitmapFrame.Create(uriIkony);

            // Two embedded bitmaps are converted into WPF images through
            // Konwersja_bitmap_bitmapimage_png and shown on the button and as the picture of the
            // profile.
            System.Drawing.Bitmap bitmapa = rury_kwadratowe.Resource1.pi_icon_png;
            image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(bitmapa);
            bitmapa = rury_kwadratowe.Resource1.rury_kw;
            Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(bitmapa);

            // Restores the checkboxes and radio buttons from the codes that button_Click stored:
            // Polozenie 0/1/2 for bottom/middle/top, Widok 0/1/2 for profile/top/side.
            if (Settings1.Default.Osie) checkbox_rysujosie.IsChecked = true;
            if (!Settings1.Default.Osie) checkbox_rysujosie.IsChecked = false;
            if (Settings1.Default.Warstwa) checkbox_dedykowana_warstwa.IsChecked = true;
            if (!Settings1.Default.Warstwa) checkbox_dedykowana_warstwa.IsChecked = false;
            // A Polozenie or Widok value outside 0–2 matches none of the tests, so the radio
            // buttons keep their initial state from the XAML.
            if (Settings1.Default.Polozenie == 0) radiobutton_dół.IsChecked = true;
            if (Settings1.Default.Polozenie == 1) radiobutton_srodek.IsChecked = true;
            if (Settings1.Default.Polozenie == 2) radiobutton_gora.IsChecked = true;
            if (Settings1.Default.Kreskuj) checkbox_kreskuj.IsChecked = true;
            if (!Settings1.Default.Kreskuj) checkbox_kreskuj.IsChecked = false;
            if (Settings1.Default.Obrot) checkbox_obrot.IsChecked = true;
            if (!Settings1.Default.Obrot) checkbox_obrot.IsChecked = false;
            if (Settings1.Default.Widok == 0) radiobutton_profil.IsChecked = true;
            if (Settings1.Default.Widok == 1) radiobutton_Widok_góra.IsChecked = true;
            if (Settings1.Default.Widok == 2) radiobutton_Widok_bok.IsChecked = true;


            // The table is created if missing and read into dt. It is seeded only when it holds no
            // rows, so any rows already present are never overwritten by the built-in list.
            Createkolumnifnotexist();
            Pobierz_dane_profili();
            int ilewier = dt.Rows.Count;
            // dt comes from Pobierz_dane_profili just above; zero rows means a new or emptied
            // table.
            if (ilewier == 0)
            {
                Wstaw_dane_profili();
            }
            Wyswietl_dane_w_grid();
            // The grid is refilled first, so the stored position refers to the freshly loaded
            // rows.
            dataGrid.SelectedIndex = Settings1.Default.Index;

        }



        /// <summary>
        /// Adds three plottable layers when they are missing: PI_STAL in colour 4, PI_STAL_SZRAF in
        /// colour 254 and PI_STAL_OSIE in colour 1. Existing layers with these names keep their
        /// current properties.
        /// </summary>
        public void Wstawwarstwy()
        {

            Document acDoc = Application.DocumentManager.MdiActiveDocument;

            Database acCurDb = acDoc.Database;

            Transaction acTrans = acCurDb.TransactionManager.StartTransaction();

            using (acTrans)
            {
                // Opened for read. UpgradeOpen switches to write only when a layer must be added,
                // and the IsWriteEnabled test keeps a second upgrade from running after the first.
                LayerTable acLyrTbl = (LayerTable)acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead);

                if (acLyrTbl.Has("PI_STAL") == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_STAL";
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 4);
                    // The upgrade is done just before Add, because adding a record needs the table
                    // open for write.
                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();
                    ObjectId acLyrTblId = acLyrTbl.Add(acLyrTblRec);
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }
                if (acLyrTbl.Has("PI_STAL_SZRAF") == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_STAL_SZRAF";
                    acLyrTblRec.IsPlottable = true;
                    // The hatch layer gets colour 254 by ACI index; the entities drawn on it use
                    // its colour, since Rysuj_profil sets no explicit colour on the hatch.
                    acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 254);

                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();
                    ObjectId acLyrTblId = acLyrTbl.Add(acLyrTblRec);
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }
                if (acLyrTbl.Has("PI_STAL_OSIE") == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_STAL_OSIE";
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 1);

                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();
                    ObjectId acLyrTblId = acLyrTbl.Add(acLyrTblRec);
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }



                // The commit runs even when nothing was added; new layers become usable only after
                // it, before button_Click calls a draw method.
                acTrans.Commit();
            }

        }



        /// <summary>
        /// Reloads the whole table into a new dt and binds the grid to it. The draw methods read
        /// the row selected in the grid.
        /// </summary>
        public void Wyswietl_dane_w_grid()
        {

            // The connection is opened only for the length of this read and closed again at the
            // end.
            db_con.Open();


            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Rury_kwadratowe";
            // The command is run here once, and the adapter runs the same select again when
            // filling dt.
            cmd.ExecuteNonQuery();

            dt = new DataTable();


            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);

            da.Fill(dt);

            // The grid shows dt through its DefaultView, so SelectedItem is a DataRowView, which
            // the draw methods cast and index by column position.
            dataGrid.ItemsSource = dt.DefaultView;

            db_con.Close();
        }




        /// <summary>
        /// Fills Rury_kwadratowe with a fixed list of sizes; UserControl_Loaded calls it only when
        /// the table is empty. One command object is reused by swapping CommandText, and each
        /// INSERT runs as its own statement.
        /// </summary>
        public void Wstaw_dane_profili()
        {

            db_con.Open();


            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;

            // VALUES follow the column order Oznaczenie, Masa, b, t, Rz, Rw, A. The numbers are
            // written as quoted text, which SQLite stores as REAL, because DOUBLE columns have
            // REAL affinity. In this row b is 20, t 2.0, Rz 3.0 and Rw 2.0.
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 20x20x2','1.10','20','2.0','3.0','2.0','1.40')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 20x20x2.5','1.32','20','2.5','3.8','2.5','1.68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 25x25x2','1.41','25','2.0','3.0','2.0','1.80')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 25x25x2.5','1.71','25','2.5','3.8','2.5','2.18')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 25x25x3','2.11','25','3.0','4.5','3.0','2.54')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 30x30x2','1.72','30','2.0','3.0','2.0','2.20')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 30x30x2.5','2.11','30','2.5','3.8','2.5','2.68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 30x30x3','2.47','30','3.0','4.5','3.0','3.14')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 40x40x2.5','2.89','40','2.5','3.8','2.5','3.68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 40x40x3','3.41','40','3.0','4.5','3.0','4.34')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 40x40x4','4.39','40','4.0','6.0','4.0','5.59')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 40x40x5','5.28','40','5.0','7.5','5.0','6.73')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 50x50x2.5','3.68','50','2.5','3.8','2.5','4.68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 50x50x3','4.35','50','3.0','4.5','3.0','5.54')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 50x50x4','5.64','50','4.0','6.0','4.0','7.19')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 50x50x5','6.85','50','5.0','7.5','5.0','8.73')";
            cmd.ExecuteNonQuery();
            // In rows such as this one, Rz is about 1.5·t and Rw equals t; here t 6.0 gives 9.0
            // and 6.0. Rysuj_profil uses these two values as the outer and inner corner sizes.
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 50x50x6','7.99','50','6.0','9.0','6.0','10.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 50x50x6.3','8.31','50','6.3','9.5','6.3','10.6')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 60x60x2.5','4.46','60','2.5','3.8','2.5','5.68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 60x60x3','5.29','60','3.0','4.5','3.0','6.74')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 60x60x4','6.90','60','4.0','6.0','4.0','8.79')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 60x60x5','8.42','60','5.0','7.5','5.0','10.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 60x60x6','9.87','60','6.0','9.0','6.0','12.6')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 60x60x6.3','10.29','60','6.3','9.5','6.3','13.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 60x60x8','12.5','60','8.0','12.0','8.0','16.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 70x70x3','6.24','70','3.0','4.5','3.0','7.94')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 70x70x4','8.15','70','4.0','6.0','4.0','10.4')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 70x70x5','9.99','70','5.0','7.5','5.0','12.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 70x70x6','11.8','70','6.0','9.0','6.0','15.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 70x70x6.3','12.3','70','6.3','9.5','6.3','15.6')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 70x70x8','15.0','70','8.0','12.0','8.0','19.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 80x80x3','7.18','80','3.0','4.5','3.0','9.14')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 80x80x4','9.41','80','4.0','6.0','4.0','12.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 80x80x5','11.6','80','5.0','7.5','5.0','14.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 80x80x6','13.6','80','6.0','9.0','6.0','17.4')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 80x80x6.3','14.2','80','6.3','9.5','6.3','18.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 80x80x8','17.5','80','8.0','12.0','8.0','22.4')";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 90x90x4','10.7','90','4.0','6.0','4.0','13.6')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 90x90x5','13.1','90','5.0','7.5','5.0','16.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 90x90x6','15.5','90','6.0','9.0','6.0','19.8')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 90x90x6.3','16.2','90','6.3','9.5','6.3','20.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 90x90x8','20.1','90','8.0','12.0','8.0','25.6')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 100x100x4','11.9','100','4.0','6.0','4.0','15.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 100x100x5','14.7','100','5.0','7.5','5.0','18.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 100x100x6','17.4','100','6.0','9.0','6.0','22.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 100x100x6.3','18.2','100','6.3','9.5','6.3','23.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 100x100x8','22.6','100','8.0','12.0','8.0','28.8')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 100x100x10','27.4','100','10.0','15.0','10.0','34.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 120x120x5','17.8','120','5.0','7.5','5.0','22.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 120x120x6','21.2','120','6.0','9.0','6.0','27.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 120x120x6.3','22.2','120','6.3','9.5','6.3','28.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 120x120x8','27.6','120','8.0','12.0','8.0','35.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 120x120x10','33.7','120','10.0','15.0','10.0','42.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 120x120x12','39.5','120','12.0','18.0','12.0','50.3')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 120x120x12.5','40.9','120','12.5','18.8','12.5','52.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 140x140x5','21.0','140','5.0','7.5','5.0','26.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 140x140x6','24.9','140','6.0','9.0','6.0','31.8')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 140x140x6.3','26.1','140','6.3','9.5','6.3','33.3')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 140x140x8','32.6','140','8.0','12.0','8.0','41.6')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 140x140x10','40.0','140','10.0','15.0','10.0','50.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 140x140x12','47.0','140','12.0','18.0','12.0','59.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 140x140x12.5','48.7','140','12.5','18.8','12.5','62.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 150x150x5','22.6','150','5.0','7.5','5.0','28.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 150x150x6','26.8','150','6.0','9.0','6.0','34.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 150x150x6.3','28.1','150','6.3','9.5','6.3','35.8')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 150x150x8','35.1','150','8.0','12.0','8.0','44.8')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 150x150x10','43.1','150','10.0','15.0','10.0','54.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 150x150x12','50.8','150','12.0','18.0','12.0','64.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 150x150x12.5','52.7','150','12.5','18.8','12.5','67.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 150x150x16','65.2','150','16.0','24.0','16.0','83.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 160x160x5','24.1','160','5.0','7.5','5.0','30.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 160x160x6','28.7','160','6.0','9.0','6.0','36.6')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 160x160x6.3','30.1','160','6.3','9.5','6.3','38.3')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 160x160x8','37.6','160','8.0','12.0','8.0','48.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 160x160x10','46.3','160','10.0','15.0','10.0','58.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 160x160x12','54.6','160','12.0','18.0','12.0','69.5')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 160x160x12.5','56.6','160','12.5','18.8','12.5','72.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 160x160x16','70.2','160','16.0','24.0','16.0','89.4')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 180x180x5','27.7','180','5.0','7.5','5.0','34.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 180x180x6','32.5','180','6.0','9.0','6.0','41.4')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 180x180x6.3','34.0','180','6.3','9.5','6.3','43.3')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 180x180x8','42.7','180','8.0','12.0','8.0','54.4')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 180x180x10','52.5','180','10.0','15.0','10.0','66.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 180x180x12','62.1','180','12.0','18.0','12.0','79.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 180x180x12.5','64.4','180','12.5','18.8','12.5','82.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 180x180x16','80.2','180','16.0','24.0','16.0','102.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 200x200x5','30.4','200','5.0','7.5','5.0','38.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 200x200x6','36.2','200','6.0','9.0','6.0','46.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 200x200x6.3','38.0','200','6.3','9.5','6.3','48.4')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 200x200x8','47.7','200','8.0','12.0','8.0','60.8')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 200x200x10','58.8','200','10.0','15.0','10.0','74.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 200x200x12','69.6','200','12.0','18.0','12.0','88.7')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 200x200x12.5','72.3','200','12.5','18.8','12.5','92.1')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 200x200x16','90.3','200','16.0','24.0','16.0','115.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 220x220x6','40.0','220','6.0','9.0','6.0','51.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 220x220x6.3','41.9','220','6.3','9.5','6.3','53.4')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 220x220x8','52.7','220','8.0','12.0','8.0','67.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 220x220x10','65.1','220','10.0','15.0','10.0','82.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 220x220x12','77.2','220','12.0','18.0','12.0','98.3')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 220x220x12.5','80.1','220','12.5','18.8','12.5','102.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 220x220x16','100.0','220','16.0','24.0','16.0','128.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 250x250x6','45.7','250','6.0','9.0','6.0','58.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 250x250x6.3','47.9','250','6.3','9.5','6.3','61.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 250x250x8','60.3','250','8.0','12.0','8.0','76.8')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 250x250x10','74.5','250','10.0','15.0','10.0','94.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 250x250x12','88.5','250','12.0','18.0','12.0','113.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 250x250x12.5','91.9','250','12.5','18.8','12.5','117.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 250x250x16','115.0','250','16.0','24.0','16.0','147.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 260x260x6','47.6','260','6.0','9.0','6.0','60.6')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 260x260x6.3','49.9','260','6.3','9.5','6.3','63.5')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 260x260x8','62.8','260','8.0','12.0','8.0','80.8')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 260x260x10','77.7','260','10.0','15.0','10.0','98.9')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 260x260x12','92.2','260','12.0','18.0','12.0','117.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 260x260x12.5','95.8','260','12.5','18.8','12.5','122.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 260x260x16','120.0','260','16.0','24.0','16.0','153.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 300x300x6','55.1','300','6.0','9.0','6.0','70.2')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 300x300x6.3','57.8','300','6.3','9.5','6.3','73.6')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 300x300x8','72.8','300','8.0','12.0','8.0','92.8')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 300x300x10','90.2','300','10.0','15.0','10.0','115.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 300x300x12','107.0','300','12.0','18.0','12.0','137.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 300x300x12.5','112.0','300','12.5','18.8','12.5','142.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 300x300x16','141.0','300','16.0','24.0','16.0','179.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 350x350x8','85.4','350','8.0','12.0','8.0','109.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 350x350x10','106.0','350','10.0','15.0','10.0','135.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 350x350x12','126.0','350','12.0','18.0','12.0','161.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 350x350x12.5','131.0','350','12.5','18.8','12.5','167.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 350x350x16','166.0','350','16.0','24.0','16.0','211.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 400x400x10','122.0','400','10.0','15.0','10.0','155.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 400x400x12','145.0','400','12.0','18.0','12.0','185.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 400x400x12.5','151.0','400','12.5','18.8','12.5','192.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 400x400x16','191.0','400','16.0','24.0','16.0','243.0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_kwadratowe VALUES ('RK 400x400x20','235.0','400','20.0','30.0','20.0','300.0')";
            cmd.ExecuteNonQuery();


            // Closing after the last insert lets Wyswietl_dane_w_grid open the connection again
            // and read the new rows.
            db_con.Close();
        }




        /// <summary>
        /// Reads the whole table into a new dt without binding it to the grid; UserControl_Loaded
        /// uses it only to count rows before deciding to seed.
        /// </summary>
        public void Pobierz_dane_profili()
        {

            db_con.Open();


            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Rury_kwadratowe";
            cmd.ExecuteNonQuery();

            dt = new DataTable();


            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);

            // Fill runs the select itself and creates one dt column per table column, in table
            // order.
            da.Fill(dt);

            db_con.Close();
        }



        /// <summary>
        /// Creates the table with seven columns when it is missing. The positions Oznaczenie 0,
        /// Masa 1, b 2, t 3, Rz 4, Rw 5 and A 6 are the indexes the draw methods read.
        /// </summary>
        public void Createkolumnifnotexist()
        {

            db_con.Open();


            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // IF NOT EXISTS leaves an existing table as it is, even if its columns differ from
            // this definition.
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS Rury_kwadratowe ([Oznaczenie]  Varchar(50), [Masa] Double, [b] DOUBLE, [t] DOUBLE, [Rz] DOUBLE, [Rw] DOUBLE, [A] DOUBLE)";
            cmd.ExecuteNonQuery();

            db_con.Close();
        }



        /// <summary>
        /// Converts a GDI+ bitmap into a WPF BitmapImage by encoding it as PNG into a memory stream
        /// and decoding that stream.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // PNG encoding keeps any transparency of the embedded bitmap.
            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // Saving leaves the stream position at the end; rewinding lets the decoder read from
            // the first byte.
            ms.Position = 0;

            var bi = new System.Windows.Media.Imaging.BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            // OnLoad decodes the whole image during EndInit, so the returned image no longer needs
            // the stream.
            bi.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bi.EndInit();

            return bi;
        }



        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

    }
}
