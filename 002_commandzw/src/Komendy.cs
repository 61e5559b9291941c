/*
 * Registers CAD editor commands for zooming, starting a program that sits next to the plug-in,
 * elevation-mark symbols, insulation and zigzag lines, viewport scaling, showing an object's type,
 * and flattening 3D polylines. Each command reads the active document and prompts through its
 * Editor. The commands that change the drawing do so inside one transaction that is committed at
 * the end. Most drawing commands follow one pattern. They save OSMODE and force a snap mode for
 * each prompt, then restore it on cancel or when they finish. They map picked UCS points to world
 * with an AlignCoordinateSystem matrix. Czymodel and IsInLayoutPaper decide whether they draw in
 * model or paper space and whether DIMSCALE sizes the result. Layers and a text style are created
 * the first time they are needed and reused after that.
 */
using System.Windows;
using Zw = ZwSoft.ZwCAD;

using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Colors;
using System;
using System.Linq;
using System.Globalization;
using System.Diagnostics;




namespace command_zw
{
    /// <summary>
    /// Holds the command handlers plus static helpers, and declares no fields, so no state passes
    /// between commands except the drawing's own system variables and tables.
    /// </summary>
    public class Komendy
    {
        /// <summary>
        /// Sends a ZOOM Scale of 2x to the command line, so the drawing shows at double its size.
        /// The trailing space acts as Enter and completes the command.
        /// </summary>
        [CommandMethod("WG_zoom_pow")]
        public static void Zoom2x()
        {
          
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // The underscore makes ZOOM and its S option resolve to their language-independent
            // names, and the dot asks for the built-in command; 2x is relative to the current
            // view, so two runs give four times the magnification.
            string cmd = "_.ZOOM _S 2x ";

            // The later arguments mean: don't activate the document, don't wrap up an inactive
            // one, and echo the command on the command line; the queued string runs after this
            // handler returns, not inside it.
            ed.Document.SendStringToExecute(cmd, false, false, true);



        }


        /// <summary>
        /// Same as the command above but with 0.5x, so the drawing shows at half its size.
        /// </summary>
        [CommandMethod("WG_zoom_pom")]
        public static void Zoompom()
        {
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // One run here cancels out one run of WG_zoom_pow, because 2x followed by 0.5x brings
            // the view back to its magnification.
            string cmd = "_.ZOOM _S 0.5x ";

            ed.Document.SendStringToExecute(cmd, false, false, true);
        }


        /// <summary>
        /// Starts the program from the folder of this DLL, where the build puts it. If it is not
        /// found, Process.Start throws.
        /// </summary>
        [CommandMethod("WG_zaklad_pretow")]
        public static void ZakladPretow()
        {
            string folder = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            // Process.Start returns as soon as the program is launched, so the CAD session carries
            // on while the program runs next to it.
            System.Diagnostics.Process proc = System.Diagnostics.Process.Start(System.IO.Path.Combine(folder, "zakotwienie_EC2.exe"));




        }

        /// <summary>
        /// Zooms the view so that one picked entity fills the window. Its world extents are read in
        /// a short read-only transaction, mapped into the current UCS, and passed to ZoomWin as a
        /// window. When the user is on a layout sheet outside every floating viewport, a message
        /// box is shown and nothing is zoomed.
        /// </summary>
        [CommandMethod("WG_pow_do_obiekt")]
        public static void ZoomToObiekt()
        {
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            PromptEntityOptions entOpts = new PromptEntityOptions("\nWskaż obiekt:");
            PromptEntityResult entRes = ed.GetEntity(entOpts);

            // Any status other than OK, such as Esc or a pick on empty space, leaves the command
            // with no change.
            if (entRes.Status != PromptStatus.OK)
                return;
            
            Extents3d ex;
            // == binds tighter than |, so this reads Czymodel() | !IsInLayoutPaper(): the zoom
            // runs in the model tab, or on a layout when the current viewport is a floating one.
            if (Komendy.Czymodel() | Komendy.IsInLayoutPaper() == false)
            {          
                
                // The entity is opened only to copy its extents, so Commit here just closes the
                // read.
                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr)
                {
                    Entity ent = (Entity)tr.GetObject(entRes.ObjectId,
                                                       OpenMode.ForRead);
                    // GeometricExtents is an axis-aligned box in world coordinates; it is copied
                    // into ex and used after the transaction has closed.
                    ex = ent.GeometricExtents;
                    tr.Commit();
                }

                // trasnform extents

                

                ex.TransformBy(ed.CurrentUserCoordinateSystem.Inverse());

                // ex was mapped by the inverse of the UCS matrix just above, so MinPoint and
                // MaxPoint are in UCS coordinates when the window is built from them.
                ZoomWin(ed, ex.MinPoint, ex.MaxPoint);
            }
            else
                System.Windows.MessageBox.Show("W obszarze papieru powiększenie obiektu możliwe tylko wewnątz okna widowkowego");
        }

        /// <summary>
        /// Builds a view from two corners and makes it current, ignoring Z. The center is the
        /// midpoint and the size is the span of each axis. For example, min (0,0) and max (10,4)
        /// give center (5,2), width 10 and height 4.
        /// </summary>
        static void ZoomWin(Editor ed, Point3d min, Point3d max)
        {
            Point2d min2d =
                           new Point2d(min.X, min.Y);

            Point2d max2d =
                new Point2d(max.X, max.Y);

            // A new record that has only center, height and width set; SetCurrentView applies
            // these to the active view.
            ViewTableRecord view = new ViewTableRecord();
            view.CenterPoint = min2d + ((max2d - min2d) / 2.0);
            view.Height = max2d.Y - min2d.Y;
            view.Width = max2d.X - min2d.X;

            ed.SetCurrentView(view);
        }

        #region Kota Konstrukcyjna &  wykonczenie
        

        /// <summary>
        /// Draws an elevation mark at a picked point. The mark has a signed level label, a leader
        /// polyline that is underlined to the label's width, and a solid triangle made by hatching
        /// a temporary closed polyline. A second pick above or below the point decides which side
        /// the symbol goes on. The parts are built in UCS coordinates and moved to world by
        /// transMat, then collected into one anonymous group inside a single transaction. OSMODE is
        /// saved at the start and restored on cancel and at the end.
        /// </summary>
        [CommandMethod("WG_kota_konstrukcyjna")]
        public static void Kota_Kon()
        {
            string WarstwaKat = "PI_KOTA_WYS";
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // The user's object-snap setting, kept so it can be written back after the forced snap
            // mode used for the prompts.
            int SystemVarSnap = Convert.ToInt16(Zw.ApplicationServices.Application.GetSystemVariable("OSMODE"));

            bool model = Komendy.Czymodel();

            // Both flags are read before any prompt; together they choose paper space and unit
            // scale only when the user is on a layout sheet and not inside a floating viewport.
            bool layoutPaper = Komendy.IsInLayoutPaper();


            PromptPointResult pPtRes;
            PromptPointOptions pPtOpts = new PromptPointOptions("");




            //Wybierz punkt do którego zrobimy wymiar na górze lub dole-------------------





            Zw.ApplicationServices.Application.SetSystemVariable("Osmode", 512);


            // The snap mode forced just above stays in force for both prompts of this command.
            pPtOpts.Message = "\nWskaż punkt wysokościowy: ";

            pPtRes = doc.Editor.GetPoint(pPtOpts);

            // Value is read before Status is checked, and on Cancel it is never used because the
            // method returns first.
            Point3d ptStart = pPtRes.Value;
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", SystemVarSnap);
                return;

            }







            //wybieramy dół lub górę-----------------------
            pPtOpts.Message = "\nWskaż dół/góra: ";
            // The base point draws a rubber-band line from the level point; later code uses only
            // whether ptEnd.Y is above ptStart.Y, which decides whether the symbol is drawn up or
            // down.
            pPtOpts.UseBasePoint = true;
            pPtOpts.BasePoint = ptStart;

            pPtRes = doc.Editor.GetPoint(pPtOpts);

            Point3d ptEnd = pPtRes.Value;
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", SystemVarSnap);
                return;


            }
        

            //Konwertujemy pozycję w UCS do pozycji World
            Matrix3d curUCS = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d coordSys = curUCS.CoordinateSystem3d;
            // Maps the world axes onto the UCS axes, which turns a point given in UCS coordinates
            // into its world position; each part built from raw UCS coordinates below is passed
            // through it before it is appended.
            Matrix3d transMat = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, coordSys.Origin, coordSys.Xaxis, coordSys.Yaxis, coordSys.Zaxis);


          



            //wstawianie obiektow
            double ScaleFactor = Convert.ToDouble(Zw.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));
            // INSUNITS decides below whether the label value is divided by 1000 (value 4), by 100
            // (value 5), or left as it is.
            UInt16 unittype = Convert.ToUInt16(Zw.ApplicationServices.Application.GetSystemVariable("INSUNITS"));

            // All the table changes, entities and the group belong to this one transaction; if it
            // is disposed without Commit, none of them stay in the drawing.
            Transaction t = db.TransactionManager.StartTransaction();
            using (t)
            {

                // The group dictionary is opened for write because a new entry is added to it.
                DBDictionary groupDict = (DBDictionary)t.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                // The group is put into the dictionary before any entity is appended to it, so it
                // is already in the database when Append is called.
                Group group = new Group();
                groupDict.SetAt("*", group);  //tworzy automatycznie nazwe grupy

                BlockTable bt = t.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;


                BlockTableRecord btr;
                // Only on a layout sheet outside the floating viewports is the symbol drawn in
                // paper space, at unit scale; everywhere else it goes to model space and is sized
                // by DIMSCALE.
                if (model == false & layoutPaper == true)
                {
                    btr = t.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    ScaleFactor = 1;
                    
                }
                else
                    btr = t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;


                //Tworzenie warstw z kotami
                LayerTable acLyrTbl;
                // The layer table is opened for read and upgraded only when the layer has to be
                // added.
                acLyrTbl = t.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                double Xwidth;
                //tworzenie warstwy kot------------------------------------------------------
                if (acLyrTbl.Has(WarstwaKat) == false)
                {
                    // Created only when the layer is missing, with color index 5 and plotting
                    // turned on; an existing layer keeps the settings the user gave it.
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = WarstwaKat;
                    acLyrTblRec.IsPlottable = true;

                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 5);



                    acLyrTbl.UpgradeOpen();
                    // Add needs write access, which UpgradeOpen just gave; the new record must
                    // also be registered with the transaction, or it is not kept when the
                    // transaction commits.
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    t.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }


                // Wywolanie tablicy z definicftami stylu textu
                TextStyleTable acTextStyleTable;
                acTextStyleTable = (TextStyleTable)t.GetObject(db.TextStyleTableId, OpenMode.ForRead);

                string styleName = "PI_DIMENSIONTEXT";
                // The style is made once per drawing with simplex.shx and an X scale of 0.65;
                // later runs reuse it as it is, even if the user has changed it.
                if (acTextStyleTable.Has(styleName) == false)
                {
                    acTextStyleTable.UpgradeOpen();

                    TextStyleTableRecord acTextStyleTableRecord = new TextStyleTableRecord();

                    acTextStyleTableRecord.Name = styleName;
                    acTextStyleTableRecord.FileName = "simplex.shx";
                    acTextStyleTableRecord.XScale = 0.65;

                    acTextStyleTable.Add(acTextStyleTableRecord);
                    t.AddNewlyCreatedDBObject(acTextStyleTableRecord, true);


                }

                // Both paths end here with the style present, so the indexer always finds it.
                ObjectId styleId = acTextStyleTable[styleName];



                //wstawiamy texty------------------------------



                //Rzędna---------------------------
                using (DBText acText = new DBText())
                {
                    // This copy of the label only measures the label's width; it is erased below
                    // and Xwidth is all that survives of it.
                    double valY = ptStart.Y;

                    // Example: ptStart.Y 1250 with INSUNITS 4 gives 1.25; ptStart.Y -350 with
                    // INSUNITS 5 gives -3.5.
                    if (unittype == 4)
                        valY = valY / 1000;

                    else if (unittype == 5)
                        valY = valY / 100;
                    


                    // The sign test uses the raw drawing Y with a ±0.001 band, not the scaled
                    // value: Y 0 gives "%%p 0,000", Y 1250 (INSUNITS 4) gives "+ 1,250", and Y
                    // -350 (INSUNITS 5) gives "- 3,500", since pl-PL uses a comma as the decimal
                    // separator.
                    if (ptStart.Y >= -0.001 & ptStart.Y <= 0.001)
                        acText.TextString = "%%p " + valY.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));

                    else if (ptStart.Y > 0.001)
                        acText.TextString = "+ " + valY.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));

                    else
                        acText.TextString = "- " + Math.Abs(valY).ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));


                    acText.TextStyleId = styleId;
                    acText.HorizontalMode = TextHorizontalMode.TextCenter;
                    acText.VerticalMode = TextVerticalMode.TextTop;
                    // With center/top alignment the alignment point is the anchor; for DIMSCALE 1
                    // and a start at (10,20), a pick above gives (8,25) and a pick below gives
                    // (8,15).
                    if (ptStart.Y < ptEnd.Y)
                        acText.AlignmentPoint = new Point3d(ptStart.X - 2 * ScaleFactor, ptStart.Y + ScaleFactor * 5, ptStart.Z);
                                           else
                        acText.AlignmentPoint = new Point3d(ptStart.X - 2 * ScaleFactor, ptStart.Y - ScaleFactor * 5, ptStart.Z);

                    
                    // Text height and the offsets all grow with ScaleFactor; DIMSCALE 50 gives
                    // height 100 and a vertical offset of 250.
                    acText.Height = 2 * ScaleFactor;
                    acText.WidthFactor = 0.65;
                    acText.Layer = WarstwaKat;
                    acText.ColorIndex = 2;

                    // The measuring copy gets its style and is appended before GeometricExtents is
                    // read, and only the X span is kept.
                    btr.AppendEntity(acText);
                    t.AddNewlyCreatedDBObject(acText, true);
                    group.Append(acText.ObjectId);

                    Point3d ptMax = acText.GeometricExtents.MaxPoint;
                    Point3d ptMin = acText.GeometricExtents.MinPoint;
                    Xwidth = ptMax.X - ptMin.X;


                    // Erasing inside the transaction removes the measuring copy when the
                    // transaction commits.
                    acText.Erase();




                }

                //wykonczenie-------------------------
                using (DBText acText = new DBText())
                {
                    // The value and text are worked out again in the same way as for the measuring
                    // copy, so both labels have the same width.
                    double valY = ptStart.Y;

                    if (unittype == 4)
                        valY = valY / 1000;

                    else if (unittype == 5)
                        valY = valY / 100;



                    if (ptStart.Y >= -0.001 & ptStart.Y <= 0.001)
                        acText.TextString = "%%p " + valY.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));

                    else if (ptStart.Y > 0.001)
                        acText.TextString = "+ " + valY.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));

                    else
                        acText.TextString = "- " + Math.Abs(valY).ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));


                    acText.TextStyleId = styleId;
                    // Left/middle alignment at the same anchor point makes the visible label begin
                    // there and run to the right, over the underline that is Xwidth long.
                    acText.HorizontalMode = TextHorizontalMode.TextLeft;
                    acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                    if (ptStart.Y < ptEnd.Y)
                        acText.AlignmentPoint = new Point3d(ptStart.X - 2 * ScaleFactor, ptStart.Y + ScaleFactor * 5, ptStart.Z);
                    else
                        acText.AlignmentPoint = new Point3d(ptStart.X - 2 * ScaleFactor, ptStart.Y - ScaleFactor * 5, ptStart.Z);

                    acText.Height = 2 * ScaleFactor;
                    acText.WidthFactor = 0.65;
                    acText.Layer = WarstwaKat;
                    acText.ColorIndex = 2;

                    // The label was laid out in UCS coordinates; this moves it to its world
                    // position before it is appended.
                    acText.TransformBy(transMat);

                    btr.AppendEntity(acText);
                    t.AddNewlyCreatedDBObject(acText, true);
                    group.Append(acText.ObjectId);






                }


                //Kreska--------------------------------
                using (Polyline acPoly = new Polyline())
                {
                    // < binds tighter than ==, so this is the same as the above/below test used
                    // for the label.
                    if (ptStart.Y < ptEnd.Y == true)
                    {
                        // For DIMSCALE 1, start (10,20) and Xwidth 6, the vertices are (10,27),
                        // (10,20), (8,23) and (14,23): a vertical tick, a diagonal back to the
                        // left, then the underline beneath the label.
                        acPoly.AddVertexAt(0, new Point2d(ptStart.X, ptStart.Y + 7 * ScaleFactor), 0, 0, 0);
                        acPoly.AddVertexAt(1, new Point2d(ptStart.X, ptStart.Y), 0, 0, 0);
                        acPoly.AddVertexAt(2, new Point2d(ptStart.X - 2 * ScaleFactor, ptStart.Y + 3 * ScaleFactor), 0, 0, 0);


                        acPoly.AddVertexAt(3, new Point2d(ptStart.X - 2 * ScaleFactor + Xwidth, ptStart.Y + 3 * ScaleFactor), 0, 0, 0);


                        acPoly.Layer = WarstwaKat;

                        acPoly.ColorIndex = 1;
                        // The vertices are in UCS coordinates, so the finished polyline is moved
                        // to world coordinates before it is appended.
                        acPoly.TransformBy(transMat);

                        btr.AppendEntity(acPoly);
                        t.AddNewlyCreatedDBObject(acPoly, true);
                        group.Append(acPoly.ObjectId);
                    }
                    else
                    {
                        // Mirror of the branch above about ptStart.Y, for a symbol that points
                        // down.
                        acPoly.AddVertexAt(0, new Point2d(ptStart.X, ptStart.Y - 7 * ScaleFactor), 0, 0, 0);
                        acPoly.AddVertexAt(1, new Point2d(ptStart.X, ptStart.Y), 0, 0, 0);
                        acPoly.AddVertexAt(2, new Point2d(ptStart.X - 2 * ScaleFactor, ptStart.Y - 3 * ScaleFactor), 0, 0, 0);


                        acPoly.AddVertexAt(3, new Point2d(ptStart.X - 2 * ScaleFactor + Xwidth, ptStart.Y - 3 * ScaleFactor), 0, 0, 0);


                        acPoly.Layer = WarstwaKat;

                        acPoly.ColorIndex = 1;
                        acPoly.TransformBy(transMat);

                        btr.AppendEntity(acPoly);
                        t.AddNewlyCreatedDBObject(acPoly, true);
                        group.Append(acPoly.ObjectId);
                    }

                }




                //Wypełnienie-------------------
                using (Polyline acPoly = new Polyline())
                {
                    // The triangle shares the level point and the first two leader offsets, so the
                    // fill sits in the corner of the tick and the diagonal.
                    if (ptStart.Y < ptEnd.Y)
                    {
                        acPoly.AddVertexAt(0, new Point2d(ptStart.X, ptStart.Y + 3 * ScaleFactor), 0, 0, 0);
                        acPoly.AddVertexAt(1, new Point2d(ptStart.X, ptStart.Y), 0, 0, 0);
                        acPoly.AddVertexAt(2, new Point2d(ptStart.X - 2 * ScaleFactor, ptStart.Y + 3 * ScaleFactor), 0, 0, 0);
                        // The hatch loop needs a closed boundary; this polyline is only the
                        // boundary and is erased once the hatch has been evaluated.
                        acPoly.Closed = true;




                        acPoly.Layer = WarstwaKat;

                        acPoly.ColorIndex = 1;
                        acPoly.TransformBy(transMat);

                        btr.AppendEntity(acPoly);
                        t.AddNewlyCreatedDBObject(acPoly, true);


                        // AppendLoop takes the boundary by ObjectId, so the polyline has to be
                        // appended and registered before its Id is collected here.
                        ObjectIdCollection acObjIdColl = new ObjectIdCollection();
                        acObjIdColl.Add(acPoly.ObjectId);
                        using (Hatch acHatch = new Hatch())
                        {

                            btr.AppendEntity(acHatch);
                            t.AddNewlyCreatedDBObject(acHatch, true);
                            // Only the hatch joins the group; the boundary polyline is never added
                            // to it.
                            group.Append(acHatch.ObjectId);

                            acHatch.Layer = WarstwaKat;
                            acHatch.ColorIndex = 2;

                            // Set the properties of the hatch object
                            // Associative must be set after the hatch object is appended to the 
                            // block table record and before AppendLoop
                            acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                            acHatch.Associative = true;
                            acHatch.AppendLoop(HatchLoopTypes.Default, acObjIdColl);
                            // EvaluateHatch works out the fill from the loop at once, while the
                            // boundary still exists.
                            acHatch.EvaluateHatch(true);
                        }
                        // The boundary is erased after the fill has been worked out, so only the
                        // solid hatch is left in the drawing.
                        acPoly.Erase();
                    }
                    else
                    {
                        // Mirror of the upward triangle about ptStart.Y, for a symbol that points
                        // down.
                        acPoly.AddVertexAt(0, new Point2d(ptStart.X, ptStart.Y - 3 * ScaleFactor), 0, 0, 0);
                        acPoly.AddVertexAt(1, new Point2d(ptStart.X, ptStart.Y), 0, 0, 0);
                        acPoly.AddVertexAt(2, new Point2d(ptStart.X - 2 * ScaleFactor, ptStart.Y - 3 * ScaleFactor), 0, 0, 0);
                        acPoly.Closed = true;




                        acPoly.Layer = WarstwaKat;

                        acPoly.ColorIndex = 1;
                        acPoly.TransformBy(transMat);

                        btr.AppendEntity(acPoly);
                        t.AddNewlyCreatedDBObject(acPoly, true);


                        ObjectIdCollection acObjIdColl = new ObjectIdCollection();
                        acObjIdColl.Add(acPoly.ObjectId);
                        using (Hatch acHatch = new Hatch())
                        {

                            btr.AppendEntity(acHatch);
                            t.AddNewlyCreatedDBObject(acHatch, true);
                            group.Append(acHatch.ObjectId);

                            acHatch.Layer = WarstwaKat;
                            acHatch.ColorIndex = 2;

                            // Set the properties of the hatch object
                            // Associative must be set after the hatch object is appended to the 
                            // block table record and before AppendLoop
                            acHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                            acHatch.Associative = true;
                            acHatch.AppendLoop(HatchLoopTypes.Default, acObjIdColl);
                            acHatch.EvaluateHatch(true);
                        }
                        acPoly.Erase();
                    }

                }

                // The group has to be registered with the transaction as well as being in the
                // dictionary, so that Commit keeps it.
                t.AddNewlyCreatedDBObject(group, true);

                t.Commit();
            }

            // Puts back the snap setting saved at the start, now that no more prompts follow.
            Zw.ApplicationServices.Application.SetSystemVariable("Osmode", SystemVarSnap);

        }


        /// <summary>
        /// Draws the same level label and underlined leader as WG_kota_konstrukcyjna on the same
        /// layer and text style, but without the solid triangle. The prompts, the UCS-to-world
        /// matrix, the choice of space, the width measurement and the OSMODE handling all work as
        /// in Kota_Kon.
        /// </summary>
        [CommandMethod("WG_kota_wykonczenie")]
        public static void Kota_wyk()
        {
            string WarstwaKat = "PI_KOTA_WYS";
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            int SystemVarSnap = Convert.ToInt16(Zw.ApplicationServices.Application.GetSystemVariable("OSMODE"));

            bool model = Komendy.Czymodel();

            bool layoutPaper = Komendy.IsInLayoutPaper();


            PromptPointResult pPtRes;
            PromptPointOptions pPtOpts = new PromptPointOptions("");




            //Wybierz punkt do którego zrobimy wymiar na górze lub dole-------------------





            Zw.ApplicationServices.Application.SetSystemVariable("Osmode", 512);


            pPtOpts.Message = "\nWskaż punkt wysokościowy: ";

            pPtRes = doc.Editor.GetPoint(pPtOpts);

            Point3d ptStart = pPtRes.Value;
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", SystemVarSnap);
                return;

            }







            //wybieramy dół lub górę-----------------------
            pPtOpts.Message = "\nWskaż dół/góra: ";
            pPtOpts.UseBasePoint = true;
            pPtOpts.BasePoint = ptStart;

            pPtRes = doc.Editor.GetPoint(pPtOpts);

            Point3d ptEnd = pPtRes.Value;
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", SystemVarSnap);
                return;


            }


            //Konwertujemy pozycję w UCS do pozycji World
            Matrix3d curUCS = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d coordSys = curUCS.CoordinateSystem3d;
            Matrix3d transMat = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, coordSys.Origin, coordSys.Xaxis, coordSys.Yaxis, coordSys.Zaxis);






            //wstawianie obiektow
            double ScaleFactor = Convert.ToDouble(Zw.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));
            UInt16 unittype = Convert.ToUInt16(Zw.ApplicationServices.Application.GetSystemVariable("INSUNITS"));

            Transaction t = db.TransactionManager.StartTransaction();
            using (t)
            {

                DBDictionary groupDict = (DBDictionary)t.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                Group group = new Group();
                groupDict.SetAt("*", group);  //tworzy automatycznie nazwe grupy

                BlockTable bt = t.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;


                BlockTableRecord btr;
                // As in Kota_Kon, DIMSCALE is dropped in favour of unit scale when drawing on the
                // layout sheet outside the viewports.
                if (model == false & layoutPaper == true)
                {
                    btr = t.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                    ScaleFactor = 1;

                }
                else
                    btr = t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;


                //Tworzenie warstw z kotami
                LayerTable acLyrTbl;
                acLyrTbl = t.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                double Xwidth;
                //tworzenie warstwy kot------------------------------------------------------
                if (acLyrTbl.Has(WarstwaKat) == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = WarstwaKat;
                    acLyrTblRec.IsPlottable = true;

                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 5);



                    acLyrTbl.UpgradeOpen();
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    t.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }


                // Wywolanie tablicy z definicftami stylu textu
                TextStyleTable acTextStyleTable;
                acTextStyleTable = (TextStyleTable)t.GetObject(db.TextStyleTableId, OpenMode.ForRead);

                string styleName = "PI_DIMENSIONTEXT";
                if (acTextStyleTable.Has(styleName) == false)
                {
                    acTextStyleTable.UpgradeOpen();

                    TextStyleTableRecord acTextStyleTableRecord = new TextStyleTableRecord();

                    acTextStyleTableRecord.Name = styleName;
                    acTextStyleTableRecord.FileName = "simplex.shx";
                    acTextStyleTableRecord.XScale = 0.65;

                    acTextStyleTable.Add(acTextStyleTableRecord);
                    t.AddNewlyCreatedDBObject(acTextStyleTableRecord, true);


                }

                ObjectId styleId = acTextStyleTable[styleName];



                //wstawiamy texty------------------------------



                //Rzędna---------------------------
                using (DBText acText = new DBText())
                {
                    double valY = ptStart.Y;

                    if (unittype == 4)
                        valY = valY / 1000;

                    else if (unittype == 5)
                        valY = valY / 100;



                    if (ptStart.Y >= -0.001 & ptStart.Y <= 0.001)
                        acText.TextString = "%%p " + valY.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));

                    else if (ptStart.Y > 0.001)
                        acText.TextString = "+ " + valY.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));

                    else
                        acText.TextString = "- " + Math.Abs(valY).ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));


                    acText.TextStyleId = styleId;
                    acText.HorizontalMode = TextHorizontalMode.TextCenter;
                    acText.VerticalMode = TextVerticalMode.TextTop;
                    if (ptStart.Y < ptEnd.Y)
                        acText.AlignmentPoint = new Point3d(ptStart.X - 2 * ScaleFactor, ptStart.Y + ScaleFactor * 5, ptStart.Z);
                    else
                        acText.AlignmentPoint = new Point3d(ptStart.X - 2 * ScaleFactor, ptStart.Y - ScaleFactor * 5, ptStart.Z);


                    acText.Height = 2 * ScaleFactor;
                    acText.WidthFactor = 0.65;
                    acText.Layer = WarstwaKat;
                    acText.ColorIndex = 2;

                    btr.AppendEntity(acText);
                    t.AddNewlyCreatedDBObject(acText, true);
                    group.Append(acText.ObjectId);

                    // The width of the measuring copy again sets how long the underline is in the
                    // leader below.
                    Point3d ptMax = acText.GeometricExtents.MaxPoint;
                    Point3d ptMin = acText.GeometricExtents.MinPoint;
                    Xwidth = ptMax.X - ptMin.X;


                    acText.Erase();




                }

                //wykonczenie-------------------------
                using (DBText acText = new DBText())
                {
                    double valY = ptStart.Y;

                    if (unittype == 4)
                        valY = valY / 1000;

                    else if (unittype == 5)
                        valY = valY / 100;



                    if (ptStart.Y >= -0.001 & ptStart.Y <= 0.001)
                        acText.TextString = "%%p " + valY.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));

                    else if (ptStart.Y > 0.001)
                        acText.TextString = "+ " + valY.ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));

                    else
                        acText.TextString = "- " + Math.Abs(valY).ToString("0.000", CultureInfo.GetCultureInfo("pl-PL"));


                    acText.TextStyleId = styleId;
                    acText.HorizontalMode = TextHorizontalMode.TextLeft;
                    acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                    if (ptStart.Y < ptEnd.Y)
                        acText.AlignmentPoint = new Point3d(ptStart.X - 2 * ScaleFactor, ptStart.Y + ScaleFactor * 5, ptStart.Z);
                    else
                        acText.AlignmentPoint = new Point3d(ptStart.X - 2 * ScaleFactor, ptStart.Y - ScaleFactor * 5, ptStart.Z);

                    acText.Height = 2 * ScaleFactor;
                    acText.WidthFactor = 0.65;
                    acText.Layer = WarstwaKat;
                    acText.ColorIndex = 2;

                    acText.TransformBy(transMat);

                    btr.AppendEntity(acText);
                    t.AddNewlyCreatedDBObject(acText, true);
                    group.Append(acText.ObjectId);






                }


                //Kreska--------------------------------
                using (Polyline acPoly = new Polyline())
                {
                    // Same leader vertices as in Kota_Kon; with no triangle, this polyline is the
                    // last member added to the group.
                    if (ptStart.Y < ptEnd.Y == true)
                    {
                        acPoly.AddVertexAt(0, new Point2d(ptStart.X, ptStart.Y + 7 * ScaleFactor), 0, 0, 0);
                        acPoly.AddVertexAt(1, new Point2d(ptStart.X, ptStart.Y), 0, 0, 0);
                        acPoly.AddVertexAt(2, new Point2d(ptStart.X - 2 * ScaleFactor, ptStart.Y + 3 * ScaleFactor), 0, 0, 0);


                        acPoly.AddVertexAt(3, new Point2d(ptStart.X - 2 * ScaleFactor + Xwidth, ptStart.Y + 3 * ScaleFactor), 0, 0, 0);


                        acPoly.Layer = WarstwaKat;

                        acPoly.ColorIndex = 1;
                        acPoly.TransformBy(transMat);

                        btr.AppendEntity(acPoly);
                        t.AddNewlyCreatedDBObject(acPoly, true);
                        group.Append(acPoly.ObjectId);
                    }
                    else
                    {
                        acPoly.AddVertexAt(0, new Point2d(ptStart.X, ptStart.Y - 7 * ScaleFactor), 0, 0, 0);
                        acPoly.AddVertexAt(1, new Point2d(ptStart.X, ptStart.Y), 0, 0, 0);
                        acPoly.AddVertexAt(2, new Point2d(ptStart.X - 2 * ScaleFactor, ptStart.Y - 3 * ScaleFactor), 0, 0, 0);


                        acPoly.AddVertexAt(3, new Point2d(ptStart.X - 2 * ScaleFactor + Xwidth, ptStart.Y - 3 * ScaleFactor), 0, 0, 0);


                        acPoly.Layer = WarstwaKat;

                        acPoly.ColorIndex = 1;
                        acPoly.TransformBy(transMat);

                        btr.AppendEntity(acPoly);
                        t.AddNewlyCreatedDBObject(acPoly, true);
                        group.Append(acPoly.ObjectId);
                    }
                
                }
                // Registering the group before the commit keeps it together with the label and
                // leader.
                t.AddNewlyCreatedDBObject(group, true);
                t.Commit();
            }


            Zw.ApplicationServices.Application.SetSystemVariable("Osmode", SystemVarSnap);




        }


        #endregion

        /// <summary>
        /// Draws a batt-insulation polyline from three picks: a start point, a point whose distance
        /// from the start sets the thickness, and a point that sets the direction and length. One
        /// repeating pattern of six bulged vertices is laid along that direction in half-thickness
        /// steps. Each vertex goes into a single polyline on layer PI_IZOLACJA, created the first
        /// time it is needed.
        /// </summary>
        [CommandMethod("WG_izolacja", CommandFlags.Modal)]
        public void Rysujizo()
        {
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;


            // The saved snap setting, put back on cancel and again after the last prompt.
            int zapisanyOsmode = Convert.ToInt16(Zw.ApplicationServices.Application.GetSystemVariable("OSMODE"));
            double ScaleFactor = Convert.ToDouble(Zw.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));

            bool model = Komendy.Czymodel();

            bool layoutPaper = Komendy.IsInLayoutPaper();



            PromptPointResult pPtRes;

            PromptPointOptions pPtOpts = new PromptPointOptions("");

            Zw.ApplicationServices.Application.SetSystemVariable("Osmode", 512);


            pPtOpts.Message = "\nWskaż początek izolacji: ";

            pPtRes = doc.Editor.GetPoint(pPtOpts);

            Point3d ptStart = pPtRes.Value;
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", zapisanyOsmode);
                return;

            }

            // The thickness prompt uses a different fixed snap mode from the start and extent
            // prompts, which use the mode set above.
            Zw.ApplicationServices.Application.SetSystemVariable("Osmode", 128);

            pPtOpts.Message = "\nWskaż punkt wyznaczający grubość: ";
            pPtOpts.UseBasePoint = true;
            pPtOpts.BasePoint = ptStart;

            pPtRes = doc.Editor.GetPoint(pPtOpts);

            Point3d ptEnd = pPtRes.Value;
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", zapisanyOsmode);
                return;

            }


            Vector3d distance = ptEnd - ptStart;

            // The thickness is the straight-line distance between the first two picks, in whatever
            // direction the second pick lies.
            double distVal = distance.Length;



            if (pPtRes.Status == PromptStatus.Cancel)
                return;






            Zw.ApplicationServices.Application.SetSystemVariable("Osmode", 512);




            pPtOpts.Message = "\nWskaż zasięg: ";
            pPtOpts.UseBasePoint = true;
            pPtOpts.BasePoint = ptStart;

            pPtRes = doc.Editor.GetPoint(pPtOpts);

            Point3d ptStart2 = pPtRes.Value;
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", zapisanyOsmode);
                return;

            }
            // The snap setting is put back as soon as the last point has been read, before any
            // geometry is built.
            Zw.ApplicationServices.Application.SetSystemVariable("Osmode", zapisanyOsmode);
            //Matrix do przenoszenia miedzy ucs a word

            Matrix3d curUCS = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d coordSys = curUCS.CoordinateSystem3d;
            Matrix3d transMat = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, coordSys.Origin, coordSys.Xaxis, coordSys.Yaxis, coordSys.Zaxis);
            // Only the start and extent points are mapped to world; the thickness is a length, so
            // it needs no mapping.
            ptStart = ptStart.TransformBy(transMat);
            ptStart2 = ptStart2.TransformBy(transMat);



            int i = 1;

            Point2d p1 = new Point2d(ptStart.X, ptStart.Y);
            Vector2d pVect = new Point2d(ptStart2.X, ptStart2.Y) - p1;
            // Read from left to right, this is the unit direction from start to extent multiplied
            // by the thickness; vLinePerp is that vector turned 90° counter-clockwise.
            Vector2d vLinePar = pVect * 1 / pVect.Length * distVal;
            Vector2d vLinePerp = vLinePar.RotateBy(Math.PI / 2);

            Point2d pbaza = p1;
            // For thickness 10 along +X: pbaza (0,0), p11 (2.5,2.5), p12 (0,7.5), p13 (2.5,10),
            // p14 (5,7.5), p15 (2.5,2.5), one wave that spans the thickness sideways.
            Point2d p11 = pbaza + 0.25 * vLinePar + 0.25 * vLinePerp;
            Point2d p12 = pbaza + 0.75 * vLinePerp;
            Point2d p13 = pbaza + 0.25 * vLinePar + 1 * vLinePerp;
            Point2d p14 = pbaza + 0.5 * vLinePar + 0.75 * vLinePerp;
            Point2d p15 = p11;




            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                BlockTable tbl = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord ms;
                // Model space is used unless the user is on a layout sheet outside the floating
                // viewports, the same rule as the other drawing commands.
                if (model == true || layoutPaper == false)
                    ms = trans.GetObject(tbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                else
                    ms = trans.GetObject(tbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;

                LayerTable acLyrTbl;
                acLyrTbl = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                // Made with color index 7 only when missing; an existing layer is left as it is.
                if (acLyrTbl.Has("PI_IZOLACJA") == false)
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();
                    acLyrTblRec.Name = "PI_IZOLACJA";
                    acLyrTblRec.IsPlottable = true;

                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 7);



                    acLyrTbl.UpgradeOpen();
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    trans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }



                using (Polyline pline = new Polyline())
                {
                    // The loop stops once p15 has passed the extent point, or after 200
                    // thicknesses; in the example, p15 starts 3.54 from p1 and moves 5 each turn.
                    while ((p15 - p1).Length < (distVal * 200) & (p15 - p1).Length < pVect.Length)
                    {
                        // i starts at 1 and grows by 6, so indices i-1 to i+4 always append after
                        // the previous pass; the bulge values bow the segments that leave pbaza,
                        // p12, p13 and p15 into arcs, with opposite signs giving opposite
                        // curvature.
                        pline.AddVertexAt(i - 1, pbaza, 0.4206, 0, 0);
                        pline.AddVertexAt(i, p11, 0, 0, 0);
                        pline.AddVertexAt(i + 1, p12, -0.4206, 0, 0);
                        pline.AddVertexAt(i + 2, p13, -0.4206, 0, 0);
                        pline.AddVertexAt(i + 3, p14, 0, 0, 0);
                        pline.AddVertexAt(i + 4, p15, 0.4206, 0, 0);





                        i = i + 6;
                        double faktor = 0.5; //zmiennaokreslajaca jak gęsta ma być izolacja
                        // Each pass shifts every pattern point by half a thickness, so
                        // neighbouring waves overlap.
                        pbaza = pbaza + faktor * vLinePar;
                        p11 = p11 + faktor * vLinePar;
                        p12 = p12 + faktor * vLinePar;
                        p13 = p13 + faktor * vLinePar;
                        p14 = p14 + faktor * vLinePar;
                        p15 = p15 + faktor * vLinePar;

                    }
                    //zakonczenie linii izolacji

                    pline.AddVertexAt(i - 1, pbaza, 0, 0, 0);


                    // The closing vertex added just above is the next pbaza with no bulge, so the
                    // line ends with a straight segment into the shifted base point.
                    pline.Layer = "PI_IZOLACJA";
                    ms.AppendEntity(pline);
                    trans.AddNewlyCreatedDBObject(pline, true);



                }

                // The snap setting was already put back after the prompts; this writes the same
                // saved value again before the commit.
                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", zapisanyOsmode);
                trans.Commit();





            }



        }




        #region ZIGZAG 
        /// <summary>
        /// Draws a straight line with repeating zigzag breaks from a start point to an end point,
        /// on layer PI_ZIGZAG. The break size follows DIMSCALE in model space and is unit scale on
        /// a layout sheet. Points are mapped from UCS to world, then stepped along the line in
        /// blocks of five units, four vertices per block, into one polyline.
        /// </summary>
        [CommandMethod("WG_zigzag", CommandFlags.Modal)]
        public void Zigzag()
        {
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            int tmod = Convert.ToInt16(Zw.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
            int zapisanyOsmode = Convert.ToInt16(Zw.ApplicationServices.Application.GetSystemVariable("OSMODE"));
            double ScaleFactor = Convert.ToDouble(Zw.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));

            bool model = Komendy.Czymodel();

            bool layoutPaper = Komendy.IsInLayoutPaper();
            // With no braces, only the assignment below depends on this test; the prompts and
            // drawing that follow run in every case.
            if (model == false & layoutPaper == true)

               
               ScaleFactor = 1;




                PromptPointResult pPtRes;

                PromptPointOptions pPtOpts = new PromptPointOptions("");

                // The start prompt and the end prompt each use their own fixed snap mode; the
                // saved setting is restored on cancel or after the end point.
                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", 512);


                pPtOpts.Message = "\nPodaj punkt startowy : ";

                pPtRes = doc.Editor.GetPoint(pPtOpts);

                Point3d ptStart = pPtRes.Value;
                if (pPtRes.Status == PromptStatus.Cancel)
                {
                    Zw.ApplicationServices.Application.SetSystemVariable("Osmode", zapisanyOsmode);
                    return;

                }

                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", 183);


                pPtOpts.Message = "\nPodaj punkt końcowy: ";
                pPtOpts.UseBasePoint = true;
                pPtOpts.BasePoint = ptStart;

                pPtRes = doc.Editor.GetPoint(pPtOpts);

                Point3d ptEnd = pPtRes.Value;
                if (pPtRes.Status == PromptStatus.Cancel)
                {
                    Zw.ApplicationServices.Application.SetSystemVariable("Osmode", zapisanyOsmode);
                    return;

                }
                //koniec pobierania punktów

                Zw.ApplicationServices.Application.SetSystemVariable("Osmode", zapisanyOsmode);
                //Matrix do przenoszenia miedzy ucs a word

                Matrix3d curUCS = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d coordSys = curUCS.CoordinateSystem3d;
                Matrix3d transMat = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, coordSys.Origin, coordSys.Xaxis, coordSys.Yaxis, coordSys.Zaxis);
                ptStart = ptStart.TransformBy(transMat);
                ptEnd = ptEnd.TransformBy(transMat);



                int i = 1;
                

                Point2d p1 = new Point2d(ptStart.X, ptStart.Y);
                Vector2d pVect = new Point2d(ptEnd.X, ptEnd.Y) - p1;
                // The unit direction times ScaleFactor, so each break is measured in DIMSCALE
                // units; vLinePerp is the same length, turned 90° counter-clockwise.
                Vector2d vLinePar = pVect * 1 / pVect.Length * ScaleFactor;
                Vector2d vLinePerp = vLinePar.RotateBy(Math.PI / 2);

                // For ScaleFactor 1 along +X from (0,0): p0 (0,0), p11 (3.5,0), p12 (4,1), p13
                // (4.5,-1), a flat run followed by one up-and-down spike.
                Point2d p0 = p1;
                Point2d p11 = p1 + 3.5 * vLinePar;
                Point2d p12 = p1 + 4 * vLinePar + 1 * vLinePerp;
                Point2d p13 = p1 + 4.5 * vLinePar - 1 * vLinePerp;


                //Tworzenie polaczenia miedzy punktami i przypisanie do blokow

                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    BlockTable tbl = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord ms;
                    // Model space unless the user is on a layout sheet outside the floating
                    // viewports.
                    if (model == true || layoutPaper == false)
                        ms = trans.GetObject(tbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    else
                        ms = trans.GetObject(tbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;

                    LayerTable acLyrTbl;
                    acLyrTbl = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                    // Created with color index 1 only when missing.
                    if (acLyrTbl.Has("PI_ZIGZAG") == false)
                    {
                        LayerTableRecord acLyrTblRec = new LayerTableRecord();
                        acLyrTblRec.Name = "PI_ZIGZAG";
                        acLyrTblRec.IsPlottable = true;

                        acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);



                        acLyrTbl.UpgradeOpen();
                        ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                        trans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                    }






                    using (Polyline pline = new Polyline())
                    {
                        // Stops once the spike tip has passed the end point, or after 500 break
                        // lengths; with end (20,0) in the example, passes put spikes ending at
                        // 4.5, 9.5, 14.5 and 19.5, and stop at 24.5.
                        while ((p13 - p1).Length < pVect.Length & (p13 - p1).Length < (vLinePar.Length * 500))
                        {
                            double faktor = 5; //zmiennaokreslajaca jak gęsta ma być izolacja

                            // i grows by 4 each pass, so the four new vertices always follow the
                            // previous ones; all bulges are 0, so every segment is straight.
                            pline.AddVertexAt(i - 1, p0, 0, 0, 0);
                            pline.AddVertexAt(i, p11, 0, 0, 0);
                            pline.AddVertexAt(i + 1, p12, 0 , 0, 0);
                            pline.AddVertexAt(i + 2, p13, 0, 0, 0);
                           



                            // Each pass shifts every point by five break lengths, so neighbouring
                            // blocks sit end to end with a flat run between them.
                            i = i + 4;
                            
                            p0 = p0 + faktor * vLinePar;
                            p11 = p11 + faktor * vLinePar;
                            p12 = p12 + faktor * vLinePar;
                            p13 = p13 + faktor * vLinePar;
                            

                        }
                        //zakonczenie linii izolacji
                        pline.AddVertexAt(i - 1, p0, 0, 0, 0);
                        // The tail runs 3.5 break lengths on from the last p0; in the example the
                        // line ends at (23.5,0), after the point (20,0) that was picked.
                        pline.AddVertexAt(i , p0+3.5*vLinePar, 0, 0, 0);

                        pline.Layer = "PI_ZIGZAG";
                        ms.AppendEntity(pline);
                        trans.AddNewlyCreatedDBObject(pline, true);

                    }
                    trans.Commit();
                }
            
        }

        #endregion

        /// <summary>
        /// Sets a picked paper-space viewport's custom scale to 1/DIMSCALE, so DIMSCALE 50 gives
        /// 0.02, that is 1:50. It runs only on a layout and accepts a single pick, and a pick that
        /// is not a viewport only gets a message.
        /// </summary>
        [CommandMethod("WG_skaluj_viewport",  CommandFlags.Modal)]
        public static void SkalujViewport()
        {
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            PromptSelectionOptions pso = new PromptSelectionOptions();
            // The implied-selection result is replaced by GetSelection below, so a selection made
            // before the command has no effect here.
            PromptSelectionResult psr = doc.Editor.SelectImplied();
            double ScaleFactor = Convert.ToDouble(Zw.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));



            bool model = Komendy.Czymodel();
            // In the model tab there are no paper-space viewports to pick, so the command stops
            // with a message.
            if (model == true)
            {
               
                doc.Editor.WriteMessage("\n...Ten moduł działa tylko w przestrzenii papieru");
                return;
            }
             


            pso.MessageForAdding = "\nWskaż rzutnie(viewport): ";
            // SingleOnly ends the selection after one pick, so the loop below sees at most one
            // object.
            pso.SingleOnly = true;

            psr = doc.Editor.GetSelection(pso);
            if (psr.Status == PromptStatus.Cancel)
                return;


            

            // Any status that is neither Cancel nor OK ends up in the "missed" message at the
            // bottom.
            if (psr.Status == PromptStatus.OK)
            {
                using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {

                    BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;


                    SelectionSet ss = psr.Value;

                    foreach (ObjectId ObjId in ss.GetObjectIds())
                    {
                        Entity en = trans.GetObject(ObjId, OpenMode.ForWrite) as Entity;
                        string type = en.ToString();

                        // The entity's ToString text is compared with the full Viewport type name;
                        // for any other entity only a message is written and nothing changes.
                        if (type == "ZwSoft.ZwCAD.DatabaseServices.Viewport")
                        {
                            Viewport vport = en as Viewport;
                            // A DIMSCALE of 100 gives 0.01; the viewport is already open for
                            // write, so the change is kept by the commit below.
                            vport.CustomScale = 1 / ScaleFactor;
                          
                            
                        }
                        else
                        {
                            doc.Editor.WriteMessage("\n...Wskazany obiekt to nie rzutnia(viewport)");
                           
                        }
                            
                    }

                    trans.Commit();
                }
            }
            else
            {
                doc.Editor.WriteMessage("\n...Nie trafiłeś w obiekt");
            }



        }


        /// <summary>
        /// Lets the user pick one object and writes the ToString text of the entity to the command
        /// line, which the other commands compare against full type names. The transaction is used
        /// only to read, and disposing it without Commit changes nothing.
        /// </summary>
        [CommandMethod("WG_jakitoobiekt", CommandFlags.Modal)]
        public static void Jaki_to_obiekt()
        {
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            


            PromptSelectionOptions pso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();


            pso.MessageForAdding = "\nWskaż obiekt do analizy: ";
            pso.SingleOnly = true;

            // The implied-selection result is replaced here, so only this pick counts.
            psr = doc.Editor.GetSelection(pso);
            if (psr.Status == PromptStatus.Cancel)
                return;



            if (psr.Status == PromptStatus.OK)
            {
                using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {

                    if (psr.Status == PromptStatus.OK)
                    {
                        SelectionSet ss = psr.Value;

                        foreach (ObjectId ObjId in ss.GetObjectIds())
                        {
                            Entity en = trans.GetObject(ObjId, OpenMode.ForRead) as Entity;
                           
                            // Shows the same string that SkalujViewport and PL3Dto2D test, so it
                            // can be used to check what those commands expect.
                            doc.Editor.WriteMessage("\n..." + en.ToString());
                        }




                    }

                }
            }




        }


        
        

        /// <summary>
        /// Makes a flat 2D polyline from a picked 3D polyline by keeping each vertex's X and Y and
        /// setting Z to 0. The new polyline keeps the vertex order and the closed flag and goes
        /// into model or paper space by the usual rule. The 3D original is left in place, and any
        /// other picked type is ignored without a message.
        /// </summary>
        [CommandMethod("WG_pl3Dto2D", CommandFlags.Modal)]
        public static void PL3Dto2D()
        {
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            PromptSelectionOptions pso = new PromptSelectionOptions();
            PromptSelectionResult psr = doc.Editor.SelectImplied();


            bool model = Komendy.Czymodel();

            bool layoutPaper = Komendy.IsInLayoutPaper();



            pso.MessageForAdding = "\nWskaż polylinie 3D: ";
            // SingleOnly limits the pick to one object, so the loop below runs at most once.
            pso.SingleOnly = true;

            psr = doc.Editor.GetSelection(pso);
            if (psr.Status == PromptStatus.Cancel)
                return;





            if (psr.Status == PromptStatus.OK)
            {
                using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {

                        SelectionSet ss = psr.Value;

                        foreach (ObjectId ObjId in ss.GetObjectIds())
                        {





                        // The block table and target space are looked up inside the loop; with a
                        // single pick this happens once.
                        BlockTable tbl = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                        BlockTableRecord ms;
                        if (model == true || layoutPaper == false)
                            ms = trans.GetObject(tbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        else
                            ms = trans.GetObject(tbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;





                        Entity en = trans.GetObject(ObjId, OpenMode.ForRead) as Entity;
                            string type = en.ToString();

                            // The type is matched by ToString text, as in SkalujViewport; only a
                            // Polyline3d is converted.
                            if (type == "ZwSoft.ZwCAD.DatabaseServices.Polyline3d")
                            {
                                ObjectIdCollection vertsId = new ObjectIdCollection();

                                Polyline3d oPoly3d = en as Polyline3d;



                                Point3dCollection pkt3d = new Point3dCollection();
                                // Going through a Polyline3d gives the ObjectId of each vertex, in
                                // order; each vertex is opened only to read its position.
                                foreach (ObjectId id in oPoly3d)
                                {
                                    PolylineVertex3d vert = trans.GetObject(id, OpenMode.ForRead) as PolylineVertex3d;

                                    vertsId.Add(id);
                                    // Z is dropped here: vertices (0,0,5) and (10,0,7) become
                                    // (0,0) and (10,0).
                                    pkt3d.Add(new Point3d(vert.Position.X, vert.Position.Y, 0));
                                }
                                // A 3D polyline with no vertices produces nothing, so AddVertexAt
                                // is never called on an empty point list.
                                if (vertsId.Count != 0)
                                {


                                    using (Polyline acPoly = new Polyline())
                                    {
                                        // vertsId and pkt3d grow together, so index k refers to
                                        // the same vertex in both.
                                        acPoly.AddVertexAt(0, new Point2d(pkt3d[0].X, pkt3d[0].Y), 0, 0, 0);

                                        for (int k = 1; k < vertsId.Count; k++)
                                        {
                                            acPoly.AddVertexAt(k, new Point2d(pkt3d[k].X, pkt3d[k].Y), 0, 0, 0);
                                        }

                                        // The closed flag is copied, so a closed 3D loop stays
                                        // closed when flattened.
                                        acPoly.Closed = oPoly3d.Closed;
                                        ms.AppendEntity(acPoly);
                                        trans.AddNewlyCreatedDBObject(acPoly, true);



                                    }
                                }
                            }
                        }

                    // The commit keeps each flattened polyline; the 3D source was opened only for
                    // read.
                    trans.Commit();
                    }
                }
  
        }



        /// <summary>
        /// Returns the database's TileMode, which is true while the model tab is active and false
        /// on a layout, whether or not a floating viewport is current.
        /// </summary>
        public static bool Czymodel()
        {


            if (Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TileMode == true)
                return true;
            else
                return false;


        }







        //**************************funkcja do sprawdzenia czy jesteśmy w przestrzeni papieru layoutu (poza rzutnią)
        public static bool IsInLayoutPaper()
        {
            // Returns true only when a layout is active and the current viewport is the sheet's
            // own paper-space viewport; it returns false in the model tab and inside a floating
            // viewport. The commands use it together with Czymodel to choose paper space and unit
            // scale.
            Document doc = Zw.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            // If we're in model space, then return false
            if (db.TileMode)
                return false;
            // Another check: see if there is a paperspace viewport
            if (db.PaperSpaceVportId == ObjectId.Null)
                return false;
            // Or if there is no current viewport at all
            if (ed.CurrentViewportObjectId == ObjectId.Null)
                return false;
            // Finally return true if the current viewport is the paperspace one
            if (ed.CurrentViewportObjectId == db.PaperSpaceVportId)
                return true;
            // Otherwise we're inside a floating viewport
            return false;






        }
    }
}
