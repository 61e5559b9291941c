/*
 * Adds a side annotation to reinforcing bars drawn in a cross-section. The user picks bar blocks,
 * and the code builds an underlined label of the form "[bar number] count%%c diameter" with a
 * two-segment leader from each bar to the label. Opis_poboczny does all of this in one locked
 * transaction. It makes sure the layer and text style exist and collects the insertion points of
 * the recognised bar blocks. It then builds the label and its underline in a new anonymous group
 * and hands them to DrawJigger7 so the user can drag them into place. Only after the drag ends
 * with OK does it compute the leaders, in UCS coordinates, from each bar to the dropped point, and
 * commit.
 */
namespace baza_zbrojenia
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Data.OleDb;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SQLite;
    using ZwSoft.ZwCAD.ApplicationServices;
    using ZwSoft.ZwCAD.DatabaseServices;
    using ZwSoft.ZwCAD.EditorInput;
    using ZwSoft.ZwCAD.Geometry;
    using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /********************Opis preta*****************/


        public void Opis_poboczny()
        {
            // Any exception from the prompts or the database work is caught below and only written
            // to the command line, so the command never throws back into the CAD host.
            try
            {
                Document acDoc = Application.DocumentManager.MdiActiveDocument;
                Database acCurDb = acDoc.Database;
                Editor ed = acDoc.Editor;
                PromptSelectionOptions acPSOpt = new PromptSelectionOptions();
                PromptSelectionResult acSSPrompt = acDoc.Editor.SelectImplied();
                // These two flags decide below whether new entities go to model space or paper
                // space.
                bool czymodel = UserControl1.czymodel();
                bool czypaper = UserControl1.IsInLayoutPaper();
                int tl = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

                // DIMSCALE sets the label size: the text height is 2 × DIMSCALE, so with DIMSCALE
                // 10 the label is 20 units tall.
                double d = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));
                acPSOpt.MessageForAdding = "\nWskaż pręt lub grupę prętów: ";
                // SingleOnly ends the selection after the first pick or window, so one selection
                // (possibly many bars) is taken.
                acPSOpt.SingleOnly = true;
                acSSPrompt = acDoc.Editor.GetSelection(acPSOpt);
                // Only Cancel returns early here. Any other non-OK status falls through to the
                // "Brak trafienia" message inside the transaction.
                if (acSSPrompt.Status == PromptStatus.Cancel) return;
                Matrix3d ucs = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d cs = ucs.CoordinateSystem3d;
                // The matrix maps coordinates given in the current UCS to world coordinates.
                // Everything below is built in UCS terms and passed through this matrix before it
                // is appended.
                Matrix3d mat = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, cs.Origin, cs.Xaxis, cs.Yaxis, cs.Zaxis);



                // The document is locked because the command can run from a palette control, not
                // from the command line. The lock covers the whole transaction, including the jig.
                DocumentLock docLock = acDoc.LockDocument();
                using (docLock)
                {
                    using (Transaction acTrans = acDoc.Database.TransactionManager.StartTransaction())
                    {
                        if (acSSPrompt.Status == PromptStatus.OK)
                        {
                            // The label, underline and leaders all go on this layer. If it is
                            // missing, it is created with ACI colour 2.
                            string layerName = "PI_PRETY_OPIS_POB";
                            ObjectId layerId;
                            LayerTable acLyrTbl;
                            acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId,
                                                  OpenMode.ForRead) as LayerTable;

                            if (acLyrTbl.Has(layerName) == false)
                            {
                                LayerTableRecord acLyrTblRec = new LayerTableRecord();
                                acLyrTblRec.Name = layerName;
                                acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 2);
                                acLyrTbl.UpgradeOpen();
                                ObjectId acObjIdRec = acLyrTbl.Add(acLyrTblRec);
                                acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                                layerId = acLyrTbl[layerName];
                            }
                            else
                            {
                                layerId = acLyrTbl[layerName];
                            }

                            // TextStyle            
                            TextStyleTable txTbl = acTrans.GetObject(acCurDb.TextStyleTableId,
                                OpenMode.ForRead) as TextStyleTable;

                            // The label style uses simplex.shx with a 0.65 width factor. An
                            // existing style of the same name is reused as it is, without checking
                            // its font.
                            string styleName = "PI_DIMENSIONTEXT";
                            ObjectId styleId;
                            if (txTbl.Has(styleName) == false)
                            {
                                txTbl.UpgradeOpen();
                                TextStyleTableRecord textTblRec = new TextStyleTableRecord();
                                textTblRec.Name = styleName;
                                textTblRec.FileName = "simplex.shx";
                                textTblRec.XScale = 0.65;
                                txTbl.Add(textTblRec);
                                acTrans.AddNewlyCreatedDBObject(textTblRec, true);
                                styleId = txTbl[styleName];
                            }
                            else
                            {
                                styleId = txTbl[styleName];
                            }

                            DBDictionary acGroupDict = acTrans.GetObject(
                                acCurDb.GroupDictionaryId,
                                OpenMode.ForWrite
                                ) as DBDictionary;

                            // The "*" key makes the dictionary give the group an anonymous name,
                            // so each run creates a fresh unnamed group. The group collects the
                            // label, the underline and the leaders.
                            Group acGroup = new Group();
                            acGroupDict.SetAt("*", acGroup);
                            acTrans.AddNewlyCreatedDBObject(acGroup, true);


                            BlockTable acBlkTbl;
                            acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId,
                                                         OpenMode.ForRead) as BlockTable;
                            BlockTableRecord acBlkTblRec;
                            // Model space is used when czymodel says so or when the layout is not
                            // paper space. Only the case where czymodel is false and czypaper is
                            // true writes to paper space.
                            if (czymodel || !czypaper)
                            {
                                acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                               OpenMode.ForWrite) as BlockTableRecord;
                            }
                            else
                            {
                                acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                                            OpenMode.ForWrite) as BlockTableRecord;
                            }


                            SelectionSet acSSet = acSSPrompt.Value;

                            int jest_inny_obiekt = 0;
                            int jest_pret = 0;
                            // Step through the objects in the selection set
                            Point3dCollection pts = new Point3dCollection();
                            foreach (ObjectId acSSObjId in acSSet.GetObjectIds())
                            {
                                Entity ent = acTrans.GetObject(acSSObjId, OpenMode.ForWrite) as Entity;

                                // The entity type is recognised by comparing its type name as a
                                // string with the BlockReference class name.
                                string kl = ent.ToString();
                                if (kl == "ZwSoft.ZwCAD.DatabaseServices.BlockReference")
                                {
                                    BlockReference eq1 = ent as BlockReference;
                                    // Only blocks with these exact names count as bars. Both
                                    // decimal point and comma spellings are accepted for the 3.5
                                    // and 4.5 diameters.
                                    if (eq1.Name == "PI$$WAGACAD_pret_fi3.5" ||
                                        eq1.Name == "PI$$WAGACAD_pret_fi3,5" ||
                                          eq1.Name == "PI$$WAGACAD_pret_fi4" ||
                                           eq1.Name == "PI$$WAGACAD_pret_fi4.5" ||
                                            eq1.Name == "PI$$WAGACAD_pret_fi4,5" ||
                                           eq1.Name == "PI$$WAGACAD_pret_fi5" ||
                                            eq1.Name == "PI$$WAGACAD_pret_fi6" ||
                                             eq1.Name == "PI$$WAGACAD_pret_fi8" ||
                                              eq1.Name == "PI$$WAGACAD_pret_fi10" ||
                                              eq1.Name == "PI$$WAGACAD_pret_fi12" ||
                                               eq1.Name == "PI$$WAGACAD_pret_fi14" ||
                                                eq1.Name == "PI$$WAGACAD_pret_fi16" ||
                                                 eq1.Name == "PI$$WAGACAD_pret_fi18" ||
                                                  eq1.Name == "PI$$WAGACAD_pret_fi20" ||
                                                  eq1.Name == "PI$$WAGACAD_pret_fi22" ||
                                                  eq1.Name == "PI$$WAGACAD_pret_fi25" ||
                                                  eq1.Name == "PI$$WAGACAD_pret_fi28" ||
                                                   eq1.Name == "PI$$WAGACAD_pret_fi32"
                                        )
                                    {
                                        jest_pret = 1;
                                        // The block insertion point, stored in world coordinates,
                                        // is where the bar's leader will start.
                                        pts.Add(eq1.Position);
                                    }
                                    else
                                    {
                                        jest_inny_obiekt = 1;
                                    }

                                }
                                else
                                {
                                    jest_inny_obiekt = 1;
                                }

                            }

                            // The command stops only when nothing recognised was found. A mixed
                            // selection goes on with just the bars, and the other objects are
                            // ignored. Returning here disposes the transaction without a commit,
                            // so the layer, style and group created above are discarded.
                            if (jest_inny_obiekt == 1 & jest_pret == 0)
                            {
                                MessageBox.Show("To nie jest block utworzony przez moduł PI rysujący zbrojenie w przekroju");
                                return;
                            }
                            else
                            {
                                // One leader is drawn per collected bar, and this count is also
                                // the quantity shown in the label.
                                int ilośćprzecieć = pts.Count;
                                Matrix3d curUCSMatrix = ed.CurrentUserCoordinateSystem.Inverse();
                                PromptPointOptions pp = new PromptPointOptions("");
                                pp.Message = "\nWskaż punkt wstawienia opisu: ";

                                PromptPointResult ppr = acDoc.Editor.GetPoint(pp);

                                Point3d pt = ppr.Value;


                                if (ppr.Status == PromptStatus.Cancel) return;

                                // The picked X and Y are replaced by a fixed point. The label is
                                // built there and then carried to the cursor by the jig, whose
                                // base point is this same point.
                                pt = new Point3d(-10000, -10000, pt.Z);
                                DrawJigger7 MyJig = new DrawJigger7(pt);

                                double szer;

                                using (DBText acText = new DBText())
                                {
                                    // The label text is "[", the bar number setting, "] ", the bar
                                    // count, "%%c" (the diameter symbol code) and the diameter
                                    // setting. For example, bar number 3, four bars and diameter
                                    // 12 give "[3] 4%%c12".
                                    acText.TextString = "[" + Settings1.Default.nr_preta.ToString() + "] " + ilośćprzecieć.ToString() + "%%c" + Settings1.Default.srednice.ToString();


                                    acText.TextStyleId = styleId;
                                    acText.HorizontalMode = TextHorizontalMode.TextLeft;
                                    acText.VerticalMode = TextVerticalMode.TextBottom;
                                    
                                    acText.AlignmentPoint = pt;
                                    // With TextLeft and TextBottom, the alignment point is the
                                    // lower-left corner of the label, and the underline starts at
                                    // that same point.
                                    acText.Height = 2 * d;
                                    acText.WidthFactor = 0.65;

                                    acText.Layer = layerName;
                                    acText.ColorIndex = 2;

                                    // Mapping through mat places the label in the UCS, so its
                                    // lower-left corner lands on the jig base point in world
                                    // coordinates.
                                    acText.TransformBy(mat);

                                    acBlkTblRec.AppendEntity(acText);
                                    acTrans.AddNewlyCreatedDBObject(acText, true);
                                    acGroup.Append(acText.ObjectId);
                                }


                                // This copy is not transformed, so it lies along the world X axis.
                                // The X span of its axis-aligned extents is then the true text
                                // length, which would not hold for rotated text.
                                using (DBText accText = new DBText())
                                {
                                    accText.TextString = "[" + Settings1.Default.nr_preta.ToString() + "] " + ilośćprzecieć.ToString() + "%%c" + Settings1.Default.srednice.ToString();
                                    accText.TextStyleId = styleId;
                                    accText.HorizontalMode = TextHorizontalMode.TextLeft;
                                    accText.VerticalMode = TextVerticalMode.TextBottom;

                                    accText.AlignmentPoint = pt;
                                    accText.Height = 2 * d;
                                    accText.WidthFactor = 0.65;

                                    acBlkTblRec.AppendEntity(accText);
                                    acTrans.AddNewlyCreatedDBObject(accText, true);

                                    // The extents are stored in ptMax and ptMin. Their X
                                    // difference becomes the underline length, for example 4.1 −
                                    // 0.5 = 3.6.
                                    ptMax = accText.GeometricExtents.MaxPoint;
                                    ptMin = accText.GeometricExtents.MinPoint;
                                    szer = ptMax.X - ptMin.X;

                                    // The measuring copy is erased once its width is known, so it
                                    // does not appear in the drawing.
                                    accText.Erase();
                                }


                                // The underline runs from the label's lower-left point to the
                                // right for the measured width, and is mapped into the UCS like
                                // the label.
                                using (Line myLine = new Line(pt, new Point3d(pt.X + szer, pt.Y, pt.Z)))
                                {

                                    myLine.Layer = layerName;
                                    myLine.ColorIndex = 7;

                                    myLine.TransformBy(mat);

                                    acBlkTblRec.AppendEntity(myLine);
                                    acTrans.AddNewlyCreatedDBObject(myLine, true);
                                    acGroup.Append(myLine.ObjectId);
                                }

                                Point3d ept2 = new Point3d();

                                // The label and underline are reopened for write because
                                // TransformEntities will move them in place after the drag.
                                foreach (ObjectId acSSObjId in acGroup.GetAllEntityIds())
                                {
                                    Entity ent = (Entity)acTrans.GetObject(acSSObjId, OpenMode.ForWrite);
                                    MyJig.AddEntity(ent);
                                }

                                // Handle the DrawJig results
                                PromptResult res = ed.Drag(MyJig);
                                // Only an OK drag moves the group and adds the leaders. Any other
                                // status aborts the whole transaction.
                                if (res.Status == PromptStatus.OK)
                                {
                                    // This moves only the label and underline. The leaders are
                                    // created afterwards, directly at the final point, so they
                                    // need no move.
                                    MyJig.TransformEntities();
                                    // The jig location is in world coordinates and is turned into
                                    // UCS coordinates here, so the leader geometry below is worked
                                    // out in the UCS plane.
                                    ept2 = MyJig.Location.TransformBy(curUCSMatrix);

                                    // The factor sets the slope of the first leader segment: its
                                    // horizontal run is 0.8 times the vertical distance to the
                                    // label line.
                                    double wspolczynnik_zalamania = 0.8;

                                    for (int it = 0; it < ilośćprzecieć; it++)
                                    {
                                        Point3d oryg;
                                        oryg = new Point3d();
                                        oryg = pts[it].TransformBy(curUCSMatrix);
                                        Point3d st;
                                        st = new Point3d();
                                        // The knee is placed on the label's Y and shifted toward
                                        // the label side. For example, a bar at (0,0) with the
                                        // label at (100,50) gives a knee at (0 + 0.8 × 50, 50) =
                                        // (40,50). A bar at (200,0) gives (160,50).
                                        if (oryg.X < ept2.X) { st = new Point3d(oryg.X + wspolczynnik_zalamania * Math.Abs(ept2.Y - oryg.Y), ept2.Y, oryg.Z); }
                                        else { st = new Point3d(oryg.X - wspolczynnik_zalamania * Math.Abs(ept2.Y - oryg.Y), ept2.Y, oryg.Z); }

                                        // The first segment is the sloped part from the bar to the
                                        // knee on the label line.
                                        using (Line myLinena = new Line(oryg, st))
                                        {

                                            myLinena.Layer = layerName;
                                            myLinena.ColorIndex = 7;

                                            myLinena.TransformBy(mat);

                                            acBlkTblRec.AppendEntity(myLinena);
                                            acTrans.AddNewlyCreatedDBObject(myLinena, true);
                                            acGroup.Append(myLinena.ObjectId);
                                        }

                                        // The second segment runs horizontally along the label's Y
                                        // from the knee to the label point.
                                        using (Line myLinenb = new Line(st, ept2))
                                        {

                                            myLinenb.Layer = layerName;
                                            myLinenb.ColorIndex = 7;

                                            myLinenb.TransformBy(mat);

                                            acBlkTblRec.AppendEntity(myLinenb);
                                            acTrans.AddNewlyCreatedDBObject(myLinenb, true);
                                            acGroup.Append(myLinenb.ObjectId);
                                        }
                                    }
                                    // A cancelled drag aborts the transaction, which discards the
                                    // layer, style, group and entities created above.
                                    acTrans.Commit();
                                }
                                else acTrans.Abort();
                            }
                        }
                        else
                        {
                            // This message is reached when the selection ended with a status other
                            // than OK or Cancel.
                            System.Windows.MessageBox.Show("Brak trafienia");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text, including the stack trace, goes to the active
                // document's command line.
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }


        /// <summary>
        /// This handler only shows a fixed message and performs no drawing work.
        /// </summary>
        private void button_opiszpret_poboczny_Copy_Click(object sender, RoutedEventArgs e)
        {

            MessageBox.Show("Funkcja w przygotowaniu");
        }
    }

  
    /// <summary>
    /// Drags a set of entities as a preview by displacing them from a fixed base point to the
    /// cursor. TransformEntities then applies the final displacement to the entities themselves.
    /// </summary>
    public class DrawJigger7 : DrawJig
    {
        /// <summary>
        /// The base point in world coordinates. The displacement applied in both preview and commit
        /// is the vector from this point to mLocation.
        /// </summary>
        private Point3d mBase;
        /// <summary>
        /// The cursor position last accepted by Sampler. It stays at the default origin until the
        /// first sample arrives.
        /// </summary>
        private Point3d mLocation;
        /// <summary>
        /// The entities to preview and move. They must be open for write before TransformEntities
        /// runs.
        /// </summary>
        private List<Entity> mEntities;

        public DrawJigger7(Point3d basePt)
        {
            // Transform the base point into the current UCS
            mBase = basePt.TransformBy(UCS);
            mEntities = new List<Entity>();
        }

        // Required overrides and methods

        public Point3d Base
        {
            get { return mLocation; }
            set { mLocation = value; }
        }

        // Current location for the jig
        public Point3d Location
        {
            // The point the caller reads after the drag to position the leaders.
            get { return mLocation; }
            set { mLocation = value; }
        }

        // Helper to get the current UCS
        // (if accessed in the context of a jig drag operation,
        // the transient UCS will be returned)
        public Matrix3d UCS
        {
            // The UCS is read from the active document's editor on every access, not cached.
            get
            {
                Document acDoc;
                acDoc = Application.DocumentManager.MdiActiveDocument;
                return acDoc.Editor.CurrentUserCoordinateSystem;
            }
        }

        // Helper to add an entity to be jigged
        public void AddEntity(Entity ent)
        {
            // Entities are only referenced here, not cloned, so the preview draws the live
            // objects.
            mEntities.Add(ent);
        }

        //* ***************************************************
        public void TransformEntities()
        {
            // Create the transformation Matrix
            Matrix3d mat = Matrix3d.Displacement(mBase.GetVectorTo(mLocation));

            // For each enity:
            //   - apply the transformation
            foreach (Entity ent in mEntities)
            {
                // Each entity is moved permanently by the same displacement that the preview used.
                ent.TransformBy(mat);
            }
        }
        //**************************************************
        // Jig over the entities
        protected override bool WorldDraw(ZwSoft.ZwCAD.GraphicsInterface.WorldDraw draw)
        {
            //create the transformation matrix
            Matrix3d mat = Matrix3d.Displacement(mBase.GetVectorTo(mLocation));

            //add the graphics
            ZwSoft.ZwCAD.GraphicsInterface.WorldGeometry geo = draw.Geometry;
            // The displacement is pushed as a model transform, so each entity is drawn at the
            // cursor without changing its stored geometry. The pop must match the push.
            if (null != geo)
            {
                geo.PushModelTransform(mat);
                foreach (var ent in mEntities)
                {
                    geo.Draw(ent);
                }
                geo.PopModelTransform();
            }
            return true;
        }

        // Sampler to get the new position
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            //create the Jig options.
            JigPromptPointOptions jigOpts = new JigPromptPointOptions("\nWskaż ostatecznie wybrany punkt:");
            // No rubber-band line is shown from a base point, because the preview itself shows the
            // label's position.
            jigOpts.UseBasePoint = false;

            //get the point
            PromptPointResult rst = prompts.AcquirePoint(jigOpts);
            // Cancel and Error both end the drag. The caller then sees a non-OK result and aborts
            // its transaction.
            if ((rst.Status == PromptStatus.Cancel) || (rst.Status == PromptStatus.Error))
                return SamplerStatus.Cancel;

            // Check if the point has changed.
            if (!mLocation.IsEqualTo(rst.Value, new Tolerance(1e-9, 1e-9)))
            {
                // A new point is stored only when it differs from the last one by more than the
                // 1e-9 tolerance. Returning OK asks for a redraw.
                mLocation = rst.Value;
                return SamplerStatus.OK;
            }
            else
            {
                // NoChange skips redrawing while the cursor has not moved.
                return SamplerStatus.NoChange;
            }
        }
    }
}
