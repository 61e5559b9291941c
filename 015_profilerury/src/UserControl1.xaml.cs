/*
 * Implements a WPF panel for a ZwCAD add-in that lists round steel tube sizes from a local SQLite
 * table and draws the chosen size into the active drawing. It draws either a hatched cross-section
 * that the user drags into place, or four parallel lines along a line the user picks as the axis.
 * On load the panel makes sure the Rury_okragle table exists, seeds it when it is empty, binds it
 * to dataGrid and restores the last options from Settings1.Default. The draw button first creates
 * the PI_ layers and closes the host window. It then runs one of three drawing methods, chosen by
 * the view radio buttons, and writes the options back to Settings1.Default. Each drawing method
 * reads diameter and wall thickness from the selected grid row, divides them by the INSUNITS-based
 * mnoznik, and builds its entities inside one transaction, collecting them into a group registered
 * in the drawing's group dictionary.
 */
using System;
using System.Data.SQLite;
using System.Linq;

using System.Drawing.Imaging;
using System.IO;
using System.Data;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Controls;

using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

using ZwSoft.ZwCAD.EditorInput;
using System.Reflection;

using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.DatabaseServices.Filters;
using Microsoft.Win32;
using baza_zbrojenia;



namespace profile_rury
{
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Local file path of the executing add-in assembly. Its folder is the base for both the
        /// database file and the optional window icon, so both are expected to sit beside the DLL.
        /// </summary>
        string path = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;//pobranie ścieżki do przybornika
        /// <summary>
        /// INSUNITS of the document that is active when this control is constructed. It is read
        /// once here and never re-read, so the unit mapping in the drawing methods always uses this
        /// first value, even if another document becomes active later.
        /// </summary>
        int insunits = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));
        /// <summary>
        /// Divisor applied to the millimetre values read from the table. The drawing methods
        /// reassign it from insunits on every call. For any INSUNITS value other than 4, 5 or 6
        /// none of their tests match, so it keeps its current value, which starts at 1.
        /// </summary>
        int mnoznik = 1;

        /// <summary>
        /// Single connection shared by every database method. The constructor creates it closed.
        /// Each method opens it and closes it again itself, so these methods must be called one
        /// after another, never from inside each other.
        /// </summary>
        SQLiteConnection db_con;
        /// <summary>
        /// Result of the last full table query. Pobierz_dane_profili fills it for the empty-table
        /// check, and Wyswietl_dane_w_grid replaces it with the instance whose DefaultView is bound
        /// to the grid.
        /// </summary>
        System.Data.DataTable dt;





        /// <summary>
        /// Builds the XAML tree, makes the grid a read-only picker and prepares the connection. No
        /// file is touched here; the database is first opened by the Loaded handler.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
            
            // The grid is used only to pick a row. Nothing in this class writes grid edits back to
            // the database, so adding, deleting and editing rows is switched off.
            dataGrid.CanUserAddRows = false;
            dataGrid.CanUserDeleteRows = false;
            dataGrid.IsReadOnly = true;


            // Same assembly folder as in UserControl_Loaded. For a DLL in C:\X the database path
            // becomes C:\X\Bazy\profile.wgb.
            string rd = Path.GetDirectoryName(path); //pobranie scieżki do programu
            string database_pi = rd + @"\Bazy\profile.wgb";

            // The connection string names the file and the SQLite 3 format. Opening is deferred to
            // the database methods.
            db_con = new SQLiteConnection("Data Source = " + database_pi + "; Version = 3");
            
        }
        /// <summary>
        /// Click handler of the draw button. It checks that a row is selected, creates the layers,
        /// closes the window, runs the drawing method for the chosen view and finally stores all
        /// dialog options, including the selected row index.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {

            // SelectedIndex -1 means no row is selected. Every drawing method casts SelectedItem
            // to DataRowView and indexes it, so none of them may run without a selection.
            if (dataGrid.SelectedIndex == -1) MessageBox.Show("Wybierz rekord z tabeli powyżej", "Przybornik-Info");
            else
            {
                // The layers must exist before drawing, because the drawing methods assign
                // PI_STAL, PI_STAL_SZRAF and PI_STAL_OSIE by name when the dedicated-layer box is
                // ticked. Wstawwarstwy commits its own transaction, so these layers stay in the
                // drawing even when the later drawing is cancelled or aborted.
                Wstawwarstwy();

                // In each branch the host window is closed before the drawing method starts
                // prompting in the editor. The control object, its grid selection and its checkbox
                // states remain readable after Close, and the drawing methods read them during the
                // prompts.
                if (radiobutton_profil.IsChecked == true)
                {
                    Window.GetWindow(this).Close();
                    Rysuj_profil();
                }

                // The three view tests are independent ifs. Because the view options are radio
                // buttons, normally exactly one of them matches.
                if(radiobutton_Widok_góra.IsChecked == true)
                {
                    Window.GetWindow(this).Close();
                    RysujWidokzGory();
                }


                // If no view radio button is checked, nothing is drawn, but the options below are
                // still stored.
                if (radiobutton_Widok_bok.IsChecked == true)
                {
                    Window.GetWindow(this).Close();
                    RysujWidokzBoku();
                }



                ///Zapisywanie DANYCH*********************************************************************************
                Settings1.Default.Index = dataGrid.SelectedIndex;

                // IsChecked is a nullable bool, so the true and false tests are separate. An
                // indeterminate (null) box matches neither and leaves the stored value unchanged.
                // These writes run only after the drawing method has returned. An exception
                // escaping RysujWidokzBoku or RysujWidokzGory therefore skips them, while
                // Rysuj_profil catches its own exceptions.
                if (checkbox_rysujosie.IsChecked == true) Settings1.Default.Osie = true;
                if (checkbox_rysujosie.IsChecked == false) Settings1.Default.Osie = false;
                if (checkbox_dedykowana_warstwa.IsChecked == true) Settings1.Default.Warstwa = true;
                if (checkbox_dedykowana_warstwa.IsChecked == false) Settings1.Default.Warstwa = false;

                // Polozenie records the insertion reference of the cross-section: 0 bottom, 1
                // middle, 2 top. Rysuj_profil reads the radio buttons themselves, not this number,
                // and UserControl_Loaded maps the number back to the buttons.
                if (radiobutton_dół.IsChecked == true) Settings1.Default.Polozenie = 0;
                if (radiobutton_srodek.IsChecked == true) Settings1.Default.Polozenie = 1;
                if (radiobutton_gora.IsChecked == true) Settings1.Default.Polozenie = 2;

                // Kreskuj and Obrot store the hatch and rotation boxes the same way, as booleans
                // restored on the next load.
                if (checkbox_kreskuj.IsChecked == true) Settings1.Default.Kreskuj = true;
                if (checkbox_kreskuj.IsChecked == false) Settings1.Default.Kreskuj = false;
                if (checkbox_obrot.IsChecked == true) Settings1.Default.Obrot = true;
                if (checkbox_obrot.IsChecked == false) Settings1.Default.Obrot = false;

                // Widok stores the view as 0 cross-section, 1 top view, 2 side view. This matches
                // the order of the three drawing calls above and the mapping in
                // UserControl_Loaded.
                if (radiobutton_profil.IsChecked == true) Settings1.Default.Widok = 0;
                if (radiobutton_Widok_góra.IsChecked == true) Settings1.Default.Widok = 1;
                if (radiobutton_Widok_bok.IsChecked == true) Settings1.Default.Widok = 2;

            }

        }

        /// <summary>
        /// Draws the side view along a user-picked line: two wall lines, with the picked line given
        /// the dash-dot axis linetype, and two dashed lines inside the walls.
        /// </summary>
        private void RysujWidokzBoku()
        {
            // INSUNITS 4, 5 and 6 are millimetres, centimetres and metres. Dividing the millimetre
            // table values by 1, 10 or 1000 converts them to drawing units. For example, a
            // diameter of 48.3 stays 48.3 in a millimetre drawing, becomes 4.83 in a centimetre
            // drawing and 0.0483 in a metre drawing.
            if (insunits == 4)  mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6)  mnoznik = 1000;



            // Column 2 of the selected row (b) is read as the outside diameter and column 3 (t) as
            // the wall thickness. The indices follow the column order set by
            // Createkolumnifnotexist, so reordering the table columns would silently swap these
            // values.
            double srednica = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
            double grubosc_scianki = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;
            // The tube is symmetric about its axis, so the lower wall line lies half the
            // diameter from it.
            double przesuniecie_dol = srednica / 2.0;

            // Every edit goes to the document active at click time; the prompts below also run in
            // its editor.
            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            Editor ed = doc.Editor;

            PromptSelectionOptions pso = new PromptSelectionOptions();

            PromptSelectionResult res = doc.Editor.SelectImplied();


            bool ModelTab;
            bool LayoutTab;

            // Both flags are evaluated before any prompt. Together they decide, at the block
            // record lookup further down, whether the lines go into model space or paper space.
            ModelTab = Czymodel();
            LayoutTab = IsInLayoutPaper();
            Int16 TILEMODE = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
            




            // The prompt asks the user to pick the axis of the steel profile. The method treats
            // that picked line as the centre line of the tube.
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            // SingleOnly ends the prompt after the first pick, so the loop below normally handles
            // exactly one object.
            pso.SingleOnly = true; // tylko pojedyncze zaprzaznaczenie


            res = doc.Editor.GetSelection(pso);



            // Only Cancel leaves before a transaction starts. Any other non-OK status reaches the
            // else branch inside the transaction, which just shows the missed-pick message.
            if (res.Status == PromptStatus.Cancel) return;



            // One transaction covers the linetypes, the edited axis line, the four new lines and
            // the group. Nothing is stored until Commit, and leaving the using block without
            // Commit discards all of it.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (res.Status == PromptStatus.OK)
                {



                    // The group is placed in the group dictionary under the key "*", which asks
                    // for an anonymous group. Each run therefore gets its own unnamed group
                    // instead of colliding with an earlier name. The dictionary is opened for
                    // write because SetAt modifies it.
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite); //GRUPOWANIE
                    Group group = new Group(); //GRUPOWANIE
                    gd.SetAt("*", group); //GRUPOWANIE

                    BlockTable acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    BlockTableRecord PaperSpace;
                    // Model space is chosen on the Model tab, and also on a layout while a
                    // floating viewport is active (IsInLayoutPaper false). Paper space is used
                    // only when a layout's paper itself is current.
                    if (ModelTab || !LayoutTab) { btr = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord; }
                    else { btr = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord; }
                    SelectionSet acSSet = res.Value;
                    



                    // With SingleOnly the id list normally has one entry. Every listed entity gets
                    // the full treatment, including the linetype checks.
                    foreach (ObjectId acObjId in acSSet.GetObjectIds())
                    {


                        // The entity is opened for write because, when it is a Line, its linetype
                        // is changed below.
                        Entity acEnt = tr.GetObject(acObjId, OpenMode.ForWrite) as Entity;
                        // The type test below compares this text with the full name of the Line
                        // class. The branch is taken only when ToString yields exactly that name,
                        // as object.ToString does for an instance of that class. Polylines, arcs
                        // and other curves go to the message branch.
                        string acENT_Type = acEnt.ToString();



                        // Prefix of the add-in's linetype names. RysujWidokzGory and Rysuj_profil
                        // create the same names. Whichever method runs first in a drawing fixes
                        // each pattern, and later runs find the name and reuse the stored
                        // definition.
                        string PI_String = "PI_";




                        // The linetype table is opened for write on every loop pass so that
                        // missing linetypes can be added.
                        LinetypeTable ltt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        // The dashed pattern has two elements. A positive value is a drawn dash
                        // and a negative one a gap, and PatternLength is their absolute sum: 1.56
                        // + 0.39 = 1.95. The record is created only when no linetype of this name
                        // exists.
                        if (!ltt.Has(PI_String + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord ltt_kres = new LinetypeTableRecord();
                            ltt_kres.Name = PI_String + "KRESKOWA(13mm)";
                            ltt_kres.AsciiDescription =
                                "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            ltt_kres.PatternLength = 1.95;
                            ltt_kres.NumDashes = 2;
                            ltt_kres.SetDashLengthAt(0, 1.56);
                            ltt_kres.SetDashLengthAt(1, -0.39);


                            // A new record must be added to its table and then registered with
                            // AddNewlyCreatedDBObject, so the transaction manages it and saves it
                            // on Commit.
                            ObjectId LTR_id_kres = ltt.Add(ltt_kres);
                            tr.AddNewlyCreatedDBObject(ltt_kres, true);


                        }

                        // Long-dash-dot pattern for the axis line, created only when the name is
                        // missing.
                        if (!ltt.Has(PI_String + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltt_kres_kropk = new LinetypeTableRecord();
                            ltt_kres_kropk.Name = PI_String + "KRESKA_KROPKA(13mm)";
                            ltt_kres_kropk.AsciiDescription =
                                "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // The four elements are a 31.2 dash, a 3.9 gap, a 0.65 dot and a 3.9
                            // gap. Their absolute sum gives the 39.65 pattern length.
                            // RysujWidokzGory and Rysuj_profil define this same name with every
                            // length one tenth as large, and only the first definition stored in a
                            // drawing is used.
                            ltt_kres_kropk.PatternLength = 39.65;
                            ltt_kres_kropk.NumDashes = 4;
                            ltt_kres_kropk.SetDashLengthAt(0, 31.2);
                            ltt_kres_kropk.SetDashLengthAt(1, -3.9); //spacja
                            ltt_kres_kropk.SetDashLengthAt(2, 0.65);
                            ltt_kres_kropk.SetDashLengthAt(3, -3.9); //spacja

                            ObjectId LTR_id_kres_kropk = ltt.Add(ltt_kres_kropk);
                            tr.AddNewlyCreatedDBObject(ltt_kres_kropk, true);


                        }





                        // Only a Line can serve as the axis. Any other entity shows the message at
                        // the end of the branch and adds no lines.
                        if (acENT_Type == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {




                            Line Crs = acEnt as Line;




                            // The picked axis itself gets the dash-dot linetype. This change is
                            // part of the transaction and is committed with the new lines, but the
                            // axis is not added to the group.
                            Crs.Linetype = PI_String + "KRESKA_KROPKA(13mm)";
                            // Direction of the axis, scaled to unit length by dividing by its
                            // length.
                            Vector3d vecCrs = Crs.EndPoint - Crs.StartPoint;
                            Vector3d vecCrs_Normalized = vecCrs * (1.0 / vecCrs.Length);
                            // Rotating the XY part of the direction by 90 degrees
                            // counter-clockwise gives the offset direction. For an axis from (0,0)
                            // to (10,0), the direction is (1,0) and the perpendicular is (0,1), so
                            // positive offsets go towards +Y.
                            Vector2d vector_prostopadly = new Vector2d(vecCrs_Normalized.X, vecCrs_Normalized.Y).RotateBy(Math.PI / 2);
                            Point2d punkt_obrotu = new Point2d(Crs.StartPoint.X, Crs.StartPoint.Y) + vector_prostopadly;
                            // Rebuilding the perpendicular as a 3D vector from StartPoint gives it
                            // a zero Z component, so the offset lines keep the elevation of the
                            // axis ends. For an axis at constant Z this vector has length 1, so
                            // each multiplier below is a plain distance. An axis that also rises
                            // in Z gives a shorter XY part and proportionally smaller offsets.
                            Vector3d Vector_prostopadly_3D = new Point3d(punkt_obrotu.X, punkt_obrotu.Y, Crs.StartPoint.Z) - Crs.StartPoint;

                            // srednica - przesuniecie_dol equals half the diameter, so the two
                            // wall lines sit at +srednica/2 and -srednica/2 from the axis. For a
                            // 48.3 tube in a millimetre drawing both are 24.15 from the axis and
                            // 48.3 apart.
                            Point3d GORNA_linia_start = Crs.StartPoint + Vector_prostopadly_3D * (srednica - przesuniecie_dol);
                            Point3d GORNA_linia_end = Crs.EndPoint + Vector_prostopadly_3D * (srednica - przesuniecie_dol);


                            // The lower wall line is offset by the same half diameter in the
                            // opposite direction; its ends stay paired with the axis ends.
                            Point3d DOLNA_linia_start = Crs.StartPoint - Vector_prostopadly_3D * przesuniecie_dol;
                            Point3d DOLNA_linia_end = Crs.EndPoint - Vector_prostopadly_3D * przesuniecie_dol;


                            //ŚCIANKA GORNA
                            using (Line acLine = new Line(GORNA_linia_start, GORNA_linia_end))
                            {

                                // ACI colour 2 is set on the entity itself. The layer is assigned
                                // only when the dedicated-layer box is ticked, which relies on
                                // Wstawwarstwy having created PI_STAL.
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";

                                }
                                // The line must be appended to the block record and registered
                                // with the transaction before its ObjectId is valid for
                                // Group.Append below.
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);


                                // Each new line joins the group, so the whole tube view can be
                                // selected as one object. The picked axis stays outside the group.
                                group.Append(acLine.ObjectId);

                            }


                            ///ŚCIANKA DOLNA


                            using (Line acLine_D = new Line(DOLNA_linia_start, DOLNA_linia_end))
                            {

                                // The lower wall line uses the same colour and layer rules as the
                                // upper one.
                                acLine_D.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine_D.Layer = "PI_STAL";

                                }
                                btr.AppendEntity(acLine_D);
                                tr.AddNewlyCreatedDBObject(acLine_D, true);

                                group.Append(acLine_D.ObjectId);

                            }



                            ///LINIA WSPOLNA ŚRODKOWA
                            GORNA_linia_start = Crs.StartPoint - Vector_prostopadly_3D * (przesuniecie_dol - grubosc_scianki);
                            // The two dashed lines lie one wall thickness inside each wall line,
                            // at ±(srednica/2 - grubosc_scianki). For a 48.3×3.2 tube in
                            // millimetres that is ±20.95. The GORNA and DOLNA variables are reused
                            // here with the opposite signs, but both sides are drawn, so the
                            // result is symmetric about the axis.
                            GORNA_linia_end = Crs.EndPoint - Vector_prostopadly_3D * (przesuniecie_dol - grubosc_scianki);
                            DOLNA_linia_start = Crs.StartPoint + Vector_prostopadly_3D * (przesuniecie_dol - grubosc_scianki);
                            DOLNA_linia_end = Crs.EndPoint + Vector_prostopadly_3D * (przesuniecie_dol - grubosc_scianki);



                            // First of the two inner lines. Like the wall lines, it is appended,
                            // registered and then added to the group.
                            using (Line acLine_srodek = new Line(GORNA_linia_start, GORNA_linia_end))
                            {

                                // ACI colour 1 and the KRESKOWA dashed linetype mark the inner
                                // surface as a hidden edge.
                                acLine_srodek.ColorIndex = 1;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine_srodek.Layer = "PI_STAL";

                                }
                                // The dashed linetype is guaranteed to exist at this point,
                                // because it was created earlier in this same loop pass if it was
                                // missing.
                                acLine_srodek.Linetype = PI_String + "KRESKOWA(13mm)";
                                btr.AppendEntity(acLine_srodek);
                                tr.AddNewlyCreatedDBObject(acLine_srodek, true);


                                group.Append(acLine_srodek.ObjectId);

                            }

                            using (Line acLine_D_srodek = new Line(DOLNA_linia_start, DOLNA_linia_end))
                            {

                                acLine_D_srodek.ColorIndex = 1;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine_D_srodek.Layer = "PI_STAL";

                                }
                                acLine_D_srodek.Linetype = PI_String + "KRESKOWA(13mm)";
                                btr.AppendEntity(acLine_D_srodek);
                                tr.AddNewlyCreatedDBObject(acLine_D_srodek, true);

                                group.Append(acLine_D_srodek.ObjectId);

                            }

                        }
                        else
                        {
                            // A non-Line pick only shows this message. The transaction still
                            // commits the empty group and any linetype created earlier in this
                            // pass.
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }
                    // The group is registered with the transaction after its members are appended.
                    // It was already placed in the dictionary before the loop.
                    tr.AddNewlyCreatedDBObject(group, true);

                    // Commit stores the group, the new lines, the axis linetype change and any new
                    // linetype records together.
                    tr.Commit();

                }
                else
                {
                    // Reached for any selection status other than OK or Cancel. Nothing has been
                    // created on this path, and the transaction ends without Commit.
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }


            }

        }

        /// <summary>
        /// Draws a top view along a picked axis line, with the same prompt, transaction, linetype
        /// and grouping flow as RysujWidokzBoku. The wall lines lie at ±srednica/2 and the dashed
        /// inner lines at ±(srednica/2 - grubosc_scianki), so the four lines land at the same
        /// offsets as in the side view. They differ only in the long-dash-dot lengths used when
        /// that linetype is missing.
        /// </summary>
        private void RysujWidokzGory()
        {
            // Same INSUNITS mapping as in the side view. Because mnoznik is a field, the value
            // chosen here stays in effect until the next drawing call reassigns it.
            if (insunits == 4)  mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6)  mnoznik = 1000;



            // Diameter from column 2 and wall thickness from column 3 of the selected row, already
            // divided into drawing units.
            double srednica = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
            double grubosc_scianki = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;

            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            Editor ed = doc.Editor;

            PromptSelectionOptions pso = new PromptSelectionOptions();

            PromptSelectionResult res = doc.Editor.SelectImplied();


            bool ModelTab;
            bool LayoutTab;

            ModelTab = Czymodel();
            LayoutTab = IsInLayoutPaper();
            Int16 TILEMODE = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));




            // Same prompt text and single-pick option as the side view; the user must pick an
            // existing line.
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            pso.SingleOnly = true; // tylko pojedyncze zaprzaznaczenie


            res = doc.Editor.GetSelection(pso);



            // Only Cancel returns before the transaction; other non-OK statuses end in the message
            // branch.
            if (res.Status == PromptStatus.Cancel) return;



            // As in the side view, nothing is stored unless the selection status is OK and Commit
            // is reached.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (res.Status == PromptStatus.OK)
                {



                    // Anonymous group created through the "*" key; it is registered with the
                    // transaction after the loop.
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite); //GRUPOWANIE
                    Group group = new Group(); //GRUPOWANIE
                    gd.SetAt("*", group); //GRUPOWANIE

                    BlockTable acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    BlockTableRecord PaperSpace;
                    // Model space unless a layout's paper itself is current, the same rule as in
                    // the side view.
                    if (ModelTab || !LayoutTab) { btr = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord; }
                    else { btr = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord; }
                    SelectionSet acSSet = res.Value;



                    foreach (ObjectId acObjId in acSSet.GetObjectIds())
                    {


                        Entity acEnt = tr.GetObject(acObjId, OpenMode.ForWrite) as Entity;
                        string acENT_Type = acEnt.ToString();



                        string PI_String = "PI_";




                        // The dashed linetype here has the same 1.56 / -0.39 pattern as in the
                        // side view, so it does not matter which method creates it.
                        LinetypeTable ltt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                        if (!ltt.Has(PI_String + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord ltt_kres = new LinetypeTableRecord();
                            ltt_kres.Name = PI_String + "KRESKOWA(13mm)";
                            ltt_kres.AsciiDescription =
                                "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            ltt_kres.PatternLength = 1.95;
                            ltt_kres.NumDashes = 2;
                            ltt_kres.SetDashLengthAt(0, 1.56);
                            ltt_kres.SetDashLengthAt(1, -0.39);


                            ObjectId LTR_id_kres = ltt.Add(ltt_kres);
                            tr.AddNewlyCreatedDBObject(ltt_kres, true);


                        }

                        // When missing, the dash-dot linetype is created here with smaller lengths
                        // than in the side view.
                        if (!ltt.Has(PI_String + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltt_kres_kropk = new LinetypeTableRecord();
                            ltt_kres_kropk.Name = PI_String + "KRESKA_KROPKA(13mm)";
                            ltt_kres_kropk.AsciiDescription =
                                "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // Pattern of 3.12 dash, 0.39 gap, 0.065 dot and 0.39 gap, with
                            // absolute sum 3.965. This equals the side view's 39.65 pattern
                            // divided by ten. Rysuj_profil uses the same values.
                            ltt_kres_kropk.PatternLength = 3.965;
                            ltt_kres_kropk.NumDashes = 4;
                            ltt_kres_kropk.SetDashLengthAt(0, 3.12);
                            ltt_kres_kropk.SetDashLengthAt(1, -0.39); //spacja
                            ltt_kres_kropk.SetDashLengthAt(2, 0.065);
                            ltt_kres_kropk.SetDashLengthAt(3, -0.39); //spacja

                            ObjectId LTR_id_kres_kropk = ltt.Add(ltt_kres_kropk);
                            tr.AddNewlyCreatedDBObject(ltt_kres_kropk, true);


                        }





                        // Only an entity whose ToString text is the full Line class name is used
                        // as the axis.
                        if (acENT_Type == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {




                            Line Crs = acEnt as Line;




                            // The picked axis is restyled with the dash-dot linetype inside the
                            // same transaction.
                            Crs.Linetype = PI_String + "KRESKA_KROPKA(13mm)";
                            Vector3d vecCrs = Crs.EndPoint - Crs.StartPoint;
                            Vector3d vecCrs_Normalized = vecCrs * (1.0 / vecCrs.Length);
                            // Unit perpendicular in the XY plane, turned 90 degrees
                            // counter-clockwise from the axis direction.
                            Vector2d vector_prostopadly = new Vector2d(vecCrs_Normalized.X, vecCrs_Normalized.Y).RotateBy(Math.PI / 2);
                            Point2d punkt_obrotu = new Point2d(Crs.StartPoint.X, Crs.StartPoint.Y) + vector_prostopadly;
                            Vector3d Vector_prostopadly_3D = new Point3d(punkt_obrotu.X, punkt_obrotu.Y, Crs.StartPoint.Z) - Crs.StartPoint;

                            // The upper wall line is offset by half the diameter along the
                            // perpendicular. For a 48.3 diameter the offset is 24.15.
                            Point3d GORNA_linia_start = Crs.StartPoint + Vector_prostopadly_3D * (srednica / 2.0);
                            Point3d GORNA_linia_end = Crs.EndPoint + Vector_prostopadly_3D * (srednica / 2.0);


                            Point3d DOLNA_linia_start = Crs.StartPoint - Vector_prostopadly_3D * (srednica / 2.0);
                            // srednica is a double, so dividing by the integer 2 gives the same
                            // value as dividing by 2.0.
                            Point3d DOLNA_linia_end = Crs.EndPoint - Vector_prostopadly_3D * (srednica / 2);


                            // Wall lines get ACI colour 2 and, with the dedicated-layer box
                            // ticked, layer PI_STAL.
                            using (Line acLine = new Line(GORNA_linia_start, GORNA_linia_end))
                            {

                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";

                                }
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);


                                group.Append(acLine.ObjectId);

                            }



                            using (Line acLine_D = new Line(DOLNA_linia_start, DOLNA_linia_end))
                            {

                                acLine_D.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine_D.Layer = "PI_STAL";

                                }
                                btr.AppendEntity(acLine_D);
                                tr.AddNewlyCreatedDBObject(acLine_D, true);

                                group.Append(acLine_D.ObjectId);

                            }


                            // The inner lines sit one wall thickness inside the outer lines, with
                            // the same swapped variable names as in the side view. Both signs are
                            // drawn, so the pair is symmetric.
                            GORNA_linia_start = Crs.StartPoint - Vector_prostopadly_3D * (srednica / 2.0 - grubosc_scianki);
                            GORNA_linia_end = Crs.EndPoint - Vector_prostopadly_3D * (srednica / 2.0 - grubosc_scianki);

                            DOLNA_linia_start = Crs.StartPoint + Vector_prostopadly_3D * (srednica / 2.0 - grubosc_scianki);
                            DOLNA_linia_end = Crs.EndPoint + Vector_prostopadly_3D * (srednica / 2.0 - grubosc_scianki);


                            // The inner lines use ACI colour 1 and the dashed KRESKOWA linetype.
                            using (Line acLine_srodek = new Line(GORNA_linia_start, GORNA_linia_end))
                            {

                                acLine_srodek.ColorIndex = 1;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine_srodek.Layer = "PI_STAL";

                                }
                                acLine_srodek.Linetype = PI_String + "KRESKOWA(13mm)";
                                btr.AppendEntity(acLine_srodek);
                                tr.AddNewlyCreatedDBObject(acLine_srodek, true);


                                group.Append(acLine_srodek.ObjectId);

                            }




                            using (Line acLine_D_srodek = new Line(DOLNA_linia_start, DOLNA_linia_end))
                            {

                                acLine_D_srodek.ColorIndex = 1;

                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine_D_srodek.Layer = "PI_STAL";

                                }
                                acLine_D_srodek.Linetype = PI_String + "KRESKOWA(13mm)";
                                btr.AppendEntity(acLine_D_srodek);
                                tr.AddNewlyCreatedDBObject(acLine_D_srodek, true);

                                group.Append(acLine_D_srodek.ObjectId);

                            }




                        }
                        else
                        {
                            // The message is shown for each non-Line entity; no lines are added
                            // for it.
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }
                    // The group is registered after it has received its members, then everything
                    // is committed together.
                    tr.AddNewlyCreatedDBObject(group, true);

                    tr.Commit();

                }
                else
                {
                    // Reached for selection statuses other than OK and Cancel; nothing has been
                    // changed.
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }


            }

        }

        /// <summary>
        /// Draws the tube cross-section as an outer and an inner circle, an optional solid hatch
        /// and optional centre lines, all in one group. It then lets the user drag the set into
        /// place and commits only if the drag ends with OK. Nothing is prompted before the drag, so
        /// unlike the axis views this method needs no existing geometry.
        /// </summary>
        private void Rysuj_profil()
        {
            // Any exception is caught below and written to the command line. The transaction's
            // using block then ends it without Commit, discarding the partly built entities.
            try
            {


                if (insunits == 4)  mnoznik = 1;
                if (insunits == 5) mnoznik = 10;
                if (insunits == 6)  mnoznik = 1000;


                // Diameter and wall thickness are converted to drawing units exactly as in the
                // axis views.
                double srednica = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2])/ mnoznik;
                double grubosc_scianki = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3])/ mnoznik;

                Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;


                bool ModelTab;
                bool LayoutTab;

                ModelTab = Czymodel();
                LayoutTab = IsInLayoutPaper();
                Int16 TILEMODE = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));





                // The shape is built around the fixed point (-100000, -100000, 0) and then moved
                // by the drag.
                Point3d CENTER = new Point3d(-100000.0, -100000.0, 0.0);
                // Point3d is a value type, so the reassignments of CENTER below do not change the
                // point already handed to DrawJigger7.
                DrawJigger7 jigger = new DrawJigger7(CENTER);






                // This sets where the drag point lies on the section. With bottom chosen, the
                // centre moves up by the radius, so the unshifted point lies on the bottom of the
                // outer circle. With top it moves down by the radius, and middle leaves the centre
                // on the point. A 48.3 tube in a millimetre drawing shifts by 24.15.
                if (radiobutton_dół.IsChecked == true)
                { CENTER = new Point3d(CENTER.X, CENTER.Y + srednica / 2.0, CENTER.Z); }

                // This shift uses / 2, which gives the same double result as / 2.0.
                if (radiobutton_gora.IsChecked == true)
                { CENTER = new Point3d(CENTER.X, CENTER.Y - srednica / 2, CENTER.Z); }


                // The current UCS of the editor supplies the origin and axes for the alignment
                // matrix below.
                Matrix3d wsp = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d cs = wsp.CoordinateSystem3d;



                // mt maps the world coordinate system onto the current UCS. Geometry built with
                // world-style coordinates around CENTER is afterwards moved into the UCS by
                // TransformBy, which also moves CENTER itself by the UCS origin and rotation.
                Matrix3d mt = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                                                                                cs.Origin, cs.Xaxis, cs.Yaxis, cs.Zaxis);


                Matrix3d rot = Matrix3d.Rotation(Math.PI / 2, cs.Zaxis, CENTER);




                // One transaction holds the group, hatch, circles and axes. It is committed or
                // aborted after the drag, depending on the drag result.
                using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                {
                    // The group goes into the dictionary under "*", which asks for an anonymous
                    // group.
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite); //GRUPOWANIE
                    Group group = new Group(); //GRUPOWANIE
                    gd.SetAt("*", group); //GRUPOWANIE
                    // Here the group is registered with the transaction before any member exists,
                    // unlike in the axis views.
                    tr.AddNewlyCreatedDBObject(group, true);
                    BlockTable acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord acBlkTblRec;
                    // This is the same block record choice as in the axis views, written the other
                    // way round: paper space only when the Model tab is not current and the
                    // layout's paper is active.
                    if (!ModelTab && LayoutTab) { acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord; }
                    else { acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord; }





                    // The hatch is created first and appended immediately. Its boundary loops are
                    // given as ObjectIds, so both circles must also be in the database before
                    // AppendLoop is called.
                    using (Hatch hatch = new Hatch())
                    {
                        acBlkTblRec.AppendEntity(hatch);
                        tr.AddNewlyCreatedDBObject(hatch, true);

                        Circle acCirc = new Circle();
                        acCirc.Center = CENTER;
                        // The outer circle radius is half the diameter, e.g. 24.15 for 48.3.
                        acCirc.Radius = srednica / 2.0;
                        if (checkbox_dedykowana_warstwa.IsChecked == true)
                        {
                            acCirc.Layer = "PI_STAL";

                        }


                        // The circle is moved from its world placement into the current UCS
                        // through mt.
                        acCirc.TransformBy(mt);



                        Circle wew_acCirc = new Circle();
                        wew_acCirc.Center = CENTER;
                        // The inner radius is the outer radius minus the wall, e.g. 24.15 - 3.2 =
                        // 20.95. A positive inner radius requires the wall thickness to stay below
                        // half the diameter.
                        wew_acCirc.Radius = srednica / 2.0 - grubosc_scianki;
                        if (checkbox_dedykowana_warstwa.IsChecked == true)
                        {
                            wew_acCirc.Layer = "PI_STAL";

                        }


                        // The inner circle gets the same UCS transform, so both circles stay
                        // concentric.
                        wew_acCirc.TransformBy(mt);


                        // The inner circle is appended and registered before the outer one. Both
                        // get valid ObjectIds here, which the hatch loops and the group need.
                        acBlkTblRec.AppendEntity(wew_acCirc);
                        tr.AddNewlyCreatedDBObject(wew_acCirc, true);
                        acBlkTblRec.AppendEntity(acCirc);
                        tr.AddNewlyCreatedDBObject(acCirc, true);







                        // A single id collection is reused for both loops: filled with the inner
                        // circle, cleared, then filled with the outer circle.
                        ObjectIdCollection object_id_colecction = new ObjectIdCollection();

                        object_id_colecction.Add(wew_acCirc.ObjectId);



                        // SOLID is the predefined full-fill pattern.
                        hatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                        // Associative is set before any loop is appended, so the hatch keeps links
                        // to both circles.
                        hatch.Associative = true;
                        hatch.AppendLoop(HatchLoopTypes.Polyline, object_id_colecction);
                        // EvaluateHatch recomputes the fill after each loop is added. After the
                        // second call both circles bound the fill region.
                        hatch.EvaluateHatch(true);




                        // Clearing only empties the collection; the loop already appended keeps
                        // its boundary.
                        object_id_colecction.Clear();


                        object_id_colecction.Add(acCirc.ObjectId);
                        // The outer circle is added as the second loop.
                        hatch.AppendLoop(HatchLoopTypes.Polyline, object_id_colecction);
                        hatch.EvaluateHatch(true);
                        if (checkbox_dedykowana_warstwa.IsChecked == true)
                        {
                            // The hatch layer is assigned only with the dedicated-layer box
                            // ticked, after the loops are set.
                            hatch.Layer = "PI_STAL_SZRAF";

                        }

                        // The group receives the hatch and both circles, in that order.
                        group.Append(hatch.ObjectId);
                        group.Append(acCirc.ObjectId);
                        group.Append(wew_acCirc.ObjectId);
                        // With hatching switched off, the hatch is still created and grouped, then
                        // erased within the same transaction. The committed drawing then holds
                        // only the circles and any axes.
                        if (checkbox_kreskuj.IsChecked != true)
                        {
                            hatch.Erase();
                        }

                    }



                    // The centre lines are drawn only when the axes box is ticked, so this is the
                    // only place in the method that may create the dash-dot linetype.
                    if (checkbox_rysujosie.IsChecked == true)
                    {

                        string PI_String = "PI_";


                        LinetypeTable ltt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        // The dash-dot linetype is created only if no linetype of that name exists
                        // yet; an existing definition is reused as is.
                        if (!ltt.Has(PI_String + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltt_kres_kropk = new LinetypeTableRecord();
                            ltt_kres_kropk.Name = PI_String + "KRESKA_KROPKA(13mm)";
                            ltt_kres_kropk.AsciiDescription =
                                "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // The pattern length 3.965 is the absolute sum 3.12 + 0.39 + 0.065 +
                            // 0.39, the same values as in RysujWidokzGory.
                            ltt_kres_kropk.PatternLength = 3.965;
                            ltt_kres_kropk.NumDashes = 4;
                            ltt_kres_kropk.SetDashLengthAt(0, 3.12);
                            ltt_kres_kropk.SetDashLengthAt(1, -0.39); //spacja
                            ltt_kres_kropk.SetDashLengthAt(2, 0.065);
                            ltt_kres_kropk.SetDashLengthAt(3, -0.39); //spacja

                            ObjectId LTR_id_kres_kropk = ltt.Add(ltt_kres_kropk);
                            tr.AddNewlyCreatedDBObject(ltt_kres_kropk, true);


                        }


                        // The horizontal centre line extends 1.2 times the radius on each side of
                        // the centre. For a 48.3 diameter that is 28.98 per side, 57.96 in total,
                        // sticking out 4.83 beyond the outer circle on each side.
                        using (Line acLine = new Line(new Point3d(CENTER.X - 1.2 * srednica / 2.0, CENTER.Y, CENTER.Z),
                                                      new Point3d(CENTER.X + 1.2 * srednica / 2.0, CENTER.Y, CENTER.Z)))
                        {

                            // The line is built in world terms around CENTER and moved by the same
                            // matrix as the circles, so it stays centred on them in the UCS.
                            acLine.TransformBy(mt);
                            acLine.ColorIndex = 1;
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLine.Layer = "PI_STAL_OSIE";

                            }
                            acLine.Linetype = PI_String + "KRESKA_KROPKA(13mm)";
                            acBlkTblRec.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);

                            group.Append(acLine.ObjectId);

                        }







                        // The vertical centre line uses the same 1.2 × radius reach, above and
                        // below the centre.
                        using (Line acLine2 = new Line(new Point3d(CENTER.X, CENTER.Y + 1.2 * srednica / 2.0, CENTER.Z),
                                                       new Point3d(CENTER.X, CENTER.Y - 1.2 * srednica / 2.0, CENTER.Z)))
                        {
                            // It gets the same transform and colour as the horizontal line, and
                            // layer PI_STAL_OSIE when the dedicated-layer box is ticked.
                            acLine2.TransformBy(mt);
                            acLine2.ColorIndex = 1;
                            acLine2.Linetype = PI_String + "KRESKA_KROPKA(13mm)";
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLine2.Layer = "PI_STAL_OSIE";

                            }
                            acBlkTblRec.AppendEntity(acLine2);
                            tr.AddNewlyCreatedDBObject(acLine2, true);

                            group.Append(acLine2.ObjectId);

                        }







                    }



                    // Every member id stored in the group is opened and passed to the jig. With
                    // the axes off the group holds the hatch and the two circles; with them on,
                    // also the two centre lines.
                    foreach (ObjectId id2 in group.GetAllEntityIds())
                    {


                        // Members are opened for write within the still-open transaction, so the
                        // jig works on the same objects that Commit will store.
                        Entity ent = (Entity)tr.GetObject(id2, OpenMode.ForWrite);
                        jigger.AddEntity(ent);
                    }






                    // The interactive drag runs here, and its status decides the fate of the whole
                    // transaction.
                    PromptResult pr = ed.Drag(jigger);

                    // Only OK applies TransformEntities and commits. Any other status aborts,
                    // which removes the circles, hatch, axes and group but not the layers made by
                    // Wstawwarstwy.
                    if (pr.Status == PromptStatus.OK)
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
                // The full exception text goes to the command line of the active document; no
                // dialog is shown.
                ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
                return;
            }

        }


        /// <summary>
        /// Returns the database TileMode flag unchanged. IsInLayoutPaper refines the false case to
        /// tell the layout paper apart from a floating viewport.
        /// </summary>
        public static bool Czymodel()
        {
            //tilemode = 1 - MODEL SPace
            //tilemode = 0 - Paper space


            Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database acDB = acDoc.Database;
            Editor acEd = acDoc.Editor;

            // TileMode true means the Model tab is current, so the drawing methods draw into model
            // space.
            if (acDB.TileMode)
            { return true; }




            return false;
        }

        /// <summary>
        /// Returns true only when a layout tab is current and the editor's active viewport is that
        /// layout's own paper-space viewport. That is the case when the user works on the sheet
        /// rather than inside a floating viewport.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database acDB = acDoc.Database;
            Editor acEd = acDoc.Editor;

            // On the Model tab there is no paper space to work in, so the result is false.
            if (acDB.TileMode)
                return false;

            // A layout whose paper-space viewport id is still null, or with no active viewport in
            // the editor, also counts as not being on paper.
            if (acDB.PaperSpaceVportId == ObjectId.Null)
                return false;

            if (acEd.CurrentViewportObjectId == ObjectId.Null)
                return false;

            // Matching ids mean the sheet itself is active. Any other viewport id is a floating
            // viewport, and drawing then goes into model space.
            if (acEd.CurrentViewportObjectId == acDB.PaperSpaceVportId)
                return true;
            return false;
        }




        /// <summary>
        /// obsługiwany jest load i wypełniane są obszary wyświetlanie dataGrid i wczytanie grafiki z zasobuDLL
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)

        {

            // Fixed address text, compared below with the adapter address reported by
            // GetMacAddress.
            String MAC = "000000000000";

            // Looks up the physical address of the first up Ethernet adapter, or null if there is
            // none.
            System.Net.NetworkInformation.PhysicalAddress adres_mac = UserControl1.GetMacAddress();
            // The free-version notice appears when no up Ethernet adapter exists (null) or when
            // its address text differs from MAC. PhysicalAddress.ToString gives the bytes as
            // hexadecimal digits without separators.
            if (adres_mac == null || adres_mac.ToString() != MAC)
            {
                MessageBox.Show("Informuję, że korzystasz z wersji darmowej.", "PI-INFO");
            }






            #region
            // This is the same assembly folder as in the constructor. The icon file beside the DLL
            // is optional.
            string rd = Path.GetDirectoryName(path); //pobranie scieżki do programu

            string sciezka_ikony = rd + @"\pi_icon32x32.ico"; //wczytuje nazwe pliku z katalogu rd

            // For an absolute file path, RelativeOrAbsolute yields an absolute file Uri, which
            // BitmapFrame.Create can load.
            Uri uri_ikony = new Uri(sciezka_ikony, UriKind.RelativeOrAbsolute);  //konwertuje na typ uri

            // The window icon is set only when the file exists, so a missing icon leaves the
            // default icon without an error.
            if (File.Exists(sciezka_ikony)) Window.GetWindow(this).Icon = BitmapFrame.Create(uri_ikony);



            // The images come from bitmaps embedded in Resource1. WPF Image.Source takes an
            // ImageSource, not a System.Drawing.Bitmap, so each one goes through
            // Konwersja_bitmap_bitmapimage_png.
            System.Drawing.Bitmap BM = Resource1.pi_icon_png;


            // The same BM variable is reused for the second resource after this conversion.
            image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(BM);

            BM = Resource1.rury_ro;



            Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(BM);



            // Restores the checkboxes from the settings written by button_Click, as separate true
            // and false tests.
            if (Settings1.Default.Osie == true) checkbox_rysujosie.IsChecked = true;
            if (Settings1.Default.Osie == false) checkbox_rysujosie.IsChecked = false;
            if (Settings1.Default.Warstwa == true) checkbox_dedykowana_warstwa.IsChecked = true;
            if (Settings1.Default.Warstwa == false) checkbox_dedykowana_warstwa.IsChecked = false;

            // Polozenie values 0, 1 and 2 select the bottom, middle and top buttons. Any other
            // stored number checks none here, and the buttons keep the state given by the XAML.
            if (Settings1.Default.Polozenie == 0) radiobutton_dół.IsChecked = true;
            if (Settings1.Default.Polozenie == 1) radiobutton_srodek.IsChecked = true;
            if (Settings1.Default.Polozenie == 2) radiobutton_gora.IsChecked = true;

            // The hatch and rotation options are restored in the same way.
            if (Settings1.Default.Kreskuj == true) checkbox_kreskuj.IsChecked = true;
            if (Settings1.Default.Kreskuj == false) checkbox_kreskuj.IsChecked = false;
            if (Settings1.Default.Obrot == true) checkbox_obrot.IsChecked = true;
            if (Settings1.Default.Obrot == false) checkbox_obrot.IsChecked = false;


            // Widok 0, 1 and 2 select the cross-section, top view and side view buttons, the
            // mapping written by button_Click.
            if (Settings1.Default.Widok == 0) radiobutton_profil.IsChecked = true;
            if (Settings1.Default.Widok == 1) radiobutton_Widok_góra.IsChecked = true;
            if (Settings1.Default.Widok == 2) radiobutton_Widok_bok.IsChecked = true;






            #endregion



            // The table must exist before it is queried. CREATE TABLE IF NOT EXISTS makes this a
            // no-op on every load after the first.
            Createkolumnifnotexist();

            // This first query serves only to count rows, and the count decides whether the table
            // gets seeded.
            Pobierz_dane_profili();

            




            // dt here holds the whole table as read by Pobierz_dane_profili.
            int ilosc_rekordow = dt.Rows.Count;





            // A table with zero rows, such as one just created, gets the full seed list. A table
            // with at least one row is never seeded again.
            if (ilosc_rekordow == 0)       //jeżeli bazy danych są puste to dopisz rekordy startowe
            {

                Wstaw_dane_profili();

            }



            // The table is queried again so that the grid shows any rows just seeded.
            Wyswietl_dane_w_grid(); //Wyswietl dane w grid
            // Restores the last selection by row position, not by designation. It picks the same
            // profile only while the table keeps the same rows in the same order.
            dataGrid.SelectedIndex = Settings1.Default.Index;

        }


        /// <summary>
        /// Creates the layers PI_STAL, PI_STAL_SZRAF and PI_STAL_OSIE in the active document if
        /// they are missing, in a transaction of its own. Existing layers, including their colours
        /// and other properties, are left as they are.
        /// </summary>
        public void Wstawwarstwy()
        {
            Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;


            // The transaction is started outside the using statement but disposed by it, so an
            // exception before Commit still ends it without saving.
            Transaction T1 = acCurDb.TransactionManager.StartTransaction();



            using (T1)

            {

                // The layer table is opened for read and upgraded to write only when a layer
                // actually has to be added.
                LayerTable acLyrTbl = (LayerTable)T1.GetObject(acCurDb.LayerTableId, OpenMode.ForRead);




                // Each layer is checked and created on its own, so a drawing that has only some of
                // the three layers gets just the missing ones.
                if (acLyrTbl.Has("PI_STAL") == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();

                    acLyrTblRec.Name = "PI_STAL";
                    acLyrTblRec.IsPlottable = true;
                    // PI_STAL gets ACI colour 4, PI_STAL_SZRAF 254 and PI_STAL_OSIE 1. These
                    // colours apply only when a layer is newly created.
                    acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 4);
                    // The first branch can upgrade unconditionally, because the table is still
                    // read-only at that point. The later branches check IsWriteEnabled first,
                    // since an earlier branch may already have upgraded it and a second upgrade of
                    // a write-open object fails.
                    acLyrTbl.UpgradeOpen();
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    T1.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }



                // The hatch layer is checked the same way; Rysuj_profil uses it for the solid
                // fill.
                if (acLyrTbl.Has("PI_STAL_SZRAF") == false)
                {


                    LayerTableRecord acLyrTblRec = new LayerTableRecord();

                    acLyrTblRec.Name = "PI_STAL_SZRAF";
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 254);
                    // The table may already be write-enabled if PI_STAL was just created, hence
                    // this guard.
                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    T1.AddNewlyCreatedDBObject(acLyrTblRec, true);

                }



                // The axis layer is used by the centre lines of the cross-section.
                if (acLyrTbl.Has("PI_STAL_OSIE") == false)
                {


                    LayerTableRecord acLyrTblRec = new LayerTableRecord();

                    acLyrTblRec.Name = "PI_STAL_OSIE";
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 1);
                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    T1.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }





                // Commit stores any new layers at once, before the drawing method that follows in
                // button_Click opens its own transaction.
                T1.Commit();


            }


        }

        /// <summary>
        /// Reads the whole Rury_okragle table into a new DataTable and binds its default view to
        /// the grid. The columns appear in the table order Oznaczenie, Masa, b, t, A, and the
        /// drawing methods read them by position.
        /// </summary>
        public void Wyswietl_dane_w_grid()
        {
            db_con.Open();

            SQLiteCommand cmd;
            // The command is created on the shared connection opened just above.
            cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Rury_okragle";
            cmd.ExecuteNonQuery();


            dt = new System.Data.DataTable();
            // The adapter runs the command's SELECT to fill dt. The connection is already open, so
            // Fill leaves it open, and it is closed explicitly below.
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);

            // Binding DefaultView links the grid to this dt instance. Each call replaces dt and
            // rebinds, so the grid always shows the latest query.
            dataGrid.ItemsSource = dt.DefaultView;



            // Closing after the fill is enough: the DataTable keeps all rows in memory, and the
            // grid needs no open connection.
            db_con.Close();

        }

        /// <summary>
        /// Seeds the empty table with 430 tube rows in ascending order of diameter and wall
        /// thickness. Each row is (Oznaczenie, Masa, b, t, A), and b and t are what the drawing
        /// methods read as diameter and wall thickness. UserControl_Loaded calls it only when the
        /// table has no rows.
        /// </summary>
        public void Wstaw_dane_profili()
        {
            // The connection stays open for all the inserts and is closed once at the end.
            db_con.Open();

            SQLiteCommand cmd;
            cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;



            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 13.5x2.0','0.57','13.5','2.0','0')";
            // Each INSERT runs as its own statement in autocommit mode. If one fails part-way, the
            // rows already inserted stay, the table is no longer empty, and the next load does not
            // seed it again.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 13.5x2.3','0.64','13.5','2.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 13.5x2.6','0.70','13.5','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 13.5x2.9','0.76','13.5','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 13.5x3.2','0.81','13.5','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 13.5x3.6','0.88','13.5','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 16x2.0','0.69','16','2.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 16x2.3','0.78','16','2.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 16x2.6','0.86','16','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 16x2.9','0.94','16','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 16x3.2','1.01','16','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 16x3.6','1.10','16','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 17.2x2.0','0.75','17.2','2.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 17.2x2.3','0.85','17.2','2.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 17.2x2.6','0.94','17.2','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 17.2x2.9','1.02','17.2','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 17.2x3.2','1.11','17.2','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 17.2x3.6','1.21','17.2','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 17.2x4.0','1.30','17.2','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 17.2x4.5','1.41','17.2','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 17.2x5.0','1.51','17.2','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x2.0','0.89','20','2.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x2.3','1.01','20','2.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x2.6','1.12','20','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x2.9','1.22','20','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x3.2','1.33','20','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x3.6','1.46','20','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x4.0','1.58','20','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x4.5','1.72','20','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x5.0','1.85','20','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x5.6','1.99','20','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 20x6.3','2.13','20','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 21.3x2.0','0.95','21.3','2.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 21.3x2.3','1.08','21.3','2.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 21.3x2.6','1.20','21.3','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 21.3x2.9','1.32','21.3','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 21.3x3.2','1.43','21.3','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 21.3x3.6','1.57','21.3','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 21.3x4.0','1.71','21.3','4.0','0')";
            cmd.ExecuteNonQuery();
            // Only the 25 series up to 4.0 wall and the 30 series up to 4.5 wall store a non-zero
            // last value (A). Every other row stores '0' there.
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 25x2.3','1.29','25','2.3','1.64')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 25x2.6','1.44','25','2.6','1.83')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 25x2.9','1.58','25','2.9','2.01')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 25x3.2','1.72','25','3.2','2.19')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 25x3.6','1.90','25','3.6','2.42')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 25x4.0','2.07','25','4.0','2.64')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 25x4.5','2.28','25','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 25x5.0','2.47','25','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 26.9x2.3','1.29','26.9','2.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 26.9x2.6','1.44','26.9','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 26.9x2.9','1.58','26.9','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 26.9x3.2','1.72','26.9','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 26.9x3.6','1.90','26.9','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 26.9x4.0','2.07','26.9','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 26.9x4.5','2.28','26.9','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 26.9x5.0','2.47','26.9','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 30x2.6','1.76','30','2.6','2.24')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 30x2.9','1.94','30','2.9','2.47')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 30x3.2','2.12','30','3.2','2.69')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 30x3.6','2.35','30','3.6','2.99')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 30x4.0','2.57','30','4.0','3.27')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 30x4.5','2.83','30','4.5','3.60')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 30x5.0','3.09','30','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 30x5.6','3.37','30','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 30x6.3','3.69','30','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x2.6','1.87','31.8','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x2.9','2.07','31.8','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x3.2','2.26','31.8','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x3.6','2.51','31.8','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x4.0','2.75','31.8','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x4.5','3.03','31.8','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x5.0','3.31','31.8','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x5.6','3.62','31.8','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x6.3','3.97','31.8','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 31.8x7.1','4.33','31.8','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x2.6','2.00','33.7','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x2.9','2.21','33.7','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x3.2','2.41','33.7','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x3.6','2.68','33.7','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x4.0','2.93','33.7','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x4.5','3.24','33.7','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x5.0','3.54','33.7','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x5.6','3.89','33.7','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x6.3','4.26','33.7','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 33.7x7.1','4.66','33.7','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x2.6','2.27','38','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x2.9','2.51','38','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x3.2','2.75','38','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x3.6','3.06','38','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x4.0','3.36','38','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x4.5','3.72','38','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x5.0','4.07','38','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x5.6','4.48','38','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x6.3','4.93','38','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 38x7.1','5.42','38','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x2.6','2.56','42.4','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x2.9','2.83','42.4','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x3.2','3.10','42.4','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x3.6','3.45','42.4','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x4.0','3.79','42.4','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x4.5','4.21','42.4','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x5.0','4.62','42.4','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x5.6','5.09','42.4','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x6.3','5.62','42.4','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x7.1','6.19','42.4','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 42.4x8.0','6.80','42.4','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x2.6','2.69','44.5','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x2.9','2.98','44.5','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x3.2','3.26','44.5','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x3.6','3.64','44.5','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x4.0','4.00','44.5','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x4.5','4.44','44.5','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x5.0','4.88','44.5','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x5.6','5.38','44.5','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x6.3','5.99','44.5','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x7.1','6.56','44.5','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x8.0','7.21','44.5','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 44.5x8.8','7.76','44.5','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x2.6','2.93','48.3','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x2.9','3.25','48.3','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x3.2','3.56','48.3','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x3.6','3.97','48.3','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x4.0','4.38','48.3','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x4.5','4.87','48.3','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x5.0','5.35','48.3','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x5.6','5.90','48.3','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x6.3','6.52','48.3','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x7.1','7.22','48.3','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x8.0','7.96','48.3','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 48.3x8.8','8.58','48.3','8.8','0')";
            cmd.ExecuteNonQuery();
            // From this series on, some designations keep the short form, e.g. 51, while column b
            // stores 51.0. The drawing uses b, and both forms are the same number.
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x2.6','3.11','51.0','2.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x2.9','3.44','51.0','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x3.2','3.78','51.0','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x3.6','4.21','51.0','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x4.0','4.64','51.0','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x4.5','5.17','51.0','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x5.0','5.68','51.0','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x5.6','6.28','51.0','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x6.3','6.95','51.0','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x7.1','7.70','51.0','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x8.0','8.49','51.0','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 51x8.8','9.17','51.0','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x2.9','3.87','57.0','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x3.2','4.25','57.0','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x3.6','4.75','57.0','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x4.0','5.23','57.0','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x4.5','5.83','57.0','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x5.0','6.42','57.0','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x5.6','7.11','57.0','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x6.3','7.89','57.0','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x7.1','8.75','57.0','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x8.0','9.68','57.0','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x8.8','10.47','57.0','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 57x10.0','11.60','57.0','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x2.9','4.11','60.3','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x3.2','4.51','60.3','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x3.6','5.04','60.3','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x4.0','5.56','60.3','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x4.5','6.20','60.3','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x5.0','6.83','60.3','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x5.6','7.56','60.3','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x6.3','8.40','60.3','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x7.1','9.33','60.3','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x8.0','10.33','60.3','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x8.8','11.19','60.3','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 60.3x10.0','12.42','60.3','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x2.9','4.34','63.5','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x3.2','4.76','63.5','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x3.6','5.32','63.5','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x4.0','5.88','63.5','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x4.5','6.56','63.5','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x5.0','7.22','63.5','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x5.6','8.01','63.5','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x6.3','8.90','63.5','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x7.1','9.89','63.5','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x8.0','10.96','63.5','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x8.8','11.89','63.5','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 63.5x10.0','13.21','63.5','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x2.9','4.80','70','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x3.2','5.28','70','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x3.6','5.90','70','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x4.0','6.52','70','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x4.5','7.28','70','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x5.0','8.02','70','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x5.6','8.90','70','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x6.3','9.91','70','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x7.1','11.03','70','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x8.0','12.25','70','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x8.8','13.30','70','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x10.0','14.81','70','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x11.0','16.02','70','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x12.5','17.75','70','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 70x14.2','19.56','70','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x2.9','5.24','76.1','2.9','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x3.2','5.76','76.1','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x3.6','6.44','76.1','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x4.0','7.12','76.1','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x4.5','7.96','76.1','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x5.0','8.78','76.1','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x5.6','9.75','76.1','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x6.3','10.86','76.1','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x7.1','12.10','76.1','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x8.0','13.45','76.1','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x8.8','14.62','76.1','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x10.0','16.32','76.1','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x11.0','17.68','76.1','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x12.5','19.63','76.1','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x14.2','21.70','76.1','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 76.1x16.0','23.74','76.1','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x3.2','6.27','82.5','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x3.6','7.01','82.5','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x4.0','7.75','82.5','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x4.5','8.67','82.5','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x5.0','9.57','82.5','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x5.6','10.63','82.5','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x6.3','11.85','82.5','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x7.1','13.22','82.5','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x8.0','14.72','82.5','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x8.8','16.01','82.5','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x10.0','17.90','82.5','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x11.0','19.42','82.5','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x12.5','21.60','82.5','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x14.2','23.95','82.5','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 82.5x16.0','26.27','82.5','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x3.2','6.77','88.9','3.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x3.6','7.58','88.9','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x4.0','8.39','88.9','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x4.5','9.38','88.9','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x5.0','10.36','88.9','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x5.6','11.52','88.9','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x6.3','12.35','88.9','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x7.1','14.24','88.9','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x8.0','15.98','88.9','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x8.8','17.40','88.9','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x10.0','19.48','88.9','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x11.0','21.16','88.9','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x12.5','23.58','88.9','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x14.2','26.19','88.9','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 88.9x16.0','28.80','88.9','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x3.6','8.71','101.6','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x4.0','9.64','101.6','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x4.5','10.79','101.6','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x5.0','11.93','101.6','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x5.6','13.27','101.6','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x6.3','14.82','101.6','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x7.1','16.57','101.6','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x8.0','18.49','101.6','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x8.8','20.16','101.6','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x10.0','22.62','101.6','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x11.0','24.61','101.6','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x12.5','27.50','101.6','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x14.2','30.64','101.6','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 101.6x16.0','33.82','101.6','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x3.6','9.28','108','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x4.0','10.27','108','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x4.5','11.50','108','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x5.0','12.72','108','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x5.6','14.16','108','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x6.3','15.82','108','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x7.1','17.69','108','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x8.0','19.75','108','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x8.8','21.55','108','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x10.0','24.20','108','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x11.0','26.35','108','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x12.5','29.48','108','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x14.2','32.89','108','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 108x16.0','36.35','108','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x3.6','9.84','114.3','3.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x4.0','10.89','114.3','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x4.5','12.20','114.3','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x5.0','13.49','114.3','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x5.6','15.03','114.3','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x6.3','16.80','114.3','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x7.1','18.79','114.3','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x8.0','21.00','114.3','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x8.8','22.92','114.3','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x10.0','25.75','114.3','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x11.0','28.06','114.3','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x12.5','31.42','114.3','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x14.2','35.10','114.3','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x16.0','38.83','114.3','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 114.3x17.5','41.83','114.3','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x4.0','12.15','127','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x4.5','13.61','127','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x5.0','15.06','127','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x5.6','16.79','127','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x6.3','18.78','127','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x7.1','21.02','127','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x8.0','23.51','127','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x8.8','25.68','127','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x10.0','28.69','127','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x11.0','31.51','127','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x12.5','35.34','127','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x14.2','39.55','127','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x16.0','43.85','127','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 127x17.5','47.31','127','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x4.0','12.74','133','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x4.5','14.28','133','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x5.0','15.80','133','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x5.6','17.62','133','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x6.3','19.71','133','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x7.1','22.07','133','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x8.0','24.69','133','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x8.8','26.99','133','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x10.0','30.37','133','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x11.0','33.14','133','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x12.5','37.19','133','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x14.2','41.65','133','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x16.0','46.22','133','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 133x17.5','49.91','133','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x4.0','13.40','139.7','4.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x4.5','15.02','139.7','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x5.0','16.63','139.7','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x5.6','18.54','139.7','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x6.3','20.75','139.7','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x7.1','23.25','139.7','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x8.0','26.01','139.7','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x8.8','28.44','139.7','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x10.0','32.02','139.7','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x11.0','34.96','139.7','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x12.5','39.26','139.7','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x14.2','44.00','139.7','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x16.0','48.87','139.7','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 139.7x17.5','52.80','139.7','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x4.5','17.17','159','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x5.0','19.01','159','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x5.6','21.21','159','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x6.3','23.75','159','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x7.1','26.63','159','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x8.0','29.83','159','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x8.8','32.64','159','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x10.0','36.79','159','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x11.0','40.20','159','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x12.5','45.22','159','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x14.2','50.77','159','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x16.0','56.49','159','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 159x17.5','61.14','159','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x4.5','18.20','168.3','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x5.0','20.16','168.3','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x5.6','22.50','168.3','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x6.3','25.20','168.3','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x7.1','28.26','168.3','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x8.0','31.66','168.3','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x8.8','34.66','168.3','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x10.0','39.09','168.3','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x11.0','42.72','168.3','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x12.5','48.09','168.3','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x14.2','54.03','168.3','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x16.0','60.17','168.3','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 168.3x17.5','65.16','168.3','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x4.5','19.26','177.8','4.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x5.0','21.33','177.8','5.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x5.6','23.81','177.8','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x6.3','26.68','177.8','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x7.1','29.93','177.8','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x8.0','33.54','177.8','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x8.8','36.72','177.8','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x10.0','41.43','177.8','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x11.0','45.30','177.8','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x12.5','51.02','177.8','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x14.2','57.36','177.8','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x16.0','63.92','177.8','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 177.8x17.5','69.27','177.8','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x5.6','26.01','193.7','5.6','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x6.3','29.15','193.7','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x7.1','32.71','193.7','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x8.0','36.68','193.7','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x8.8','40.18','193.7','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x10.0','45.36','193.7','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x11.0','49.62','193.7','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x12.5','55.93','193.7','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x14.2','62.94','193.7','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x16.0','70.20','193.7','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 193.7x17.5','76.14','193.7','17.5','0')";
            cmd.ExecuteNonQuery();
            // The value 219.10 in b is stored as the same REAL as 219.1.
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x6.3','33.50','219.10','6.3','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x7.1','37.17','219.10','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x8.0','41.70','219.10','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x8.8','45.69','219.10','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x10.0','51.63','219.10','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x11.0','56.52','219.10','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x12.5','63.77','219.10','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x14.2','71.84','219.10','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x16.0','80.24','219.10','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 219.10x17.5','87.11','219.10','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 244.5x7.1','41.62','244.5','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 244.5x8.0','46.72','244.5','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 244.5x8.8','51.21','244.5','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 244.5x10.0','57.90','244.5','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 244.5x11.0','63.42','244.5','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 244.5x12.5','71.60','244.5','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 244.5x14.2','80.75','244.5','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 244.5x16.0','90.27','244.5','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 244.5x17.5','98.09','244.5','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 273x7.1','46.61','273','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 273x8.0','52.35','273','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 273x8.8','57.41','273','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 273x10.0','64.94','273','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 273x11.0','71.16','273','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 273x12.5','80.40','273','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 273x14.2','90.74','273','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 273x16.0','101.53','273','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 273x17.5','110.40','273','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 323.9x7.1','55.54','323.9','7.1','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 323.9x8.0','62.40','323.9','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 323.9x8.8','68.47','323.9','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 323.9x10.0','77.51','323.9','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 323.9x11.0','84.99','323.9','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 323.9x12.5','96.11','323.9','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 323.9x14.2','108.69','323.9','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 323.9x16.0','121.64','323.9','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 323.9x17.5','132.40','323.9','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 355.6x8.0','68.66','355.6','8.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 355.6x8.8','75.35','355.6','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 355.6x10.0','85.33','355.6','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 355.6x11.0','93.60','355.6','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 355.6x12.5','105.90','355.6','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 355.6x14.2','119.70','355.6','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 355.6x16.0','134.16','355.6','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 355.6x17.5','146.09','355.6','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 406.4x8.8','86.39','406.4','8.8','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 406.4x10.0','97.88','406.4','10.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 406.4x11.0','107.39','406.4','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 406.4x12.5','121.57','406.4','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 406.4x14.2','137.51','406.4','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 406.4x16.0','154.23','406.4','16.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 406.4x17.5','168.04','406.4','17.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 508x11.0','134.99','508','11.0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 508x12.5','152.93','508','12.5','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 508x14.2','173.13','508','14.2','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 508x16.0','194.37','508','16.0','0')";
            cmd.ExecuteNonQuery();
            // The last row is the largest size, a 508 diameter with a 17.5 wall.
            cmd.CommandText = "INSERT INTO Rury_okragle VALUES ('RO 508x17.5','211.94','508','17.5','0')";
            cmd.ExecuteNonQuery();

            // The connection is closed only after the last insert. An exception before this line
            // leaves it open.
            db_con.Close();

        }



        /// <summary>
        /// Loads the whole table into dt without touching the grid. UserControl_Loaded uses the
        /// result only for dt.Rows.Count.
        /// </summary>
        public void Pobierz_dane_profili()
        {
            db_con.Open();

            SQLiteCommand cmd;
            cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Rury_okragle";
            cmd.ExecuteNonQuery();


            dt = new System.Data.DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            // Fill runs the SELECT into a new DataTable, replacing whatever dt held before.
            da.Fill(dt);

            // Closed again so that the next database method can open the shared connection.
            db_con.Close();



        }



        /// <summary>
        /// Creates the Rury_okragle table with five columns if it is absent. An existing table is
        /// left untouched, even if its columns differ from this definition.
        /// </summary>
        public void Createkolumnifnotexist()
        {

            db_con.Open();


            SQLiteCommand cmd;
            cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // The column order set here (designation, Masa, b, t, A) is what the drawing methods
            // rely on when they read indices 2 and 3 of a grid row.
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS Rury_okragle ([Oznaczenie]  Varchar(50), [Masa] Double, [b] DOUBLE, [t] DOUBLE, [A] DOUBLE)";
            cmd.ExecuteNonQuery();





            // This is the only schema step; no indexes or keys are created, so duplicate rows are
            // accepted.
            db_con.Close();




        }

      

        /// <summary>
        /// Converts a System.Drawing bitmap into a WPF BitmapImage by encoding it to PNG in memory
        /// and decoding it again.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {


            // The stream is handed to the BitmapImage; it is never disposed here.
            MemoryStream stream = new MemoryStream();

            // PNG encoding keeps transparency, which the WPF decoder then reads back.
            bm.Save(stream, ImageFormat.Png);
            // Rewinding is required, because after Save the position is at the end of the data and
            // the decoder would read nothing.
            stream.Position = 0;


            System.Windows.Media.Imaging.BitmapImage result = new System.Windows.Media.Imaging.BitmapImage();
            result.BeginInit();
            result.StreamSource = stream;
            // OnLoad decodes the whole image during EndInit, so the stream is not read again after
            // this method returns.
            result.CacheOption = BitmapCacheOption.OnLoad;
            result.EndInit();

            // The returned image is fully decoded and is assigned directly to Image.Source in
            // UserControl_Loaded.
            return result;




        }


        /// <summary>
        /// Click handler of the second button, which only opens an external address.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Process.Start hands the fixed address string to the shell, which opens it with the
            // default handler.
            System.Diagnostics.Process.Start("www.narzedzia.example");
        }
        /// <summary>
        /// Returns the physical address of the first network interface reported as Ethernet and up,
        /// in the order GetAllNetworkInterfaces lists them.
        /// </summary>
        public static System.Net.NetworkInformation.PhysicalAddress GetMacAddress()

        {
            // The scan stops at the first match, so on machines with several Ethernet adapters the
            // result depends on the order in which the system reports them.
            foreach (var nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())

            {
                // Wireless, loopback and tunnel interfaces have other NetworkInterfaceType values,
                // and interfaces that are down are skipped as well.
                if (nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet &&

                    nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)

                {
                    return nic.GetPhysicalAddress();
                }
            }
            // Null means no up Ethernet interface was found, e.g. on a machine connected only over
            // Wi-Fi; UserControl_Loaded then shows the notice.
            return null;
        }
    }
}
