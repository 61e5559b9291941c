/*
 * Draws hot-rolled I-beam sections from a table held in an SQLite file into the active ZwCAD
 * drawing, driven from a WPF panel. On load, the panel ensures the table exists and seeds it if
 * empty, binds it to the grid, and restores the last-used options. The draw button creates the
 * layers, stores the options and closes the dialog. It then runs one of three drawing routines,
 * each reading dimensions from the selected grid row scaled by the drawing's INSUNITS. The
 * cross-section routine builds an outline polyline, an optional solid hatch and optional axes in a
 * group, which the user places with a drag jig. The top and side views instead draw parallel edge
 * lines along an axis line the user picks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Net.NetworkInformation;
using System.Data.SQLite;
using baza_zbrojenia;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.Geometry;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace profile_IN
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl

    {
        /// <summary>
        /// Full local path of the add-in assembly: CodeBase is a file URI, and LocalPath converts
        /// it to a plain path used to find the database folder.
        /// </summary>
        private string path =
            new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;

        /// <summary>
        /// Created once in the constructor but left closed; each data method opens it, runs its
        /// commands and closes it again, so no method may assume it is already open.
        /// </summary>
        SQLiteConnection db_con;
        /// <summary>
        /// Rows of the section table: Pobierz_dane_profili fills it only so the loader can count
        /// rows, and Wyswietl_dane_w_grid replaces it with the table bound to the grid.
        /// </summary>
        System.Data.DataTable dt;
        /// <summary>
        /// INSUNITS is read once, when the control is created, so a change to the drawing's units
        /// after the panel opens is not seen by the drawing routines.
        /// </summary>
        int insunits = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));
        /// <summary>
        /// Divisor that turns table values, given in millimetres, into drawing units; it starts at
        /// 1 and is set at the top of each drawing routine from insunits.
        /// </summary>
        int mnoznik = 1;
        /// <summary>
        /// Makes the grid read-only, so rows can only be selected, and builds the connection to the
        /// section database; no file is opened until a data method runs.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
            dataGrid.CanUserAddRows = false;
            dataGrid.CanUserDeleteRows = false;
            dataGrid.IsReadOnly = true;
            // The database sits in a Bazy folder next to the add-in assembly. CodeBase gives that
            // location as a URI, so LocalPath turns it into a path.
            string file = System.IO.Path.GetDirectoryName(path) + @"\Bazy\" + "profile" + ".wgb";
            // Version 3 selects the SQLite 3 file format; the connection stays closed here.
            db_con = new SQLiteConnection("Data Source = " + file + "; Version = 3");
        }

        /// <summary>
        /// A row must be selected before anything is drawn. The layers are made first, the option
        /// states are stored, and then the routine for the chosen view runs.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no row is selected; the drawing routines read SelectedItem
            // directly and need a row.
            if (dataGrid.SelectedIndex == -1)
            {
                MessageBox.Show("Wybierz rekord z tabeli powyżej", "Przybornik-Info");
            }
            else
            {
                // Creates the PI_STAL, PI_STAL_SZRAF and PI_STAL_OSIE layers in their own
                // committed transaction, so the drawing routines can assign those layer names even
                // when their own transaction is aborted.
                Wstawwarstwy();

                // The stored index and option values are read back in UserControl_Loaded, so the
                // next time the panel opens it starts with the same row and settings.
                Settings1.Default.Index = dataGrid.SelectedIndex;
                if (checkbox_rysujosie.IsChecked == true) Settings1.Default.Osie = true;
                if (checkbox_rysujosie.IsChecked == false) Settings1.Default.Osie = false;
                if (checkbox_dedykowana_warstwa.IsChecked == true) Settings1.Default.Warstwa = true;
                if (checkbox_dedykowana_warstwa.IsChecked == false) Settings1.Default.Warstwa = false;
                if (radiobutton_dół.IsChecked == true) Settings1.Default.Polozenie = 0;
                if (radiobutton_srodek.IsChecked == true) Settings1.Default.Polozenie = 1;
                if (radiobutton_gora.IsChecked == true) Settings1.Default.Polozenie = 2;
                if (checkbox_kreskuj.IsChecked == true) Settings1.Default.Kreskuj = true;
                if (checkbox_kreskuj.IsChecked == false) Settings1.Default.Kreskuj = false;
                if (checkbox_obrot.IsChecked == true) Settings1.Default.Obrot = true;
                if (checkbox_obrot.IsChecked == false) Settings1.Default.Obrot = false;

                if (radiobutton_profil.IsChecked == true) Settings1.Default.Widok = 0;
                if (radiobutton_Widok_góra.IsChecked == true) Settings1.Default.Widok = 1;
                if (radiobutton_Widok_bok.IsChecked == true) Settings1.Default.Widok = 2;



                // The hosting window is closed before drawing starts; the routines still read the
                // selected row and the check boxes of this control after that, so those values
                // must not be reset on close.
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
        /// Side view along a picked axis line: two lines at the outer faces of the flanges and two
        /// at their inner faces, all parallel to the axis and grouped. Only the height h and flange
        /// thickness tf are used.
        /// </summary>
        private void RysujWidokzBoku()
        {
            // INSUNITS 4, 5 and 6 are millimetres, centimetres and metres, so the divisor is 1, 10
            // or 1000. For example, with centimetres an h of 200 becomes 20. Any other unit leaves
            // the divisor at 1.
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;
            // The side view is drawn at the height h across the axis.
            double h = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
            // Column 5 is tf in the table created by Createkolumnifnotexist, whose columns run
            // Oznaczenie, Masa, h, b, tw, tf, r1, r2, A, d, śruba, pmin, pmax.
            double tf = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik;

            ZwSoft.ZwCAD.ApplicationServices.Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            ZwSoft.ZwCAD.DatabaseServices.Database db = doc.Database;
            ZwSoft.ZwCAD.EditorInput.Editor ed = doc.Editor;
            ZwSoft.ZwCAD.EditorInput.PromptSelectionOptions pso = new ZwSoft.ZwCAD.EditorInput.PromptSelectionOptions();
            ZwSoft.ZwCAD.EditorInput.PromptSelectionResult acPrompt = doc.Editor.SelectImplied();
            bool czymodel = Czymodel();
            bool czylayout = IsInLayoutPaper();
            int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            // SingleOnly ends the selection after one pick, so the set normally holds a single
            // entity.
            pso.SingleOnly = true;
            acPrompt = doc.Editor.GetSelection(pso);
            // A cancelled prompt leaves without opening a transaction; any other non-OK status
            // falls through to the message in the else branch.
            if (acPrompt.Status == PromptStatus.Cancel) return;

            using (ZwSoft.ZwCAD.DatabaseServices.Transaction acTrans = doc.Database.TransactionManager.StartTransaction())
            {
                if (acPrompt.Status == PromptStatus.OK)
                {
                    // Adding the group under the key "*" lets the group dictionary give it an
                    // anonymous name, so repeated runs do not clash over a group name.
                    DBDictionary acGroupDict = (DBDictionary)acTrans.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group acLGroup = new Group();
                    acGroupDict.SetAt("*", acLGroup);
                    BlockTable acBlkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord acBlkTblRec;
                    // Lines go to model space unless the Model tab is off and the paper-space
                    // viewport itself is current; inside a floating viewport on a layout, they
                    // still go to model space.
                    if (czymodel || czylayout == false)
                    {
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                        OpenMode.ForWrite) as BlockTableRecord;

                    }
                    else
                    {
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                                        OpenMode.ForWrite) as BlockTableRecord;
                    }
                    SelectionSet acSSet = acPrompt.Value;



                    foreach (ObjectId acID in acSSet.GetObjectIds())
                    {
                        Entity ent = acTrans.GetObject(acID, OpenMode.ForWrite) as Entity;
                        // The entity type is checked by comparing ToString with the full Line type
                        // name, so only a plain Line counts as an axis.
                        string wybranaos = ent.ToString();

                        string pi = "PI_";
                        // The two PI_ linetypes are added only when missing, so an existing
                        // definition with the same name is kept whatever its dash lengths are.
                        LinetypeTable acLineTbl = (LinetypeTable)acTrans.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!acLineTbl.Has(pi + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord typLinii = new LinetypeTableRecord();
                            typLinii.Name = pi + "KRESKOWA(13mm)";
                            typLinii.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            // The pattern length equals the sum of the absolute dash lengths: 1.56
                            // + 0.39 = 1.95. Negative lengths are gaps.
                            typLinii.PatternLength = 1.95;
                            typLinii.NumDashes = 2;
                            typLinii.SetDashLengthAt(0, 1.56);
                            typLinii.SetDashLengthAt(1, -0.39);
                            ObjectId id = acLineTbl.Add(typLinii);
                            acTrans.AddNewlyCreatedDBObject(typLinii, true);

                        }
                        if (!acLineTbl.Has(pi + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord typLinii = new LinetypeTableRecord();
                            typLinii.Name = pi + "KRESKA_KROPKA(13mm)";
                            typLinii.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            // 3.12 + 0.39 + 0.065 + 0.39 = 3.965: a long dash, a gap, a short dot
                            // and a gap.
                            typLinii.PatternLength = 3.965;
                            typLinii.NumDashes = 4;
                            typLinii.SetDashLengthAt(0, 3.12);
                            typLinii.SetDashLengthAt(1, -0.39);
                            typLinii.SetDashLengthAt(2, 0.065);
                            typLinii.SetDashLengthAt(3, -0.39);
                            ObjectId id = acLineTbl.Add(typLinii);
                            acTrans.AddNewlyCreatedDBObject(typLinii, true);
                        }

                        // Anything other than a Line only shows a message; the transaction is
                        // still committed below, with whatever linetypes and group were added.
                        if (wybranaos == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line axeline = ent as Line;
                            // The picked axis itself is switched to the dash-dot linetype created
                            // just above, which is why it is opened for write.
                            axeline.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            // The unit axis direction is rotated a quarter turn in the XY plane to
                            // get the offset direction. For an axis lying in the XY plane, this is
                            // a unit vector perpendicular to the axis, with no Z component.
                            Vector3d axelinevec = axeline.EndPoint - axeline.StartPoint;
                            Vector3d axelineunitvec = axelinevec * 1 / axelinevec.Length;
                            Vector2d vecOrthogonal = new Vector2d(axelineunitvec.X, axelineunitvec.Y).RotateBy(Math.PI / 2);
                            Point2d p3dTmp = new Point2d(axeline.StartPoint.X, axeline.StartPoint.Y) + vecOrthogonal;
                            Vector3d v3dOrthogonal = new Point3d(p3dTmp.X, p3dTmp.Y, axeline.StartPoint.Z) - axeline.StartPoint;


                            // Outer edges at ±h / 2 from the axis, drawn the full length of the
                            // axis line.
                            Point3d odp1 = axeline.StartPoint + v3dOrthogonal * h / 2;
                            Point3d odp2 = axeline.EndPoint + v3dOrthogonal * h / 2;
                            Point3d odp3 = axeline.StartPoint - v3dOrthogonal * h / 2;
                            Point3d odp4 = axeline.EndPoint - v3dOrthogonal * h / 2;

                            // Each line is created, given the colour and optional layer, appended
                            // to the chosen space, registered with the transaction and only then
                            // added to the group, because the group needs the ObjectId that
                            // appending assigns.
                            using (Line acLine = new Line(odp1, odp2))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine);
                                acTrans.AddNewlyCreatedDBObject(acLine, true);
                                acLGroup.Append(acLine.ObjectId);
                            }
                            using (Line acLine = new Line(odp3, odp4))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine);
                                acTrans.AddNewlyCreatedDBObject(acLine, true);
                                acLGroup.Append(acLine.ObjectId);
                            }



                            // Inner flange faces at ±(h / 2 − tf). Example: h 200, tf 11.3 gives
                            // lines at ±100 and ±88.7.
                            odp1 = axeline.StartPoint + v3dOrthogonal * (h / 2 - tf);
                            odp2 = axeline.EndPoint + v3dOrthogonal * (h / 2 - tf);
                            odp3 = axeline.StartPoint - v3dOrthogonal * (h / 2 - tf);
                            odp4 = axeline.EndPoint - v3dOrthogonal * (h / 2 - tf);




                            // The inner flange faces use the same yellow colour index 2 and layer
                            // rule as the outer edges.
                            using (Line acLine = new Line(odp1, odp2))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine);
                                acTrans.AddNewlyCreatedDBObject(acLine, true);
                                acLGroup.Append(acLine.ObjectId);
                            }
                            using (Line acLine = new Line(odp3, odp4))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine);
                                acTrans.AddNewlyCreatedDBObject(acLine, true);
                                acLGroup.Append(acLine.ObjectId);
                            }

                        }
                        else
                        {
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }
                    // The group was already filled with ObjectIds; it is registered with the
                    // transaction only now, just before the commit.
                    acTrans.AddNewlyCreatedDBObject(acLGroup, true);
                    acTrans.Commit();
                }
                else { MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś."); }


            }
        }

        /// <summary>
        /// Top view along a picked axis line: flange edges at ±b/2 in colour 2 and the web faces at
        /// ±tw/2 as red dashed lines, all grouped. Apart from those dimensions, it follows the same
        /// selection, space and linetype steps as the side view.
        /// </summary>
        void RysujWidokzGory()

        {
            if (insunits == 4) mnoznik = 1;
            if (insunits == 5) mnoznik = 10;
            if (insunits == 6) mnoznik = 1000;

            // Columns 3 and 4 are b and tw. For IPN 200 in millimetres, this gives b 90 and tw
            // 7.5.
            double b = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;
            double tw = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;

            ZwSoft.ZwCAD.ApplicationServices.Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            ZwSoft.ZwCAD.DatabaseServices.Database db = doc.Database;
            ZwSoft.ZwCAD.EditorInput.Editor ed = doc.Editor;
            ZwSoft.ZwCAD.EditorInput.PromptSelectionOptions pso = new ZwSoft.ZwCAD.EditorInput.PromptSelectionOptions();
            ZwSoft.ZwCAD.EditorInput.PromptSelectionResult acPrompt = doc.Editor.SelectImplied();
            bool czymodel = Czymodel();
            bool czylayout = IsInLayoutPaper();
            int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
            pso.MessageForAdding = "\nWskaż oś profilu stalowego: ";
            pso.SingleOnly = true;
            acPrompt = doc.Editor.GetSelection(pso);
            if (acPrompt.Status == PromptStatus.Cancel) return;

            using (ZwSoft.ZwCAD.DatabaseServices.Transaction acTrans = doc.Database.TransactionManager.StartTransaction())
            {
                if (acPrompt.Status == PromptStatus.OK)
                {
                    DBDictionary acGroupDict = (DBDictionary)acTrans.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group acLGroup = new Group();
                    acGroupDict.SetAt("*", acLGroup);
                    BlockTable acBlkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord acBlkTblRec;
                    if (czymodel || czylayout == false)
                    {
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                        OpenMode.ForWrite) as BlockTableRecord;

                    }
                    else
                    {
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                                        OpenMode.ForWrite) as BlockTableRecord;
                    }
                    SelectionSet acSSet = acPrompt.Value;



                    foreach (ObjectId acID in acSSet.GetObjectIds())
                    {
                        Entity ent = acTrans.GetObject(acID, OpenMode.ForWrite) as Entity;
                        string wybranaos = ent.ToString();

                        string pi = "PI_";
                        LinetypeTable acLineTbl = (LinetypeTable)acTrans.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        if (!acLineTbl.Has(pi + "KRESKOWA(13mm)"))
                        {
                            LinetypeTableRecord typLinii = new LinetypeTableRecord();
                            typLinii.Name = pi + "KRESKOWA(13mm)";
                            typLinii.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                            typLinii.PatternLength = 1.95;
                            typLinii.NumDashes = 2;
                            typLinii.SetDashLengthAt(0, 1.56);
                            typLinii.SetDashLengthAt(1, -0.39);
                            ObjectId id = acLineTbl.Add(typLinii);
                            acTrans.AddNewlyCreatedDBObject(typLinii, true);

                        }
                        if (!acLineTbl.Has(pi + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord typLinii = new LinetypeTableRecord();
                            typLinii.Name = pi + "KRESKA_KROPKA(13mm)";
                            typLinii.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            typLinii.PatternLength = 3.965;
                            typLinii.NumDashes = 4;
                            typLinii.SetDashLengthAt(0, 3.12);
                            typLinii.SetDashLengthAt(1, -0.39);
                            typLinii.SetDashLengthAt(2, 0.065);
                            typLinii.SetDashLengthAt(3, -0.39);
                            ObjectId id = acLineTbl.Add(typLinii);
                            acTrans.AddNewlyCreatedDBObject(typLinii, true);
                        }

                        if (wybranaos == "ZwSoft.ZwCAD.DatabaseServices.Line")
                        {
                            Line axeline = ent as Line;
                            axeline.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            Vector3d axelinevec = axeline.EndPoint - axeline.StartPoint;
                            Vector3d axelineunitvec = axelinevec * 1 / axelinevec.Length;
                            Vector2d vecOrthogonal = new Vector2d(axelineunitvec.X, axelineunitvec.Y).RotateBy(Math.PI / 2);
                            Point2d p3dTmp = new Point2d(axeline.StartPoint.X, axeline.StartPoint.Y) + vecOrthogonal;
                            Vector3d v3dOrthogonal = new Point3d(p3dTmp.X, p3dTmp.Y, axeline.StartPoint.Z) - axeline.StartPoint;


                            // Flange edges run the full length of the axis at half the width on
                            // each side; for IPN 200, that is ±45 from the axis.
                            Point3d odp1 = axeline.StartPoint + v3dOrthogonal * b / 2;
                            Point3d odp2 = axeline.EndPoint + v3dOrthogonal * b / 2;
                            Point3d odp3 = axeline.StartPoint - v3dOrthogonal * b / 2;
                            Point3d odp4 = axeline.EndPoint - v3dOrthogonal * b / 2;

                            using (Line acLine = new Line(odp1, odp2))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine);
                                acTrans.AddNewlyCreatedDBObject(acLine, true);
                                acLGroup.Append(acLine.ObjectId);
                            }
                            using (Line acLine = new Line(odp3, odp4))
                            {
                                acLine.ColorIndex = 2;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acBlkTblRec.AppendEntity(acLine);
                                acTrans.AddNewlyCreatedDBObject(acLine, true);
                                acLGroup.Append(acLine.ObjectId);
                            }



                            // Web faces at ±tw/2, which is ±3.75 for IPN 200. They lie inside the
                            // flange edges, so they are drawn dashed below.
                            odp1 = axeline.StartPoint + v3dOrthogonal * tw / 2;
                            odp2 = axeline.EndPoint + v3dOrthogonal * tw / 2;
                            odp3 = axeline.StartPoint - v3dOrthogonal * tw / 2;
                            odp4 = axeline.EndPoint - v3dOrthogonal * tw / 2;




                            // Colour index 1 with the dashed PI_KRESKOWA(13mm) linetype sets the
                            // web faces apart from the yellow flange edges.
                            using (Line acLine = new Line(odp1, odp2))
                            {
                                acLine.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acLine.Linetype = "PI_KRESKOWA(13mm)";
                                acBlkTblRec.AppendEntity(acLine);
                                acTrans.AddNewlyCreatedDBObject(acLine, true);
                                acLGroup.Append(acLine.ObjectId);
                            }
                            using (Line acLine = new Line(odp3, odp4))
                            {
                                acLine.ColorIndex = 1;
                                if (checkbox_dedykowana_warstwa.IsChecked == true)
                                {
                                    acLine.Layer = "PI_STAL";
                                }
                                acLine.Linetype = "PI_KRESKOWA(13mm)";
                                acBlkTblRec.AppendEntity(acLine);
                                acTrans.AddNewlyCreatedDBObject(acLine, true);
                                acLGroup.Append(acLine.ObjectId);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Oś profilu powinna być linią. Przygotuj odpowiednie osie!");
                        }
                    }
                    acTrans.AddNewlyCreatedDBObject(acLGroup, true);
                    acTrans.Commit();
                }
                else { MessageBox.Show("Nie trafiłeś w oś lub być może jeszcze jej nie narysowałeś."); }


            }
        }
        /// <summary>
        /// Cross-section drawing: builds the I-section outline as one closed polyline with arc
        /// fillets, adds an optional solid hatch and axis lines, groups them, then lets the user
        /// drag the group into place. Everything is committed only if the drag ends with OK.
        /// </summary>
        void Rysuj_profil()
        {

            // Any exception in this routine is caught below and written to the command line, so a
            // failure does not escape into the panel.
            try
            {
                if (insunits == 4) mnoznik = 1;
                if (insunits == 5) mnoznik = 10;
                if (insunits == 6) mnoznik = 1000;

                // A is read from column 2, the h column, and is used as the section's height
                // throughout; the table's own A column (index 8) is not read here.
                double A = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[2]) / mnoznik;
                double b = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[3]) / mnoznik;
                double tw = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[4]) / mnoznik;
                double tf = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[5]) / mnoznik;
                double r1 = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[6]) / mnoznik;
                double r2 = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[7]) / mnoznik;
                double d = Convert.ToDouble(((System.Data.DataRowView)dataGrid.SelectedItem)[9]) / mnoznik;


                ZwSoft.ZwCAD.ApplicationServices.Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                ZwSoft.ZwCAD.DatabaseServices.Database db = doc.Database;
                ZwSoft.ZwCAD.EditorInput.Editor ed = doc.Editor;
                bool czymodel = Czymodel();
                bool czylayout = IsInLayoutPaper();
                int tilemode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
                // The section is built around a point far from the origin. The jig is created with
                // this unshifted point, while the vertical shifts below move the section centre
                // relative to it.
                Point3d pts0 = new Point3d(-100000, -100000, 0);
                DrawJigger7 drawJigger = new DrawJigger7(pts0);

                // The shift sets which edge sits on the jig's base point. With top placement and
                // no rotation, an IPN 200 in millimetres has its centre moved to Y −100100, so the
                // top flange lies at −100000. When rotated, b replaces A because the width then
                // runs vertically.
                if (radiobutton_gora.IsChecked == true && checkbox_obrot.IsChecked == false) pts0 = new Point3d(pts0.X, pts0.Y - A / 2, pts0.Z);
                if (radiobutton_gora.IsChecked == true && checkbox_obrot.IsChecked == true) pts0 = new Point3d(pts0.X, pts0.Y - b / 2, pts0.Z);
                if (radiobutton_dół.IsChecked == true && checkbox_obrot.IsChecked == false) pts0 = new Point3d(pts0.X, pts0.Y + A / 2, pts0.Z);
                if (radiobutton_dół.IsChecked == true && checkbox_obrot.IsChecked == true) pts0 = new Point3d(pts0.X, pts0.Y + b / 2, pts0.Z);


                // Geometry is built with world coordinates. Matrix wcsToUcs maps the world axes
                // onto the current UCS origin and axes, and mat turns a quarter turn about the UCS
                // Z axis around the shifted centre.
                ZwSoft.ZwCAD.Geometry.Matrix3d ucswToWcs = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d ucs = ucswToWcs.CoordinateSystem3d;
                Matrix3d wcsToUcs = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, ucs.Origin, ucs.Xaxis, ucs.Yaxis, ucs.Zaxis);
                Matrix3d mat = Matrix3d.Rotation(Math.PI / 2, ucs.Zaxis, pts0);


                using (ZwSoft.ZwCAD.DatabaseServices.Transaction acTrans = db.TransactionManager.StartTransaction())
                {
                    // Unlike the two views, the group is registered with the transaction right
                    // away. If the drag is cancelled, the abort discards it together with every
                    // entity.
                    DBDictionary acGroupDict = (DBDictionary)acTrans.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                    Group acLGroup = new Group();
                    acGroupDict.SetAt("*", acLGroup);
                    acTrans.AddNewlyCreatedDBObject(acLGroup, true);

                    BlockTable acBlkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord acBlkTblRec;
                    // The same space rule as the views, written in the opposite form: paper space
                    // only when the Model tab is off and the paper-space viewport is current.
                    if (czymodel == false && czylayout == true)
                    {
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                                        OpenMode.ForWrite) as BlockTableRecord;

                    }
                    else
                    {
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                        OpenMode.ForWrite) as BlockTableRecord;
                    }


                    // ang1 and ang2 are the horizontal and vertical reach of the web-to-flange
                    // fillet, both scaled from r1; for IPN 200, with r1 7.5, they are about 6.46
                    // and 7.43.
                    double ang1 = 0.8613 * (r1);
                    double ang2 = 0.9903 * (r1);

                    // This local h is a horizontal distance, not the section height: for IPN 200,
                    // 22.5 − 3.75 − 6.46 ≈ 12.29. Its 0.14 share, about 1.72, moves the fillet end
                    // points off the flange's inner face level.
                    double h = b / 4 - tw / 2 - ang1;
                    double ang1h = 0.14 * h;
                    // The points are offsets from the centre pts0. For IPN 200, v610 lies at x
                    // −3.75 and y about 100 − 11.3 − 1.72 − 7.43 ≈ 79.55, the top end of the left
                    // web face.
                    Point2d v610 = new Point2d(pts0.X - tw / 2, pts0.Y + A / 2 - tf - ang1h - ang2);
                    Point2d v614 = new Point2d(pts0.X - tw / 2, pts0.Y - A / 2 + tf + ang1h + ang2);
                    Point2d v613 = new Point2d(pts0.X - tw / 2 - ang1, pts0.Y - A / 2 + tf + ang1h);




                    // ang3 and ang4 size the flange-tip rounding from r2, and w with its 0.14
                    // share offsets the tip points; for IPN 200, with r2 4.5, ang3 ≈ 3.88 and
                    // ang3w ≈ 2.61.
                    double ang3 = 0.8612 * (r2);
                    double ang4 = 0.9905 * (r2);
                    double w = b / 4 - ang3;
                    double ang3w = 0.14 * w;

                    // The bottom flange runs from the left web fillet out to the left tip, down to
                    // the bottom corners and back on the right. The matching points with r
                    // suffixes or the 62x numbers mirror them on the top flange.
                    Point2d v617 = new Point2d(pts0.X - b / 2 + ang3, pts0.Y - A / 2 + tf - ang3w);
                    Point2d v616 = new Point2d(pts0.X - b / 2, pts0.Y - A / 2 + tf - ang3w - ang4);
                    Point2d v623 = new Point2d(pts0.X - b / 2, pts0.Y - A / 2);
                    Point2d v621 = new Point2d(pts0.X + b / 2, pts0.Y - A / 2);
                    Point2d v618 = new Point2d(pts0.X + b / 2, pts0.Y - A / 2 + tf - ang3w - ang4);
                    Point2d v628 = new Point2d(pts0.X + b / 2 - ang3, pts0.Y - A / 2 + tf - ang3w);
                    Point2d v619 = new Point2d(pts0.X + tw / 2 + ang1, pts0.Y - A / 2 + tf + ang1h);
                    Point2d v620 = new Point2d(pts0.X + tw / 2, pts0.Y - A / 2 + tf + ang1h + ang2);
                    Point2d v625 = new Point2d(pts0.X + tw / 2, pts0.Y + A / 2 - tf - ang1h - ang2);
                    Point2d v626 = new Point2d(pts0.X + tw / 2 + ang1, pts0.Y + A / 2 - tf - ang1h);


                    Point2d v627 = new Point2d(pts0.X + b / 2 - ang3, pts0.Y + A / 2 - tf + ang3w);
                    Point2d v622 = new Point2d(pts0.X + b / 2, pts0.Y + A / 2 - tf + ang3w + ang4);
                    Point2d v621r = new Point2d(pts0.X + b / 2, pts0.Y + A / 2);
                    Point2d v623r = new Point2d(pts0.X - b / 2, pts0.Y + A / 2);
                    Point2d v624 = new Point2d(pts0.X - b / 2, pts0.Y + A / 2 - tf + ang3w + ang4);
                    Point2d v615 = new Point2d(pts0.X - b / 2 + ang3, pts0.Y + A / 2 - tf + ang3w);
                    Point2d v612 = new Point2d(pts0.X - tw / 2 - ang1, pts0.Y + A / 2 - tf - ang1h);








                    // A bulge of c = 0.374 makes each fillet segment an arc of 4·atan(0.374),
                    // about 82°. Positive values bend counterclockwise and negative ones
                    // clockwise.
                    double c = 0.374;
                    Polyline acPoly = new Polyline();
                    // The vertices trace the outline once: down the left web face, round the
                    // bottom flange, up the right web face, round the top flange, and back to
                    // v610. The bulge on a vertex shapes the segment leaving it, so only the
                    // fillet segments carry ±c.
                    acPoly.AddVertexAt(0, v610, 0, 0, 0);
                    acPoly.AddVertexAt(1, v614, -c, 0, 0);
                    acPoly.AddVertexAt(2, v613, 0, 0, 0);
                    acPoly.AddVertexAt(3, v617, c, 0, 0);
                    acPoly.AddVertexAt(4, v616, 0, 0, 0);
                    acPoly.AddVertexAt(5, v623, 0, 0, 0);
                    acPoly.AddVertexAt(6, v621, 0, 0, 0);
                    acPoly.AddVertexAt(7, v618, c, 0, 0);
                    acPoly.AddVertexAt(8, v628, 0, 0, 0);
                    acPoly.AddVertexAt(9, v619, -c, 0, 0);
                    acPoly.AddVertexAt(10, v620, 0, 0, 0);
                    acPoly.AddVertexAt(11, v625, -c, 0, 0);
                    acPoly.AddVertexAt(12, v626, 0, 0, 0);
                    acPoly.AddVertexAt(13, v627, c, 0, 0);
                    acPoly.AddVertexAt(14, v622, 0, 0, 0);
                    acPoly.AddVertexAt(15, v621r, 0, 0, 0);
                    acPoly.AddVertexAt(16, v623r, 0, 0, 0);
                    acPoly.AddVertexAt(17, v624, c, 0, 0);
                    acPoly.AddVertexAt(18, v615, 0, 0, 0);
                    acPoly.AddVertexAt(19, v612, -c, 0, 0);
                    // Closing the polyline adds the last segment from v612 back to v610 and makes
                    // it a valid hatch boundary.
                    acPoly.Closed = true;
                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                    {
                        acPoly.Layer = "PI_STAL";
                    }

                    // The hatch is appended before the polyline and is built whether or not
                    // hatching is ticked. It joins the group, then is erased below when the option
                    // is off.
                    Hatch acHatch = new Hatch();

                    ObjectId hatchId = acBlkTblRec.AppendEntity(acHatch);
                    acTrans.AddNewlyCreatedDBObject(acHatch, true);
                    ObjectId polyId1 = acBlkTblRec.AppendEntity(acPoly);
                    acTrans.AddNewlyCreatedDBObject(acPoly, true);
                    acLGroup.Append(acPoly.ObjectId);
                    ObjectIdCollection acObjIdColl1 = new ObjectIdCollection();

                    acObjIdColl1.Add(polyId1);
                    // The optional rotation is applied before the UCS mapping, so it turns the
                    // section in world coordinates around pts0, and both then move it onto the
                    // UCS.
                    if (checkbox_obrot.IsChecked == true)
                    { acPoly.TransformBy(mat); }
                    acPoly.TransformBy(wcsToUcs);
                    if (checkbox_dedykowana_warstwa.IsChecked == true)
                    {
                        acHatch.Layer = "PI_STAL_SZRAF";
                    }
                    // The boundary loop is the already transformed polyline, and the hatch is
                    // associative, so it is evaluated where the outline now lies.
                    acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                    acHatch.Associative = true;
                    acHatch.AppendLoop(HatchLoopTypes.Default, acObjIdColl1);
                    acHatch.EvaluateHatch(true);
                    acLGroup.Append(acHatch.ObjectId);
                    if (checkbox_kreskuj.IsChecked != true) acHatch.Erase();
                    // The axis lines get the same rotation and UCS mapping as the outline, so they
                    // stay centred on the section.
                    if (checkbox_rysujosie.IsChecked == true)
                    {
                        string pi = "PI_";
                        LinetypeTable acLineTbl = (LinetypeTable)acTrans.GetObject(db.LinetypeTableId, OpenMode.ForWrite);
                        // This definition is ten times the size of the one in the two views, 31.2
                        // + 3.9 + 0.65 + 3.9 = 39.65. Because of the Has check, whichever routine
                        // runs first in a drawing sets the linetype.
                        if (!acLineTbl.Has(pi + "KRESKA_KROPKA(13mm)"))
                        {
                            LinetypeTableRecord typLinii = new LinetypeTableRecord();
                            typLinii.Name = pi + "KRESKA_KROPKA(13mm)";
                            typLinii.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                            typLinii.PatternLength = 39.65;
                            typLinii.NumDashes = 4;
                            typLinii.SetDashLengthAt(0, 31.2);
                            typLinii.SetDashLengthAt(1, -3.9);
                            typLinii.SetDashLengthAt(2, 0.65);
                            typLinii.SetDashLengthAt(3, -3.9);
                            ObjectId id = acLineTbl.Add(typLinii);
                            acTrans.AddNewlyCreatedDBObject(typLinii, true);
                        }

                        // The horizontal axis reaches 20% past the flange tips: for IPN 200, b 90
                        // gives ±54 about the centre.
                        using (Line acLine1 = new Line(new Point3d(pts0.X - 1.2 * b / 2, pts0.Y, pts0.Z), new Point3d(pts0.X + 1.2 * b / 2, pts0.Y, pts0.Z)))
                        {
                            if (checkbox_obrot.IsChecked == true)
                            {
                                acLine1.TransformBy(mat);
                            }
                            acLine1.TransformBy(wcsToUcs);
                            acLine1.ColorIndex = 1;
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLine1.Layer = "PI_STAL_OSIE";
                            }
                            acLine1.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            acBlkTblRec.AppendEntity(acLine1);
                            acTrans.AddNewlyCreatedDBObject(acLine1, true);
                            acLGroup.Append(acLine1.ObjectId);
                        }

                        // The vertical axis likewise extends 20% past the height: ±120 for a
                        // height of 200.
                        using (Line acLine1 = new Line(new Point3d(pts0.X, pts0.Y + 1.2 * A / 2, pts0.Z), new Point3d(pts0.X, pts0.Y - 1.2 * A / 2, pts0.Z)))
                        {
                            if (checkbox_obrot.IsChecked == true)
                            {
                                acLine1.TransformBy(mat);
                            }
                            acLine1.TransformBy(wcsToUcs);
                            acLine1.ColorIndex = 1;

                            acLine1.Linetype = "PI_KRESKA_KROPKA(13mm)";
                            if (checkbox_dedykowana_warstwa.IsChecked == true)
                            {
                                acLine1.Layer = "PI_STAL_OSIE";
                            }
                            acBlkTblRec.AppendEntity(acLine1);
                            acTrans.AddNewlyCreatedDBObject(acLine1, true);
                            acLGroup.Append(acLine1.ObjectId);
                        }



                    }



                    // Every grouped entity, opened for write, is handed to the jig so they move
                    // together while the user drags.
                    foreach (ObjectId ids in acLGroup.GetAllEntityIds())
                    {
                        Entity b5 =
                        (Entity)acTrans.GetObject(ids, OpenMode.ForWrite);
                        drawJigger.AddEntity(b5);

                    }





                    // The drag runs inside the open transaction, so the entities already exist in
                    // the database during placement.
                    PromptResult pr = ed.Drag(drawJigger);

                    // On OK, the jig's TransformEntities is called, then everything is committed;
                    // any other status aborts and removes the section, the group and any newly
                    // added linetype.
                    if (pr.Status == PromptStatus.OK)
                    {
                        drawJigger.TransformEntities();
                        acTrans.Commit();
                    }
                    else acTrans.Abort();
                }
            }
             catch (System.Exception f)
                {
                    // The full exception text, including the stack trace, goes to the command line
                    // of the active document.
                    Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(
                        f.ToString());
                }
         }


        /// <summary>
        /// Returns the database TileMode, which is true while the Model tab is active, including
        /// from a static context.
        /// </summary>
        public static bool Czymodel()
           {
             if (Application.DocumentManager.MdiActiveDocument.Database.TileMode)
               return true;
             else
               return false;
           }

        /// <summary>
        /// True only when a layout tab is active and its own paper-space viewport is current, not a
        /// floating model viewport. The drawing routines use this with Czymodel to choose the block
        /// table record.
        /// </summary>
        public static bool IsInLayoutPaper()
           {
             Document doc = Application.DocumentManager.MdiActiveDocument;
             Database database = doc.Database;
             Editor editor = doc.Editor;

             // Limit the active space to only paper space by not considering
             // a layout tab selected in model space.
             if (database.TileMode)
               return false;

            // If the PaperSpaceVportId is zero, we have just switched to
            // the paper space tab (in which case no viewport is active)
            if (database.PaperSpaceVportId == ObjectId.Null)
               return false;

            // If the current viewport id is zero, no viewport (and thus no
            // space) is active.
            if (editor.CurrentViewportObjectId == ObjectId.Null)
               return false;

            // Finally, if the current viewport id is the same as the Paper
            // Space viewport,
            // it must be active as well.
            if (editor.CurrentViewportObjectId == database.PaperSpaceVportId)
               return true;
            else
               return false;
         }

     
       

            /// <summary>
            /// Hands a fixed web address string to Process.Start, so the system opens it with its
            /// default handler.
            /// </summary>
            private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.toolkit-site.example");
        }
        /// <summary>
        /// Returns the hardware address of the first Ethernet interface that is up, in the order
        /// GetAllNetworkInterfaces lists them, or null when there is none. Wireless or down
        /// adapters are skipped.
        /// </summary>
        public static PhysicalAddress GetMacAddress()
        {
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet && nic.OperationalStatus == OperationalStatus.Up)
                {
                    return nic.GetPhysicalAddress();
                }
            }
            return null;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            string licencja = "000000000000";
            // The null-conditional turns a missing adapter into null, which never equals the fixed
            // string licencja, so the notice is shown in that case too.
            if (GetMacAddress()?.ToString() != licencja)
            {
                MessageBox.Show("Informuję, że korzystasz z wersji darmowej.", "PI-INFO");
            }

            string path =
            new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            // The window icon is set only if the icon file sits beside the assembly; a missing
            // file is skipped without error.
            string sciezkaIkony = System.IO.Path.GetDirectoryName(path) + @"\" + "pi_icon32x32" + ".ico";
            Uri iconUri = new Uri(sciezkaIkony, UriKind.RelativeOrAbsolute);
            if (File.Exists(sciezkaIkony)) Window.GetWindow(this).Icon = BitmapFrame.Create(iconUri);
            // Both images come from embedded resources and are turned into WPF images by
            // Konwersja_bitmap_bitmapimage_png.
            System.Drawing.Bitmap picture = profile_IN.Resource1.pi_icon_png;
            image_rysuj.Source = Konwersja_bitmap_bitmapimage_png(picture);
            picture = profile_IN.Resource1.dwuteownik_IPN1;
            Image_rysunek.Source = Konwersja_bitmap_bitmapimage_png(picture);



            // Restores the options that button_Click stored. Each stored value checks only its own
            // control, so the radio groups depend on the stored number being 0, 1 or 2.
            if (Settings1.Default.Osie == true) checkbox_rysujosie.IsChecked = true;
            if (Settings1.Default.Osie == false) checkbox_rysujosie.IsChecked = false;
            if (Settings1.Default.Warstwa == true) checkbox_dedykowana_warstwa.IsChecked = true;
            if (Settings1.Default.Warstwa == false) checkbox_dedykowana_warstwa.IsChecked = false;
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


            // The table must exist before the select in Pobierz_dane_profili runs, since a fresh
            // database file holds no tables.
            Createkolumnifnotexist();
            Pobierz_dane_profili();

            // The table is seeded with the section list only when it holds no rows, so repeat
            // loads do not duplicate them.
            int c = dt.Rows.Count;
            if (c == 0)
            {
                Wstaw_dane_profili();
            }

            // Binding happens after any seeding, so the grid shows the inserted rows on the first
            // run as well.
            Wyswietl_dane_w_grid();
            // Restores the last selection once the grid has its rows.
            dataGrid.SelectedIndex = Settings1.Default.Index;

        }

        /// <summary>
        /// Adds the three layers the drawing routines assign by name, each only if it does not
        /// exist yet. Existing layers keep their current settings.
        /// </summary>
        public void Wstawwarstwy()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            Transaction acTrans = db.TransactionManager.StartTransaction();

            using (acTrans)
            {
                LayerTable acLyrTbl;
                // The layer table is opened for read and upgraded to write only when a layer has
                // to be added, so an up-to-date drawing is not modified.
                acLyrTbl = (LayerTable)acTrans.GetObject(db.LayerTableId, OpenMode.ForRead);


                if (acLyrTbl.Has("PI_STAL") == false)
                {
                    // Create a new layer table record
                    LayerTableRecord acLyrTblRel = new LayerTableRecord();
                    acLyrTblRel.Name = "PI_STAL";
                    acLyrTblRel.IsPlottable = true;

                    // ACI colour 4 is cyan; PI_STAL_SZRAF below uses index 254 and PI_STAL_OSIE
                    // uses index 1.
                    acLyrTblRel.Color = Color.FromColorIndex(ColorMethod.ByAci, 4);


                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();

                    ObjectId LyrId = acLyrTbl.Add(acLyrTblRel);

                    acTrans.AddNewlyCreatedDBObject(acLyrTblRel, true);


                }
                if (acLyrTbl.Has("PI_STAL_SZRAF") == false)
                {
                    // Create a new layer table record
                    LayerTableRecord acLyrTblRel = new LayerTableRecord();
                    acLyrTblRel.Name = "PI_STAL_SZRAF";
                    acLyrTblRel.IsPlottable = true;

                    acLyrTblRel.Color = Color.FromColorIndex(ColorMethod.ByAci, 254);


                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();

                    ObjectId LyrId = acLyrTbl.Add(acLyrTblRel);

                    acTrans.AddNewlyCreatedDBObject(acLyrTblRel, true);
                }
                if (acLyrTbl.Has("PI_STAL_OSIE") == false)
                {
                    // Create a new layer table record
                    LayerTableRecord acLyrTblRel = new LayerTableRecord();
                    acLyrTblRel.Name = "PI_STAL_OSIE";
                    acLyrTblRel.IsPlottable = true;



                    //red
                    acLyrTblRel.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);

                    if (!acLyrTbl.IsWriteEnabled) acLyrTbl.UpgradeOpen();

                    ObjectId LyrId = acLyrTbl.Add(acLyrTblRel);

                    acTrans.AddNewlyCreatedDBObject(acLyrTblRel, true);
                }
                acTrans.Commit();
            }
        }

        /// <summary>
        /// Runs a select of the whole section table into a new DataTable and binds its default view
        /// to the grid. The grid column order therefore matches the indices the drawing routines
        /// read.
        /// </summary>
        public void Wyswietl_dane_w_grid()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = "select * from Dwuteowniki_IPN";
            cmd.ExecuteNonQuery();
            dt = new System.Data.DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);
            dataGrid.ItemsSource = dt.DefaultView;
            db_con.Close();

        }
        /// <summary>
        /// Seeds the table with 21 IPN sections, one INSERT each with 13 values in the order of the
        /// CREATE TABLE columns. SQLite column affinity stores the quoted numbers as numbers, while
        /// '-' stays text.
        /// </summary>
        public void Wstaw_dane_profili()

        {

            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 80','5.94','80','42','3.9','5.9','3.9','2.3','7.57','59','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 100','8.34','100','50','4.5','6.8','4.5','2.7','10.6','75.7','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 120','11.1','120','58','5.1','7.7','5.1','3.1','14.2','92.4','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 140','14.3','140','66','5.7','8.6','5.7','3.4','18.2','109.1','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 160','17.9','160','74','6.3','9.5','6.3','3.8','22.8','125.8','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 180','21.9','180','82','6.9','10.4','6.9','4.1','27.9','142.4','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 200','26.2','200','90','7.5','11.3','7.5','4.5','33.4','159.1','-','0','0')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 220','31.1','220','98','8.1','12.2','8.1','4.9','39.5','175.8','M10','50','56')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 240','36.2','240','106','8.7','13.1','8.7','5.2','46.1','192.5','M10','54','60')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 260','41.9','260','113','9.4','14.1','9.4','5.6','53.3','208.9','M12','62','62')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 280','47.9','280','119','10.1','15.2','10.1','6.1','61.0','225.1','M12','68','68')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 300','54.2','300','125','10.8','16.2','10.8','6.5','69.0','241.6','M12','70','74')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 320','61.0','320','131','11.5','17.3','11.5','6.9','77.7','257.9','M12','70','80')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 340','68.0','340','137','12.2','18.3','12.2','7.3','86.7','274.3','M12','78','86')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 360','76.1','360','143','13.0','19.5','13.0','7.8','97.0','290.2','M12','78','92')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 380','84.0','380','149','13.7','20.5','13.7','8.2','107.0','306.7','M16','84','86')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 400','92.4','400','155','14.4','21.6','14.4','8.6','118.0','322.9','M16','86','92')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 450','115','450','170','16.2','24.3','16.2','9.7','147.0','363.6','M16','92','106')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 500','141','500','185','18','27','18','10.8','179','404.3','M20','102','110')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 550','166','550','200','19','30','19','11.9','212','445.6','M22','112','118')";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Dwuteowniki_IPN VALUES ('IPN 600','215','600','215','21.6','32.4','21.6','13','254','485.8','M24','126','128')";
            cmd.ExecuteNonQuery();
            db_con.Close();

        }

        /// <summary>
        /// Loads the whole table into dt without binding it; the loader uses only its row count to
        /// decide whether to seed.
        /// </summary>
        public void Pobierz_dane_profili()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = "select * from Dwuteowniki_IPN";
            cmd.ExecuteNonQuery();
            dt = new System.Data.DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            da.Fill(dt);
            db_con.Close();


        }

        /// <summary>
        /// Defines the 13-column section table. The drawing routines read columns 2 to 7 by
        /// position, so columns must not be reordered or inserted before them.
        /// </summary>
        public void Createkolumnifnotexist()
        {
            db_con.Open();
            SQLiteCommand cmd = db_con.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS Dwuteowniki_IPN ([Oznaczenie]  Varchar(50), [Masa] DOUBLE, [h] INT, [b] INT, [tw] DOUBLE, [tf] DOUBLE, [r1] DOUBLE, [r2] DOUBLE, [A] Double, [d] DOUBLE, [śruba] Varchar(50), [pmin] INT, [pmax] INT)";
            cmd.ExecuteNonQuery();
            db_con.Close();
        }


        /// <summary>
        /// Converts a GDI+ bitmap to a WPF BitmapImage by encoding it as PNG into memory and
        /// decoding it again.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
          System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
          bm.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
          // The stream is rewound after saving, because otherwise the decoder would start reading
          // at its end and find no image.
          memoryStream.Position = 0;
          System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
          bitmapImage.BeginInit();
          bitmapImage.StreamSource = memoryStream;
          // OnLoad makes EndInit read the whole stream at once, so the image does not depend on
          // the memory stream afterwards.
          bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
          bitmapImage.EndInit();
          return bitmapImage;
        }

    }
}
