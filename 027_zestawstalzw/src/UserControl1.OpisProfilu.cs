/*
 * Draws a profile label in the active drawing. The user first picks the point the label refers to.
 * The code then builds one or two centred text lines and an underline far off at (-10000, -10000),
 * and lets the user drag that set into place with DrawJigger7. After the drag it adds a leader
 * polyline from the picked point to the near end of the underline, and a number tag in a rounded
 * frame at the far end. Each text width is found by adding a throwaway copy of the text, reading
 * its GeometricExtents and erasing it. Those widths size the underline and the tag offsets. All
 * parts are created in one transaction and collected in an anonymous group, the label texts come
 * from Settings1.Default, and the click handler at the end stores the selected profile index there
 * before calling RysujOpisProfilSkrot.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Threading;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Windows;
using ZwSoft.ZwCAD.Runtime;
using System.Data.SQLite;
using baza_zbrojenia;



namespace zestaw_stal_zw
{
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        

   

       /* Metoda zawierająca jigger od wybranego skrótu */
public void RysujOpisProfil(  )
        {
            // Every exception thrown in the body lands in the catch at the bottom, which prints it
            // on the command line so it does not propagate out of the method.
            try
            {
                Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;
                // czyModel and czyPapier together choose the target block: model space unless
                // czyModel is false and czyPapier is true, in which case paper space is used and
                // skala is reset to 1.
                bool czyModel = czymodel();
                bool czyPapier = IsInLayoutPaper();
   int tilemode =  Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
            
            
                PromptPointResult ppr;
                PromptPointOptions ppo = new PromptPointOptions("");
                ppo.Message = "\nWskaż punkt wstawienia odnosnika: ";
                // The picked point is where the leader will start. GetPoint returns it in current
                // UCS coordinates, which is why all later geometry is laid out with UCS numbers
                // and then moved with curUCSMatrix.
                ppr = doc.Editor.GetPoint(ppo);
                Point3d point_ust = ppr.Value;
                // On Cancel nothing has been locked or opened yet, so returning here leaves the
                // drawing as it was.
                if (ppr.Status == PromptStatus.Cancel)
                    return;


                // The label is first assembled around this point, away from normal drawing
                // content, keeping the Z of the picked point. The same point is the base handed to
                // DrawJigger7, whose Location is read after the drag.
                Point3d point_hide = new Point3d(-10000, -10000, point_ust.Z);
                DrawJigger7 myJigger = new DrawJigger7(point_hide);
                /// jesli kopiuje rzutnie to wsp punktu zaznaczenia na UCS, Podobnie z odnosnikiem
                Matrix3d UCS = ed.CurrentUserCoordinateSystem ;
                CoordinateSystem3d coord = UCS.CoordinateSystem3d;
                // Builds the matrix that maps UCS coordinates into world coordinates. Each visible
                // entity is laid out with UCS-based numbers and then passed through
                // TransformBy(curUCSMatrix), so the label follows a moved or rotated UCS.
                Matrix3d curUCSMatrix = Matrix3d.AlignCoordinateSystem
                    (Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                    coord.Origin, coord.Xaxis, coord.Yaxis, coord.Zaxis);
                // DIMSCALE scales every text height and spacing below. For example, with DIMSCALE
                // 50 the label lines are 100 units tall, the second line sits 175 units under the
                // first, and the tag is 150 units tall.
                double skala =Convert.ToDouble( ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));

                // The lock covers the whole transaction, because writes to the drawing that do not
                // run inside a command need the document locked.
                DocumentLock docLock = doc.LockDocument();
                using (docLock)
                {
     // Every visible part of the label is put on this layer by name.
     string nazwa_warstwy = "PI_PROFIL_OPIS";
                using (Transaction acTrans = doc.Database.TransactionManager.StartTransaction())
                    {



                        // ####################################################
                        // PI_PROFIL_OPIS
                        // ####################################################
                        ObjectId idWarstwy;
                        var warstwy = (LayerTable)acTrans.GetObject(db.LayerTableId, OpenMode.ForRead);
                        // The layer is created with ACI colour 2 only when it is missing, so
                        // repeated calls reuse the existing layer and keep any colour the user has
                        // set on it.
                        if (!warstwy.Has(nazwa_warstwy))
                        {
                            var nowaWarstwa = new LayerTableRecord();
                            nowaWarstwa.Name = nazwa_warstwy;
                            nowaWarstwa.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 2);
                            // The layer table is opened for read and upgraded only in this branch,
                            // so when the layer already exists no write access to the table is
                            // needed.
                            warstwy.UpgradeOpen();
                            ObjectId idNowejWarstwy = warstwy.Add(nowaWarstwa);
                            acTrans.AddNewlyCreatedDBObject(nowaWarstwa, true);
                            idWarstwy = warstwy[nazwa_warstwy];
                        }
                        else
                        {
                            idWarstwy = warstwy[nazwa_warstwy];
                        }

                        // ####################################################
                        // PI_DIMENSIONTEXT
                        // ####################################################
                        TextStyleTable ts = (TextStyleTable)acTrans.GetObject(
                                                db.TextStyleTableId, OpenMode.ForRead);
                        string stylTekstu = "PI_DIMENSIONTEXT";

                        // Same create-if-missing pattern for the text style: simplex.shx with an X
                        // scale of 0.65.
                        if (!ts.Has(stylTekstu))
                        {
                            ts.UpgradeOpen();
                            TextStyleTableRecord txtTblRcd = new TextStyleTableRecord();
                            txtTblRcd.Name = stylTekstu;
                            txtTblRcd.FileName = "simplex.shx";
                            txtTblRcd.XScale = 0.65;
                            ts.Add(txtTblRcd);
                            acTrans.AddNewlyCreatedDBObject(txtTblRcd, true);
                            // From here idWarstwy holds the text style id, not the layer id. That
                            // id is what each TextStyleId below receives, while layers are
                            // assigned by name through nazwa_warstwy.
                            idWarstwy = ts[stylTekstu];
                        }
                        else
                        {
                            idWarstwy = ts[stylTekstu];
                        }


                        // ####################################################
                        // tworzenie grupy
                        // ####################################################

                        var groups = (DBDictionary)acTrans.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                        // The group gathers each visible part, so the parts can be handed to the
                        // jigger in one loop and stay together in the drawing as one group.
                        Group group = new Group();
                        // The name "*" makes SetAt add an anonymous group. It is registered with
                        // the transaction at once, so on Abort it is not kept.
                        groups.SetAt("*", group);
                        acTrans.AddNewlyCreatedDBObject(group, true);

                        var blkTbl = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                        BlockTableRecord btr;

                        // These hold the widths of the first and second text line, measured from
                        // throwaway copies. The larger of the two sizes the underline and the tag
                        // offsets.
                        double szerokosc_zest_opis;
                        double szerokosc_zest_dlugosc;

                        // tworzenie odnosnika
                        // dotyczy papieru w modelu 3d

                        if (czyModel == true || czyPapier == false)

                            btr = acTrans.GetObject(blkTbl[BlockTableRecord.ModelSpace],
                                                            OpenMode.ForWrite) as BlockTableRecord;
                        else
                        {
                            btr = acTrans.GetObject(blkTbl[BlockTableRecord.PaperSpace],
                                                            OpenMode.ForWrite) as BlockTableRecord;
                            // In paper space the texts are drawn at plain size, so heights become
                            // 2 and spacings 3.5 regardless of DIMSCALE.
                            skala = 1;
                        }

                        // Any Typ other than BLACHY gets the profile name plus a length line
                        // "L=…"; BLACHY gets the name plus "BxL=width x length". Both branches
                        // measure both lines the same way.
                        if (Settings1.Default.Typ != "BLACHY")
                        {
                            using (DBText txt = new DBText())
                            {
                                // Visible first line: the profile name, centred both ways on
                                // point_hide, on the label layer, moved into the UCS and added to
                                // the group.
                                txt.TextString = Settings1.Default.Nazwa_profil.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.HorizontalMode = TextHorizontalMode.TextCenter;
                                txt.VerticalMode = TextVerticalMode.TextVerticalMid;
                                // With TextCenter and TextVerticalMid the alignment point is the
                                // text's centre. It is set before TransformBy, so it moves
                                // together with the text into the UCS.
                                txt.AlignmentPoint = point_hide;
                                txt.Height = 2 * skala;
                                txt.WidthFactor = 0.65;
                                txt.Layer = nazwa_warstwy;
                                // The explicit colour 7 overrides the layer's colour 2 for the
                                // label lines and underline. Only the tag keeps colour 2, and its
                                // frame uses 3.
                                txt.ColorIndex = 7;
                                txt.TransformBy(curUCSMatrix);
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);
                                group.Append(txt.ObjectId);
                            }


                            // rozwiązanie zastępcze funkcji TextMetrics
                            using (DBText txt = new DBText())
                            {
                                // Measuring copy with the same text, style, height and width
                                // factor but no UCS transform. Its extents are therefore taken
                                // along world axes, so ptMax.X - ptMin.X is the text's own width
                                // even under a rotated UCS.
                                txt.TextString = Settings1.Default.Nazwa_profil.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.HorizontalMode = TextHorizontalMode.TextCenter;
                                txt.VerticalMode = TextVerticalMode.TextVerticalMid;
                                txt.AlignmentPoint = point_hide;
                                txt.Height = 2 * skala;
                                txt.WidthFactor = 0.65;
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);

                                // alternatywa dla TextMetrics
                                ptMax = txt.GeometricExtents.MaxPoint;
                                ptMin = txt.GeometricExtents.MinPoint;
                                szerokosc_zest_opis = ptMax.X - ptMin.X;
                                // Erasing the copy inside the same transaction keeps it out of the
                                // committed drawing. It was never added to the group, so the
                                // jigger does not see it.
                                txt.Erase();

                            }
                            using (DBText txt = new DBText())
                            {
                                txt.TextString = "L=" + Settings1.Default.dlugosc.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.HorizontalMode = TextHorizontalMode.TextCenter;
                                txt.VerticalMode = TextVerticalMode.TextVerticalMid;
                                // The second line sits 3.5 * skala below the first, centred on the
                                // same X. With skala 1 and point_hide.Y at -10000 it is centred at
                                // Y -10003.5.
                                txt.AlignmentPoint = new Point3d(point_hide.X, point_hide.Y - skala * 3.5, point_hide.Z);
                                txt.Height = 2 * skala;
                                txt.WidthFactor = 0.65;
                                txt.Layer = nazwa_warstwy;
                                txt.ColorIndex = 7;
                                txt.TransformBy(curUCSMatrix);
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);
                                group.Append(txt.ObjectId);
                            }
                            // rozwiązanie zastępcze funkcji TextMetrics
                            using (DBText txt = new DBText())
                            {
                                txt.TextString = "L=" + Settings1.Default.dlugosc.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.HorizontalMode = TextHorizontalMode.TextCenter;
                                txt.VerticalMode = TextVerticalMode.TextVerticalMid;
                                txt.AlignmentPoint = new Point3d(point_hide.X, point_hide.Y - skala * 3.5, point_hide.Z);
                                txt.Height = 2 * skala;
                                txt.WidthFactor = 0.65;
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);

                                // alternatywa dla TextMetrics
                                ptMax = txt.GeometricExtents.MaxPoint;
                                ptMin = txt.GeometricExtents.MinPoint;
                                szerokosc_zest_dlugosc = ptMax.X - ptMin.X;
                                txt.Erase();
                            }
                        }
                        else
                        {
                            using (DBText txt = new DBText())
                            {
                                txt.TextString = Settings1.Default.Nazwa_profil.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.HorizontalMode = TextHorizontalMode.TextCenter;
                                txt.VerticalMode = TextVerticalMode.TextVerticalMid;
                                txt.AlignmentPoint = point_hide;
                                txt.Height = 2 * skala;
                                txt.WidthFactor = 0.65;
                                txt.Layer = nazwa_warstwy;
                                txt.ColorIndex = 7;
                                txt.TransformBy(curUCSMatrix);
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);
                                group.Append(txt.ObjectId);
                            }
                            // rozwiązanie zastępcze funkcji TextMetrics
                            using (DBText txt = new DBText())
                            {
                                txt.TextString = Settings1.Default.Nazwa_profil.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.HorizontalMode = TextHorizontalMode.TextCenter;
                                txt.VerticalMode = TextVerticalMode.TextVerticalMid;
                                txt.AlignmentPoint = point_hide;
                                txt.Height = 2 * skala;
                                txt.WidthFactor = 0.65;
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);
                                // alternatywa dla TextMetrics
                                ptMax = txt.GeometricExtents.MaxPoint;
                                ptMin = txt.GeometricExtents.MinPoint;
                                szerokosc_zest_opis = ptMax.X - ptMin.X;
                                txt.Erase();

                            }
                            using (DBText txt = new DBText())
                            {
                                // Plate label: width and length joined as "BxL=" + szerokosc + "x"
                                // + dlugosc, placed like the L= line.
                                txt.TextString = "BxL=" + Settings1.Default.szerokosc.ToString()
                                    + "x" + Settings1.Default.dlugosc.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.HorizontalMode = TextHorizontalMode.TextCenter;
                                txt.VerticalMode = TextVerticalMode.TextVerticalMid;
                                txt.AlignmentPoint = new Point3d(point_hide.X, point_hide.Y - skala * 3.5, point_hide.Z);
                                txt.Height = 2 * skala;
                                txt.WidthFactor = 0.65;
                                txt.Layer = nazwa_warstwy;
                                txt.ColorIndex = 7;
                                txt.TransformBy(curUCSMatrix);
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);
                                group.Append(txt.ObjectId);
                            }
                            // rozwiązanie zastępcze funkcji TextMetrics
                            using (DBText txt = new DBText())
                            {
                                // The measuring copy must carry exactly the same string as the
                                // visible line above, or the underline length will not match the
                                // text.
                                txt.TextString = "BxL=" + Settings1.Default.szerokosc.ToString()
                                    + "x" + Settings1.Default.dlugosc.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.HorizontalMode = TextHorizontalMode.TextCenter;
                                txt.VerticalMode = TextVerticalMode.TextVerticalMid;
                                txt.AlignmentPoint = new Point3d(point_hide.X, point_hide.Y - skala * 3.5, point_hide.Z);
                                txt.Height = 2 * skala;
                                txt.WidthFactor = 0.65;
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);

                                // alternatywa dla TextMetrics
                                ptMax = txt.GeometricExtents.MaxPoint;
                                ptMin = txt.GeometricExtents.MinPoint;
                                szerokosc_zest_dlugosc = ptMax.X - ptMin.X;
                                txt.Erase();
                            }
                        }



                        // rysuj poziomą linię
                        // wstaw odnosnik

                        using (Line line = new Line(new Point3d(point_hide.X - Math.Max(szerokosc_zest_dlugosc, szerokosc_zest_opis) / 1.6, point_hide.Y, point_hide.Z),
                                        new Point3d(point_hide.X + Math.Max(szerokosc_zest_dlugosc, szerokosc_zest_opis) / 1.6, point_hide.Y, point_hide.Z)))
                        {
                            // The underline runs horizontally through point_hide with a
                            // half-length of the larger width divided by 1.6, which is 1.25 times
                            // the wider text in total. With widths 20 and 16 it spans X-12.5 to
                            // X+12.5, 25 units long. Being centred, it lets the leader and the tag
                            // attach to either end later.
                            line.Layer = nazwa_warstwy;
                            line.ColorIndex = 7;
                            line.TransformBy(curUCSMatrix);
                            btr.AppendEntity(line);
                            acTrans.AddNewlyCreatedDBObject(line, true);
                            group.Append(line.ObjectId);
                        }








                        // rysuj w przestrzeni modelu
                        foreach (ObjectId objId in group.GetAllEntityIds())
                        {
                            // At this point the group holds only the two visible texts and the
                            // underline. Each one is opened for write and handed to the jigger.
                            Entity ent = (Entity)acTrans.GetObject(objId, OpenMode.ForWrite);
                            myJigger.AddEntity(ent);
                        }

                        // Drag runs the interactive placement. Its status decides below whether
                        // anything created in this transaction is kept.
                        PromptResult pr = ed.Drag(myJigger);
                        Point3d punkt_docelowy = new Point3d();
                        // The inverse UCS turns the jigger's Location into the same UCS
                        // coordinates as point_ust, so the two points can be compared and
                        // combined.
                        Matrix3d UCS22 = ed.CurrentUserCoordinateSystem.Inverse();
                        if (pr.Status == PromptStatus.OK)
                        {
                            // TransformEntities is called before Location is read. The code below
                            // treats punkt_docelowy as the underline centre, taking the underline
                            // ends at punkt_docelowy.X ± the half-span.
                            myJigger.TransformEntities();
                            punkt_docelowy = myJigger.Location.TransformBy(UCS22);

                            double szerokosc_numer_profilu;
                            Point3d point13;

                            // rysuj poziomą linię
                            // wstaw odnosnik
                            using (Polyline pline15 = new Polyline())
                            {
                                // The leader goes to the underline end that faces the picked
                                // point. For example, point_ust.X 0, punkt_docelowy.X 50 and a
                                // half-span of 12.5 give a leader ending at X 37.5 on the left
                                // end; a pick point at or right of the label gets the right end
                                // instead.
                                if (point_ust.X < punkt_docelowy.X)
                                {
                                    // The vertices are Point2d, so the Z of both points is dropped
                                    // and the polyline lies in the UCS XY plane once it is
                                    // transformed.
                                    pline15.AddVertexAt(0, new Point2d(point_ust.X, point_ust.Y), 0, 0, 0);
                                    pline15.AddVertexAt(1, new Point2d(punkt_docelowy.X - Math.Max(szerokosc_zest_dlugosc, szerokosc_zest_opis) / 1.6, punkt_docelowy.Y), 0, 0, 0);
                                    pline15.Layer = nazwa_warstwy;
                                    pline15.ColorIndex = 7;
                                    pline15.TransformBy(curUCSMatrix);
                                    btr.AppendEntity(pline15);
                                    acTrans.AddNewlyCreatedDBObject(pline15, true);
                                    group.Append(pline15.ObjectId);
                                }
                                else
                                {
                                    pline15.AddVertexAt(0, new Point2d(point_ust.X, point_ust.Y), 0, 0, 0);
                                    pline15.AddVertexAt(1, new Point2d(punkt_docelowy.X + Math.Max(szerokosc_zest_dlugosc, szerokosc_zest_opis) / 1.6, punkt_docelowy.Y), 0, 0, 0);
                                    pline15.Layer = nazwa_warstwy;
                                    pline15.ColorIndex = 7;
                                    pline15.TransformBy(curUCSMatrix);
                                    btr.AppendEntity(pline15);
                                    acTrans.AddNewlyCreatedDBObject(pline15, true);
                                    group.Append(pline15.ObjectId);
                                }
                            }


                            // rozwiązanie zastępcze funkcji TextMetrics
                            using (DBText txt = new DBText())
                            {
                                // Measuring copy of the tag number at the same 3 * skala height as
                                // the visible tag. Only its width is used; the alignment point
                                // just positions it before it is erased.
                                txt.TextString = Settings1.Default.numer_prof.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.VerticalMode = TextVerticalMode.TextBottom;

                                if (point_ust.X < punkt_docelowy.X)
                                {
                                    txt.AlignmentPoint = new Point3d(punkt_docelowy.X + Math.Max(szerokosc_zest_dlugosc, szerokosc_zest_opis) / 1.6, punkt_docelowy.Y, punkt_docelowy.Z);
                                    txt.HorizontalMode = TextHorizontalMode.TextRight;
                                }
                                else
                                {
                                    txt.AlignmentPoint = new Point3d(punkt_docelowy.X - Math.Max(szerokosc_zest_dlugosc, szerokosc_zest_opis) / 1.6, punkt_docelowy.Y, punkt_docelowy.Z);
                                    txt.HorizontalMode = TextHorizontalMode.TextRight;

                                }

                                txt.Height = 3 * skala;
                                txt.WidthFactor = 0.65;
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);

                                // alternatywa dla TextMetrics
                                ptMax = txt.GeometricExtents.MaxPoint;
                                ptMin = txt.GeometricExtents.MinPoint;
                                szerokosc_numer_profilu = ptMax.X - ptMin.X;
                                txt.Erase();
                            }
                            using (DBText txt = new DBText())
                            {
                                txt.TextString = Settings1.Default.numer_prof.ToString();
                                txt.TextStyleId = idWarstwy;
                                txt.VerticalMode = TextVerticalMode.TextVerticalMid;

                                // The tag goes on the underline end away from the leader: the
                                // right end when the leader comes from the left, otherwise the
                                // left end, centred tag width / 2 + 2 * skala beyond that end.
                                if (point_ust.X < punkt_docelowy.X)
                                {
                                    // The tag centre is set past the underline end by half the tag
                                    // width plus 2 * skala. For example, with skala = 1, a
                                    // half-span of 12.5 and a tag width of 4, the centre lies 12.5
                                    // + 2 + 2 = 16.5 from punkt_docelowy.
                                    point13 = new Point3d(punkt_docelowy.X + Math.Max(szerokosc_zest_dlugosc, szerokosc_zest_opis) / 1.6 + (szerokosc_numer_profilu / 2) + 2 * skala, punkt_docelowy.Y, punkt_docelowy.Z);
                                    txt.AlignmentPoint = point13;
                                    txt.HorizontalMode = TextHorizontalMode.TextCenter;
                                }
                                else
                                {
                                    // Mirror case: with skala 1, a half-span of 12.5 and a tag
                                    // width of 4, the centre lies at punkt_docelowy.X - 16.5.
                                    point13 = new Point3d(punkt_docelowy.X - Math.Max(szerokosc_zest_dlugosc, szerokosc_zest_opis) / 1.6 - (szerokosc_numer_profilu / 2) - 2 * skala, punkt_docelowy.Y, punkt_docelowy.Z);
                                    txt.AlignmentPoint = point13;
                                    txt.HorizontalMode = TextHorizontalMode.TextCenter;

                                }

                                // The visible tag is taller (3 * skala) than the label lines.
                                txt.Height = 3 * skala;
                                txt.WidthFactor = 0.65;
                                txt.Layer = nazwa_warstwy;
                                txt.ColorIndex = 2;
                                txt.TransformBy(curUCSMatrix);
                                btr.AppendEntity(txt);
                                acTrans.AddNewlyCreatedDBObject(txt, true);
                                group.Append(txt.ObjectId);
                            }
                            using (Polyline pline15 = new Polyline())
                            {
                                // The frame is a capsule around point13. Its top and bottom edges
                                // are as wide as the tag, at ±2 * skala, and bulge 1 on segments
                                // 1→2 and 3→4 turns the left and right sides into outward half
                                // circles of radius 2 * skala. Its outer ends lie tag width / 2 +
                                // 2 * skala from point13, so with the numbers above the frame's
                                // inner end touches the underline end at 12.5.
                                pline15.AddVertexAt(0, new Point2d(point13.X + (szerokosc_numer_profilu / 2), point13.Y + 2 * skala), 0, 0, 0);
                                pline15.AddVertexAt(1, new Point2d(point13.X - (szerokosc_numer_profilu / 2), point13.Y + 2 * skala), 1, 0, 0);
                                pline15.AddVertexAt(2, new Point2d(point13.X - (szerokosc_numer_profilu / 2), point13.Y - 2 * skala), 0, 0, 0);
                                pline15.AddVertexAt(3, new Point2d(point13.X + (szerokosc_numer_profilu / 2), point13.Y - 2 * skala), 1, 0, 0);
                                // Vertex 4 repeats vertex 0, which closes the outline by geometry
                                // without setting the polyline's Closed flag.
                                pline15.AddVertexAt(4, new Point2d(point13.X + (szerokosc_numer_profilu / 2), point13.Y + 2 * skala), 0, 0, 0);
                                pline15.Layer = nazwa_warstwy;
                                pline15.ColorIndex = 3;
                                pline15.TransformBy(curUCSMatrix);
                                btr.AppendEntity(pline15);
                                acTrans.AddNewlyCreatedDBObject(pline15, true);
                                group.Append(pline15.ObjectId);
                            }






                            // końcowe operacje
                            // Commit happens only on this path. Any exception thrown inside the
                            // using block disposes the transaction without committing, and the
                            // catch below writes the exception to the command line.
                            acTrans.Commit();
                        }
                        else
                            acTrans.Abort();
                    }
                }
            }
            catch (System.Exception ex) { ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString()); }

        }





    
    /// <summary>
    /// Acts only when a row of dataGrid_profile is selected, since SelectedIndex -1 means no
    /// selection. It copies the index_profil field into the settings before calling
    /// RysujOpisProfilSkrot.
    /// </summary>
    private void button_opiszpret_skrot_Click(object sender, RoutedEventArgs e)

        {
            if (!(dataGrid_profile.SelectedIndex == -1))
            {
                Settings1.Default.index_profil = index_profil;
                // Focus moves to the drawing view before the call, so the drawing rather than this
                // control has keyboard focus when RysujOpisProfilSkrot runs.
                ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                RysujOpisProfilSkrot();
              
                }
            else
            {
                // With no row selected only this message box is shown, and the settings stay
                // unchanged.
                System.Windows.MessageBox.Show("Nie wybrałeś rekordu w bazie prętów");
            }
        }
    }
}
