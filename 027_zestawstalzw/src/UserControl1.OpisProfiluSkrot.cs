/*
 * Draws a profile-number callout in the active ZwCAD drawing: a leader line from a picked point to
 * a short horizontal tick that the user drags into place, and beside the tick the profile number
 * from Settings1 inside a rounded frame. Everything runs under one document lock and one
 * transaction. The layer and text style are created only if missing, and each visible entity joins
 * one anonymous group. Geometry is built in current UCS coordinates and mapped to world with the
 * UCS alignment matrix. Sizes follow DIMSCALE, except in paper space, where the scale is 1.
 */
using System;
using System.Linq;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.DatabaseServices;
using System.Data.SQLite;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Geometry;
using baza_zbrojenia;

namespace zestaw_stal_zw
{
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Two user inputs drive the result: a picked point p, where the leader starts, and a drag
        /// that places the tick. Cancelling the pick returns before any database work. Ending the
        /// drag with anything other than OK aborts the transaction, so nothing is left in the
        /// drawing. Exceptions are caught and their text is written to the command line.
        /// </summary>
        public void RysujOpisProfilSkrot()
        {
            try
            {
                ZwSoft.ZwCAD.ApplicationServices.Document acadDoc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                ZwSoft.ZwCAD.DatabaseServices.Database acCurDb = acadDoc.Database;
                ZwSoft.ZwCAD.EditorInput.Editor ed = acadDoc.Editor;
                // These two flags pick the target space further down: model space unless
                // czymodel() is false and IsInLayoutPaper() is true.
                bool checkModel = czymodel();
                bool czyPapier = IsInLayoutPaper();
                int tileMode = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
                ZwSoft.ZwCAD.EditorInput.PromptPointResult res = default(ZwSoft.ZwCAD.EditorInput.PromptPointResult);
                ZwSoft.ZwCAD.EditorInput.PromptPointOptions ppo = new ZwSoft.ZwCAD.EditorInput.PromptPointOptions("") { Message = "\nWskaż punkt wstawienia odnosnika: " };
                res = acadDoc.Editor.GetPoint(ppo);
                // p is in current UCS coordinates, because GetPoint returns UCS points; the leader
                // polyline is later built from them and transformed to world.
                ZwSoft.ZwCAD.Geometry.Point3d p = res.Value;
                if (res.Status == ZwSoft.ZwCAD.EditorInput.PromptStatus.Cancel) return;
                // The tick is first built around a point far from the usual drawing area, and the
                // jig then moves it to the cursor.
                Point3d DrawPoint = new Point3d(-10000, -10000, p.Z);
                DrawJigger7 DynamicDraw = new DrawJigger7(DrawPoint);
                ZwSoft.ZwCAD.Geometry.Matrix3d currUCSMatrix = ed.CurrentUserCoordinateSystem;
                ZwSoft.ZwCAD.Geometry.CoordinateSystem3d acCSS = currUCSMatrix.CoordinateSystem3d;
                // Maps WCS onto the current UCS, so entities built from UCS coordinates land
                // correctly in world space once TransformBy(matrix) is applied.
                ZwSoft.ZwCAD.Geometry.Matrix3d matrix = ZwSoft.ZwCAD.Geometry.Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, acCSS.Origin, acCSS.Xaxis, acCSS.Yaxis, acCSS.Zaxis);
                // DIMSCALE scales every size below (tick, text height, gaps, frame), so the
                // callout matches dimension annotation in model space.
                double skalaSkosnikaZeWzorca = Convert.ToDouble(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));
                using (ZwSoft.ZwCAD.ApplicationServices.DocumentLock docLock = acadDoc.LockDocument())
                {
                    using (ZwSoft.ZwCAD.DatabaseServices.Transaction acTrans = acadDoc.Database.TransactionManager.StartTransaction())
                    {
                        // otwarcie tabel 
                        string odnosnikWarstwaNazwa = "PI_PROFIL_OPIS";
                        ZwSoft.ZwCAD.DatabaseServices.ObjectId odnosnikWarstwaId;
                        ZwSoft.ZwCAD.DatabaseServices.LayerTable acLyrTbl = (ZwSoft.ZwCAD.DatabaseServices.LayerTable)acTrans.GetObject(acCurDb.LayerTableId, ZwSoft.ZwCAD.DatabaseServices.OpenMode.ForRead);
                        // The layer is created only when absent, with ACI colour 2; an existing
                        // layer keeps its own settings.
                        if (!acLyrTbl.Has(odnosnikWarstwaNazwa))
                        {
                            ZwSoft.ZwCAD.DatabaseServices.LayerTableRecord acLyrTblRec = new ZwSoft.ZwCAD.DatabaseServices.LayerTableRecord();
                            acLyrTblRec.Name = odnosnikWarstwaNazwa;
                            acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 2);
                            acLyrTbl.UpgradeOpen();
                            ZwSoft.ZwCAD.DatabaseServices.ObjectId acLyrTblId = acLyrTbl.Add(acLyrTblRec);
                            acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                            odnosnikWarstwaId = acLyrTbl[odnosnikWarstwaNazwa];

                        }
                        else
                        {
                            odnosnikWarstwaId = acLyrTbl[odnosnikWarstwaNazwa];
                        }
                        ZwSoft.ZwCAD.DatabaseServices.TextStyleTable textStyleTable;
                        textStyleTable = (ZwSoft.ZwCAD.DatabaseServices.TextStyleTable)acTrans.GetObject(acCurDb.TextStyleTableId, ZwSoft.ZwCAD.DatabaseServices.OpenMode.ForRead);
                        string odnosnikStyleNazwa = "PI_DIMENSIONTEXT";
                        ZwSoft.ZwCAD.DatabaseServices.ObjectId odnosnikStyleId;
                        // The text style is likewise created only once, using simplex.shx with a
                        // 0.65 width factor; an existing style is used as it stands.
                        if (!textStyleTable.Has(odnosnikStyleNazwa))
                        {
                            textStyleTable.UpgradeOpen();
                            ZwSoft.ZwCAD.DatabaseServices.TextStyleTableRecord textStyleTableRecord = new ZwSoft.ZwCAD.DatabaseServices.TextStyleTableRecord();
                            textStyleTableRecord.Name = odnosnikStyleNazwa;
                            textStyleTableRecord.FileName = "simplex.shx";
                            textStyleTableRecord.XScale = 0.65;
                            textStyleTable.Add(textStyleTableRecord);
                            acTrans.AddNewlyCreatedDBObject(textStyleTableRecord, true);
                            odnosnikStyleId = textStyleTable[odnosnikStyleNazwa];
                        }
                        else
                        {
                            odnosnikStyleId = textStyleTable[odnosnikStyleNazwa];
                        }

                        ZwSoft.ZwCAD.DatabaseServices.DBDictionary dict = (ZwSoft.ZwCAD.DatabaseServices.DBDictionary)acTrans.GetObject(acCurDb.GroupDictionaryId, ZwSoft.ZwCAD.DatabaseServices.OpenMode.ForWrite);
                        // An anonymous group ties the tick, leader, label and frame together; it
                        // is added before drawing so each entity can be appended as it is created.
                        ZwSoft.ZwCAD.DatabaseServices.Group g = new ZwSoft.ZwCAD.DatabaseServices.Group();
                        // The "*" key registers the group without a fixed name.
                        dict.SetAt("*", g);
                        acTrans.AddNewlyCreatedDBObject(g, true);
                        ZwSoft.ZwCAD.DatabaseServices.BlockTable acBlkTbl;
                        acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, ZwSoft.ZwCAD.DatabaseServices.OpenMode.ForRead) as ZwSoft.ZwCAD.DatabaseServices.BlockTable;

                        // otwarcie przestrzeni rysunkowej
                        ZwSoft.ZwCAD.DatabaseServices.BlockTableRecord acBlkTblRec;
                        // Model space is written to when czymodel() reports true or the layout is
                        // not in paper mode; otherwise paper space is used.
                        if (checkModel == true || czyPapier == false) acBlkTblRec = acTrans.GetObject(acBlkTbl[ZwSoft.ZwCAD.DatabaseServices.BlockTableRecord.ModelSpace], ZwSoft.ZwCAD.DatabaseServices.OpenMode.ForWrite) as ZwSoft.ZwCAD.DatabaseServices.BlockTableRecord;
                        else
                        {
                            acBlkTblRec = acTrans.GetObject(acBlkTbl[ZwSoft.ZwCAD.DatabaseServices.BlockTableRecord.PaperSpace], ZwSoft.ZwCAD.DatabaseServices.OpenMode.ForWrite) as ZwSoft.ZwCAD.DatabaseServices.BlockTableRecord;
                            // In paper space the callout is drawn at true size, so the DIMSCALE
                            // factor is dropped.
                            skalaSkosnikaZeWzorca = 1;
                        }


                        // początek rysowania

                        double wysokoscSkoslini = 4 * skalaSkosnikaZeWzorca;
                        // Both are 4 × scale, so Math.Max(...)/1.6 used throughout is 2.5 × scale,
                        // the tick's half-length; at scale 1 the tick runs from X−2.5 to X+2.5.
                        double szerokoscSkoslini = 4 * skalaSkosnikaZeWzorca;
                        // The tick is the only entity built before the drag, and it is the one the
                        // user moves.
                        using (ZwSoft.ZwCAD.DatabaseServices.Line acLine = new ZwSoft.ZwCAD.DatabaseServices.Line(new Point3d(DrawPoint.X - (Math.Max(szerokoscSkoslini, wysokoscSkoslini)) / 1.6, DrawPoint.Y, DrawPoint.Z), new Point3d(DrawPoint.X + (Math.Max(szerokoscSkoslini, wysokoscSkoslini)) / 1.6, DrawPoint.Y, DrawPoint.Z)))
                        {
                            acLine.Layer = odnosnikWarstwaNazwa;
                            acLine.ColorIndex = 7;
                            // Maps the tick from UCS to world before it is appended and handed to
                            // the jig.
                            acLine.TransformBy(matrix);
                            acBlkTblRec.AppendEntity(acLine);
                            acTrans.AddNewlyCreatedDBObject(acLine, true);
                            g.Append(acLine.ObjectId);
                        }


                        // At this point the group holds only the tick, so the tick is the only
                        // entity passed to DrawJigger7.
                        foreach (ZwSoft.ZwCAD.DatabaseServices.ObjectId objectId in g.GetAllEntityIds())
                        {
                            ZwSoft.ZwCAD.DatabaseServices.Entity ent = (ZwSoft.ZwCAD.DatabaseServices.Entity)acTrans.GetObject(objectId, ZwSoft.ZwCAD.DatabaseServices.OpenMode.ForWrite);
                            DynamicDraw.AddEntity(ent);
                        }
                        // Drag returns OK only when the user accepts a position; any other status
                        // falls through to the Abort branch.
                        ZwSoft.ZwCAD.EditorInput.PromptResult res1 = ed.Drag(DynamicDraw);
                        Point3d referencePoint = new Point3d();
                        // The inverse UCS matrix maps world points into UCS, so referencePoint can
                        // be compared with p in the same coordinate system.
                        Matrix3d UCSmatrix = ed.CurrentUserCoordinateSystem.Inverse();

                        if (res1.Status == ZwSoft.ZwCAD.EditorInput.PromptStatus.OK)
                        {
                            DynamicDraw.TransformEntities();
                            // referencePoint is the accepted tick centre in UCS coordinates; all
                            // later geometry is measured from it.
                            referencePoint = DynamicDraw.Location.TransformBy(UCSmatrix);
                            double szerokoscTekstu;
                            ZwSoft.ZwCAD.Geometry.Point3d punktWstawieniaOpisu;


                            using (ZwSoft.ZwCAD.DatabaseServices.Polyline acPoly = new ZwSoft.ZwCAD.DatabaseServices.Polyline())
                            {
                                // The side is chosen from X alone. If the pick lies left of the
                                // tick, the leader ends at the tick's left end and the label goes
                                // to the right; otherwise the mirror image is drawn.
                                if (p.X < referencePoint.X)
                                {
                                    acPoly.AddVertexAt(0, new ZwSoft.ZwCAD.Geometry.Point2d(p.X, p.Y), 0, 0, 0);
                                    // Example at scale 1 with referencePoint.X = 100: the leader
                                    // runs from p to X = 97.5, the tick's left end.
                                    acPoly.AddVertexAt(1, new ZwSoft.ZwCAD.Geometry.Point2d(referencePoint.X - (Math.Max(szerokoscSkoslini, wysokoscSkoslini)) / 1.6, referencePoint.Y), 0, 0, 0);
                                    acPoly.Layer = odnosnikWarstwaNazwa;
                                    acPoly.ColorIndex = 7;
                                    acPoly.TransformBy(matrix);
                                    acBlkTblRec.AppendEntity(acPoly);
                                    acTrans.AddNewlyCreatedDBObject(acPoly, true);
                                    g.Append(acPoly.ObjectId);
                                }
                                else
                                {
                                    acPoly.AddVertexAt(0, new ZwSoft.ZwCAD.Geometry.Point2d(p.X, p.Y), 0, 0, 0);
                                    // Mirror case: the leader meets the tick's right end, 2.5 ×
                                    // scale to the right of its centre.
                                    acPoly.AddVertexAt(1, new ZwSoft.ZwCAD.Geometry.Point2d(referencePoint.X + (Math.Max(szerokoscSkoslini, wysokoscSkoslini)) / 1.6, referencePoint.Y), 0, 0, 0);
                                    acPoly.Layer = odnosnikWarstwaNazwa;
                                    acPoly.ColorIndex = 7;
                                    acPoly.TransformBy(matrix);
                                    acBlkTblRec.AppendEntity(acPoly);
                                    acTrans.AddNewlyCreatedDBObject(acPoly, true);
                                    g.Append(acPoly.ObjectId);
                                }
                            }

                            using (ZwSoft.ZwCAD.DatabaseServices.DBText acText1 = new ZwSoft.ZwCAD.DatabaseServices.DBText())
                            {
                                // The text is whatever Settings1.Default.numer_prof holds at the
                                // time of the call; it is not read from the drawing.
                                acText1.TextString = Settings1.Default.numer_prof.ToString();
                                acText1.TextStyleId = odnosnikStyleId;
                                acText1.VerticalMode = ZwSoft.ZwCAD.DatabaseServices.TextVerticalMode.TextVerticalMid;
                                if (p.X < referencePoint.X)
                                {
                                    acText1.AlignmentPoint = new Point3d(referencePoint.X + (Math.Max(szerokoscSkoslini, wysokoscSkoslini)) / 1.6, referencePoint.Y, referencePoint.Z);
                                    acText1.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextMid;
                                }
                                else
                                {
                                    acText1.AlignmentPoint = new Point3d(referencePoint.X - (Math.Max(szerokoscSkoslini, wysokoscSkoslini)) / 1.6, referencePoint.Y, referencePoint.Z);
                                    acText1.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextMid;
                                }
                                // Text height is 3 × scale; this text only serves to measure the
                                // label width.
                                acText1.Height = 3 * skalaSkosnikaZeWzorca;
                                acText1.WidthFactor = 0.65;
                                acBlkTblRec.AppendEntity(acText1);
                                acTrans.AddNewlyCreatedDBObject(acText1, true);
                                // GeometricExtents needs the text to be in the database, which is
                                // why it is appended before being measured; the extents go into
                                // the class's ptMax and ptMin fields.
                                ptMax = acText1.GeometricExtents.MaxPoint;
                                ptMin = acText1.GeometricExtents.MinPoint;
                                // The width is taken in UCS-aligned coordinates, because this text
                                // is never transformed by the UCS matrix.
                                szerokoscTekstu = ptMax.X - ptMin.X;
                                // Erased within the same transaction, so only its measured width
                                // survives.
                                acText1.Erase();
                            }
                            using (ZwSoft.ZwCAD.DatabaseServices.DBText acText2 = new ZwSoft.ZwCAD.DatabaseServices.DBText())
                            {
                                acText2.TextString = Settings1.Default.numer_prof.ToString();
                                acText2.TextStyleId = odnosnikStyleId;
                                acText2.VerticalMode = ZwSoft.ZwCAD.DatabaseServices.TextVerticalMode.TextVerticalMid;

                                if (p.X < referencePoint.X)
                                {
                                    // The label centre is placed so the frame's left rounded end
                                    // touches the tick. Scale 1, tick at X=100, width 10: centre =
                                    // 100 + 2.5 + 5 + 2 = 109.5.
                                    punktWstawieniaOpisu = new Point3d(referencePoint.X + (Math.Max(szerokoscSkoslini, wysokoscSkoslini)) / 1.6 + szerokoscTekstu / 2 + 2 * skalaSkosnikaZeWzorca, referencePoint.Y, referencePoint.Z);
                                    acText2.AlignmentPoint = punktWstawieniaOpisu;
                                    acText2.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextMid;
                                }
                                else
                                {
                                    // Mirror case: the label centre sits left of the tick by the
                                    // same three terms, 2.5 × scale, half the width and 2 × scale.
                                    punktWstawieniaOpisu = new Point3d(referencePoint.X - (Math.Max(szerokoscSkoslini, wysokoscSkoslini)) / 1.6 - szerokoscTekstu / 2 - 2 * skalaSkosnikaZeWzorca, referencePoint.Y, referencePoint.Z);
                                    acText2.AlignmentPoint = punktWstawieniaOpisu;
                                    acText2.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextMid;
                                }
                                acText2.Height = 3 * skalaSkosnikaZeWzorca;
                                acText2.WidthFactor = 0.65;
                                acText2.Layer = odnosnikWarstwaNazwa;
                                acText2.ColorIndex = 2;
                                // Unlike the measuring text, this label gets the callout layer and
                                // ACI colour 2, and is transformed to world like the other
                                // entities.
                                acText2.TransformBy(matrix);
                                acBlkTblRec.AppendEntity(acText2);
                                acTrans.AddNewlyCreatedDBObject(acText2, true);
                                g.Append(acText2.ObjectId);
                            }

                            using (ZwSoft.ZwCAD.DatabaseServices.Polyline acPoly = new ZwSoft.ZwCAD.DatabaseServices.Polyline())
                            {
                                // The frame is a stadium shape: straight top and bottom edges span
                                // the text width, with the corners at ±2 × scale above and below
                                // the label centre.
                                acPoly.AddVertexAt(0, new ZwSoft.ZwCAD.Geometry.Point2d(punktWstawieniaOpisu.X + szerokoscTekstu / 2, punktWstawieniaOpisu.Y + 2 * skalaSkosnikaZeWzorca), 0, 0, 0);
                                // Bulge 1 makes the segment to the next vertex a semicircle, here
                                // bulging left, of radius 2 × scale. With centre 109.5 and width
                                // 10, the left cap reaches 104.5 − 2 = 102.5, the tick's right
                                // end.
                                acPoly.AddVertexAt(1, new ZwSoft.ZwCAD.Geometry.Point2d(punktWstawieniaOpisu.X - szerokoscTekstu / 2, punktWstawieniaOpisu.Y + 2 * skalaSkosnikaZeWzorca), 1, 0, 0);
                                acPoly.AddVertexAt(2, new ZwSoft.ZwCAD.Geometry.Point2d(punktWstawieniaOpisu.X - szerokoscTekstu / 2, punktWstawieniaOpisu.Y - 2 * skalaSkosnikaZeWzorca), 0, 0, 0);
                                // Second semicircular end, bulging right; the fifth vertex repeats
                                // the first so the outline closes without setting Closed.
                                acPoly.AddVertexAt(3, new ZwSoft.ZwCAD.Geometry.Point2d(punktWstawieniaOpisu.X + szerokoscTekstu / 2, punktWstawieniaOpisu.Y - 2 * skalaSkosnikaZeWzorca), 1, 0, 0);
                                acPoly.AddVertexAt(4, new ZwSoft.ZwCAD.Geometry.Point2d(punktWstawieniaOpisu.X + szerokoscTekstu / 2, punktWstawieniaOpisu.Y + 2 * skalaSkosnikaZeWzorca), 0, 0, 0);
                                acPoly.Layer = odnosnikWarstwaNazwa;
                                acPoly.ColorIndex = 7;
                                // The frame is built in UCS coordinates like the leader, so it is
                                // mapped to world the same way.
                                acPoly.TransformBy(matrix);
                                acBlkTblRec.AppendEntity(acPoly);
                                acTrans.AddNewlyCreatedDBObject(acPoly, true);
                                g.Append(acPoly.ObjectId);

                            }
                            // Abort rolls back a newly created layer, text style, group and
                            // its dictionary entry.
                            acTrans.Commit();
                        }
                        else
                        {
                            // Drag cancelled or rejected: aborting also discards the tick that was
                            // appended before the drag, along with the group and any layer or
                            // style created in this call.
                            acTrans.Abort();
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures are only reported on the command line. A failure thrown inside the
                // transaction disposes it without a commit, so partial geometry is not kept.
                ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }

        }
    }
}
