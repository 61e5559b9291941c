/*
 * Implements a ZwCAD dialog control that draws IPE steel I-beams from a SQLite table of section
 * dimensions. When the control loads, it restores the last options from Settings1, makes sure the
 * Dwuteowniki_IPE table exists, seeds it with 16 rows if it is empty, and binds it to the
 * read-only grid. The draw button saves the options, adds the PI_ layers, closes the window and
 * runs one of three routines. The cross-section routine builds a filleted closed polyline, an
 * optional solid hatch and optional axes, then lets the user drag them into place with a jig. The
 * top and side view routines offset parallel lines from an axis line the user picks. Every routine
 * reads dimensions from the grid's selected row and scales them from millimetres by the shared
 * field mnoznik.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Data;
using System.Data.SQLite;
using baza_zbrojenia;

using ZwSoft.ZwCAD.ApplicationServices;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Colors;
using Color = ZwSoft.ZwCAD.Colors.Color;
using System.Drawing.Imaging;

namespace profile_IPE
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// CodeBase gives a URI; LocalPath turns it into a file path used to find the Bazy
        /// folder and the icon. Escaped characters are decoded.
        /// </summary>
        private String path = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
        /// <summary>
        /// Read once when the control is built, so a later change of INSUNITS in the drawing has no
        /// effect until a new control is created.
        /// </summary>
        private Int16 insunits = Convert.ToInt16(Application.GetSystemVariable("INSUNITS"));
        /// <summary>
        /// Divisor that turns the table's millimetre values into drawing units. Each drawing
        /// routine sets it from insunits: 4 gives 1, 5 gives 10 and 6 gives 1000. Any other
        /// INSUNITS value leaves the previous value in place, which is 1 on a new control.
        /// </summary>
        int mnoznik = 1;
        /// <summary>
        /// Only prepares the grid and the connection object; the database is first opened in
        /// UserControl_Loaded.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
            // The grid only shows the table, and every drawing routine takes its dimensions from
            // the selected row, so editing, adding and deleting are all turned off.
            dataGrid.CanUserAddRows = false;
            dataGrid.CanUserDeleteRows = false;
            dataGrid.IsReadOnly = true;

            // The database file sits in a Bazy folder beside the plugin assembly, so moving the
            // DLL without that folder breaks every query.
            String connect = Path.GetDirectoryName(path) + @"\Bazy\profile.wgb";
            db_con = new SQLiteConnection("Data Source = " + connect + "; Version = 3");
        }
        /// <summary>
        /// One shared connection that each database method opens and closes around its own command.
        /// Calls must therefore not overlap while it is open.
        /// </summary>
        SQLiteConnection db_con;
        /// <summary>
        /// Refilled by Pobierz_dane_profili and Wyswietl_dane_w_grid; UserControl_Loaded uses its
        /// row count to decide whether to seed the table.
        /// </summary>
        DataTable dt;

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Drawing needs a chosen row because every drawing routine reads the grid's
            // selected row.
            if (dataGrid.SelectedIndex == -1)
            {
                MessageBox.Show("Wybierz rekord z tabeli powyżej", "Przybornik-Info");
            }
            else
            {
                // Layers are created before drawing because the routines assign PI_STAL,
                // PI_STAL_SZRAF and PI_STAL_OSIE by name, and those names must already exist in
                // the layer table.
                Wstawwarstwy();
                // The selected row index is stored so UserControl_Loaded can select the same
                // section again next time.
                Settings1.Default.Index = dataGrid.SelectedIndex;
                if (checkbox_rysujosie.IsChecked == true) Settings1.Default.Osie = true;
                if (checkbox_rysujosie.IsChecked == false) Settings1.Default.Osie = false;
                if (checkbox_dedykowana_warstwa.IsChecked == true) Settings1.Default.Warstwa = true;
                if (checkbox_dedykowana_warstwa.IsChecked == false) Settings1.Default.Warstwa = false;
                // Polozenie encodes the insertion point: 0 is the bottom, 1 the middle and 2 the
                // top of the section. Rysuj_profil reads the radio buttons directly, and this
                // value is only used to restore them later.
                if (radiobutton_dół.IsChecked == true) Settings1.Default.Polozenie = 0;
                if (radiobutton_srodek.IsChecked == true) Settings1.Default.Polozenie = 1;
                if (radiobutton_gora.IsChecked == true) Settings1.Default.Polozenie = 2;
                if (checkbox_kreskuj.IsChecked == true) Settings1.Default.Kreskuj = true;
                if (checkbox_kreskuj.IsChecked == false) Settings1.Default.Kreskuj = false;
                if (checkbox_obrot.IsChecked == true) Settings1.Default.Obrot = true;
                if (checkbox_obrot.IsChecked == false) Settings1.Default.Obrot = false;

                // Widok records the chosen view: 0 is the cross-section, 1 the top view and 2 the
                // side view.
                if (radiobutton_profil.IsChecked == true) Settings1.Default.Widok = 0;
                if (radiobutton_Widok_góra.IsChecked == true) Settings1.Default.Widok = 1;
                if (radiobutton_Widok_bok.IsChecked == true) Settings1.Default.Widok = 2;

                // The hosting window is closed before each routine runs, so the editor's selection
                // prompt or drag jig happens with the dialog gone. The grid's SelectedItem is
                // still read afterwards.
                if (radiobutton_profil.IsChecked == true)
                {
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
            }
        }

        /// <summary>
        /// Side view of a beam along a picked axis line. It draws two yellow lines at ±h/2 for the
        /// outer flange faces and two at ±(h/2 − tf) for the inner flange faces, all in one group.
        /// The picked line is given the dash-dot linetype.
        /// </summary>
        private void RysujWidokzBoku()
        {
            // With INSUNITS 5 (centimetres), an IPE 200 row gives h = 200 / 10 = 20 and tf = 8.5 /
            // 10 = 0.85.
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;

            // Column indices follow the CREATE TABLE order: 2 is h, 3 is b, 4 is tw, 5 is tf and 6
            // is r.
            double h = (Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik);//wysokość profilu
            double tf = (Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik);//grubość stopki

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            PromptSelectionOptions pso = new PromptSelectionOptions();
            // Any pickfirst result here is overwritten by GetSelection below, so only the prompted
            // pick is used.
            PromptSelectionResult psr = doc.Editor.SelectImplied();
            bool model = Czymodel();
            bool papiers = IsInLayoutPaper();
            Int16 tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            pso.SingleOnly = true;//pozwala tylko na wskazanie jednego obiektu w bloku
            psr = doc.Editor.GetSelection(pso);

            // Cancel returns before a transaction starts, so nothing is created. Other non-OK
            // results reach the message in the else branch.
            if (psr.Status == PromptStatus.Cancel) return;

            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    // The group dictionary is opened for write so the new group can be registered.
                    // The "*" key asks for an anonymous group name, so repeated runs never clash.
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group grp = new Group();//tworzenie grupy
                    gd.SetAt("*", grp);

                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // The lines go to model space unless the drawing is on a layout with the paper
                    // space viewport current. Working inside a floating viewport therefore still
                    // draws into model space.
                    if (model || !papiers)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }

                    SelectionSet acSSet = psr.Value;

                    // SingleOnly limits the pick to one object, so this loop normally runs once.
                    foreach (ObjectId id in acSSet.GetObjectIds())
                    {
                        Entity ent = tr.GetObject(id, OpenMode.ForWrite) as Entity;

                        String objname = ent.ToString();
                        String prefiks = "PI_";
                        // Both PI_ linetypes are created only when missing. Whichever routine
                        // first defines a name fixes its dash lengths, and later runs reuse it
                        // unchanged.
                        LinetypeTable linet = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!linet.Has(prefiks + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord ltt = new LinetypeTableRecord();
                            ltt.Name = prefiks + "KRESKOWA(13mm)";
                            ltt.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            // Pattern length is the sum of the absolute dash values: 1.56 + 0.39 =
                            // 1.95. Negative entries are gaps.
                            ltt.PatternLength = 1.95;//długość powtarzającego się wzorca
                            ltt.NumDashes = 2;//liczba segmentów (line i dash)
                            ltt.SetDashLengthAt(0, 1.56);//segment 0
                            ltt.SetDashLengthAt(1, -0.39);//segment 1
                            ObjectId objlt = linet.Add(ltt);
                            tr.AddNewlyCreatedDBObject(ltt, true);
                        }
                        if (!linet.Has(prefiks + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltt = new LinetypeTableRecord();
                            ltt.Name = prefiks + "KRESKA_KROPKA(13mm)";
                            ltt.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            ltt.PatternLength = 39.65;
                            ltt.NumDashes = 4;
                            ltt.SetDashLengthAt(0, 31.2);
                            ltt.SetDashLengthAt(1, -3.9);
                            ltt.SetDashLengthAt(2, 0.65);
                            ltt.SetDashLengthAt(3, -3.9);
                            ObjectId objlt = linet.Add(ltt);
                            tr.AddNewlyCreatedDBObject(ltt, true);
                        }
                        // The type is checked through the entity's full type name string, so only
                        // a plain Line is accepted as an axis.
                        if (objname == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line line = ent as Line;
                            line.Linetype = prefiks + "KRESKA_KROPKA(13mm)";
                            // The picked axis direction is normalised and rotated 90° in the XY
                            // plane. That yields a unit vector perpendicular to the axis, and all
                            // offsets are built from it.
                            var wektor1 = line.EndPoint - line.StartPoint;
                            var wektor2 = wektor1 * 1 / wektor1.Length;
                            var wektor3 = new Vector2d(wektor2.X, wektor2.Y).RotateBy(Math.PI / 2);
                            var pkt1 = new Point2d(line.StartPoint.X, line.StartPoint.Y) + wektor3;
                            // Subtracting the start point from pkt1 turns the 2D perpendicular
                            // back into a 3D vector with zero Z. Offsets therefore keep the axis's
                            // elevation.
                            var wektor4 = new Point3d(pkt1.X, pkt1.Y, line.StartPoint.Z) - line.StartPoint;

                            // For a horizontal axis with h = 200, wektor4 is (0, 1, 0), so the
                            // outer flange lines sit 100 units above and below the axis.
                            var ps1 = line.StartPoint + (wektor4 * h / 2);
                            var pe1 = line.EndPoint + (wektor4 * h / 2);
                            var ps2 = line.StartPoint - (wektor4 * h / 2);
                            var pe2 = line.EndPoint - (wektor4 * h / 2);
                            using (Line acLine = new Line(ps1, pe1))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                grp.Append(acLine.ObjectId);
                            }
                            using (Line acLine = new Line(ps2, pe2))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                grp.Append(acLine.ObjectId);
                            }
                            // Inner flange faces lie tf inside the outer ones. For IPE 200 that is
                            // 100 − 8.5 = 91.5 from the axis.
                            ps1 = line.StartPoint + (wektor4 * ((h / 2) - tf));
                            pe1 = line.EndPoint + (wektor4 * ((h / 2) - tf));
                            ps2 = line.StartPoint - (wektor4 * ((h / 2) - tf));
                            pe2 = line.EndPoint - (wektor4 * ((h / 2) - tf));

                            using (Line acLine = new Line(ps1, pe1))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                grp.Append(acLine.ObjectId);
                            }
                            using (Line acLine = new Line(ps2, pe2))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                grp.Append(acLine.ObjectId);
                            }
                        }
                        else
                        {
                            // Shown for a picked object that is not a Line. The group is still
                            // committed, empty.
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }
                    // The group is registered with the transaction only after all member lines
                    // have been appended.
                    tr.AddNewlyCreatedDBObject(grp, true);
                    tr.Commit();
                }
                else
                {
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }
        }
        /// <summary>
        /// Top view of a beam along a picked axis line. It draws yellow lines at ±b/2 for the
        /// flange edges and red dashed lines at ±tw/2 for the web faces hidden under the flange.
        /// The flow is the same as RysujWidokzBoku: selection, space choice, linetypes and one
        /// anonymous group.
        /// </summary>
        private void RysujWidokzGory()
        {
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;

            // Only the flange width and web thickness are needed, because a top view shows the
            // flange outline and the hidden web.
            double b = (Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik);//szerokość stopki
            double tw = (Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik);//grubość środnika

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            PromptSelectionOptions pso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();
            bool model = Czymodel();
            bool papiers = IsInLayoutPaper();
            Int16 tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            pso.SingleOnly = true;//pozwala tylko na wskazanie jednego obiektu w bloku
            psr = doc.Editor.GetSelection(pso);

            if (psr.Status == PromptStatus.Cancel) return;

            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group grp = new Group();//tworzenie grupy
                    gd.SetAt("*", grp);

                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    if (model || !papiers)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }

                    SelectionSet acSSet = psr.Value;

                    foreach (ObjectId id in acSSet.GetObjectIds())
                    {
                        Entity ent = tr.GetObject(id, OpenMode.ForWrite) as Entity;

                        String objname = ent.ToString();
                        String prefiks = "PI_";
                        LinetypeTable linet = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!linet.Has(prefiks + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord ltt = new LinetypeTableRecord();
                            ltt.Name = prefiks + "KRESKOWA(13mm)";
                            ltt.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            ltt.PatternLength = 1.95;//długość powtarzającego się wzorca
                            ltt.NumDashes = 2;//liczba segmentów (line i dash)
                            ltt.SetDashLengthAt(0, 1.56);//segment 0
                            ltt.SetDashLengthAt(1, -0.39);//segment 1
                            ObjectId objlt = linet.Add(ltt);
                            tr.AddNewlyCreatedDBObject(ltt, true);
                        }
                        if (!linet.Has(prefiks + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltt = new LinetypeTableRecord();
                            ltt.Name = prefiks + "KRESKA_KROPKA(13mm)";
                            ltt.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // This dash-dot definition is one tenth the size of the one in
                            // RysujWidokzBoku: 3.12 + 0.39 + 0.065 + 0.39 = 3.965.
                            ltt.PatternLength = 3.965;
                            ltt.NumDashes = 4;
                            ltt.SetDashLengthAt(0, 3.12);
                            ltt.SetDashLengthAt(1, -0.39);
                            ltt.SetDashLengthAt(2, 0.065);
                            ltt.SetDashLengthAt(3, -0.39);
                            ObjectId objlt = linet.Add(ltt);
                            tr.AddNewlyCreatedDBObject(ltt, true);
                        }
                        if (objname == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line line = ent as Line;
                            line.Linetype = prefiks + "KRESKA_KROPKA(13mm)";
                            var wektor1 = line.EndPoint - line.StartPoint;
                            var wektor2 = wektor1 * 1 / wektor1.Length;
                            var wektor3 = new Vector2d(wektor2.X, wektor2.Y).RotateBy(Math.PI / 2);
                            var pkt1 = new Point2d(line.StartPoint.X, line.StartPoint.Y) + wektor3;
                            var wektor4 = new Point3d(pkt1.X, pkt1.Y, line.StartPoint.Z) - line.StartPoint;

                            // With b = 100 and a horizontal axis, the flange edges are drawn 50
                            // units to each side of the axis.
                            var ps1 = line.StartPoint + (wektor4 * b / 2);
                            var pe1 = line.EndPoint + (wektor4 * b / 2);
                            var ps2 = line.StartPoint - (wektor4 * b / 2);
                            var pe2 = line.EndPoint - (wektor4 * b / 2);
                            using (Line acLine = new Line(ps1, pe1))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                grp.Append(acLine.ObjectId);
                            }
                            using (Line acLine = new Line(ps2, pe2))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                grp.Append(acLine.ObjectId);
                            }
                            // Web faces sit tw/2 from the axis, for example 2.8 for IPE 200. They
                            // are drawn red and dashed to show they are hidden.
                            ps1 = line.StartPoint + (wektor4 * tw / 2);
                            pe1 = line.EndPoint + (wektor4 * tw / 2);
                            ps2 = line.StartPoint - (wektor4 * tw / 2);
                            pe2 = line.EndPoint - (wektor4 * tw / 2);

                            using (Line acLine = new Line(ps1, pe1))
                            {
                                acLine.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acLine.Linetype = prefiks + "KRESKOWA(13mm)";
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                grp.Append(acLine.ObjectId);
                            }
                            using (Line acLine = new Line(ps2, pe2))
                            {
                                acLine.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acLine.Linetype = prefiks + "KRESKOWA(13mm)";
                                btr.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                grp.Append(acLine.ObjectId);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }
                    tr.AddNewlyCreatedDBObject(grp, true);
                    tr.Commit();
                }
                else
                {
                    MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }
        }

        /// <summary>
        /// Draws the IPE cross-section as a closed polyline with four quarter-arc fillets, plus an
        /// optional solid hatch and two axis lines, all collected in one group. The entities are
        /// built around a far-off base point and then dragged with the jig. They are committed only
        /// if the drag ends with OK; otherwise the transaction is aborted and nothing is kept.
        /// </summary>
        private void Rysuj_profil()
        {
            try
            {
                if (insunits == 4) mnoznik = 1;
                if (insunits == 5) mnoznik = 10;
                if (insunits == 6) mnoznik = 1000;

                // Rows hold millimetres, so with INSUNITS 6 an IPE 300 gives h = 0.3 and b = 0.15.
                double h = (Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik);//wysokość profilu
                double b = (Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik);//szerokość stopki
                double tw = (Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik);//grubość środnika
                double tf = (Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik);//grubość stopki
                double r = (Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[6]) / mnoznik);

                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;
                bool model = Czymodel();
                bool papiers = IsInLayoutPaper();
                Int16 tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

                // The entities are first built around this remote point, and the jig's drag then
                // places them at the user's chosen location.
                Point3d ps = new Point3d(-100000, -100000, 0);
                // The jig is constructed from the point before the position shifts below. The
                // distance between that base and the section's centre is exactly the chosen shift.
                DrawJigger7 jg = new DrawJigger7(ps);
                Matrix3d UCSMatrix;
                CoordinateSystem3d UCS;
                Matrix3d trans;
                Matrix3d rot;

                // For top placement the centre moves down by half the visible height, so the base
                // point lands on the top flange face. For IPE 200 the shift is 100. When rotated,
                // the visible height is b, so b/2 is used instead.
                if (radiobutton_gora.IsChecked == true && checkbox_obrot.IsChecked == false)
                {
                    ps = new Point3d(ps.X, ps.Y - (h / 2), ps.Z);
                }
                if (radiobutton_gora.IsChecked == true && checkbox_obrot.IsChecked == true)
                {
                    ps = new Point3d(ps.X, ps.Y - (b / 2), ps.Z);
                }//rysowanie góra
                // Bottom placement mirrors the top case and moves the centre up. Middle placement
                // leaves ps unchanged, so the base is the section's centre.
                if (radiobutton_dół.IsChecked == true && checkbox_obrot.IsChecked == false)
                {
                    ps = new Point3d(ps.X, ps.Y + (h / 2), ps.Z);
                }
                if (radiobutton_dół.IsChecked == true && checkbox_obrot.IsChecked == true)
                {
                    ps = new Point3d(ps.X, ps.Y + (b / 2), ps.Z);
                }//rysowanie dół

                // Points are computed in UCS coordinates. trans maps the UCS axes onto world space
                // so the section lies in the current UCS.
                UCSMatrix = doc.Editor.CurrentUserCoordinateSystem;
                UCS = UCSMatrix.CoordinateSystem3d;
                trans = Matrix3d.AlignCoordinateSystem(
                            Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                            UCS.Origin, UCS.Xaxis, UCS.Yaxis, UCS.Zaxis);
                // A 90° turn about the UCS Z axis through the shifted centre. It is applied before
                // trans so the section turns in place within the UCS.
                rot = Matrix3d.Rotation(Math.PI / 2, UCS.Zaxis, ps);
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group grp = new Group();//tworzenie grupy
                    // The group is added to the transaction at once here, unlike in the view
                    // routines, so entities can be appended to it as they are created.
                    gd.SetAt("*", grp);
                    tr.AddNewlyCreatedDBObject(grp, true);

                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // Same space choice as the view routines, written negated: paper space only on
                    // a layout with the paper space viewport current.
                    if (!model && papiers)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }

                    //współrzędne profilu
                    Point2d i = new Point2d(ps.X - (tw / 2), ps.Y + (h / 2) - tf - r);
                    // Vertex names run around the outline starting at the upper end of the left
                    // web face. The outline goes down the web, along the bottom flange, up the
                    // right web face, across the top flange and back. Fillet ends are offset by r
                    // from the web and flange faces.
                    Point2d ii = new Point2d(ps.X - (tw / 2), ps.Y - (h / 2) + tf + r);
                    Point2d iii = new Point2d(ps.X - (tw / 2) - r, ps.Y - (h / 2) + tf);
                    Point2d iv = new Point2d(ps.X - (b / 2), ps.Y - (h / 2) + tf);
                    Point2d vi = new Point2d(ps.X - (b / 2), ps.Y - (h / 2));
                    Point2d vii = new Point2d(ps.X + (b / 2), ps.Y - (h / 2));
                    Point2d viii = new Point2d(ps.X + (b / 2), ps.Y - (h / 2) + tf);
                    Point2d ix = new Point2d(ps.X + (tw / 2) + r, ps.Y - (h / 2) + tf);
                    Point2d x = new Point2d(ps.X + (tw / 2), ps.Y - (h / 2) + tf + r);
                    Point2d xi = new Point2d(ps.X + (tw / 2), ps.Y + (h / 2) - tf - r);
                    Point2d xii = new Point2d(ps.X + (tw / 2) + r, ps.Y + (h / 2) - tf);
                    Point2d xiii = new Point2d(ps.X + (b / 2), ps.Y + (h / 2) - tf);
                    Point2d xiv = new Point2d(ps.X + (b / 2), ps.Y + (h / 2));
                    Point2d xv = new Point2d(ps.X - (b / 2), ps.Y + (h / 2));
                    Point2d xvi = new Point2d(ps.X - (b / 2), ps.Y + (h / 2) - tf);
                    Point2d xvii = new Point2d(ps.X - (tw / 2) - r, ps.Y + (h / 2) - tf);
                    // Bulge is tan(θ/4); for a 90° arc that is tan(22.5°) ≈ 0.4142. The minus sign
                    // makes the arc clockwise, giving the concave web-to-flange fillets.
                    double bulge = -0.4142;

                    // Bulge sits on vertices 1, 7, 9 and 15, so arcs join ii–iii, ix–x, xi–xii and
                    // xvii back to i, the four root fillets. Every other segment is straight.
                    Polyline pl = new Polyline();
                    pl.AddVertexAt(0, i, 0, 0, 0);
                    pl.AddVertexAt(1, ii, bulge, 0, 0);
                    pl.AddVertexAt(2, iii, 0, 0, 0);
                    pl.AddVertexAt(3, iv, 0, 0, 0);
                    pl.AddVertexAt(4, vi, 0, 0, 0);
                    pl.AddVertexAt(5, vii, 0, 0, 0);
                    pl.AddVertexAt(6, viii, 0, 0, 0);
                    pl.AddVertexAt(7, ix, bulge, 0, 0);
                    pl.AddVertexAt(8, x, 0, 0, 0);
                    pl.AddVertexAt(9, xi, bulge, 0, 0);
                    pl.AddVertexAt(10, xii, 0, 0, 0);
                    pl.AddVertexAt(11, xiii, 0, 0, 0);
                    pl.AddVertexAt(12, xiv, 0, 0, 0);
                    pl.AddVertexAt(13, xv, 0, 0, 0);
                    pl.AddVertexAt(14, xvi, 0, 0, 0);
                    pl.AddVertexAt(15, xvii, bulge, 0, 0);
                    pl.Closed = true;
                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                    {
                        pl.Layer = "PI_STAL";
                    }
                    // Rotation must come before trans because rot was built from UCS-space values.
                    // Applying it after trans would turn the section about the wrong centre.
                    if (checkbox_obrot.IsChecked == true)
                    {
                        pl.TransformBy(rot);
                    }
                    pl.TransformBy(trans);

                    // The hatch is appended first so it has an ObjectId to add to the group. It is
                    // filled only after the polyline exists, because the boundary loop is given by
                    // ObjectId.
                    Hatch acHatch = new Hatch();
                    btr.AppendEntity(acHatch);
                    tr.AddNewlyCreatedDBObject(acHatch, true);
                    grp.Append(acHatch.ObjectId);

                    btr.AppendEntity(pl);
                    grp.Append(pl.ObjectId);
                    tr.AddNewlyCreatedDBObject(pl, true);
                    // An associative hatch needs the boundary as database ids, which is why the
                    // polyline is appended and registered before this collection is built.
                    ObjectIdCollection objId = new ObjectIdCollection();
                    objId.Add(pl.ObjectId);
                    acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                    acHatch.Associative = true;
                    // SOLID, associative, with the polyline as its outermost loop. EvaluateHatch
                    // computes the fill so it follows the filleted outline.
                    acHatch.AppendLoop(HatchLoopTypes.Outermost, objId);
                    acHatch.EvaluateHatch(true);
                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                    {
                        acHatch.Layer = "PI_STAL_SZRAF";
                    }
                    // The hatch is always built so it can join the group, and it is erased again
                    // when hatching is off.
                    if (checkbox_kreskuj.IsChecked != true) acHatch.Erase();

                    // Only the dash-dot linetype is needed here. If missing it gets the same small
                    // dimensions as in RysujWidokzGory.
                    if (checkbox_rysujosie.IsChecked == true)
                    {
                        String prefiks = "PI_";
                        LinetypeTable linet = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!linet.Has(prefiks + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltt = new LinetypeTableRecord();
                            ltt.Name = prefiks + "KRESKA_KROPKA(13mm)";
                            ltt.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            ltt.PatternLength = 3.965;
                            ltt.NumDashes = 4;
                            ltt.SetDashLengthAt(0, 3.12);
                            ltt.SetDashLengthAt(1, -0.39);
                            ltt.SetDashLengthAt(2, 0.065);
                            ltt.SetDashLengthAt(3, -0.39);
                            ObjectId objlt = linet.Add(ltt);
                            tr.AddNewlyCreatedDBObject(ltt, true);
                        }

                        // The horizontal axis extends 20% past the flanges: for b = 100 it runs
                        // from −60 to +60 about the centre. It gets the same rotate-then-align
                        // transform as the outline.
                        using (Line acLine = new Line(new Point3d(ps.X - (1.2 * b / 2), ps.Y, ps.Z), new Point3d(ps.X + (1.2 * b / 2), ps.Y, ps.Z)))
                        {
                            if (checkbox_obrot.IsChecked == true)
                            {
                                acLine.TransformBy(rot);
                            }
                            acLine.TransformBy(trans);
                            acLine.ColorIndex = 1;
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLine.Layer = "PI_STAL_OSIE";
                            }
                            acLine.Linetype = prefiks + "KRESKA_KROPKA(13mm)";
                            btr.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            grp.Append(acLine.ObjectId);
                        }
                        // The vertical axis spans 1.2 × h, for example 240 for IPE 200.
                        using (Line acLine = new Line(new Point3d(ps.X, ps.Y + (1.2 * h / 2), ps.Z), new Point3d(ps.X, ps.Y - (1.2 * h / 2), ps.Z)))
                        {
                            if (checkbox_obrot.IsChecked == true)
                            {
                                acLine.TransformBy(rot);
                            }
                            acLine.TransformBy(trans);
                            acLine.ColorIndex = 1;
                            acLine.Linetype = prefiks + "KRESKA_KROPKA(13mm)";
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLine.Layer = "PI_STAL_OSIE";
                            }
                            btr.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            grp.Append(acLine.ObjectId);
                        }
                    }
                    // Every entity in the group, including the erased hatch, is opened for write
                    // and handed to the jig, so the drag moves the whole assembly together.
                    foreach (ObjectId objects in grp.GetAllEntityIds())
                    {
                        Entity ent = (Entity)(tr.GetObject(objects, OpenMode.ForWrite));
                        jg.AddEntity(ent);
                    }
                    // The user drags the section from the jig's base point and clicks its final
                    // position.
                    PromptResult pr = ed.Drag(jg);

                    // Only an OK drag applies the jig's transform and commits. Escape or any other
                    // status aborts, discarding the group, polyline, hatch and axes.
                    if (pr.Status == PromptStatus.OK)
                    {
                        jg.TransformEntities();
                        tr.Commit();
                    }
                    else tr.Abort();
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is written to the command line instead of reaching the host
                // application.
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }

        }

        /// <summary>
        /// Returns the database TileMode: true when the model tab is active, false on a layout.
        /// </summary>
        public static bool Czymodel()
        {
            if (Application.DocumentManager.MdiActiveDocument.Database.TileMode == true)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True only on a layout whose current viewport is the paper space viewport. It returns
        /// false on the model tab, when either id is null, and inside a floating model viewport.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            if (db.TileMode == true)
                return false;
            else
            {
                if (db.PaperSpaceVportId == ObjectId.Null)
                    return false;
                else if (ed.CurrentViewportObjectId == ObjectId.Null)
                    return false;
                else if (ed.CurrentViewportObjectId == db.PaperSpaceVportId)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Hands a web address to the shell, which opens it in the default handler.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.cadtools.example");
        }

        /// <summary>
        /// Returns the address of the first Ethernet interface that is up, in enumeration order.
        /// Wireless and down interfaces are skipped, and null is returned when none match.
        /// </summary>
        public static System.Net.NetworkInformation.PhysicalAddress GetMacAddress()
        {
            foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only consider Ethernet network interfaces
                if (nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet &&
                    nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    // Returns as soon as one interface matches, so with several adapters the
                    // result depends on enumeration order.
                    return nic.GetPhysicalAddress();
                }
            }
            return null;
        }

        /// <summary>
        /// Runs when the control is shown. Order matters: restore options, create the table if
        /// needed, read it, seed it when empty, bind the grid, then reselect the saved row.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            String buildadress = "001122334455";
            // A null address converts to an empty string, which never equals the fixed value, so
            // the notice is shown.
            if (Convert.ToString(GetMacAddress()) != buildadress)
            {
                MessageBox.Show("Informuję, że korzystasz z wersji darmowej.", "PI-INFO");
            }
            String sciezka = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            String sciezkaikony = Path.GetDirectoryName(sciezka) + @"\pi_icon32x32.ico";
            Uri iconuri = new Uri(sciezkaikony, UriKind.RelativeOrAbsolute);
            // The window icon is loaded from a file beside the assembly and is only set when that
            // file exists. The two images below come from embedded resources.
            if (File.Exists(sciezkaikony)) Window.GetWindow(this).Icon = BitmapFrame.Create(iconuri);
            System.Drawing.Bitmap pi_logo = profile_IPE.Resource1.pi_icon_png;
            image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(pi_logo);

            System.Drawing.Bitmap rysunek = profile_IPE.Resource1.dwuteownik_IPE;
            Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(rysunek);



            //Ściągając dane na grid
            if (Settings1.Default.Osie == true) checkbox_rysujosie.IsChecked = true; ;
            if (Settings1.Default.Osie == false) checkbox_rysujosie.IsChecked = false; ;
            if (Settings1.Default.Warstwa == true) checkbox_dedykowana_warstwa.IsChecked = true; ;
            if (Settings1.Default.Warstwa == false) checkbox_dedykowana_warstwa.IsChecked = false; ;
            // Each stored option restores one radio button. A value outside 0–2 leaves the group
            // as defined in the XAML.
            if (Settings1.Default.Polozenie == 0) radiobutton_dół.IsChecked = true;
            if (Settings1.Default.Polozenie == 1) radiobutton_srodek.IsChecked = true;
            if (Settings1.Default.Polozenie == 2) radiobutton_gora.IsChecked = true;
            if (Settings1.Default.Kreskuj == true) checkbox_kreskuj.IsChecked = true; ;
            if (Settings1.Default.Kreskuj == false) checkbox_kreskuj.IsChecked = false; ;
            if (Settings1.Default.Obrot == true) checkbox_obrot.IsChecked = true; ;
            if (Settings1.Default.Obrot == false) checkbox_obrot.IsChecked = false; ;

            if (Settings1.Default.Widok == 0) radiobutton_profil.IsChecked = true;
            if (Settings1.Default.Widok == 1) radiobutton_Widok_góra.IsChecked = true;
            if (Settings1.Default.Widok == 2) radiobutton_Widok_bok.IsChecked = true;

            //od razu aktualizacja
            Createkolumnifnotexist();
            // dt is loaded here only to count rows. The grid is bound later by
            // Wyswietl_dane_w_grid, which reads the table again.
            Pobierz_dane_profili();
            int rowCount = dt.Rows.Count;
            // An empty table is seeded with the built-in IPE 80 to IPE 500 rows. A table with any
            // rows is left untouched, so edited data survives.
            if (rowCount == 0)
            {
                Wstaw_dane_profili();
            }
            Wyswietl_dane_w_grid();
            // A stored index beyond the row count, for example after rows were removed, gives no
            // valid selection. The draw button then asks the user to pick a row.
            dataGrid.SelectedIndex = Settings1.Default.Index;
        }

        /// <summary>
        /// Adds PI_STAL (ACI 4), PI_STAL_SZRAF (ACI 254) and PI_STAL_OSIE (ACI 1) to the active
        /// drawing when missing. Existing layers keep their properties, so running it repeatedly
        /// changes nothing.
        /// </summary>
        public void Wstawwarstwy()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database WorkingDatabase = doc.Database;
            Transaction transaction = WorkingDatabase.TransactionManager.StartTransaction();
            using (transaction)
            {
                //layers
                LayerTable lt = (LayerTable)transaction.GetObject(WorkingDatabase.LayerTableId, OpenMode.ForRead);
                // The layer table is opened for read first and upgraded to write only when a layer
                // must actually be added.
                if (!lt.Has("PI_STAL"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL";
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 4);
                    // UpgradeOpen is called only while the table is not yet open for write. The table is opened for read first
                    // so that write access is taken only when something must be added.
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId lt_id = lt.Add(ltr);
                    transaction.AddNewlyCreatedDBObject(ltr, true);
                }
                //tworzenie nowej warstwy do sląskowników oraz hatchy
                if (!lt.Has("PI_STAL_SZRAF"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL_SZRAF";
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 254);
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId lt_id = lt.Add(ltr);
                    transaction.AddNewlyCreatedDBObject(ltr, true);
                }
                // The axes layer is red (ACI 1), matching the colour index the drawing routines
                // set directly on axis lines.
                if (!lt.Has("PI_STAL_OSIE"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL_OSIE";
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId lt_id = lt.Add(ltr);
                    transaction.AddNewlyCreatedDBObject(ltr, true);
                }
                // Commit is required even when nothing was added; otherwise the new layers would
                // be lost when the using block disposes the transaction.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Loads the whole table into a new DataTable and binds the grid to its DefaultView.
        /// Replacing dt gives the grid a fresh view rather than updating the old one.
        /// </summary>
        public void Wyswietl_dane_w_grid()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Dwuteowniki_IPE";
            // The select is executed once here and again by the adapter in Fill. Only the
            // adapter's pass produces the rows.
            cmd.ExecuteNonQuery();
            dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);
            // The grid's columns come straight from the table, so the drawing routines' column
            // indices depend on this column order.
            dataGrid.ItemsSource = dt.DefaultView;
            db_con.Close();
        }

        /// <summary>
        /// Inserts 16 IPE rows with positional values in CREATE TABLE order: name, mass, h, b, tw,
        /// tf, r, A, hi, d, bolt, pmin, pmax. Only h, b, tw, tf and r (indices 2 to 6) are used for
        /// drawing.
        /// </summary>
        public void Wstaw_dane_profili()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;

            // For IPE 80: h = 80, b = 46, tw = 3.8, tf = 5.2 and r = 5.0, all in millimetres.
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 80','6.0','80','46','3.8','5.2','5.0','7.64','69.6','59.6','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 100','8.1','100','55','4.1','5.7','7.0','10.3','88.6','74.6','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 120','10.4','120','64','4.4','6.3','7.0','13.2','107.4','93.4','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 140','12.9','140','73','4.7','6.9','7.0','16.4','126.2','112.2','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 160','15.8','160','82','5.0','7.4','9.0','20.1','145.2','127.2','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 180','18.8','180','91','5.3','8.0','9.0','23.9','164.0','146.0','M10','48','48')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 200','22.4','200','100','5.6','8.5','12.0','28.5','183.0','159.0','M10','54','58')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 220','26.2','220','110','5.9','9.2','12.0','33.4','201.6','177.6','M12','60','62')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 240','30.7','240','120','6.2','9.8','15.0','39.1','220.4','190.4','M12','66','68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 270','36.1','270','135','6.6','10.2','15.0','45.9','249.6','219.6','M16','72','72')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 300','42.2','300','150','7.1','10.7','15.0','53.8','278.6','248.6','M16','72','86')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 330','49.1','330','160','7.5','11.5','18.0','62.6','307.0','271.0','M16','78','96')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 360','57.1','360','170','8.0','12.7','18.0','72.7','334.6','298.6','M22','88','88')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 400','66.3','400','180','8.6','13.5','21.0','84.5','373.0','331.0','M22','96','98')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 450','77.6','450','190','9.4','14.6','21.0','98.8','420.8','378.8','M24','100','102')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPE VALUES ('IPE 500','90.7','500','200','10.2','16.0','21.0','115.5','468.0','426.0','M24','102','112')";
            cmd.ExecuteNonQuery();
            // The inserts run without a transaction, so an error partway leaves the rows already
            // inserted in the table.
            db_con.Close();
        }

        /// <summary>
        /// Fills dt without binding it. UserControl_Loaded uses it only for the emptiness check.
        /// </summary>
        public void Pobierz_dane_profili()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Dwuteowniki_IPE";
            cmd.ExecuteNonQuery();
            dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);
            db_con.Close();
        }

        /// <summary>
        /// CREATE TABLE IF NOT EXISTS leaves an existing table and its rows unchanged, so this runs
        /// safely on every load.
        /// </summary>
        public void Createkolumnifnotexist()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // Column positions fix the row indices the drawing code reads: h is 2, b is 3, tw is
            // 4, tf is 5 and r is 6.
            cmd.CommandText = @"CREATE TABLE IF NOT EXISTS Dwuteowniki_IPE ([Oznaczenie]  Varchar(50), [Masa] DOUBLE, [h] INT, [b] INT, [tw] DOUBLE, [tf] DOUBLE, [r] DOUBLE,  [A] Double, [hi] DOUBLE, [d] DOUBLE, [śruba] Varchar(50), [pmin] INT, [pmax] INT)";
            cmd.ExecuteNonQuery();
            db_con.Close();
        }

        /// <summary>
        /// Converts a GDI bitmap to a WPF BitmapImage by encoding it as PNG into memory and
        /// decoding it back.
        /// </summary>
        public BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            MemoryStream ms = new MemoryStream();
            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // The stream is rewound after Save so BitmapImage reads the PNG from its first byte.
            ms.Position = 0;
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            // OnLoad makes EndInit decode the whole image immediately, so the stream is no longer
            // read after this method returns.
            bi.CacheOption = BitmapCacheOption.OnLoad;
            bi.EndInit();
            return bi;
        }

    }
}
