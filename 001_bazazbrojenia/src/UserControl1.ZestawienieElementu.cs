/*
 * Draws a steel reinforcement schedule table into the active ZwCAD drawing for each element name
 * in elementy, reading per-element data and bar rows from a SQLite file, then lets the user drag
 * the finished table into place. All geometry is first built as plain offsets from one fixed base
 * point, then mapped into the current UCS, and each entity is added to one group whose members are
 * handed to a DrawJigger7 jig. The header widens by 15 units per diameter/steel column, and the
 * body grows downward in 4-unit rows tracked by rowresult. Bar masses come from finding a diameter
 * in srednice and reading masy at the same position. The layer, text style, group and entities are
 * all created in one transaction that is committed only when the drag ends with OK.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;

namespace baza_zbrojenia
{
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Builds the schedule in one pass: header frame and labels, one narrow column per row of
        /// tablicakolumn, a block of rows for each element, a grand total, and the outer side and
        /// bottom borders, then drags the result. It reads instance state that must already be
        /// filled and consistent: kolumn, tablicakolumn (three cells per row, at least kolumn
        /// rows), srednice and masy (paired by index), and elementy. It returns nothing; the result
        /// is what is left in the drawing after the drag.
        /// </summary>
        private void Zestaw_WszystkoElement()
        {
            // One try covers the whole method, so a failed query, a bad number conversion or an
            // index outside srednice or masy ends in the catch at the bottom. The using blocks
            // still dispose the transaction and the document lock on the way out, and nothing
            // reaches Commit.
            try
            {
                // The active document is the target: its database receives the table, and its
                // editor supplies the UCS and runs the interactive drag at the end.
                Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;

                // These two flags decide, further down, whether the table goes into paper space or
                // model space. Only czymodel false together with IsInLayoutPaper true selects
                // paper space.
                bool czymodel = UserControl1.czymodel();
                bool papier = UserControl1.IsInLayoutPaper();
                // TILEMODE is read as a short and DIMSCALE as a double. skaladim is later set to 1
                // when paper space is chosen.
                short tilemode = System.Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
                double skaladim = System.Convert.ToDouble(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));

                // The current UCS origin and axes are taken from the editor's UCS matrix, and the
                // alignment matrix below is built from them.
                ZwSoft.ZwCAD.Geometry.Matrix3d current_ucs = ed.CurrentUserCoordinateSystem;
                ZwSoft.ZwCAD.Geometry.CoordinateSystem3d ucs_coordinates = current_ucs.CoordinateSystem3d;

                // Maps world coordinates onto the current UCS, so a point built at (x, y, 0) ends
                // up at UCS origin + x·Xaxis + y·Yaxis. Each entity below is created with plain
                // WCS offsets from spkordobl and then passed through TransformBy(matrix), so the
                // finished table lies in the UCS plane and is rotated with it.
                ZwSoft.ZwCAD.Geometry.Matrix3d matrix = ZwSoft.ZwCAD.Geometry.Matrix3d.AlignCoordinateSystem(
                    ZwSoft.ZwCAD.Geometry.Point3d.Origin, //from origin in WCS
                    ZwSoft.ZwCAD.Geometry.Vector3d.XAxis, //from X axis in WCS
                    ZwSoft.ZwCAD.Geometry.Vector3d.YAxis,//from Y axis in WCS
                    ZwSoft.ZwCAD.Geometry.Vector3d.ZAxis,//from Z axis in WCS
                    ucs_coordinates.Origin, //to current UCS origin
                    ucs_coordinates.Xaxis,//to current UCS X axis
                    ucs_coordinates.Yaxis,//to current UCS y axis
                    ucs_coordinates.Zaxis);//to current UCS z axis

                //obliczenie odpowiednich danych do rysowania                    
                int dlugoscwstawki = 65 + kolumn * 15;
                // Base point of the whole table. Each coordinate below is an offset from it, with
                // X growing to the right and rows stepping downward as negative Y offsets. The
                // width dlugoscwstawki is 65 for the fixed columns plus 15 for each diameter
                // column. For example, kolumn = 3 gives 65 + 45 = 110.
                ZwSoft.ZwCAD.Geometry.Point3d spkordobl = new ZwSoft.ZwCAD.Geometry.Point3d(-100000, -100000, 0);
                // Top-right corner of the table, one table width to the right of the base point at
                // the same Y. The right border lines and the full-width horizontal lines all end
                // at this X.
                ZwSoft.ZwCAD.Geometry.Point3d koordtablicazestawieniaprawo = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + dlugoscwstawki, spkordobl.Y, spkordobl.Z);
                // A horizontal vector from the top-left to the top-right corner. It points along
                // +X, so Vector.Angle is 0 and each text Rotation set from it is 0 before
                // TransformBy adds the UCS rotation.
                ZwSoft.ZwCAD.Geometry.Vector2d Vector = new ZwSoft.ZwCAD.Geometry.Point2d(koordtablicazestawieniaprawo.X, spkordobl.Y) - new ZwSoft.ZwCAD.Geometry.Point2d(spkordobl.X, spkordobl.Y);
                // The jig is built with the base point before the transaction starts. Entities are
                // added to it only after the whole table exists, so it receives the complete table
                // at once.
                DrawJigger7 detaljigger = new DrawJigger7(spkordobl);

                // Changes made from a control rather than from a command need the document locked.
                // The using block keeps the lock until the transaction has been committed or
                // aborted.
                ZwSoft.ZwCAD.ApplicationServices.DocumentLock doclock = doc.LockDocument();
                using (doclock)
                {
                    // A single transaction holds the new layer, the text style, the group and each
                    // drawn entity. If the drag is cancelled it is aborted, and all of them are
                    // dropped together, including a layer or style created just now.
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        //Sprawdzenie czy warstwa PI_ZESTAW_PRET wystepuje i dodanie jej jeżeli nie istnieje
                        String zestawstring = "PI_ZESTAW_PRET";
                        // The layer id is filled in both branches, but the entities below refer to
                        // the layer by name through Layer = zestawstring, so the layer must exist
                        // before the first entity is appended.
                        ObjectId zestawstring_ID;
                        // The layer table is opened for read first and only upgraded when a new
                        // layer has to be added.
                        LayerTable Wartstwa_table = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                        // A missing layer is created with color index 2. An existing layer is used
                        // as it is, with whatever settings it already has.
                        if (!Wartstwa_table.Has(zestawstring))
                        {
                            LayerTableRecord Wartstwa_table_rekord = new LayerTableRecord();
                            Wartstwa_table_rekord.Name = zestawstring;
                            Wartstwa_table_rekord.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 2);
                            // The table was opened ForRead, and Add needs it open for write, so it
                            // is upgraded just before the new record is added.
                            Wartstwa_table.UpgradeOpen();
                            ObjectId warstwaId = Wartstwa_table.Add(Wartstwa_table_rekord);
                            // Registering the new record with the transaction ties it to the same
                            // Commit or Abort as the rest of the table.
                            tr.AddNewlyCreatedDBObject(Wartstwa_table_rekord, true);
                            // The id is read back from the table by name after the add, the same
                            // way as in the branch where the layer already exists.
                            zestawstring_ID = Wartstwa_table[zestawstring];
                        }
                        else
                        {
                            zestawstring_ID = Wartstwa_table[zestawstring];
                        }

                        //Sprawdzenie czy styl tekstu PI_DIMENSIONTEXT wystepuje i dodanie jej jeżeli nie istnieje
                        TextStyleTable acTextStyleTbl = (TextStyleTable)tr.GetObject(db.TextStyleTableId, OpenMode.ForRead);
                        // Text style shared by each text in the table. It is created only when no
                        // style with this name exists, so an existing style keeps its own font and
                        // scale.
                        String nazwaStyluTekstu = "PI_DIMENSIONTEXT";
                        ObjectId nazwaStyluTekstu_ID;
                        // A new style gets the simplex.shx font and an X scale of 0.65. Each
                        // DBText below also sets its own WidthFactor of 0.7.
                        if (!acTextStyleTbl.Has(nazwaStyluTekstu))
                        {
                            // The style table is upgraded to write before the new record is added,
                            // for the same reason as the layer table.
                            acTextStyleTbl.UpgradeOpen();
                            TextStyleTableRecord Tekst_styletableRecord = new TextStyleTableRecord();
                            Tekst_styletableRecord.Name = nazwaStyluTekstu;
                            Tekst_styletableRecord.FileName = "simplex.shx";
                            Tekst_styletableRecord.XScale = 0.65;
                            acTextStyleTbl.Add(Tekst_styletableRecord);
                            tr.AddNewlyCreatedDBObject(Tekst_styletableRecord, true);
                            // The style id is taken from the table by name after the add. Each
                            // text below is assigned this id through TextStyleId.
                            nazwaStyluTekstu_ID = acTextStyleTbl[nazwaStyluTekstu];
                        }
                        else
                        {
                            // An existing style is reused as found, so its font and scale, not the
                            // ones above, decide how the table text looks.
                            nazwaStyluTekstu_ID = acTextStyleTbl[nazwaStyluTekstu];
                        }

                        //otwarcie bloków lub przestrzeni rysunkowej i papierowej
                        DBDictionary AcadGroupDict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                        // The group gathers each entity drawn below, so the jig can later collect
                        // all of them through GetAllEntityIds without a separate list.
                        Group grupaZestawienia = new Group();
                        // The "*" key asks for an anonymous group name, so each run adds its own
                        // group instead of replacing one with a fixed name.
                        AcadGroupDict.SetAt("*", grupaZestawienia);
                        // The group is registered with the transaction so that, like the entities,
                        // it disappears if the drag is cancelled.
                        tr.AddNewlyCreatedDBObject(grupaZestawienia, true);
                        BlockTable bt;
                        // The block table is only read, to look up the space that receives the
                        // entities.
                        bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                        BlockTableRecord modelSpace;

                        // Paper space is chosen only when czymodel returns false and the drawing
                        // is in a paper layout. Every other combination writes into model space.
                        if (czymodel == false && papier == true)
                        {
                            // In paper space skaladim is reset to 1. The table's own sizes are
                            // fixed numbers in both branches.
                            modelSpace = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
                            skaladim = 1;
                        }
                        else
                        {
                            // Model space is opened for write because each entity is appended to
                            // it.
                            modelSpace = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        }



                        //Rysownie linii - górna
                        using (Line LineRysicon = new Line(spkordobl, koordtablicazestawieniaprawo))
                        {
                            // Each entity follows the same sequence: set layer and color,
                            // transform into the UCS, append to the chosen space, register with
                            // the transaction, and add to the group. The group append must come
                            // after AppendEntity, because that call gives the entity the ObjectId
                            // the group stores.
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            // TransformBy moves the points already given, so the geometry has to
                            // be complete before this call. Points set afterwards would stay in
                            // world coordinates.
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //Rysownie linii - dolna
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, spkordobl.Y - 12, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, koordtablicazestawieniaprawo.Y - 12, koordtablicazestawieniaprawo.Z)))
                        {
                            // The second full-width line sits 12 units down, closing the title
                            // band between Y 0 and -12.
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //rysowanie tekstu - ZESTAWIENIE STALI ZBROJENIOWEJ
                        using (DBText TextRys = new DBText())
                        {
                            // The title uses height 4 and color index 3, larger than the height 2
                            // labels below it.
                            TextRys.TextString = "ZESTAWIENIE STALI ZBROJENIOWEJ";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            // With TextMid and TextTop the alignment point is the top middle of
                            // the text. It is centred on the width using integer division, so
                            // kolumn = 2 gives a width of 95 and an X offset of 47. With a top at
                            // -6 and a height of 4, the title sits inside the 0 to -12 band.
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + dlugoscwstawki / 2, spkordobl.Y - 6, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 4;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 3;
                            TextRys.WidthFactor = 0.7;

                            // Rotation is 0 here, because Vector is horizontal. TransformBy then
                            // turns the text with the UCS.
                            TextRys.Rotation = Vector.Angle;

                            // Alignment point and rotation are both set before the transform, so
                            // both are carried into the UCS together.
                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //Rysownie linii - przedział dolny
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65, spkordobl.Y - 16, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, koordtablicazestawieniaprawo.Y - 16, koordtablicazestawieniaprawo.Z)))
                        {
                            // This red line at -16 starts at X 65 and splits the diameter area.
                            // The strip from -12 to -16 holds "Łącznie [m]", and the column
                            // headings sit below it.
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 1;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //Rysownie linii - przedział górny
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, spkordobl.Y - 20, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, koordtablicazestawieniaprawo.Y - 20, koordtablicazestawieniaprawo.Z)))
                        {
                            // Full-width line at -20 that closes the two-line column headings,
                            // which span -12 to -20.
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 1;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //Rysownie linii - przedział druga linia górny
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, spkordobl.Y - 24, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, koordtablicazestawieniaprawo.Y - 24, koordtablicazestawieniaprawo.Z)))
                        {
                            // Full-width line at -24 that closes the mass-per-metre row and ends
                            // the header. Body rows start just below it at -26.
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //Rysownie linii boczne,lewa
                        using (Line LineRysicon = new Line(spkordobl, new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, spkordobl.Y - 24, spkordobl.Z)))
                        {
                            // The header's side borders reach only down to -24. The body's sides
                            // are drawn at the end, once the total height is known.
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //Rysownie linii boczne,prawa
                        using (Line LineRysicon = new Line(koordtablicazestawieniaprawo, new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, koordtablicazestawieniaprawo.Y - 24, koordtablicazestawieniaprawo.Z)))
                        {
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //Rysownie linii 1 kolumna
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 8, spkordobl.Y - 12, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 8, spkordobl.Y - 20, spkordobl.Z)))
                        {
                            // Vertical dividers at X 8, 16, 28 and 40 span only the heading rows
                            // from -12 to -20. The divider at 65 runs on to -24, because the
                            // mass-per-metre label fills the row from 0 to 65.
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //rysowanie tekstu - Nr
                        using (DBText TextRys = new DBText())
                        {
                            // Two-line headings are top-aligned at Y -14 and -18 and centred
                            // between their dividers. For example, "Nr" at X 4 is the middle of 0
                            // to 8.
                            TextRys.TextString = "Nr";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 4, spkordobl.Y - 14, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //rysowanie tekstu - pręta
                        using (DBText TextRys = new DBText())
                        {
                            TextRys.TextString = "pręta";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 4, spkordobl.Y - 18, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //Rysownie linii drugiej kolumnie kolumna d - Ø
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 16, spkordobl.Y - 12, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 16, spkordobl.Y - 20, spkordobl.Z)))
                        {
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //rysowanie tekstu - %%c
                        using (DBText TextRys = new DBText())
                        {
                            // %%c is the CAD text control code that is shown as a diameter sign.
                            // The line below it gives the unit.
                            TextRys.TextString = "%%c";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 12, spkordobl.Y - 14, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //rysowanie tekstu - [mm]
                        using (DBText TextRys = new DBText())
                        {
                            TextRys.TextString = "[mm]";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 12, spkordobl.Y - 18, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }

                        //Rysownie linii trzeciej kolumnie kolumna Gatunek stali
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 28, spkordobl.Y - 12, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 28, spkordobl.Y - 20, spkordobl.Z)))
                        {
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //rysowanie tekstu - Gatunek
                        using (DBText TextRys = new DBText())
                        {
                            TextRys.TextString = "Gatunek";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            // X 22 is the middle of the 16 to 28 cell, between the second and
                            // third dividers.
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 22, spkordobl.Y - 14, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //rysowanie tekstu - stali
                        using (DBText TextRys = new DBText())
                        {
                            TextRys.TextString = "stali";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 22, spkordobl.Y - 18, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //Rysownie linii czwartej kolumnie kolumna liczba sztuk
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 40, spkordobl.Y - 12, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 40, spkordobl.Y - 20, spkordobl.Z)))
                        {
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //rysowanie tekstu - Liczba
                        using (DBText TextRys = new DBText())
                        {
                            TextRys.TextString = "Liczba";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            // X 34 is the middle of the 28 to 40 cell.
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 34, spkordobl.Y - 14, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //rysowanie tekstu - prętów
                        using (DBText TextRys = new DBText())
                        {
                            TextRys.TextString = "prętów";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 34, spkordobl.Y - 18, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //Rysownie linii piątej kolumnie kolumna Długość
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65, spkordobl.Y - 12, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65, spkordobl.Y - 24, spkordobl.Z)))
                        {
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.ColorIndex = 2;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }
                        //rysowanie tekstu - Długość
                        using (DBText TextRys = new DBText())
                        {
                            TextRys.TextString = "Długość";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            // X 53 is close to the middle (52.5) of the 40 to 65 cell, which is
                            // wider than the others.
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 53, spkordobl.Y - 14, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //rysowanie tekstu - [cm]
                        using (DBText TextRys = new DBText())
                        {
                            TextRys.TextString = "[cm]";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 53, spkordobl.Y - 18, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }
                        //rysowanie tekstu - Masa pręta [kg/mb]
                        using (DBText TextRys = new DBText())
                        {
                            // This label sits in the -20 to -24 row. The masses read from masy are
                            // printed on the same row in the diameter columns to its right.
                            TextRys.TextString = "Masa pręta [kg/mb]";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 53, spkordobl.Y - 22, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }

                        //rysowanie słupków kolumn masy wg średnic - pętla
                        int w2 = 15;
                        // Draws the kolumn - 1 inner dividers between diameter columns, from -16
                        // to -24. For example, kolumn = 3 gives X 80 and 95. The left edge at 65
                        // and the right border come from other lines. A kolumn of 1 or less draws
                        // none here.
                        for (int w1 = 1; w1 < kolumn; w1++)
                        {
                            using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + w2, spkordobl.Y - 16, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + w2, spkordobl.Y - 24, spkordobl.Z)))
                            {
                                LineRysicon.Layer = zestawstring;
                                LineRysicon.ColorIndex = 1;
                                LineRysicon.TransformBy(matrix);
                                modelSpace.AppendEntity(LineRysicon);
                                tr.AddNewlyCreatedDBObject(LineRysicon, true);
                                grupaZestawienia.Append(LineRysicon.ObjectId);
                            }
                            w2 += 15;
                        }

                        //rysowanie tekstu - Łącznie
                        using (DBText TextRys = new DBText())
                        {
                            // "Łącznie [m]" is placed at X 72 in the -12 to -16 strip above the
                            // red line, as a heading over the diameter columns.
                            TextRys.TextString = "Łącznie [m]";
                            TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                            TextRys.VerticalMode = TextVerticalMode.TextTop;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 72, spkordobl.Y - 14, spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 2;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 2;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }

                        //wpisanie w kolumnach średnic - pętla
                        int w4 = 0;
                        // Writes one heading per diameter column, taken from cells 1 and 2 of each
                        // tablicakolumn row. Each is centred at 65 + 7.5 + 15·w3, so w3 = 0 gives
                        // 72.5 and w3 = 1 gives 87.5.
                        for (int w3 = 0; w3 < kolumn; w3++)
                        {
                            using (DBText TextRys = new DBText())
                            {
                                // The heading joins cell 1 and cell 2 of the row with the %%C
                                // diameter code between them. Headings follow the row order of
                                // tablicakolumn, while values further down use the number in cell
                                // 0. The two line up only when tablicakolumn[i, 0] equals i.
                                TextRys.TextString = tablicakolumn[w3, 1].ToString() + " %%C" + tablicakolumn[w3, 2].ToString();
                                TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                                TextRys.VerticalMode = TextVerticalMode.TextTop;
                                TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + 7.5 + w4, spkordobl.Y - 18, spkordobl.Z);
                                TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                TextRys.Height = 1.75;
                                TextRys.Layer = zestawstring;
                                TextRys.ColorIndex = 1;
                                TextRys.WidthFactor = 0.7;

                                TextRys.Rotation = Vector.Angle;

                                TextRys.TransformBy(matrix);

                                modelSpace.AppendEntity(TextRys);
                                tr.AddNewlyCreatedDBObject(TextRys, true);
                                grupaZestawienia.Append(TextRys.ObjectId);

                                w4 = w4 + 15;
                            }
                        }


                        //wpisanie w kolumnach masy wg średnic - pętla
                        w4 = 0;
                        for (int w3 = 0; w3 < kolumn; w3++)
                        {
                            using (DBText TextRys = new DBText())
                            {
                                // Finds the position of this column's diameter in srednice. w5
                                // counts the entries before the first match, and masy at that
                                // position is the mass printed under the heading.
                                string sredstaltab = tablicakolumn[w3, 2].ToString();
                                int w5 = 0;

                                // When no entry matches, w5 ends equal to srednice.Count(). masy
                                // must then have an entry at that index, or the lookup throws and
                                // the catch at the bottom handles it.
                                for (int w6 = 0; w6 < (srednice.Count()); w6++)
                                {
                                    if (sredstaltab != srednice[w6])
                                    {
                                        w5 = w5 + 1;
                                    }
                                    else
                                    { 
                                        break; 
                                    }
                                }

                                // The masy string is printed as it is stored, with no change of
                                // decimal separator, unlike the mass values used in the
                                // calculations further down.
                                TextRys.TextString = masy[w5];

                                TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                                TextRys.VerticalMode = TextVerticalMode.TextTop;
                                TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + 7.5 + w4, spkordobl.Y - 22, spkordobl.Z);
                                TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                TextRys.Height = 1.75;
                                TextRys.Layer = zestawstring;
                                TextRys.ColorIndex = 1;
                                TextRys.WidthFactor = 0.7;

                                TextRys.Rotation = Vector.Angle;

                                TextRys.TransformBy(matrix);

                                modelSpace.AppendEntity(TextRys);
                                tr.AddNewlyCreatedDBObject(TextRys, true);
                                grupaZestawienia.Append(TextRys.ObjectId);

                                w4 = w4 + 15;
                            }
                        }

                        // Accumulators for the body. dlugosc_preta holds the current bar length in
                        // metres. wszkg sums the element masses. wysokosc_tabeli receives the
                        // final body height. rowresult is the running downward offset in 4-unit
                        // steps: texts are centred at -26 - rowresult, and separator lines are
                        // drawn at -28 - rowresult.
                        double dlugosc_preta;
                        double wszkg = 0;
                        double wysokosc_tabeli = 0;
                        int rowresult = 0;

                        // Runs once for each entry in elementy. Each element's block starts where
                        // the previous one ended, because rowresult is never reset.
                        for (int w8 = 0; w8 < ((elementy.Count()) - 1) + 1; w8++)
                        {
                            using (DBText TextRys = new DBText())
                            {                               
                                // Element heading such as "1.  name", numbered from 1. It is
                                // left-aligned at X 1 and vertically centred at -26 - rowresult,
                                // so the first element sits 2 units under the header's bottom line
                                // at -24.
                                TextRys.TextString = (w8+1).ToString() + ".  " + elementy[w8];
                                TextRys.HorizontalMode = TextHorizontalMode.TextLeft;
                                TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 1, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                TextRys.Height = 2;
                                TextRys.Layer = zestawstring;
                                TextRys.ColorIndex = 2;
                                TextRys.WidthFactor = 0.7;

                                TextRys.Rotation = Vector.Angle;

                                TextRys.TransformBy(matrix);

                                modelSpace.AppendEntity(TextRys);
                                tr.AddNewlyCreatedDBObject(TextRys, true);
                                grupaZestawienia.Append(TextRys.ObjectId);
                            }

                            //baza sqlite kat 2
                            string cs = this.sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
                            // The SQLite file bazazbrojenia.wgd is looked up in the folder
                            // returned by sciezka_do_dokumentu. The same connection object is
                            // opened and closed around each query for this element.
                            System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection("Data Source = " + cs + "; Version = 3");
                            conn.Open();
                            System.Data.SQLite.SQLiteCommand comSELECT = conn.CreateCommand();
                            comSELECT.CommandType = System.Data.CommandType.Text;
                            // The element name is passed as a parameter, so names with quotes or
                            // brackets are matched as plain text.
                            comSELECT.CommandText = "select * from bazaelementow where [Element] = @element";
                            comSELECT.Parameters.AddWithValue("@element", elementy[w8]);
                            comSELECT.ExecuteNonQuery();
                            System.Data.DataTable dt1 = new System.Data.DataTable();
                            System.Data.SQLite.SQLiteDataAdapter da1 = new System.Data.SQLite.SQLiteDataAdapter(comSELECT);
                            // The adapter fills dt1 with the matching rows. Only the first row is
                            // used below.
                            da1.Fill(dt1);
                            conn.Close();
                            // An element with no row in bazaelementow makes Rows[0] throw. The
                            // catch at the bottom then reports it, and no part of the table is
                            // committed.
                            System.Data.DataRow row = dt1.Rows[0];
                            // Column 1 is parsed through Int16, so text that is not a whole
                            // number, or a value outside -32768 to 32767, throws into the catch.
                            // The result is the piece count used for "szt:" and for the multiplied
                            // mass further down.
                            int sztuk = (System.Convert.ToInt16(row[1].ToString()));


                            using (DBText TextRys = new DBText())
                            {
                                // Piece count and drawing reference ("rys:", from column 2) are
                                // written on the element's heading row, at X 40 and X 50.
                                TextRys.TextString = "szt: " + sztuk.ToString();
                                TextRys.HorizontalMode = TextHorizontalMode.TextLeft;
                                TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 40, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                TextRys.Height = 2;
                                TextRys.Layer = zestawstring;
                                TextRys.ColorIndex = 2;
                                TextRys.WidthFactor = 0.7;

                                TextRys.Rotation = Vector.Angle;

                                TextRys.TransformBy(matrix);

                                modelSpace.AppendEntity(TextRys);
                                tr.AddNewlyCreatedDBObject(TextRys, true);
                                grupaZestawienia.Append(TextRys.ObjectId);
                            }

                            using (DBText TextRys = new DBText())
                            {
                                TextRys.TextString = "rys: " + row[2].ToString();
                                TextRys.HorizontalMode = TextHorizontalMode.TextLeft;
                                TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 50, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                TextRys.Height = 2;
                                TextRys.Layer = zestawstring;
                                TextRys.ColorIndex = 2;
                                TextRys.WidthFactor = 0.7;

                                TextRys.Rotation = Vector.Angle;

                                TextRys.TransformBy(matrix);

                                modelSpace.AppendEntity(TextRys);
                                tr.AddNewlyCreatedDBObject(TextRys, true);
                                grupaZestawienia.Append(TextRys.ObjectId);
                            }

                            //odstęp pomiędzy elementami
                            rowresult = rowresult + 4;
                            //sprawdzenie czy tabela pretow posiada element wyszukanie danych wg nazwy elementu -kat 3
                            conn.Open();
                            // Second query: the bar rows of the element. The columns are read by
                            // position: 0 is printed under Nr, 2 under the diameter heading, 4
                            // under steel grade, 1 under number of bars, and 3 as a length in
                            // metres shown in centimetres.
                            comSELECT = conn.CreateCommand();
                            comSELECT.CommandType = System.Data.CommandType.Text;
                            comSELECT.CommandText = "select * from tabelapretow where [Element] = @element";
                            comSELECT.Parameters.AddWithValue("@element", elementy[w8]);
                            comSELECT.ExecuteNonQuery();
                            System.Data.DataTable dt2 = new System.Data.DataTable();
                            da1 = new System.Data.SQLite.SQLiteDataAdapter(comSELECT);
                            // dt2 holds one row per bar entry. Its row count decides between the
                            // message branch and the full table branch.
                            da1.Fill(dt2);
                            conn.Close();

                            //jeżeli wynik z tabeli "dt2" jest równy zero to nie ma zbrojenia wstaw opis
                            if (dt2.Rows.Count == 0)
                            {
                                // Element without bar rows: a separator line at -28 - rowresult
                                // and a message on the same row. It adds nothing to wszkg and
                                // prints no totals.
                                using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, (spkordobl.Y - 28 - rowresult), spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, (koordtablicazestawieniaprawo.Y - 28 - rowresult), koordtablicazestawieniaprawo.Z)))
                                {
                                    LineRysicon.Layer = zestawstring;
                                    LineRysicon.TransformBy(matrix);
                                    LineRysicon.ColorIndex = 1;
                                    modelSpace.AppendEntity(LineRysicon);
                                    tr.AddNewlyCreatedDBObject(LineRysicon, true);
                                    grupaZestawienia.Append(LineRysicon.ObjectId);
                                }
                                using (DBText TextRys = new DBText())
                                {
                                    // The message uses color index 7, unlike the bar rows, which
                                    // use color index 1.
                                    TextRys.TextString = "Element nie posiada zdefiniowanego zbrojenia";
                                    TextRys.HorizontalMode = TextHorizontalMode.TextLeft;
                                    TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 2, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                    TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                    TextRys.Height = 1.75;
                                    TextRys.Layer = zestawstring;
                                    TextRys.ColorIndex = 7;
                                    TextRys.WidthFactor = 0.7;

                                    TextRys.Rotation = Vector.Angle;

                                    TextRys.TransformBy(matrix);

                                    modelSpace.AppendEntity(TextRys);
                                    tr.AddNewlyCreatedDBObject(TextRys, true);
                                    grupaZestawienia.Append(TextRys.ObjectId);

                                    // Moves to the next row so the following element starts below
                                    // the message.
                                    rowresult = rowresult + 4;
                                }
                            }
                            else
                            {
                                // masakg sums the mass over all diameter columns of this element.
                                // yt is the column index for the current bar row and starts at 0
                                // for each element.
                                double masakg = 0;
                                int yt = 0;

                                // One table row for each bar entry. Each row's values are placed
                                // at -26 - rowresult before rowresult steps by 4.
                                for (int y2 = 0; y2 < dt2.Rows.Count; y2++)
                                {
                                    System.Data.DataRow row2 = dt2.Rows[y2];

                                    using (DBText TextRys = new DBText())
                                    {
                                        // Bar number, right-aligned so it ends at X 5 inside the 0
                                        // to 8 cell.
                                        TextRys.TextString = (row2[0]).ToString();
                                        TextRys.HorizontalMode = TextHorizontalMode.TextRight;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 5, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 1.75;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 1;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);
                                    }

                                    using (DBText TextRys = new DBText())
                                    {
                                        // The diameter is printed with commas turned into dots.
                                        // The same dotted form is used when matching against
                                        // tablicakolumn below.
                                        TextRys.TextString = ((row2[2]).ToString()).Replace(",", ".");
                                        TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 12, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 1.75;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 1;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);
                                    }

                                    using (DBText TextRys = new DBText())
                                    {
                                        // Steel grade is centred at X 22, under the "Gatunek
                                        // stali" heading.
                                        TextRys.TextString = (row2[4]).ToString();
                                        TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 22, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 1.75;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 1;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);
                                    }

                                    using (DBText TextRys = new DBText())
                                    {
                                        // Number of bars is centred at X 34, under the "Liczba
                                        // prętów" heading.
                                        TextRys.TextString = (row2[1]).ToString();
                                        TextRys.HorizontalMode = TextHorizontalMode.TextMid;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 34, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 1.75;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 1;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);
                                    }


                                    using (DBText TextRys = new DBText())
                                    {
                                        // The length is stored in metres and shown in whole
                                        // centimetres. For example, 1.234 becomes
                                        // Math.Round(123.4, 0) = 123. Commas are turned into dots
                                        // in case the current culture prints a comma.
                                        dlugosc_preta = System.Convert.ToDouble(row2[3].ToString());
                                        TextRys.TextString = (Math.Round((dlugosc_preta * 100), 0)).ToString().Replace(",", ".");
                                        TextRys.HorizontalMode = TextHorizontalMode.TextRight;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 55, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 1.75;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 1;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);
                                    }
                                    //pobieranie liczby kolumny w "tablicakolumn" wg podanej średnicy i stali wybranego elementu
                                    for (int y1 = 0; y1 < ((tablicakolumn.Length) / 3); y1++)
                                    {
                                        // Looks for the tablicakolumn row whose steel grade
                                        // matches column 4 and whose diameter matches column 2
                                        // after the comma-to-dot change. A later match overwrites
                                        // an earlier one. If nothing matches, yt keeps the value
                                        // from the previous bar row, or 0 for the first row.
                                        if (tablicakolumn[y1, 1].ToString() == row2[4].ToString() & tablicakolumn[y1, 2].ToString() == (row2[2].ToString()).Replace(",", "."))
                                        {
                                            //wskażnik kolumny
                                            yt = System.Convert.ToInt16(tablicakolumn[y1, 0].ToString());
                                        }
                                    }

                                    double dlugosc_laczna;
                                    // The total length is computed from the rounded centimetres,
                                    // so it agrees with the printed length. For example, 1.234 m ×
                                    // 5 bars gives 123 × 5 / 100.0 = 6.15 m.
                                    dlugosc_laczna = (Math.Round((dlugosc_preta * 100), 0)) * System.Convert.ToInt16(row2[1].ToString()) / 100.0;

                                    using (DBText TextRys = new DBText())
                                    {
                                        // Rounding and the "0.00" invariant format produce text
                                        // such as "6.15". The {0:0.00} format applied next
                                        // receives a string and leaves it unchanged, so the
                                        // decimals come from this line.
                                        string masa2string2 = Math.Round(dlugosc_laczna, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");
                                        TextRys.TextString= string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", masa2string2);
                                        TextRys.HorizontalMode = TextHorizontalMode.TextRight;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        // Right-aligned at 65 + 9.5 + 15·yt. yt = 0 gives 74.5 and
                                        // yt = 1 gives 89.5, so each value ends 5.5 units left of
                                        // its column's right divider at 80 or 95.
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + 9.5 + yt * 15, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 1.75;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 1;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);
                                    }

                                    // The next bar row starts 4 units lower. After the loop,
                                    // rowresult points at the row just under the last bar.
                                    rowresult = rowresult + 4;
                                }
                                // Column totals: for each row of tablicakolumn, sums this
                                // element's bar length for that diameter and steel. It prints the
                                // length on the row at -26 - rowresult and the mass one row lower
                                // at -30 - rowresult. The labels for those two rows are drawn
                                // after this loop.
                                for (int y1 = 0; y1 < ((tablicakolumn.Length) / 3); y1++)
                                {
                                    //ostatni punkt
                                    conn.Open();
                                    comSELECT = conn.CreateCommand();
                                    comSELECT.CommandType = System.Data.CommandType.Text;
                                    // The query is narrowed to one element, diameter and steel
                                    // grade. Both values get commas turned into dots so they match
                                    // the stored form.
                                    comSELECT.CommandText = "select * from tabelapretow where [Element] = @element and [Ø] = @srednica and [Stal] = @stal";
                                    comSELECT.Parameters.AddWithValue("@element", elementy[w8]);
                                    comSELECT.Parameters.AddWithValue("@srednica", tablicakolumn[y1, 2].ToString().Replace(",", "."));
                                    comSELECT.Parameters.AddWithValue("@stal", tablicakolumn[y1, 1].ToString().Replace(",", "."));
                                    comSELECT.ExecuteNonQuery();
                                    System.Data.DataTable dt3 = new System.Data.DataTable();
                                    da1 = new System.Data.SQLite.SQLiteDataAdapter(comSELECT);
                                    da1.Fill(dt3);
                                    conn.Close();
                                    // Mass lookup for the column's diameter, using the same
                                    // leading-count search as the headings. When no diameter
                                    // matches, the index runs to srednice.Count().
                                    int wskaznikmasy = 0;
                                    //pobranie masy wg średnicy
                                    for (int w7 = 0; w7 < (srednice.Count()); w7++)
                                    {
                                        if (tablicakolumn[y1, 2] != srednice[w7])
                                        {
                                            wskaznikmasy = wskaznikmasy + 1;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    // Commas are turned into dots and the text is parsed with the
                                    // invariant culture. For example, "0,888" becomes 0.888 kg per
                                    // metre, whatever the machine's regional settings are.
                                    string masastring = masy[wskaznikmasy].Replace(",", ".");
                                    double masa_jednostkowa = System.Convert.ToDouble(masastring, System.Globalization.CultureInfo.InvariantCulture);
                                    double dlugosc_kolumny = 0;
                                    // With no matching rows the length stays 0, and the column is
                                    // later left blank.
                                    if (dt3.Rows.Count != 0)
                                    {
                                        for (int y5 = 0; y5 < dt3.Rows.Count; y5++)
                                        {
                                            System.Data.DataRow row3 = dt3.Rows[y5];

                                            double masadlug2 = System.Convert.ToDouble(row3[3].ToString());
                                            masadlug2 = Math.Round((masadlug2 * 100), 0);
                                            // Same rounding as each bar row: count × rounded
                                            // centimetres / 100. For example, rows of 5 × 123 and
                                            // 2 × 250 give 6.15 + 5.00 = 11.15 m.
                                            dlugosc_kolumny += (System.Convert.ToInt16(row3[1].ToString()) * (masadlug2)) / 100;
                                        }
                                    }

                                    using (DBText TextRys = new DBText())
                                    {
                                        // A zero total prints a single space, so diameter columns
                                        // the element does not use stay visually empty.
                                        if (dlugosc_kolumny == 0)
                                        {
                                            TextRys.TextString = (" ");
                                        }
                                        else
                                        {
                                            string masa2string = Math.Round(dlugosc_kolumny, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");
                                            TextRys.TextString = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", masa2string);
                                        }
                                        TextRys.HorizontalMode = TextHorizontalMode.TextRight;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        // Placed in the column given by cell 0 of this
                                        // tablicakolumn row, on the row that the "Suma długości"
                                        // label takes next.
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + 9.5 + (System.Convert.ToInt16(tablicakolumn[y1, 0].ToString())) * 15, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 1.75;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 1;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);
                                    }

                                    // Column mass is unit mass times length. For example, 0.888 ×
                                    // 11.15 = 9.9012 kg, printed as "9.90". It is added to masakg
                                    // even when it is 0.
                                    double masakgstal = masa_jednostkowa * dlugosc_kolumny;
                                    masakg = masakg + masakgstal;

                                    using (DBText TextRys = new DBText())
                                    {
                                        if (dlugosc_kolumny == 0)
                                        {
                                            TextRys.TextString = (" ");
                                        }
                                        else
                                        {
                                            string masa2string = Math.Round(masakgstal, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");
                                            TextRys.TextString = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", masa2string);
                                        }
                                        TextRys.HorizontalMode = TextHorizontalMode.TextRight;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        // Y -30 - rowresult is one row lower than the length. It
                                        // lands on the row where "Masa prętów" is labelled after
                                        // the next 4-unit step.
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + 9.5 + (System.Convert.ToInt16(tablicakolumn[y1, 0].ToString())) * 15, spkordobl.Y - 30 - rowresult, spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 1.75;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 1;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);
                                    }
                                }

                                // The separator under the bar rows opens the summary rows.
                                // Starting from a rowresult of R, "Suma długości" goes at -26 - R,
                                // and after the step "Masa prętów" goes at -26 - (R + 4), which is
                                // the -30 - R used above.
                                using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, (spkordobl.Y - 28 - rowresult), spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, (koordtablicazestawieniaprawo.Y - 28 - rowresult), koordtablicazestawieniaprawo.Z)))
                                {
                                    LineRysicon.Layer = zestawstring;
                                    LineRysicon.TransformBy(matrix);
                                    LineRysicon.ColorIndex = 1;
                                    modelSpace.AppendEntity(LineRysicon);
                                    tr.AddNewlyCreatedDBObject(LineRysicon, true);
                                    grupaZestawienia.Append(LineRysicon.ObjectId);
                                }
                                using (DBText TextRys = new DBText())
                                {
                                    // The label for the column lengths drawn a moment ago at -26 -
                                    // rowresult.
                                    TextRys.TextString = "Suma długości. [m]";
                                    TextRys.HorizontalMode = TextHorizontalMode.TextLeft;
                                    TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 2, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                    TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                    TextRys.Height = 1.75;
                                    TextRys.Layer = zestawstring;
                                    TextRys.ColorIndex = 1;
                                    TextRys.WidthFactor = 0.7;

                                    TextRys.Rotation = Vector.Angle;

                                    TextRys.TransformBy(matrix);

                                    modelSpace.AppendEntity(TextRys);
                                    tr.AddNewlyCreatedDBObject(TextRys, true);
                                    grupaZestawienia.Append(TextRys.ObjectId);

                                    // After this step, rowresult points at the "Masa prętów" row.
                                    rowresult = rowresult + 4;
                                }
                                using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, (spkordobl.Y - 28 - rowresult), spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, (koordtablicazestawieniaprawo.Y - 28 - rowresult), koordtablicazestawieniaprawo.Z)))
                                {
                                    LineRysicon.Layer = zestawstring;
                                    LineRysicon.TransformBy(matrix);
                                    LineRysicon.ColorIndex = 1;
                                    modelSpace.AppendEntity(LineRysicon);
                                    tr.AddNewlyCreatedDBObject(LineRysicon, true);
                                    grupaZestawienia.Append(LineRysicon.ObjectId);
                                }
                                using (DBText TextRys = new DBText())
                                {
                                    // The label for the column masses already placed on this row
                                    // at -30 from the earlier rowresult.
                                    TextRys.TextString = "Masa prętów. [kg]";
                                    TextRys.HorizontalMode = TextHorizontalMode.TextLeft;
                                    TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 2, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                    TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                    TextRys.Height = 1.75;
                                    TextRys.Layer = zestawstring;
                                    TextRys.ColorIndex = 1;
                                    TextRys.WidthFactor = 0.7;

                                    TextRys.Rotation = Vector.Angle;

                                    TextRys.TransformBy(matrix);

                                    modelSpace.AppendEntity(TextRys);
                                    tr.AddNewlyCreatedDBObject(TextRys, true);
                                    grupaZestawienia.Append(TextRys.ObjectId);

                                    // After this step, rowresult points at the row that becomes
                                    // "Masa 1 sztuki", and the element total is drawn there next.
                                    rowresult = rowresult + 4;
                                }

                                using (DBText TextRys = new DBText())
                                {
                                    // Element mass for one piece, formatted to two decimals in the
                                    // same way as the other values.
                                    string masa2string = Math.Round(masakg, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");
                                    TextRys.TextString = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", masa2string);
                                    TextRys.HorizontalMode = TextHorizontalMode.TextRight;
                                    TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    // The X uses integer division. For example, kolumn = 3 gives
                                    // 65 + 45 / 2 = 65 + 22 = 87, and the value ends there,
                                    // right-aligned.
                                    TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + ((kolumn * 15) / 2), (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                    TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                    TextRys.Height = 2;
                                    TextRys.Layer = zestawstring;
                                    TextRys.ColorIndex = 2;
                                    TextRys.WidthFactor = 0.7;

                                    TextRys.Rotation = Vector.Angle;

                                    TextRys.TransformBy(matrix);

                                    modelSpace.AppendEntity(TextRys);
                                    tr.AddNewlyCreatedDBObject(TextRys, true);
                                    grupaZestawienia.Append(TextRys.ObjectId);
                                }

                                using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, (spkordobl.Y - 28 - rowresult), spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, (koordtablicazestawieniaprawo.Y - 28 - rowresult), koordtablicazestawieniaprawo.Z)))
                                {
                                    LineRysicon.Layer = zestawstring;
                                    LineRysicon.TransformBy(matrix);
                                    LineRysicon.ColorIndex = 1;
                                    modelSpace.AppendEntity(LineRysicon);
                                    tr.AddNewlyCreatedDBObject(LineRysicon, true);
                                    grupaZestawienia.Append(LineRysicon.ObjectId);
                                }
                                using (DBText TextRys = new DBText())
                                {
                                    // The label for the single-piece mass printed just before at
                                    // this row's offset.
                                    TextRys.TextString = "Masa 1 sztuki. [kg]";
                                    TextRys.HorizontalMode = TextHorizontalMode.TextLeft;
                                    TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 2, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                    TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                    TextRys.Height = 1.75;
                                    TextRys.Layer = zestawstring;
                                    TextRys.ColorIndex = 1;
                                    TextRys.WidthFactor = 0.7;

                                    TextRys.Rotation = Vector.Angle;

                                    TextRys.TransformBy(matrix);

                                    modelSpace.AppendEntity(TextRys);
                                    tr.AddNewlyCreatedDBObject(TextRys, true);
                                    grupaZestawienia.Append(TextRys.ObjectId);

                                    // rowresult now points below the single-piece row, where the
                                    // multiplied mass goes when there is more than one piece.
                                    rowresult = rowresult + 4;
                                }

                                //Jeżeli istnieje więcej niż 1 sztuka mnożymy przez jej ilość aby uzyskać wynik i zbudujemy tabelę
                                if (sztuk > 1)
                                {
                                    // masakg is replaced by the mass of all pieces. For example,
                                    // 9.90 kg × 4 pieces gives 39.60 kg. With a count of 0 or 1
                                    // this block is skipped, and the single-piece mass is what
                                    // reaches wszkg.
                                    masakg = masakg * sztuk;

                                    using (DBText TextRys = new DBText())
                                    {
                                        string masa2string = Math.Round(masakg, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");
                                        TextRys.TextString = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", masa2string);
                                        TextRys.HorizontalMode = TextHorizontalMode.TextRight;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + ((kolumn * 15) / 2), (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 2;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 2;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);
                                    }

                                    // This separator is drawn after the value but at the same
                                    // rowresult, so it lies under the multiplied-mass row, like
                                    // the earlier separators.
                                    using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, (spkordobl.Y - 28 - rowresult), spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, (koordtablicazestawieniaprawo.Y - 28 - rowresult), koordtablicazestawieniaprawo.Z)))
                                    {
                                        LineRysicon.Layer = zestawstring;
                                        LineRysicon.TransformBy(matrix);
                                        LineRysicon.ColorIndex = 1;
                                        modelSpace.AppendEntity(LineRysicon);
                                        tr.AddNewlyCreatedDBObject(LineRysicon, true);
                                        grupaZestawienia.Append(LineRysicon.ObjectId);
                                    }
                                    using (DBText TextRys = new DBText())
                                    {
                                        // The label includes the piece count, for example "Masa 4
                                        // sztuk. [kg]".
                                        TextRys.TextString = "Masa " + (sztuk).ToString() + " sztuk. [kg]";
                                        TextRys.HorizontalMode = TextHorizontalMode.TextLeft;
                                        TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 2, (spkordobl.Y - 26 - rowresult), spkordobl.Z);
                                        TextRys.TextStyleId = nazwaStyluTekstu_ID;
                                        TextRys.Height = 1.75;
                                        TextRys.Layer = zestawstring;
                                        TextRys.ColorIndex = 1;
                                        TextRys.WidthFactor = 0.7;

                                        TextRys.Rotation = Vector.Angle;

                                        TextRys.TransformBy(matrix);

                                        modelSpace.AppendEntity(TextRys);
                                        tr.AddNewlyCreatedDBObject(TextRys, true);
                                        grupaZestawienia.Append(TextRys.ObjectId);

                                        rowresult = rowresult + 4;
                                    }
                                }
                                // Adds the element's mass, multiplied when sztuk is above 1, to
                                // the grand total. Elements that take the message branch add
                                // nothing.
                                wszkg = wszkg + masakg;
                            }
                        }

                        //tablica łączna wszystkie elementy
                        wysokosc_tabeli = wysokosc_tabeli + rowresult;

                        // The grand-total row uses the final rowresult as the body height. It sits
                        // at -27 - height, with larger text (height 3, color index 3) than the
                        // element rows.
                        using (DBText TextRys = new DBText())
                        {
                            TextRys.TextString = "Całkowita masa stali zbrojeniowej [kg]";
                            TextRys.HorizontalMode = TextHorizontalMode.TextLeft;
                            TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 2, (spkordobl.Y - 27 - wysokosc_tabeli), spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 3;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 3;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }

                        using (DBText TextRys = new DBText())
                        {
                            string masa2string = Math.Round(wszkg, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");
                            TextRys.TextString = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", masa2string);
                            TextRys.HorizontalMode = TextHorizontalMode.TextRight;
                            TextRys.VerticalMode = TextVerticalMode.TextVerticalMid;
                            // The total uses the same right-aligned X as the element totals, so
                            // all totals line up in one column.
                            TextRys.AlignmentPoint = new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X + 65 + ((kolumn * 15) / 2), (spkordobl.Y - 27 - wysokosc_tabeli), spkordobl.Z);
                            TextRys.TextStyleId = nazwaStyluTekstu_ID;
                            TextRys.Height = 3;
                            TextRys.Layer = zestawstring;
                            TextRys.ColorIndex = 3;
                            TextRys.WidthFactor = 0.7;

                            TextRys.Rotation = Vector.Angle;

                            TextRys.TransformBy(matrix);

                            modelSpace.AppendEntity(TextRys);
                            tr.AddNewlyCreatedDBObject(TextRys, true);
                            grupaZestawienia.Append(TextRys.ObjectId);
                        }

                        // Bottom border at -31 - height, full width. Unlike most lines above,
                        // these closing lines set no color index.
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, spkordobl.Y - 31 - wysokosc_tabeli, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, (koordtablicazestawieniaprawo.Y - 31 - wysokosc_tabeli), koordtablicazestawieniaprawo.Z)))
                        {
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }

                        // The side borders start at Y - 24, where the header's own sides end, and
                        // reach the bottom line at -31 - wysokosc_tabeli.
                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, spkordobl.Y - 24, spkordobl.Z), new ZwSoft.ZwCAD.Geometry.Point3d(spkordobl.X, spkordobl.Y - 31 - wysokosc_tabeli, spkordobl.Z)))
                        {
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }

                        using (Line LineRysicon = new Line(new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, koordtablicazestawieniaprawo.Y - 24, koordtablicazestawieniaprawo.Z), new ZwSoft.ZwCAD.Geometry.Point3d(koordtablicazestawieniaprawo.X, (koordtablicazestawieniaprawo.Y - 31 - wysokosc_tabeli), koordtablicazestawieniaprawo.Z)))

                        {
                            LineRysicon.Layer = zestawstring;
                            LineRysicon.TransformBy(matrix);
                            modelSpace.AppendEntity(LineRysicon);
                            tr.AddNewlyCreatedDBObject(LineRysicon, true);
                            grupaZestawienia.Append(LineRysicon.ObjectId);
                        }

                        // Each entity drawn above is reached through the group. Each is opened for
                        // write so the jig can move it.
                        foreach (ObjectId id in grupaZestawienia.GetAllEntityIds())
                        {
                            Entity ent = (Entity)tr.GetObject(id, OpenMode.ForWrite);
                            // The jig receives the entities at their built positions, far from the
                            // UCS origin area, and moves them during the drag.
                            detaljigger.AddEntity(ent);
                        }

                        // Drag runs the interactive jig and returns a status. Only OK keeps the
                        // table.
                        ZwSoft.ZwCAD.EditorInput.PromptResult pr = ed.Drag(detaljigger);

                        if (pr.Status == PromptStatus.OK)
                        {
                            // TransformEntities is called before Commit, so the position chosen in
                            // the drag is what gets stored. Any other status aborts the
                            // transaction, and the table, group, layer and style created here are
                            // dropped.
                            detaljigger.TransformEntities();
                            tr.Commit();
                        }
                        else
                            tr.Abort();
                    }
                }
            }
            catch (System.Exception errorreport)
            {
                // The full exception text goes to the command line. By this point the transaction
                // has left its using block without Commit, so none of the table remains in the
                // drawing.
                ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(errorreport.ToString());
            }

        }

    }
}
