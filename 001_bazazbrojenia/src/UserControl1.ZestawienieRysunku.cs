/*
 * Builds a reinforcing-steel schedule as lines and single-line texts in the active drawing, lets
 * the user drag it into place, and commits it only if the drag ends with OK. The one method reads
 * the shared fields kolumn, tablicakolumn, srednice, masy and elementy, which must be filled
 * before the call. The steel columns of the header come from tablicakolumn. Each name in elementy
 * is looked up in the SQLite file bazazbrojenia.wgd for its piece count, its rys value and its bar
 * rows. Geometry is laid out as X/Y offsets from a fixed base point, mapped into the current UCS,
 * appended to model or paper space and collected in one group, whose entities go to a DrawJigger7
 * for ed.Drag. All of it, including a new layer, text style and group, sits in one transaction, so
 * a drag that does not end with OK leaves the drawing unchanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Colors;
using ZwSoft.ZwCAD.PlottingServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data;
using Microsoft.Win32;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using Group = ZwSoft.ZwCAD.DatabaseServices.Group;

namespace baza_zbrojenia
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Nothing is returned; the result is either a committed group of entities or no change at
        /// all. kolumn sets the table width and how many header labels are read from tablicakolumn.
        /// srednice and masy are used as parallel lists: masy[n] is the unit mass printed for the
        /// diameter srednice[n]. Every name in elementy must have a row in bazaelementow.
        /// </summary>
        private void Zestaw_WszystkoRysunek()
        {
            // The try covers the lock, the transaction and the drag, so any exception thrown on
            // the way ends up in the single catch at the bottom.
            try
            {
                // Works on whichever document is active at the moment of the call; its database
                // and editor are used throughout.
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;

                // These two flags later decide the target space: paper space only when czymodel()
                // is false and IsInLayoutPaper() is true, model space in every other combination.
                bool czyModel = czymodel();
                bool czyarkusz = UserControl1.IsInLayoutPaper();
                int tile = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));
                double ds = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));


                // The current UCS is turned into a matrix that maps the world axes onto the UCS
                // origin and axes.
                Matrix3d curUCSMatrix = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d curUCS = curUCSMatrix.CoordinateSystem3d;
                // Every entity is built in plain X/Y offsets around basePt and then passed through
                // TransformBy(UCS), so the finished table lies in the UCS the user is working in.
                // For example, with a UCS rotated 90° about Z, the header lines, which are drawn
                // along +X, end up running along world +Y.
                Matrix3d UCS = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                                                       curUCS.Origin, curUCS.Xaxis, curUCS.Yaxis, curUCS.Zaxis);

                // Table width is 65 units for the fixed left-hand columns plus 15 units per steel
                // column. For example, kolumn = 3 gives 65 + 45 = 110, so full sits 110 units to
                // the right of basePt.
                int szerokoscAc = 65 + kolumn * 15;

                // This is the fixed construction origin: every coordinate below is an offset from
                // it or from the right edge full. The same point is passed to the DrawJigger7
                // constructor.
                Point3d basePt = new Point3d(-100000, -100000, 0);

                Point3d full = new Point3d(basePt.X + szerokoscAc, basePt.Y, basePt.Z);
                // The vector runs from basePt to full along +X, so vecXAxisAc.Angle is 0. Every
                // text therefore starts with rotation 0, and TransformBy(UCS) then supplies the
                // actual direction.
                Vector2d vecXAxisAc = new Point2d(full.X, basePt.Y) - new Point2d(basePt.X, basePt.Y);
                // The jig is created before the transaction. Entities are handed to it only after
                // the whole table has been drawn.
                DrawJigger7 drawJigger = new DrawJigger7(basePt);


                // Writing to a document's database from outside a command needs the document
                // locked. The lock covers the transaction and the drag, and it is released when
                // the using block ends, after commit or abort.
                DocumentLock docLock = doc.LockDocument();
                using (docLock)
                {
                    // One transaction holds every change made here. An Abort or an exception rolls
                    // back the layer, the text style and the group as well as the drawn entities.
                    using (Transaction Tx = db.TransactionManager.StartTransaction())
                    {
                        // Every entity below sets Layer by this name string, so the layer must
                        // exist before the first entity is created. An existing layer is reused as
                        // found, and its colour is not reset.
                        string layerName = "PI_ZESTAW_PRET";
                        ObjectId layerId1;
                        LayerTable lt1 = (LayerTable)Tx.GetObject(db.LayerTableId,
                            OpenMode.ForRead);
                        // The layer table is opened read-only and is upgraded to write only when a
                        // record actually has to be added.
                        if (!lt1.Has(layerName))
                        {
                            LayerTableRecord ltr = new LayerTableRecord();
                            ltr.Name = layerName;
                            ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 2);

                            lt1.UpgradeOpen();
                            ObjectId ltId = lt1.Add(ltr);
                            Tx.AddNewlyCreatedDBObject(ltr, true);
                            // The id is read back through the indexer in both branches, so
                            // layerId1 is set whether the layer was just added or already existed.
                            layerId1 = lt1[layerName];
                        }
                        else layerId1 = lt1[layerName];


                        TextStyleTable tst;
                        tst = Tx.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                        // Same create-if-missing pattern for the text style: simplex.shx with an X
                        // scale of 0.65. An existing style of this name is used unchanged,
                        // whatever its settings.
                        string textstyle5 = "PI_DIMENSIONTEXT";
                        ObjectId idtxt5;
                        if (!tst.Has(textstyle5))
                        {
                            tst.UpgradeOpen();
                            TextStyleTableRecord st5 = new TextStyleTableRecord();
                            st5.Name = textstyle5;
                            st5.FileName = "simplex.shx";
                            st5.XScale = 0.65;
                            tst.Add(st5);
                            Tx.AddNewlyCreatedDBObject(st5, true);
                            idtxt5 = tst[textstyle5];
                        }
                        else
                        {
                            // idtxt5 is assigned to every text below, so all of them share this
                            // style.
                            idtxt5 = tst[textstyle5];
                        }

                        // The group dictionary is opened for write, and the new group is stored
                        // under the key "*". Every entity drawn below is appended to grp, and the
                        // group's entity list later feeds the jig.
                        DBDictionary gd = (DBDictionary)Tx.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                        Group grp = new Group();
                        gd.SetAt("*", grp);
                        // The group has to be added to the transaction before entities are
                        // appended to it. Otherwise it would not be database-resident when Append
                        // is called.
                        Tx.AddNewlyCreatedDBObject(grp, true);

                        BlockTable blockTable;
                        blockTable = Tx.GetObject(db.BlockTableId,
                                                     OpenMode.ForRead) as BlockTable;

                        BlockTableRecord modelSpace;

                        // Because == binds tighter than &, this reads as (!czyModel) & (czyarkusz
                        // == true). & evaluates both bool operands. Despite its name, the variable
                        // modelSpace holds whichever block record this branch chooses.
                        if (!czyModel & czyarkusz == true)
                        {
                            modelSpace = Tx.GetObject(blockTable[BlockTableRecord.PaperSpace],
                                                                 OpenMode.ForWrite) as BlockTableRecord;
                            ds = 1;
                        }
                        else
                        {
                            modelSpace = Tx.GetObject(blockTable[BlockTableRecord.ModelSpace],
                                                         OpenMode.ForWrite) as BlockTableRecord;
                        }
                        // The header frame is built from lines at y 0, −12, −16 (from x 65 only),
                        // −20 and −24 below basePt, plus two outer verticals. The resulting bands
                        // are: 0 to −12 for the title, −12 to −20 for column names, and −20 to −24
                        // for the unit-mass row.
                        using (Line line = new Line(basePt, full))
                        {
                            line.Layer = layerName;
                            line.ColorIndex = 2;
                            // Each entity is transformed before AppendEntity, and this pattern
                            // repeats for every line and text below. The constructor coordinates
                            // are therefore always the pre-UCS offsets.
                            line.TransformBy(UCS);
                            modelSpace.AppendEntity(line);
                            Tx.AddNewlyCreatedDBObject(line, true);
                            // grp.Append needs the entity's ObjectId, which exists only after
                            // AppendEntity. For that reason the append to the group always comes
                            // last.
                            grp.Append(line.ObjectId);
                        }

                        using (Line line2 = new Line(new Point3d(basePt.X, basePt.Y - 12, basePt.Z), new Point3d(full.X, full.Y - 12, full.Z)))
                        {
                            line2.Layer = layerName;
                            line2.ColorIndex = 2;
                            line2.TransformBy(UCS);
                            modelSpace.AppendEntity(line2);
                            Tx.AddNewlyCreatedDBObject(line2, true);
                            grp.Append(line2.ObjectId);
                        }
                        // The title is centred at half the width and top-aligned 6 units down at
                        // height 4, so it sits in the 12-unit band between the first two lines.
                        // szerokoscAc / 2 is integer division: kolumn = 2 gives 95 / 2 = 47, not
                        // 47.5.
                        using (DBText acText1 = new DBText())
                        {
                            acText1.TextString = "ZESTAWIENIE STALI ZBROJENIOWEJ"; ;
                            // With a horizontal mode other than left, DBText positions itself from
                            // AlignmentPoint. That is why AlignmentPoint, not Position, carries
                            // the location of every text in this method.
                            acText1.HorizontalMode = TextHorizontalMode.TextMid;
                            acText1.VerticalMode = TextVerticalMode.TextTop;
                            acText1.AlignmentPoint = new Point3d(basePt.X + szerokoscAc / 2, basePt.Y - 6, basePt.Z);
                            acText1.TextStyleId = idtxt5;
                            acText1.Height = 4;
                            acText1.Layer = layerName;
                            acText1.ColorIndex = 3;
                            acText1.WidthFactor = 0.7;
                            // Rotation is 0 here, since the base-to-full vector lies on +X. The
                            // following TransformBy turns the text together with the lines.
                            acText1.Rotation = vecXAxisAc.Angle;
                            acText1.TransformBy(UCS);
                            modelSpace.AppendEntity(acText1);
                            Tx.AddNewlyCreatedDBObject(acText1, true);
                            grp.Append(acText1.ObjectId);
                        }

                        // This line splits only the steel-column area (x ≥ 65) at −16. That leaves
                        // a band from −12 to −16 for "Łącznie [m]" and a band from −16 to −20 for
                        // the per-column labels.
                        using (Line line3 = new Line(new Point3d(basePt.X + 65, basePt.Y - 16, basePt.Z), new Point3d(full.X, full.Y - 16, full.Z)))
                        {
                            line3.Layer = layerName;
                            line3.ColorIndex = 1;
                            line3.TransformBy(UCS);
                            modelSpace.AppendEntity(line3);
                            Tx.AddNewlyCreatedDBObject(line3, true);
                            grp.Append(line3.ObjectId);
                        }

                        // The line at −20 closes the two-line column names.
                        using (Line line4 = new Line(new Point3d(basePt.X, basePt.Y - 20, basePt.Z), new Point3d(full.X, full.Y - 20, full.Z)))
                        {
                            line4.Layer = layerName;
                            line4.ColorIndex = 1;
                            line4.TransformBy(UCS);
                            modelSpace.AppendEntity(line4);
                            Tx.AddNewlyCreatedDBObject(line4, true);
                            grp.Append(line4.ObjectId);
                        }

                        // The line at −24 closes the unit-mass row and is also the top edge of the
                        // first body row.
                        using (Line line5 = new Line(new Point3d(basePt.X, basePt.Y - 24, basePt.Z), new Point3d(full.X, full.Y - 24, full.Z)))
                        {
                            line5.Layer = layerName;
                            line5.ColorIndex = 2;
                            line5.TransformBy(UCS);
                            modelSpace.AppendEntity(line5);
                            Tx.AddNewlyCreatedDBObject(line5, true);
                            grp.Append(line5.ObjectId);
                        }

                        // These are the left and right borders of the header only, down to −24.
                        // The body borders are drawn at the end, once the final offset is known.
                        using (Line line6 = new Line(basePt, new Point3d(basePt.X, basePt.Y - 24, basePt.Z)))
                        {
                            line6.Layer = layerName;
                            line6.ColorIndex = 2;
                            line6.TransformBy(UCS);
                            modelSpace.AppendEntity(line6);
                            Tx.AddNewlyCreatedDBObject(line6, true);
                            grp.Append(line6.ObjectId);
                        }

                        using (Line line7 = new Line(full, new Point3d(full.X, full.Y - 24, full.Z)))
                        {
                            line7.Layer = layerName;
                            line7.ColorIndex = 2;
                            line7.TransformBy(UCS);
                            modelSpace.AppendEntity(line7);
                            Tx.AddNewlyCreatedDBObject(line7, true);
                            grp.Append(line7.ObjectId);
                        }

                        // The dividers at x 8, 16, 28 and 40 run only from −12 to −20. The column
                        // names get separate cells, while the −20 to −24 row stays a single cell
                        // across the left part.
                        using (Line line8 = new Line(new Point3d(basePt.X + 8, basePt.Y - 12, basePt.Z), new Point3d(basePt.X + 8, basePt.Y - 20, basePt.Z)))
                        {
                            line8.Layer = layerName;
                            line8.ColorIndex = 2;
                            line8.TransformBy(UCS);
                            modelSpace.AppendEntity(line8);
                            Tx.AddNewlyCreatedDBObject(line8, true);
                            grp.Append(line8.ObjectId);
                        }

                        using (DBText acText2 = new DBText())
                        {
                            // The two-line labels put their first line top-aligned at −14 and
                            // their second at −18. x 4 is the centre of the 0 to 8 cell.
                            acText2.TextString = "Nr"; ;
                            acText2.HorizontalMode = TextHorizontalMode.TextMid;
                            acText2.VerticalMode = TextVerticalMode.TextTop;
                            acText2.AlignmentPoint = new Point3d(basePt.X + 4, basePt.Y - 14, basePt.Z);
                            acText2.TextStyleId = idtxt5;
                            acText2.Height = 2;
                            acText2.Layer = layerName;
                            acText2.ColorIndex = 2;
                            acText2.WidthFactor = 0.7;
                            acText2.Rotation = vecXAxisAc.Angle;
                            acText2.TransformBy(UCS);
                            modelSpace.AppendEntity(acText2);
                            Tx.AddNewlyCreatedDBObject(acText2, true);
                            grp.Append(acText2.ObjectId);
                        }

                        using (DBText acText3 = new DBText())
                        {
                            acText3.TextString = "pręta"; ;
                            acText3.HorizontalMode = TextHorizontalMode.TextMid;
                            acText3.VerticalMode = TextVerticalMode.TextTop;
                            acText3.AlignmentPoint = new Point3d(basePt.X + 4, basePt.Y - 18, basePt.Z);
                            acText3.TextStyleId = idtxt5;
                            acText3.Height = 2;
                            acText3.Layer = layerName;
                            acText3.ColorIndex = 2;
                            acText3.WidthFactor = 0.7;
                            acText3.Rotation = vecXAxisAc.Angle;
                            acText3.TransformBy(UCS);
                            modelSpace.AppendEntity(acText3);
                            Tx.AddNewlyCreatedDBObject(acText3, true);
                            grp.Append(acText3.ObjectId);
                        }

                        using (Line line9 = new Line(new Point3d(basePt.X + 16, basePt.Y - 12, basePt.Z), new Point3d(basePt.X + 16, basePt.Y - 20, basePt.Z)))
                        {
                            line9.Layer = layerName;
                            line9.ColorIndex = 2;
                            line9.TransformBy(UCS);
                            modelSpace.AppendEntity(line9);
                            Tx.AddNewlyCreatedDBObject(line9, true);
                            grp.Append(line9.ObjectId);
                        }

                        using (DBText acText4 = new DBText())
                        {
                            // "%%c" is the CAD control code that renders as the diameter sign. Its
                            // cell runs from 8 to 16, centred at 12, with "[mm]" on the line
                            // below.
                            acText4.TextString = "%%c"; ;
                            acText4.HorizontalMode = TextHorizontalMode.TextMid;
                            acText4.VerticalMode = TextVerticalMode.TextTop;
                            acText4.AlignmentPoint = new Point3d(basePt.X + 12, basePt.Y - 14, basePt.Z);
                            acText4.TextStyleId = idtxt5;
                            acText4.Height = 2;
                            acText4.Layer = layerName;
                            acText4.ColorIndex = 2;
                            acText4.WidthFactor = 0.7;
                            acText4.Rotation = vecXAxisAc.Angle;
                            acText4.TransformBy(UCS);
                            modelSpace.AppendEntity(acText4);
                            Tx.AddNewlyCreatedDBObject(acText4, true);
                            grp.Append(acText4.ObjectId);
                        }
                        using (DBText acText5 = new DBText())
                        {
                            acText5.TextString = "[mm]"; ;
                            acText5.HorizontalMode = TextHorizontalMode.TextMid;
                            acText5.VerticalMode = TextVerticalMode.TextTop;
                            acText5.AlignmentPoint = new Point3d(basePt.X + 12, basePt.Y - 18, basePt.Z);
                            acText5.TextStyleId = idtxt5;
                            acText5.Height = 2;
                            acText5.Layer = layerName;
                            acText5.ColorIndex = 2;
                            acText5.WidthFactor = 0.7;
                            acText5.Rotation = vecXAxisAc.Angle;
                            acText5.TransformBy(UCS);
                            modelSpace.AppendEntity(acText5);
                            Tx.AddNewlyCreatedDBObject(acText5, true);
                            grp.Append(acText5.ObjectId);
                        }
                        using (Line line10 = new Line(new Point3d(basePt.X + 28, basePt.Y - 12, basePt.Z), new Point3d(basePt.X + 28, basePt.Y - 20, basePt.Z)))
                        {
                            line10.Layer = layerName;
                            line10.ColorIndex = 2;
                            line10.TransformBy(UCS);
                            modelSpace.AppendEntity(line10);
                            Tx.AddNewlyCreatedDBObject(line10, true);
                            grp.Append(line10.ObjectId);
                        }

                        using (DBText acText6 = new DBText())
                        {
                            // Labels for the 16 to 28 cell, centred at 22, with a second line at
                            // −18 in the same way as the other header cells.
                            acText6.TextString = "Gatunek"; ;
                            acText6.HorizontalMode = TextHorizontalMode.TextMid;
                            acText6.VerticalMode = TextVerticalMode.TextTop;
                            acText6.AlignmentPoint = new Point3d(basePt.X + 22, basePt.Y - 14, basePt.Z);
                            acText6.TextStyleId = idtxt5;
                            acText6.Height = 2;
                            acText6.Layer = layerName;
                            acText6.ColorIndex = 2;
                            acText6.WidthFactor = 0.7;
                            acText6.Rotation = vecXAxisAc.Angle;
                            acText6.TransformBy(UCS);
                            modelSpace.AppendEntity(acText6);
                            Tx.AddNewlyCreatedDBObject(acText6, true);
                            grp.Append(acText6.ObjectId);
                        }

                        using (DBText acText7 = new DBText())
                        {
                            acText7.TextString = "stali"; ;
                            acText7.HorizontalMode = TextHorizontalMode.TextMid;
                            acText7.VerticalMode = TextVerticalMode.TextTop;
                            acText7.AlignmentPoint = new Point3d(basePt.X + 22, basePt.Y - 18, basePt.Z);
                            acText7.TextStyleId = idtxt5;
                            acText7.Height = 2;
                            acText7.Layer = layerName;
                            acText7.ColorIndex = 2;
                            acText7.WidthFactor = 0.7;
                            acText7.Rotation = vecXAxisAc.Angle;
                            acText7.TransformBy(UCS);
                            modelSpace.AppendEntity(acText7);
                            Tx.AddNewlyCreatedDBObject(acText7, true);
                            grp.Append(acText7.ObjectId);
                        }

                        using (Line line11 = new Line(new Point3d(basePt.X + 40, basePt.Y - 12, basePt.Z), new Point3d(basePt.X + 40, basePt.Y - 20, basePt.Z)))
                        {
                            line11.Layer = layerName;
                            line11.ColorIndex = 2;
                            line11.TransformBy(UCS);
                            modelSpace.AppendEntity(line11);
                            Tx.AddNewlyCreatedDBObject(line11, true);
                            grp.Append(line11.ObjectId);
                        }

                        using (DBText acText8 = new DBText())
                        {
                            // Labels for the 28 to 40 cell, centred at 34.
                            acText8.TextString = "Liczba"; ;
                            acText8.HorizontalMode = TextHorizontalMode.TextMid;
                            acText8.VerticalMode = TextVerticalMode.TextTop;
                            acText8.AlignmentPoint = new Point3d(basePt.X + 34, basePt.Y - 14, basePt.Z);
                            acText8.TextStyleId = idtxt5;
                            acText8.Height = 2;
                            acText8.Layer = layerName;
                            acText8.ColorIndex = 2;
                            acText8.WidthFactor = 0.7;
                            acText8.Rotation = vecXAxisAc.Angle;
                            acText8.TransformBy(UCS);
                            modelSpace.AppendEntity(acText8);
                            Tx.AddNewlyCreatedDBObject(acText8, true);
                            grp.Append(acText8.ObjectId);
                        }

                        using (DBText acText9 = new DBText())
                        {
                            acText9.TextString = "prętów"; ;
                            acText9.HorizontalMode = TextHorizontalMode.TextMid;
                            acText9.VerticalMode = TextVerticalMode.TextTop;
                            acText9.AlignmentPoint = new Point3d(basePt.X + 34, basePt.Y - 18, basePt.Z);
                            acText9.TextStyleId = idtxt5;
                            acText9.Height = 2;
                            acText9.Layer = layerName;
                            acText9.ColorIndex = 2;
                            acText9.WidthFactor = 0.7;
                            acText9.Rotation = vecXAxisAc.Angle;
                            acText9.TransformBy(UCS);
                            modelSpace.AppendEntity(acText9);
                            Tx.AddNewlyCreatedDBObject(acText9, true);
                            grp.Append(acText9.ObjectId);
                        }

                        // The divider at x 65 runs the full height from −12 to −24. It separates
                        // the fixed left columns from the steel columns in both header rows.
                        using (Line line12 = new Line(new Point3d(basePt.X + 65, basePt.Y - 12, basePt.Z), new Point3d(basePt.X + 65, basePt.Y - 24, basePt.Z)))
                        {
                            line12.Layer = layerName;
                            line12.ColorIndex = 2;
                            line12.TransformBy(UCS);
                            modelSpace.AppendEntity(line12);
                            Tx.AddNewlyCreatedDBObject(line12, true);
                            grp.Append(line12.ObjectId);
                        }

                        using (DBText acText10 = new DBText())
                        {
                            // The length label is centred at x 53 in the 40 to 65 span, and the
                            // unit-mass label below it uses the same x in the undivided −20 to −24
                            // row.
                            acText10.TextString = "Długość"; ;
                            acText10.HorizontalMode = TextHorizontalMode.TextMid;
                            acText10.VerticalMode = TextVerticalMode.TextTop;
                            acText10.AlignmentPoint = new Point3d(basePt.X + 53, basePt.Y - 14, basePt.Z);
                            acText10.TextStyleId = idtxt5;
                            acText10.Height = 2;
                            acText10.Layer = layerName;
                            acText10.ColorIndex = 2;
                            acText10.WidthFactor = 0.7;
                            acText10.Rotation = vecXAxisAc.Angle;
                            acText10.TransformBy(UCS);
                            modelSpace.AppendEntity(acText10);
                            Tx.AddNewlyCreatedDBObject(acText10, true);
                            grp.Append(acText10.ObjectId);
                        }

                        using (DBText acText11 = new DBText())
                        {
                            acText11.TextString = "[cm]"; ;
                            acText11.HorizontalMode = TextHorizontalMode.TextMid;
                            acText11.VerticalMode = TextVerticalMode.TextTop;
                            acText11.AlignmentPoint = new Point3d(basePt.X + 53, basePt.Y - 18, basePt.Z);
                            acText11.TextStyleId = idtxt5;
                            acText11.Height = 2;
                            acText11.Layer = layerName;
                            acText11.ColorIndex = 2;
                            acText11.WidthFactor = 0.7;
                            acText11.Rotation = vecXAxisAc.Angle;
                            acText11.TransformBy(UCS);
                            modelSpace.AppendEntity(acText11);
                            Tx.AddNewlyCreatedDBObject(acText11, true);
                            grp.Append(acText11.ObjectId);
                        }
                        using (DBText acText12 = new DBText())
                        {
                            acText12.TextString = "Masa pręta [kg/mb]"; ;
                            acText12.HorizontalMode = TextHorizontalMode.TextMid;
                            acText12.VerticalMode = TextVerticalMode.TextTop;
                            acText12.AlignmentPoint = new Point3d(basePt.X + 53, basePt.Y - 22, basePt.Z);
                            acText12.TextStyleId = idtxt5;
                            acText12.Height = 2;
                            acText12.Layer = layerName;
                            acText12.ColorIndex = 2;
                            acText12.WidthFactor = 0.7;
                            acText12.Rotation = vecXAxisAc.Angle;
                            acText12.TransformBy(UCS);
                            modelSpace.AppendEntity(acText12);
                            Tx.AddNewlyCreatedDBObject(acText12, true);
                            grp.Append(acText12.ObjectId);
                        }

                        // One divider is drawn per inner boundary between steel columns, at 65 +
                        // 15·n for n = 1 to kolumn − 1, running from −16 to −24. kolumn = 3 gives
                        // dividers at x 80 and 95; a kolumn of 1 or less draws none. suma only
                        // counts iterations.
                        int tab1 = 15;
                        int suma = 0;
                        for (suma = 1; suma < kolumn; suma++)
                        {
                            using (Line line13 = new Line(new Point3d(basePt.X + 65 + tab1, basePt.Y - 16, basePt.Z), new Point3d(basePt.X + 65 + tab1, basePt.Y - 24, basePt.Z)))
                            {
                                line13.Layer = layerName;
                                line13.ColorIndex = 1;
                                line13.TransformBy(UCS);
                                modelSpace.AppendEntity(line13);
                                Tx.AddNewlyCreatedDBObject(line13, true);
                                grp.Append(line13.ObjectId);
                            }
                            tab1 = tab1 + 15;
                        }
                        // This label goes into the −12 to −16 band over the steel columns,
                        // top-aligned at −14, at x 72 near the first column.
                        using (DBText acText13 = new DBText())
                        {
                            acText13.TextString = "Łącznie [m]"; ;
                            acText13.HorizontalMode = TextHorizontalMode.TextMid;
                            acText13.VerticalMode = TextVerticalMode.TextTop;
                            acText13.AlignmentPoint = new Point3d(basePt.X + 72, basePt.Y - 14, basePt.Z);
                            acText13.TextStyleId = idtxt5;
                            acText13.Height = 2;
                            acText13.Layer = layerName;
                            acText13.ColorIndex = 2;
                            acText13.WidthFactor = 0.7;
                            acText13.Rotation = vecXAxisAc.Angle;
                            acText13.TransformBy(UCS);
                            modelSpace.AppendEntity(acText13);
                            Tx.AddNewlyCreatedDBObject(acText13, true);
                            grp.Append(acText13.ObjectId);
                        }


                        // Column labels are placed at 72.5 + 15·i, the middle of each 15-unit
                        // cell. The text is the [i,1] entry, a space, the diameter code and the
                        // [i,2] entry, so "A" and "12" give "A %%C12". Only the first kolumn rows
                        // of tablicakolumn are read.
                        int posx = 0;
                        for (int i = 0; i < kolumn; i++)
                        {
                            using (DBText acText = new DBText())
                            {
                                acText.TextString = tablicakolumn[i, 1] + " %%C" + tablicakolumn[i, 2];
                                acText.HorizontalMode = TextHorizontalMode.TextMid;
                                acText.VerticalMode = TextVerticalMode.TextTop;
                                acText.AlignmentPoint = new Point3d(basePt.X + 72.5 + posx, basePt.Y - 18.0, basePt.Z);
                                acText.TextStyleId = idtxt5;
                                acText.Height = 1.75;
                                acText.Layer = layerName;
                                acText.ColorIndex = 1;
                                acText.WidthFactor = 0.7;
                                acText.Rotation = vecXAxisAc.Angle;
                                acText.TransformBy(UCS);
                                modelSpace.AppendEntity(acText);
                                Tx.AddNewlyCreatedDBObject(acText, true);
                                grp.Append(acText.ObjectId);
                                posx = posx + 15;
                            }
                        }
                        posx = 0;
                        for (int i = 0; i < kolumn; i++)
                        {

                            using (DBText acText = new DBText())
                            {
                                // A linear search for the column's diameter in srednice: j stops
                                // at the first match. For example, srednice = {"8", "10", "12"}
                                // and srednica "10" give j = 1, so masy[1] is printed. When
                                // nothing matches, j reaches srednice.Count() and masy is indexed
                                // with that value.
                                string srednica = tablicakolumn[i, 2];
                                int j = 0;
                                for (int s = 0; s < srednice.Count(); s++)
                                {
                                    // != on strings compares by value and by exact text, so "10"
                                    // and "10.0" count as different diameters.
                                    if (srednica != srednice[s])
                                    {
                                        j++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                // The unit-mass text is printed exactly as stored in masy, with no
                                // reformatting.
                                acText.TextString = masy[j];
                                acText.HorizontalMode = TextHorizontalMode.TextMid;
                                acText.VerticalMode = TextVerticalMode.TextTop;
                                // Unit masses sit in the −20 to −24 row at the same x as the
                                // column labels above them.
                                acText.AlignmentPoint = new Point3d(basePt.X + 72.5 + posx, basePt.Y - 22.0, basePt.Z);
                                acText.TextStyleId = idtxt5;
                                acText.Height = 1.75;
                                acText.Layer = layerName;
                                acText.ColorIndex = 1;
                                acText.WidthFactor = 0.7;
                                acText.Rotation = vecXAxisAc.Angle;
                                acText.TransformBy(UCS);
                                modelSpace.AppendEntity(acText);
                                Tx.AddNewlyCreatedDBObject(acText, true);
                                grp.Append(acText.ObjectId);
                                posx = posx + 15;
                            }
                        }



                        // suma2 totals the steel mass of all elements. offset is the running
                        // downward shift of the body rows: each row is centred 26 + offset below
                        // basePt and is 4 units tall, so the first row starts right under the
                        // header line at −24.
                        double suma2 = 0;
                        int offset = 0;
                        // For each element the loop draws a heading row, then its bar rows or a
                        // note that it has none, then its total rows. Only elements that have bar
                        // rows add to suma2.
                        for (int i = 0; i < elementy.Count(); i++)
                        {
                            using (DBText acText = new DBText())
                            {
                                // The heading shows a 1-based number and the name, left-aligned at
                                // x 1. The second element, for example, starts with "2.  ".
                                acText.TextString = (i + 1).ToString() + ".  " + elementy[i];
                                acText.HorizontalMode = TextHorizontalMode.TextLeft;
                                acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                acText.AlignmentPoint = new Point3d(basePt.X + 1, basePt.Y - 26 - offset, basePt.Z);
                                acText.TextStyleId = idtxt5;
                                acText.Height = 2;
                                acText.Layer = layerName;
                                acText.ColorIndex = 2;
                                acText.WidthFactor = 0.7;
                                acText.Rotation = vecXAxisAc.Angle;
                                acText.TransformBy(UCS);
                                modelSpace.AppendEntity(acText);
                                Tx.AddNewlyCreatedDBObject(acText, true);
                                grp.Append(acText.ObjectId);
                            }

                            // The database path is resolved again for every element. The same
                            // connection object is then opened and closed around each query of
                            // this element.
                            string folderPath = sciezka_do_dokumentu();
                            string dbfile = folderPath + @"\bazazbrojenia.wgd";
                            var sqlConnection = new SQLiteConnection("Data Source = " + dbfile + "; Version = 3");
                            sqlConnection.Open();
                            var sqlCommand = sqlConnection.CreateCommand();
                            sqlCommand.CommandType = CommandType.Text;
                            // @element is bound as a parameter, so the name goes in as a value
                            // rather than as SQL text. From the result, ro[1] is read as the piece
                            // count and ro[2] is printed after "rys:".
                            sqlCommand.CommandText = "select * from bazaelementow where [Element] = @element";
                            sqlCommand.Parameters.AddWithValue("@element", elementy[i]);
                            sqlCommand.ExecuteNonQuery();
                            DataTable dt = new DataTable();
                            SQLiteDataAdapter adapter = new SQLiteDataAdapter(sqlCommand);
                            adapter.Fill(dt);
                            sqlConnection.Close();
                            // Rows[0] expects the element to be listed in bazaelementow. Without a
                            // match the indexer throws, the catch writes the exception, and the
                            // transaction is disposed without commit, which drops the whole table.
                            // Convert.ToInt16 also throws for counts outside −32768 to 32767.
                            DataRow ro = dt.Rows[0];
                            int ilosc = Convert.ToInt16(ro[1].ToString());

                            using (DBText acText = new DBText())
                            {
                                // The piece count goes at x 40 and the rys value at x 50 on the
                                // same heading row as the name.
                                acText.TextString = "szt: " + ilosc.ToString();
                                acText.HorizontalMode = TextHorizontalMode.TextLeft;
                                acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                acText.AlignmentPoint = new Point3d(basePt.X + 40, basePt.Y - 26 - offset, basePt.Z);
                                acText.TextStyleId = idtxt5;
                                acText.Height = 2;
                                acText.Layer = layerName;
                                acText.ColorIndex = 2;
                                acText.WidthFactor = 0.7;
                                acText.Rotation = vecXAxisAc.Angle;
                                acText.TransformBy(UCS);
                                modelSpace.AppendEntity(acText);
                                Tx.AddNewlyCreatedDBObject(acText, true);
                                grp.Append(acText.ObjectId);
                            }

                            using (DBText acText = new DBText())
                            {
                                acText.TextString = "rys: " + ro[2].ToString();
                                acText.HorizontalMode = TextHorizontalMode.TextLeft;
                                acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                acText.AlignmentPoint = new Point3d(basePt.X + 50, basePt.Y - 26 - offset, basePt.Z);
                                acText.TextStyleId = idtxt5;
                                acText.Height = 2;
                                acText.Layer = layerName;
                                acText.ColorIndex = 2;
                                acText.WidthFactor = 0.7;
                                acText.Rotation = vecXAxisAc.Angle;
                                acText.TransformBy(UCS);
                                modelSpace.AppendEntity(acText);
                                Tx.AddNewlyCreatedDBObject(acText, true);
                                grp.Append(acText.ObjectId);
                            }

                            // After the heading, the rows move down by one 4-unit step.
                            offset = offset + 4;

                            sqlConnection.Open();
                            sqlCommand = sqlConnection.CreateCommand();
                            sqlCommand.CommandType = CommandType.Text;
                            // This query fetches all bar rows of the element. Below, row[0] is
                            // printed first, row[1] is the count, row[2] and row[4] are compared
                            // with tablicakolumn[k,2] and [k,1], and row[3] is multiplied by 100
                            // for the cm column.
                            sqlCommand.CommandText = "select * from tabelapretow where [Element] = @element";
                            sqlCommand.Parameters.AddWithValue("@element", elementy[i]);
                            sqlCommand.ExecuteNonQuery();
                            DataTable dt2 = new DataTable();
                            adapter = new SQLiteDataAdapter(sqlCommand);
                            adapter.Fill(dt2);
                            sqlConnection.Close();
                            // With no bar rows, the element gets a bottom border and a note, then
                            // offset moves down by 4. In this branch nothing is added to suma2 and
                            // no total rows are drawn.
                            if (dt2.Rows.Count == 0)
                            {
                                // The line is drawn at −28 − offset, the lower edge of the current
                                // row. A row centred at −26 − offset spans −24 − offset to −28 −
                                // offset, and every body line in this method follows that rule.
                                using (Line line7 = new Line(new Point3d(basePt.X, basePt.Y - 28 - offset, basePt.Z), new Point3d(full.X, full.Y - 28 - offset, full.Z)))
                                {
                                    line7.Layer = layerName;
                                    line7.TransformBy(UCS);
                                    line7.ColorIndex = 1;
                                    modelSpace.AppendEntity(line7);
                                    Tx.AddNewlyCreatedDBObject(line7, true);
                                    grp.Append(line7.ObjectId);
                                }
                                using (DBText acText14 = new DBText())
                                {
                                    acText14.TextString = "Element nie posiada zdefiniowanego zbrojenia"; ;
                                    acText14.HorizontalMode = TextHorizontalMode.TextLeft;
                                    acText14.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    acText14.AlignmentPoint = new Point3d(basePt.X + 2, basePt.Y - 26 - offset, basePt.Z);
                                    acText14.TextStyleId = idtxt5;
                                    acText14.Height = 1.75;
                                    acText14.Layer = layerName;
                                    acText14.ColorIndex = 7;
                                    acText14.WidthFactor = 0.7;
                                    acText14.Rotation = vecXAxisAc.Angle;
                                    acText14.TransformBy(UCS);
                                    modelSpace.AppendEntity(acText14);
                                    Tx.AddNewlyCreatedDBObject(acText14, true);
                                    grp.Append(acText14.ObjectId);

                                    offset = offset + 4;
                                }
                            }
                            else
                            {
                                // suma11 collects the mass of one piece of the element across all
                                // steel columns. index holds the column of the last matched bar
                                // and starts at 0, so a bar with no matching column reuses the
                                // previous bar's column.
                                double suma11 = 0;
                                int index = 0;
                                for (int j = 0; j < dt2.Rows.Count; j++)
                                {
                                    DataRow row = dt2.Rows[j];
                                    double dlugosc_preta;
                                    using (DBText acText = new DBText())
                                    {
                                        // row[0] is right-aligned at x 5, inside the 0 to 8 number
                                        // cell.
                                        acText.TextString = row[0].ToString();
                                        acText.HorizontalMode = TextHorizontalMode.TextRight;
                                        acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        acText.AlignmentPoint = new Point3d(basePt.X + 5, basePt.Y - 26 - offset, basePt.Z);
                                        acText.TextStyleId = idtxt5;
                                        acText.Height = 1.75;
                                        acText.Layer = layerName;
                                        acText.ColorIndex = 1;
                                        acText.WidthFactor = 0.7;
                                        acText.Rotation = vecXAxisAc.Angle;
                                        acText.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText);
                                        Tx.AddNewlyCreatedDBObject(acText, true);
                                        grp.Append(acText.ObjectId);
                                    }
                                    using (DBText acText = new DBText())
                                    {
                                        // Any comma in the diameter is swapped for a dot, which is
                                        // the same form the matching code below compares with
                                        // tablicakolumn.
                                        acText.TextString = row[2].ToString().Replace(",", ".");
                                        acText.HorizontalMode = TextHorizontalMode.TextMid;
                                        acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        acText.AlignmentPoint = new Point3d(basePt.X + 12, basePt.Y - 26 - offset, basePt.Z);
                                        acText.TextStyleId = idtxt5;
                                        acText.Height = 1.75;
                                        acText.Layer = layerName;
                                        acText.ColorIndex = 1;
                                        acText.WidthFactor = 0.7;
                                        acText.Rotation = vecXAxisAc.Angle;
                                        acText.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText);
                                        Tx.AddNewlyCreatedDBObject(acText, true);
                                        grp.Append(acText.ObjectId);
                                    }
                                    using (DBText acText = new DBText())
                                    {
                                        // row[4] goes in the grade cell centred at 22, and row[1]
                                        // goes in the count cell centred at 34.
                                        acText.TextString = row[4].ToString();
                                        acText.HorizontalMode = TextHorizontalMode.TextMid;
                                        acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        acText.AlignmentPoint = new Point3d(basePt.X + 22, basePt.Y - 26 - offset, basePt.Z);
                                        acText.TextStyleId = idtxt5;
                                        acText.Height = 1.75;
                                        acText.Layer = layerName;
                                        acText.ColorIndex = 1;
                                        acText.WidthFactor = 0.7;
                                        acText.Rotation = vecXAxisAc.Angle;
                                        acText.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText);
                                        Tx.AddNewlyCreatedDBObject(acText, true);
                                        grp.Append(acText.ObjectId);
                                    }
                                    using (DBText acText = new DBText())
                                    {
                                        acText.TextString = row[1].ToString();
                                        acText.HorizontalMode = TextHorizontalMode.TextMid;
                                        acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        acText.AlignmentPoint = new Point3d(basePt.X + 34, basePt.Y - 26 - offset, basePt.Z);
                                        acText.TextStyleId = idtxt5;
                                        acText.Height = 1.75;
                                        acText.Layer = layerName;
                                        acText.ColorIndex = 1;
                                        acText.WidthFactor = 0.7;
                                        acText.Rotation = vecXAxisAc.Angle;
                                        acText.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText);
                                        Tx.AddNewlyCreatedDBObject(acText, true);
                                        grp.Append(acText.ObjectId);
                                    }
                                    using (DBText acText = new DBText())
                                    {
                                        // row[3] is parsed with the current culture, multiplied by
                                        // 100 and rounded to whole units, because the column is
                                        // headed [cm]. Math.Round rounds exact halves to even. For
                                        // example, 1.237 becomes 123.7 and is printed as "124".
                                        dlugosc_preta = Convert.ToDouble(row[3].ToString());
                                        acText.TextString = Math.Round(dlugosc_preta * 100, 0).ToString().Replace(",", ".");
                                        acText.HorizontalMode = TextHorizontalMode.TextRight;
                                        acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        acText.AlignmentPoint = new Point3d(basePt.X + 55, basePt.Y - 26 - offset, basePt.Z);
                                        acText.TextStyleId = idtxt5;
                                        acText.Height = 1.75;
                                        acText.Layer = layerName;
                                        acText.ColorIndex = 1;
                                        acText.WidthFactor = 0.7;
                                        acText.Rotation = vecXAxisAc.Angle;
                                        acText.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText);
                                        Tx.AddNewlyCreatedDBObject(acText, true);
                                        grp.Append(acText.ObjectId);
                                    }



                                    // This loop finds the steel column whose grade and diameter
                                    // equal the bar's; if several match, the last one wins. Length
                                    // / 3 is used as the row count, which fits an array with the
                                    // three entries 0, 1 and 2 per row. & evaluates both
                                    // comparisons.
                                    for (int k = 0; k < tablicakolumn.Length / 3; k++)
                                    {
                                        if (tablicakolumn[k, 1].ToString() == row[4].ToString() & tablicakolumn[k, 2].ToString() == row[2].ToString().Replace(",", "."))
                                        {
                                            index = Convert.ToInt16(tablicakolumn[k, 0].ToString());
                                        }
                                    }

                                    // The total length in metres is computed from the rounded cm
                                    // length as round(len·100)·count / 100. For example, 1.237 m
                                    // with count 6 gives 124·6 / 100 = 7.44.
                                    double dlugosc_laczna = Math.Round(dlugosc_preta * 100, 0) * Convert.ToInt16(row[1].ToString()) / 100;
                                    using (DBText acText = new DBText())
                                    {
                                        // The invariant "0.00" format always writes a dot.
                                        // string.Format with "{0:0.00}" receives a string here, so
                                        // the format item returns that string as is.
                                        string zmiennazaokraglenie = Math.Round(dlugosc_laczna, 2).ToString("0.00", CultureInfo.InvariantCulture).Replace(",", ".");
                                        acText.TextString = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", zmiennazaokraglenie);
                                        acText.HorizontalMode = TextHorizontalMode.TextRight;
                                        acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        // The total length is right-aligned at 74.5 + 15·index in
                                        // the matched column's cell; index 0 gives x 74.5.
                                        acText.AlignmentPoint = new Point3d(basePt.X + 74.5 + index * 15, basePt.Y - 26 - offset, basePt.Z); ;
                                        acText.TextStyleId = idtxt5;
                                        acText.Height = 1.75;
                                        acText.Layer = layerName;
                                        acText.ColorIndex = 1;
                                        acText.WidthFactor = 0.7;
                                        acText.Rotation = vecXAxisAc.Angle;
                                        acText.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText);
                                        Tx.AddNewlyCreatedDBObject(acText, true);
                                        grp.Append(acText.ObjectId);

                                        // Each bar takes one row, so offset moves down 4 after the
                                        // bar's last text.
                                        offset = offset + 4;
                                    }
                                }

                                // A second pass runs once per steel column. It sums the element's
                                // bars of that diameter and grade, prints the total length in the
                                // next row and the mass one row below that. offset is not advanced
                                // here, so all columns share those two rows.
                                for (int k = 0; k < tablicakolumn.Length / 3; k++)
                                {
                                    sqlConnection.Open();
                                    sqlCommand = sqlConnection.CreateCommand();
                                    sqlCommand.CommandType = CommandType.Text;
                                    // Rows are filtered by element, diameter and grade, using the
                                    // same dot-normalised strings as the matching above.
                                    sqlCommand.CommandText = "select * from tabelapretow where [Element] = @element and [Ø] = @srednica and [Stal] = @stal";
                                    sqlCommand.Parameters.AddWithValue("@element", elementy[i]);
                                    sqlCommand.Parameters.AddWithValue("@srednica", tablicakolumn[k, 2].ToString().Replace(",", "."));
                                    sqlCommand.Parameters.AddWithValue("@stal", tablicakolumn[k, 1].ToString().Replace(",", "."));
                                    sqlCommand.ExecuteNonQuery();
                                    DataTable dt3 = new DataTable();
                                    adapter = new SQLiteDataAdapter(sqlCommand);
                                    adapter.Fill(dt3);
                                    sqlConnection.Close();
                                    double masa3 = 0;
                                    int l = 0;
                                    // The same linear search as in the header: l is the position
                                    // of the column's diameter in srednice, and it picks the unit
                                    // mass from masy.
                                    for (int s = 0; s < srednice.Count(); s++)
                                    {
                                        if (tablicakolumn[k, 2] != srednice[s])
                                        {
                                            l++;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                    // The unit mass in masy is converted with the invariant culture
                                    // after commas are swapped for dots, so the conversion expects
                                    // a dot decimal separator.
                                    string zam = masy[l].Replace(",", ".");
                                    double masa = Convert.ToDouble(zam, CultureInfo.InvariantCulture);
                                    double dlugosc = 0;

                                    if (dt3.Rows.Count != 0)
                                    {
                                        // The sum uses the same rounded-cm step as the bar rows.
                                        // For example, bars of 4 × 2.50 m and 2 × 1.237 m give
                                        // 4·250/100 + 2·124/100 = 10 + 2.48 = 12.48 m.
                                        for (int m = 0; m < dt3.Rows.Count; m++)
                                        {
                                            DataRow row = dt3.Rows[m];
                                            double dlugosc_preta = Convert.ToDouble(row[3].ToString());
                                            dlugosc_preta = Math.Round(dlugosc_preta * 100, 0);
                                            dlugosc = dlugosc + Convert.ToInt16(row[1].ToString()) * dlugosc_preta / 100;
                                        }
                                    }

                                    using (DBText acText = new DBText())
                                    {
                                        // Columns with no bars of this element show a single space
                                        // instead of "0.00", so their cells stay blank.
                                        if (dlugosc == 0)
                                            acText.TextString = " ";
                                        else
                                        {
                                            string zmiennazaokraglenie = Math.Round(dlugosc, 2).ToString("0.00", CultureInfo.InvariantCulture).Replace(",", ".");
                                            acText.TextString = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", zmiennazaokraglenie);
                                        }
                                        acText.HorizontalMode = TextHorizontalMode.TextRight;
                                        acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        // This text is placed by tablicakolumn[k,0], not by k. The
                                        // header labels were placed by row position i, so a value
                                        // sits under its own label when [k,0] equals that row's
                                        // position.
                                        acText.AlignmentPoint = new Point3d(basePt.X + 74.5 + Convert.ToInt16(tablicakolumn[k, 0].ToString()) * 15, basePt.Y - 26 - offset, basePt.Z); ;
                                        acText.TextStyleId = idtxt5;
                                        acText.Height = 1.75;
                                        acText.Layer = layerName;
                                        acText.ColorIndex = 1;
                                        acText.WidthFactor = 0.7;
                                        acText.Rotation = vecXAxisAc.Angle;
                                        acText.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText);
                                        Tx.AddNewlyCreatedDBObject(acText, true);
                                        grp.Append(acText.ObjectId);
                                    }
                                    // The column's mass is unit mass × length. Continuing the
                                    // 12.48 m example with a unit mass of 0.888 gives 11.08224,
                                    // printed as 11.08. A column without bars adds 0 to suma11.
                                    masa3 = masa * dlugosc;
                                    suma11 = suma11 + masa3;
                                    using (DBText acText = new DBText())
                                    {
                                        if (dlugosc == 0)
                                            acText.TextString = " ";
                                        else
                                        {
                                            string zmiennazaokraglenie = Math.Round(masa3, 2).ToString("0.00", CultureInfo.InvariantCulture).Replace(",", ".");
                                            acText.TextString = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", zmiennazaokraglenie);
                                        }
                                        acText.HorizontalMode = TextHorizontalMode.TextRight;
                                        acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        // The mass is drawn 4 units lower, at −30 − offset: the
                                        // row that the "Masa prętów" label takes after the next
                                        // offset step.
                                        acText.AlignmentPoint = new Point3d(basePt.X + 74.5 + Convert.ToInt16(tablicakolumn[k, 0].ToString()) * 15, basePt.Y - 30 - offset, basePt.Z); ;
                                        acText.TextStyleId = idtxt5;
                                        acText.Height = 1.75;
                                        acText.Layer = layerName;
                                        acText.ColorIndex = 1;
                                        acText.WidthFactor = 0.7;
                                        acText.Rotation = vecXAxisAc.Angle;
                                        acText.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText);
                                        Tx.AddNewlyCreatedDBObject(acText, true);
                                        grp.Append(acText.ObjectId);
                                    }
                                }

                                // This closes the row holding the column lengths. From offset O
                                // after the bar rows: the lengths at −26 − O pair with "Suma
                                // długości", and the masses at −30 − O pair with "Masa prętów"
                                // once offset is O + 4.
                                using (Line line71 = new Line(new Point3d(basePt.X, basePt.Y - 28 - offset, basePt.Z), new Point3d(full.X, full.Y - 28 - offset, full.Z)))
                                {
                                    line71.Layer = layerName;
                                    line71.TransformBy(UCS);
                                    line71.ColorIndex = 1;
                                    modelSpace.AppendEntity(line71);
                                    Tx.AddNewlyCreatedDBObject(line71, true);
                                    grp.Append(line71.ObjectId);
                                }

                                using (DBText acText15 = new DBText())
                                {
                                    acText15.TextString = "Suma długości. [m]"; ;
                                    acText15.HorizontalMode = TextHorizontalMode.TextLeft;
                                    acText15.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    acText15.AlignmentPoint = new Point3d(basePt.X + 2, basePt.Y - 26 - offset, basePt.Z);
                                    acText15.TextStyleId = idtxt5;
                                    acText15.Height = 1.75;
                                    acText15.Layer = layerName;
                                    acText15.ColorIndex = 1;
                                    acText15.WidthFactor = 0.7;
                                    acText15.Rotation = vecXAxisAc.Angle;
                                    acText15.TransformBy(UCS);
                                    modelSpace.AppendEntity(acText15);
                                    Tx.AddNewlyCreatedDBObject(acText15, true);
                                    grp.Append(acText15.ObjectId);

                                    // Each total label advances offset by one row. The next line
                                    // and label therefore land one row lower.
                                    offset = offset + 4;
                                }

                                using (Line line72 = new Line(new Point3d(basePt.X, basePt.Y - 28 - offset, basePt.Z), new Point3d(full.X, full.Y - 28 - offset, full.Z)))
                                {
                                    line72.Layer = layerName;
                                    line72.TransformBy(UCS);
                                    line72.ColorIndex = 1;
                                    modelSpace.AppendEntity(line72);
                                    Tx.AddNewlyCreatedDBObject(line72, true);
                                    grp.Append(line72.ObjectId);
                                }

                                using (DBText acText16 = new DBText())
                                {
                                    acText16.TextString = "Masa prętów. [kg]"; ;
                                    acText16.HorizontalMode = TextHorizontalMode.TextLeft;
                                    acText16.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    acText16.AlignmentPoint = new Point3d(basePt.X + 2, basePt.Y - 26 - offset, basePt.Z);
                                    acText16.TextStyleId = idtxt5;
                                    acText16.Height = 1.75;
                                    acText16.Layer = layerName;
                                    acText16.ColorIndex = 1;
                                    acText16.WidthFactor = 0.7;
                                    acText16.Rotation = vecXAxisAc.Angle;
                                    acText16.TransformBy(UCS);
                                    modelSpace.AppendEntity(acText16);
                                    Tx.AddNewlyCreatedDBObject(acText16, true);
                                    grp.Append(acText16.ObjectId);

                                    offset = offset + 4;
                                }

                                using (DBText acText = new DBText())
                                {
                                    // The element's one-piece mass is right-aligned at 65 +
                                    // kolumn·15/2. That product and division are integer
                                    // arithmetic, so kolumn = 3 gives 45 / 2 = 22 and x 87. The
                                    // value is drawn before its label, but both use the same row.
                                    string zmiennazaokraglenie = Math.Round(suma11, 2).ToString("0.00", CultureInfo.InvariantCulture).Replace(",", ".");
                                    acText.TextString = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", zmiennazaokraglenie);
                                    acText.HorizontalMode = TextHorizontalMode.TextRight;
                                    acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    acText.AlignmentPoint = new Point3d(basePt.X + 65 + kolumn * 15 / 2, basePt.Y - 26 - offset, basePt.Z);
                                    acText.TextStyleId = idtxt5;
                                    acText.Height = 2;
                                    acText.Layer = layerName;
                                    acText.ColorIndex = 2;
                                    acText.WidthFactor = 0.7;
                                    acText.Rotation = vecXAxisAc.Angle;
                                    acText.TransformBy(UCS);
                                    modelSpace.AppendEntity(acText);
                                    Tx.AddNewlyCreatedDBObject(acText, true);
                                    grp.Append(acText.ObjectId);
                                }

                                // Border under the row holding the one-piece mass and its label.
                                using (Line line7 = new Line(new Point3d(basePt.X, basePt.Y - 28 - offset, basePt.Z), new Point3d(full.X, full.Y - 28 - offset, full.Z)))
                                {
                                    line7.Layer = layerName;
                                    line7.TransformBy(UCS);
                                    line7.ColorIndex = 1;
                                    modelSpace.AppendEntity(line7);
                                    Tx.AddNewlyCreatedDBObject(line7, true);
                                    grp.Append(line7.ObjectId);
                                }

                                using (DBText acText17 = new DBText())
                                {
                                    acText17.TextString = "Masa 1 sztuki. [kg]"; ;
                                    acText17.HorizontalMode = TextHorizontalMode.TextLeft;
                                    acText17.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    acText17.AlignmentPoint = new Point3d(basePt.X + 2, basePt.Y - 26 - offset, basePt.Z);
                                    acText17.TextStyleId = idtxt5;
                                    acText17.Height = 1.75;
                                    acText17.Layer = layerName;
                                    acText17.ColorIndex = 1;
                                    acText17.WidthFactor = 0.7;
                                    acText17.Rotation = vecXAxisAc.Angle;
                                    acText17.TransformBy(UCS);
                                    modelSpace.AppendEntity(acText17);
                                    Tx.AddNewlyCreatedDBObject(acText17, true);
                                    grp.Append(acText17.ObjectId);

                                    offset = offset + 4;
                                }

                                // Only counts above 1 multiply the mass; for 1, or for 0 or less,
                                // the one-piece mass goes to suma2 as is. For example, 11.08224 kg
                                // per piece with ilosc 3 becomes 33.24672, printed as 33.25, in an
                                // extra row labelled "Masa 3 sztuk. [kg]".
                                if (ilosc > 1)
                                {
                                    suma11 = suma11 * ilosc;
                                    using (DBText acText = new DBText())
                                    {
                                        string zmiennazaokraglenie = Math.Round(suma11, 2).ToString("0.00", CultureInfo.InvariantCulture).Replace(",", ".");
                                        acText.TextString = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", zmiennazaokraglenie);
                                        acText.HorizontalMode = TextHorizontalMode.TextRight;
                                        acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        acText.AlignmentPoint = new Point3d(basePt.X + 65 + kolumn * 15 / 2, basePt.Y - 26 - offset, basePt.Z);
                                        acText.TextStyleId = idtxt5;
                                        acText.Height = 2;
                                        acText.Layer = layerName;
                                        acText.ColorIndex = 2;
                                        acText.WidthFactor = 0.7;
                                        acText.Rotation = vecXAxisAc.Angle;
                                        acText.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText);
                                        Tx.AddNewlyCreatedDBObject(acText, true);
                                        grp.Append(acText.ObjectId);
                                    }

                                    using (Line line7 = new Line(new Point3d(basePt.X, basePt.Y - 28 - offset, basePt.Z), new Point3d(full.X, full.Y - 28 - offset, full.Z)))
                                    {
                                        line7.Layer = layerName;
                                        line7.TransformBy(UCS);
                                        line7.ColorIndex = 1;
                                        modelSpace.AppendEntity(line7);
                                        Tx.AddNewlyCreatedDBObject(line7, true);
                                        grp.Append(line7.ObjectId);
                                    }

                                    using (DBText acText17 = new DBText())
                                    {
                                        acText17.TextString = "Masa " + ilosc + " sztuk. [kg]"; ;
                                        acText17.HorizontalMode = TextHorizontalMode.TextLeft;
                                        acText17.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        acText17.AlignmentPoint = new Point3d(basePt.X + 2, basePt.Y - 26 - offset, basePt.Z);
                                        acText17.TextStyleId = idtxt5;
                                        acText17.Height = 1.75;
                                        acText17.Layer = layerName;
                                        acText17.ColorIndex = 1;
                                        acText17.WidthFactor = 0.7;
                                        acText17.Rotation = vecXAxisAc.Angle;
                                        acText17.TransformBy(UCS);
                                        modelSpace.AppendEntity(acText17);
                                        Tx.AddNewlyCreatedDBObject(acText17, true);
                                        grp.Append(acText17.ObjectId);

                                        offset = offset + 4;
                                    }
                                }

                                // suma11 now holds the element's total, multiplied when ilosc > 1,
                                // and is added to the grand total.
                                suma2 = suma2 + suma11;
                            }
                        }

                        // The grand-total band sits below the last element row. Its label and
                        // value are centred at −27 − offset with height 3, larger than the body
                        // text.
                        using (DBText acText18 = new DBText())
                        {
                            acText18.TextString = "Całkowita masa stali zbrojeniowej [kg]"; ;
                            acText18.HorizontalMode = TextHorizontalMode.TextLeft;
                            acText18.VerticalMode = TextVerticalMode.TextVerticalMid;
                            acText18.AlignmentPoint = new Point3d(basePt.X + 2, basePt.Y - 27 - offset, basePt.Z);
                            acText18.TextStyleId = idtxt5;
                            acText18.Height = 3;
                            acText18.Layer = layerName;
                            acText18.ColorIndex = 3;
                            acText18.WidthFactor = 0.7;
                            acText18.Rotation = vecXAxisAc.Angle;
                            acText18.TransformBy(UCS);
                            modelSpace.AppendEntity(acText18);
                            Tx.AddNewlyCreatedDBObject(acText18, true);
                            grp.Append(acText18.ObjectId);
                        }

                        using (DBText acText19 = new DBText())
                        {
                            // Same rounding and x position as the per-element totals, applied to
                            // the sum over all elements that have bar rows.
                            string zmiennazaokraglenie = Math.Round(suma2, 2).ToString("0.00", CultureInfo.InvariantCulture).Replace(",", ".");
                            acText19.TextString = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", zmiennazaokraglenie);
                            acText19.HorizontalMode = TextHorizontalMode.TextRight;
                            acText19.VerticalMode = TextVerticalMode.TextVerticalMid;
                            acText19.AlignmentPoint = new Point3d(basePt.X + 65 + kolumn * 15 / 2, basePt.Y - 27 - offset, basePt.Z);
                            acText19.TextStyleId = idtxt5;
                            acText19.Height = 3;
                            acText19.Layer = layerName;
                            acText19.ColorIndex = 3;
                            acText19.WidthFactor = 0.7;
                            acText19.Rotation = vecXAxisAc.Angle;
                            acText19.TransformBy(UCS);
                            modelSpace.AppendEntity(acText19);
                            Tx.AddNewlyCreatedDBObject(acText19, true);
                            grp.Append(acText19.ObjectId);
                        }



                        // The bottom edge is drawn at −31 − offset, closing the band that starts
                        // at the last row border, −24 − offset. These last three lines get no
                        // ColorIndex, unlike the body lines.
                        using (Line line20 = new Line(new Point3d(basePt.X, basePt.Y - 31 - offset, basePt.Z), new Point3d(full.X, full.Y - 31 - offset, full.Z)))
                        {
                            line20.Layer = layerName;
                            line20.TransformBy(UCS);
                            modelSpace.AppendEntity(line20);
                            Tx.AddNewlyCreatedDBObject(line20, true);
                            grp.Append(line20.ObjectId);
                        }

                        // The side borders run from the header bottom at −24 down to the final
                        // bottom edge. They come last because their length depends on the final
                        // offset.
                        using (Line line21 = new Line(new Point3d(basePt.X, basePt.Y - 24, basePt.Z), new Point3d(basePt.X, basePt.Y - 31 - offset, basePt.Z)))
                        {
                            line21.Layer = layerName;
                            line21.TransformBy(UCS);
                            modelSpace.AppendEntity(line21);
                            Tx.AddNewlyCreatedDBObject(line21, true);
                            grp.Append(line21.ObjectId);
                        }

                        using (Line line22 = new Line(new Point3d(full.X, full.Y - 24, full.Z), new Point3d(full.X, full.Y - 31 - offset, full.Z)))
                        {
                            line22.Layer = layerName;
                            line22.TransformBy(UCS);
                            modelSpace.AppendEntity(line22);
                            Tx.AddNewlyCreatedDBObject(line22, true);
                            grp.Append(line22.ObjectId);
                        }


                        // Every entity in the group is opened for write and handed to the jig, so
                        // the drag covers the whole table.
                        foreach (ObjectId id in grp.GetAllEntityIds())
                        {
                            Entity entity = (Entity)Tx.GetObject(id, OpenMode.ForWrite);
                            drawJigger.AddEntity(entity);
                        }



                        // The drag result decides the transaction's fate: OK commits.
                        PromptResult pr = ed.Drag(drawJigger);

                        // Any other status aborts the transaction. That removes the table together
                        // with any layer, text style and group created in this call.
                        if (pr.Status == PromptStatus.OK)
                        {
                            // The drag offset is applied to the entities before commit.
                            drawJigger.TransformEntities();
                            Tx.Commit();
                        }
                        else Tx.Abort();

                    }
                }
            }
            catch (System.Exception ex)
            {
                // The catch fetches the active document again, because the variables from the try
                // block are out of scope here. The full exception text, including the stack trace,
                // is written to the command line.
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                ed.WriteMessage(ex.ToString());
            }

        }
    }
}
