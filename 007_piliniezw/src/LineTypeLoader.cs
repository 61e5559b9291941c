/*
 * Registers a command that adds five dash-and-gap linetypes, all named with the PI_ prefix, to the
 * active drawing's linetype table. Each linetype is built and added only if no linetype with that
 * name already exists. All of them are added inside one transaction, which is committed once at
 * the end.
 */
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;

using ZwSoft.ZwCAD.Colors;

using ZwSoft.ZwCAD.ApplicationServices;


namespace pi_linie_zw
{
    public class LineTypeLoader
    {
        /// <summary>
        /// Modal means the command cannot be started while another command is running.
        /// </summary>
        [CommandMethod("XY_dodajlinie", CommandFlags.Modal)]
        public void Dodaj_line()
        {

            var doc = Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;
            // The using block disposes the transaction. If anything throws before Commit, none of
            // the new linetypes are kept.
            var tr = db.TransactionManager.StartTransaction();
            string prefiks = "PI_";
            using (tr)
            {
                {
                    // The table is opened for write because every Add below changes it.
                    LinetypeTable lt = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForWrite);

                    // Existing names are skipped, not updated, so running the command again leaves
                    // earlier records unchanged.
                    if (!lt.Has(prefiks + "KRESKOWA(13mm)"))
                    {
                        LinetypeTableRecord kresk13 = new LinetypeTableRecord();
                        kresk13.Name = prefiks + "KRESKOWA(13mm)";
                        kresk13.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA GR.13mm";
                        // Positive lengths are dashes and negative ones are gaps. PatternLength is
                        // the sum of their absolute values: 15.6 + 3.9 = 19.5.
                        kresk13.PatternLength = 19.5;
                        kresk13.NumDashes = 2;
                        kresk13.SetDashLengthAt(0, 15.6);
                        kresk13.SetDashLengthAt(1, -3.9);
                        ObjectId objId = lt.Add(kresk13);
                        tr.AddNewlyCreatedDBObject(kresk13, true);
                    }

                    if (!lt.Has(prefiks + "KRESKOWA_ODST(13mm)"))
                    {
                        LinetypeTableRecord odst13 = new LinetypeTableRecord();
                        odst13.Name = prefiks + "KRESKOWA_ODST(13mm)";
                        odst13.AsciiDescription = "PN-EN ISO 128-20:2002, KRESKOWA Z ODSTĘPAMI GR.13mm";
                        // One dash and a long gap: 15.6 + 23.4 = 39.0.
                        odst13.PatternLength = 39.0;
                        odst13.NumDashes = 2;
                        odst13.SetDashLengthAt(0, 15.6);
                        odst13.SetDashLengthAt(1, -23.4);
                        ObjectId objId = lt.Add(odst13);
                        tr.AddNewlyCreatedDBObject(odst13, true);
                    }

                    if (!lt.Has(prefiks + "KRESKA_KROPKA(13mm)"))
                    {
                        LinetypeTableRecord kresk_kropka13 = new LinetypeTableRecord();
                        kresk_kropka13.Name = prefiks + "KRESKA_KROPKA(13mm)";
                        kresk_kropka13.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA I KROPKA GR.13mm";
                        // The 0.65 element draws a short dot between two 3.9 gaps: 31.2 + 3.9 +
                        // 0.65 + 3.9 = 39.65.
                        kresk_kropka13.PatternLength = 39.65;
                        kresk_kropka13.NumDashes = 4;
                        kresk_kropka13.SetDashLengthAt(0, 31.2);
                        kresk_kropka13.SetDashLengthAt(1, -3.9);
                        kresk_kropka13.SetDashLengthAt(2, 0.65);
                        kresk_kropka13.SetDashLengthAt(3, -3.9);
                        ObjectId objId = lt.Add(kresk_kropka13);
                        tr.AddNewlyCreatedDBObject(kresk_kropka13, true);
                    }

                    if (!lt.Has(prefiks + "KRESKA_2xKROPKA(13mm)"))
                    {
                        LinetypeTableRecord kresk_2kropki13 = new LinetypeTableRecord();
                        kresk_2kropki13.Name = prefiks + "KRESKA_2xKROPKA(13mm)";
                        kresk_2kropki13.AsciiDescription = "PN-EN ISO 128-20:2002, DŁUGA KRESKA 2xKROPKA GR.13mm";
                        // This adds one more dot-and-gap pair to the previous pattern: 39.65 +
                        // 0.65 + 3.9 = 44.20.
                        kresk_2kropki13.PatternLength = 44.20;
                        kresk_2kropki13.NumDashes = 6;
                        kresk_2kropki13.SetDashLengthAt(0, 31.2);
                        kresk_2kropki13.SetDashLengthAt(1, -3.9);
                        kresk_2kropki13.SetDashLengthAt(2, 0.65);
                        kresk_2kropki13.SetDashLengthAt(3, -3.9);
                        kresk_2kropki13.SetDashLengthAt(4, 0.65);
                        kresk_2kropki13.SetDashLengthAt(5, -3.9);
                        ObjectId objId = lt.Add(kresk_2kropki13);
                        tr.AddNewlyCreatedDBObject(kresk_2kropki13, true);
                    }

                    // The text element below needs the id of a text style. The "Standard" entry is
                    // read from this table.
                    TextStyleTable textstyle = (TextStyleTable)tr.GetObject(db.TextStyleTableId, OpenMode.ForRead);

                    if (!lt.Has(prefiks + "XY"))
                    {
                        LinetypeTableRecord inicjalyKod = new LinetypeTableRecord();
                        inicjalyKod.Name = prefiks + "XY";
                        inicjalyKod.AsciiDescription = "Inicjały autora";
                        inicjalyKod.PatternLength = 29.50;
                        // Elements: a 15.6 dash, a 3.9 gap that carries the text, and a 10.0 gap.
                        // The total is 29.50.
                        inicjalyKod.NumDashes = 3;
                        inicjalyKod.SetDashLengthAt(0, 15.6);
                        inicjalyKod.SetDashLengthAt(1, -3.9);
                        // A text element is set through the shape setters on the same index as the
                        // gap it sits in. Shape number 0 together with SetTextAt marks it as text
                        // rather than a shape.
                        inicjalyKod.SetShapeStyleAt(1, textstyle["Standard"]);
                        inicjalyKod.SetShapeNumberAt(1, 0);
                        // Offset (-1, -1) moves the text back along the line and below it, so it
                        // sits inside the gaps around it.
                        inicjalyKod.SetShapeOffsetAt(1, new ZwSoft.ZwCAD.Geometry.Vector2d(-1, -1));
                        inicjalyKod.SetShapeScaleAt(1, 3.9);
                        // With false, rotation 0 is measured from the line's direction rather than
                        // fixed to the UCS, so the text turns with the line.
                        inicjalyKod.SetShapeIsUcsOrientedAt(1, false);
                        inicjalyKod.SetShapeRotationAt(1, 0);
                        inicjalyKod.SetTextAt(1, "XY");
                        inicjalyKod.SetDashLengthAt(2, -10.0);
                        ObjectId objId = lt.Add(inicjalyKod);
                        tr.AddNewlyCreatedDBObject(inicjalyKod, true);
                    }
                    // Commit sits after all the Has checks, so the new records are saved together
                    // or not at all.
                    tr.Commit();
                }
            }
        }
    }
}
