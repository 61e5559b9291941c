/*
 * Dialog content for placing a detail marker. The marker is a circle the user drags out, a leader
 * polyline from the circle edge to a horizontal shelf, and the quoted marker letter sitting on the
 * shelf, all on layer PI_DETAL and grouped together. On load it shows the stored letter advanced
 * by one and the stored colour. Two buttons step the last character up or down, and the colour
 * button picks a new ACI index. The draw button checks the length, ensures the layer, stores
 * letter and colour in Settings1, closes the window and runs DrawDetailCircle in one transaction.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using ZwSoft.ZwCAD.Runtime;
using System.Windows.Controls;
using System.Windows;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using System.Windows.Shell;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.Windows.Media;
using System.Drawing.Imaging;
using ZwSoft.ZwCAD.Colors;
using Application = ZwSoft.ZwCAD.ApplicationServices.Application;
using Color = ZwSoft.ZwCAD.Colors.Color;

namespace kolko_detal_zw
{
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// ACI colour index shared by the load handler, the colour button and DrawDetailCircle. It
        /// is written back to Settings1.Kolor when drawing starts and is applied to every entity
        /// that gets drawn.
        /// </summary>
        private short coloroznaczenia;

        public UserControl1()
        {
           
            InitializeComponent();
        }

        /// <summary>
        /// Converts a GDI bitmap for WPF by encoding it to PNG in a memory stream and decoding that
        /// stream. Rewinding to position 0 is needed, or the decoder would start reading at the end
        /// of the written data. CacheOption OnLoad makes the image be read fully at EndInit.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            bm.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Position = 0;
            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();

            bi.BeginInit();

            bi.StreamSource = ms;

            bi.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bi.EndInit();

            return bi;
        }

        /// <summary>
        /// Layer name used by wstawwarstwy, which creates the layer, and by every entity
        /// DrawDetailCircle adds.
        /// </summary>
        string layername = "PI_DETAL";
        
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            // Looks for an .ico file beside the plug-in assembly. The window icon is replaced only
            // when that file exists, so a missing file leaves the default icon.
            string s = new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            string sciezka = System.IO.Path.GetDirectoryName(s) + "\\pi_icon32x32.ico";
            Uri iconUri = new Uri(sciezka, UriKind.RelativeOrAbsolute);
            if (System.IO.File.Exists(sciezka)) Window.GetWindow(this).Icon = System.Windows.Media.Imaging.BitmapFrame.Create(iconUri);




            // The image control shows the embedded PNG resource after it is converted to a WPF
            // image.
            System.Drawing.Bitmap newfile_notext_ = Resource1.pi_icon_png;
            image.Source= Konwersja_bitmap_bitmapimage_png(newfile_notext_);
            // The stored letter is shown advanced by one, so after a marker "A" has been drawn and
            // saved the dialog opens with "B". Only the last byte changes, so "A1" becomes "A2".
            // Encoding.ASCII turns any non-ASCII character into '?' before the shift. An empty
            // setting leaves both loops idle and shows an empty box.
            string litera = Settings1.Default.Litera;
            byte[] ascii = System.Text.Encoding.ASCII.GetBytes(litera);
            string[] temp = new string[ascii.Length];
            for (int i = 0; i < ascii.Length; i++)
            {
                if (i == (ascii.Length - 1)) { temp[i] = System.Convert.ToChar(ascii[(ascii.Length - 1)] + 1).ToString(); }
                else
                    temp[i] = System.Convert.ToChar(ascii[i]).ToString();
            }
            string wynik = "";
            for (int i = 0; i < ascii.Length; i++)
            {
                wynik = wynik + temp[i];
            }
            textBox.Text = wynik;
            // A throwaway Line converts the stored ACI index to RGB: assigning ColorIndex and
            // reading Color.ColorValue gives the display colour used for the swatch background.
            coloroznaczenia = Settings1.Default.Kolor;
            Line j = new Line();
            j.ColorIndex = coloroznaczenia;
            Color col = j.Color;
            byte red = col.ColorValue.R;
            byte green = col.ColorValue.G;
            byte blue = col.ColorValue.B;
            gridcolor.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(red, green, blue));

            // Focusing the box and selecting all of its text lets the user type over the proposed
            // letter at once.
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {


        }

        /// <summary>
        /// Steps the last character up by one code, using the same ASCII conversion as the load
        /// handler; for example "B" becomes "C" and "Z" becomes "[". The text is reselected so that
        /// further typing replaces it.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            string litera = textBox.Text;
            byte[] ascii = System.Text.Encoding.ASCII.GetBytes(litera);
            string[] temp = new string[ascii.Length];
            for (int i = 0; i < ascii.Length; i++)
            {
                if (i == (ascii.Length - 1)) { temp[i] = System.Convert.ToChar(ascii[(ascii.Length - 1)]+1).ToString(); }
                else
                temp[i] = System.Convert.ToChar(ascii[i]).ToString();
            }
            string wynik = "";
            for (int i = 0; i < ascii.Length; i++)
            {
                wynik = wynik + temp[i];
            }
            textBox.Text = wynik;
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;

        }

        /// <summary>
        /// Mirror of button2_Click that steps the last character down instead, so "C" becomes "B"
        /// and "A" becomes "@".
        /// </summary>
        private void button2_Copy_Click(object sender, RoutedEventArgs e)
        {
            string litera = textBox.Text;
            byte[] ascii = System.Text.Encoding.ASCII.GetBytes(litera);
            string[] temp = new string[ascii.Length];
            for (int i = 0; i < ascii.Length; i++)
            {
                if (i == (ascii.Length - 1)) { temp[i] = System.Convert.ToChar(ascii[(ascii.Length - 1)] - 1).ToString(); }
                else
                    temp[i] = System.Convert.ToChar(ascii[i]).ToString();
            }
            string wynik = "";
            for (int i = 0; i < ascii.Length; i++)
            {
                wynik = wynik + temp[i];
            }
            textBox.Text = wynik;
            textBox.Focus();
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        /// <summary>
        /// Shows the ZwCAD colour dialog. Only on OK does it replace coloroznaczenia with the
        /// chosen colour's ACI index and repaint the swatch from its RGB value, so cancelling keeps
        /// the previous colour.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {

            ZwSoft.ZwCAD.Windows.ColorDialog colorDlg = new ZwSoft.ZwCAD.Windows.ColorDialog();

            System.Windows.Forms.DialogResult result = colorDlg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {

                Color color = colorDlg.Color;
                coloroznaczenia = color.ColorIndex;
                byte red = color.ColorValue.R;
                byte green = color.ColorValue.G;
                byte blue = color.ColorValue.B;
                gridcolor.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(red, green, blue));

               
            }
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Marker text longer than 3 characters is refused with a message, and nothing is drawn
            // or stored. The window stays open so the text can be edited.
            if (textBox.Text.Length > 3)
                {
                System.Windows.MessageBox.Show("Przekroczenie limitu wynoszącego 3 znaki. Zmniejsz ilość znaków", "PI-INFO");
                }
                else
            {
                // The layer has to exist before DrawDetailCircle assigns it to the new entities.
                wstawwarstwy();
                // Letter and colour go to Settings1 before drawing, so the next Loaded starts from
                // this letter plus one even if the drag is later cancelled.
                Settings1.Default.Kolor = coloroznaczenia;
                Settings1.Default.Litera = textBox.Text;
                // The dialog is closed before any points are picked, so it no longer sits on top
                // of the drawing. DrawDetailCircle still reads textBox.Text from this control
                // afterwards.
                Window.GetWindow(this).Close();
                DrawDetailCircle();
            }
           
        }
       

        /// <summary>
        /// Runs the whole interactive placement in one transaction. A jig drags out the circle, a
        /// point prompt fixes where the label goes, and then a leader polyline and a text are
        /// added. All three entities go into one anonymous group. Commit happens only at the very
        /// end, so any early return discards everything added so far.
        /// </summary>
        public void DrawDetailCircle()
        {

            Document doc = Application.DocumentManager.MdiActiveDocument;
            ZwSoft.ZwCAD.DatabaseServices.Database db = doc.Database;
            Editor ed = doc.Editor;

            bool modeldoc;

            // modeldoc is true on the Model tab. paperspace is true only on a layout with no
            // model-space viewport active. Together they pick the target space and the scaling
            // used below.
            modeldoc = czymodel();

            bool paperspace;

            paperspace = IsInLayoutPaper();

            int tilemode = System.Convert.ToInt16(Application.GetSystemVariable("TILEMODE"));


            PromptPointResult pPtRes;
            PromptPointOptions pPtOpts = new PromptPointOptions("");

            // Get the current UCS and its alignment matrix
            Matrix3d curViewUcsMat = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d curViewUcsCs = curViewUcsMat.CoordinateSystem3d;
            // WCSmat maps coordinates given in the current UCS onto world coordinates. The leader
            // and text are built in UCS terms and then moved with it.
            Matrix3d WCSmat = ZwSoft.ZwCAD.Geometry.Matrix3d.AlignCoordinateSystem(
                                 Point3d.Origin,
                                 Vector3d.XAxis,
                                 Vector3d.YAxis,
                                 Vector3d.ZAxis,
                                 curViewUcsCs.Origin,
                                 curViewUcsCs.Xaxis,
                                 curViewUcsCs.Yaxis,
                                 curViewUcsCs.Zaxis
                                 );

            // Start a transaction
            using (ZwSoft.ZwCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Grab the group dictionary
                DBDictionary grpDict =
                    (DBDictionary)tr.GetObject(db.GroupDictionaryId,
                                        OpenMode.ForWrite);

                // Create an anonymous group to add to the group dictionary
                Group grp = new Group();
                grpDict.SetAt("*", grp);
                // Add the group to the database
                tr.AddNewlyCreatedDBObject(grp, true);

                // Get the block table
                BlockTable bt =
                    tr.GetObject(db.BlockTableId, OpenMode.ForRead)
                    as BlockTable;

                BlockTableRecord btr;
                // Entities go to paper space only when a layout is shown and the user is working
                // on the sheet itself. On the Model tab, or inside a layout viewport, they go to
                // model space.
                if (!modeldoc & paperspace )
                {
                    btr = tr.GetObject(
                    bt[BlockTableRecord.PaperSpace],
                    OpenMode.ForWrite)
                    as BlockTableRecord;
                }
                else
                {
                    btr = tr.GetObject(
                    bt[BlockTableRecord.ModelSpace],
                    OpenMode.ForWrite)
                    as BlockTableRecord;
                }
                    
                   
                // The circle gets its layer and colour before the jig runs, so the preview already
                // shows them.
                Circle c = new Circle();
                c.Layer = layername;
                c.ColorIndex = coloroznaczenia;
                EntityJigger jigger = new EntityJigger(c);

                PromptResult res;
                Point3d midpoint;
                double promienDetalu;

                // Loop until the jig is cancelled or all its inputs are taken
                do
                {
                    res = ed.Drag(jigger);
                    // The counter is advanced after each Drag, and the loop ends once it exceeds
                    // 2. Centre and radius are copied out on every pass, so the last values remain
                    // available after the loop.
                    jigger.mCurJigFactorNumber++;
                    midpoint = jigger.mCenter;
                    promienDetalu = jigger.mRadius;
                } while (res.Status != PromptStatus.Cancel && !(jigger.mCurJigFactorNumber > 2));

                // Unless cancelled, we add the circle to the database; a cancelled drag ends the
                // command before Commit, which discards the group too.
                if (res.Status != PromptStatus.Cancel)
                {
                    btr.AppendEntity(c);
                    tr.AddNewlyCreatedDBObject(c, true);
                    grp.Append(c.ObjectId);
                }
                else
                    return;

                // Convert the circle centre to the current UCS
                Matrix3d curUCSmat = ed.CurrentUserCoordinateSystem.Inverse();
                midpoint = jigger.mCenter.TransformBy(curUCSmat);

                // The UCS centre is used as the base point, so a rubber-band line runs from the
                // circle to the cursor while the label point is picked.
                Point3d ucsOrigin = midpoint;

                double dimscale = System.Convert.ToDouble(Application.GetSystemVariable("DIMSCALE"));
                // On the paper sheet, sizes are taken as they are, so DIMSCALE is forced to 1.
                // Elsewhere it scales the shelf and text; for example, DIMSCALE 10 gives a 50-unit
                // shelf and 37.5-unit text.
                if (!modeldoc & paperspace) dimscale = 1;
               
                pPtOpts.Message = "\nWskaż miejsce wstawienia opisu: ";
                pPtOpts.UseBasePoint = true;
                pPtOpts.BasePoint = ucsOrigin;
                pPtRes = doc.Editor.GetPoint(pPtOpts);

                Point3d selectedpoint = pPtRes.Value;

                // Returning here skips Commit, just as a cancelled drag does, so the circle and
                // group appended above are dropped too. A pick equal to the centre is refused
                // because the direction vector below would have zero length, and dividing by that
                // length cannot give a direction.
                if (pPtRes.Status == PromptStatus.Cancel || selectedpoint == midpoint || selectedpoint == ucsOrigin)
                    return;
                
                
               
               
                // The shelf end lies 5 scaled units to the right of the pick, so vectorMidUcs2 is
                // always (dimscale*5, 0) and the shelf is horizontal in the UCS.
                Point3d dodanymidpoint = new Point3d(selectedpoint.X + (dimscale * 5), selectedpoint.Y, selectedpoint.Z);
                Point2d ucsPt = new Point2d(midpoint.X, midpoint.Y);
                Point2d thirdPt = new Point2d(selectedpoint.X, selectedpoint.Y);
                Point2d fourPt = new Point2d(dodanymidpoint.X, dodanymidpoint.Y);
                Vector2d vectorMidUcs = thirdPt - ucsPt;
                // vecof has the radius as its length and points from the centre toward the pick.
                // perunitydlugosci is the unit direction, and krotszy (centre plus radius times
                // that unit) is the point where the leader leaves the circle edge.
                Vector2d vecof = promienDetalu / vectorMidUcs.Length * vectorMidUcs;
                Vector2d perunitydlugosci = (vectorMidUcs * 1) / vectorMidUcs.Length;
                Vector2d vectorMidUcs2 = fourPt - thirdPt;
                Point2d krotszy = ucsPt + vecof.Length*perunitydlugosci;
                // A pick closer than 1.4 radii is pushed outward along the same direction. For
                // example, radius 10 and a pick 5 units away put the elbow at 14 units, which
                // keeps the leader visible outside the circle.
                if (vectorMidUcs.Length < 1.4 * vecof.Length)
                { thirdPt = ucsPt + 1.4 * vecof.Length * perunitydlugosci; }
                // The shelf points away from the circle: to the right when the elbow is at or
                // right of the centre, and to the left otherwise.
                if(thirdPt.X>=ucsPt.X)
                { fourPt = thirdPt + vectorMidUcs2; }
                else
                { fourPt = thirdPt - vectorMidUcs2;   }

                // The leader's vertices are the circle edge, the elbow and the shelf end, all in
                // UCS coordinates with zero width and bulge. WCSmat then moves the leader into
                // world space.
                using (Polyline poly = new Polyline())
                {
                    
                    poly.AddVertexAt(0, krotszy, 0, 0, 0);
                    poly.AddVertexAt(1, thirdPt, 0, 0, 0);
                    poly.AddVertexAt(2, fourPt, 0, 0, 0);
                    poly.Layer = layername;
                    poly.ColorIndex = coloroznaczenia;
                    poly.TransformBy(WCSmat);

                    btr.AppendEntity(poly);
                    tr.AddNewlyCreatedDBObject(poly, true);
                    grp.Append(poly.ObjectId);
                }

                //Tekst
                TextStyleTable textStyleTable = (TextStyleTable)tr.GetObject(db.TextStyleTableId, OpenMode.ForRead);
                const string STYLE_NAME = "PI_TYTUL";

                ObjectId txtId;
                // The PI_TYTUL style is created once per drawing with arial.ttf and width 0.8.
                // Later runs reuse it without changing it.
                if (!textStyleTable.Has(STYLE_NAME))
                {
                    textStyleTable.UpgradeOpen();
                    TextStyleTableRecord txtStyleTableRec = new TextStyleTableRecord();
                    txtStyleTableRec.Name = STYLE_NAME;
                    txtStyleTableRec.FileName = "arial.ttf";
                    txtStyleTableRec.XScale = 0.80;
                    textStyleTable.Add(txtStyleTableRec);
                    tr.AddNewlyCreatedDBObject(txtStyleTableRec, true);
                    txtId = textStyleTable[STYLE_NAME];
                }
                else
                {
                    txtId = textStyleTable[STYLE_NAME];
                }
            

                // The text is centre-bottom aligned at the shelf midpoint so that it sits on the
                // shelf, half the shelf length from the elbow. Its rotation is the shelf vector's
                // angle, which is 0 for a positive shelf length, and WCSmat then turns it with the
                // UCS.
                using (DBText txt = new DBText())
                {
                    if (!modeldoc & paperspace)
                    {
                        txt.TextString = "\"" + textBox.Text + "\"";
                        txt.HorizontalMode = TextHorizontalMode.TextCenter;
                        txt.VerticalMode = TextVerticalMode.TextBottom;
                        

                        if (thirdPt.X >= ucsPt.X)
                        {
                            Point2d textPoint = thirdPt + (0.5 * vectorMidUcs2);
                            txt.AlignmentPoint = new Point3d(textPoint.X, textPoint.Y, midpoint.Z);
                        }
                        else
                        {
                            Point2d textPoint = thirdPt - (0.5 * vectorMidUcs2);
                            txt.AlignmentPoint = new Point3d(textPoint.X, textPoint.Y, midpoint.Z);
                        }
                        txt.TextStyleId = txtId;
                        txt.WidthFactor = 0.80;
                        // On the paper sheet the height is a fixed 3.75, the same value dimscale
                        // times 3.75 would give with dimscale forced to 1.
                        txt.Height = 3.75;
                        txt.Layer = layername;
                        txt.ColorIndex = coloroznaczenia;
                        txt.Rotation = vectorMidUcs2.Angle;
                        txt.TransformBy(WCSmat);
                        btr.AppendEntity(txt);
                        tr.AddNewlyCreatedDBObject(txt, true);
                        grp.Append(txt.ObjectId);
                    }
                    else
                    {
                       
                        txt.TextString = "\"" + textBox.Text + "\"";
                        txt.HorizontalMode = TextHorizontalMode.TextCenter;
                        txt.VerticalMode = TextVerticalMode.TextBottom;
                        

                        if (thirdPt.X >= ucsPt.X)
                        {
                            Point2d textPoint = thirdPt + (0.5 * vectorMidUcs2);
                            txt.AlignmentPoint = new Point3d(textPoint.X, textPoint.Y, midpoint.Z);
                        }
                        else
                        {
                            Point2d textPoint = thirdPt - (0.5 * vectorMidUcs2);
                            txt.AlignmentPoint = new Point3d(textPoint.X, textPoint.Y, midpoint.Z);
                        }

                        txt.TextStyleId = txtId;
                        // In model space the text height follows DIMSCALE, matching the scaled
                        // shelf.
                        txt.Height = dimscale * 3.75;
                        txt.WidthFactor = 0.80;
                        txt.Layer = layername;
                        txt.ColorIndex = coloroznaczenia;
                        txt.Rotation = vectorMidUcs2.Angle;
                        txt.TransformBy(WCSmat);
                        btr.AppendEntity(txt);
                        tr.AddNewlyCreatedDBObject(txt, true);
                        grp.Append(txt.ObjectId);
                    }
                }
                
                //Koniec rysowania

                // Commit and dispose (the using statement will handle
                // the disposal)
                tr.Commit();
            }
        }


        /// <summary>
        /// Creates layer PI_DETAL, plottable and in ACI colour 5, only if the drawing lacks it. An
        /// existing layer keeps its current settings. The table is opened for read and upgraded
        /// only when a record is added.
        /// </summary>
        public  void wstawwarstwy()

        {
            

            Document doc =
            Application.DocumentManager.MdiActiveDocument;

            Database db = doc.Database;

            using (Transaction tr =
            db.TransactionManager.StartTransaction())
                {

                LayerTable lt =
                (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);

                if (!lt.Has(layername))
                {
                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = layername;
                    ltr.IsPlottable = true;
                    ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, 5);
                    // Switch into write enabled mode
                    lt.UpgradeOpen();
                    ObjectId ltrId = lt.Add(ltr);

                    tr.AddNewlyCreatedDBObject(ltr, true);
                 }
                
                tr.Commit();
                }
        }
        
        /// <summary>
        /// True when the Model tab is active (TileMode set) and false on any layout.
        /// </summary>
        public static bool czymodel()
        {
            if (Application.DocumentManager.MdiActiveDocument.Database.TileMode)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True only on a layout whose current viewport is the paper-space viewport itself, meaning
        /// the user is drawing on the sheet rather than inside a model-space viewport. Every other
        /// case, including the Model tab, returns false.
        /// </summary>
        public static bool IsInLayoutPaper()

        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            ZwSoft.ZwCAD.DatabaseServices.Database db = doc.Database;
        Editor ed = doc.Editor;

            if (db.TileMode)
                return false;
            else
            {
                if (db.PaperSpaceVportId == ObjectId.Null)
                    return false;

                else if (ed.CurrentViewportObjectId == ObjectId.Null)
                    return false;

                else if (ed.CurrentViewportObjectId == db.PaperSpaceVportId)
                    return true;
                
                else
                    return false;
            }

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.detail-tools.example");

        }
    }

    }
