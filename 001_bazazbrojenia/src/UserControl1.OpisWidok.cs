/*
 * Builds a rebar label in the drawing. The user picks a point on a bar. The code then creates a
 * text giving the bar number, count and diameter from the stored settings, plus an underline as
 * wide as the measured text. After the user drags these into place with a jig, it adds a polyline
 * leader back to the picked point. Layer, text style, group and all entities are created in one
 * transaction under a document lock, so a drag that does not end OK leaves nothing behind. A
 * button handler checks for a selected grid row before focusing the drawing and calling
 * Opis_poboczny.
 */
namespace baza_zbrojenia {
    using System;
    using System.Windows;
    using ZwSoft.ZwCAD.ApplicationServices;
    using ZwSoft.ZwCAD.DatabaseServices;
    using ZwSoft.ZwCAD.EditorInput;
    using ZwSoft.ZwCAD.Geometry;
    using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
    /// <summary>
    /// UserControl1.xaml 的交互逻辑
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl {

        /// <summary>
        /// Runs the whole labelling sequence: two point prompts, then table setup, entity creation,
        /// the jig drag and finally a commit or abort. Any exception is caught and printed to the
        /// command line instead of being thrown.
        /// </summary>
        public void Opis_widok() {
           
                  
            try {
                Document acDoc = Application.DocumentManager.MdiActiveDocument;

                Database acCurDb = acDoc.Database;

                Editor acCurEd = acDoc.Editor;

                // Together these two flags decide below whether the label goes into model space or
                // paper space.
                bool jestModel = czymodel();
                bool mainpap = IsInLayoutPaper();
               
                int TILEMODE1 = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));
                PromptPointResult pPtRes;
                PromptPointOptions pPtOpts = new PromptPointOptions("");
           
                // Wybor punktu na pret  
               
                pPtOpts.Message = "\nWskaż pierwszy punkt na pręcie: ";
                // This point becomes the first vertex of the leader polyline, so it must lie on
                // the bar being described.
                pPtRes = acDoc.Editor.GetPoint(pPtOpts);
                Point3d ptStart1 = pPtRes.Value;
               
                if (pPtRes.Status == PromptStatus.Cancel) return;
                // Wybór punktu wstawienia
           
                pPtOpts.Message = "\nWskaż punkt wstawienia opisu: ";
                pPtRes = acDoc.Editor.GetPoint(pPtOpts);
                Point3d pPtRes2 = pPtRes.Value;
           
                // The picked X and Y are replaced, keeping only Z. The text and underline are
                // therefore built far from the drawing, and only the jig gives them their real
                // position.
                pPtRes2 = new Point3d(-10000, -10000, pPtRes2.Z);
                if (pPtRes.Status == PromptStatus.Cancel) return;
                DrawJigger7 Jigger = new DrawJigger7(pPtRes2);
                Matrix3d ucs = acCurEd.CurrentUserCoordinateSystem;
                CoordinateSystem3d cs = ucs.CoordinateSystem3d;
                // This matrix maps the world axes onto the current UCS. Applying it to geometry
                // whose coordinates were given in UCS terms places that geometry correctly in
                // world space.
                Matrix3d matWCS2UCS = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, cs.Origin, cs.Xaxis, cs.Yaxis, cs.Zaxis);
                // DIMSCALE scales both the text height and the leader's short horizontal segment,
                // so labels match the drawing's annotation scale.
                var dimscale = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));
              

                // Start a transaction
                DocumentLock acLckDoc = acDoc.LockDocument();
                // The lock is taken before the transaction, and both are released by the nested
                // using blocks in reverse order.
                using (acLckDoc)
                using (Transaction acTrans = acDoc.Database.TransactionManager.StartTransaction()) {
                    //Layer
                  

                    string layerName = "PI_PRETY_OPIS_POB";
                    LayerTable tabelaWarstw = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
                    ObjectId layobject;
                    // The layer is created only when missing, with ACI colour 2. If it already
                    // exists, its current settings are left as they are.
                    if (!tabelaWarstw.Has(layerName)) {
                        LayerTableRecord nowaWarstwa = new LayerTableRecord();
                        nowaWarstwa.Name = layerName;
                        nowaWarstwa.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 2);
                        // The table was opened for read, so it must be upgraded before a new
                        // record can be added.
                        tabelaWarstw.UpgradeOpen();
                        ObjectId nowaWarstwaId = tabelaWarstw.Add(nowaWarstwa);
                        acTrans.AddNewlyCreatedDBObject(nowaWarstwa, true);
                        layobject = tabelaWarstw[layerName];
                    } else {
                        layobject = tabelaWarstw[layerName];
                    }
                    // Style
                    TextStyleTable tabelaStyli = acTrans.GetObject(acCurDb.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
                    string TextStyle_title = "PI_DIMENSIONTEXT";
                    ObjectId Style_ID;
                    // A missing style is created with the simplex.shx font and a 0.65 width scale.
                    // An existing style of that name is reused unchanged.
                    if (!tabelaStyli.Has(TextStyle_title)) {
                        tabelaStyli.UpgradeOpen();
                        TextStyleTableRecord newRecord = new TextStyleTableRecord();
                        newRecord.Name = TextStyle_title;
                        newRecord.FileName = "simplex.shx";
                        newRecord.XScale = 0.65;
                        tabelaStyli.Add(newRecord);
                        acTrans.AddNewlyCreatedDBObject(newRecord, true);
                        Style_ID = tabelaStyli[TextStyle_title];
                    } else {
                        Style_ID = tabelaStyli[TextStyle_title];
                    }

                    DBDictionary groupDict = acTrans.GetObject(acCurDb.GroupDictionaryId, OpenMode.ForWrite) as DBDictionary;
               
                    // Add a new group, specifying * for the key so the dictionary
                    // creates a new and unique key for us
                    Group grp = new Group();

                    groupDict.SetAt("*", grp);
                    acTrans.AddNewlyCreatedDBObject(grp, true);

                  
                    // Open the Block table for read
                    BlockTable acBlkTbl;
                    acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord acBlkTblRec;
                                                  // wybierz model space albo paper space
                    if (jestModel == true || mainpap == false) { // model space
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    } else {
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                        dimscale = 1;
                    }
                    

                    using (DBText opisText = new DBText()) {
                        // For example, bar 5, count 4 and diameter 12 give "[5] 4%%c12". The %%c
                        // control code is drawn as the diameter symbol.
                        opisText.TextString = "[" + Settings1.Default.nr_preta.ToString() + "] " + Settings1.Default.sztuk_preta.ToString() + "%%c" + Settings1.Default.srednice.ToString();
                        opisText.TextStyleId = Style_ID;
                        opisText.HorizontalMode = TextHorizontalMode.TextLeft;
                        opisText.VerticalMode = TextVerticalMode.TextVerticalMid;
                        opisText.AlignmentPoint = pPtRes2;
                        // The height follows DIMSCALE; for example, a DIMSCALE of 50 gives a text
                        // height of 100.
                        opisText.Height = 2 * dimscale;
                        opisText.WidthFactor = 0.65;
                        opisText.Layer = layerName;
                        opisText.ColorIndex = 2;
                        // The alignment point was given in UCS terms, so the text is moved into
                        // world coordinates before it is appended.
                        opisText.TransformBy(matWCS2UCS);
                        acBlkTblRec.AppendEntity(opisText);
                        acTrans.AddNewlyCreatedDBObject(opisText, true);


                        grp.Append(opisText.ObjectId);
                    }
                    double opisDlugosc;
                    // A second, untransformed copy is appended only so that its GeometricExtents
                    // can be read. Its width is stored and the copy is erased again; it is never
                    // added to the group.
                    using (DBText opis = new DBText()) {//Get geometric extents of the txt
                        opis.TextString = "[" + Settings1.Default.nr_preta.ToString() + "] " + Settings1.Default.sztuk_preta.ToString() + "%%c" + Settings1.Default.srednice.ToString();
                        opis.TextStyleId = Style_ID;
                        opis.HorizontalMode = TextHorizontalMode.TextLeft;
                        opis.VerticalMode = TextVerticalMode.TextVerticalMid;
                        opis.AlignmentPoint = pPtRes2;
                      
                        opis.Height = 2 * dimscale;
                        opis.WidthFactor = 0.65;
                      
                        acBlkTblRec.AppendEntity(opis);
                        acTrans.AddNewlyCreatedDBObject(opis, true);
                        ptMax = opis.GeometricExtents.MaxPoint;
                        ptMin = opis.GeometricExtents.MinPoint;
                        opisDlugosc = ptMax.X - ptMin.X;
                        opis.Erase();

                    }
                    // The underline starts at the text's alignment point and runs for the measured
                    // width. For example, text 18 units wide at X = -10000 gives a line ending at
                    // X = -9982.
                    using (Line linia = new Line(pPtRes2, new Point3d(pPtRes2.X + opisDlugosc, pPtRes2.Y, pPtRes2.Z)))
                    {
                        linia.Layer = layerName;
                        linia.ColorIndex = 7;
                        linia.TransformBy(matWCS2UCS);
                        acBlkTblRec.AppendEntity(linia);
                        acTrans.AddNewlyCreatedDBObject(linia, true);

                        grp.Append(linia.ObjectId);
                    }

                    // At this point the group holds only the text and the underline, so exactly
                    // these two entities are handed to the jig and move together.
                    foreach (ObjectId acObjId in grp.GetAllEntityIds()) {
                        Entity ent = (Entity)acTrans.GetObject(acObjId, OpenMode.ForWrite);
                        Jigger.AddEntity(ent);
                    }
                    PromptResult pr = acCurEd.Drag(Jigger);
                    Point3d final_position = new Point3d();
                    // The jig location is converted back into UCS coordinates so that it can be
                    // compared with ptStart1, which was picked in the same system.
                    Matrix3d UCSinverse = acCurEd.CurrentUserCoordinateSystem.Inverse();
                    if (pr.Status == PromptStatus.OK) {
                        Jigger.TransformEntities();
                       
                        final_position = Jigger.Location.TransformBy(UCSinverse);
                        using (Polyline polyline = new Polyline())
                        { //Dodawanie opisu do wskaznika

                            // The leader attaches to the side of the label facing the bar point:
                            // the start of the text when the bar lies to the left, otherwise the
                            // end of the underline.
                            if (ptStart1.X < final_position.X) {
                                polyline.AddVertexAt(0, new Point2d(ptStart1.X, ptStart1.Y), 0, 0, 0);
                                // The leader bends 2 * dimscale before the text start. For
                                // example, with dimscale 1 and final X = 100, it runs to X = 98
                                // and then to X = 100.
                                polyline.AddVertexAt(1, new Point2d(final_position.X - 2 * dimscale, final_position.Y), 0, 0, 0);
                                polyline.AddVertexAt(2, new Point2d(final_position.X, final_position.Y), 0, 0, 0);
                                polyline.Layer = layerName;
                                polyline.ColorIndex = 7;
                                // The polyline's vertices were given in UCS terms, so the same
                                // UCS-to-world matrix is applied before appending.
                                polyline.TransformBy(matWCS2UCS);
                                acBlkTblRec.AppendEntity(polyline);
                                acTrans.AddNewlyCreatedDBObject(polyline, true);

                                grp.Append(polyline.ObjectId);
                            } else
                              {
                                polyline.AddVertexAt(0, new Point2d(ptStart1.X, ptStart1.Y), 0, 0, 0);
                                // The leader bends beyond the underline's far end. For example,
                                // with dimscale 1, final X = 100 and width 20, it runs to X = 122
                                // and then back to X = 120.
                                polyline.AddVertexAt(1, new Point2d(final_position.X + 2 * dimscale + opisDlugosc, final_position.Y), 0, 0, 0);
                                polyline.AddVertexAt(2, new Point2d(final_position.X + opisDlugosc, final_position.Y), 0, 0, 0);
                                polyline.Layer = layerName;
                                polyline.ColorIndex = 7;
                                polyline.TransformBy(matWCS2UCS);
                                acBlkTblRec.AppendEntity(polyline);
                                acTrans.AddNewlyCreatedDBObject(polyline, true);

                                grp.Append(polyline.ObjectId);
                            }
                        }
                        // If the drag is cancelled, the abort discards the text, the underline and
                        // the group together.
                        // Save the new object to the database
                        acTrans.Commit();
                     
                    } else {
                        // Any result other than OK ends up here, so escape or other non-OK input
                        // discards the new layer, style, group and entities created in this
                        // transaction.
                        acTrans.Abort();
                    }
                }
            } catch (System.Exception ex) {
                // Errors are reported on the active document's command line as the full exception
                // text, and the method then returns normally.
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }

        private void button_opiszpret_poboczny_Click(object sender, RoutedEventArgs e) {
            // A selected row is required before any drawing work starts; without one, only a
            // message box is shown.
            if (dataGrid_prety.SelectedIndex == -1) {
                System.Windows.MessageBox.Show("Nie wybrałeś numeru wkładki zbrojeniowej z tabeli powyżej");
            } else {
                // Focus is moved to the drawing view first so that the point prompts in the called
                // method reach the drawing instead of the WPF control.
                ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                Opis_poboczny();
            }
        }
    }
}
