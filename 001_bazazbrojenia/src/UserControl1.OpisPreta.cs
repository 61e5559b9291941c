/*
 * Reads rebar data from a SQLite file named bazazbrojenia.wgd, kept in the folder returned by
 * sciezka_do_dokumentu(), and draws a bar label into the active ZwCAD drawing. The query helpers
 * each open their own connection, fill a DataTable and close the connection before turning rows
 * into string arrays or counts. Tablica_kolumn and Zliczkolumnywszystko both walk the srednice and
 * stale lists to find which diameter and steel pairs exist in the bar table. A button click copies
 * the grid selection into Settings1 and calls RysujOpisPreta. That method builds the label text
 * and a rounded frame in one transaction, lets the user drag them into place with a jig, and
 * commits only if the drag is accepted.
 */
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.Internal;

using System;
using System.Data;

using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Documents;

using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using Application = ZwSoft.ZwCAD.ApplicationServices.Application;


namespace baza_zbrojenia
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Returns the first column of every row of bazaelementow as strings, in table order; an
        /// empty table gives an empty array, not null.
        /// </summary>
        public string[] Pobierzdaneoelementachwszystko()
        {
            System.Data.DataTable tabelaelementow;
            DataRow rw1;

            // The database file is opened as SQLite version 3 at the document folder plus this
            // fixed name, so each query depends on the drawing having a folder.
            string sciezka = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie = new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");

            polaczenie.Open();
            System.Data.SQLite.SQLiteCommand polecenie = polaczenie.CreateCommand();
            polecenie.CommandType = System.Data.CommandType.Text;
            polecenie.CommandText = "select * from bazaelementow";

            polecenie.ExecuteNonQuery();

            tabelaelementow = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(polecenie);
            adapter.Fill(tabelaelementow);
            polaczenie.Close();

            //-------------------------zliczanie ilosci wierszy w tabeli

            int rekordow = tabelaelementow.Rows.Count;

            // The array is sized to the row count, so every slot is filled by the loop below.
            string[] tablica_elementow = new string[rekordow];


            if (rekordow > 0)
            {

                for (int i = 0; i < rekordow; i++)
                {
                    rw1 = tabelaelementow.Rows[i];
                    tablica_elementow[i] = rw1[0].ToString();

                }
            }



            return tablica_elementow;
        }
        /// <summary>
        /// Returns the rows of tabelapretow whose [Ø] column equals fi and whose [Stal] column
        /// equals stal; an empty table means that pair is absent.
        /// </summary>
        public System.Data.DataTable tablicastaliifi(string stal, string fi)
        {
            System.Data.DataTable tabelakolumn = new System.Data.DataTable();
            string sciezka = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie = new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");

            polaczenie.Open();
            System.Data.SQLite.SQLiteCommand polecenie = polaczenie.CreateCommand();
            polecenie.CommandType = System.Data.CommandType.Text;
            polecenie.CommandText = "select * from tabelapretow where [Ø] = @fi and [Stal] = @stal";
            // A null argument is sent as an empty string so the parameter is always bound; it then
            // matches only rows whose column holds an empty string.
            polecenie.Parameters.AddWithValue("@fi", fi ?? "");
            polecenie.Parameters.AddWithValue("@stal", stal ?? "");

            polecenie.ExecuteNonQuery();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(polecenie);
            adapter.Fill(tabelakolumn);
            polaczenie.Close();

            return tabelakolumn;

        }
        /// <summary>
        /// Builds one row per diameter and steel pair present in the bar table, ordered by diameter
        /// first and then steel, each row holding the running index, the steel and the diameter.
        /// </summary>
        public string[,] Tablica_kolumn()
        {
            //--------------------------------- tworzymy tablice ze stalami i srednicami z ktorej emerytuą dane do wybranego elementu
            //najpierw srednice

            string srednica;
            string stal;

            //-------tworzenie dwuwymiarowej tablicy wierszy i srednic
            string[,] tablica_wszystko_kolumny = new string[kolumn, 3];
            // j counts the matches found so far and is the next free row. kolumn must be at least
            // the number of existing pairs, or the write at j runs past the array; rows past the
            // last match stay null. Example: srednice {"10","12"}, stale {"A","B"}, with only
            // (10,A) and (12,B) present, gives rows ["0","A","10"] and ["1","B","12"].
            int j = 0;

            for (int h = 0; h < srednice.Count(); h++)
            {
                srednica = srednice[h];
                for (int i = 0; i < stale.Count(); i++)
                {

                    stal = stale[i];
                    // One database query runs per pair, so the cost grows with the product of the
                    // two list lengths.
                    System.Data.DataTable dt = tablicastaliifi(stal, srednica);

                    if (dt.Rows.Count != 0)
                    {
                        tablica_wszystko_kolumny[j, 0] = j.ToString();
                        tablica_wszystko_kolumny[j, 1] = stal;
                        tablica_wszystko_kolumny[j, 2] = srednica;
                        j = j + 1;
                    }
                }
            }

            return tablica_wszystko_kolumny;
        }
        /// <summary>
        /// Returns the fifth column (index 4) of each bar row with the given diameter. Duplicates
        /// are kept and the order follows the table.
        /// </summary>
        public string[] Tablicastalidlapreta(string fi)
        {
            System.Data.DataTable tabelaprety;
            DataRow rw1;

            string sciezka = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie = new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");

            polaczenie.Open();
            System.Data.SQLite.SQLiteCommand polecenie = polaczenie.CreateCommand();
            polecenie.CommandType = System.Data.CommandType.Text;
            polecenie.CommandText = "select * from tabelapretow where [Ø] = @fi";
            polecenie.Parameters.AddWithValue("@fi", fi ?? "");

            polecenie.ExecuteNonQuery();

            tabelaprety = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(polecenie);
            adapter.Fill(tabelaprety);
            polaczenie.Close();

            //-------------------------zliczanie ilosci wierszy w tabeli

            int rekordow = tabelaprety.Rows.Count;

            string[] tablica_stali = new string[rekordow];


            if (rekordow > 0)
            {

                for (int i = 0; i < rekordow; i++)
                {
                    rw1 = tabelaprety.Rows[i];
                    // Column 4 is taken by position, so the result depends on the column order of
                    // tabelapretow.
                    tablica_stali[i] = rw1[4].ToString();

                }
            }



            return tablica_stali;
        }
        /// <summary>
        /// Counts how many entries of stale occur at least once among the column-4 values returned
        /// for each diameter in srednice, summed over all diameters.
        /// </summary>
        public int Zliczkolumnywszystko(int rekordow)
        {
            string[] dane;
            int kolumny = 0;


            for (int i = 0; i < srednice.Count(); i++)
            {
                string s = srednice[i];
                // This issues one query per diameter and then matches steels in memory.
                // Tablica_kolumn instead issues one query per pair.
                dane = Tablicastalidlapreta(s);
                // A diameter with no rows adds nothing, so the steel loop is skipped for it.
                if (dane.Count() > 0)
                {
                    for (int j = 0; j < stale.Count(); j++)
                    {

                        string st = stale[j];

                        int zlicz_kolumny = 0;

                        for (int h = 0; h < dane.Count(); h++)
                        {
                            // Example: dane {"A","A","B"} and stale {"A","B","C"} add 1 for A and
                            // 1 for B, so this diameter adds 2 to kolumny. String equality is
                            // exact and case-sensitive.
                            if (dane[h] == st) zlicz_kolumny = zlicz_kolumny + 1;
                        }
                        if (zlicz_kolumny > 0) kolumny = kolumny + 1;
                    }
                }
            }
            return kolumny;
        }
        /// <summary>
        /// Replaces the shared field dt with a fresh table that holds every row of tabelapretow.
        /// Code that reads dt sees the new table only after this call.
        /// </summary>
        public void PobierzDaneWszystko()
        {
            string sciezka = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            System.Data.SQLite.SQLiteConnection polaczenie = new System.Data.SQLite.SQLiteConnection("Data Source = " + sciezka + "; Version = 3");

            polaczenie.Open();
            System.Data.SQLite.SQLiteCommand polecenie = polaczenie.CreateCommand();
            polecenie.CommandType = System.Data.CommandType.Text;
            polecenie.CommandText = "select * from tabelapretow ";

            polecenie.ExecuteNonQuery();

            dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(polecenie);
            adapter.Fill(dt);
            polaczenie.Close();

        }

        /// <summary>
        /// Starts the main bar label. The bar values it draws come from Settings1.Default, not from
        /// the grid row directly.
        /// </summary>
        private void button_opiszpret_glowny_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no grid row is selected, and in that case nothing is drawn.
            if (dataGrid_prety.SelectedIndex != -1)
            {
                // The indexes are saved before drawing, so the current element and bar selection
                // are kept in the settings.
                Settings1.Default.index_element = index_element;
                Settings1.Default.index_prety = index_preta;
                // Focus moves to the drawing window so the point prompts and the drag that follow
                // go to the CAD editor.
                Utils.SetFocusToDwgView();
                RysujOpisPreta();
            }
            else
            {
                MessageBox.Show("Nie wybrałeś rekordu w bazie prętów");
            }
        }
        /// <summary>
        /// Asks for two points that set the bar direction and builds a text label plus a closed
        /// frame far away at UCS (-100000,-100000). The user then drags both into place with
        /// DrawJigger7. Any exception is caught and written to the command line, so a failure ends
        /// the command without drawing.
        /// </summary>
        void RysujOpisPreta()
        {
            try

            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;

                //==========================================================

                bool czyMODEL = czymodel();
                // When paper space is active and the model is not, the label goes into paper space
                // at scale 1. Otherwise it goes into model space and DIMSCALE scales all heights
                // and offsets.
                bool czyLAYOUT = IsInLayoutPaper();
                int tilemode = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));
                double scale = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));
                int insunit = Convert.ToInt16(Application.GetSystemVariable("INSUNITS")); // jednostki rysunku
                double unit = Convert.ToDouble(Application.GetSystemVariable("DIMLFAC")); //multiplikator


                PromptPointResult pr;
                PromptPointOptions ppo = new PromptPointOptions("");
                ppo.Message = "\nWskaż pierwszy punkt na pręcie: ";
                pr = doc.Editor.GetPoint(ppo);
                // pr.Value is read before the status check; a cancelled prompt returns before the
                // point is used.
                Point3d stPt = pr.Value;
                if (pr.Status == PromptStatus.Cancel) return;

                ppo.Message = "\nWskaż drugi punkt na pręcie: ";
                ppo.UseBasePoint = true; // rubber band line is drawn from last point to the cursor
                ppo.BasePoint = stPt;
                pr = doc.Editor.GetPoint(ppo);
                Point3d endPt = pr.Value;
                if (pr.Status == PromptStatus.Cancel) return;

                // UcsToWcs maps points given in the current UCS to world coordinates. Geometry is
                // built in UCS values and transformed at the end.
                Matrix3d ucs = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d csys = ucs.CoordinateSystem3d;
                Matrix3d UcsToWcs = Matrix3d.AlignCoordinateSystem(
                    Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                    csys.Origin, csys.Xaxis, csys.Yaxis, csys.Zaxis);

                // Only the direction between the two picks is kept. Their positions are never used
                // to place anything.
                Vector3d endVect = endPt - stPt;
                Vector3d normalEndVect = endVect * (1 / endVect.Length); // get unit vector
                Vector2d unitvect1 = new Vector2d(normalEndVect.X, normalEndVect.Y);
                // tmpvect is the in-plane direction rotated 90° counter-clockwise from the bar. It
                // serves as the offset direction across the bar and as the text's up direction.
                Vector2d tmpvect = unitvect1.RotateBy(System.Math.PI / 2.0);
                Vector3d lineNormal = new Vector3d(tmpvect.X, tmpvect.Y, normalEndVect.Z);


                Point3d startPoint1 = stPt;
                // The label is built at a fixed far point and the jig moves it afterwards.
                // startPoint1 stays in UCS for building, and startPointW is the same point in
                // world coordinates, given to the jig as its reference.
                startPoint1 = new Point3d(-100000, -100000, startPoint1.Z);
                Point3d startPointW = startPoint1.TransformBy(UcsToWcs);
                Point2d startPoint = new Point2d(startPoint1.X, startPoint1.Y);

                DrawJigger7 jig = new DrawJigger7(startPointW);

                //=================================================================
                DocumentLock docLock = doc.LockDocument();
                using (docLock)
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        // Label text and frame go on this layer. It is created with colour 2 on
                        // first use and reused after that.
                        string layerName = "PI_PRETY_OPIS_GL";
                        //używamy wszędzie czcionki simplex z ustawieniem - width=0.65  w ZCAD

                        ObjectId layerId;
                        LayerTable acLyrTbl;
                        acLyrTbl = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                        // Check the layer name exists
                        if (!acLyrTbl.Has(layerName))
                        {
                            using (LayerTableRecord acLyrTblRec = new LayerTableRecord())
                            {

                                acLyrTblRec.Name = layerName;
                                // Assign the layer the ACI color 2
                                acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 2);

                                acLyrTbl.UpgradeOpen();
                                acLyrTblRec.SetDatabaseDefaults(db);
                                ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                                tr.AddNewlyCreatedDBObject(acLyrTblRec, true);
                                layerId = acLyrTbl[layerName];
                                acLyrTbl.Dispose();
                            }
                        }
                        else
                        {
                            layerId = acLyrTbl[layerName];
                        }

                        //================tworzenie styli tekstu

                        TextStyleTable acTextStyleTbl;
                        acTextStyleTbl = tr.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
                        // Check the text style name exists
                        string textStyle;
                        ObjectId styleId;
                        // The text style is found by name and created only if it is missing, so an
                        // existing style with this name keeps its own font and settings.
                        textStyle = "PI_DIMENSIONTEXT";
                        if (!acTextStyleTbl.Has(textStyle))
                        {

                            acTextStyleTbl.UpgradeOpen();
                            using (TextStyleTableRecord acTextStyleTblRec = new TextStyleTableRecord())
                            {

                                acTextStyleTblRec.Name = textStyle;
                                acTextStyleTblRec.FileName = "simplex.shx";
                                acTextStyleTblRec.XScale = 0.65;
                                acTextStyleTbl.Add(acTextStyleTblRec);
                                tr.AddNewlyCreatedDBObject(acTextStyleTblRec, true);
                                styleId = acTextStyleTbl[textStyle];
                                acTextStyleTbl.Dispose();
                            }
                        }
                        else
                        {
                            styleId = acTextStyleTbl[textStyle];
                        }




                        // otwieranie słownika grup
                        DBDictionary gd = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);

                        // create the new group
                        Group group = new Group();

                        // add the new group to the dictionary

                        gd.SetAt("*", group);
                        // Only entities appended to this group are shown in the jig and moved by
                        // it. The measuring texts below are never added to it.
                        tr.AddNewlyCreatedDBObject(group, true);



                        // Open the BlockTable for read
                        BlockTable acBlkTbl;
                        acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;


                        // Open the Block table record 
                        BlockTableRecord ms;

                        // czy jest aktywna VP

                        if (czyMODEL == false && czyLAYOUT == true)
                        {
                            ms = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForWrite)
                                as BlockTableRecord;
                            // In paper space, sizes are drawn at nominal value, e.g. text height
                            // 2, because the DIMSCALE multiplier is dropped.
                            scale = 1;
                        }
                        else
                        {
                            ms = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite)
                                as BlockTableRecord;
                        }

                        //=====Tworzenie i pozycjonowanie tekstu

                        using (ZwSoft.ZwCAD.DatabaseServices.DBText acDBText = new ZwSoft.ZwCAD.DatabaseServices.DBText())
                        {


                            // dlugosc_preta is taken as a length in metres. Unless one DIMLFAC and
                            // INSUNITS pair below matches, it is printed unchanged with "m".
                            double dl_preta = Convert.ToDouble(Settings1.Default.dlugosc_preta);
                            string unit_txt = "m";

                            // Each rule multiplies by 1000 or 100 and sets the suffix. Example:
                            // DIMLFAC 10, INSUNITS 5 and a stored length 2.5 give 2500 and "mm".
                            // Only the first rule that matches applies, because no two rules share
                            // the same pair.
                            if (unit == 10 & insunit == 5) { dl_preta = dl_preta * 1000; unit_txt = "mm"; }
                            if (unit == 1 & insunit == 5) { dl_preta = dl_preta * 100; unit_txt = "cm"; }
                            if (unit == 1 & insunit == 4) { dl_preta = dl_preta * 1000; unit_txt = "mm"; }
                            if (unit == 0.1 & insunit == 4) { dl_preta = dl_preta * 100; unit_txt = "cm"; }

                            if (unit == 1000 & insunit == 6) { dl_preta = dl_preta * 1000; unit_txt = "mm"; }
                            if (unit == 100 & insunit == 6) { dl_preta = dl_preta * 100; unit_txt = "cm."; }

                            // The text reads number, two spaces, count, %%c (the diameter symbol
                            // code), diameter, steel and then L= with the length. The length is
                            // rounded to no decimals and uses the current culture's group
                            // separator.
                            acDBText.TextString =
                                    Settings1.Default.nr_preta.ToString() + "  " + Settings1.Default.sztuk_preta.ToString() + "%%c" + Settings1.Default.srednice.ToString() + " " + Settings1.Default.stal.ToString()

                                    + " L=" + string.Format("{0:N0}", dl_preta) + unit_txt;
                            acDBText.TextStyleId = styleId;
                            acDBText.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextCenter;
                            acDBText.VerticalMode = ZwSoft.ZwCAD.DatabaseServices.TextVerticalMode.TextBottom;
                            // Bottom-centre alignment sits 1.5 text units to the side of the base
                            // point, opposite tmpvect. Because the text's up direction is tmpvect,
                            // the 2-unit-high label starts there and rises back across the base
                            // point.
                            acDBText.AlignmentPoint = startPoint1 - scale * lineNormal * 1.5;
                            acDBText.Height = 2 * scale;
                            acDBText.WidthFactor = 0.65;
                            acDBText.Layer = layerName;
                            acDBText.ColorIndex = 2;
                            // The rotation aligns the text with the bar direction. The copy built
                            // next has no rotation.
                            acDBText.Rotation = unitvect1.Angle;
                            // The text is transformed only after it has been fully built in UCS,
                            // so the alignment point and rotation move together into world space.
                            acDBText.TransformBy(UcsToWcs);
                            ms.AppendEntity(acDBText);
                            tr.AddNewlyCreatedDBObject(acDBText, true);
                            group.Append(acDBText.ObjectId);


                        }
                        //----------------gruba----------------------------------
                        using (ZwSoft.ZwCAD.DatabaseServices.DBText acDBText = new ZwSoft.ZwCAD.DatabaseServices.DBText())
                        {

                            // This second copy of the label is unrotated and untransformed. It is
                            // used only to measure the width of the label along X.
                            double dl_preta = Convert.ToDouble(Settings1.Default.dlugosc_preta);
                            string unit_txt = "m";

                            if (unit == 10 & insunit == 5) { dl_preta = dl_preta * 1000; unit_txt = "mm"; }
                            if (unit == 1 & insunit == 5) { dl_preta = dl_preta * 100; unit_txt = "cm"; }
                            if (unit == 1 & insunit == 4) { dl_preta = dl_preta * 1000; unit_txt = "mm"; }
                            if (unit == 0.1 & insunit == 4) { dl_preta = dl_preta * 100; unit_txt = "cm"; }

                            if (unit == 1000 & insunit == 6) { dl_preta = dl_preta * 1000; unit_txt = "mm"; }
                            if (unit == 100 & insunit == 6) { dl_preta = dl_preta * 100; unit_txt = "cm"; }

                            acDBText.TextString =
                                    Settings1.Default.nr_preta.ToString() + "  " + Settings1.Default.sztuk_preta.ToString() + "%%c" + Settings1.Default.srednice.ToString() + " " + Settings1.Default.stal.ToString()

                                    + " L=" + string.Format("{0:N0}", dl_preta) + unit_txt;
                            acDBText.TextStyleId = styleId;
                            acDBText.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextCenter;
                            acDBText.VerticalMode = ZwSoft.ZwCAD.DatabaseServices.TextVerticalMode.TextBottom;
                            acDBText.AlignmentPoint = startPoint1 - scale * lineNormal * 1.5;
                            acDBText.Height = 2 * scale;
                            acDBText.WidthFactor = 0.65;
                            acDBText.Layer = layerName;
                            acDBText.ColorIndex = 2;



                            ms.AppendEntity(acDBText);
                            tr.AddNewlyCreatedDBObject(acDBText, true);
                            // GeometricExtents is read after the text is added to the database. An
                            // unrotated text's X extent is its drawn width, which sets the frame's
                            // position.
                            ptMax = acDBText.GeometricExtents.MaxPoint;
                            ptMin = acDBText.GeometricExtents.MinPoint;
                            tekst_dlugosc = ptMax.X - ptMin.X;



                            // The measuring copy is erased inside the same transaction, so it
                            // never remains in the drawing.
                            acDBText.Erase();
                        }
                        //----------------gruba----------------------------------

                        //-----------------rzutowanie tekstu ze ososi obustronnie na pręt-------
                        using (ZwSoft.ZwCAD.DatabaseServices.DBText acDBText2 = new ZwSoft.ZwCAD.DatabaseServices.DBText())
                        {

                            // Only the bar number is measured here. Its width sets the length of
                            // the frame's straight sides.
                            acDBText2.TextString = Settings1.Default.nr_preta.ToString();

                            acDBText2.TextStyleId = styleId;
                            acDBText2.HorizontalMode = ZwSoft.ZwCAD.DatabaseServices.TextHorizontalMode.TextCenter;
                            acDBText2.VerticalMode = ZwSoft.ZwCAD.DatabaseServices.TextVerticalMode.TextBottom;
                            acDBText2.AlignmentPoint = startPoint1 - scale * lineNormal * 0.5;
                            acDBText2.Height = 2 * scale;
                            acDBText2.WidthFactor = 0.65;



                            ms.AppendEntity(acDBText2);
                            tr.AddNewlyCreatedDBObject(acDBText2, true);

                            // The X extent of the unrotated number text gives tekst_dlugosc2.
                            ptMax2 = acDBText2.GeometricExtents.MaxPoint;
                            ptMin2 = acDBText2.GeometricExtents.MinPoint;
                            tekst_dlugosc2 = ptMax2.X - ptMin2.X;


                            acDBText2.Erase();
                        }
                        //-----------------rzutowanie tekstu ze ososi obustronnie na pręt-------
                        //-----------------rysowanie polilini obejmujacej wszystkie informacje------
                        using (ZwSoft.ZwCAD.DatabaseServices.Polyline acPoly = new ZwSoft.ZwCAD.DatabaseServices.Polyline())
                        {

                            // The frame begins at the left end of the full label width, centred on
                            // the base point, and 4.5 units to the side of it. Bulge -1 makes the
                            // first segment a half-circle of diameter 4·scale, running to the
                            // vertex at 0.5. A straight side of length tekst_dlugosc2 follows
                            // along the bar, then a second half-circle, then a straight return.
                            // Example: scale 1, tekst_dlugosc 40, tekst_dlugosc2 3 gives a 3-long
                            // capsule starting 20 units back from the base point.
                            acPoly.AddVertexAt(0, startPoint - unitvect1 * tekst_dlugosc / 2.0 - tmpvect * 4.5 * scale, -1, 0, 0);
                            acPoly.AddVertexAt(1, startPoint - unitvect1 * tekst_dlugosc / 2.0 - tmpvect * 0.5 * scale, 0, 0, 0);
                            acPoly.AddVertexAt(2, startPoint - unitvect1 * tekst_dlugosc / 2.0 + unitvect1 * tekst_dlugosc2 - tmpvect * 0.5 * scale, -1, 0, 0);
                            acPoly.AddVertexAt(3, startPoint - unitvect1 * tekst_dlugosc / 2.0 + unitvect1 * tekst_dlugosc2 - tmpvect * 4.5 * scale, 0, 0, 0);
                            acPoly.AddVertexAt(4, startPoint - unitvect1 * tekst_dlugosc / 2.0 - tmpvect * 4.5 * scale, 0, 0, 0);


                            acPoly.Layer = layerName;
                            acPoly.ColorIndex = 3;
                            // The polyline's 2D vertices use the UCS coordinates, so this
                            // transform places it in world space in the same way as the label.
                            acPoly.TransformBy(UcsToWcs);
                            ms.AppendEntity(acPoly);
                            tr.AddNewlyCreatedDBObject(acPoly, true);
                            group.Append(acPoly.ObjectId);
                        }
                        //-----------------rysowanie polilini obejmujacej wszystkie informacje------
                        //===========obsługa jiga---------------------------

                        // add all the entities in the group to the jig collection
                        // so the user sees what they are about to create

                        foreach (ObjectId id in group.GetAllEntityIds())
                        {
                            // Entities are opened for write so the jig can move them during the
                            // drag.
                            Entity ent = tr.GetObject(id, OpenMode.ForWrite) as Entity;
                            jig.AddEntity(ent);
                        }

                        // Drag shows the grouped label and frame following the cursor. Any status
                        // other than OK aborts the transaction.
                        PromptResult jRes = ed.Drag(jig);

                        // if the user accepts, commit the changes
                        if (jRes.Status == PromptStatus.OK)
                        {
                            // update the curve positions
                            jig.TransformEntities();
                            // On Esc the abort discards the group and all appended entities
                            // together.
                            tr.Commit();

                            // otherwise, they clicked Esc, so abort the transaction 
                        }
                        else tr.Abort();

                        
                        
                        
                        //===========obsługa jiga---------------------------

                    }
                }
            }
            catch (System.Exception ex) { Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.ToString()); }
        }

        /// <summary>
        /// Starts the view label drawn by Opis_widok. Like the main label, it requires a selected
        /// grid row.
        /// </summary>
        private void button_opiszpret_poboczny_Copy1_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid_prety.SelectedIndex != -1)
            {
                // Focus moves to the drawing first so the prompts that Opis_widok issues go to the
                // editor. Unlike the main button, this one stores no indexes in Settings1.
                Utils.SetFocusToDwgView();
                Opis_widok();
            }
            else
            {
                MessageBox.Show("Nie wybrałeś numeru wkładki zbrojeniowej z tabeli powyżej");
            }
        }
    }
}
