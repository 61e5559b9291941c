/*
 * Draws UPE steel channel sections in ZwCAD from a local SQLite table, through a WPF panel. On
 * load, it creates the Ceowniki_UPE table if needed and seeds it when empty. It then binds the
 * table to the read-only grid and restores the last choices from Settings1. The draw button stores
 * the new choices, makes sure the PI_STAL layers exist, closes the host window and calls one of
 * three drawing routines. Rysuj_profil builds the cross-section with optional hatch and axes and
 * lets the user place it by dragging, while RysujWidokzGory and RysujWidokzBoku draw edge lines
 * beside a picked axis line, all reading dimensions by column position from the selected row.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using DataTable = System.Data.DataTable;
using baza_zbrojenia;

namespace profile_UPE
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {

        /// <summary>
        /// Built once in the constructor, then opened and closed around each query, so it is closed
        /// between calls.
        /// </summary>
        SQLiteConnection db_con;

        /// <summary>
        /// Local file path of this assembly; the database file is looked up in the Bazy folder next
        /// to it.
        /// </summary>
        string path = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;

        DataTable dt; //bazowa tabela do wyświetlenia elementów

        /// <summary>
        /// Drawing units, read once when the control is created, so a change of INSUNITS while the
        /// panel is open is not seen. The INSUNITS codes used below are 4 for millimetres, 5 for
        /// centimetres and 6 for metres.
        /// </summary>
        int insunits = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));
        /// <summary>
        /// Divisor that turns table values, treated as millimetres, into drawing units: 1 for mm,
        /// 10 for cm, 1000 for m. For any other INSUNITS the draw methods leave it as it was, which
        /// is 1 unless an earlier draw in this control changed it.
        /// </summary>
        int mnoznik = 1;

        


        /// <summary>
        /// Makes the grid a read-only picker and prepares, but does not open, the connection to
        /// Bazy\profile.wgb beside the assembly.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
            dataGrid.CanUserAddRows = false;
            dataGrid.CanUserDeleteRows = false;
            dataGrid.IsReadOnly = true;
            var result = System.IO.Path.GetDirectoryName(path) + "\\Bazy\\profile.wgb";

            // Nothing touches the file until the first Open in one of the query methods below.
            db_con = new SQLiteConnection("Data Source = " + result + "; Version = 3");
        }

      

        /// <summary>
        /// Saves every option to Settings1.Default so the next load restores them, then draws with
        /// the chosen view. Without a selected row it only shows a message.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no row is selected; the draw methods cast SelectedItem to
            // DataRowView and need a row.
            if (dataGrid.SelectedIndex == -1)
            { System.Windows.MessageBox.Show("Wybierz rekord z tabeli powyżej","Przybornik-Info"); }
            else
            {

                // The row index is kept so UserControl_Loaded can reselect the same profile next
                // time.
                Settings1.Default.Index = dataGrid.SelectedIndex;
                // Each setting is written by a pair of checks for true and false, so a null
                // IsChecked leaves the stored value unchanged.
                if (checkbox_rysujosie.IsChecked == true) Settings1.Default.Osie = true;
                if (checkbox_rysujosie.IsChecked == false) Settings1.Default.Osie = false;
                if (checkbox_dedykowana_warstwa.IsChecked == true) Settings1.Default.Warstwa = true;
                if (checkbox_dedykowana_warstwa.IsChecked == false) Settings1.Default.Warstwa = false;
                // Polozenie: 0 bottom, 1 middle, 2 top. Rysuj_profil reads the radio buttons
                // themselves, not this value, to choose the insertion point.
                if (radiobutton_dół.IsChecked == true) Settings1.Default.Polozenie = 0;
                if (radiobutton_srodek.IsChecked == true) Settings1.Default.Polozenie = 1;
                if (radiobutton_gora.IsChecked == true) Settings1.Default.Polozenie = 2;

                if (checkbox_kreskuj.IsChecked == true) Settings1.Default.Kreskuj = true;
                if (checkbox_kreskuj.IsChecked == false) Settings1.Default.Kreskuj = false;

                // Obrot keeps the angle in degrees; these four values are the ones
                // UserControl_Loaded maps back to buttons.
                if (radiobutton_0_stopni.IsChecked == true) Settings1.Default.Obrot = 0;
                if (radiobutton_90_stopni.IsChecked == true) Settings1.Default.Obrot = 90;
                if (radiobutton_180_stopni.IsChecked == true) Settings1.Default.Obrot = 180;
                if (radiobutton_270_stopni.IsChecked == true) Settings1.Default.Obrot = 270;

                // Widok 0 is the cross-section, 1 the top view, 2 the side view, matching the
                // three branches below.
                if (radiobutton_profil.IsChecked == true) Settings1.Default.Widok = 0;
                if (radiobutton_Widok_góra.IsChecked == true) Settings1.Default.Widok = 1;
                if (radiobutton_Widok_bok.IsChecked == true) Settings1.Default.Widok = 2;
              
                // Layers are created before any drawing, so setting Layer to PI_STAL,
                // PI_STAL_SZRAF or PI_STAL_OSIE in the draw methods finds an existing layer.
                Wstawwarstwy();

                // The window is closed before drawing so the editor prompts and the drag can take
                // input. The draw methods still read the grid's selected row after the
                // close.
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
        /// Draws the side view along each picked line: two lines at ±h/2 from the axis for the
        /// outer flange faces and two at ±(h/2 - tf) for the inner faces, all yellow and grouped.
        /// Example: UPE 100 in a millimetre drawing (h 100, tf 7.5) gives offsets of ±50 and ±42.5.
        /// </summary>
        private void RysujWidokzBoku()
        {
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;


            // Column 2 is [h] and column 5 is [tf] in the layout created by
            // Createkolumnifnotexist.
            double h = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik; // wysokośc całego profilu
            double tf = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik; //grubość stopki

            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // SingleOnly ends the selection after one pick; the loop below still walks whatever
            // ids the set holds.
            PromptSelectionOptions prso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();
            var czymodel = Czymodel(); //sprawdza czy polecenie odbywa się w przestrzeni modelu
            var isInLayoutPaper = IsInLayoutPaper();
            int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            prso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            prso.SingleOnly = true;

            // Cancel returns before any transaction starts; any other non-OK status reaches the
            // message in the else branch.
            psr = doc.Editor.GetSelection(prso);
            if (psr.Status == PromptStatus.Cancel) return;

            // Only the OK branch commits, so on any other status the transaction is disposed and
            // nothing is kept.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    // SetAt with the key "*" asks the group dictionary for an anonymous group, so
                    // repeated draws do not collide on a name.
                    DBDictionary gd = tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite) as DBDictionary;
                    Group aGroup = new Group();
                    gd.SetAt("*", aGroup);


                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // Paper space is used only when tile mode is off and the paper space viewport
                    // itself is current; inside a model viewport on a layout, entities go to model
                    // space.
                    if (czymodel || isInLayoutPaper == false)
                    { btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord; }
                    else { btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord; }


                    SelectionSet acSSet = psr.Value;

                    foreach (ObjectId id in acSSet.GetObjectIds())
                    {
                        // Opened for write because its linetype is changed below.
                        Entity acEnt = tr.GetObject(id, OpenMode.ForWrite) as Entity;
                        string ObName = acEnt.ToString();
                        string pi_prefix = "PI_";

                        // Each PI_ linetype is added only when absent, so an existing definition
                        // of that name is kept as is. Negative dash lengths are gaps, and the
                        // pattern length is the sum of their absolute values: 1.56 + 0.39 = 1.95.
                        LinetypeTable ltT = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!ltT.Has(pi_prefix + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord ltR = new LinetypeTableRecord();
                            ltR.Name = pi_prefix + "KRESKOWA(13mm)";
                            ltR.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            ltR.PatternLength = 1.95;
                            ltR.NumDashes = 2;
                            ltR.SetDashLengthAt(0, 1.56);
                            ltR.SetDashLengthAt(1, -0.39);
                            var ltId = ltT.Add(ltR);
                            tr.AddNewlyCreatedDBObject(ltR, true);
                        }
                        if (!ltT.Has(pi_prefix + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltR = new LinetypeTableRecord();
                            ltR.Name = pi_prefix + "KRESKA_KROPKA(13mm)";
                            ltR.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // 31.2 + 3.9 + 0.65 + 3.9 = 39.65. RysujWidokzGory and Rysuj_profil
                            // define the same name with dashes one tenth as long, and whichever
                            // method first creates it in a drawing sets its pattern.
                            ltR.PatternLength = 39.65;
                            ltR.NumDashes = 4;
                            ltR.SetDashLengthAt(0, 31.2);
                            ltR.SetDashLengthAt(1, -3.9);
                            ltR.SetDashLengthAt(2, 0.65);
                            ltR.SetDashLengthAt(3, -3.9);
                            var ltId = ltT.Add(ltR);
                            tr.AddNewlyCreatedDBObject(ltR, true);
                        }



                        // Checks the runtime type name, so only plain Line entities pass; any
                        // other picked entity gets the message instead.
                        if (ObName == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line a = acEnt as Line;
                            // The picked axis is restyled dash-dot so it reads as a centre line.
                            a.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            // w is the axis direction and v its unit vector; rotating v's XY part
                            // by +90° gives the in-plane normal. Example: an axis from (0,0) to
                            // (10,0) gives v = (1,0) and the normal (0,1), so +h/2 lies on the
                            // positive Y side.
                            var w = a.EndPoint - a.StartPoint;
                            var v = w * 1 / w.Length;
                            Vector2d rrv = new Vector2d(v.X, v.Y).RotateBy(System.Math.PI / 2); //tutaj obracam o 90 stopni wektor prostopadły do osi profilu
                            Point2d ppp = new Point2d(a.StartPoint.X, a.StartPoint.Y) + rrv; //tworze obrócony o 90 stopni wektor jako punkt
                            // Going through a point and back turns the rotated 2D vector into a 3D
                            // vector with zero Z.
                            Vector3d prostopadly_do_osi_wektor = new Point3d(ppp.X, ppp.Y, a.StartPoint.Z) - a.StartPoint; //tworzę obrócony o 90 stopni wektor jako wektor 3d

                            //tworzę punkty profilu
                            Point3d punkt1_1 = a.StartPoint + prostopadly_do_osi_wektor * h / 2; ;
                            Point3d punkt1_2 = a.EndPoint + prostopadly_do_osi_wektor * h / 2;
                            Point3d punkt2_1 = a.StartPoint - prostopadly_do_osi_wektor * h / 2;
                            Point3d punkt2_2 = a.EndPoint - prostopadly_do_osi_wektor * h / 2;

                            // Each new line is appended to the space, registered with the
                            // transaction and added to the group, so it is kept or discarded
                            // together with the transaction.
                            using (Line aLine = new ZwSoft.ZwCAD.DatabaseServices.Line(punkt1_1, punkt1_2))
                            {
                                aLine.ColorIndex = 2; //kolor żółty
                                // With the dedicated layer unchecked the line goes on the current
                                // layer but keeps the fixed yellow colour.
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    aLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(aLine);
                                tr.AddNewlyCreatedDBObject(aLine, true);
                                aGroup.Append(aLine.ObjectId);
                            }
                            using (Line aLine = new ZwSoft.ZwCAD.DatabaseServices.Line(punkt2_1, punkt2_2))
                            {
                                aLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    aLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(aLine);
                                tr.AddNewlyCreatedDBObject(aLine, true);
                                aGroup.Append(aLine.ObjectId);
                            }


                            //odległość od osi do osi środników
                            punkt1_1 = a.StartPoint + prostopadly_do_osi_wektor * (h / 2 - tf);
                            punkt1_2 = a.EndPoint + prostopadly_do_osi_wektor * (h / 2 - tf);
                            punkt2_1 = a.StartPoint - prostopadly_do_osi_wektor * (h / 2 - tf);
                            punkt2_2 = a.EndPoint - prostopadly_do_osi_wektor * (h / 2 - tf);

                            using (Line aLine = new ZwSoft.ZwCAD.DatabaseServices.Line(punkt1_1, punkt1_2))
                            {
                                aLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    aLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(aLine);
                                tr.AddNewlyCreatedDBObject(aLine, true);
                                aGroup.Append(aLine.ObjectId);
                            }
                            using (Line aLine = new ZwSoft.ZwCAD.DatabaseServices.Line(punkt2_1, punkt2_2))
                            {
                                aLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    aLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(aLine);
                                tr.AddNewlyCreatedDBObject(aLine, true);
                                aGroup.Append(aLine.ObjectId);
                            }

                        }
                        else
                        {
                            // Shown once for each picked entity that is not a Line; lines already
                            // drawn for other entities are still committed.
                            System.Windows.MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }

                    }
                    // The group is registered after its members are appended and committed with
                    // them; if no Line was picked it is committed empty.
                    tr.AddNewlyCreatedDBObject(aGroup, true);
                    tr.Commit();
                }
                else { System.Windows.MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś."); }
            }
        }


        /// <summary>
        /// Draws the top view along each picked line: the flange-tip edge at (b - e) on one side,
        /// the web back at e on the other, and a red dashed line at (e - tw) for the hidden inner
        /// web face. Example: UPE 100 in millimetres (b 55, tw 4.5, e 19.1) gives lines at -35.9
        /// and +19.1 and a dashed one at +14.6.
        /// </summary>
        private void RysujWidokzGory()
        {
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;


            // Column 3 is [b] and column 4 is [tw] in the table layout.
            double b = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik; //grubość od pasa do pasa
            double tw = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik; //tw szerokość od stojki profilu do stojki profilu
            // Column 12 is [e], multiplied by 10 before the unit division unlike the other
            // columns, so 1.91 becomes 19.1 in a millimetre drawing.
            double e = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[12]) * 10 / mnoznik; // odległośc od krawędzi do osi drążenia

            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            PromptSelectionOptions prso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();
            var czymodel = Czymodel(); //sprawdza czy polecenie odbywa się w przestrzeni modelu
            var isInLayoutPaper = IsInLayoutPaper();
            int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

            prso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            prso.SingleOnly = true;

            psr = doc.Editor.GetSelection(prso);
            if (psr.Status == PromptStatus.Cancel) return;

            // Same transaction pattern as RysujWidokzBoku: only an OK selection leads to a commit.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (psr.Status == PromptStatus.OK)
                {
                    DBDictionary gd = tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite) as DBDictionary;
                    Group aGroup = new Group();
                    gd.SetAt("*", aGroup);

                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;

                    if (czymodel || isInLayoutPaper == false)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else { btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord; }


                    SelectionSet acSSet = psr.Value;

                    foreach (ObjectId id in acSSet.GetObjectIds())
                    {
                        Entity acEnt = tr.GetObject(id, OpenMode.ForWrite) as Entity;
                        string ObName = acEnt.ToString();
                        string pi_prefix = "PI_";

                        LinetypeTable ltT = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!ltT.Has(pi_prefix + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord ltR = new LinetypeTableRecord();
                            ltR.Name = pi_prefix + "KRESKOWA(13mm)";
                            ltR.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            ltR.PatternLength = 1.95;
                            ltR.NumDashes = 2;
                            ltR.SetDashLengthAt(0, 1.56);
                            ltR.SetDashLengthAt(1, -0.39);
                            var ltId = ltT.Add(ltR);
                            tr.AddNewlyCreatedDBObject(ltR, true);
                        }
                        if (!ltT.Has(pi_prefix + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltR = new LinetypeTableRecord();
                            ltR.Name = pi_prefix + "KRESKA_KROPKA(13mm)";
                            ltR.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // 3.12 + 0.39 + 0.065 + 0.39 = 3.965; created only if no linetype of
                            // this name exists yet.
                            ltR.PatternLength = 3.965;
                            ltR.NumDashes = 4;
                            ltR.SetDashLengthAt(0, 3.12);
                            ltR.SetDashLengthAt(1, -0.39);
                            ltR.SetDashLengthAt(2, 0.065);
                            ltR.SetDashLengthAt(3, -0.39);
                            var ltId = ltT.Add(ltR);
                            tr.AddNewlyCreatedDBObject(ltR, true);
                        }


                        if (ObName == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line a = acEnt as Line;
                            a.Linetype = "PI_KRESKA_KROPKA(13mm)";


                            // Same normal construction as in RysujWidokzBoku, giving a unit vector
                            // square to the axis in the XY plane.
                            var w = a.EndPoint - a.StartPoint;
                            var v = w * 1 / w.Length;
                            Vector2d rrv = new Vector2d(v.X, v.Y).RotateBy(System.Math.PI / 2); //tutaj obracam o 90 stopni wektor prostopadły do osi profilu
                            Point2d ppp = new Point2d(a.StartPoint.X, a.StartPoint.Y) + rrv; //tworze obrócony o 90 stopni wektor jako punkt
                            Vector3d prostopadly_do_osi_wektor = new Point3d(ppp.X, ppp.Y, a.StartPoint.Z) - a.StartPoint; //tworzę obrócony o 90 stopni wektor jako wektor 3d

                            //tworzę punkty profilu
                            Point3d punkt1_1 = a.StartPoint - prostopadly_do_osi_wektor * (b - e); ;
                            Point3d punkt1_2 = a.EndPoint - prostopadly_do_osi_wektor * (b - e);
                            Point3d punkt2_1 = a.StartPoint + prostopadly_do_osi_wektor * e;
                            Point3d punkt2_2 = a.EndPoint + prostopadly_do_osi_wektor * e;

                            using (Line aLine = new ZwSoft.ZwCAD.DatabaseServices.Line(punkt1_1, punkt1_2))
                            {
                                aLine.ColorIndex = 2; //kolor żółty
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    aLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(aLine);
                                tr.AddNewlyCreatedDBObject(aLine, true);
                                aGroup.Append(aLine.ObjectId);
                            }
                            using (Line aLine = new ZwSoft.ZwCAD.DatabaseServices.Line(punkt2_1, punkt2_2))
                            {
                                aLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    aLine.Layer = "PI_STAL";
                                }
                                btr.AppendEntity(aLine);
                                tr.AddNewlyCreatedDBObject(aLine, true);
                                aGroup.Append(aLine.ObjectId);
                            }


                            //odległość od osi do osi środników
                            punkt1_1 = a.StartPoint + prostopadly_do_osi_wektor * (e - tw);
                            punkt1_2 = a.EndPoint + prostopadly_do_osi_wektor * (e - tw);

                            // Colour 1 and PI_KRESKOWA(13mm) mark the hidden inner web face; it is
                            // the only new line here with its own linetype.
                            using (Line aLine = new ZwSoft.ZwCAD.DatabaseServices.Line(punkt1_1, punkt1_2))
                            {
                                aLine.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    aLine.Layer = "PI_STAL";
                                }
                                aLine.Linetype = "PI_KRESKOWA(13mm)";
                                btr.AppendEntity(aLine);
                                tr.AddNewlyCreatedDBObject(aLine, true);
                                aGroup.Append(aLine.ObjectId);
                            }

                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }

                    }
                    tr.AddNewlyCreatedDBObject(aGroup, true);
                    tr.Commit();
                }
                else { System.Windows.MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś."); }
            }
        }

        /// <summary>
        /// Builds the UPE cross-section at a point far from the drawing, rotates it and carries it
        /// into the current UCS, then lets the user drag it into place. Entities are kept only if
        /// the drag ends with OK, and any exception is written to the command line instead of being
        /// thrown.
        /// </summary>
        private void Rysuj_profil()
        {
            try
            {
                if (insunits == 4) mnoznik = 1;
                if (insunits == 5) mnoznik = 10;
                if (insunits == 6) mnoznik = 1000;


                // Columns 2 to 6 are h, b, tw, tf and r1; column 12 is e, scaled by 10 as in
                // RysujWidokzGory.
                double h = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
                double b = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;
                double tw = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;
                double tf = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik;
                double r1 = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[6]) / mnoznik;
                double e = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[12]) * 10 / mnoznik; // odległośc od krawędzi do osi drążenia

                Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;


                var czymodel = Czymodel(); //sprawdza czy polecenie odbywa się w przestrzeni modelu
                var isInLayoutPaper = IsInLayoutPaper();
                int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));

                // The jig receives this base point before startpoint is shifted, so the offsets
                // below decide which point of the section sits at the base point during the drag.
                Point3d startpoint = new Point3d(-100000, -100000, 0);

                DrawJigger7 jigger = new DrawJigger7(startpoint);

                // Puts the back of the web e to the left of the base point, so the vertical axis
                // line at startpoint.X + e passes through it. For UPE 100 in millimetres, the web
                // back sits 19.1 to the left.
                startpoint = new Point3d(startpoint.X - e, startpoint.Y, startpoint.Z);

                // Middle at 90°: the turn about startpoint sends (startpoint.X + e, startpoint.Y)
                // to (startpoint.X, startpoint.Y + e). Shifting by (+e, -e) first makes that the
                // base point, so the axis crossing stays at the base point.
                if (radiobutton_srodek.IsChecked == true && radiobutton_90_stopni.IsChecked == true)
                {
                    startpoint = new Point3d(startpoint.X + e, startpoint.Y - e, startpoint.Z);
                }

                // Top at 0°: lowering by h/2 puts the outer face of the upper flange, at
                // startpoint.Y + h/2, on the base point's level.
                if (radiobutton_gora.IsChecked == true && radiobutton_0_stopni.IsChecked == true)
                {
                    startpoint = new Point3d(startpoint.X, startpoint.Y - h / 2, startpoint.Z);
                }
                // Top at 90°: the turn sends the flange tips at startpoint.X + b to startpoint.Y +
                // b, so lowering by b puts them on the base level. The +e cancels the earlier
                // shift, so the turned symmetry axis passes through the base point.
                if (radiobutton_gora.IsChecked == true && radiobutton_90_stopni.IsChecked == true)
                {
                    startpoint = new Point3d(startpoint.X + e, startpoint.Y - b, startpoint.Z);
                }


                // Bottom at 0°: raising by h/2 puts the outer face of the lower flange on the base
                // point's level.
                if (radiobutton_dół.IsChecked == true && radiobutton_0_stopni.IsChecked == true)
                {
                    startpoint = new Point3d(startpoint.X, startpoint.Y + h / 2, startpoint.Z);
                }
                // Bottom at 90°: +e cancels the earlier shift, and after the turn the web back
                // lies on the horizontal through startpoint, which is now the base point.
                if (radiobutton_dół.IsChecked == true && radiobutton_90_stopni.IsChecked == true)
                {
                    startpoint = new Point3d(startpoint.X + e, startpoint.Y, startpoint.Z);
                }

                // No branch above handles 180° or 270°, so for those angles the only offset is the
                // -e shift, whatever position is chosen.
                Matrix3d ucsMatrix;
                CoordinateSystem3d ucs;
                Matrix3d coordEnt;

                ucsMatrix = ed.CurrentUserCoordinateSystem;
                ucs = ucsMatrix.CoordinateSystem3d;

                // coordEnt maps the world axes and origin onto the current UCS. It is applied
                // after the rotation, so all shape offsets are worked out in world XY and only
                // then placed in the UCS.
                coordEnt = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, ucs.Origin, ucs.Xaxis, ucs.Yaxis, ucs.Zaxis);


                // Turn counterclockwise by the chosen angle about the UCS Z axis through
                // startpoint. It is applied for every angle but 0°.
                double kat = 0;
                if (radiobutton_90_stopni.IsChecked == true) kat = 90;
                if (radiobutton_180_stopni.IsChecked == true) kat = 180;
                if (radiobutton_270_stopni.IsChecked == true) kat = 270;
                // For kat 90 the matrix turns the direction (1,0) into (0,1) about startpoint; kat
                // 0 gives no turn, which is why the transforms below skip it.
                Matrix3d matrix = Matrix3d.Rotation(Math.PI * kat / 180, ucs.Zaxis, startpoint);






                //Our transaction is encapsulated in a 'using' block
                //to ensure we don't have to worry about aborting it
                //if anything goes wrong
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {

                    #region BAZA-GRUPY
                    // The group is registered at once here, unlike in the view methods, because
                    // the jig loop below reads its member ids before the commit.
                    DBDictionary gd = tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite) as DBDictionary;
                    Group aGroup = new Group();
                    gd.SetAt("*", aGroup);
                    tr.AddNewlyCreatedDBObject(aGroup, true);
                    #endregion
                    #region BAZA-FUNKCJI
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr;
                    // Same space choice as in the view methods: paper space only when tile mode is
                    // off and the paper space viewport itself is current.
                    if (czymodel == false && isInLayoutPaper == true)
                    {
                        btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    }
                    else { btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord; }
                    #endregion
                    #region PUNKTY

                    //odległość od osi do środka pasa
                    Point2d p1 = new Point2d(startpoint.X + tw, startpoint.Y + h / 2 - tf - r1);
                    //odległość do szyi profilu
                    Point2d p2 = new Point2d(startpoint.X + tw, startpoint.Y - h / 2 + tf + r1);
                    //odległość do łuku profilu
                    Point2d p3 = new Point2d(startpoint.X + tw + r1, startpoint.Y - h / 2 + tf);
                    //odległość od osi webu profilu
                    Point2d p4 = new Point2d(startpoint.X + b, startpoint.Y - h / 2 + tf);
                    //odległość to środka stopki
                    Point2d p5 = new Point2d(startpoint.X + b, startpoint.Y - h / 2);
                    //odległość od osi do stopki
                    Point2d p6 = new Point2d(startpoint.X, startpoint.Y - h / 2);
                    //p7 - odległość to osi profilu
                    Point2d p7 = new Point2d(startpoint.X, startpoint.Y + h / 2);

                    // The ten vertices trace the channel with the web back at x = startpoint.X and
                    // the flange tips at startpoint.X + b, symmetric about startpoint.Y. For UPE
                    // 100 in mm: p7 (X, Y+50), p8 (X+55, Y+50), p9 (X+55, Y+42.5), p10 (X+14.5,
                    // Y+42.5), p1 (X+4.5, Y+32.5).
                    Point2d p8 = new Point2d(startpoint.X + b, startpoint.Y + h / 2);
                    Point2d p9 = new Point2d(startpoint.X + b, startpoint.Y + h / 2 - tf);
                    Point2d p10 = new Point2d(startpoint.X + tw + r1, startpoint.Y + h / 2 - tf);
                    #endregion
                    #region BULGE
                    //bulge - wylicza sie tak - np. pi oznacza 180 stopni   --- tang(180/4)  ;  (180 - KĄT NACHYLENIA STYCZNEJ/4)
                    double bulge = 0.4142; //np. dla 22,5 stopni 
                    #endregion

                    // A bulge is tan(θ/4), so 0.4142 ≈ tan(22.5°) makes each bulged segment a 90°
                    // arc, turning counterclockwise because it is positive. From p2 to p3 it runs
                    // round a centre at (X+tw+r1, Y-h/2+tf+r1), forming the root fillet of radius
                    // r1; p10's bulge does the same on the closing segment back to p1.
                    Polyline poly = new Polyline();
                    poly.AddVertexAt(0, p1, 0, 0, 0);
                    poly.AddVertexAt(1, p2, bulge, 0, 0);
                    poly.AddVertexAt(2, p3, 0, 0, 0);
                    poly.AddVertexAt(3, p4, 0, 0, 0);
                    poly.AddVertexAt(4, p5, 0, 0, 0);
                    poly.AddVertexAt(5, p6, 0, 0, 0);
                    poly.AddVertexAt(6, p7, 0, 0, 0);
                    poly.AddVertexAt(7, p8, 0, 0, 0);
                    poly.AddVertexAt(8, p9, 0, 0, 0);
                    poly.AddVertexAt(9, p10, bulge, 0, 0);
                    // Closed adds the p10 to p1 segment, which carries p10's bulge.
                    poly.Closed = true;

                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                    {
                        poly.Layer = "PI_STAL";
                    }

                    
                    // Rotation comes first so it pivots about startpoint in world coordinates;
                    // coordEnt then carries the result into the UCS.
                    if (kat != 0)
                    {
                        poly.TransformBy(matrix); 
                    }
                    poly.TransformBy(coordEnt);

                    #region HATCH
                    //Create a Hatch object and Polyline object
                    ZwSoft.ZwCAD.DatabaseServices.Hatch acHatch = new ZwSoft.ZwCAD.DatabaseServices.Hatch();
                    // The hatch may be appended first, but the polyline must be appended, and so
                    // have an ObjectId, before AppendLoop refers to it by id.
                    btr.AppendEntity(acHatch);
                    tr.AddNewlyCreatedDBObject(acHatch, true);
                    aGroup.Append(acHatch.ObjectId);

                    btr.AppendEntity(poly);
                    aGroup.Append(poly.ObjectId);
                    tr.AddNewlyCreatedDBObject(poly, true);

                    ObjectIdCollection ObjIdCollPL = new ObjectIdCollection();
                    ObjIdCollPL.Add(poly.ObjectId);

                    acHatch.SetHatchPattern(
                      ZwSoft.ZwCAD.DatabaseServices.HatchPatternType.PreDefined,
                      "SOLID");
                    // Associative ties the hatch to the polyline whose id is passed in
                    // ObjIdCollPL.
                    acHatch.Associative = true;


                    acHatch.AppendLoop(
                      HatchLoopTypes.Outermost,
                      ObjIdCollPL
                    );
                    // EvaluateHatch computes the fill from the loop just added; the layer is set
                    // afterwards.
                    acHatch.EvaluateHatch(true);

                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                    {
                        acHatch.Layer = "PI_STAL_SZRAF";
                    }

                    // With hatching unchecked the hatch is still built and then erased within this
                    // transaction, so it does not remain in the drawing.
                    if (checkbox_kreskuj.IsChecked != true)
                        acHatch.Erase();
                    #endregion

                    #region OSIE
                    // Axis lines get the same rotation and UCS transform as the outline, so they
                    // stay aligned with it.
                    if (checkbox_rysujosie.IsChecked == true)
                    {

                        string pi_prefix = "PI_";

                        LinetypeTable ltT = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!ltT.Has(pi_prefix + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord ltR = new LinetypeTableRecord();
                            ltR.Name = pi_prefix + "KRESKA_KROPKA(13mm)";
                            ltR.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // Same dash lengths as in RysujWidokzGory, used only if this drawing
                            // has no linetype of this name yet.
                            ltR.PatternLength = 3.965;
                            ltR.NumDashes = 4;
                            ltR.SetDashLengthAt(0, 3.12);
                            ltR.SetDashLengthAt(1, -0.39);
                            ltR.SetDashLengthAt(2, 0.065);
                            ltR.SetDashLengthAt(3, -0.39);
                            var ltId = ltT.Add(ltR);
                            tr.AddNewlyCreatedDBObject(ltR, true);
                        }


                        // Horizontal symmetry axis at mid-height, from e left of the web back to
                        // the flange tips.
                        using (Line aLine = new ZwSoft.ZwCAD.DatabaseServices.Line(new Point3d(startpoint.X - e, startpoint.Y, startpoint.Z),
                                                   new Point3d(startpoint.X + b, startpoint.Y, startpoint.Z)))
                        {

                            if (kat != 0)
                            {
                                aLine.TransformBy(matrix);
                            }

                            aLine.TransformBy(coordEnt);
                            aLine.ColorIndex = 1;
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                aLine.Layer = "PI_STAL_OSIE";
                            }
                            aLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            btr.AppendEntity(aLine);
                            tr.AddNewlyCreatedDBObject(aLine, true);
                            aGroup.Append(aLine.ObjectId);

                        }

                        // Vertical axis at e from the web back, reaching 20% beyond h/2 on each
                        // side: for h 100 it spans startpoint.Y ± 60.
                        using (Line aLine = new ZwSoft.ZwCAD.DatabaseServices.Line(new Point3d(startpoint.X + e, startpoint.Y + 1.2 * h / 2, startpoint.Z),
                                                   new Point3d(startpoint.X + e, startpoint.Y - 1.2 * h / 2, startpoint.Z)))
                        {

                            if (kat != 0)
                            {
                                aLine.TransformBy(matrix);
                            }

                            aLine.TransformBy(coordEnt);
                            aLine.ColorIndex = 1;
                            aLine.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                aLine.Layer = "PI_STAL_OSIE";
                            }
                            btr.AppendEntity(aLine);
                            tr.AddNewlyCreatedDBObject(aLine, true);
                            aGroup.Append(aLine.ObjectId);

                        }
                    }
                    #endregion



                    // Every grouped entity is handed to the jig opened for write, so it can be
                    // moved during and after the drag.
                    foreach (ObjectId eid in aGroup.GetAllEntityIds())
                    {
                        Entity ent = (Entity)tr.GetObject(eid, OpenMode.ForWrite);
                        jigger.AddEntity(ent);
                    }

                    // Drag waits until the user picks a point or cancels.
                    PromptResult pr = ed.Drag(jigger);

                    if (pr.Status == PromptStatus.OK)
                    {
                        // On OK the jig applies its final transform to the entities before the
                        // commit; on any other status Abort discards the group, outline, hatch and
                        // axes together.
                        jigger.TransformEntities();

                        tr.Commit();
                    }
                    else
                        tr.Abort();
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text, stack included, goes to the active document's command
                // line.
                ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// True when TILEMODE is on, that is when the model tab is active.
        /// </summary>
        public static bool Czymodel()
        {
            if (ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TileMode)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True only on a layout with the paper space viewport itself current. False on the model
        /// tab, inside a model viewport, or when either viewport id is null.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            if (db.TileMode)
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
        /// Opens a fixed web address through the shell, which passes it to the default handler.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Process.Start("www.cadtools.example");

        }

        /// <summary>
        /// Returns the address of the first Ethernet interface that is up, in the order
        /// GetAllNetworkInterfaces lists them, or null if there is none. Wireless and inactive
        /// interfaces are skipped.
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
        /// Runs when the control loads. It shows the edition notice, sets the window icon and
        /// pictures, restores saved options, then prepares the table and fills the grid.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {



            var mac = "0A0B0C0D0E0F";
            // PhysicalAddress.ToString gives uppercase hex digits with no separators, the same
            // form as the constant; with no matching interface the comparison also fails, so the
            // notice is shown.
            if (Convert.ToString(GetMacAddress()) != mac)
            {
                System.Windows.MessageBox.Show("Informuję, że korzystasz z wersji darmowej.","PI-INFO");
            }

            // The icon is looked for next to the assembly and set only when the file exists, so a
            // missing icon raises no error.
            var resultpath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            var sciezkaIkony = System.IO.Path.GetDirectoryName(resultpath) + "\\pi_icon32x32.ico";
            Uri iconUri = new Uri(sciezkaIkony, UriKind.RelativeOrAbsolute);
            if (File.Exists(sciezkaIkony)) Window.GetWindow(this).Icon = BitmapFrame.Create(iconUri);




            string nazwakompa = Environment.MachineName;
            // The message only informs; loading continues whatever the machine name is.
            if (nazwakompa != "WORKSTATION-1" && nazwakompa != "WORKSTATION-2")
            { MessageBox.Show("Błąd autoryzacji. Jeśli nie chesz widzieć tego komunikatu skontaktuj się z autorem aplikacji - support@cadtools.example!"); };

            // Resource images are System.Drawing bitmaps, so they go through a PNG conversion
            // before WPF can show them.
            System.Drawing.Bitmap bm = Resource1.pi_icon_png;
            image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(bm);

            bm = Resource1.ceownik_UPE;
            Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(bm);

            // Each stored setting is mapped back to its control; Polozenie, Obrot or Widok values
            // outside the listed ones leave the controls as the XAML set them.
            if (Settings1.Default.Osie) checkbox_rysujosie.IsChecked = true;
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


            // Order matters: the table must exist before it is read, and it is seeded only when
            // the read finds no rows, before the grid is filled.
            Createkolumnifnotexist();
            Pobierz_dane_profili();
            int wiersze = dt.Rows.Count;
            if (wiersze == 0)
            {
                Wstaw_dane_profili();
            }
            Wyswietl_dane_w_grid();
            // Reselects the row saved by button_Click, so the last profile used is ready to draw.
            dataGrid.SelectedIndex = Settings1.Default.Index;
        }


        /// <summary>
        /// Adds the three layers the draw methods assign, each only if absent: PI_STAL in ACI 4,
        /// PI_STAL_SZRAF in 254 for hatches, PI_STAL_OSIE in 1 for axes. The layer table is opened
        /// for read and upgraded to write only when a layer is really added.
        /// </summary>
        public void Wstawwarstwy()
        {
            Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database; //uchwyt do database
            Transaction tr = db.TransactionManager.StartTransaction();

            using (tr)
            {
                LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                if (!lt.Has("PI_STAL"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL";
                    ltr.IsPlottable = true;
                    ltr.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 4);
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId ltId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                if (!lt.Has("PI_STAL_SZRAF"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL_SZRAF";
                    ltr.IsPlottable = true;
                    ltr.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 254);
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId ltId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                if (!lt.Has("PI_STAL_OSIE"))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = "PI_STAL_OSIE";
                    ltr.IsPlottable = true;
                    ltr.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 1);
                    if (!lt.IsWriteEnabled) lt.UpgradeOpen();
                    ObjectId ltId = lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                // Commit runs even when nothing was added, which simply ends the transaction.
                tr.Commit();
            }
        }


        /// <summary>
        /// Replaces dt with a fresh copy of the table. The draw methods read the selected row
        /// of the grid bound to it.
        /// </summary>
        public void Wyswietl_dane_w_grid()
        {
            // Opens the connection, runs the query and closes again on each call. The adapter runs
            // the same command once more to fill dt, and the grid binds to its DefaultView.
            db_con.Open();
            SQLiteCommand command = db_con.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "select * from Ceowniki_UPE";
            command.ExecuteNonQuery();



            dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(command);
            da.Fill(dt);
            dataGrid.ItemsSource = dt.DefaultView; //  assing DataTble to our gridview 
            db_con.Close();
        }





        /// <summary>
        /// Seeds the table with 14 rows, UPE 80 to UPE 400, in column order Oznaczenie, Masa, h, b,
        /// tw, tf, r1, Ap, d, śruba, pmin, pmax, e, a. It is called only when the table is empty,
        /// so reloading adds no duplicates.
        /// </summary>
        public void Wstaw_dane_profili()
        {
            db_con.Open();
            SQLiteCommand command = db_con.CreateCommand();
            command.CommandType = CommandType.Text;
            // Values are written as text; SQLite's type affinity stores numeric text in the INT
            // and DOUBLE columns as numbers, while '-' in [śruba] stays text.
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 80','7.90','80','50','4.0','7.0','10','10.1','66','-','0','0','1.82','1.89')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 100','9.80','100','55','4.5','7.5','10','12.5','85','M12','35','36','1.91','2.02')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 120','12.10','120','60','5.0','8.0','12','15.4','104','M12','35','41','1.98','2.14')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 140','14.5','140','65','5.0','9.0','12','18.4','122','M16','35','38','2.17','2.37')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 160','17.0','160','70','5.5','9.5','12','21.7','141','M16','36','43','2.27','2.49')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 180','19.7','180','75','5.5','10.5','12','25.1','159','M16','36','48','2.47','2.72')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 200','22.8','200','80','6.0','11.0','13','29.0','178','M20','46','47','2.56','2.85')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 220','26.6','220','85','6.5','12.0','13','33.9','196','M22','47','49','2.70','3.00')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 240','30.2','240','90','7.0','12.5','15','38.5','215','M24','47','51','2.79','3.15')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 270','35.2','270','95','7.5','13.5','15','44.8','243','M27','48','50','2.89','3.25')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 300','44.4','300','100','9.5','15.0','15','56.6','270','M27','50','55','2.89','3.14')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 330','53.2','330','105','11.0','16.0','18','67.8','298','M27','54','60','2.90','3.10')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 360','61.2','360','110','12.0','17.0','18','77.9','326','M27','55','65','2.97','3.15')";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Ceowniki_UPE VALUES ('UPE 400','72.2','400','115','13.5','18.0','18','91.9','364','M27','57','70','2.98','3.08')";
            command.ExecuteNonQuery();
            db_con.Close();
        }

        /// <summary>
        /// Fills dt only so the load code can count rows before deciding to seed.
        /// </summary>
        public void Pobierz_dane_profili()
        {
            db_con.Open();
            SQLiteCommand command = db_con.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "select * from Ceowniki_UPE";
            command.ExecuteNonQuery();

            dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(command);
            da.Fill(dt);
            db_con.Close();

        }


        /// <summary>
        /// Creates Ceowniki_UPE with fourteen columns when it is missing. The draw methods rely on
        /// this column order, reading h at 2, b at 3, tw at 4, tf at 5, r1 at 6 and e at 12.
        /// </summary>
        public void Createkolumnifnotexist()
        {
            db_con.Open();
            SQLiteCommand command = db_con.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "CREATE TABLE IF NOT EXISTS Ceowniki_UPE ([Oznaczenie]  Varchar(50), [Masa] DOUBLE, [h] INT, [b] INT, [tw] DOUBLE, [tf] DOUBLE, [r1] DOUBLE, [Ap] Double, [d] DOUBLE, [śruba] Varchar(50), [pmin] INT, [pmax] INT, [e] DOUBLE, [a] DOUBLE)";
            command.ExecuteNonQuery();
            db_con.Close();

        }


        /// <summary>
        /// Saves the GDI+ bitmap as PNG into memory and decodes it into a WPF BitmapImage.
        /// </summary>
        public BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            System.IO.MemoryStream MS = new System.IO.MemoryStream();
            bm.Save(MS, System.Drawing.Imaging.ImageFormat.Png);
            // Rewinding is needed because Save leaves the position at the end, where BitmapImage
            // would find nothing to read.
            MS.Position = 0;
            BitmapImage BI = new BitmapImage();
            BI.BeginInit();
            BI.StreamSource = MS;
            // OnLoad decodes the whole stream during EndInit, so the image no longer needs the
            // stream afterwards.
            BI.CacheOption = BitmapCacheOption.OnLoad;
            BI.EndInit();
            return BI;
        }
    }
}
