/*
 * Reads element names from the SQLite file bazastali.wgd in the drawing's folder, tells whether
 * the active drawing is working directly on a layout sheet, and places a label for the chosen
 * element into the drawing. Opisz_element builds a text, a line, a scale line and a count line
 * inside one new anonymous group, hands them to DrawJigger7 for dragging, and keeps them only when
 * the drag ends with OK. The two button handlers check for a grid selection and move focus to the
 * drawing view before the drawing routines run.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Data;
using System.Data.SQLite;


using ZwSoft.ZwCAD.Runtime;

using ZwSoft.ZwCAD;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.EditorInput;
using baza_zbrojenia;


using ZwSoft.ZwCAD.Windows;
using System.Windows.Interop;

using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using Color = ZwSoft.ZwCAD.Colors.Color;
using Line = ZwSoft.ZwCAD.DatabaseServices.Line;
using Utils = ZwSoft.ZwCAD.Internal.Utils;




namespace zestaw_stal_zw
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
   
    
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Returns the first column of every row of bazaelementow in table order, as text; an empty
        /// table gives an empty array rather than null.
        /// </summary>
        public string[] Pobierzdaneoelementachwszystko()
        {
            // The database file name is fixed and sits in the folder returned by
            // sciezka_do_dokumentu.
            string sciezka = sciezka_do_dokumentu() + "\\bazastali.wgd";
            SQLiteConnection sqlite_conn;
            sqlite_conn = new SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
            sqlite_conn.Open();
            SQLiteCommand sqlite_cmd;
            sqlite_cmd = sqlite_conn.CreateCommand();
            sqlite_cmd.CommandType = System.Data.CommandType.Text;
            sqlite_cmd.CommandText = "select * from bazaelementow";
            sqlite_cmd.ExecuteNonQuery();
            DataTable tbl = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(sqlite_cmd);
            adapter.Fill(tbl);
            sqlite_conn.Close();
            int len1 = tbl.Rows.Count;
            string[] wiersz = new string[len1];
            if (len1 > 0)
            {
                for (int i = 0; i < len1; i++)
                {
                    DataRow row = tbl.Rows[i];
                    // ItemArray[0] is the first column of the row; a DBNull value becomes an empty
                    // string through ToString.
                    wiersz[i] = row.ItemArray[0].ToString();
                }
            }
            return wiersz;
        }
        /// <summary>
        /// Same as Pobierzdaneoelementachwszystko, but only rows whose Rysunek column equals the
        /// rysunek value are returned.
        /// </summary>
        public string[] Pobierzdaneoelementachrysunek()
        {
            string sciezka = sciezka_do_dokumentu() + "\\bazastali.wgd";
            SQLiteConnection sqlite_conn;
            sqlite_conn = new SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
            sqlite_conn.Open();
            SQLiteCommand sqlite_cmd;
            sqlite_cmd = sqlite_conn.CreateCommand();
            sqlite_cmd.CommandType = System.Data.CommandType.Text;
            sqlite_cmd.CommandText = "select * from bazaelementow where[Rysunek] = @rysunek";
            // A null rysunek is sent as an empty string, so the query matches rows whose Rysunek
            // is an empty string, not rows where it is SQL NULL.
            sqlite_cmd.Parameters.AddWithValue("@rysunek", rysunek ?? "");
            sqlite_cmd.ExecuteNonQuery();
            DataTable tbl = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(sqlite_cmd);
            adapter.Fill(tbl);
            sqlite_conn.Close();
            int len1 = tbl.Rows.Count;
            string[] wiersz = new string[len1];
            if (len1 > 0)
            {
                for (int i = 0; i < len1; i++)
                {
                    DataRow row = tbl.Rows[i];
                    wiersz[i] = row.ItemArray[0].ToString();
                }
            }
            return wiersz;
        }
        /// <summary>
        /// True when the active document's TileMode is set, which means the Model tab is current; a
        /// layout tab gives false.
        /// </summary>
        public static bool czymodel()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db1 = doc.Database;
            if (db1.TileMode) return true; else return false;
        }
        /// <summary>
        /// True only on a layout tab when the current viewport is the paper-space viewport itself;
        /// when a floating viewport is active on the layout, the current viewport is a different
        /// object and the result is false.
        /// </summary>
        public static bool IsInLayoutPaper()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db1 = doc.Database;
            Editor ed = doc.Editor;
            if (db1.TileMode) return false;
            if (db1.PaperSpaceVportId == ObjectId.Null)
                return false;
            if (ed.CurrentViewportObjectId == ObjectId.Null)
                return false;
            if (ed.CurrentViewportObjectId == db1.PaperSpaceVportId)
                return true;
            return false;

        }
        private void button_opisz_element_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid_elementy.SelectedIndex != -1)
            {
                // Focus goes to the drawing view before Opisz_element starts its interactive drag.
                Utils.SetFocusToDwgView();
                Opisz_element();
            }
            else
            {
                MessageBox.Show("Nie wybrałeś elementu w tabeli poniżej");
            }
        }
        /// <summary>
        /// Builds the label entities in one transaction, lets the user drag them, and commits or
        /// aborts everything together, including any new text style or layer.
        /// </summary>
        public void Opisz_element()
        {
            try
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db1 = doc.Database;
                Editor ed = doc.Editor;
                bool czyModel = czymodel();
                bool paper = IsInLayoutPaper();
                var tilemode = System.Convert.ToInt16(Application.GetSystemVariable("TILEMODE")); //0-PaperSpace, 1-ModelSpace 
                // Every entity is laid out relative to this far-off base point; the jig then moves
                // the whole set from it to where the user places it.
                Point3d defpoint = new Point3d(-100000, -100000, 0);
                DrawJigger7 opisz = new DrawJigger7(defpoint);
                Matrix3d ucs = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d cs = ucs.CoordinateSystem3d;
                // Maps world axes onto the current UCS axes, so the visible entities are turned
                // into the UCS before they are appended.
                Matrix3d matrix = ZwSoft.ZwCAD.Geometry.Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, cs.Origin, cs.Xaxis, cs.Yaxis, cs.Zaxis);
                // In model space text heights and offsets are multiplied by DIMSCALE; on the paper
                // sheet the plain values are used.
                double dimscale = System.Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));
                // The document is locked because the drawing is changed from a button handler and
                // not from a command.
                DocumentLock acLckDoc = doc.LockDocument();
                using (acLckDoc)
                {
                    using (Transaction tr1 = db1.TransactionManager.StartTransaction())
                    {
                        DBDictionary groups = (DBDictionary)tr1.GetObject(db1.GroupDictionaryId, OpenMode.ForWrite);

                        Group myGroup = new Group();
                        // The "*" key asks for an anonymous group, so each run adds a new group
                        // without a name clash.
                        groups.SetAt("*", myGroup);
                        tr1.AddNewlyCreatedDBObject(myGroup, true);
                        BlockTable bl = tr1.GetObject(db1.BlockTableId, OpenMode.ForRead) as BlockTable;
                        BlockTableRecord btr;
                        // Paper space is used only when on a layout with no floating viewport
                        // active; otherwise, even on a layout with an active viewport, the
                        // entities go to model space.
                        if (czyModel == false && paper == true)
                        {
                             btr = tr1.GetObject(bl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                        }
                        else
                        {
                             btr = tr1.GetObject(bl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        }
                        
                        TextStyleTable tst = (TextStyleTable)tr1.GetObject(db1.TextStyleTableId, OpenMode.ForRead);

                        ObjectId stylId;

                        // The PI_TYTUL style is added on first use with a TrueType Arial font and
                        // X scale 0.8; later runs reuse it.
                        if (!tst.Has("PI_TYTUL"))
                        {

                            tst.UpgradeOpen();
                            TextStyleTableRecord nowyStyl = new TextStyleTableRecord();

                            nowyStyl.Name = "PI_TYTUL";
                            nowyStyl.FileName = "arial.ttf";
                            nowyStyl.XScale = 0.8;


                            tst.Add(nowyStyl);
                           
                            tr1.AddNewlyCreatedDBObject(nowyStyl, true);
                            // After Add the new record can be looked up by name to get its id.
                            stylId = tst["PI_TYTUL"];
                        }
                        else
                        {
                            stylId = tst["PI_TYTUL"];
                        }
                        
                        LayerTable idtLayer = tr1.GetObject(db1.LayerTableId, OpenMode.ForRead) as LayerTable;
                        // The layer must exist before entities are given Layer = "PI_ELEMENT" by
                        // name, so it is created here with color index 5 if missing.
                        if (!idtLayer.Has("PI_ELEMENT"))
                        {
                            LayerTableRecord idtLayerTableRecord = new LayerTableRecord();
                            idtLayerTableRecord.Name = "PI_ELEMENT";
                            idtLayerTableRecord.IsPlottable = true;
                            idtLayerTableRecord.Color = Color.FromColorIndex(ColorMethod.ByAci, 5);
                            idtLayer.UpgradeOpen();
                            ObjectId ltrId = idtLayer.Add(idtLayerTableRecord);
                            tr1.AddNewlyCreatedDBObject(idtLayerTableRecord, true);
                        }
                        double len1;
                        double len2;
                        // A temporary text used only to measure the label: it has to be in the
                        // database for GeometricExtents to be computed, and is erased right after.
                        DBText value1 = new DBText(); //tekst
                        try
                        {
                            // Its width factor is 0.9 while the visible label uses 0.8, so the
                            // measured width len1 is about 0.9/0.8 of the visible text width.
                            value1.TextString = element.ToString();
                            value1.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextMid;
                            value1.VerticalMode = ZwSoft.ZwCAD.DatabaseServices.TextVerticalMode.TextVerticalMid;
                            value1.AlignmentPoint = defpoint;
                            if (czyModel == false && paper == true) { value1.Height = 5; } else { value1.Height = dimscale * 5; }
                            value1.Layer = "PI_ELEMENT";
                            value1.TextStyleId = stylId;
                            value1.WidthFactor = 0.9;
                            btr.AppendEntity(value1);
                            tr1.AddNewlyCreatedDBObject(value1, true);

                            ptMax = value1.GeometricExtents.MaxPoint;
                            ptMin = value1.GeometricExtents.MinPoint;
                            len1 = ptMax.X - ptMin.X;
                            len2 = ptMax.Y - ptMin.Y;
                            // The erased temporary text disappears with the commit, and an abort
                            // discards it as well.
                            value1.Erase();
                        }
                        finally
                        {
                            if (value1 != null) value1.Dispose();
                        }
                        // The visible label, middle-centred on defpoint; with DIMSCALE 50 in model
                        // space its height is 5 * 50 = 250.
                        using (DBText value3 = new DBText()) //tekst
                        {
                            value3.TextString = element.ToString();
                            value3.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextMid;
                            value3.VerticalMode = ZwSoft.ZwCAD.DatabaseServices.TextVerticalMode.TextVerticalMid;
                            value3.AlignmentPoint = defpoint;
                            if (czyModel == false && paper == true) { value3.Height = 5; } else { value3.Height = dimscale * 5; }
                            value3.Layer = "PI_ELEMENT";
                            value3.ColorIndex = 3; //zielony
                            value3.TextStyleId = stylId;
                            value3.WidthFactor = 0.8;
                            value3.TransformBy(matrix);
                            btr.AppendEntity(value3);
                            tr1.AddNewlyCreatedDBObject(value3, true);
                            myGroup.Append(value3.ObjectId);
                        }
                        // A horizontal line of length len1 centred on defpoint at its Y value,
                        // built in world terms and then turned into the UCS like the texts.
                        Point3d ptl1 = new Point3d(defpoint.X - len1 / 2, defpoint.Y, defpoint.Z);
                        Point3d ptl2 = new Point3d(defpoint.X + len1 / 2, defpoint.Y, defpoint.Z);
                        using (Line podkreslenie = new Line(ptl1, ptl2))
                        {
                            podkreslenie.Layer = "PI_ELEMENT";
                            podkreslenie.ColorIndex = 3; //zielony
                            podkreslenie.TransformBy(matrix);
                            btr.AppendEntity(podkreslenie);
                            tr1.AddNewlyCreatedDBObject(podkreslenie, true);
                            myGroup.Append(podkreslenie.ObjectId);
                        }
                        // INSUNITS 5 is centimetres and 6 is metres; any other value keeps the
                        // factor at 1.
                        var insunits = System.Convert.ToInt16(Application.GetSystemVariable("INSUNITS"));
                        var skala = 1;
                        if (insunits == 5) skala = 10;
                        if (insunits == 6) skala = 1000;
                        // Algebraically this is dimscale * skala; with DIMSCALE 50 and INSUNITS 5
                        // it gives 500, printed as "Skala 1:500". As a double it may print with
                        // decimals for fractional DIMSCALE values.
                        var skala1 = 1 / (1 / dimscale / skala);
                        using (DBText value4 = new DBText()) //tekst
                        {
                            string tekst = "Skala 1:" + skala1.ToString();
                            value4.TextString = tekst;
                            value4.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextMid;
                            value4.VerticalMode = ZwSoft.ZwCAD.DatabaseServices.TextVerticalMode.TextTop;
                            // Top-aligned 1.5 units below defpoint, or 1.5 * DIMSCALE in model
                            // space, with height 3.75 or 3.75 * DIMSCALE.
                            if (czyModel == false && paper == true) { value4.AlignmentPoint = new Point3d(defpoint.X, defpoint.Y - 1.5, defpoint.Z); value4.Height = 3.75; } else { value4.AlignmentPoint = new Point3d(defpoint.X, defpoint.Y - 1.5 * dimscale, defpoint.Z); value4.Height = dimscale * 3.75; }
                            value4.Layer = "PI_ELEMENT";
                            value4.ColorIndex = 2; //żółty
                            value4.TextStyleId = stylId;
                            value4.WidthFactor = 0.8;
                            value4.TransformBy(matrix);
                            btr.AppendEntity(value4);
                            tr1.AddNewlyCreatedDBObject(value4, true);
                            myGroup.Append(value4.ObjectId);
                        }
                        using (DBText value4 = new DBText()) //tekst
                        {
                            string tekst = "sztuk: " + sztuk.ToString();
                            value4.TextString = tekst;
                            value4.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextMid;
                            value4.VerticalMode = ZwSoft.ZwCAD.DatabaseServices.TextVerticalMode.TextTop;
                            // The count line sits 7 units below defpoint, or 7 * DIMSCALE in model
                            // space; its model-space height is 3 * DIMSCALE while on paper it is
                            // 3.75.
                            if (czyModel == false && paper == true) { value4.AlignmentPoint = new Point3d(defpoint.X, defpoint.Y - 7, defpoint.Z); value4.Height = 3.75; } else { value4.AlignmentPoint = new Point3d(defpoint.X, defpoint.Y - 7 * dimscale, defpoint.Z); value4.Height = dimscale * 3; }
                            value4.Layer = "PI_ELEMENT";
                            value4.ColorIndex = 2; //żółty
                            value4.TextStyleId = stylId;
                            value4.WidthFactor = 0.8;
                            value4.TransformBy(matrix);
                            btr.AppendEntity(value4);
                            tr1.AddNewlyCreatedDBObject(value4, true);
                            myGroup.Append(value4.ObjectId);
                        }
                        // Every group member is opened for write and handed to the jig so it can
                        // move them during the drag.
                        foreach (ObjectId id2 in myGroup.GetAllEntityIds())
                        {
                            Entity ent = (Entity)tr1.GetObject(id2, OpenMode.ForWrite);

                            opisz.AddEntity(ent);
                        }

                        // On OK the jig's final transformation is applied and the transaction
                        // committed; any other result aborts it, which also drops the new group,
                        // style and layer.
                        PromptResult res = ed.Drag(opisz);

                        if (res.Status == PromptStatus.OK)
                        {
                            opisz.TransformEntities();
                            tr1.Commit();
                        }
                        else tr1.Abort();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception text goes to the command line; the transaction and the lock are
                // already disposed by their using blocks at this point.
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }
        private void button_opiszpret_glowny_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid_profile.SelectedIndex != -1)
            {
                // The current index_profil is stored in the Settings1 defaults before
                // RysujOpisProfil draws the profile description.
                Settings1.Default.index_profil = index_profil;
                Utils.SetFocusToDwgView();
                RysujOpisProfil();
            }
            else
            {
                MessageBox.Show("Nie wybrałeś rekordu w bazie prętów");
            }
        }
    }
}
