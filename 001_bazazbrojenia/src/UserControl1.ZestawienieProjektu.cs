/*
 * Draws a steel reinforcement schedule in the active drawing as a table of lines and single-line
 * texts, then lets the user drag it into place. Zestaw_Wszystko builds the header from the class's
 * column data (kolumn, tablicakolumn, srednice, masy). For each name in elementy it reads the
 * piece count and drawing reference from table bazaelementow and the bar rows from tabelapretow in
 * an SQLite file, and writes per-bar rows, per-column lengths and masses, and element totals.
 * Every entity is laid out in UCS coordinates around a fixed far-off corner, transformed to world,
 * added to one new group and handed to a DrawJigger7 jig. All of this runs in one transaction
 * under a document lock, so the table, and any layer or text style created for it, is kept only
 * when the drag ends with a picked point.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Colors;

using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using Cad = ZwSoft.ZwCAD.Runtime;

using System.Linq;
using System.Data.SQLite;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Runtime;

using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;



namespace baza_zbrojenia
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
    
       
        /// <summary>
        /// Builds the whole schedule in one pass. The header is a fixed 24-unit band. Below it, a
        /// vertical cursor (offsettext2) moves down 4 units per body row, and the final grand-total
        /// row and the side edges are placed from the cursor's end value. The fields kolumn,
        /// tablicakolumn, srednice, masy and elementy must already be filled when this is called,
        /// because it only reads them.
        /// </summary>
        void Zestaw_Wszystko()                  // wykonanie zestawienia stali
        {

            // Any exception thrown inside, whether from the database, number parsing or array
            // indexing, lands in the catch at the end. The transaction is then disposed without
            // Commit, so nothing drawn up to that point stays in the drawing.
            try
            {
                // The database and the editor are both taken from the active document, so the
                // schedule always goes into the drawing the user is currently working in.
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database dataB = doc.Database;

                var editor = doc.Editor;
                // These two flags decide the target space further down. Paper space is used only
                // when czymodel() returns false and IsInLayoutPaper() returns true; every other
                // combination draws into model space.
                bool czymodelowa = czymodel();
                bool czylayout = IsInLayoutPaper();
                int tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));
                double dimscale = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));

                // The current UCS is read once, before anything is drawn. Every coordinate below
                // is written as if the UCS were the world system, and this matrix is what maps
                // those coordinates onto the real UCS.
                Matrix3d current = editor.CurrentUserCoordinateSystem;
                CoordinateSystem3d currentcoordinatesystem = current.CoordinateSystem3d;

                // The aligning matrix goes from the world axes to the UCS origin and axes, so a
                // point given in UCS terms becomes its world position. Each entity calls
                // TransformBy with it just before being appended, which makes the whole table lie
                // flat in the current UCS plane and follow its orientation. When the UCS equals
                // the world system the matrix is the identity and nothing moves.
                Matrix3d macierzUcs = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                                                                      currentcoordinatesystem.Origin, currentcoordinatesystem.Xaxis, currentcoordinatesystem.Yaxis, currentcoordinatesystem.Zaxis);


                // The fixed 65 units hold the five descriptive cells, whose boundaries are at 8,
                // 16, 28, 40 and 65. Each steel column then adds 15 units. For example, kolumn = 3
                // gives 65 + 45 = 110 units, while kolumn = 0 leaves only the 65-unit descriptive
                // part.
                int dlugoscsumy = 65 + kolumn * 15;                                   //Długość linii sumy, szerokość tabelki

                // Top-left corner of the table. Every coordinate below is an offset from it, with
                // Y decreasing as rows go down the sheet. The same point is passed to the jig as
                // its base, and the table is built here, away from usual drawing content, before
                // being dragged.
                Point3d point_of_zest0 = new Point3d(-100000, -100000, 0);            // początkowy punkt tabelki
                // Top-right corner. It has the same Y as the top-left corner, so every horizontal
                // line drawn from point_of_zest0.X to point_of_zest.X spans the full table width.
                Point3d point_of_zest = new Point3d(point_of_zest0.X + dlugoscsumy, point_of_zest0.Y, point_of_zest0.Z);    // drugi punkt tabelki

                // Both points share the same Y, so this vector points along +X and its Angle is 0.
                // Every text gets this rotation, which means texts start unrotated, and only the
                // UCS transform decides their final direction.
                Vector2d katlinii3tabela = (new Point2d(point_of_zest.X, point_of_zest0.Y) - new Point2d(point_of_zest0.X, point_of_zest0.Y));

                // The jig is created before any entity exists. It receives the finished entities
                // through AddEntity just before the drag.
                DrawJigger7 jig = new DrawJigger7(point_of_zest0);

                // The lock is held for the whole build and drag, because this code changes the
                // database from a control's code path rather than from a registered command. The
                // using block releases the lock even if an exception is thrown.
                DocumentLock docLock = doc.LockDocument();
                using (docLock)

                {



                    // One transaction covers the layer, the text style, the group and every
                    // entity. Only the Commit after a successful drag makes any of it permanent;
                    // an abort or an exception discards all of it together.
                    using (Transaction tr = dataB.TransactionManager.StartTransaction())
                    {
                        // The schedule layer is created with ACI colour 2 only if it does not
                        // exist yet. An existing layer of that name is reused as it is, and its
                        // colour is not reset.
                        string warstwazestawieniestali = "PI_ZESTAW_PRET";
                        ObjectId objectIdwarstwazestawieniestali;


                        LayerTable lt = (LayerTable)tr.GetObject(dataB.LayerTableId, OpenMode.ForRead);

                        if (!lt.Has(warstwazestawieniestali))
                        {
                            LayerTableRecord ltr = new LayerTableRecord();
                            ltr.Name = warstwazestawieniestali;
                            ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 2);        //kolor żółty Aci2
                            // The layer table was opened ForRead, and adding a record needs write
                            // access, so UpgradeOpen must come before Add.
                            lt.UpgradeOpen();
                            ObjectId lid = lt.Add(ltr);
                            tr.AddNewlyCreatedDBObject(ltr, true);
                            objectIdwarstwazestawieniestali = lt[warstwazestawieniestali];
                        }
                        else
                        {
                            objectIdwarstwazestawieniestali = lt[warstwazestawieniestali];
                        }

                        //sprawdzenie czy jest styl tekstu o tej nazwie, tak jak warstwa

                        TextStyleTable tabelaStyli = (TextStyleTable)tr.GetObject(dataB.TextStyleTableId, OpenMode.ForRead);
                        // Every text refers to this style through id3. When the style is missing
                        // it is created with the simplex.shx font and an XScale of 0.65. An
                        // existing style of the same name is used unchanged.
                        string nazwaStyluTekstu = "PI_DIMENSIONTEXT";
                        ObjectId id3;

                        if (!tabelaStyli.Has(nazwaStyluTekstu))
                        {

                            tabelaStyli.UpgradeOpen();

                            TextStyleTableRecord nowyStyl = new TextStyleTableRecord();
                            nowyStyl.Name = nazwaStyluTekstu;
                            nowyStyl.FileName = "simplex.shx";
                            nowyStyl.XScale = 0.65;
                            tabelaStyli.Add(nowyStyl);
                            tr.AddNewlyCreatedDBObject(nowyStyl, true);
                            id3 = tabelaStyli[nazwaStyluTekstu];
                        }
                        else
                        {
                            id3 = tabelaStyli[nazwaStyluTekstu];
                        }


                        //wyciągnięcie słownika i rozpoznanie grup

                        DBDictionary dict2 = (DBDictionary)tr.GetObject(dataB.GroupDictionaryId, OpenMode.ForWrite);
                        // A new group is made on every run to collect every entity of this
                        // schedule. The "*" key asks the group dictionary for an anonymous name,
                        // so repeated runs do not collide. Registering the group with the
                        // transaction means an abort removes it again.
                        Group grupaZestawienia = new Group();
                        dict2.SetAt("*", grupaZestawienia);
                        tr.AddNewlyCreatedDBObject(grupaZestawienia, true);

                        // The block table is only read, to look up the record for the target
                        // space.
                        BlockTable bt;
                        bt = tr.GetObject(dataB.BlockTableId, OpenMode.ForRead) as BlockTable;

                        BlockTableRecord btr;


                        // wybór rezydetów jeżeli nie jest obiekt - więc papier przestrzeń to rysujemy na papier przestrzeni


                        if (czymodelowa == false && czylayout == true)
                        {

                            // Paper-space branch: entities go into the *Paper_Space block record,
                            // opened for write so that AppendEntity can add to it.
                            btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord; // wyjściowy rezydent rysunku

                            dimscale = 1;
                        }
                        else
                        {
                            // Model-space branch, taken whenever the paper-space condition above
                            // is not met.
                            btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord; // wyjściowy rezydent rysunku

                        }


                        #region LInie i tekst tabeli


                        // Top edge of the table, at Y offset 0 and full width. Every entity
                        // follows the same order: set properties in UCS coordinates, TransformBy,
                        // AppendEntity, AddNewlyCreatedDBObject, then Group.Append.
                        using (Line tableL = new Line())
                        {
                            tableL.StartPoint = point_of_zest0;
                            tableL.EndPoint = point_of_zest;
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2;

                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);
                            tr.AddNewlyCreatedDBObject(tableL, true);

                            // The entity gets an ObjectId only from AppendEntity, so adding it to
                            // the group has to come after that call.
                            grupaZestawienia.Append(tableL.ObjectId);
                        }

                        // linia 1


                        using (Line tableL = new Line())
                        {
                            // A full-width line at -12 closes the 12-unit title band.
                            tableL.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 12, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 12, point_of_zest.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2; //żółty
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);

                            tr.AddNewlyCreatedDBObject(tableL, true);

                            grupaZestawienia.Append(tableL.ObjectId);
                        }

                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "ZESTAWIENIE STALI ZBROJENIOWEJ";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            // The title is centred at half the width and hangs from a point 6
                            // units below the top. dlugoscsumy / 2 is integer division: a width of
                            // 110 puts the title at x+55, while a width of 95 (kolumn = 2) gives
                            // x+47, not x+47.5.
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + (dlugoscsumy / 2), point_of_zest0.Y - 6, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 4;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 3;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);

                        }

                        // linia 2
                        using (Line tableL = new Line())
                        {
                            // This red line at -16 runs only from x+65 to the right edge. It
                            // splits the steel-column heading into the upper "Łącznie [m]" band
                            // and the per-column cells below it, while the five descriptive cells
                            // keep one merged cell from -12 to -20.
                            tableL.StartPoint = new Point3d(point_of_zest0.X + 65, point_of_zest0.Y - 16, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 16, point_of_zest.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 1; //czerwony
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);
                            tr.AddNewlyCreatedDBObject(tableL, true);

                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        //linia 3
                        using (Line tableL = new Line())
                        {
                            // A full-width line at -20 closes the two-line headings. The band
                            // between -20 and -24 is the unit-mass row.
                            tableL.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 20, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 20, point_of_zest.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 1; //czerwony
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);
                            tr.AddNewlyCreatedDBObject(tableL, true);
                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        //linia 4
                        using (Line tableL = new Line())
                        {
                            // A full-width line at -24 marks the bottom of the header. Body rows
                            // start right under it, at Y offset -26 minus the cursor.
                            tableL.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 24, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 24, point_of_zest.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2; //żółty
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);
                            tr.AddNewlyCreatedDBObject(tableL, true);
                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        //lewa pionowa linia tabeli
                        using (Line tableL = new Line())
                        {
                            // The left edge is drawn only through the header here, from 0 to -24.
                            // The body part of the edge is added at the end, once the final height
                            // is known.
                            tableL.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 24, point_of_zest0.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2; //żółty
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);
                            tr.AddNewlyCreatedDBObject(tableL, true);
                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        //prawa żółta pionowa linia tabeli
                        using (Line tableL = new Line())
                        {
                            // Right edge through the header, at the X of point_of_zest. Its body
                            // part is also drawn at the end.
                            tableL.StartPoint = new Point3d(point_of_zest.X, point_of_zest.Y, point_of_zest.Z);
                            tableL.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 24, point_of_zest.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2; //żółty
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);
                            tr.AddNewlyCreatedDBObject(tableL, true);
                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        //pierwsza pionowa linia 
                        using (Line tableL = new Line())
                        {
                            // The dividers at x+8, 16, 28 and 40 run only from -12 to -20. The
                            // -20..-24 band is left undivided on the left, so the "Masa pręta
                            // [kg/mb]" label centred at x+53 can sit in it.
                            tableL.StartPoint = new Point3d(point_of_zest0.X + 8, point_of_zest0.Y - 12, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest0.X + 8, point_of_zest0.Y - 20, point_of_zest0.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2; //żółty
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);
                            tr.AddNewlyCreatedDBObject(tableL, true);
                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        // opisy w tabeli
                        #region TEKST
                        #region NR
                        using (DBText tekscik = new DBText())
                        {
                            // Each heading has two lines, top-aligned at -14 and -18 and centred
                            // in its cell. The centres are Nr at 4 (cell 0–8), Ø at 12 (8–16),
                            // Gatunek at 22 (16–28), Liczba at 34 (28–40) and Długość at 53
                            // (40–65).
                            tekscik.TextString = "Nr";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 4, point_of_zest0.Y - 14, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);
                            grupaZestawienia.Append(tekscik.ObjectId);

                        }
                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "pręta";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 4, point_of_zest0.Y - 18, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (Line tableL = new Line())                        //linia 1 tabeli
                        {
                            tableL.StartPoint = new Point3d(point_of_zest0.X + 16, point_of_zest0.Y - 12, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest0.X + 16, point_of_zest0.Y - 20, point_of_zest0.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2; //żółty
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);
                            tr.AddNewlyCreatedDBObject(tableL, true);
                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            // "%%c" is the control code that the text engine renders as the
                            // diameter sign.
                            tekscik.TextString = "%%c";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 12, point_of_zest0.Y - 14, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "[mm]";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 12, point_of_zest0.Y - 18, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (Line tableL = new Line())                        //linia 2 tabeli
                        {
                            tableL.StartPoint = new Point3d(point_of_zest0.X + 28, point_of_zest0.Y - 12, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest0.X + 28, point_of_zest0.Y - 20, point_of_zest0.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2; //żółty
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);
                            tr.AddNewlyCreatedDBObject(tableL, true);
                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "Gatunek";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 22, point_of_zest0.Y - 14, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "stali";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 22, point_of_zest0.Y - 18, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (Line tableL = new Line())                        //linia 3 tabeli
                        {
                            tableL.StartPoint = new Point3d(point_of_zest0.X + 40, point_of_zest0.Y - 12, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest0.X + 40, point_of_zest0.Y - 20, point_of_zest0.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2; //żółty
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);

                            tr.AddNewlyCreatedDBObject(tableL, true);

                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "Liczba";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 34, point_of_zest0.Y - 14, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "prętów";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 34, point_of_zest0.Y - 18, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (Line tableL = new Line())                        //linia 4 tabeli
                        {
                            // The divider at x+65 runs the full header height, from -12 to -24. It
                            // separates the descriptive part from the steel columns, and 65 is
                            // also the fixed part of dlugoscsumy.
                            tableL.StartPoint = new Point3d(point_of_zest0.X + 65, point_of_zest0.Y - 12, point_of_zest0.Z);
                            tableL.EndPoint = new Point3d(point_of_zest0.X + 65, point_of_zest0.Y - 24, point_of_zest0.Z);
                            tableL.Layer = warstwazestawieniestali;
                            tableL.ColorIndex = 2; //żółty
                            tableL.TransformBy(macierzUcs);
                            btr.AppendEntity(tableL);

                            
                            tr.AddNewlyCreatedDBObject(tableL, true);

                            grupaZestawienia.Append(tableL.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "Długość";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 53, point_of_zest0.Y - 14, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "[cm]";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 53, point_of_zest0.Y - 18, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            // This label sits in the -20..-24 band. The matching per-column unit
                            // masses are written in the same band at -22 by the second column loop
                            // below.
                            tekscik.TextString = "Masa pręta [kg/mb]";
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 53, point_of_zest0.Y - 22, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }

                        #endregion

                        #region LOOP

                        // The dividers start 15 units past x+65. The loop runs kolumn - 1 times,
                        // so together with the x+65 line and the right edge it forms kolumn cells.
                        // For example, kolumn = 3 draws dividers at x+80 and x+95, and the right
                        // edge sits at x+110. With kolumn of 1 or less, no divider is drawn.
                        int offsetlinii = 15;

                        //*********co 15 jednostek na szerokość szablonu - pętla nad liniami kolumn zestawienia

                        for (int i = 1; i < kolumn; i++)
                        {
                            using (Line linirozm6 = new Line())
                            {

                                linirozm6.StartPoint = new Point3d(point_of_zest0.X + 65 + offsetlinii, point_of_zest0.Y - 16, point_of_zest0.Z);
                                linirozm6.EndPoint = new Point3d(point_of_zest0.X + 65 + offsetlinii, point_of_zest0.Y - 24, point_of_zest0.Z);
                                linirozm6.Layer = warstwazestawieniestali;
                                linirozm6.ColorIndex = 1;
                                linirozm6.TransformBy(macierzUcs);
                                btr.AppendEntity(linirozm6);
                                tr.AddNewlyCreatedDBObject(linirozm6, true);
                                grupaZestawienia.Append(linirozm6.ObjectId);
                            }
                            offsetlinii += 15;
                        }

                        //*********

                        using (DBText tekscik = new DBText()) // łączna długość
                        {
                            // This heading sits in the upper band (-12..-16) above the steel
                            // columns, at x+72.
                            tekscik.TextString = ("Łącznie [m]");
                            tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                            tekscik.VerticalMode = TextVerticalMode.TextTop;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 72, point_of_zest0.Y - 14, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 2;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 2;
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;
                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);
                            tr.AddNewlyCreatedDBObject(tekscik, true);

                            grupaZestawienia.Append(tekscik.ObjectId);
                        }

                        #region stal_LOOP

                        // Column text i is centred at x+72.5 + 15i, which is 7.5 units past its
                        // left divider at 65 + 15i, the middle of cell i. The first row shows
                        // tablicakolumn[i, 1], then the diameter sign, then tablicakolumn[i, 2].
                        int offsettext = 0;


                        for (int i = 0; i < kolumn; i++)
                        {
                            using (DBText tekscik = new DBText())
                            {
                                tekscik.TextString = tablicakolumn[i, 1] + " %%C" + tablicakolumn[i, 2];
                                tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                                tekscik.VerticalMode = TextVerticalMode.TextTop;
                                tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 72.5 + offsettext, point_of_zest0.Y - 18, point_of_zest0.Z);
                                tekscik.TextStyleId = id3;
                                tekscik.Height = 1.75;
                                tekscik.Layer = warstwazestawieniestali;
                                tekscik.ColorIndex = 1;
                                tekscik.WidthFactor = 0.7;
                                tekscik.Rotation = katlinii3tabela.Angle;
                                tekscik.TransformBy(macierzUcs);
                                btr.AppendEntity(tekscik);
                                tr.AddNewlyCreatedDBObject(tekscik, true);

                                grupaZestawienia.Append(tekscik.ObjectId);
                                offsettext += 15;
                            }
                        }
                        // The offset is reset so the unit-mass row lines up under the same cells.
                        offsettext = 0;
                        for (int i = 0; i < kolumn; i++)
                        {
                            using (DBText tekscik = new DBText())
                            {
                                string staldane3;
                                staldane3 = tablicakolumn[i, 2];
                                // Linear search: indeks_masy ends at the first position where
                                // srednice holds exactly this diameter text. masy is read as a
                                // list parallel to srednice, so masy[k] belongs to srednice[k].
                                int indeks_masy = 0;
                                for (int v = 0; v < srednice.Count(); v++)
                                {
                                    if (staldane3 == srednice[v])
                                    {
                                        break;
                                    }
                                    else indeks_masy++;
                                }

                                // The unit mass is printed exactly as stored in masy, with no
                                // comma-to-dot change, unlike the body values.
                                tekscik.TextString = masy[indeks_masy];

                                tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                                tekscik.VerticalMode = TextVerticalMode.TextTop;
                                tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 72.5 + offsettext, point_of_zest0.Y - 22, point_of_zest0.Z);
                                tekscik.TextStyleId = id3;
                                tekscik.Height = 1.75;
                                tekscik.Layer = warstwazestawieniestali;
                                tekscik.ColorIndex = 1;
                                tekscik.WidthFactor = 0.7;
                                tekscik.Rotation = katlinii3tabela.Angle;
                                tekscik.TransformBy(macierzUcs);
                                btr.AppendEntity(tekscik);
                                tr.AddNewlyCreatedDBObject(tekscik, true);

                                grupaZestawienia.Append(tekscik.ObjectId);
                                offsettext += 15;
                            }
                        }
                        #endregion
                        #endregion

                        #region ELEMENTY stali

                        // suma2 collects the grand total mass over all elements. offsettext2 is
                        // the body's row cursor: a row at cursor c is centred at Y offset -26 - c,
                        // and its bottom separator is at -28 - c.
                        double suma2 = 0;
                        double sumaposuma2 = 0;
                        int offsettext2 = 0;

                        // Per element, the order of rows is: a header row (number, name, pieces,
                        // drawing), one row per bar, then summary rows for lengths, masses, the
                        // mass of one piece and, when there is more than one piece, the mass of
                        // all pieces.
                        for (int i = 0; i < elementy.Count(); i++)
                        {

                            using (DBText tekscik = new DBText())
                            {
                                // Numbering is 1-based, so the first element reads "1.  " followed
                                // by its name.
                                int kokol = i + 1;
                                tekscik.TextString = kokol + ".  " + elementy[i];
                                tekscik.HorizontalMode = TextHorizontalMode.TextLeft;   //Positions text with left side of text on insertion point
                                tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                // Left-aligned at x+1 and vertically centred on the row.
                                // AlignmentPoint is used because the justification is not the
                                // default left-baseline.
                                tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 1, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                tekscik.TextStyleId = id3;
                                tekscik.Height = 2;
                                tekscik.Layer = warstwazestawieniestali;
                                tekscik.ColorIndex = 2;
                                tekscik.WidthFactor = 0.7;
                                tekscik.Rotation = katlinii3tabela.Angle;
                                tekscik.TransformBy(macierzUcs);
                                btr.AppendEntity(tekscik);

                                tr.AddNewlyCreatedDBObject(tekscik, true);
                                grupaZestawienia.Append(tekscik.ObjectId);
                            }

                            #region sztuki
                            string sciezka = "";

                            // The SQLite file bazazbrojenia.wgd is expected inside the folder
                            // returned by sciezka_do_dokumentu().
                            sciezka = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";         //to jest miejsce gdzie znajduje się baza

                            // Each element gets its own connection. It is opened and closed around
                            // every single query below.
                            SQLiteConnection polaczone = new SQLiteConnection("Data Source = " + sciezka + "; Version = 3");
                            int ilosc_sztuk;

                            polaczone.Open();
                            SQLiteCommand cmd2 = polaczone.CreateCommand();
                            cmd2.CommandType = System.Data.CommandType.Text;
                            // The element name is bound as a parameter, so the name text goes in
                            // as data and is not pasted into the SQL.
                            cmd2.CommandText = "select * from bazaelementow where [Element] = @element";
                            cmd2.Parameters.AddWithValue("@element", elementy[i]);

                            cmd2.ExecuteNonQuery();
                            DataTable tabelka2 = new DataTable();

                            SQLiteDataAdapter da2 = new SQLiteDataAdapter(cmd2);
                            // Fill runs the SELECT and copies the result into tabelka2. The
                            // connection is closed right away, and the rows stay available in the
                            // DataTable.
                            da2.Fill(tabelka2);
                            polaczone.Close();


                            // Only the first matching row is used. Position 1 is read as the piece
                            // count and position 2 as the drawing reference, so this depends on
                            // the column order returned by select *. If the element has no row,
                            // Rows[0] throws and everything ends up in the catch. Convert.ToInt16
                            // parses with the current culture and accepts -32768 to 32767.
                            DataRow rowsa1 = tabelka2.Rows[0];
                            ilosc_sztuk = Convert.ToInt16(rowsa1.ItemArray[1].ToString());



                            using (DBText tekscik = new DBText())
                            {


                                // The piece count and the drawing reference share the element's
                                // row, at x+40 and x+50.
                                tekscik.TextString = "szt: " + ilosc_sztuk.ToString();
                                tekscik.HorizontalMode = TextHorizontalMode.TextLeft;   //Positions text with left side of text on insertion point
                                tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 40, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                tekscik.TextStyleId = id3;
                                tekscik.Height = 2;
                                tekscik.Layer = warstwazestawieniestali;
                                tekscik.ColorIndex = 2;
                                tekscik.WidthFactor = 0.7;
                                tekscik.Rotation = katlinii3tabela.Angle;

                                tekscik.TransformBy(macierzUcs);
                                btr.AppendEntity(tekscik);

                                tr.AddNewlyCreatedDBObject(tekscik, true);
                                grupaZestawienia.Append(tekscik.ObjectId);
                            }
                            using (DBText tekscik = new DBText())
                            {


                                tekscik.TextString = "rys: " + rowsa1.ItemArray[2].ToString();
                                tekscik.HorizontalMode = TextHorizontalMode.TextLeft;   //Positions text with left side of text on insertion point
                                tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 50, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                tekscik.TextStyleId = id3;
                                tekscik.Height = 2;
                                tekscik.Layer = warstwazestawieniestali;
                                tekscik.ColorIndex = 2;
                                tekscik.WidthFactor = 0.7;
                                tekscik.Rotation = katlinii3tabela.Angle;

                                tekscik.TransformBy(macierzUcs);
                                btr.AppendEntity(tekscik);

                                tr.AddNewlyCreatedDBObject(tekscik, true);
                                grupaZestawienia.Append(tekscik.ObjectId);
                            }

                            // The cursor moves past the element's header row, so the first bar row
                            // goes 4 units lower.
                            offsettext2 += 4;
                            #endregion

                            polaczone.Open();
                            cmd2 = polaczone.CreateCommand();
                            cmd2.CommandType = System.Data.CommandType.Text;
                            // This query fetches all bar rows of the element, regardless of
                            // diameter or grade.
                            cmd2.CommandText = "select * from tabelapretow where [Element] = @element";
                            cmd2.Parameters.AddWithValue("@element", elementy[i]);

                            cmd2.ExecuteNonQuery();
                            DataTable tabelka4 = new DataTable();

                            da2 = new SQLiteDataAdapter(cmd2);
                            da2.Fill(tabelka4);
                            polaczone.Close();



                            // With no bar rows, the element gets just a separator at the bottom of
                            // the current row and a message on that row, then the cursor moves one
                            // row. Such an element adds nothing to suma2.
                            if (tabelka4.Rows.Count == 0)
                            {
                                using (Line linirozm6 = new Line())                                             // LINIA DLA POPRAWNEGO RYSOWANIA
                                {

                                    linirozm6.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 28 - offsettext2, point_of_zest0.Z);
                                    linirozm6.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 28 - offsettext2, point_of_zest.Z);
                                    linirozm6.Layer = warstwazestawieniestali;
                                    linirozm6.TransformBy(macierzUcs);
                                    linirozm6.ColorIndex = 1;
                                    btr.AppendEntity(linirozm6);
                                    tr.AddNewlyCreatedDBObject(linirozm6, true);
                                    grupaZestawienia.Append(linirozm6.ObjectId);

                                }

                                using (DBText tekscik = new DBText())  // BRAK DANYCH TABLICOWYCH
                                {
                                    tekscik.TextString = "Element nie posiada zdefiniowanego zbrojenia";
                                    tekscik.HorizontalMode = TextHorizontalMode.TextLeft;   //Positions text with left side of text on insertion point
                                    tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 2, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                    tekscik.TextStyleId = id3;
                                    tekscik.Height = 1.75;
                                    tekscik.Layer = warstwazestawieniestali;
                                    tekscik.ColorIndex = 7; //White,black
                                    tekscik.WidthFactor = 0.7;
                                    tekscik.Rotation = katlinii3tabela.Angle;

                                    tekscik.TransformBy(macierzUcs);
                                    btr.AppendEntity(tekscik);

                                    tr.AddNewlyCreatedDBObject(tekscik, true);
                                    grupaZestawienia.Append(tekscik.ObjectId);
                                    offsettext2 += 4;
                                }
                            }

                            // Jeżeli znajdzie konkretny element w tabeli tabelka4.Rows.Count > 0 
                            else
                            {
                                // sumaposrednicy collects the steel mass of one piece of this
                                // element. nr_kolumny is the column slot of the current bar and
                                // starts at 0 for each element.
                                double sumaposrednicy = 0;              //Łączna masa prętów elementu
                                int nr_kolumny = 0;


                                // Each row of tabelapretow is read by position: [0] bar number,
                                // [1] count, [2] diameter, [3] length in metres, [4] grade.
                                for (int s = 0; s < tabelka4.Rows.Count; s++)
                                {
                                    DataRow rowsa2 = tabelka4.Rows[s];

                                    using (DBText tekscik = new DBText())
                                    {
                                        // The bar number is right-aligned at x+5, inside the 0–8
                                        // cell.
                                        tekscik.TextString = rowsa2.ItemArray[0].ToString();
                                        tekscik.HorizontalMode = TextHorizontalMode.TextRight;
                                        tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 5, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                        tekscik.TextStyleId = id3;
                                        tekscik.Height = 1.75;
                                        tekscik.Layer = warstwazestawieniestali;
                                        tekscik.ColorIndex = 1;
                                        tekscik.WidthFactor = 0.7;
                                        tekscik.Rotation = katlinii3tabela.Angle;
                                        tekscik.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik);

                                        tr.AddNewlyCreatedDBObject(tekscik, true);
                                        grupaZestawienia.Append(tekscik.ObjectId);
                                    }

                                    using (DBText tekscik = new DBText())
                                    {
                                        // Commas become dots, so the diameter shows with a dot
                                        // whichever separator was stored.
                                        tekscik.TextString = rowsa2.ItemArray[2].ToString().Replace(",", ".");
                                        tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                                        tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 12, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                        tekscik.TextStyleId = id3;
                                        tekscik.Height = 1.75;
                                        tekscik.Layer = warstwazestawieniestali;
                                        tekscik.ColorIndex = 1;
                                        tekscik.WidthFactor = 0.7;
                                        tekscik.Rotation = katlinii3tabela.Angle;
                                        tekscik.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik);
                                        tr.AddNewlyCreatedDBObject(tekscik, true);
                                        grupaZestawienia.Append(tekscik.ObjectId);
                                    }

                                    using (DBText tekscik = new DBText())
                                    {
                                        tekscik.TextString = rowsa2.ItemArray[4].ToString();
                                        tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                                        tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 22, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                        tekscik.TextStyleId = id3;
                                        tekscik.Height = 1.75;
                                        tekscik.Layer = warstwazestawieniestali;
                                        tekscik.ColorIndex = 1;
                                        tekscik.WidthFactor = 0.7;
                                        tekscik.Rotation = katlinii3tabela.Angle;
                                        tekscik.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik);
                                        tr.AddNewlyCreatedDBObject(tekscik, true);
                                        grupaZestawienia.Append(tekscik.ObjectId);
                                    }

                                    using (DBText tekscik = new DBText())
                                    {
                                        tekscik.TextString = rowsa2.ItemArray[1].ToString();
                                        tekscik.HorizontalMode = TextHorizontalMode.TextMid;
                                        tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 34, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                        tekscik.TextStyleId = id3;
                                        tekscik.Height = 1.75;
                                        tekscik.Layer = warstwazestawieniestali;
                                        tekscik.ColorIndex = 1;
                                        tekscik.WidthFactor = 0.7;
                                        tekscik.Rotation = katlinii3tabela.Angle;
                                        tekscik.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik);
                                        tr.AddNewlyCreatedDBObject(tekscik, true);
                                        grupaZestawienia.Append(tekscik.ObjectId);
                                    }

                                    using (DBText tekscik = new DBText())
                                    {
                                        // The length is stored in metres; multiplying by 100 and
                                        // rounding gives whole centimetres. For example, 2.347
                                        // becomes 234.7 and then 235. Math.Round rounds a .5
                                        // midpoint to the even neighbour, so 234.5 gives 234. The
                                        // text is parsed with the current culture.
                                        Double dlugosc_preta = Convert.ToDouble(rowsa2.ItemArray[3].ToString());
                                        tekscik.TextString = Math.Round(dlugosc_preta * 100).ToString().Replace(",", ".");
                                        tekscik.HorizontalMode = TextHorizontalMode.TextRight;
                                        tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 55, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                        tekscik.TextStyleId = id3;
                                        tekscik.Height = 1.75;
                                        tekscik.Layer = warstwazestawieniestali;
                                        tekscik.ColorIndex = 1;
                                        tekscik.WidthFactor = 0.7;
                                        tekscik.Rotation = katlinii3tabela.Angle;

                                        tekscik.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik);

                                        tr.AddNewlyCreatedDBObject(tekscik, true);
                                        grupaZestawienia.Append(tekscik.ObjectId);
                                    }



                                    // Every row of tablicakolumn is checked, and Length / 3 is
                                    // taken as the row count, with entries read at indices 0 to 2.
                                    // The last row whose grade and diameter both match sets
                                    // nr_kolumny. If none matches, nr_kolumny keeps its value from
                                    // the previous bar, or 0 for the first bar of the element.
                                    for (int gfd = 0; gfd < tablicakolumn.Length / 3; gfd++)
                                    {
                                        if ((tablicakolumn[gfd, 1].ToString() == rowsa2.ItemArray[4].ToString() && tablicakolumn[gfd, 2].ToString() ==
                                                         rowsa2.ItemArray[2].ToString().Replace(",", ".")))
                                        {
                                            nr_kolumny = Convert.ToInt16(tablicakolumn[gfd, 0].ToString());
                                        }
                                    }

                                    Double ss = Convert.ToDouble(rowsa2.ItemArray[3].ToString());
                                    // Total length of this bar item in metres, using the length
                                    // already rounded to whole centimetres. For example, 2.347 m
                                    // with a count of 4 gives 235 × 4 / 100 = 9.40.
                                    Double ss2 = Math.Round(ss * 100, 0) * Convert.ToInt16(rowsa2.ItemArray[1].ToString()) / 100;

                                    // The value is formatted with the invariant culture and two
                                    // decimals. The following String.Format gets a string
                                    // argument, so the text is that string unchanged.
                                    string dlugosczaok2 = Math.Round(ss2, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");
                                    using (DBText tekscik = new DBText())
                                    {
                                        tekscik.TextString = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", dlugosczaok2);
                                        tekscik.HorizontalMode = TextHorizontalMode.TextRight;
                                        tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        // Right-aligned in column slot nr at x+74.5 + 15·nr, that
                                        // is 5.5 units inside the cell's right divider. Slot 0
                                        // gives 74.5 (cell 65–80); slot 2 gives 104.5 (cell
                                        // 95–110). The cursor moves inside this block, so each bar
                                        // takes its own row.
                                        tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 74.5 + nr_kolumny * 15, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                        tekscik.TextStyleId = id3;
                                        tekscik.Height = 1.75;
                                        tekscik.Layer = warstwazestawieniestali;
                                        tekscik.ColorIndex = 1;
                                        tekscik.WidthFactor = 0.7;
                                        tekscik.Rotation = katlinii3tabela.Angle;

                                        tekscik.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik);

                                        tr.AddNewlyCreatedDBObject(tekscik, true);
                                        grupaZestawienia.Append(tekscik.ObjectId);
                                        offsettext2 += 4;
                                    }
                                }

                                //Kolumny tekst po warunkach
                                for (int z = 0; z < tablicakolumn.Length / 3; z++)   //kolumny   
                                {
                                    polaczone.Open();
                                    cmd2 = polaczone.CreateCommand();
                                    cmd2.CommandType = System.Data.CommandType.Text;
                                    cmd2.CommandText = "select * from tabelapretow where [Element] = @element and [Ø] = @srednica and [Stal] = @stal";
                                    cmd2.Parameters.AddWithValue("@element", elementy[i]);
                                    cmd2.Parameters.AddWithValue("@srednica", tablicakolumn[z, 2].ToString().Replace(",", "."));
                                    cmd2.Parameters.AddWithValue("@stal", tablicakolumn[z, 1].ToString().Replace(",", "."));

                                    cmd2.ExecuteNonQuery();
                                    DataTable tabelka16 = new DataTable();

                                    da2 = new SQLiteDataAdapter(cmd2);
                                    da2.Fill(tabelka16);
                                    polaczone.Close();

                                    int loklist = 0;
                                    string masa_tekst;
                                    // This is the same linear search as for the header row: it
                                    // finds the column's diameter in srednice to pick its unit
                                    // mass from masy. The mass text has its comma turned into a
                                    // dot and is parsed with the invariant culture into kg per
                                    // metre.
                                    for (int pp = 0; pp < srednice.Count(); pp++)
                                    {
                                        if (tablicakolumn[z, 2] == srednice[pp])
                                        {
                                            break;
                                        }
                                        else loklist++;
                                    }

                                    //ciężar wszystkich prętów
                                    masa_tekst = masy[loklist].Replace(",", ".");                  // podmianka przecinka na kropkę przed konwersja na wartość double
                                    double masa_jednostkowa = Convert.ToDouble(masa_tekst, System.Globalization.CultureInfo.InvariantCulture);
                                    double dlugosc_kolumny = 0;
                                    double masa_kolumny = 0;

                                    if (tabelka16.Rows.Count != 0)
                                    {
                                        // The same rounding as for each bar: the column length is
                                        // the sum of count × round(length × 100) / 100. Bars of
                                        // 9.40 m and 3.00 m in the same column give 12.40.
                                        for (int s = 0; s < tabelka16.Rows.Count; s++)
                                        {
                                            DataRow rowsa3 = tabelka16.Rows[s];
                                            Double dlpr = Convert.ToDouble( rowsa3.ItemArray[3].ToString());
                                            dlpr = Math.Round(dlpr * 100, 0);
                                            dlugosc_kolumny += Convert.ToInt16(rowsa3.ItemArray[1].ToString()) * dlpr / 100;
                                        }
                                    }
                                    using (DBText tekscik = new DBText())
                                    {
                                        // A column with no matching bars, or a zero total, shows a
                                        // single space instead of 0.00.
                                        if (dlugosc_kolumny == 0)
                                        {
                                            tekscik.TextString = " ";
                                        }
                                        else
                                        {
                                            string dlugosczaok3 = Math.Round(dlugosc_kolumny, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");

                                            tekscik.TextString = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", dlugosczaok3);
                                        }

                                        tekscik.HorizontalMode = TextHorizontalMode.TextRight;
                                        tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        // The cursor does not move inside this loop, so all column
                                        // totals share one row. That row later gets the "Suma
                                        // długości. [m]" label.
                                        tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 74.5 + Convert.ToInt16(tablicakolumn[z, 0].ToString()) * 15, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                        tekscik.TextStyleId = id3;
                                        tekscik.Height = 1.75;
                                        tekscik.Layer = warstwazestawieniestali;
                                        tekscik.ColorIndex = 1;
                                        tekscik.WidthFactor = 0.7;
                                        tekscik.Rotation = katlinii3tabela.Angle;

                                        tekscik.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik);

                                        tr.AddNewlyCreatedDBObject(tekscik, true);
                                        grupaZestawienia.Append(tekscik.ObjectId);
                                    }
                                    // Column mass is kg per metre times metres. For example, a
                                    // masy entry of "0,888" and 9.40 m give 8.3472, shown as 8.35.
                                    // The column mass is added to the mass of one piece whether or
                                    // not its text was left blank.
                                    masa_kolumny = masa_jednostkowa * dlugosc_kolumny;
                                    sumaposrednicy = sumaposrednicy + masa_kolumny;

                                    using (DBText tekscik = new DBText())
                                    {
                                        if (dlugosc_kolumny == 0)
                                        {
                                            tekscik.TextString = " ";
                                        }
                                        else
                                        {
                                            string dlugosczaok3 = Math.Round(masa_kolumny, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");
                                            tekscik.TextString = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", dlugosczaok3);

                                        }
                                        tekscik.HorizontalMode = TextHorizontalMode.TextRight;
                                        tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        // The mass goes 4 units lower, at -30 - cursor, which is
                                        // the next row down. That row gets the "Masa prętów. [kg]"
                                        // label.
                                        tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 74.5 + Convert.ToInt16(tablicakolumn[z, 0].ToString()) * 15, point_of_zest0.Y - 30 - offsettext2, point_of_zest0.Z);
                                        tekscik.TextStyleId = id3;
                                        tekscik.Height = 1.75;
                                        tekscik.Layer = warstwazestawieniestali;
                                        tekscik.ColorIndex = 1;
                                        tekscik.WidthFactor = 0.7;
                                        tekscik.Rotation = katlinii3tabela.Angle;

                                        tekscik.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik);

                                        tr.AddNewlyCreatedDBObject(tekscik, true);
                                        grupaZestawienia.Append(tekscik.ObjectId);
                                    }
                                }



                                // This separator closes the last bar row, or the header row if the
                                // loop drew no bar.
                                using (Line linirozm6 = new Line())
                                {

                                    linirozm6.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 28 - offsettext2, point_of_zest0.Z);
                                    linirozm6.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 28 - offsettext2, point_of_zest.Z);
                                    linirozm6.Layer = warstwazestawieniestali;
                                    linirozm6.TransformBy(macierzUcs);
                                    linirozm6.ColorIndex = 1;

                                    btr.AppendEntity(linirozm6);

                                    tr.AddNewlyCreatedDBObject(linirozm6, true);
                                    grupaZestawienia.Append(linirozm6.ObjectId);

                                }


                                // The label is written on the row that already holds the column
                                // lengths, and then the cursor moves on.
                                using (DBText tekscik5 = new DBText())
                                {

                                    tekscik5.TextString = "Suma długości. [m]";
                                    tekscik5.HorizontalMode = TextHorizontalMode.TextLeft;   //Positions text with left side of text on insertion point
                                    tekscik5.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    tekscik5.AlignmentPoint = new Point3d(point_of_zest0.X + 2, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                    tekscik5.TextStyleId = id3;
                                    tekscik5.Height = 1.75;
                                    tekscik5.Layer = warstwazestawieniestali;
                                    tekscik5.ColorIndex = 1;
                                    tekscik5.WidthFactor = 0.7;
                                    tekscik5.Rotation = katlinii3tabela.Angle;
                                    tekscik5.TransformBy(macierzUcs);
                                    btr.AppendEntity(tekscik5);
                                    tr.AddNewlyCreatedDBObject(tekscik5, true);
                                    grupaZestawienia.Append(tekscik5.ObjectId);


                                    offsettext2 += 4;
                                }

                                using (Line linirozm6 = new Line())
                                {

                                    linirozm6.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 28 - offsettext2, point_of_zest0.Z);
                                    linirozm6.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 28 - offsettext2, point_of_zest.Z);
                                    linirozm6.Layer = warstwazestawieniestali;
                                    linirozm6.TransformBy(macierzUcs);
                                    linirozm6.ColorIndex = 1;
                                    btr.AppendEntity(linirozm6);
                                    tr.AddNewlyCreatedDBObject(linirozm6, true);
                                    grupaZestawienia.Append(linirozm6.ObjectId);

                                }

                                // The label is written on the row that holds the column masses
                                // written 4 units lower above.
                                using (DBText tekscik4 = new DBText())
                                {

                                    tekscik4.TextString = "Masa prętów. [kg]";
                                    tekscik4.HorizontalMode = TextHorizontalMode.TextLeft;   //Positions text with left side of text on insertion point
                                    tekscik4.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    tekscik4.AlignmentPoint = new Point3d(point_of_zest0.X + 2, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                    tekscik4.TextStyleId = id3;
                                    tekscik4.Height = 1.75;
                                    tekscik4.Layer = warstwazestawieniestali;
                                    tekscik4.ColorIndex = 1;
                                    tekscik4.WidthFactor = 0.7;
                                    tekscik4.Rotation = katlinii3tabela.Angle;
                                    tekscik4.TransformBy(macierzUcs);
                                    btr.AppendEntity(tekscik4);
                                    tr.AddNewlyCreatedDBObject(tekscik4, true);
                                    grupaZestawienia.Append(tekscik4.ObjectId);

                                    offsettext2 += 4;
                                }

                                // Drawn after the cursor moved, so the mass of one piece lands on
                                // the row labelled "Masa 1 sztuki". X is x+65 + (kolumn·15)/2 with
                                // integer division: kolumn = 3 gives 45 / 2 = 22, so the value is
                                // right-aligned at x+87.
                                using (DBText tekscik5 = new DBText())
                                {
                                    string dlugosczaok3 = Math.Round(sumaposrednicy, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");
                                    tekscik5.TextString = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", dlugosczaok3);

                                    tekscik5.HorizontalMode = TextHorizontalMode.TextRight;
                                    tekscik5.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    tekscik5.AlignmentPoint = new Point3d(point_of_zest0.X + 65 + (kolumn * 15) / 2, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                    tekscik5.TextStyleId = id3;
                                    tekscik5.Height = 2;

                                    tekscik5.Layer = warstwazestawieniestali;
                                    tekscik5.ColorIndex = 2;
                                    tekscik5.WidthFactor = 0.7;
                                    tekscik5.Rotation = katlinii3tabela.Angle;
                                    tekscik5.TransformBy(macierzUcs);
                                    btr.AppendEntity(tekscik5);
                                    tr.AddNewlyCreatedDBObject(tekscik5, true);
                                    grupaZestawienia.Append(tekscik5.ObjectId);
                                }



                                //linia pozioma nad "Masa 1 sztuki"
                                using (Line linirozm6 = new Line())
                                {

                                    linirozm6.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 28 - offsettext2, point_of_zest0.Z);
                                    linirozm6.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 28 - offsettext2, point_of_zest.Z);
                                    linirozm6.Layer = warstwazestawieniestali;
                                    linirozm6.TransformBy(macierzUcs);
                                    linirozm6.ColorIndex = 1;
                                    btr.AppendEntity(linirozm6);

                                    tr.AddNewlyCreatedDBObject(linirozm6, true);
                                    grupaZestawienia.Append(linirozm6.ObjectId);

                                }


                                using (DBText tekscik4 = new DBText())
                                {

                                    tekscik4.TextString = "Masa 1 sztuki. [kg]";
                                    tekscik4.HorizontalMode = TextHorizontalMode.TextLeft;   //Positions text with left side of text on insertion point
                                    tekscik4.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    tekscik4.AlignmentPoint = new Point3d(point_of_zest0.X + 2, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                    tekscik4.TextStyleId = id3;
                                    tekscik4.Height = 1.75;
                                    tekscik4.Layer = warstwazestawieniestali;
                                    tekscik4.ColorIndex = 1;
                                    tekscik4.WidthFactor = 0.7;
                                    tekscik4.Rotation = katlinii3tabela.Angle;
                                    tekscik4.TransformBy(macierzUcs);
                                    btr.AppendEntity(tekscik4);
                                    tr.AddNewlyCreatedDBObject(tekscik4, true);
                                    grupaZestawienia.Append(tekscik4.ObjectId);

                                    offsettext2 += 4;
                                }
                                

                                // Only for more than one piece, sumaposrednicy is multiplied and
                                // shown on an extra row. For example, 12.50 kg per piece × 3
                                // pieces gives 37.50 next to "Masa 3 sztuk. [kg]". With a count of
                                // 1 or less, no row is added and the value stays the mass of one
                                // piece.
                                if (ilosc_sztuk > 1)            //sprawdzenie czy ilość sztuk jest > niż 1
                                {
                                    sumaposrednicy = sumaposrednicy * ilosc_sztuk;

                                    using (DBText tekscik5 = new DBText())
                                    {

                                        string dlugosczaok = Math.Round(sumaposrednicy, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");

                                        tekscik5.TextString = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", dlugosczaok);
                                        tekscik5.HorizontalMode = TextHorizontalMode.TextRight;
                                        tekscik5.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        tekscik5.AlignmentPoint = new Point3d(point_of_zest0.X + 65 + (kolumn * 15) / 2, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                        tekscik5.TextStyleId = id3;
                                        tekscik5.Height = 2;
                                        tekscik5.Layer = warstwazestawieniestali;
                                        tekscik5.ColorIndex = 2;
                                        tekscik5.WidthFactor = 0.7;
                                        tekscik5.Rotation = katlinii3tabela.Angle;
                                        tekscik5.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik5);
                                        tr.AddNewlyCreatedDBObject(tekscik5, true);
                                        grupaZestawienia.Append(tekscik5.ObjectId);
                                    }


                                    using (Line linirozm6 = new Line())
                                    {

                                        linirozm6.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 28 - offsettext2, point_of_zest0.Z);
                                        linirozm6.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 28 - offsettext2, point_of_zest.Z);
                                        linirozm6.Layer = warstwazestawieniestali;
                                        linirozm6.TransformBy(macierzUcs);
                                        linirozm6.ColorIndex = 1;
                                        btr.AppendEntity(linirozm6);
                                        tr.AddNewlyCreatedDBObject(linirozm6, true);
                                        grupaZestawienia.Append(linirozm6.ObjectId);

                                    }

                                    using (DBText tekscik4 = new DBText())
                                    {

                                        tekscik4.TextString = "Masa " + ilosc_sztuk.ToString() + " sztuk. [kg]";
                                        tekscik4.HorizontalMode = TextHorizontalMode.TextLeft;   //Positions text with left side of text on insertion point
                                        tekscik4.VerticalMode = TextVerticalMode.TextVerticalMid;
                                        tekscik4.AlignmentPoint = new Point3d(point_of_zest0.X + 2, point_of_zest0.Y - 26 - offsettext2, point_of_zest0.Z);
                                        tekscik4.TextStyleId = id3;
                                        tekscik4.Height = 1.75;
                                        tekscik4.Layer = warstwazestawieniestali;
                                        tekscik4.ColorIndex = 1;
                                        tekscik4.WidthFactor = 0.7;
                                        tekscik4.Rotation = katlinii3tabela.Angle;
                                        tekscik4.TransformBy(macierzUcs);
                                        btr.AppendEntity(tekscik4);
                                        tr.AddNewlyCreatedDBObject(tekscik4, true);
                                        grupaZestawienia.Append(tekscik4.ObjectId);

                                        offsettext2 += 4;
                                    }



                                }

                                // The element's total, multiplied by the piece count when it is
                                // more than 1, is added to the grand total.
                                suma2 = suma2 + sumaposrednicy;
                            }
                        }

                        // sumaposuma2 starts at 0, so it equals the final cursor. For example, one
                        // element with 2 bars and 3 pieces gives 4 + 8 + 4 + 4 + 4 + 4 = 28.
                        sumaposuma2 = sumaposuma2 + offsettext2;

                        #region sumowanie wszystkich prętów

                        using (DBText tekscik = new DBText())
                        {
                            tekscik.TextString = "Całkowita masa stali zbrojeniowej [kg]";
                            tekscik.HorizontalMode = TextHorizontalMode.TextLeft;   //Positions text with left side of text on insertion point
                            tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                            // The grand-total row is centred at -27 - cursor, just below the last
                            // separator at -28 - cursor, in height 3 and ACI colour 3. Its value
                            // is right-aligned at the same X as the element totals.
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 2, point_of_zest0.Y - 27 - sumaposuma2, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 3;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 3;  //zielony
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;

                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);

                            tr.AddNewlyCreatedDBObject(tekscik, true);
                            grupaZestawienia.Append(tekscik.ObjectId);
                        }
                        using (DBText tekscik = new DBText())
                        {
                            string dlugosczaok3 = Math.Round(suma2, 2).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).Replace(",", ".");

                            tekscik.TextString = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", dlugosczaok3);
                            tekscik.HorizontalMode = TextHorizontalMode.TextRight;
                            tekscik.VerticalMode = TextVerticalMode.TextVerticalMid;
                            tekscik.AlignmentPoint = new Point3d(point_of_zest0.X + 65 + ((kolumn * 15) / 2), point_of_zest0.Y - 27 - sumaposuma2, point_of_zest0.Z);
                            tekscik.TextStyleId = id3;
                            tekscik.Height = 3;
                            tekscik.Layer = warstwazestawieniestali;
                            tekscik.ColorIndex = 3; // zielony
                            tekscik.WidthFactor = 0.7;
                            tekscik.Rotation = katlinii3tabela.Angle;

                            tekscik.TransformBy(macierzUcs);
                            btr.AppendEntity(tekscik);

                            tr.AddNewlyCreatedDBObject(tekscik, true);
                            grupaZestawienia.Append(tekscik.ObjectId);
                        }

                        using (Line linirozm6 = new Line())
                        {

                            // The bottom edge is at -31 - cursor; with a cursor of 28 it sits at
                            // -59. Unlike the other lines, no ColorIndex is set here.
                            linirozm6.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 31 - sumaposuma2, point_of_zest0.Z);
                            linirozm6.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 31 - sumaposuma2, point_of_zest.Z);
                            linirozm6.Layer = warstwazestawieniestali;
                            linirozm6.TransformBy(macierzUcs);

                            btr.AppendEntity(linirozm6);
                            tr.AddNewlyCreatedDBObject(linirozm6, true);
                            grupaZestawienia.Append(linirozm6.ObjectId);

                        }

                        using (Line linirozm6 = new Line())
                        {

                            // The left edge of the body starts at -24, where the header edge
                            // ended, and goes down to the bottom line. The right edge below does
                            // the same at the X of point_of_zest.
                            linirozm6.StartPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 24, point_of_zest0.Z);
                            linirozm6.EndPoint = new Point3d(point_of_zest0.X, point_of_zest0.Y - 31 - sumaposuma2, point_of_zest0.Z);
                            linirozm6.Layer = warstwazestawieniestali;
                            linirozm6.TransformBy(macierzUcs);

                            btr.AppendEntity(linirozm6);
                            tr.AddNewlyCreatedDBObject(linirozm6, true);
                            grupaZestawienia.Append(linirozm6.ObjectId);

                        }

                        using (Line linirozm6 = new Line())
                        {

                            linirozm6.StartPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 24, point_of_zest.Z);
                            linirozm6.EndPoint = new Point3d(point_of_zest.X, point_of_zest.Y - 31 - sumaposuma2, point_of_zest.Z);
                            linirozm6.Layer = warstwazestawieniestali;
                            linirozm6.TransformBy(macierzUcs);

                            btr.AppendEntity(linirozm6);
                            tr.AddNewlyCreatedDBObject(linirozm6, true);
                            grupaZestawienia.Append(linirozm6.ObjectId);

                        }


                        #endregion





                        #endregion

                        #endregion

                        #endregion

                        // drag i drop


                        foreach (ObjectId objId in grupaZestawienia.GetAllEntityIds())
                        {
                            // Each grouped entity is opened again for write in the same
                            // transaction and handed to the jig, so the jig can move the objects
                            // that are already in the database.
                            Entity ent = (Entity)tr.GetObject(objId, OpenMode.ForWrite);
                            jig.AddEntity(ent);
                        }

                        #region PRZECIĄGANIE


                        // The drag ends with OK only when the user picks a point. The entities are
                        // then moved for good and everything is
                        // committed. Cancelling aborts the transaction and removes the whole
                        // table, layer and style changes included.
                        PromptResult pr3 = editor.Drag(jig);

                        if (pr3.Status == PromptStatus.OK)
                        {
                            // The jig applies its final placement to the entities before Commit,
                            // so the moved positions are the ones saved.
                            jig.TransformEntities();

                            tr.Commit();
                        }
                        else
                        {
                            tr.Abort();
                        }

                        #endregion
                    }
                }
            }

            catch (System.Exception ex)
            {
                // The full exception text, including the stack trace, goes to the command line of
                // whichever document is active at that moment.
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString());
            }
        }
    }

}
