/*
 * Lets the user pick two layer names in a WPF panel and, while it is switched on, makes ZwCAD's
 * current layer follow dimension and hatch commands. The apply button creates both layers if they
 * are missing, attaches static handlers to the active document's command events and copies the
 * names into Settings1. When a matching command starts, the handler saves the current layer in a
 * static field and switches to the chosen layer. When the command ends, is cancelled, fails or is
 * unknown, the saved layer is put back. The off button detaches the handlers, and the start
 * setting decides whether apply subscribes for the first time or re-subscribes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using ZwSoft.ZwCAD.EditorInput;
using Colors = ZwSoft.ZwCAD.Colors;
using Color = ZwSoft.ZwCAD.Colors.Color; 
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using ZwSoft.ZwCAD;
using System.Windows.Threading;
using System.Windows.Markup; 
using System.Windows.Shapes;


namespace wg_pilnuj_zw
{
    #region WPF UserControl class

    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        
        #region Private Fields
        /// <summary>
        /// Target layer for commands whose global name starts with "DIM". It is static so the
        /// static event handlers can read it, and each apply replaces it for handlers that are
        /// already attached.
        /// </summary>
        static string layername;
        /// <summary>
        /// Target layer for HATCH and BHATCH, set on apply in the same way as the dimension layer.
        /// </summary>
        static string layerHATCHE;
        /// <summary>
        /// The current layer saved when a watched command starts and restored by the end, cancel,
        /// fail and unknown handlers. It holds one value, so each new watched start overwrites it.
        /// </summary>
        static ObjectId poprzedniawarstwa; 
        #endregion

        #region Public Constructors

        public UserControl1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Turns a GDI bitmap into a WPF BitmapImage by saving it as PNG into memory and decoding
        /// it back.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            MemoryStream ms = new MemoryStream();
            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // Save leaves the stream at its end, so it is rewound here; otherwise the decoder
            // would find no bytes to read.
            ms.Position = 0;
      
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.StreamSource = ms;
            // OnLoad decodes the whole image during EndInit, so the image does not keep reading
            // from the stream afterwards.
            bi.CacheOption = BitmapCacheOption.OnLoad;
            bi.EndInit();

            return bi;
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Fills the window icon, the logo and both text boxes when the panel loads. The text boxes
        /// get the names stored in Settings1, so the last applied names appear again.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //wyglad ikony /ramki okna
           string strPath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            // The icon file is looked for next to the running assembly, and the window icon is set
            // only if that file exists.
            strPath = System.IO.Path.GetDirectoryName(strPath) + "\\pi_icon32x32.ico";
            Uri icon1 = new Uri(strPath, UriKind.RelativeOrAbsolute);

            if (File.Exists(strPath))
                Window.GetWindow(this).Icon = BitmapFrame.Create(icon1);
            System.Drawing.Bitmap bm = Resource1.pi_icon_png;
            image.Source = Konwersja_bitmap_bitmapimage_png(bm);

            // Needs the panel to be hosted in a Window, because Window.GetWindow(this) is used
            // here and when closing.
            textboxdim.Text = Settings1.Default.dim;
            textboxSZRAFURA.Text = Settings1.Default.hatch;

        }

        /// <summary>
        /// Handles Button.Click event for the Button defined in XAML.
        /// </summary>
        public void Button_Click(object sender, RoutedEventArgs e)
        {
            // A start value of 0 means no handlers have been attached yet in this session, so they
            // are only added. Any other value takes the branch that removes them before adding
            // them again.
            if(Settings1.Default.start == 0)
            {
                 layername = textboxdim.Text;
                // Both layers are created, if they are missing, before any handler can try to
                // switch to them.
                Utworzwarstwe(layername);

                layerHATCHE = textboxSZRAFURA.Text;
                Utworzwarstwe_HATCH(layerHATCHE);

                Document docuc = Application.DocumentManager.MdiActiveDocument;
                // Handlers are attached only to the document that is active at this moment.
                docuc.CommandWillStart += new CommandEventHandler(doc_CommandWillStart);
                docuc.CommandEnded += new CommandEventHandler(doc_CommandEnded);

                docuc.CommandCancelled += new CommandEventHandler(doc_CommandCancelled);
                docuc.CommandFailed += new CommandEventHandler(doc_CommandFailed);
                docuc.UnknownCommand += new UnknownCommandEventHandler(doc_UnknownCommand);
                
                MessageBox.Show("Pilnuj_włączono!");

                // Marks the handlers as attached so the next apply re-subscribes instead of adding
                // a second set.
                Settings1.Default.start = 1;
                Settings1.Default.dim = textboxdim.Text;
                Settings1.Default.hatch = textboxSZRAFURA.Text;

                Window.GetWindow(this).Close();
            }
            else
            {
                 layername = textboxdim.Text;
                Utworzwarstwe(layername);

                layerHATCHE = textboxSZRAFURA.Text;
                Utworzwarstwe_HATCH(layerHATCHE);

                Document docuc = Application.DocumentManager.MdiActiveDocument;
                // Removing with a new delegate works because delegates to the same static method
                // compare equal. Removing first keeps one copy of each handler, so a watched
                // command does not run the switch or restore twice.
                docuc.CommandWillStart -= new CommandEventHandler(doc_CommandWillStart);
                docuc.CommandEnded -= new CommandEventHandler(doc_CommandEnded);
                docuc.CommandCancelled -= new CommandEventHandler(doc_CommandCancelled);
                docuc.CommandFailed -= new CommandEventHandler(doc_CommandFailed);
                docuc.UnknownCommand -= new UnknownCommandEventHandler(doc_UnknownCommand);

                docuc.CommandWillStart += new CommandEventHandler(doc_CommandWillStart);
                docuc.CommandEnded += new CommandEventHandler(doc_CommandEnded);
                docuc.CommandCancelled += new CommandEventHandler(doc_CommandCancelled);
                docuc.CommandFailed += new CommandEventHandler(doc_CommandFailed);
                docuc.UnknownCommand += new UnknownCommandEventHandler(doc_UnknownCommand);

                Settings1.Default.dim = textboxdim.Text;
                Settings1.Default.hatch = textboxSZRAFURA.Text;

                MessageBox.Show("Pilnuj - zmiana!");
                Window.GetWindow(this).Close();
            }

        }

        static void doc_UnknownCommand(object sender, UnknownCommandEventArgs e)
        {

            string globalcommandname_start;
            string zwc = "DIM";
            string hatch = "HATCH";
            string bhatch = "BHATCH";
            // Keeps only the first three characters of the command name; names shorter than three
            // stay whole. For example, "DIMLINEAR" becomes "DIM" and matches, while "DI" stays
            // "DI" and does not.
            globalcommandname_start = e.GlobalCommandName.Length >= 3 ? e.GlobalCommandName.Remove(3) : e.GlobalCommandName;

            // Any command starting with "DIM", or named exactly HATCH or BHATCH, gets its saved
            // layer put back. The same check is repeated in the cancel, fail and end handlers.
            if ((globalcommandname_start == zwc) || (e.GlobalCommandName == hatch) || (e.GlobalCommandName == bhatch))
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;
                Transaction tr = db.TransactionManager.StartTransaction();

                using (tr)
                {
                    LayerTable acLyrTbl;
                    acLyrTbl = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                    // Assigning Clayer inside the transaction and committing it makes the saved
                    // layer current again.
                    db.Clayer = poprzedniawarstwa;
                    tr.Commit();
                }

            }
        }
        /// <summary>
        /// Handles a watched command that failed in the same way as the unknown-command handler,
        /// restoring the saved layer.
        /// </summary>
        static void doc_CommandFailed(object sender, CommandEventArgs e)
        {
            string globalcommandname_start;
            string zwc = "DIM";
            string hatch = "HATCH";
            string bhatch = "BHATCH";
            globalcommandname_start = e.GlobalCommandName.Length >= 3 ? e.GlobalCommandName.Remove(3) : e.GlobalCommandName;

            if ((globalcommandname_start == zwc) || (e.GlobalCommandName == hatch) || (e.GlobalCommandName == bhatch))
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;
                Transaction tr = db.TransactionManager.StartTransaction();

                using (tr)
                {
                    LayerTable acLyrTbl;
                    acLyrTbl = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                    db.Clayer = poprzedniawarstwa;

                    tr.Commit();
                }

            }
        }

        /// <summary>
        /// Handles a watched command that was cancelled the same way, so pressing Escape still
        /// restores the layer.
        /// </summary>
        static void doc_CommandCancelled(object sender, CommandEventArgs e)
        {
            string globalcommandname_start;
            string zwc = "DIM";
            string hatch = "HATCH";
            string bhatch = "BHATCH";
            globalcommandname_start = e.GlobalCommandName.Length >= 3 ? e.GlobalCommandName.Remove(3) : e.GlobalCommandName;

            if ((globalcommandname_start == zwc) || (e.GlobalCommandName == hatch) || (e.GlobalCommandName == bhatch))
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;
                Transaction tr = db.TransactionManager.StartTransaction();

                using (tr)
                {
                    LayerTable acLyrTbl;
                    acLyrTbl = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                    db.Clayer = poprzedniawarstwa;
                    tr.Commit();
                }

            }
        }

        /// <summary>
        /// Handles a watched command that finished normally the same way, restoring the saved
        /// layer.
        /// </summary>
        static void doc_CommandEnded(object sender, CommandEventArgs e)
        {
            string globalcommandname_start;
            string zwc = "DIM";
            string hatch = "HATCH";
            string bhatch = "BHATCH";
            globalcommandname_start = e.GlobalCommandName.Length >= 3 ? e.GlobalCommandName.Remove(3) : e.GlobalCommandName;

            if ((globalcommandname_start == zwc) || (e.GlobalCommandName == hatch) || (e.GlobalCommandName == bhatch))
            {

                Document doc = Application.DocumentManager.MdiActiveDocument;

                Database db = doc.Database;

                Editor ed = doc.Editor;
                Transaction tr = db.TransactionManager.StartTransaction();

                using (tr)
                {
                    LayerTable acLyrTbl;
                    acLyrTbl = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                    db.Clayer = poprzedniawarstwa;
                    tr.Commit();
                }

            }
        }
        /// <summary>
        /// Prints the started command's name to the command line, then saves the current layer and
        /// switches layers for the commands that are watched.
        /// </summary>
        static void doc_CommandWillStart(object sender, CommandEventArgs e)
        {
            (sender as Document).Editor.WriteMessage(
                    String.Format("\nKomenda {0} uruchomiona.\n", e.GlobalCommandName));

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            string globalcommandname_start;
            string zwc = "DIM";
            string hatch = "HATCH";
            string bhatch = "BHATCH";
            globalcommandname_start = e.GlobalCommandName.Length >= 3 ? e.GlobalCommandName.Remove(3) : e.GlobalCommandName;

            if (globalcommandname_start == zwc)
            {
                Transaction tr = db.TransactionManager.StartTransaction();

                using (tr)
                {
                    LayerTable acLyrTbl;
                    acLyrTbl = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                    // The current layer is saved before the switch, so the later restore returns
                    // to the layer the user had.
                    poprzedniawarstwa = db.Clayer;
                    // The layer is created when the panel's apply button is clicked; a name that
                    // could not be created leaves the current layer on.
                    if (acLyrTbl.Has(layername))
                        db.Clayer = acLyrTbl[layername];
                    tr.Commit();

                }
            }
            // HATCH and BHATCH are compared by their whole names and both switch to the hatch
            // layer, unlike the three-letter prefix check for dimensions.
            if (e.GlobalCommandName == bhatch)
            {
                Transaction tr = db.TransactionManager.StartTransaction();

                using (tr)
                {
                    LayerTable acLyrTbl;
                    acLyrTbl = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                    poprzedniawarstwa = db.Clayer;
                    // If the hatch layer does not exist, for example because its name failed
                    // validation, the current layer stays as it is.
                    if (acLyrTbl.Has(layerHATCHE))
                        db.Clayer = acLyrTbl[layerHATCHE];
                    tr.Commit();

                }
            }
            if (e.GlobalCommandName == hatch)
            {
                Transaction tr = db.TransactionManager.StartTransaction();

                using (tr)
                {
                    LayerTable acLyrTbl;
                    acLyrTbl = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                    poprzedniawarstwa = db.Clayer;
                    if (acLyrTbl.Has(layerHATCHE))
                        db.Clayer = acLyrTbl[layerHATCHE];
                    tr.Commit();

                }
            }
        }

        /// <summary>
        /// Adds a layer with the given name and ACI color 1 if it is missing. If the name fails
        /// validation, a message is printed and nothing is added.
        /// </summary>
        void Utworzwarstwe(string layername)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            Database db = doc.Database;

            Editor ed = doc.Editor;
            Transaction tr = db.TransactionManager.StartTransaction();

            using (tr)
            {
                LayerTable acLyrTbl;
                acLyrTbl = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);

                try
                {
                    // Throws for a name that is not a valid symbol name; the catch below turns
                    // that into a message on the command line.
                    SymbolUtilityServices.ValidateSymbolName(
                               layername, false
                                                        );
                    if (acLyrTbl.Has(layername) == false)
                    {

                        LayerTableRecord acLyrTblRec = new LayerTableRecord();
                        acLyrTblRec.Name = layername;

                        acLyrTblRec.Color = Color.FromColorIndex(Colors.ColorMethod.ByAci, 1); //1 - czerwony
                        // The table was opened for read and must be upgraded to write before Add.
                        acLyrTbl.UpgradeOpen();
                        ObjectId acLyrTblId = acLyrTbl.Add(acLyrTblRec);
                        // The new record must be added to the transaction, or the commit would not
                        // store it in the drawing.
                        tr.AddNewlyCreatedDBObject(acLyrTblRec, true);

                        // Commit is reached only when a layer was added. Otherwise the transaction
                        // is disposed without committing, which leaves the drawing unchanged.
                        tr.Commit();
                    }
                }
                catch
                {
                    ed.WriteMessage("\nNieprawidłowa nazwa warstwy.");
                }
            }
        }
        /// <summary>
        /// Creates the hatch layer in the same way as Utworzwarstwe, but with ACI color 254 and its
        /// own error message.
        /// </summary>
        public void Utworzwarstwe_HATCH(string layername)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            Database db = doc.Database;

            Editor ed = doc.Editor;
            Transaction tr = db.TransactionManager.StartTransaction();

            using (tr)
            {
                LayerTable acLyrTbl;
                acLyrTbl = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);

                try
                {
                    SymbolUtilityServices.ValidateSymbolName(
                               layername, false
                                                        );
                    if (acLyrTbl.Has(layername) == false)
                    {

                        LayerTableRecord acLyrTblRec = new LayerTableRecord();
                        acLyrTblRec.Name = layername;

                        acLyrTblRec.Color = Color.FromColorIndex(Colors.ColorMethod.ByAci, 254);
                        acLyrTbl.UpgradeOpen();
                        ObjectId acLyrTblId = acLyrTbl.Add(acLyrTblRec);
                        tr.AddNewlyCreatedDBObject(acLyrTblRec, true);

                        tr.Commit();
                    }
                }
                catch
                {
                    ed.WriteMessage("\nNieprawidłowa nazwa warstwy dla Hatch.");
                }
            }
        }
        #endregion
        /// <summary>
        /// Detaches all five handlers from the active document, so command events no longer switch
        /// layers. It does not reset the start setting, so a later apply takes the re-subscribe
        /// branch.
        /// </summary>
        private void button_wylacz_Click(object sender, RoutedEventArgs e)
        {
            Document docuc = Application.DocumentManager.MdiActiveDocument;

            docuc.CommandWillStart -= new CommandEventHandler(doc_CommandWillStart);
            docuc.CommandEnded -= new CommandEventHandler(doc_CommandEnded);
            docuc.CommandCancelled -= new CommandEventHandler(doc_CommandCancelled);
            docuc.CommandFailed -= new CommandEventHandler(doc_CommandFailed);
            docuc.UnknownCommand -= new UnknownCommandEventHandler(doc_UnknownCommand);
            

            MessageBox.Show("Pilnowanie_wyłączone!");
            Window.GetWindow(this).Close();

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
             // Asks the shell to open the fixed target string given here.
             System.Diagnostics.Process.Start("www.tools.example");
        }
    }
    #endregion
}
