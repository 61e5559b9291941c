/*
 * Shows a WPF panel inside ZwCAD that lists hollow rectangular sections with rounded corners from
 * a local SQLite table, and draws the chosen one into the active drawing. When the panel loads, it
 * makes sure the Rury_RP table exists, fills it when empty, binds it to the grid and restores the
 * last choices from Settings1. The draw button creates the PI_ layers, closes the window and runs
 * one of three routines: a cross-section placed by a drag jig, or a top or side view drawn as
 * parallel lines around a picked axis line. Each routine reads dimensions by column position from
 * the grid's selected row and divides them by a unit divisor. Each one builds its entities and one
 * group in a single transaction.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Colors;
using System.Reflection;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Net.NetworkInformation;
using baza_zbrojenia;



namespace profile_RP
{
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        //data grid
        private SQLiteConnection db_con;
        /// <summary>
        /// Holds the result of "select * from Rury_RP". Pobierz_dane_profili fills it so
        /// UserControl_Loaded can test the row count, and Wyswietl_dane_w_grid then replaces it
        /// with a fresh table whose DefaultView becomes the grid's ItemsSource.
        /// </summary>
        System.Data.DataTable dt;
        /// <summary>
        /// CodeBase is a file URI. LocalPath decodes its escaping, and this path is the base for
        /// the database folder "Bazy".
        /// </summary>
        string path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath; // ścieżka do pliku
        // koniec z datagrid

        int insunits = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));
        /// <summary>
        /// Divisor applied to every dimension read from the grid. The drawing routines set it from
        /// insunits, which is read once when the control is built, so later INSUNITS changes in the
        /// drawing are not seen. Example: INSUNITS 5 gives 10, so a height of 50 becomes 5.0
        /// drawing units. For any INSUNITS other than 4, 5 or 6 it stays at its initial 1, and
        /// table values are used unchanged.
        /// </summary>
        int mnoznik = 1;


        /// <summary>
        /// Builds the XAML controls, makes the grid read-only and prepares the shared SQLite
        /// connection without opening it. Every database method below opens and closes this one
        /// connection itself.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();

            //data grid
            dataGrid.CanUserAddRows = false;
            dataGrid.CanUserDeleteRows = false;
            dataGrid.IsReadOnly = true;
            // GetDirectoryName drops the assembly file name, so path3 becomes <assembly
            // folder>\Bazy\profile.wgb.
            string path2 = Path.GetDirectoryName(path);
            string path3 = path2 + "\\Bazy\\profile.wgb";
            db_con = new SQLiteConnection("Data Source = " + path3 + "; Version = 3");
            // koniec z datagrid
        }

        /// <summary>
        /// Runs the draw action. It ensures the PI_ layers exist, calls the routine for whichever
        /// view radio button is checked, and then writes the panel choices into Settings1.Default,
        /// where UserControl_Loaded reads them back.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {

            // Every drawing method reads the grid's selected row, so a row must be
            // chosen.
            if (dataGrid.SelectedIndex == -1)
            {
                // Without a selected row SelectedItem is null, and the cast and index in every
                // drawing routine would fail, so nothing else runs.
                MessageBox.Show("Wybierz rekord z tabeli powyżej", "Przybornik-Info");
            }
            else
            {
                // Layers are created before any drawing because the routines assign PI_STAL,
                // PI_STAL_SZRAF and PI_STAL_OSIE by name when the dedicated-layer box is checked,
                // and those names must already be in the layer table. This runs in its own
                // committed transaction, so the layers stay even if the drawing is later
                // cancelled.
                Wstawwarstwy();

                // The three view checks are independent ifs. If no view button is checked, nothing
                // is drawn, but the layers were still created and the settings below are still
                // recorded.
                if (radiobutton_profil.IsChecked == true)
                {
                    // The hosting window is closed before the routine starts, so the selection
                    // prompt or drag that follows runs with the panel gone. The control object
                    // itself stays usable, which is why the settings block below can still read
                    // its checkboxes afterwards.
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

                //zapamiętujemy ustawienia
                Settings1.Default.Index = dataGrid.SelectedIndex;
                // Each tri-state checkbox is tested for true and for false separately, so an
                // indeterminate (null) checkbox leaves its stored value unchanged. The Index
                // written just above lets the same grid row be selected on the next load.
                if (checkbox_rysujosie.IsChecked == true) Settings1.Default.Osie = true;
                if (checkbox_rysujosie.IsChecked == false) Settings1.Default.Osie = false;
                if (checkbox_dedykowana_warstwa.IsChecked == true) Settings1.Default.Warstwa = true;
                if (checkbox_dedykowana_warstwa.IsChecked == false) Settings1.Default.Warstwa = false;
                // Polozenie 0, 1 and 2 record bottom, centre and top placement. Rysuj_profil reads
                // the radio buttons directly, and this value only restores them on load.
                if (radiobutton_dół.IsChecked == true) Settings1.Default.Polozenie = 0;
                if (radiobutton_srodek.IsChecked == true) Settings1.Default.Polozenie = 1;
                if (radiobutton_gora.IsChecked == true) Settings1.Default.Polozenie = 2;
                if (checkbox_kreskuj.IsChecked == true) Settings1.Default.Kreskuj = true;
                if (checkbox_kreskuj.IsChecked == false) Settings1.Default.Kreskuj = false;
                if (checkbox_obrot.IsChecked == true) Settings1.Default.Obrot = true;
                if (checkbox_obrot.IsChecked == false) Settings1.Default.Obrot = false;
                // Widok 0, 1 and 2 record profile, top view and side view. If no button is
                // checked, the previous value is kept.
                if (radiobutton_profil.IsChecked == true) Settings1.Default.Widok = 0;
                if (radiobutton_Widok_góra.IsChecked == true) Settings1.Default.Widok = 1;
                if (radiobutton_Widok_bok.IsChecked == true) Settings1.Default.Widok = 2;
            }

        }


        /// <summary>
        /// Draws a side view along a line the user picks. The picked line becomes dash-dot, two
        /// solid lines are drawn hh/2 either side of it and two dashed lines one wall thickness
        /// inside them, and all new lines go into a new group. Cancelling the pick returns before
        /// any transaction. Any other non-OK status shows a message and writes nothing.
        /// </summary>
        private void RysujWidokzBoku()
        {
            // system metryczny

            if (insunits == 4) mnoznik = 1;
            // The divisor is set per call from the INSUNITS value read at construction: 4 keeps
            // table values, 5 divides by 10 and 6 by 1000. Example: t = 2.5 with INSUNITS 6 gives
            // 0.0025.
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;

            // wczytanie danych

            double hh = ((Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2])) / mnoznik);     // widoczna wysokość h
            double ss = ((Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4])) / mnoznik);     // grubość ścianki

            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            PromptSelectionOptions options = new PromptSelectionOptions();
            PromptSelectionResult prompt = doc.Editor.SelectImplied();
            bool isModel = Czymodel();
            bool isLayout = IsInLayoutPaper();
            int isTILEMODE = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            options.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            // SingleOnly ends the selection after one pick, so the set normally holds one object.
            // Every object in it is still processed by the loop below.
            options.SingleOnly = true;
            prompt = doc.Editor.GetSelection(options);

            // Cancel leaves before the transaction starts, so the drawing is untouched.
            if (prompt.Status == PromptStatus.Cancel) return;

            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {

                if (prompt.Status == PromptStatus.OK)
                {
                    // Tworzenie grupy, w ktorej zostaną umieszczone obiekty

                    DBDictionary doct = tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite) as DBDictionary;
                    // The new group collects every line drawn below. It is stored in the group
                    // dictionary now, but it is handed to the transaction only after the loop,
                    // just before Commit.
                    Group gr = new Group();
                    doct.SetAt("*", gr);

                    // "zgadywanie" czy rysować w przestrzeni modelu czy layoutu

                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // Drawing goes to paper space only when a layout tab is current and the editor
                    // is in the layout's own paper space viewport (isModel false, isLayout true).
                    // Inside a floating viewport IsInLayoutPaper is false, so model space is used.
                    // Rysuj_profil writes the same test as isModel == false && isLayout == true.
                    if (isModel | !isLayout)
                    { btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord; }
                    else { btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord; }

                    SelectionSet sset = prompt.Value;

                    foreach (ObjectId id in sset.GetObjectIds())
                    {
                        // Opened for write because a selected Line has its linetype changed below.
                        Entity ent = tr.GetObject(id, OpenMode.ForWrite) as Entity;
                        // The type check is a string compare: only entities whose string form
                        // equals the full Line type name are drawn around, and everything else
                        // gets the message at the end of the loop.
                        string a = ent.ToString();
                        string prefix = "PI_";

                        // sprawdza czy istnieje styl kreskowany, JEŚLI NIE TO TWORZY

                        LinetypeTable acLineTypTbl;
                        // The linetype table is opened for write on each pass. Each PI_ linetype
                        // is added only when its name is missing, so later runs reuse whatever
                        // definition is already stored in the drawing.
                        acLineTypTbl = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                        // KRESKOWA is a 1.56 dash followed by a 0.39 gap (a negative length means
                        // a gap), and PatternLength 1.95 is their sum.
                        if (!(acLineTypTbl.Has(prefix + "KRESKOWA(13mm)")))
                        {
                            LinetypeTableRecord acLineTypTblRec = new LinetypeTableRecord();
                            acLineTypTblRec.Name = prefix + "KRESKOWA(13mm)";

                            acLineTypTblRec.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            acLineTypTblRec.PatternLength = 1.95;
                            acLineTypTblRec.NumDashes = 2;
                            acLineTypTblRec.SetDashLengthAt(0, 1.56);
                            acLineTypTblRec.SetDashLengthAt(1, -0.39);

                            // Dodac typ kreski do tablicy typow kresek i do transakcji
                            ObjectId acLinTypId = acLineTypTbl.Add(acLineTypTblRec);
                            // Add puts the record in the table, and AddNewlyCreatedDBObject hands
                            // it to the transaction, so it is written only if the transaction
                            // commits.
                            tr.AddNewlyCreatedDBObject(acLineTypTblRec, true);
                        }


                        // TWORZENIE STYLU KRESOWO-KROPKOWEGO W DB
                        if (!(acLineTypTbl.Has(prefix + "KRESKA_KROPKA(13mm)")))
                        {
                            LinetypeTableRecord acLineTypTblRec = new LinetypeTableRecord();
                            acLineTypTblRec.Name = prefix + "KRESKA_KROPKA(13mm)";

                            acLineTypTblRec.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // This dash-dot is a 31.2 dash, 3.9 gap, 0.65 dot and 3.9 gap, with
                            // PatternLength 39.65 as their sum. Because the record is created only
                            // when absent, whichever routine first adds PI_KRESKA_KROPKA(13mm) to
                            // a drawing fixes its pattern. RysujWidokzGory and Rysuj_profil define
                            // the same name with lengths one tenth of these.
                            acLineTypTblRec.PatternLength = 31.2 + 0.65 + 2 * 3.9;
                            acLineTypTblRec.NumDashes = 4;
                            acLineTypTblRec.SetDashLengthAt(0, 31.2);
                            acLineTypTblRec.SetDashLengthAt(1, -3.9);
                            acLineTypTblRec.SetDashLengthAt(2, +0.65);
                            acLineTypTblRec.SetDashLengthAt(3, -3.9);

                            // Dodac typ kreski do tablicy typow kresek i do transakcji
                            ObjectId acLinTypId = acLineTypTbl.Add(acLineTypTblRec);
                            tr.AddNewlyCreatedDBObject(acLineTypTblRec, true);
                        }


                        // wlasciwe rysowanie
                        if (a == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            // acLine is the selected axis itself. Assigning a linetype by name
                            // needs the record ensured above to exist in the table.
                            Line acLine = ent as Line;
                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            Vector3d vec_main = acLine.EndPoint - acLine.StartPoint;
                            // vec_normal2 is the axis direction turned 90° counter-clockwise in
                            // the XY plane, with zero Z, because normalpoint takes StartPoint's Z.
                            // Example: an axis from (0,0,0) to (100,0,0) has direction (1,0,0) and
                            // normal (0,1,0), so with hh = 50 the first solid line runs from
                            // (0,25,0) to (100,25,0).
                            Vector3d vec_main_norm = vec_main * 1 / vec_main.Length;
                            Vector2d vec_normal = new Vector2d(vec_main_norm.X, vec_main_norm.Y).RotateBy(Math.PI / 2);
                            Point2d normalpoint = new Point2d(acLine.StartPoint.X, acLine.StartPoint.Y) + vec_normal;
                            Vector3d vec_normal2 = new Point3d(normalpoint.X, normalpoint.Y, acLine.StartPoint.Z) - acLine.StartPoint;

                            Point3d p1, p2, p3, p4;

                            // Side view: the solid edges lie at ±hh/2 from the axis and the dashed
                            // lines at ±(hh/2 - ss). Example: h=50, t=2.5 gives ±25 and ±22.5.
                            p1 = acLine.StartPoint + vec_normal2 * hh / 2;
                            p2 = acLine.EndPoint + vec_normal2 * hh / 2;
                            p3 = acLine.StartPoint - vec_normal2 * hh / 2;
                            p4 = acLine.EndPoint - vec_normal2 * hh / 2;

                            // Each line is appended to the chosen space and handed to the
                            // transaction before it joins the group, because Group.Append needs
                            // the ObjectId that AppendEntity assigns.
                            using (Line ln = new Line(p1, p2))
                            {
                                // The explicit colour index (2 for solid edges, 1 for dashed
                                // lines) overrides the layer colour, including the ACI 4 of
                                // PI_STAL, whether or not the dedicated layer is used.
                                ln.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true) ln.Layer = prefix + "STAL";
                                btr.AppendEntity(ln);
                                tr.AddNewlyCreatedDBObject(ln, true);
                                gr.Append(ln.ObjectId);
                            }

                            using (Line ln = new Line(p3, p4))
                            {
                                ln.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true) ln.Layer = prefix + "STAL";
                                btr.AppendEntity(ln);
                                tr.AddNewlyCreatedDBObject(ln, true);
                                gr.Append(ln.ObjectId);
                            }

                            // The dashed line on the minus side is drawn first and its plus-side
                            // twin next. If ss exceeded hh/2, the two dashed lines would simply
                            // swap sides of the axis.
                            p1 = acLine.StartPoint - vec_normal2 * (hh / 2 - ss);
                            p2 = acLine.EndPoint - vec_normal2 * (hh / 2 - ss);

                            using (Line ln = new Line(p1, p2))
                            {
                                ln.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true) ln.Layer = prefix + "STAL";
                                // The dashed linetype set here is the PI_KRESKOWA(13mm) record
                                // ensured at the top of the loop.
                                ln.Linetype = "PI_KRESKOWA(13mm)";
                                btr.AppendEntity(ln);
                                tr.AddNewlyCreatedDBObject(ln, true);
                                gr.Append(ln.ObjectId);
                            }

                            p1 = acLine.StartPoint + vec_normal2 * (hh / 2 - ss);
                            p2 = acLine.EndPoint + vec_normal2 * (hh / 2 - ss);

                            using (Line ln = new Line(p1, p2))
                            {
                                ln.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true) ln.Layer = prefix + "STAL";
                                ln.Linetype = "PI_KRESKOWA(13mm)";
                                btr.AppendEntity(ln);
                                tr.AddNewlyCreatedDBObject(ln, true);
                                gr.Append(ln.ObjectId);
                            }
                        }
                        else
                        {
                            // A non-line object only triggers this message. The loop goes on, and
                            // the group and transaction below are still committed, even if the
                            // group ends up with no members.
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }

                    // The group joins the transaction only after its members are appended. Commit
                    // then writes the new lines, any new linetypes, the changed axis linetype and
                    // the group together.
                    tr.AddNewlyCreatedDBObject(gr, true);
                    tr.Commit();
                }
                else
                {
                    // Reached for statuses other than OK and Cancel. The transaction is disposed
                    // without Commit.
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }


        }

        /// <summary>
        /// Draws a top view along a picked axis line with the same flow as RysujWidokzBoku. The
        /// outer lines use width bb (column 3) instead of height hh, so the section's width shows
        /// across the axis.
        /// </summary>
        private void RysujWidokzGory()
        {
            // system metryczny

            if (insunits == 4) mnoznik = 1;
            // Same divisor rule as the side view; both routines write the shared mnoznik field.
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;

            // wczytanie danych

            double bb = ((Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3])) / mnoznik);     // widoczna szerokość
            // Column 3 is b and column 4 is t in the Rury_RP column order.
            double ss = ((Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4])) / mnoznik);     // grubość ścianki

            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            PromptSelectionOptions options = new PromptSelectionOptions();
            PromptSelectionResult prompt = doc.Editor.SelectImplied();
            bool isModel = Czymodel();
            bool isLayout = IsInLayoutPaper();
            int isTILEMODE = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            options.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            options.SingleOnly = true;
            // The pick, the cancel check and the non-OK message follow the same rules as in
            // RysujWidokzBoku.
            prompt = doc.Editor.GetSelection(options);

            if (prompt.Status == PromptStatus.Cancel) return;

            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {

                if (prompt.Status == PromptStatus.OK)
                {
                    // Tworzenie grupy, w ktorej zostaną umieszczone obiekty

                    DBDictionary doct = tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite) as DBDictionary;
                    Group gr = new Group();
                    // The group is handled as in the side view: it gets a dictionary entry now and
                    // is registered with the transaction after the loop.
                    doct.SetAt("*", gr);


                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // Same space choice as the side view: paper space only on a layout tab in its
                    // paper space viewport.
                    if (isModel | !isLayout)
                    { btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord; }
                    else { btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord; }

                    SelectionSet sset = prompt.Value;

                    foreach (ObjectId id in sset.GetObjectIds())
                    {
                        Entity ent = tr.GetObject(id, OpenMode.ForWrite) as Entity;
                        string a = ent.ToString();
                        string prefix = "PI_";

                        // sprawdza czy istnieje styl kreskowany, JEŚLI NIE TO TWORZY

                        LinetypeTable acLineTypTbl;
                        acLineTypTbl = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                        // Same PI_KRESKOWA(13mm) record as the side view: 1.56 dash and 0.39 gap,
                        // created only when absent.
                        if (!(acLineTypTbl.Has(prefix + "KRESKOWA(13mm)")))
                        {
                            LinetypeTableRecord acLineTypTblRec = new LinetypeTableRecord();
                            acLineTypTblRec.Name = prefix + "KRESKOWA(13mm)";

                            acLineTypTblRec.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            acLineTypTblRec.PatternLength = 1.95;
                            acLineTypTblRec.NumDashes = 2;
                            acLineTypTblRec.SetDashLengthAt(0, 1.56);
                            acLineTypTblRec.SetDashLengthAt(1, -0.39);

                            // Dodac typ kreski do tablicy typow kresek i do transakcji
                            ObjectId acLinTypId = acLineTypTbl.Add(acLineTypTblRec);
                            tr.AddNewlyCreatedDBObject(acLineTypTblRec, true);
                        }


                        // TWORZENIE STYLU KRESOWO-KROPKOWEGO W DB
                        if (!(acLineTypTbl.Has(prefix + "KRESKA_KROPKA(13mm)")))
                        {
                            LinetypeTableRecord acLineTypTblRec = new LinetypeTableRecord();
                            acLineTypTblRec.Name = prefix + "KRESKA_KROPKA(13mm)";

                            acLineTypTblRec.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // This dash-dot is a 3.12 dash, 0.39 gap, 0.065 dot and 0.39 gap,
                            // 3.965 in total, which matches the definition in Rysuj_profil.
                            acLineTypTblRec.PatternLength = 3.12 + 0.065 + 2 * 0.39;
                            acLineTypTblRec.NumDashes = 4;
                            acLineTypTblRec.SetDashLengthAt(0, 3.12);
                            acLineTypTblRec.SetDashLengthAt(1, -0.39);
                            acLineTypTblRec.SetDashLengthAt(2, 0.065);
                            acLineTypTblRec.SetDashLengthAt(3, -0.39);

                            // Dodac typ kreski do tablicy typow kresek i do transakcji
                            ObjectId acLinTypId = acLineTypTbl.Add(acLineTypTblRec);
                            tr.AddNewlyCreatedDBObject(acLineTypTblRec, true);
                        }




                        // wlasciwe rysowanie
                        if (a == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line acLine = ent as Line;
                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            Vector3d vec_main = acLine.EndPoint - acLine.StartPoint;
                            // The unit normal is built as in RysujWidokzBoku. For an axis from
                            // (0,0) to (0,100), the direction (0,1) turns to the normal (−1,0), so
                            // the +bb/2 line lies to the left of the direction of travel.
                            Vector3d vec_main_norm = vec_main * 1 / vec_main.Length;
                            Vector2d vec_normal = new Vector2d(vec_main_norm.X, vec_main_norm.Y).RotateBy(Math.PI / 2);
                            Point2d normalpoint = new Point2d(acLine.StartPoint.X, acLine.StartPoint.Y) + vec_normal;
                            Vector3d vec_normal2 = new Point3d(normalpoint.X, normalpoint.Y, acLine.StartPoint.Z) - acLine.StartPoint;

                            Point3d p1, p2;

                            // Top view: the solid outer edges lie at ±bb/2 around the axis, so the
                            // axis is the centreline. Example: bb=25 gives edges 12.5 either side.
                            p1 = acLine.StartPoint + vec_normal2 * bb / 2;
                            p2 = acLine.EndPoint + vec_normal2 * bb / 2;

                            // Solid outer edges use colour index 2 and the optional PI_STAL layer,
                            // as in the side view.
                            using (Line ln = new Line(p1, p2))
                            {
                                ln.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true) ln.Layer = prefix + "STAL";
                                btr.AppendEntity(ln);
                                tr.AddNewlyCreatedDBObject(ln, true);
                                gr.Append(ln.ObjectId);
                            }

                            p1 = acLine.StartPoint - vec_normal2 * bb / 2;
                            p2 = acLine.EndPoint - vec_normal2 * bb / 2;

                            using (Line ln = new Line(p1, p2))
                            {
                                ln.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true) ln.Layer = prefix + "STAL";
                                btr.AppendEntity(ln);
                                tr.AddNewlyCreatedDBObject(ln, true);
                                gr.Append(ln.ObjectId);
                            }

                            // The dashed lines lie at ±(bb/2 - ss) from the axis, one wall
                            // thickness inside the outer edges. For bb=25, ss=2.5 that is ±10.
                            p1 = acLine.StartPoint - vec_normal2 * (bb / 2 - ss);
                            p2 = acLine.EndPoint - vec_normal2 * (bb / 2 - ss);

                            using (Line ln = new Line(p1, p2))
                            {
                                ln.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true) ln.Layer = prefix + "STAL";
                                ln.Linetype = "PI_KRESKOWA(13mm)";
                                btr.AppendEntity(ln);
                                tr.AddNewlyCreatedDBObject(ln, true);
                                gr.Append(ln.ObjectId);
                            }

                            p1 = acLine.StartPoint + vec_normal2 * (bb / 2 - ss);
                            p2 = acLine.EndPoint + vec_normal2 * (bb / 2 - ss);

                            using (Line ln = new Line(p1, p2))
                            {
                                ln.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true) ln.Layer = prefix + "STAL";
                                ln.Linetype = "PI_KRESKOWA(13mm)";
                                btr.AppendEntity(ln);
                                tr.AddNewlyCreatedDBObject(ln, true);
                                gr.Append(ln.ObjectId);
                            }

                        }
                        else
                        {
                            // The loop continues after this message, and the group is still
                            // committed.
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }

                    tr.AddNewlyCreatedDBObject(gr, true);
                    tr.Commit();
                }
                else
                {
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }


        }

        /// <summary>
        /// Builds the cross-section as two closed rounded-rectangle polylines: the outer one h by b
        /// with corner radius Rz, and the inner one offset by t with radius Rw. It adds a SOLID
        /// hatch bounded by both and optional centre lines, then passes the whole group to a
        /// DrawJigger7 drag. Everything is created in one transaction that commits only when the
        /// drag returns OK. Any exception is printed to the command line.
        /// </summary>
        private void Rysuj_profil()
        {
            try
            {
                // system metryczny
                if (insunits == 4) mnoznik = 1;
                // Same divisor rule as the view routines. With INSUNITS 5, an h of 50 and a b of
                // 25 become 5.0 and 2.5.
                if (insunits == 5) mnoznik = 10;
                if (insunits == 6) mnoznik = 1000;

                // wczytanie danych

                double hh = ((Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2])) / mnoznik);     // wysokość
                double bb = ((Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3])) / mnoznik);     // szerokość
                double ss = ((Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4])) / mnoznik);     // grubość ścianki
                // Columns 5 and 6 are Rz and Rw: Rz rounds the outer corners and Rw the inner
                // ones.
                double rz = ((Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5])) / mnoznik);     // promień zewnętrzny
                double r = ((Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[6]))/mnoznik);     // promień wewnętrzny

                Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;

                bool isModel = Czymodel();
                bool isLayout = IsInLayoutPaper();
                int isTILEMODE = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

                //rysowanie
                Point3d basePoint = new Point3d(-100000, -100000, 0);

                // The jig is given the unshifted point (-100000, -100000, 0). The Dół/Góra shift
                // below changes only the centre used to build the geometry, not the point passed
                // here.
                DrawJigger7 myJig = new DrawJigger7(basePoint);

                // Dół moves the centre up by hh/2 (bb/2 when Obrót turns the section), so the
                // bottom edge sits on the base point. Góra moves it down so the top edge does. For
                // h=50 the offset is 25 drawing units (mm when INSUNITS is 4). Środek leaves the
                // centre on the base point.
                if (radiobutton_dół.IsChecked == true) { basePoint = new Point3d(basePoint.X, basePoint.Y + (checkbox_obrot.IsChecked == true ? bb : hh) / 2, basePoint.Z); }
                // Example for RP 50x25 with Obrót checked and Dół: the shift is bb/2 = 12.5
                // instead of hh/2 = 25, because the turned section's vertical extent is the width.
                if (radiobutton_gora.IsChecked == true) { basePoint = new Point3d(basePoint.X, basePoint.Y - (checkbox_obrot.IsChecked == true ? bb : hh) / 2, basePoint.Z); }

                // WCStoUCS maps world coordinates onto the current UCS, so geometry built in plain
                // X/Y lands in the user's plane. rot turns 90° about the UCS Z axis through the
                // shifted basePoint, which is the section centre, so turning keeps the centre
                // fixed and swaps the h and b extents.
                Matrix3d ucsMatrix = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d curUCS = ucsMatrix.CoordinateSystem3d;
                Matrix3d WCStoUCS = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, curUCS.Origin, curUCS.Xaxis, curUCS.Yaxis, curUCS.Zaxis);
                Matrix3d rot = Matrix3d.Rotation(Math.PI / 2, curUCS.Zaxis, basePoint);

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // Tworzenie grupy, w ktorej zostaną umieszczone obiekty

                    DBDictionary doct = tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite) as DBDictionary;
                    Group gr = new Group();
                    doct.SetAt("*", gr);
                    // Unlike the view routines, the group is registered with the transaction at
                    // once, before it has members. Members are appended as each entity gets its
                    // ObjectId.
                    tr.AddNewlyCreatedDBObject(gr, true);

                    // "zgadywanie" czy rysować w przestrzeni modelu czy layoutu
                    var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // Same rule as the view routines, written the other way round: paper space
                    // only when isModel is false and isLayout is true.
                    if (isModel == false && isLayout == true)
                    { btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord; }

                    else { btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord; }


                    // Outer contour: each corner is cut back by rz (outer radius, column 5 "Rz")
                    // along both edges, so the quarter arc spans exactly rz. Example for RP
                    // 50x25x2.5: hh=50, bb=25, rz=3.8, so ss1 = (base.X-8.7, base.Y-25) and ss2 =
                    // (base.X-12.5, base.Y-21.2).
                    Point2d ss1 = new Point2d(basePoint.X - bb / 2 + rz, basePoint.Y - hh / 2);          //dolny-lewy
                    Point2d ss2 = new Point2d(basePoint.X - bb / 2, basePoint.Y - hh / 2 + rz);          //lewy-dolny
                    Point2d ss3 = new Point2d(basePoint.X - bb / 2, basePoint.Y + hh / 2 - rz);          //lewy-górny
                    Point2d ss4 = new Point2d(basePoint.X - bb / 2 + rz, basePoint.Y + hh / 2);          //górny-lewy
                    Point2d ss5 = new Point2d(basePoint.X + bb / 2 - rz, basePoint.Y + hh / 2);          //górny-prawy
                    Point2d ss6 = new Point2d(basePoint.X + bb / 2, basePoint.Y + hh / 2 - rz);          //prawy-górny
                    Point2d ss7 = new Point2d(basePoint.X + bb / 2, basePoint.Y - hh / 2 + rz);          //prawy-dolny
                    Point2d ss8 = new Point2d(basePoint.X + bb / 2 - rz, basePoint.Y - hh / 2);          //dolny-prawy

                    // A bulge is the tangent of a quarter of the arc's included angle, so
                    // tan(90°/4) = tan(22.5°) ≈ 0.4142 gives a quarter circle, and the minus sign
                    // makes it clockwise. The vertices run up the left side, across the top, down
                    // the right and back along the bottom, which is clockwise. So each bulged
                    // segment (ss1→ss2, ss3→ss4, ss5→ss6, ss7→ss8) is a corner arc bulging
                    // outward.
                    double bulge = -0.4142;

                    // The inner outline is the outer one moved inward by ss on every side, with
                    // corner radius r. For RP 50x25x2.5 (r = 2.5, ss = 2.5), wwew1 = (base.X −
                    // 7.5, base.Y − 22.5) and wwew2 = (base.X − 10, base.Y − 20).
                    Point2d wwew1 = new Point2d(basePoint.X - bb / 2 + r + ss, basePoint.Y - hh / 2 + ss);           //dolny-lewy
                    Point2d wwew2 = new Point2d(basePoint.X - bb / 2 + ss, basePoint.Y - hh / 2 + ss + r);           //lewy-dolny
                    Point2d wwew3 = new Point2d(basePoint.X - bb / 2 + ss, basePoint.Y + hh / 2 - ss - r);           //lewy-górny
                    Point2d wwew4 = new Point2d(basePoint.X - bb / 2 + r + ss, basePoint.Y + hh / 2 - ss);           //górny-lewy
                    Point2d wwew5 = new Point2d(basePoint.X + bb / 2 - r - ss, basePoint.Y + hh / 2 - ss);           //górny-prawy
                    Point2d wwew6 = new Point2d(basePoint.X + bb / 2 - ss, basePoint.Y + hh / 2 - ss - r);           //prawy-górny
                    Point2d wwew7 = new Point2d(basePoint.X + bb / 2 - ss, basePoint.Y - hh / 2 + ss + r);           //prawy-dolny
                    Point2d wwew8 = new Point2d(basePoint.X + bb / 2 - ss - r, basePoint.Y - hh / 2 + ss);           //dolny-prawy


                    // do kreskowania

                    using (Hatch acHatch = new Hatch())
                    {
                        // dodaj kreskowanie do przestrzeni modelu i ustaw wlasciwosci
                        btr.AppendEntity(acHatch);
                        // The hatch is appended and handed to the transaction before its pattern
                        // and loops are set, so it already lives in the database when it is made
                        // associative.
                        tr.AddNewlyCreatedDBObject(acHatch, true);


                        // stworz kontur zewnetrzny szrafu
                        Polyline acPoly = new Polyline();

                        acPoly.AddVertexAt(0, ss1, bulge, 0, 0);
                        acPoly.AddVertexAt(1, ss2, 0, 0, 0);
                        acPoly.AddVertexAt(2, ss3, bulge, 0, 0);
                        acPoly.AddVertexAt(3, ss4, 0, 0, 0);
                        acPoly.AddVertexAt(4, ss5, bulge, 0, 0);
                        acPoly.AddVertexAt(5, ss6, 0, 0, 0);
                        acPoly.AddVertexAt(6, ss7, bulge, 0, 0);
                        acPoly.AddVertexAt(7, ss8, 0, 0, 0);

                        // Closed adds the last edge, from ss8 back to ss1. It is straight because
                        // vertex 7 has bulge 0.
                        acPoly.Closed = true;
                        if (checkbox_dedykowana_warstwa.IsChecked == true) acPoly.Layer = "PI_STAL";

                        // The rotation is applied before the UCS transform. The inner outline
                        // below gets the same two transforms in the same order, so the two
                        // outlines stay concentric.
                        if (checkbox_obrot.IsChecked == true) acPoly.TransformBy(rot);
                        acPoly.TransformBy(WCStoUCS);

                        // stworz kontur wewnetrzny szrafu

                        Polyline acPoly1 = new Polyline();


                        // Vertex order and bulges match the outer outline, so the inner corners
                        // are also outward quarter arcs of radius r.
                        acPoly1.AddVertexAt(0, wwew1, bulge, 0, 0);
                        acPoly1.AddVertexAt(1, wwew2, 0, 0, 0);
                        acPoly1.AddVertexAt(2, wwew3, bulge, 0, 0);
                        acPoly1.AddVertexAt(3, wwew4, 0, 0, 0);
                        acPoly1.AddVertexAt(4, wwew5, bulge, 0, 0);
                        acPoly1.AddVertexAt(5, wwew6, 0, 0, 0);
                        acPoly1.AddVertexAt(6, wwew7, bulge, 0, 0);
                        acPoly1.AddVertexAt(7, wwew8, 0, 0, 0);

                        acPoly1.Closed = true;
                        if (checkbox_dedykowana_warstwa.IsChecked == true) acPoly1.Layer = "PI_STAL";

                        if (checkbox_obrot.IsChecked == true) acPoly1.TransformBy(rot);
                        acPoly1.TransformBy(WCStoUCS);

                        // wstaw do rysunku oba kontury
                        btr.AppendEntity(acPoly1);
                        // Both polylines are appended before AppendLoop because loops are passed
                        // by ObjectId, and a polyline not yet in the database has a null id.
                        tr.AddNewlyCreatedDBObject(acPoly1, true);

                        btr.AppendEntity(acPoly);
                        tr.AddNewlyCreatedDBObject(acPoly, true);


                        // zwiaż kreskowanie z konturem wewnetrznym
                        ObjectIdCollection acObjIdColl = new ObjectIdCollection();
                        acObjIdColl.Add(acPoly1.ObjectId);

                        acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");

                        // Associative hatching with ObjectId loops ties the hatch boundary to the
                        // two polylines, so later edits to them update the fill.
                        acHatch.Associative = true;
                        acHatch.AppendLoop(HatchLoopTypes.Polyline, acObjIdColl);
                        // EvaluateHatch recomputes the fill from the loops present at that point:
                        // the first call sees only the inner loop, and the one after the second
                        // AppendLoop sees both.
                        acHatch.EvaluateHatch(true);

                        // The collection is cleared and reused, so the outer polyline becomes a
                        // separate second loop instead of joining the first.
                        acObjIdColl.Clear();
                        acObjIdColl.Add(acPoly.ObjectId);

                        // dodaj kontur zewnetrzny jako odrebna petle
                        acHatch.AppendLoop(HatchLoopTypes.Polyline, acObjIdColl);

                        // odswiez kreskowanie
                        acHatch.EvaluateHatch(true);

                        // Only the hatch goes to PI_STAL_SZRAF; the two outlines were put on
                        // PI_STAL above.
                        if (checkbox_dedykowana_warstwa.IsChecked == true) acHatch.Layer = "PI_STAL_SZRAF";
                        // The hatch and both outlines join the group. The jig loop below walks the
                        // group, so only group members are dragged.
                        gr.Append(acHatch.ObjectId);

                        // dodaj polilinie do grupy
                        gr.Append(acPoly.ObjectId);
                        gr.Append(acPoly1.ObjectId);

                        // With hatching off, the hatch is still created and then erased in the
                        // same transaction, which leaves the two polylines as a bare outline.
                        if (checkbox_kreskuj.IsChecked != true) acHatch.Erase();
                    }

                    // Centre lines are drawn only when the axes box is checked. They need the
                    // dash-dot linetype, created here if missing with the same 3.965 pattern as
                    // the top view.
                    if (checkbox_rysujosie.IsChecked == true)
                    {
                        // sprawdza czy istnieje styl kreskowany, JEŚLI NIE TO TWORZY
                        string prefix = "PI_";

                        LinetypeTable acLineTypTbl;
                        acLineTypTbl = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                        // TWORZENIE STYLU KRESOWO-KROPKOWEGO W DB
                        if (!(acLineTypTbl.Has(prefix + "KRESKA_KROPKA(13mm)")))
                        {
                            LinetypeTableRecord acLineTypTblRec = new LinetypeTableRecord();
                            acLineTypTblRec.Name = prefix + "KRESKA_KROPKA(13mm)";

                            acLineTypTblRec.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            acLineTypTblRec.PatternLength = 3.12 + 0.065 + 2 * 0.39;
                            acLineTypTblRec.NumDashes = 4;
                            acLineTypTblRec.SetDashLengthAt(0, 3.12);
                            acLineTypTblRec.SetDashLengthAt(1, -0.39);
                            acLineTypTblRec.SetDashLengthAt(2, 0.065);
                            acLineTypTblRec.SetDashLengthAt(3, -0.39);

                            // Dodac typ kreski do tablicy typow kresek i do transakcji
                            ObjectId acLinTypId = acLineTypTbl.Add(acLineTypTblRec);
                            // The new linetype is registered with this transaction, so an aborted
                            // drag removes it again.
                            tr.AddNewlyCreatedDBObject(acLineTypTblRec, true);
                        }


                        // rysowanie krzyzykow osi

                        using (Line acLine = new Line(new Point3d(basePoint.X - 1.2 * bb / 2, basePoint.Y, basePoint.Z), new Point3d(basePoint.X + 1.2 * bb / 2, basePoint.Y, basePoint.Z)))
                        {
                            // transformacja linii
                            if (checkbox_obrot.IsChecked == true) acLine.TransformBy(rot);
                            // The centre line gets the same rotate-then-align order as the
                            // outlines, so the cross stays on the section centre and turns with
                            // it.
                            acLine.TransformBy(WCStoUCS);
                            acLine.ColorIndex = 1;

                            if (checkbox_dedykowana_warstwa.IsChecked == true) acLine.Layer = "PI_STAL_OSIE";


                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            //dodanie lini
                            btr.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            gr.Append(acLine.ObjectId);
                        }

                        // The vertical centre line spans 1.2 × hh/2 each way, 20% past the edges:
                        // hh = 50 gives ±30 against edges at ±25. The horizontal line above uses
                        // bb the same way, so bb = 25 gives ±15 against edges at ±12.5.
                        using (Line acLine = new Line(new Point3d(basePoint.X, basePoint.Y + 1.2 * hh / 2, basePoint.Z), new Point3d(basePoint.X, basePoint.Y - 1.2 * hh / 2, basePoint.Z)))
                        {
                            // transformacja linii
                            if (checkbox_obrot.IsChecked == true) acLine.TransformBy(rot);
                            acLine.TransformBy(WCStoUCS);
                            acLine.ColorIndex = 1;
                            acLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            if (checkbox_dedykowana_warstwa.IsChecked == true) acLine.Layer = "PI_STAL_OSIE";


                            //dodanie lini
                            btr.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            gr.Append(acLine.ObjectId);
                        }

                    }


                    //z grupy do entities które będą rysowane przez jiga

                    foreach (ObjectId ObjId in gr.GetAllEntityIds())
                    {
                        // The group is read only after the outlines, hatch and axes are appended,
                        // so every member created above is handed to the jig.
                        Entity thisEnt = (Entity)tr.GetObject(ObjId, OpenMode.ForWrite);
                        myJig.AddEntity(thisEnt);
                    }

                    // drag używający jiga, ustawiający odpowiednie rotacje

                    PromptResult drag = ed.Drag(myJig);

                    // Only an OK drag applies the jig's transform and commits. Any other status
                    // aborts, which discards the polylines, hatch, axes, group and any linetype
                    // added here. The layers from Wstawwarstwy stay because they were committed
                    // separately.
                    if (drag.Status == PromptStatus.OK)
                    {
                        myJig.TransformEntities();

                        tr.Commit();
                    }
                    else
                    {
                        tr.Abort();
                    }

                }
            }
            catch (System.Exception ext)
            {
                // ToString includes the exception type, message and stack trace.
                ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ext.ToString());
            }

        }

        /// <summary>
        /// Returns the active database's TileMode: true while the Model tab is current, false on a
        /// layout tab.
        /// </summary>
        public static bool Czymodel()
        {
            if (ZwSoft.ZwCAD.ApplicationServices.Application
                .DocumentManager.MdiActiveDocument
                .Database.TileMode)
                return (true);
            else
                return (false);

        }

        public static bool IsInLayoutPaper()
        {
            // Returns true only when a layout tab is current and the active viewport is the
            // layout's own paper space viewport. It returns false on the Model tab, when either
            // viewport id is null, and while working inside a floating viewport.
            var doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var modelspace = doc.Database.TileMode;
            var db = doc.Database;
            Editor ed = doc.Editor;

            if (modelspace) { return false; }
            else
            {
                if (db.PaperSpaceVportId == ObjectId.Null) { return false; }
                else if (ed.CurrentViewportObjectId == ObjectId.Null) { return false; }
                else if (ed.CurrentViewportObjectId == db.PaperSpaceVportId) { return true; }
                else return false;
            }
        }
        // koniec layouty

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Process.Start with a single string lets the shell open it with its associated
            // handler.
            System.Diagnostics.Process.Start("www.toolbox.example");
        }

        /// <summary>
        /// Returns the address of the first interface that is of Ethernet type and up, in the order
        /// GetAllNetworkInterfaces reports them. Wireless and other interface types are skipped,
        /// and null is returned when none match.
        /// </summary>
        public static PhysicalAddress GetMacAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType ==
                    NetworkInterfaceType.Ethernet && nic.OperationalStatus == OperationalStatus.Up)
                {
                    return nic.GetPhysicalAddress();
                }
            }
            return null;
        }

        /// <summary>
        /// Prepares the panel once it is shown: the notice check, window icon, images, restored
        /// settings and the profile table, in that order. The grid must be filled before
        /// SelectedIndex is restored, or the stored index would have no rows to point at.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            const string MAC = "LICENSED_MAC_PLACEHOLDER";
            PhysicalAddress mac = GetMacAddress();
            // PhysicalAddress.ToString gives uppercase hex digits without separators, and the
            // constant is compared in that form. A mismatch or a missing Ethernet adapter only
            // shows an information box; loading continues either way.
            if (mac == null || mac.ToString() != MAC)
            {
                MessageBox.Show("Informuję, że korzystasz z wersji darmowej.", "PI-INFO");
            }
            //logo
            string pathIcon = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            // The icon file is looked up next to the assembly and applied only if it exists, so a
            // missing file leaves the window's existing icon.
            string pathIcon2 = System.IO.Path.GetDirectoryName(pathIcon) + "\\pi_icon32x32.ico";
            Uri myUri = new Uri(pathIcon2, UriKind.RelativeOrAbsolute);
            if (File.Exists(pathIcon2)) System.Windows.Window.GetWindow(this).Icon = BitmapFrame.Create(myUri);

            // resource do winforms lub wpf
            System.Drawing.Bitmap b = Resource1.pi_icon_png;
            // The resource images are System.Drawing bitmaps, which a WPF Image cannot show
            // directly, so Konwersja_bitmap_bitmapimage_png converts each one.
            image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(b);

            System.Drawing.Bitmap bb = Resource1.rury_prost;
            Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(bb);


            // Data grid
            if (Settings1.Default.Osie == true) checkbox_rysujosie.IsChecked = true;
            // Each stored flag sets its checkbox both ways, so the panel reopens exactly as it was
            // at the last draw.
            if (Settings1.Default.Osie == false) checkbox_rysujosie.IsChecked = false;
            if (Settings1.Default.Warstwa == true) checkbox_dedykowana_warstwa.IsChecked = true;
            if (Settings1.Default.Warstwa == false) checkbox_dedykowana_warstwa.IsChecked = false;
            // A Polozenie or Widok value outside 0–2 leaves those radio buttons as the XAML
            // defines them.
            if (Settings1.Default.Polozenie == 0) radiobutton_dół.IsChecked = true;
            if (Settings1.Default.Polozenie == 1) radiobutton_srodek.IsChecked = true;
            if (Settings1.Default.Polozenie == 2) radiobutton_gora.IsChecked = true;
            if (Settings1.Default.Kreskuj == true) checkbox_kreskuj.IsChecked = true;
            if (Settings1.Default.Kreskuj == false) checkbox_kreskuj.IsChecked = false;
            if (Settings1.Default.Obrot == true) checkbox_obrot.IsChecked = true;
            if (Settings1.Default.Obrot == false) checkbox_obrot.IsChecked = false;
            if (Settings1.Default.Widok == 0) radiobutton_profil.IsChecked = true;
            if (Settings1.Default.Widok == 1) radiobutton_Widok_góra.IsChecked = true;
            if (Settings1.Default.Widok == 2) radiobutton_Widok_bok.IsChecked = true;

            // The table is created first so the select below cannot fail on a new or empty
            // database file.
            Createkolumnifnotexist(); // tworzy kolumny jak nie istnieją w bazie
            Pobierz_dane_profili();

            // dt here comes from Pobierz_dane_profili. Zero rows means a new table, which is then
            // filled with the built-in list of sections.
            int length = dt.Rows.Count;
            if (length == 0)
            {
                Wstaw_dane_profili();
            }

            // Wyswietl_dane_w_grid queries the table again, so any rows just inserted appear in
            // the grid.
            Wyswietl_dane_w_grid();
            // Restores the row chosen at the last draw. The index refers to the order the select
            // returns, so it points at the same section only while the table's rows are unchanged.
            dataGrid.SelectedIndex = Settings1.Default.Index;

        }

        // sprawdza czy istnieją odpowiednie warstwy, jeżeli nie to je tworzy

        public void Wstawwarstwy()
        {
            // Creates the layers PI_STAL (ACI 4), PI_STAL_SZRAF (ACI 254) and PI_STAL_OSIE (ACI 1)
            // when they are absent, in its own transaction that always commits. Layers that
            // already exist keep their current settings.
            Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            Database db = acDoc.Database;
            Transaction acTrans = db.TransactionManager.StartTransaction();

            using (acTrans)
            {
                LayerTable acLyrTbl;
                // The table is opened for read and upgraded to write only when a layer has to be
                // added. The IsWriteEnabled check prevents a second upgrade once the first has
                // happened.
                acLyrTbl = acTrans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                if (!(acLyrTbl.Has("PI_STAL")))
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_STAL";
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 4);
                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }

                if (!(acLyrTbl.Has("PI_STAL_SZRAF")))
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_STAL_SZRAF";
                    acLyrTblRec.IsPlottable = true;
                    // ACI 254 gives PI_STAL_SZRAF a colour distinct from the other two layers. The
                    // hatch uses that layer colour because Rysuj_profil sets no colour on it.
                    acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 254);
                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }

                if (!(acLyrTbl.Has("PI_STAL_OSIE")))
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_STAL_OSIE";
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 1);
                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }

                // Commit is reached even when all three layers already exist, in which case
                // nothing changes.
                acTrans.Commit();
            }
        }

        // file opening etc

        public void Wyswietl_dane_w_grid()
        {
            //take data
            db_con.Open();
            // Loads all Rury_RP rows into a new DataTable and binds its DefaultView to the grid.
            // Fill copies the rows into memory, so the grid keeps its data after the connection is
            // closed.
            SQLiteCommand cmd4 = db_con.CreateCommand();
            cmd4.CommandType = System.Data.CommandType.Text;
            cmd4.CommandText = "select * from Rury_RP";
            cmd4.ExecuteNonQuery();
            dt = new System.Data.DataTable();
            SQLiteDataAdapter sda2 = new SQLiteDataAdapter(cmd4);
            sda2.Fill(dt);
            // Binding the DefaultView makes the grid columns follow the table's column order, the
            // same positions the drawing routines index.
            dataGrid.ItemsSource = dt.DefaultView;
            db_con.Close();
        }

        // wstawianie danych do bazy danych

        public void Wstaw_dane_profili()
        {
            //take data
            db_con.Open();
            // Fills Rury_RP with a fixed list of sections, in the column order Oznaczenie, Masa,
            // h, b, t, Rz, Rw, A. Each statement runs on its own without an explicit transaction,
            // so a failure part way leaves the earlier rows in the table.
            SQLiteCommand cmd4 = db_con.CreateCommand();
            cmd4.CommandType = System.Data.CommandType.Text;

            // Numbers are written as text literals, and the DOUBLE columns give them numeric
            // affinity, so SQLite stores them as REAL. In RP 50x25x2.5, h = 50, b = 25, t = 2.5,
            // Rz = 3.8 (1.5 × 2.5 = 3.75, rounded) and Rw = 2.5.
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 50x25x2.5','2.69','50','25','2.5','3.8','2.5','3.43')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 50x25x3.0','3.17','50','25','3.0','4.5','3.0','4.04')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 50x30x2.5','2.89','50','30','2.5','3.8','2.5','3.68')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 50x30x3.0','3.41','50','30','3.0','4.5','3.0','4.24')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 50x30x4.0','4.39','50','30','4.0','6.0','4.0','5.59')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 50x30x5.0','5.28','50','30','5.0','7.5','5.0','6.73')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 60x40x2.5','3.68','60','40','2.5','3.8','2.5','4.68')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 60x40x3.0','4.35','60','40','3.0','4.5','3.0','5.54')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 60x40x4.0','5.64','60','40','4.0','6.0','4.0','7.19')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 60x40x5.0','6.85','60','40','5.0','7.5','5.0','8.73')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 60x40x6.0','7.99','60','40','6.0','9.0','6.0','10.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 60x40x6.3','8.31','60','40','6.3','9.5','6.3','10.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 80x40x3.0','5.29','80','40','3.0','4.5','3.0','6.74')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 80x40x4.0','6.90','80','40','4.0','6.0','4.0','8.79')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 80x40x5.0','8.42','80','40','5.0','7.5','5.0','10.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 80x40x6.0','9.87','80','40','6.0','9.0','6.0','12.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 80x40x6.3','10.3','80','40','6.3','9.5','6.3','13.1')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 80x40x8.0','12.5','80','40','8.0','12.0','8.0','16.0')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 90x50x3.0','6.24','90','50','3.0','4.5','3.0','7.94')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 90x50x4.0','8.15','90','50','4.0','6.0','4.0','10.4')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 90x50x5.0','9.99','90','50','5.0','7.5','5.0','12.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 90x50x6.0','11.8','90','50','6.0','9.0','6.0','15.0')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 90x50x6.3','12.3','90','50','6.3','9.5','6.3','15.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 90x50x8.0','15.0','90','50','8.0','12.0','8.0','19.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x50x3.0','6.71','100','50','3.0','4.5','3.0','8.54')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x50x4.0','8.78','100','50','4.0','6.0','4.0','11.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x50x5.0','10.8','100','50','5.0','7.5','5.0','13.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x50x6.0','12.7','100','50','6.0','9.0','6.0','16.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x50x6.3','13.3','100','50','6.3','9.5','6.3','16.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x50x8.0','16.3','100','50','8.0','12.0','8.0','20.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x60x3.0','7.18','100','60','3.0','4.5','3.0','9.14')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x60x4.0','9.41','100','60','4.0','6.0','4.0','12.0')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x60x5.0','11.6','100','60','5.0','7.5','5.0','14.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x60x6.0','13.6','100','60','6.0','9.0','6.0','17.4')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x60x6.3','14.2','100','60','6.3','9.5','6.3','18.1')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 100x60x8.0','17.5','100','60','8.0','12.0','8.0','22.4')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x60x4.0','10.7','120','60','4.0','6.0','4.0','13.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x60x5.0','13.1','120','60','5.0','7.5','5.0','16.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x60x6.0','15.5','120','60','6.0','9.0','6.0','19.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x60x6.3','16.2','120','60','6.3','9.5','6.3','20.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x60x8.0','20.1','120','60','8.0','12.0','8.0','25.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x60x10.0','24.3','120','60','10.0','15.0','10.0','30.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x80x4.0','11.9','120','80','4.0','6.0','4.0','15.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x80x5.0','14.7','120','80','5.0','7.5','5.0','18.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x80x6.0','17.4','120','80','6.0','9.0','6.0','22.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x80x6.3','18.2','120','80','6.3','9.5','6.3','23.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x80x8.0','22.6','120','80','8.0','12.0','8.0','28.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 120x80x10.0','27.4','120','80','10.0','15.0','10.0','34.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 140x80x4.0','13.2','140','80','4.0','6.0','4.0','16.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 140x80x5.0','16.3','140','80','5.0','7.5','5.0','20.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 140x80x6.0','19.3','140','80','6.0','9.0','6.0','24.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 140x80x6.3','20.2','140','80','6.3','9.5','6.3','25.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 140x80x8.0','25.1','140','80','8.0','12.0','8.0','32.0')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 140x80x10.0','30.6','140','80','10.0','15.0','10.0','38.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 150x100x4.0','15.1','150','100','4.0','6.0','4.0','19.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 150x100x5.0','18.6','150','100','5.0','7.5','5.0','23.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 150x100x6.0','22.1','150','100','6.0','9.0','6.0','28.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 150x100x6.3','23.1','150','100','6.3','9.5','6.3','29.5')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 150x100x8.0','28.9','150','100','8.0','12.0','8.0','36.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 150x100x10.0','35.3','150','100','10.0','15.0','10.0','44.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 150x100x12.0','41.4','150','100','12.0','18.0','12.0','52.7')";
            cmd4.ExecuteNonQuery();
            // Rz written as '18.80' is stored as the number 18.8; the trailing zero has no effect
            // once converted to REAL.
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 150x100x12.5','42.8','150','100','12.5','18.80','12.5','54.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 160x80x4.0','14.4','160','80','4.0','6.0','4.0','18.4')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 160x80x5.0','17.8','160','80','5.0','7.5','5.0','22.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 160x80x6.0','21.2','160','80','6.0','9.0','6.0','27.0')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 160x80x6.3','22.2','160','80','6.3','9.5','6.3','28.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 160x80x8.0','27.6','160','80','8.0','12.0','8.0','35.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 160x80x10.0','33.7','160','80','10.0','15.0','10.0','42.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 160x80x12.0','39.5','160','80','12.0','18.0','12.0','50.3')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 160x80x12.5','40.9','160','80','12.5','18.80','12.5','52.1')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 180x100x4.0','16.9','180','100','4.0','6.0','4.0','21.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 180x100x5.0','21.0','180','100','5.0','7.5','5.0','26.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 180x100x6.0','24.9','180','100','6.0','9.0','6.0','31.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 180x100x6.3','26.1','180','100','6.3','9.5','6.3','33.3')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 180x100x8.0','32.6','180','100','8.0','12.0','8.0','41.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 180x100x10.0','40.0','180','100','10.0','15.0','10.0','50.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 180x100x12.0','47.0','180','100','12.0','18.0','12.0','59.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 180x100x12.5','48.7','180','100','12.5','18.80','12.5','62.1')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x100x4.0','18.2','200','100','4.0','6.0','4.0','23.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x100x5.0','22.6','200','100','5.0','7.5','5.0','28.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x100x6.0','26.8','200','100','6.0','9.0','6.0','34.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x100x6.3','28.1','200','100','6.3','9.5','6.3','35.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x100x8.0','35.1','200','100','8.0','12.0','8.0','44.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x100x10.0','43.1','200','100','10.0','15.0','10.0','54.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x100x12.0','50.8','200','100','12.0','18.0','12.0','64.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x100x12.5','52.7','200','100','12.5','18.80','12.5','67.1')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x100x16.0','65.2','200','100','16.0','24.0','16.0','83.0')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x120x6.0','28.7','200','120','6.0','9.0','6.0','36.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x120x6.3','30.1','200','120','6.3','9.5','6.3','38.3')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x120x8.0','37.6','200','120','8.0','12.0','8.0','48.0')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x120x10.0','46.3','200','120','10.0','15.0','10.0','58.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x120x12.0','54.6','200','120','12.0','18.0','12.0','69.5')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 200x120x12.5','56.6','200','120','12.5','18.80','12.5','72.1')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 250x150x6.0','36.2','250','150','6.0','9.0','6.0','46.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 250x150x6.3','38.0','250','150','6.3','9.5','6.3','48.4')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 250x150x8.0','47.7','250','150','8.0','12.0','8.0','60.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 250x150x10.0','58.8','250','150','10.0','15.0','10.0','74.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 250x150x12.0','69.6','250','150','12.0','18.0','12.0','88.7')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 250x150x12.5','72.3','250','150','12.5','18.80','12.5','92.1')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 250x150x16.0','90.3','250','150','16.0','24.0','16.0','115')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 260x180x6.0','40.0','260','180','6.0','9.0','6.0','51.0')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 260x180x6.3','41.9','260','180','6.3','9.5','6.3','53.4')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 260x180x8.0','52.7','260','180','8.0','12.0','8.0','67.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 260x180x10.0','65.1','260','180','10.0','15.0','10.0','82.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 260x180x12.0','77.2','260','180','12.0','18.0','12.0','98.3')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 260x180x12.5','80.1','260','180','12.5','18.80','12.5','102')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 260x180x16.0','100.0','260','180','16.0','24.0','16.0','128')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 300x200x6.0','45.7','300','200','6.0','9.0','6.0','58.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 300x200x6.3','47.9','300','200','6.3','9.5','6.3','61.0')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 300x200x8.0','60.3','300','200','8.0','12.0','8.0','76.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 300x200x10.0','74.5','300','200','10.0','15.0','10.0','94.9')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 300x200x12.0','88.5','300','200','12.0','18.0','12.0','113')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 300x200x12.5','91.9','300','200','12.5','18.80','12.5','117')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 300x200x16.0','115.0','300','200','16.0','24.0','16.0','147')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 350x250x6.0','55.1','350','250','6.0','9.0','6.0','70.2')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 350x250x6.3','57.8','350','250','6.3','9.5','6.3','73.6')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 350x250x8.0','72.8','350','250','8.0','12.0','8.0','92.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 350x250x10.0','90.2','350','250','10.0','15.0','10.0','115')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 350x250x12.0','107','350','250','12.0','18.0','12.0','137')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 350x250x12.5','112','350','250','12.5','18.80','12.5','142')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 350x250x16.0','141','350','250','16.0','24.0','16.0','179')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 400x200x8.0','72.8','400','200','8.0','12.0','8.0','92.8')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 400x200x10.0','90.2','400','200','10.0','15.0','10.0','115')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 400x200x12.0','107','400','200','12.0','18.0','12.0','137')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 400x200x12.5','112','400','200','12.5','18.80','12.5','142')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 400x200x16.0','141','400','200','16.0','24.0','16.0','179')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 450x250x8.0','85.4','450','250','8.0','12.0','8.0','109')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 450x250x10.0','106','450','250','10.0','15.0','10.0','135')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 450x250x12.0','126','450','250','12.0','18.0','12.0','161')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 450x250x12.5','131','450','250','12.5','18.80','12.5','167')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 450x250x16.0','166','450','250','16.0','24.0','16.0','211')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 500x300x10.0','122','500','300','10.0','15.0','10.0','155')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 500x300x12.0','145','500','300','12.0','18.0','12.0','185')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 500x300x12.5','151','500','300','12.5','18.80','12.5','192')";
            cmd4.ExecuteNonQuery();
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 500x300x16.0','191','500','300','16.0','24.0','16.0','243')";
            cmd4.ExecuteNonQuery();
            // The last statement is set here and executed after the blank line, before the
            // connection closes.
            cmd4.CommandText = "INSERT INTO [Rury_RP] VALUES ('RP 500x300x20.0','235','500','300','20.0','30.0','20.0','300')";

            cmd4.ExecuteNonQuery();

            // Every database method opens the shared connection itself, and opening an already
            // open connection throws, so the connection must be closed before returning.
            db_con.Close();

        }

        /// <summary>
        /// Runs the same query and fill as Wyswietl_dane_w_grid without binding to the grid.
        /// UserControl_Loaded uses it only to count rows.
        /// </summary>
        public void Pobierz_dane_profili()
        {
            //take data
            db_con.Open();
            SQLiteCommand cmd4 = db_con.CreateCommand();
            cmd4.CommandType = System.Data.CommandType.Text;
            cmd4.CommandText = "select * from Rury_RP";
            cmd4.ExecuteNonQuery();
            dt = new System.Data.DataTable();
            SQLiteDataAdapter sda2 = new SQLiteDataAdapter(cmd4);
            sda2.Fill(dt);
            db_con.Close();
        }

        public void Createkolumnifnotexist()
        {
            db_con.Open();

            SQLiteCommand cmd4 = db_con.CreateCommand();
            cmd4.CommandType = System.Data.CommandType.Text;

            // Creates Rury_RP with eight columns if it is absent. The drawing routines index the
            // selected row by these positions (0 Oznaczenie to 7 A), so reordering the columns
            // would change which value is read as h, b, t, Rz or Rw.
            cmd4.CommandText = "CREATE TABLE IF NOT EXISTS Rury_RP ([Oznaczenie]  Varchar(50), [Masa] Double, [h] DOUBLE, [b] DOUBLE, [t] DOUBLE, [Rz] DOUBLE, [Rw] DOUBLE, [A] DOUBLE)";
            cmd4.ExecuteNonQuery();

            db_con.Close();

        }


        /// <summary>
        /// Converts a System.Drawing bitmap to a WPF BitmapImage by encoding it as PNG into memory
        /// and decoding it back. PNG keeps any transparency the bitmap has.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

            // Save leaves the stream positioned at its end, so it is rewound; otherwise the
            // decoder would start reading where there is no data.
            ms.Position = 0;
            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();

            bi.BeginInit();

            bi.StreamSource = ms;
            // OnLoad decodes the whole image during EndInit, so the BitmapImage no longer depends
            // on the memory stream afterwards.
            bi.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bi.EndInit();
            return bi;

        }
    }
}
