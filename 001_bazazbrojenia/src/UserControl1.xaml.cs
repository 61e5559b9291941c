/*
 * Docked panel for a reinforcement list kept in a SQLite file named bazazbrojenia.wgd next to the
 * active drawing. One grid lists elements from table bazaelementow, and picking a row loads that
 * element's bars from tabelapretow into the second grid. Each database helper opens and closes its
 * own connection on the path from sciezka_do_dokumentu, so the drawing must be saved to disk
 * first. The selection handler fills the element fields and Settings1 values that the dialogs and
 * Opisz_element later use. Opisz_element draws a grouped caption for the chosen element and lets
 * the user drag it into place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Data;
using System.Data.SQLite;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Internal;
using ZwSoft.ZwCAD.EditorInput;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;

namespace baza_zbrojenia
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl

    {
        #region Deklaracje
        /// <summary>
        /// Quantity and name of the element picked in dataGrid_elementy, set in
        /// dataGrid_elementy_SelectionChanged and read by Opisz_element and Usundane.
        /// </summary>
        private int sztuk;
        private string element;
        /// <summary>
        /// Extents of the temporary measuring text in Opisz_element, which give the width of the
        /// underline.
        /// </summary>
        private Point3d ptMax;
        private Point3d ptMin;
        private int index_element;

        string rysunek;
        string uwagi;
        int numerujdo;

        int idpreta;
        int index_preta;
        int kolumn;
        private string[,] tablicakolumn;
        /// <summary>
        /// Parallel to masy by position: both arrays have nine entries, so index i in one matches
        /// index i in the other.
        /// </summary>
        private string[] srednice =
                    new string[] { "4.5", "5", "5.5", "6", "8", "10", "12","14", "16" };
        private string[] masy =
                    new string[] { "0.125", "0.154", "0.187", "0.222", "0.395", "0.617", "0.888","1.210", "1.580" };
        private string[] stale =
                    new string[] { "AIIIN", "B500SP" };

        private string[] elementy;
        private System.Data.DataTable dt;
        private double tekst_dlugosc;
        private Point3d ptMax2;
        private Point3d ptMin2;
        private double tekst_dlugosc2;
        #endregion

       

        /// <summary>
        /// Both grids are read-only, so records are added, changed and removed only through the
        /// buttons and their dialogs.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
            AddDocEvent();
            dataGrid_elementy.CanUserAddRows = false;
            dataGrid_elementy.CanUserDeleteRows = false;
            dataGrid_elementy.IsReadOnly = true;

            dataGrid_prety.CanUserAddRows = false;
            dataGrid_prety.CanUserDeleteRows = false;
            dataGrid_prety.IsReadOnly = true;
        }

        /// <summary>
        /// Must run while a document is active, because it reads MdiActiveDocument and subscribes
        /// to that document's close event.
        /// </summary>
        public void AddDocEvent()
        {
            Document docMain = Application.DocumentManager.MdiActiveDocument;

            docMain.BeginDocumentClose +=
            new DocumentBeginCloseEventHandler(docBeginDocClose);
            // The manager-level event fires for whichever document is about to lose focus, so the
            // grids never keep showing rows from the previous drawing's database.
            Application.DocumentManager.
              DocumentToBeDeactivated +=
              new DocumentCollectionEventHandler
              (DocumentManager_DocumentToBeDeactivated);
        }
        private void DocumentManager_DocumentToBeDeactivated(object sender,
                                                           DocumentCollectionEventArgs e)
        {
            dataGrid_elementy.ItemsSource = null;
            dataGrid_prety.ItemsSource = null;
        }

        private void docBeginDocClose(object sender,
                                DocumentBeginCloseEventArgs e)
        {
            DocumentCollection docs = Application.DocumentManager;
            // Grids are cleared only when the last open drawing closes; otherwise the deactivation
            // handler has already emptied them.
            if (docs.Count == 1)
            {
                dataGrid_elementy.ItemsSource = null;
                dataGrid_prety.ItemsSource = null;
            }
        }

        #region Ścieżka do dokumentu i do addina
        /// <summary>
        /// For a drawing never saved to disk, doc.Name holds no folder part, so the returned
        /// directory is empty; the button handlers test exactly this empty result.
        /// </summary>
        public string sciezka_do_dokumentu()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            string sciezka_element = doc.Name;
            string sciezka = System.IO.Path.GetDirectoryName(sciezka_element);
            return sciezka;
        }

        public string sciezka_do_katalogu()
        {

            // CodeBase is a file URI, and LocalPath turns it into an ordinary path to the add-in
            // assembly's folder.
            var uriPath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string sciezka_do_katalogu = System.IO.Path.GetDirectoryName(uriPath);

            return sciezka_do_katalogu;
        }

        #endregion

        private void button_dodajelelement_Click(object sender, RoutedEventArgs e)
        {
            // Same guard as button_POLACZ_Click: an empty folder or a read-only document stops
            // every database step, because the .wgd file sits beside the drawing.
            if (sciezka_do_dokumentu().Length == 0 ||
                Application.DocumentManager.MdiActiveDocument.IsReadOnly)
            {
                System.Windows.MessageBox.Show("Baza nie będzie mogła być utworzona jeśli dokument nie jest nigdzie zapisany lub katalog jest tylko do odczytu. Zapisz na dysku aktywny dokument i uruchom ponownie moduł.", "PI-INFO");
            }
            else
            {
                // Both tables are created here if missing, so the dialog can write to them even on
                // the first run for this drawing.
                DodajTabliceElementy();
                WyswietlGridElementy();
                UtworzGridPrety();

                // dodaj_zmien is set to 0 here and to 1 in button_zmienElelement_Click, so Window2
                // can tell adding from editing.
                Settings1.Default.dodaj_zmien = 0;
                Window2 window = new Window2(365, 210);
                window.ShowDialog();

                // Refreshed after the dialog closes so that a newly added element shows up at
                // once.
                WyswietlGridElementy();
                ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
            }
        }

        #region Baza elementów
        public void DodajTabliceElementy()
        {
           
            // Polaczenie bazy danych
            string dbPath = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            // SQLite creates the file on Open if it does not exist, so the first button press in a
            // folder also creates the database.
            SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source = " + dbPath + "; Version = 3");

            m_dbConnection.Open();


            // Utworzenie tabeli bazaelementow

            SQLiteCommand command = m_dbConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            // IF NOT EXISTS makes the call repeatable, so every button can run it first without
            // touching existing data.
            command.CommandText = "CREATE TABLE IF NOT EXISTS bazaelementow " +
                                  "([Element] TEXT, [Sztuk]  INT, [Rysunek] TEXT, [Uwagi] TEXT," +
                                  "[Do] INT)";
            command.ExecuteNonQuery();
            m_dbConnection.Close();
        }

        public void WyswietlGridElementy()
        {
           
            string dbPath = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source = " + dbPath + "; Version = 3");

            m_dbConnection.Open();

            SQLiteCommand command = m_dbConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "select * from bazaelementow ";
            command.ExecuteNonQuery();
            System.Data.DataTable dt = new System.Data.DataTable();
            SQLiteDataAdapter sda = new SQLiteDataAdapter(command);
            sda.Fill(dt);
            // Each call builds a new DataTable and rebinds the grid, so the grid always shows the
            // file's current state.
            dataGrid_elementy.ItemsSource = dt.DefaultView;
            // Column 4 (Do) is dropped only from the display; the row still carries it, and the
            // selection handler reads it as ss[4].
            dataGrid_elementy.Columns.RemoveAt(4);
            m_dbConnection.Close();
        }
        #endregion
        #region Akceptacja zmian w bazie
        private void button_POLACZ_Click(object sender, RoutedEventArgs e)
        {
            if (sciezka_do_dokumentu().Length == 0 ||
                Application.DocumentManager.MdiActiveDocument.IsReadOnly)
            {
                System.Windows.MessageBox.Show("Baza nie będzie mogła być utworzona jeśli dokument nie jest nigdzie zapisany lub katalog jest tylko do odczytu. Zapisz na dysku aktywny dokument i uruchom ponownie moduł.", "PI-INFO");
            }
            else
            {
                
                // Connecting creates any missing tables and reloads the element grid for the
                // drawing that is active now.
                DodajTabliceElementy();
                WyswietlGridElementy();
                UtworzGridPrety();

            }
        }
        #endregion
       
        #region Baza prętów
        public void UtworzGridPrety()
        {
           
            
            string dbPath = sciezka_do_dokumentu()+"\\bazazbrojenia.wgd";
            SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source = " + dbPath + "; Version = 3");
            

            m_dbConnection.Open();

            SQLiteCommand command = m_dbConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            // ID is the only key; Nr, Element and Rysunek are plain columns, so several bars may
            // share a number or an element name.
            command.CommandText = "CREATE TABLE IF NOT EXISTS tabelapretow " +
                                  "([Nr] INTEGER, [szt] INTEGER, [Ø] float, [Długość] float, [Stal] TEXT, [Element] TEXT, [Rysunek] TEXT, [Do] INT, ID INTEGER PRIMARY KEY AUTOINCREMENT)";
            command.ExecuteNonQuery();
            m_dbConnection.Close();
           
        }
        #endregion
        #region Opisz element
        private void button_opisz_element_Click(object sender, RoutedEventArgs e)
        {
            // A row must be selected, because Opisz_element takes its text from the element and
            // sztuk fields that the selection fills in.
            if (!(dataGrid_elementy.SelectedIndex == -1))
            {
                ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                Opisz_element();
            }
            else
                System.Windows.MessageBox.Show("Nie wybrałeś elementu w tabeli poniżej");
        }
        public void Opisz_element()
        {
            try
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;

                // czy_model is true in model tab; inlayout is true only on a layout with paper
                // space itself active. Paper space is used only when both say so; a layout with an
                // active model viewport draws into model space at DIMSCALE size.
                bool czy_model = czymodel();
                bool inlayout = IsInLayoutPaper();

                int tilemodewartosc = Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));

                // Start point far from the drawing; every caption part is placed relative to it,
                // and the drag jig then moves the whole set to where the user clicks.
                Point3d p = new Point3d(-100000, -100000, 0);

                DrawJigger7 drawJigger = new DrawJigger7(p);

                // w przypadku wykorzystania niestandardowych UCS, trzeba obliczyć transformatę. :

                Matrix3d matrix = ed.CurrentUserCoordinateSystem;
                CoordinateSystem3d ucs = matrix.CoordinateSystem3d;

                // Maps the world axes onto the current UCS origin and axes, so parts built flat
                // around p end up in the UCS plane. For example, a UCS turned 90 degrees about Z
                // makes the caption run along world Y.
                Matrix3d matrix2 = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                                     ucs.Origin, ucs.Xaxis, ucs.Yaxis, ucs.Zaxis);

                p.TransformBy(matrix2);         // testowo
                // skalowanie obiektów aby uniknąć nadmiernego ich zmniejszania w oknach wsadzonych na rysunek
                double scale = Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));
                // lock current document for running program elements


                using (DocumentLock loc = doc.LockDocument())
                {
                    // Start a transaction
                    using (Transaction acTrans = db.TransactionManager.StartTransaction())
                    {
                        // Every entity below is appended to this group, so the caption later moves
                        // and selects as one unit.
                        DBDictionary GrDict = acTrans.GetObject(db.GroupDictionaryId, OpenMode.ForWrite) as DBDictionary;
                        Group Gr = new Group();
                        // The "*" key makes the database give the group an anonymous name, so each
                        // caption gets its own group.
                        GrDict.SetAt("*", Gr); // Nazwa grupy danych return ObjectId wewnątrz tej grupy.
                        acTrans.AddNewlyCreatedDBObject(Gr, true);

                        // Open the Block table for read       
                        BlockTable acBlkTbl;
                        acBlkTbl = acTrans.GetObject(db.BlockTableId,
                                                     OpenMode.ForRead) as BlockTable;

                        BlockTableRecord acBlkTblRec;

                      

                        // In paper space, text heights are fixed in sheet units; in model space,
                        // each height and offset is multiplied by DIMSCALE.
                        if (!czy_model && inlayout)
                        {
                            acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                                            OpenMode.ForWrite) as BlockTableRecord;
                        }
                        else
                        {
                            acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                                           OpenMode.ForWrite) as BlockTableRecord;

                        }

                        TextStyleTable acTextTbl = (TextStyleTable)acTrans.GetObject(db.TextStyleTableId, OpenMode.ForRead);

                        // Tworzenie czcionki PI_TYTUL na wypadek gdyby było potrzebne
                        ObjectId tytulId;
                        String tytul = "PI_TYTUL";

                        // The PI_TYTUL style is added once per drawing and reused on later calls
                        // through the same name lookup.
                        if (!acTextTbl.Has(tytul))
                        {
                            acTextTbl.UpgradeOpen();
                            TextStyleTableRecord styleRecord = new ZwSoft.ZwCAD.DatabaseServices.TextStyleTableRecord();

                            styleRecord.Name = tytul;
                            // to chyba mocno nie przeszkadza
                            styleRecord.FileName = "arial.ttf";
                            styleRecord.XScale = 0.8;

                            acTextTbl.Add(styleRecord);
                            acTrans.AddNewlyCreatedDBObject(styleRecord, true);
                            tytulId = acTextTbl[tytul];
                        }
                        else
                        {
                            tytulId = acTextTbl[tytul];
                        }

                        // Sprawdzenie warstw
                        LayerTable lt = (LayerTable)acTrans.GetObject(db.LayerTableId, OpenMode.ForRead);

                        // Tworze warstwę PI_ELEMENT w razie gdyby nie istniała w rysunku
                        if (!lt.Has("PI_ELEMENT"))
                        {
                            // Layer PI_ELEMENT is created only when missing, with colour index 5
                            // and plotting turned on.
                            LayerTableRecord acLyrTblRec = new LayerTableRecord();
                            acLyrTblRec.Name = "PI_ELEMENT";
                            acLyrTblRec.IsPlottable = true;

                            acLyrTblRec.Color = ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 5);

                            lt.UpgradeOpen();
                            ObjectId acObjId = lt.Add(acLyrTblRec);
                            acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                        }

                        // Dodanie tekstu i linii z oznaczeniem elementu

                        double wlasciwa_dlugosc;
                        double wlasciwa_wysokosc;

                        // Draw a text object 
                        using (DBText acText = new DBText())
                        {
                            // First text is only a measuring copy: it gets no UCS transform and no
                            // group membership, and is erased once its width has been read.
                            acText.TextString = element.ToString();
                            acText.HorizontalMode = TextHorizontalMode.TextCenter;
                            acText.VerticalMode = TextVerticalMode.TextBottom;
                            acText.AlignmentPoint = p;

                            if (!czy_model && inlayout)
                            {
                                acText.Height = 5;
                            }
                            else
                            {
                                acText.Height = scale * (5);
                            }
                            acText.Layer = "PI_ELEMENT";
                            acText.TextStyleId = tytulId;
                            acText.WidthFactor = 0.9;
                            // Add the new object to the block table record and the transaction
                            acBlkTblRec.AppendEntity(acText);
                            acTrans.AddNewlyCreatedDBObject(acText, true);

                            // GeometricExtents is read after AppendEntity, once the text is in the
                            // database, so its width reflects the height, style and width factor
                            // set above.
                            ptMax = acText.GeometricExtents.MaxPoint;
                            ptMin = acText.GeometricExtents.MinPoint;

                            wlasciwa_dlugosc = ptMax.X - ptMin.X;
                            wlasciwa_wysokosc = ptMax.Y - ptMin.Y;

                            // Erasing inside the same transaction leaves no measuring text in the
                            // drawing; only its width, wlasciwa_dlugosc, is kept.
                            acText.Erase();
                        }

                        using (DBText acText = new DBText())
                        {
                            acText.TextString = element.ToString();
                            acText.HorizontalMode = TextHorizontalMode.TextCenter;
                            acText.VerticalMode = TextVerticalMode.TextBottom;
                            acText.AlignmentPoint = p;

                            if (!czy_model && inlayout)
                            {
                                acText.Height = 5;
                            }
                            else
                            {
                                acText.Height = scale * (5);
                            }
                            acText.Layer = "PI_ELEMENT";
                            acText.ColorIndex = 3;
                            acText.TextStyleId = tytulId;
                            acText.WidthFactor = 0.8;
                            // Transform comes after height and alignment are set, so the text is
                            // sized in world terms around p and then moved into the UCS.
                            acText.TransformBy(matrix2);
                            acBlkTblRec.AppendEntity(acText);
                            acTrans.AddNewlyCreatedDBObject(acText, true);

                            // Element name, underline, scale line and quantity line are the four
                            // group members the jig drags.
                            Gr.Append(acText.ObjectId);
                        }

                        #region Rozmiar elementu oraz skala
                        // Rozmiar elementu
                        Point3d start = new Point3d(p.X - wlasciwa_dlugosc / 2, p.Y, p.Z);
                        // Underline is centred on p at the text's bottom alignment line and spans
                        // the measured width; a width of 40 gives a line from p.X-20 to p.X+20.
                        Point3d end = new Point3d(p.X + wlasciwa_dlugosc / 2, p.Y, p.Z);

                        // Create a line and add line to BlockTableRecord and Transaction

                        using (Line acLine = new Line(start, end))
                        {
                            acLine.Layer = "PI_ELEMENT";
                            acLine.ColorIndex = 3;
                            acLine.TransformBy(matrix2);

                            acBlkTblRec.AppendEntity(acLine);
                            acTrans.AddNewlyCreatedDBObject(acLine, true);

                            Gr.Append(acLine.ObjectId);
                        }

                        // skala rysunku


                        // skala rysunku prostokąta
                        int insunits = Convert.ToInt16(Application.GetSystemVariable("INSUNITS"));
                        // jednostka rysunkowa
                        int te = 1;

                        // te is 1 unless INSUNITS is 5 (factor 10) or 6 (factor 1000).
                        if (insunits == 5) te = 10;
                        if (insunits == 6) te = 1000;

                        // The expression reduces to scale*te. DIMSCALE 50 with INSUNITS 4 gives
                        // "Skala 1:50"; DIMSCALE 0.5 with INSUNITS 6 gives "Skala 1:500".
                        double skala_vbmodel = (1 / (1 / scale/te));

                        using (DBText acText = new DBText())
                        {

                            string komunikat = "Skala 1:" + Convert.ToString(skala_vbmodel);
                            acText.TextString = komunikat;

                            acText.HorizontalMode = TextHorizontalMode.TextCenter;
                            acText.VerticalMode = TextVerticalMode.TextTop;
                            // Top-aligned just under p, so the scale line hangs below the
                            // underline: 1.5 sheet units in paper space, or 1.5*DIMSCALE in model
                            // space.
                            if (!czy_model && inlayout)
                            {
                                acText.AlignmentPoint = new Point3d(p.X, p.Y - 1.5, p.Z);
                                acText.Height = 3.75;
                            }
                            else
                            {
                                acText.AlignmentPoint = new Point3d(p.X, p.Y - 1.5*scale, p.Z);
                                acText.Height = scale * (3.75);
                            }

                            acText.Layer = "PI_ELEMENT";
                            acText.ColorIndex = 2;
                            acText.TextStyleId = tytulId;
                            acText.WidthFactor = 0.8;
                            acText.TransformBy(matrix2);
                            acBlkTblRec.AppendEntity(acText);
                            acTrans.AddNewlyCreatedDBObject(acText, true);

                            Gr.Append(acText.ObjectId);
                        }

                        using (DBText acText = new DBText())
                        {

                            string komunikat = "sztuk: " + Convert.ToString(sztuk);
                            acText.TextString = komunikat;

                            acText.HorizontalMode = TextHorizontalMode.TextCenter;
                            acText.VerticalMode = TextVerticalMode.TextTop;
                            if (!czy_model && inlayout)
                            {
                                // Quantity line sits 7 units below p, under the scale line. In
                                // model space with DIMSCALE 50 it lands 350 units down at height
                                // 150.
                                acText.AlignmentPoint = new Point3d(p.X, p.Y - 7, p.Z);
                                acText.Height = 3.75;

                            }
                            else
                            {
                                acText.AlignmentPoint = new Point3d(p.X, p.Y - 7*scale, p.Z);
                                acText.Height = scale * (3);
                            }

                            acText.Layer = "PI_ELEMENT";
                            acText.ColorIndex = 2;
                            acText.TextStyleId = tytulId;
                            acText.WidthFactor = 0.8;
                            acText.TransformBy(matrix2);
                            acBlkTblRec.AppendEntity(acText);
                            acTrans.AddNewlyCreatedDBObject(acText, true);

                            Gr.Append(acText.ObjectId);
                        }
                        #endregion

                        // Members are opened for write so the jig can hold and move them while the
                        // user drags.
                        foreach (ObjectId oid in Gr.GetAllEntityIds())
                        {
                            Entity en = (Entity)acTrans.GetObject(oid, OpenMode.ForWrite);
                            drawJigger.AddEntity(en);
                        }
                        // testowo
                        PromptResult res = ed.Drag(drawJigger);
                        // Check the prompt result status
                        if (res.Status == PromptStatus.OK)
                        {
                            // Only an accepted drag applies the jig's transform and commits. Abort
                            // also rolls back the group, the new layer and the new text style made
                            // in this transaction.
                            drawJigger.TransformEntities();
                            acTrans.Commit();
                        }
                        else
                            acTrans.Abort();

                    } // using Transaction


                } // using lock

            }
            catch (System.Exception ex)
            {
                // Any failure is printed to the command line and nothing is rethrown, so the panel
                // keeps running.
                Application.DocumentManager.MdiActiveDocument.
                Editor.WriteMessage(ex.ToString());
            }
        }

        #endregion

        public static bool czymodel()
        {
            // TILEMODE set means the Model tab is current.
            if (Application.DocumentManager.MdiActiveDocument.Database.TileMode)
                return true;
            else
                return false;
        }

        public static bool IsInLayoutPaper()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;


            // Each check in turn drops out to false, so true is returned only on a layout whose
            // current viewport is the paper space viewport itself, not a floating model viewport.
            if (db.TileMode)
                return false;
            if (db.PaperSpaceVportId == ObjectId.Null)
                return false;
            if (ed.CurrentViewportObjectId == ObjectId.Null)
                return false;
            if (ed.CurrentViewportObjectId == db.PaperSpaceVportId)
                return true;
            return false;
        }

        #region Aktualizacja widoku
        private void dataGrid_elementy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index -1 means no row, for example after the grid is rebound or cleared.
            index_element = dataGrid_elementy.SelectedIndex;

            if (!(dataGrid_elementy.SelectedIndex == -1))
            {
                // Columns are read by position in bazaelementow order: Element, Sztuk, Rysunek,
                // Uwagi, Do.
                DataRowView ss = ((DataRowView)dataGrid_elementy.SelectedItem);
                element  = ss[0].ToString();              
                // Sztuk and Do are converted from the row, and a NULL value there is taken as 0.
                sztuk = ss[1] == DBNull.Value ? 0 : Convert.ToInt32(ss[1]);

                rysunek = ss[2].ToString();
                uwagi = ss[3].ToString();
                numerujdo = ss[4] == DBNull.Value ? 0 : Convert.ToInt32(ss[4]);

                // Selected values are copied into Settings1 so the edit dialog opened afterwards
                // works from this row.
                Settings1.Default.Element = element;
                Settings1.Default.Sztuk = sztuk;
                Settings1.Default.Rysunek = rysunek;
                Settings1.Default.Uwagi = uwagi;
                Settings1.Default.NumeruDo = numerujdo;

                // Bar grid is filtered by element name, so elements that share a name also share
                // their bar list.
                WyswietlGridPrety_Element(element);
            }

        }
        #endregion
        private void button_zmienElelement_Click(object sender, RoutedEventArgs e)
        {
            // Flag is set to edit mode before the selection check, so it stays 1 even when the
            // message box is shown instead.
            Settings1.Default.dodaj_zmien = 1;

            if (!(dataGrid_elementy.SelectedIndex == -1))
            {
                Window2 window = new Window2(365, 210);
                window.Title = "PI_Zmień dane elementu";
                window.ShowDialog();
                // Element grid is reloaded after the dialog; the bar grid keeps whatever it showed
                // before.
                WyswietlGridElementy();

            }
            else
                System.Windows.MessageBox.Show("Nie wybrałeś rekordu w bazie");
        }
        private void button_kasujelelement_Click(object sender, RoutedEventArgs e)
        {
            if (!(dataGrid_elementy.SelectedIndex == -1))
            {
                string message = "Czy na pewno chcesz usunąć wybrany element i zdefiniowane dla niego pręty?";
                string caption = "PI-INFO";
                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
                System.Windows.Forms.DialogResult result;

                // wyświetla MessageBox.
                result = System.Windows.Forms.MessageBox.Show(message, caption, buttons);

                // Deletion goes ahead only on Yes; No leaves both tables untouched.
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    Usundane();
                    WyswietlGridElementy();
                    ZwSoft.ZwCAD.Internal.Utils.SetFocusToDwgView();
                }
                
            }
            else
                System.Windows.MessageBox.Show("Nie wybrałeś rekordu w bazie");
        }
        private void Usundane()
        {
            string dbPath = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source = " + dbPath + "; Version = 3");

            m_dbConnection.Open();

            SQLiteCommand command = m_dbConnection.CreateCommand();

            command.CommandType = CommandType.Text;
            // One parameter serves both deletes, removing every element row with this name and
            // every bar row linked to it by name.
            command.Parameters.AddWithValue("@element", element);
            command.CommandText = "delete from  bazaelementow where [Element] = @element";
            command.ExecuteNonQuery();
            command.CommandText = "delete from  tabelapretow where [Element] = @element";
            command.ExecuteNonQuery();
            m_dbConnection.Close();
        }
        public void WyswietlGridPrety_Element(string element)
        {

            string dbPath = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source = " + dbPath + "; Version = 3");

            m_dbConnection.Open();

            SQLiteCommand command = m_dbConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            // Parameterised filter, so names with quotes or brackets match exactly.
            command.CommandText = "select * from tabelapretow where [Element] = @element";
            command.Parameters.AddWithValue("@element", element);
            command.ExecuteNonQuery();
            System.Data.DataTable dt = new System.Data.DataTable();
            SQLiteDataAdapter sda = new SQLiteDataAdapter(command);
            sda.Fill(dt);
            dataGrid_prety.ItemsSource = dt.DefaultView;
            // Columns go from the highest index down so each removal leaves the lower indices in
            // place, hiding ID, Do, Rysunek and Element and showing Nr, szt, Ø, Długość and Stal.
            dataGrid_prety.Columns.RemoveAt(8);
            dataGrid_prety.Columns.RemoveAt(7);
            dataGrid_prety.Columns.RemoveAt(6);
            dataGrid_prety.Columns.RemoveAt(5);
            m_dbConnection.Close();
        }
        public void GridPretyRysunek(string rys)
        {
           
            string dbPath = sciezka_do_dokumentu() + "\\bazazbrojenia.wgd";
            SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source = " + dbPath + "; Version = 3");

            m_dbConnection.Open();

            SQLiteCommand command = m_dbConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "select * from tabelapretow where [Rysunek] = @rys";
            command.Parameters.AddWithValue("@rys", rys);
            command.ExecuteNonQuery();
            // Result is kept in the dt field rather than bound to a grid, so the rows for drawing
            // rys stay available after the connection closes.
            dt = new System.Data.DataTable();
            SQLiteDataAdapter sda = new SQLiteDataAdapter(command);
            sda.Fill(dt);

            m_dbConnection.Close();
        }
        private void button_dodajpret_Click(object sender, RoutedEventArgs e)
        {
            // dodaj_zmien2 = 0 puts Window3 in its add mode, in the same way dodaj_zmien is used
            // for Window2.
            Settings1.Default.dodaj_zmien2 = 0;
            if (!(dataGrid_elementy.SelectedIndex == -1))
            {
                Window3 window = new Window3(260, 245);
                window.ShowDialog();
                // Bar grid is reloaded for the selected element so a bar added in the dialog
                // appears at once.
                WyswietlGridPrety_Element(element);

            }
            else
                System.Windows.MessageBox.Show("Nie wybrałeś elementu w tabeli powyżej");
        }
    } 
}
