/*
 * Runs a WPF dialog inside ZwCAD that lists UPN channel sections from a local SQLite table and
 * draws the chosen section into the active drawing. When the control loads, it makes sure the
 * table exists, fills it with 18 sections if it is empty, binds the rows to the grid and restores
 * the last choices from Settings1. The draw button creates the PI_ layers, closes the host window,
 * runs one of three drawing routines and then stores the choices again. The cross-section routine
 * builds a closed polyline with bulged fillets, an optional solid hatch and optional axes, then
 * hands them to a drag jig; the two view routines instead offset lines from an axis line the user
 * picks. All three read dimensions by column index from the selected grid row and divide them by
 * the unit factor held in the shared mnoznik field.
 */
using System;
using System.Linq;
using System.Windows;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.Runtime;
using System.Data;
using System.Windows.Controls;
using System.Data.SQLite;
using System.Diagnostics;
using System.Windows.Media.Imaging;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using baza_zbrojenia;

namespace profile_UPN
{
    /// <summary>
    /// Logika interakcji dla klasy UserControl1.xaml
    /// </summary>

    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Kept as one closed connection; each database method opens it, runs its commands and
        /// closes it again before returning.
        /// </summary>
        SQLiteConnection db_con;
        /// <summary>
        /// Replaced by a fresh DataTable every time Pobierz_dane_profili or Wyswietl_dane_w_grid
        /// runs; the grid binds to the copy made by the latter.
        /// </summary>
        DataTable dt;

        /// <summary>
        /// Local file path of the plugin assembly; the constructor uses its directory to find the
        /// Bazy subfolder that holds the database file.
        /// </summary>
        String path = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;

        /// <summary>
        /// Read once, when the control is constructed, so a unit change made while the dialog is
        /// open is not seen. 4, 5 and 6 are the millimetre, centimetre and metre codes of INSUNITS.
        /// </summary>
        int insunits = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));
        /// <summary>
        /// Divisor that turns the millimetre values in the table into drawing units: 1 for mm, 10
        /// for cm, 1000 for m. With any other INSUNITS it keeps its previous value, which starts at
        /// 1.
        /// </summary>
        int mnoznik = 1;

        /// <summary>
        /// Makes the grid read-only and builds the connection string to Bazy\profile.wgb next to
        /// the assembly; the file is not opened until a database method runs.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
            this.dataGrid.CanUserAddRows = false;
            this.dataGrid.CanUserDeleteRows = false;
            this.dataGrid.IsReadOnly = true;
            
            // A missing file is not reported here; the first Open call in the Loaded handler is
            // where SQLite meets it.
            string str1 = System.IO.Path.GetDirectoryName(path) + "\\Bazy\\profile.wgb";
            db_con = new SQLiteConnection("Data Source = " + str1 + "; Version = 3");
        }

        /// <summary>
        /// Does nothing but warn until a grid row is selected. The layers are created first, so the
        /// PI_STAL names that the drawing routines assign already exist. Each view option closes
        /// the host window before drawing, so its prompts and drag run in the editor without the
        /// dialog.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid.SelectedIndex == -1)
            {
                System.Windows.MessageBox.Show("Wybierz rekord z tabeli powyżej", "Przybornik-Info");
            }
            else
            {
                Wstawwarstwy();

                // The three radio buttons share one choice, so at most one routine runs. If none
                // is checked, nothing is drawn, but the settings below are still saved.
                if (radiobutton_profil.IsChecked == true)
                {
                    System.Windows.Window.GetWindow(this).Close();
                    // After Close the control object is still alive, so the routine can still read
                    // dataGrid.SelectedItem and the check boxes.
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
                // Saved after drawing, so the row and options chosen this time are selected again
                // the next time the dialog loads.
                Settings1.Default.Index = dataGrid.SelectedIndex;
                // A null IsChecked (three-state box) matches neither test and leaves the stored
                // value unchanged; the same holds for each pair below.
                if (checkbox_rysujosie.IsChecked == true) Settings1.Default.Osie = true;
                if (checkbox_rysujosie.IsChecked == false) Settings1.Default.Osie = false;
                if (checkbox_dedykowana_warstwa.IsChecked == true) Settings1.Default.Warstwa = true;
                if (checkbox_dedykowana_warstwa.IsChecked == false) Settings1.Default.Warstwa = false;

                // Polozenie stores the anchor: 0 bottom, 1 middle, 2 top. The Loaded handler reads
                // these same codes back.
                if (radiobutton_dół.IsChecked == true) Settings1.Default.Polozenie = 0;
                if (radiobutton_srodek.IsChecked == true) Settings1.Default.Polozenie = 1;
                if (radiobutton_gora.IsChecked == true) Settings1.Default.Polozenie = 2;

                if (checkbox_kreskuj.IsChecked == true) Settings1.Default.Kreskuj = true;
                if (checkbox_kreskuj.IsChecked == false) Settings1.Default.Kreskuj = false;

                // Obrot stores the rotation in degrees, and Widok stores 0 for cross-section, 1
                // for top view and 2 for side view.
                if (radiobutton_0_stopni.IsChecked == true) Settings1.Default.Obrot = 0;
                if (radiobutton_90_stopni.IsChecked == true) Settings1.Default.Obrot = 90;
                if (radiobutton_180_stopni.IsChecked == true) Settings1.Default.Obrot = 180;
                if (radiobutton_270_stopni.IsChecked == true) Settings1.Default.Obrot = 270;

                if (radiobutton_profil.IsChecked == true) Settings1.Default.Widok = 0;
                if (radiobutton_Widok_góra.IsChecked == true) Settings1.Default.Widok = 1;
                if (radiobutton_Widok_bok.IsChecked == true) Settings1.Default.Widok = 2;
            }
        }
        /// <summary>
        /// Draws the side view of the channel as four lines parallel to an axis line the user
        /// picks: the outer flange faces at ±h/2 and the inner flange faces at ±(h/2 − tf). For UPN
        /// 100 in a millimetre drawing these sit at ±50 and ±41.5.
        /// </summary>
        void RysujWidokzBoku()
        {
            // Same unit mapping as in the other two routines; mnoznik is a field, so the last
            // value set here stays for later calls.
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;

            double h = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;   //d-wysokość belki
            double tf = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik;   //tf-grubość półki

            Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;

            PromptSelectionOptions opts = new PromptSelectionOptions();
            PromptSelectionResult res = acDoc.Editor.SelectImplied();

            // Both flags decide whether the new lines go to model space or paper space.
            bool isInModel = Czymodel();
            bool placeInPaper = IsInLayoutPaper();
            int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            opts.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            opts.SingleOnly = true;
            // SingleOnly ends the selection after one pick, so the loop below usually sees one
            // object.
            res = acDoc.Editor.GetSelection(opts);

            // Cancel leaves without a transaction or a message; any other non-OK status reaches
            // the message in the else branch.
            if (res.Status == PromptStatus.Cancel) return;
            using (Transaction tr = acDoc.Database.TransactionManager.StartTransaction())
            {
                if (res.Status == PromptStatus.OK)
                {
                    // tworzenie Group dla nowych linii
                    DBDictionary groupDictionary = (DBDictionary)tr.GetObject(acCurDb.GroupDictionaryId, OpenMode.ForWrite);
                    // A new group is made on each call and registered in the drawing's group
                    // dictionary under the key "*", so the lines this call creates select
                    // together.
                    Group myGroup = new Group();
                    groupDictionary.SetAt("*", myGroup);

                    // Otwieracie tabeli przestrzeni rysunkowej
                    BlockTable bt = tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                    // Otwieracie rekordu przesrzeni modelu
                    BlockTableRecord ms;

                    // Model space is used unless the drawing is on a layout and the paper-space
                    // viewport is current, which is the only case where IsInLayoutPaper returns
                    // true.
                    if (isInModel || !placeInPaper) ms = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    else ms = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;

                    SelectionSet set = res.Value;
                    foreach (ObjectId obj in set.GetObjectIds())
                    {
                        // Opened for write because the picked axis gets a new linetype further
                        // down.
                        Entity ent = tr.GetObject(obj, OpenMode.ForWrite) as Entity;
                        //tworzenie typów linii
                        string entlonglinia_typ = ent.ToString();
                        string pi = "PI_";
                        // Linetypes are looked up by name and added only when missing. Whichever
                        // routine runs first in a drawing fixes the pattern: this side view
                        // defines KRESKA_KROPKA ten times longer (39.65) than the other two
                        // routines do (3.965).
                        LinetypeTable lt = (LinetypeTable)tr.GetObject(acCurDb.LinetypeTableId, OpenMode.ForWrite);
                        if (lt.Has(pi + "KRESKOWA(13mm)") == false)
                        {
                            LinetypeTableRecord lttr = new LinetypeTableRecord();
                            lttr.Name = pi + "KRESKOWA(13mm)";
                            lttr.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            // The pattern length is the sum of the absolute dash values: 1.56 dash
                            // plus 0.39 gap gives 1.95. A negative length is a gap.
                            lttr.PatternLength = 1.95;
                            lttr.NumDashes = 2;
                            lttr.SetDashLengthAt(0, 1.56);
                            lttr.SetDashLengthAt(1, -0.39);

                            ObjectId Linetype = lt.Add(lttr);
                            tr.AddNewlyCreatedDBObject(lttr, true);
                        }

                        if (lt.Has(pi + "KRESKA_KROPKA(13mm)") == false)
                        {
                            LinetypeTableRecord lttr = new LinetypeTableRecord();
                            lttr.Name = pi + "KRESKA_KROPKA(13mm)";
                            lttr.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // 31.2 + 3.9 + 0.65 + 3.9 = 39.65: a long dash, a gap, a dot and a
                            // gap.
                            lttr.PatternLength = 39.65;
                            lttr.NumDashes = 4;
                            lttr.SetDashLengthAt(0, 31.2);
                            lttr.SetDashLengthAt(1, -3.90);
                            lttr.SetDashLengthAt(2, 0.65);
                            lttr.SetDashLengthAt(3, -3.90);

                            ObjectId Linetype = lt.Add(lttr);
                            tr.AddNewlyCreatedDBObject(lttr, true);
                        }

                        // The entity type is checked by its class name text. Anything other than a
                        // Line gets a message, and the loop goes on; the group is still committed.
                        if (entlonglinia_typ == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line longline = ent as Line;
                            longline.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            // Unit direction of the axis, rotated a quarter turn in the XY plane.
                            // For an axis running along +X, perpWektor is (0, 1, 0). Its Z is 0,
                            // so the offsets stay at the axis's elevation.
                            Vector3d line_wektor2 = longline.EndPoint - longline.StartPoint;
                            Vector3d wektor_normalny = (line_wektor2 * (1.0 / line_wektor2.Length));
                            Vector2d perpendic = new Vector2d(wektor_normalny.X, wektor_normalny.Y).RotateBy(Math.PI / 2);
                            Point2d perp = new Point2d(longline.StartPoint.X, longline.StartPoint.Y) + perpendic;
                            Vector3d perpWektor = new Point3d(perp.X, perp.Y, longline.StartPoint.Z) - longline.StartPoint;

                            //Uwaga tutaj ustawiane jest przesunięcie osi rysunku
                            Point3d ptS_start = longline.StartPoint + (perpWektor) * h / 2;
                            Point3d ptS_end = longline.EndPoint + (perpWektor) * h / 2;
                            Point3d ptS_start1 = longline.StartPoint - (perpWektor) * h / 2;
                            Point3d ptS_end1 = longline.EndPoint - (perpWektor) * h / 2;

                            using (Line lineStegi_start = new Line(ptS_start, ptS_end))
                            {
                                // ACI colour 2 is set directly on the entity, so it holds whether
                                // or not the PI_STAL layer is used.
                                lineStegi_start.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    lineStegi_start.Layer = "PI_STAL";
                                }
                                ms.AppendEntity(lineStegi_start);
                                tr.AddNewlyCreatedDBObject(lineStegi_start, true);
                                myGroup.Append(lineStegi_start.ObjectId);
                            }
                            using (Line lineStegi_start1 = new Line(ptS_start1, ptS_end1))
                            {
                                lineStegi_start1.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    lineStegi_start1.Layer = "PI_STAL";
                                }
                                ms.AppendEntity(lineStegi_start1);
                                tr.AddNewlyCreatedDBObject(lineStegi_start1, true);
                                myGroup.Append(lineStegi_start1.ObjectId);
                            }
                            // The inner flange faces sit tf inward from the outer ones; for UPN
                            // 100 that is 50 − 8.5 = 41.5.
                            Point3d ptS_startp = longline.StartPoint + (perpWektor) * (h / 2 - tf);
                            Point3d ptS_endp = longline.EndPoint + (perpWektor) * (h / 2 - tf);
                            Point3d ptS_start1p = longline.StartPoint - (perpWektor) * (h / 2 - tf);
                            Point3d ptS_end1p = longline.EndPoint - (perpWektor) * (h / 2 - tf);

                            using (Line lineStegi_startp = new Line(ptS_startp, ptS_endp))
                            {
                                lineStegi_startp.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    lineStegi_startp.Layer = "PI_STAL";
                                }
                                ms.AppendEntity(lineStegi_startp);
                                tr.AddNewlyCreatedDBObject(lineStegi_startp, true);
                                myGroup.Append(lineStegi_startp.ObjectId);
                            }
                            using (Line lineStegi_start1p = new Line(ptS_start1p, ptS_end1p))
                            {
                                lineStegi_start1p.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    lineStegi_start1p.Layer = "PI_STAL";
                                }
                                ms.AppendEntity(lineStegi_start1p);
                                tr.AddNewlyCreatedDBObject(lineStegi_start1p, true);
                                myGroup.Append(lineStegi_start1p.ObjectId);
                            }
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }
                    // The group object joins the transaction only after its members were appended;
                    // Rysuj_profil adds it straight after creating it.
                    tr.AddNewlyCreatedDBObject(myGroup, true);
                    tr.Commit();
                }
                else
                {
                    System.Windows.MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }
        }
        /// <summary>
        /// Draws the top view as lines parallel to a picked axis: the web back, the flange tips
        /// and, dashed in red, the hidden inner face of the web. Only b, tw and e are read.
        /// </summary>
        void RysujWidokzGory()
        {
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;

            double b = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;    //b-szer belki
            double tw = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;    //tw-grubość środnika
            // Column 13 holds e in centimetres (1.55 for UPN 100); ×10 turns it into millimetres
            // before the unit divisor is applied.
            double e = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[13]) * 10 / mnoznik;


            Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;

            PromptSelectionOptions opts = new PromptSelectionOptions();
            PromptSelectionResult res = acDoc.Editor.SelectImplied();

            bool isInModel = Czymodel();
            bool placeInPaper = IsInLayoutPaper();
            int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            opts.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            opts.SingleOnly = true;
            res = acDoc.Editor.GetSelection(opts);

            if (res.Status == PromptStatus.Cancel) return;

            using (Transaction tr = acDoc.Database.TransactionManager.StartTransaction())
            {
                if (res.Status == PromptStatus.OK)
                {
                    // tworzenie Group dla nowych linii
                    DBDictionary groupDictionary = (DBDictionary)tr.GetObject(acCurDb.GroupDictionaryId, OpenMode.ForWrite);
                    Group myGroup = new Group();
                    groupDictionary.SetAt("*", myGroup);

                    // Otwieracie tabeli przestrzeni rysunkowej
                    BlockTable bt = tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                    // Otwieracie rekordu przesrzeni modelu
                    BlockTableRecord ms;

                    if (isInModel || !placeInPaper) ms = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    else ms = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;

                    SelectionSet set = res.Value;
                    foreach (ObjectId obj in set.GetObjectIds())
                    {
                        Entity ent = tr.GetObject(obj, OpenMode.ForWrite) as Entity;

                        //tworzenie typów linii
                        string entlonglinia_typ = ent.ToString();
                        string pi = "PI_";
                        LinetypeTable lt = (LinetypeTable)tr.GetObject(acCurDb.LinetypeTableId, OpenMode.ForWrite);
                        if (lt.Has(pi + "KRESKOWA(13mm)") == false)
                        {
                            LinetypeTableRecord lttr = new LinetypeTableRecord();
                            lttr.Name = pi + "KRESKOWA(13mm)";
                            lttr.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            lttr.PatternLength = 1.95;
                            lttr.NumDashes = 2;
                            lttr.SetDashLengthAt(0, 1.56);
                            lttr.SetDashLengthAt(1, -0.39);

                            ObjectId Linetype = lt.Add(lttr);
                            tr.AddNewlyCreatedDBObject(lttr, true);
                        }

                        if (lt.Has(pi + "KRESKA_KROPKA(13mm)") == false)
                        {
                            LinetypeTableRecord lttr = new LinetypeTableRecord();
                            lttr.Name = pi + "KRESKA_KROPKA(13mm)";
                            lttr.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // This pattern is a tenth of the size that RysujWidokzBoku uses for
                            // the same name; the copy found in the drawing first is kept.
                            lttr.PatternLength = 3.965;
                            lttr.NumDashes = 4;
                            lttr.SetDashLengthAt(0, 3.12);
                            lttr.SetDashLengthAt(1, -0.39);
                            lttr.SetDashLengthAt(2, 0.065);
                            lttr.SetDashLengthAt(3, -0.39);

                            ObjectId Linetype = lt.Add(lttr);
                            tr.AddNewlyCreatedDBObject(lttr, true);
                        }


                        if (entlonglinia_typ == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line longline = ent as Line;
                            longline.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            Vector3d line_wektor2 = longline.EndPoint - longline.StartPoint;
                            Vector3d wektor_normalny = (line_wektor2 * (1.0 / line_wektor2.Length));
                            Vector2d perpendic = new Vector2d(wektor_normalny.X, wektor_normalny.Y).RotateBy(Math.PI / 2);
                            Point2d perp = new Point2d(longline.StartPoint.X, longline.StartPoint.Y) + perpendic;
                            Vector3d perpWektor = new Point3d(perp.X, perp.Y, longline.StartPoint.Z) - longline.StartPoint;
                            // In the top view the web back lies e to one side of the axis and the
                            // flange tips lie b - e to the other. For UPN 100 these are 15.5 and
                            // 34.5.
                            Point3d ptS_start1 = longline.StartPoint - (perpWektor) * (b - e);
                            Point3d ptS_end1 = longline.EndPoint - (perpWektor) * (b - e);
                            Point3d ptS_start = longline.StartPoint + (perpWektor) * e;
                            Point3d ptS_end = longline.EndPoint + (perpWektor) * e;
                            using (Line lineStegi_start = new Line(ptS_start1, ptS_end1))
                            {
                                lineStegi_start.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    lineStegi_start.Layer = "PI_STAL";
                                }
                                ms.AppendEntity(lineStegi_start);
                                tr.AddNewlyCreatedDBObject(lineStegi_start, true);
                                myGroup.Append(lineStegi_start.ObjectId);
                            }
                            using (Line lineStegi_start = new Line(ptS_start, ptS_end))
                            {
                                lineStegi_start.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    lineStegi_start.Layer = "PI_STAL";
                                }
                                ms.AppendEntity(lineStegi_start);
                                tr.AddNewlyCreatedDBObject(lineStegi_start, true);
                                myGroup.Append(lineStegi_start.ObjectId);
                            }
                            // The inner web face lies tw closer to the axis than the web back: for
                            // UPN 100, 15.5 − 6 = 9.5. It gets the dashed linetype because it is
                            // hidden in this view.
                            Point3d ptS_start1p = longline.StartPoint + (perpWektor) * (e - tw);
                            Point3d ptS_endp = longline.EndPoint + (perpWektor) * (e - tw);
                            using (Line lineStegi_start1p = new Line(ptS_start1p, ptS_endp))
                            {
                                lineStegi_start1p.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    lineStegi_start1p.Layer = "PI_STAL";
                                }
                                lineStegi_start1p.Linetype = "PI_KRESKOWA(13mm)";
                                ms.AppendEntity(lineStegi_start1p);
                                tr.AddNewlyCreatedDBObject(lineStegi_start1p, true);
                                myGroup.Append(lineStegi_start1p.ObjectId);
                            }
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }
                    tr.AddNewlyCreatedDBObject(myGroup, true);
                    tr.Commit();
                }
                else
                {
                    System.Windows.MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś.");
                }
            }
        }
        /// <summary>
        /// Builds the channel cross-section as one closed polyline with its anchor at point1, the
        /// outer web face at mid-height. It optionally adds a solid hatch and two centroid axes,
        /// applies the rotation and the UCS, and then lets the user drag the group into place. Any
        /// exception is written to the command line, and the transaction is disposed without
        /// commit.
        /// </summary>
        void Rysuj_profil()
        {
            try
            {
                if (insunits == 4) mnoznik = 1;
                if (insunits == 5) mnoznik = 10;
                if (insunits == 6) mnoznik = 1000;

                double h = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;   //d-wysokość belki
                double b = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;   //b-szerokość belki
                double tw = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;   //tw-grubość środnika
                double tf = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik;   //tf-grubość półki
                double r1 = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[6]) / mnoznik;   //r1-promień zaokrąglenia środnika
                double r2 = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[7]) / mnoznik;   //r2-promień zaokrąglenia półki
                double d = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[9]) / mnoznik;
                // i is the slope of the inner flange face in percent: 8 % unless h is above 300
                // mm, then 5 %. SHIFT_FLANGE is the distance from the flange tip to where the face
                // is exactly tf thick.
                int i = 8;
                double SHIFT_FLANGE = b / 2;
                // h is already in drawing units, so the 300 mm limit is divided by the same
                // factor; with mnoznik 10, UPN 320 gives 32 > 30 and takes the 5 % branch.
                if (h > 300.0 / mnoznik)
                {
                    i = 5;
                    SHIFT_FLANGE = (b - tw) / 2;
                }

                double e = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[13]) * 10 / mnoznik;


                Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Database acCurDb = acDoc.Database;
                Editor acEd = acDoc.Editor;

                bool isInModel = Czymodel();
                bool placeInPaper = IsInLayoutPaper();
                int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

                Point3d point1 = new Point3d(-100000, -100000, 0);
                // The jig receives point1 before the shifts below; only the geometry uses the
                // shifted point.
                DrawJigger7 drawJigger = new DrawJigger7(point1);

                // Shifting point1 left by e puts the web's outer face e to the left of the base
                // point, so the vertical centroid axis (drawn at point1.X + e) passes through the
                // base point. For UPN 100, e = 1.55 * 10 = 15.5 mm.
                point1 = new Point3d(point1.X - e, point1.Y, point1.Z);
                // Middle anchor at 90°: the −e and +e cancel in X, and Y drops by e; for UPN 100
                // point1 becomes (−100000, −100015.5). At 180° and 270° only the initial −e shift
                // applies, whatever the anchor.
                if (radiobutton_srodek.IsChecked == true && radiobutton_90_stopni.IsChecked == true)
                {
                    point1 = new Point3d(point1.X + e, point1.Y - e, point1.Z);
                }
                // For "Góra" at 0° the outer face of the top flange goes through the base point:
                // h/2 down from it.
                if (radiobutton_gora.IsChecked == true && radiobutton_0_stopni.IsChecked == true)
                {
                    point1 = new Point3d(point1.X, point1.Y - h / 2, point1.Z);
                }
                if (radiobutton_gora.IsChecked == true && radiobutton_90_stopni.IsChecked == true)
                {
                    // Top anchor at 90°: X is back at its start, and Y drops by the full width b
                    // (50 for UPN 100).
                    point1 = new Point3d(point1.X + e, point1.Y - b, point1.Z);
                }
                // For "Dół" at 0° the outer face of the bottom flange goes through the base point:
                // h/2 up from it.
                if (radiobutton_dół.IsChecked == true && radiobutton_0_stopni.IsChecked == true)
                {
                    point1 = new Point3d(point1.X, point1.Y + h / 2, point1.Z);
                }
                if (radiobutton_dół.IsChecked == true && radiobutton_90_stopni.IsChecked == true)
                {
                    point1 = new Point3d(point1.X + e, point1.Y, point1.Z);
                }


                Matrix3d oldUCSw2d = acEd.CurrentUserCoordinateSystem;
                CoordinateSystem3d coordsys2d = oldUCSw2d.CoordinateSystem3d;
                // Maps UCS coordinates to world coordinates, so geometry built in the plain XY
                // frame ends up in the current UCS plane.
                Matrix3d sccs2w = Matrix3d.AlignCoordinateSystem(Point3d.Origin,
                  Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                  coordsys2d.Origin, coordsys2d.Xaxis,
                  coordsys2d.Yaxis, coordsys2d.Zaxis);

                double kat = 0;
                if (radiobutton_90_stopni.IsChecked == true) kat = 90;
                if (radiobutton_180_stopni.IsChecked == true) kat = 180;
                if (radiobutton_270_stopni.IsChecked == true) kat = 270;
                // Rotation about the current UCS Z axis through the shifted point1; it is only
                // applied when kat is not 0.
                Matrix3d rot = Matrix3d.Rotation(Math.PI * kat / 180, coordsys2d.Zaxis, point1);

                using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
                {
                    DBDictionary groupDictionary = (DBDictionary)tr.GetObject(acCurDb.GroupDictionaryId, OpenMode.ForWrite);
                    Group myGroup = new Group();
                    // Each call adds a new group; adding it to the transaction right away lets
                    // entities be appended to it in the same transaction.
                    groupDictionary.SetAt("*", myGroup);
                    tr.AddNewlyCreatedDBObject(myGroup, true);
                    BlockTable bt = tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord ms;

                    // The same choice as in the view routines, written the other way round: paper
                    // space only on a layout with the paper-space viewport current.
                    if (!isInModel && placeInPaper) ms = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    else ms = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                    // With s = i/100 and tan α = s: ctgaH = r1·sin α and MC_SIN_aH = ctgaH/s =
                    // r1·cos α. For UPN 100 (r1 = 8.5, s = 0.08) that gives 0.678 and 8.473; they
                    // place the root fillet's tangent points relative to its centre.
                    double mczwH = r1 * r1 / (1 + 1 / (0.01 * i * 0.01 * i));
                    double ctgaH = Math.Sqrt(mczwH);
                    double MC_SIN_aH = ctgaH / (0.01 * i);
                    // wspL is how much the sloped inner face rises between the reference point,
                    // SHIFT_FLANGE from the tip, and the root fillet's tangent point. For UPN 100:
                    // 0.08·(50 − 25 − 6 − 8.5 + 0.678) ≈ 0.894.
                    double wspL = 0.01 * i * (b - SHIFT_FLANGE - tw - r1 + ctgaH);

                    // This tangent point on the web and the one below share the fillet centre's
                    // height, which lies r1·cos α beyond the flange tangent point.
                    Point2d ptS_startP = new Point2d(point1.X + tw, point1.Y + h / 2 - tf - wspL - MC_SIN_aH);//5
                    Point2d ptS_start2 = new Point2d(point1.X + tw, point1.Y - h / 2 + tf + wspL + MC_SIN_aH);//6
                    Point2d ptS_end2L = new Point2d(point1.X + tw + r1 - ctgaH, point1.Y - h / 2 + tf + wspL);//7

                    double mczw = r2 * r2 / (1 + 1 / (0.01 * i * 0.01 * i));
                    double ctga = Math.Sqrt(mczw);
                    double MC_SIN_a = ctga / (0.01 * i);
                    // For the toe fillet, wsp is the drop of the face from the reference point to
                    // x = b − r2; for UPN 100: 0.08·(25 − 4.5) = 1.64. The flange is thinner than
                    // tf there.
                    double wsp = 0.01 * i * (SHIFT_FLANGE - r2);

                    Point2d ptS_end3 = new Point2d(point1.X + b - r2 + ctga, point1.Y - h / 2 + tf - wsp);//8
                    Point2d ptS_end4 = new Point2d(point1.X + b, point1.Y - h / 2 + tf - wsp - MC_SIN_a);//9
                    Point2d ptS_end1 = new Point2d(point1.X + b, point1.Y - h / 2);//10
                    Point2d ptS_start1 = new Point2d(point1.X, point1.Y - h / 2);//11
                    Point2d ptS_end6 = new Point2d(point1.X, point1.Y + h / 2);//2
                    Point2d ptS_end7 = new Point2d(point1.X + b, point1.Y + h / 2);//3
                    Point2d ptS_end8 = new Point2d(point1.X + b, point1.Y + h / 2 - tf + wsp + MC_SIN_a);//4
                    Point2d ptS_end9 = new Point2d(point1.X + b - r2 + ctga, point1.Y + h / 2 - tf + wsp);//5
                    Point2d ptS_end10 = new Point2d(point1.X + tw + r1 - ctgaH, point1.Y + h / 2 - tf - wspL);//9
                    // Polyline bulge is tan(sweep/4): 0.391 ≈ tan((90° − atan 0.08)/4), about an
                    // 85.4° arc. 0.39965 is the same formula with slope 0.05. The sign sets the
                    // turning direction of each fillet.
                    double ew = 0.391;
                    if (i == 5) ew = 0.39965;
                    Polyline lwPolyline1 = new Polyline();
                    // A bulge on a vertex bends the segment to the next vertex, so fillets sit on
                    // vertices 1, 3, 9 and 11, and the closing segment from 11 back to 0 is the
                    // root arc at the top.
                    lwPolyline1.AddVertexAt(0, ptS_startP, 0, 0, 0);//5
                    lwPolyline1.AddVertexAt(1, ptS_start2, ew, 0, 0);//6
                    lwPolyline1.AddVertexAt(2, ptS_end2L, 0, 0, 0);//7
                    lwPolyline1.AddVertexAt(3, ptS_end3, -ew, 0, 0);//8
                    lwPolyline1.AddVertexAt(4, ptS_end4, 0, 0, 0);//9
                    lwPolyline1.AddVertexAt(5, ptS_end1, 0, 0, 0);//10
                    lwPolyline1.AddVertexAt(6, ptS_start1, 0, 0, 0);//11
                    lwPolyline1.AddVertexAt(7, ptS_end6, 0, 0, 0);//2
                    lwPolyline1.AddVertexAt(8, ptS_end7, 0, 0, 0);//3
                    lwPolyline1.AddVertexAt(9, ptS_end8, -ew, 0, 0);//4
                    lwPolyline1.AddVertexAt(10, ptS_end9, 0, 0, 0);//5
                    lwPolyline1.AddVertexAt(11, ptS_end10, ew, 0, 0);//9
                    lwPolyline1.Closed = true;

                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                    {
                        lwPolyline1.Layer = "PI_STAL";
                    }
                    // The chosen rotation is applied about point1 in the unrotated frame first. Then
                    // the outline goes from the UCS into world coordinates, so the profile lies in
                    // the current UCS plane.
                    if (kat != 0)
                    {
                        lwPolyline1.TransformBy(rot);
                    }
                    // Applied after the rotation so the rotation happens about point1 in the plain
                    // frame; swapping the two calls would rotate about a point read in the wrong
                    // frame.
                    lwPolyline1.TransformBy(sccs2w);
                    Hatch hatchobj = new Hatch();
                    // The hatch is appended before the polyline and so sits before it in the
                    // block's entity order.
                    ms.AppendEntity(hatchobj);
                    tr.AddNewlyCreatedDBObject(hatchobj, true);
                    myGroup.Append(hatchobj.ObjectId);
                    ms.AppendEntity(lwPolyline1);
                    myGroup.Append(lwPolyline1.ObjectId);
                    tr.AddNewlyCreatedDBObject(lwPolyline1, true);
                    // ObjectIdCollection beziehen                   
                    ObjectIdCollection hatchObjIds = new ObjectIdCollection();
                    // The boundary ID is only valid once the polyline is appended, so this
                    // collection must be built after AppendEntity.
                    hatchObjIds.Add(lwPolyline1.ObjectId);
                    // Attribute des Hatchingobjektes setzen: Volumenfüllung
                    hatchobj.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                    // Associative is set before AppendLoop so the hatch follows its boundary when
                    // the jig transforms the polyline.
                    hatchobj.Associative = true;
                    hatchobj.AppendLoop(HatchLoopTypes.Outermost, hatchObjIds);
                    // Bildschirmupdate
                    hatchobj.EvaluateHatch(true);

                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                    {
                        hatchobj.Layer = "PI_STAL_SZRAF";
                    }
                    hatchobj.ColorIndex = 254;
                    // The hatch is always built and then erased when shading is unticked, so only
                    // the outline survives the commit.
                    if (checkbox_kreskuj.IsChecked != true) hatchobj.Erase();

                    if (checkbox_rysujosie.IsChecked == true)
                    {
                        // Only KRESKA_KROPKA is ensured here, because the axes are the only lines
                        // that use a named linetype.
                        string pi = "PI_";
                        LinetypeTable lt = (LinetypeTable)tr.GetObject(acCurDb.LinetypeTableId, OpenMode.ForWrite);

                        if (lt.Has(pi + "KRESKA_KROPKA(13mm)") == false)
                        {
                            LinetypeTableRecord lttr = new LinetypeTableRecord();
                            lttr.Name = pi + "KRESKA_KROPKA(13mm)";
                            lttr.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            lttr.PatternLength = 3.965;
                            lttr.NumDashes = 4;
                            lttr.SetDashLengthAt(0, 3.12);
                            lttr.SetDashLengthAt(1, -0.39);
                            lttr.SetDashLengthAt(2, 0.065);
                            lttr.SetDashLengthAt(3, -0.39);


                            ObjectId Linetype = lt.Add(lttr);
                            tr.AddNewlyCreatedDBObject(lttr, true);
                        }

                        // The horizontal axis starts 2e left of point1, which is e beyond the
                        // web's outer face, and ends at the flange tips.
                        using (Line lineStegi_start = new Line(new Point3d(point1.X - 2 * e, point1.Y, point1.Z), new Point3d(point1.X + b, point1.Y, point1.Z)))
                        {
                            if (kat != 0)
                            {
                                lineStegi_start.TransformBy(rot);
                            }
                            lineStegi_start.TransformBy(sccs2w);
                            lineStegi_start.ColorIndex = 1;
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                lineStegi_start.Layer = "PI_STAL_OSIE";
                            }
                            lineStegi_start.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            ms.AppendEntity(lineStegi_start);
                            tr.AddNewlyCreatedDBObject(lineStegi_start, true);
                            myGroup.Append(lineStegi_start.ObjectId);
                        }

                        // Vertical axis through the centroid, e right of the web face, reaching 20
                        // % beyond the flanges: for UPN 100, from +60 to −60 about point1.
                        using (Line lineStegi_start = new Line(new Point3d(point1.X + e, point1.Y + 1.2 * h / 2, point1.Z), new Point3d(point1.X + e, point1.Y - 1.2 * h / 2, point1.Z)))
                        {
                            if (kat != 0)
                            {
                                lineStegi_start.TransformBy(rot);
                            }
                            lineStegi_start.TransformBy(sccs2w);
                            lineStegi_start.ColorIndex = 1;
                            lineStegi_start.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                lineStegi_start.Layer = "PI_STAL_OSIE";
                            }
                            ms.AppendEntity(lineStegi_start);
                            tr.AddNewlyCreatedDBObject(lineStegi_start, true);
                            myGroup.Append(lineStegi_start.ObjectId);
                        }
                    }

                    // Every member of the group, hatch and axes included, goes to the jig, so they
                    // move together during the drag.
                    foreach (ObjectId id in myGroup.GetAllEntityIds())
                    {
                        Entity tmpEnt = (Entity)tr.GetObject(id, OpenMode.ForWrite);
                        drawJigger.AddEntity(tmpEnt);
                    }

                    PromptResult pres = acEd.Drag(drawJigger);

                    // Cancelling the drag aborts the transaction, which also discards the new
                    // group, linetype and hatch.
                    if (pres.Status == PromptStatus.OK)
                    {
                        drawJigger.TransformEntities();
                        tr.Commit();
                    }
                    else
                        tr.Abort();

                }
            }
            catch (System.Exception ex)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }
        /// <summary>
        /// True whenever TileMode is set, which is the Model tab; on any layout it returns false.
        /// </summary>
        public static Boolean Czymodel()
        {
            // Odp.: zawiera TRUE jeżeli jest podprzestrzeń modelu, FALSE w przypadku zakładek arkuszy (layout)  
            if (ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TileMode == true)
                return true;
            else return false;
        }
        /// <summary>
        /// Returns true only on a layout whose current viewport is the paper-space viewport itself;
        /// working inside a model viewport on a layout returns false.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = acDoc.Database;
            Editor ed = acDoc.Editor;

            if (db.TileMode == true) return false; // w przestrzeni modelu, zakładka widoków modelu
            else
            {
                if (db.PaperSpaceVportId == ZwSoft.ZwCAD.DatabaseServices.ObjectId.Null) return false; // nie ustawiono zakładki widoków modelu, ustawiono layout w przestrzeni modelu
                else if (ed.CurrentViewportObjectId == ZwSoft.ZwCAD.DatabaseServices.ObjectId.Null) return false; // w przestrzeni modelu. Żadnego ekranu przestrzeni modelu nie jest aktywny.
                else if (ed.CurrentViewportObjectId == db.PaperSpaceVportId) return true; // w layoucie przestrzeni modelu
                else return false;
            }
        }

        /// <summary>
        /// Passes a fixed web address to Process.Start, which hands it to the shell to open.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Process.Start("www.toolbox.example");
        }

        /// <summary>
        /// Returns the address of the first Ethernet adapter that is up, in the order
        /// GetAllNetworkInterfaces reports them. Returns null when no adapter matches.
        /// </summary>
        public static PhysicalAddress GetMacAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet && nic.OperationalStatus == OperationalStatus.Up)
                {
                    return nic.GetPhysicalAddress();
                }
            }
            return null;

        }
        /// <summary>
        /// Shows the notices first, then sets the window icon and images, restores the options from
        /// Settings1 and finally loads the table into the grid. The notices are informational:
        /// loading goes on whatever they show.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            String blokada = "000000000000";
            // The address text is compared with a fixed string; any other value shows the
            // free-version notice.
            if (Convert.ToString(GetMacAddress()) != blokada)
            {
                System.Windows.MessageBox.Show("Informuję, że korzystasz z wersji darmowej.", "PI-INFO");
            }

            string mypath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string str = System.IO.Path.GetDirectoryName(mypath) + "\\pi_icon32x32.ico";
            var uriSource = new Uri(@str, UriKind.RelativeOrAbsolute);
            // The icon is set only if the file is present. GetWindow needs the control to be
            // hosted in a window by this point.
            if (File.Exists(@str)) System.Windows.Window.GetWindow(this).Icon = BitmapFrame.Create(uriSource);

            String str1 = System.Environment.MachineName;
            // Also informational only: other machine names get a message box, but the dialog keeps
            // loading.
            if (str1 != "STANOWISKO-A" & str1 != "STANOWISKO-B")
            {
                System.Windows.MessageBox.Show("Błąd autoryzacji. Jeśli nie chesz widzieć tego komunikatu skontaktuj się z autorem aplikacji - kontakt@toolbox.example!");
            }
            System.Drawing.Bitmap bm = profile_UPN.Resource1.pi_icon_png;
            // Both images come from embedded resources and go through the PNG converter, because
            // WPF Image needs an ImageSource, not a System.Drawing bitmap.
            image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(bm);
            bm = profile_UPN.Resource1.cewniki_UPN;
            Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(bm);

            // Stored values outside the known codes leave the controls as the XAML sets them.
            if (Settings1.Default.Osie == true) checkbox_rysujosie.IsChecked = true;
            if (Settings1.Default.Osie == false) checkbox_rysujosie.IsChecked = false;
            if (Settings1.Default.Warstwa == true) checkbox_dedykowana_warstwa.IsChecked = true;
            if (Settings1.Default.Warstwa == false) checkbox_dedykowana_warstwa.IsChecked = false;
            if (Settings1.Default.Polozenie == 0) radiobutton_dół.IsChecked = true;
            if (Settings1.Default.Polozenie == 1) radiobutton_srodek.IsChecked = true;
            if (Settings1.Default.Polozenie == 2) radiobutton_gora.IsChecked = true;
            if (Settings1.Default.Kreskuj == true) checkbox_kreskuj.IsChecked = true;
            if (Settings1.Default.Kreskuj == false) checkbox_kreskuj.IsChecked = false;
            if (Settings1.Default.Obrot == 90) radiobutton_90_stopni.IsChecked = true;
            if (Settings1.Default.Obrot == 0) radiobutton_0_stopni.IsChecked = true;
            if (Settings1.Default.Obrot == 180) radiobutton_180_stopni.IsChecked = true;
            if (Settings1.Default.Obrot == 270) radiobutton_270_stopni.IsChecked = true;
            if (Settings1.Default.Widok == 0) radiobutton_profil.IsChecked = true;
            if (Settings1.Default.Widok == 1) radiobutton_Widok_góra.IsChecked = true;
            if (Settings1.Default.Widok == 2) radiobutton_Widok_bok.IsChecked = true;

            // The order matters: the table must exist before it is counted, seeding runs only on
            // an empty table, and the grid is filled after seeding, so a new database shows its
            // rows at once.
            Createkolumnifnotexist();
            Pobierz_dane_profili();
            int max = dt.Rows.Count;
            if (max == 0)
            {  //ramki UPN
                Wstaw_dane_profili();
            }
            Wyswietl_dane_w_grid();
            // Restores the last row chosen; that row is what the draw button reads again.
            dataGrid.SelectedIndex = Settings1.Default.Index;
        }
        /// <summary>
        /// Adds the PI_STAL (ACI 4), PI_STAL_SZRAF (ACI 254) and PI_STAL_OSIE (ACI 1) layers when
        /// they are missing and commits. Existing layers are not touched.
        /// </summary>
        public void Wstawwarstwy()
        {
            Document acDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb1 = acDoc.Database;
            Transaction tr = acCurDb1.TransactionManager.StartTransaction();

            using (tr)
            {
                LayerTable acLyrTbl;
                acLyrTbl = (LayerTable)tr.GetObject(acCurDb1.LayerTableId, OpenMode.ForRead);
                if (acLyrTbl.Has("PI_STAL") == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_STAL";
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 4);
                    // The table is opened for read and switched to write only when a layer
                    // actually has to be added.
                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();

                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    tr.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }
                if (acLyrTbl.Has("PI_STAL_SZRAF") == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_STAL_SZRAF";
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 254);
                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();

                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    tr.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }
                if (acLyrTbl.Has("PI_STAL_OSIE") == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_STAL_OSIE";
                    acLyrTblRec.IsPlottable = true;
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();

                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    tr.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }

                tr.Commit();
            }
        }
        /// <summary>
        /// Reads the whole table into a new DataTable and binds its default view to the grid. The
        /// drawing routines read columns by position from the selected row of this view.
        /// </summary>
        public void Wyswietl_dane_w_grid()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Ceowniki_UPN";
            cmd.ExecuteNonQuery();

            dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);
            this.dataGrid.ItemsSource = dt.DefaultView;
            db_con.Close();
        }
        /// <summary>
        /// Adds the 18 rows, from UPN 50 to UPN 400, with the 15 values in column order. SQLite's
        /// type affinity stores the quoted numbers as numbers in the INT and DOUBLE columns. e
        /// (index 13) is in centimetres here, which is why the drawing code multiplies it by 10.
        /// </summary>
        public void Wstaw_dane_profili()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 50','5.59','50','38','5.0','7.0','7.0','3.5','7.12','21','-','0','0','1.37','1.37')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 65','7.09','65','42','5.5','7.5','7.5','4.0','9.03','34','-','0','0','1.42','1.47')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 80','8.64','80','45','6.0','8.0','8.0','4.0','11.0','47','-','0','0','1.45','1.54')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 100','10.6','100','50','6.0','8.5','8.5','4.5','13.5','64','-','0','0','1.55','1.69')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 120','13.4','120','55','7.0','9.0','9.0','4.5','17.0','82','-','0','0','1.60','1.78')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 140','16.0','140','60','7.0','10.0','10.0','5.0','20.4','98','M12','33','37','1.75','1.97')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 160','18.8','160','65','7.5','10.5','10.5','5.5','24.0','115','M12','34','42','1.84','2.10')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 180','22.0','180','70','8.0','11.0','11.0','5.5','28.0','133','M16','38','41','1.92','2.23')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 200','25.3','200','75','8.5','11.5','11.5','6.0','32.2','151','M16','39','46','2.01','2.36')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 220','29.4','220','80','9.0','12.5','12.5','6.5','37.4','167','M16','40','51','2.14','2.51')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 240','33.2','240','85','9.5','13.0','13.0','6.5','42.3','184','M20','46','50','2.23','2.64')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 260','37.9','260','90','10.0','14.0','14.0','7.0','48.3','200','M22','50','52','2.36','2.80')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 280','41.8','280','95','10.0','15.0','15.0','7.5','53.3','216','M22','52','57','2.53','3.00')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 300','46.2','300','100','10.0','16.0','16.0','8.0','58.8','232','M24','55','59','2.70','3.33')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 320','59.5','320','100','14.0','17.5','17.5','8.8','75.8','246','M22','58','62','2.60','3.12')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 350','60.6','350','100','14.0','16.0','16.0','8.0','77.3','282','M22','56','62','2.40','2.05')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 380','63.1','380','102','13.5','16.0','16.0','8.0','80.4','313','M24','59','60','2.38','2.20')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Ceowniki_UPN VALUES ('UPN 400','71.8','400','110','14.0','18.0','18.0','9.0','91.5','324','M27','61','62','2.65','2.46')";
            cmd.ExecuteNonQuery();
            db_con.Close();
        }
        /// <summary>
        /// Fills dt only so the Loaded handler can count rows; nothing is bound to the grid here.
        /// </summary>
        public void Pobierz_dane_profili()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select * from Ceowniki_UPN";
            cmd.ExecuteNonQuery();

            dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);
            db_con.Close();
        }
        /// <summary>
        /// Creates Ceowniki_UPN when absent. The drawing code relies on this column order: h at 2,
        /// b at 3, tw at 4, tf at 5, r1 at 6, r2 at 7, d at 9 and e at 13.
        /// </summary>
        public void Createkolumnifnotexist()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS Ceowniki_UPN ([Oznaczenie]  Varchar(50), [Masa] DOUBLE, [h] INT, [b] INT, [tw] DOUBLE, [tf] DOUBLE, [r1] DOUBLE, [r2] DOUBLE, [Ap] Double, [d] DOUBLE, [śruba] Varchar(50), [pmin] INT, [pmax] INT, [e] DOUBLE, [a] DOUBLE)";
            cmd.ExecuteNonQuery();

            db_con.Close();
        }
        /// <summary>
        /// Encodes the bitmap as PNG into a memory stream and rewinds it so decoding starts at byte
        /// 0. OnLoad makes EndInit decode the whole image at once, so the stream is not read again
        /// later.
        /// </summary>
        public BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            MemoryStream ms = new MemoryStream();
            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Position = 0;

            System.Windows.Media.Imaging.BitmapImage bmi = new System.Windows.Media.Imaging.BitmapImage();
            bmi.BeginInit();
            bmi.StreamSource = ms;
            bmi.CacheOption = BitmapCacheOption.OnLoad;
            bmi.EndInit();
            return bmi;
        }

    }

}
