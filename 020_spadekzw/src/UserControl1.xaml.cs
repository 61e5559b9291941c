/*
 * Places slope symbols in the active CAD drawing from a WPF panel. A rise or fall symbol is drawn
 * either in plan, labelled with a typed percentage, or in section, labelled with a percentage
 * measured between two picked points. Loading the panel restores the radio choices, the last
 * percentage and two color indexes from Settings1.Default. The draw button writes them back,
 * closes the host window and runs one of four drawing methods. Each method prompts for points in
 * the current UCS, makes sure a layer and a text style exist, builds entities in UCS coordinates,
 * maps them to world coordinates and commits them as one anonymous group in a single transaction.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using ZwSoft.ZwCAD.Windows;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Colors;
using Color = ZwSoft.ZwCAD.Colors.Color;
using ColorDialog = ZwSoft.ZwCAD.Windows.ColorDialog;
using Window = System.Windows.Window;

namespace spadek_zw
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Layer that receives every entity drawn here. It is created with the symbol color only
        /// when the drawing lacks it, so a layer that already exists keeps its own color and
        /// settings.
        /// </summary>
        string nazwawarstwy = "PI_WZNIESIENIE_SPADEK";
        /// <summary>
        /// Color index for the symbol's lines and for a newly created layer. The initial 2 is
        /// replaced from settings when the panel loads, and again when the symbol color dialog
        /// returns OK.
        /// </summary>
        short colorsymbolu = 2;
        /// <summary>
        /// Color index applied to the percentage text. It is loaded from settings and changed only
        /// by the text color dialog.
        /// </summary>
        short coloropisu = 2;

        public UserControl1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Passes a fixed string to Process.Start so the operating system shell opens it. The
        /// returned process object is not kept.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.toolbox.example");

        }

        /// <summary>
        /// Runs once the control sits in a window, which Window.GetWindow(this) relies on. It sets
        /// the window icon and header image, restores both radio groups and the percentage box, and
        /// paints the two color swatches from the stored indexes.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // get installation path of  the current executing assembly
            string varCodeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            // CodeBase is a file URI. UriBuilder.Path yields its path part with escapes such as
            // %20, and UnescapeDataString turns those back into real characters before the
            // directory is taken.
            UriBuilder varUri = new UriBuilder(varCodeBase);
            string varPath = System.Uri.UnescapeDataString(varUri.Path);
            string varAssemblyPath = System.IO.Path.GetDirectoryName(varPath);
            // The icon is looked up beside the loaded assembly, so it is found wherever the
            // plug-in is installed. A missing file only skips setting the icon.
            string varIconPath = varAssemblyPath + @"\pi_icon32x32.ico";

            // icon image file path
            var uri = new Uri(varIconPath, UriKind.RelativeOrAbsolute);

            // set the dialog icon if icon file exists
            if (System.IO.File.Exists(varIconPath))
                Window.GetWindow(this).Icon = BitmapFrame.Create(uri);

            // The header picture comes from embedded resources instead, as a System.Drawing bitmap
            // that WPF cannot display until it is converted.
            System.Drawing.Bitmap bm = spadek_zw.Resource1.pi_icon_png;
            // Konwersja_bitmap_bitmapimage_png performs the GDI-to-WPF conversion, and its result
            // becomes the image control's source.
            image.Source = Konwersja_bitmap_bitmapimage_png(bm);

            // Ustawienia radio bitmap przy ladowaniu
            if (spadek_zw.Settings1.Default.wzn_spadek == 0)
            {
                // A stored wzn_spadek of 0 selects the rise option, and any other value selects
                // the fall option. button_Click writes exactly 0 or 1 with this meaning.
                radio_wzniesienie.IsChecked = true;

            }
            else
            {
                radio_spadek.IsChecked=true;
            }
            // rzut_przekroj uses the opposite sense from wzn_spadek: 0 selects section and
            // anything else selects plan, matching what button_Click stores.
            if(spadek_zw.Settings1.Default.rzut_przekroj == 0)
            {
                radio_przekr.IsChecked = true;

            }
            else
            {
                radio_rzut.IsChecked = true;

            }

            // The last percentage refills the box, whether it was typed for a plan symbol or
            // measured and stored by a section method.
            textbox_spadek.Text = spadek_zw.Settings1.Default.pochylenie;

            coloropisu = spadek_zw.Settings1.Default.coloropisu;
            // A throwaway Line converts the stored color index into RGB. Setting ColorIndex and
            // reading Color.ColorValue yields the palette color, whose R, G and B build the swatch
            // brush. The line is never added to a database.
            var lineEntity = new Line();
            lineEntity.ColorIndex = coloropisu;
            var lineColor = lineEntity.Color;
            byte red = lineColor.ColorValue.R;
            byte green = lineColor.ColorValue.G;
            byte blue = lineColor.ColorValue.B;
            grid_color_text.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(red, green, blue));

            // Same index-to-RGB conversion for the symbol color swatch, using a second temporary
            // line.
            colorsymbolu = spadek_zw.Settings1.Default.colorsymbolu;
            var lineEntity_symb = new Line();
            lineEntity_symb.ColorIndex = colorsymbolu;
            var lineColor_symb = lineEntity_symb.Color;
            byte red_symb = lineColor_symb.ColorValue.R;
            byte green_symb = lineColor_symb.ColorValue.G;
            byte blue_symb = lineColor_symb.ColorValue.B;
            grid_color_symb.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(red_symb, green_symb, blue_symb));
        }
        /// <summary>
        /// Converts a GDI bitmap to a WPF BitmapImage by encoding it as PNG into a memory stream
        /// and decoding that stream again. PNG keeps any transparency of the resource.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
        {
            MemoryStream memoryStream = new MemoryStream();
            bm.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
            // Save leaves the stream position at the end. Rewinding to 0 is needed, otherwise the
            // decoder would start reading past the data.
            memoryStream.Position = 0;

            System.Windows.Media.Imaging.BitmapImage bitmapimage = new System.Windows.Media.Imaging.BitmapImage();
            bitmapimage.BeginInit();
            bitmapimage.StreamSource = memoryStream;
            // OnLoad makes the image decode fully during EndInit, so the returned BitmapImage no
            // longer reads from the stream afterwards.
            bitmapimage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bitmapimage.EndInit();
            return bitmapimage;
        }
        /// <summary>
        /// Draws a plan-view rise symbol. It draws a line from the start pick to the end pick, a
        /// small circle at the start and an open arrowhead at the end. The typed percentage stands
        /// bottom-centered on the line's midpoint. It is called after the panel's window has been
        /// closed.
        /// </summary>
        public void Rysuj_rzut_wzniesienie()
        {
            //WYKONAWCZA CZESC PROGRAMU
            //METODY I OBIEKTY ACAD
            DocumentCollection acDocMgr = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager;
            // MdiActiveDocument is the drawing with focus. Its database and editor are fetched
            // once and used for every prompt and write below.
            ZwSoft.ZwCAD.ApplicationServices.Document doc = acDocMgr.MdiActiveDocument;
            // Get the current database
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // Both space tests read the active document. Their results decide further down whether
            // entities go to paper space at scale 1 or to model space scaled by DIMSCALE.
            var modelspace = czymodel();
            var paperspace = IsInLayoutPaper();
            // Okreslam OSNAP
            int osnap = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("OSMODE"));

            // Get the point
            ZwSoft.ZwCAD.EditorInput.PromptPointResult pPtRes;
            ZwSoft.ZwCAD.EditorInput.PromptPointOptions pPtOpts = new ZwSoft.ZwCAD.EditorInput.PromptPointOptions("");
            
            // The snap mode is overridden only while points are picked. The OSMODE value saved
            // just before is put back on each cancel return and at the normal end of the method.
            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", 50);
            // The leading newline starts the prompt on a fresh command line.
            pPtOpts.Message = "\nWskaż punkt na linii startowej wzniesienia: ";

          
            // Value is read before Status is checked. On cancel the method returns right away, so
            // the value is never used.
            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d pt1 = pPtRes.Value;

            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }

            // A second fixed snap mode replaces the first for the end pick only.
            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", 178);
            pPtOpts.Message = "\nWskaż punkt na linii konca wzniesienia:: ";
            // With a base point the editor draws a rubber-band line from pt1 to the cursor while
            // the end point is being chosen.
            pPtOpts.UseBasePoint = true;

            pPtOpts.BasePoint = pt1;
            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d pt2 = pPtRes.Value;
            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }

            // Dziele fraktalnie korekte na wszystkie  osie - zamiast CurrentUserCoordinateSystem.Inverse()
            Matrix3d ucs = ed.CurrentUserCoordinateSystem;
            // GetPoint returns coordinates in the current UCS. The matrix built next maps UCS
            // coordinates to world coordinates by aligning the world axes onto the UCS origin and
            // axes taken from CurrentUserCoordinateSystem.
            CoordinateSystem3d coordinateSystem3d = ucs.CoordinateSystem3d;

            // Every entity below is built from raw UCS values and then passed through TransformBy
            // with this matrix, so it lands where it was picked even under a moved or rotated UCS.
            // Example: with a UCS rotated 90 degrees about Z, the UCS point (10,0,0) maps to the
            // world point (0,10,0).
            Matrix3d UCSTransMatrix = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                                                                    coordinateSystem3d.Origin,
                                                                    coordinateSystem3d.Xaxis,
                                                                    coordinateSystem3d.Yaxis,
                                                                    coordinateSystem3d.Zaxis);

            // Skala i jednoski rysunku
            var scale = System.Convert.ToDouble(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));
            int docunits = System.Convert.ToUInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));

            // One transaction covers the table setup, the group and all entities. If Commit is not
            // reached, disposing the transaction discards everything, so no partial symbol or
            // stray layer stays behind.
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Open the Layer table for read
                LayerTable acLyrTbl
                    = (LayerTable)tr.GetObject(db.LayerTableId,
                                                    OpenMode.ForRead);
                // The layer is found by name. When it is missing, a record named nazwawarstwy is
                // added with colorsymbolu as an ACI color; otherwise the existing id is read and
                // the table stays read-only.
                ObjectId layerId;
                if (!acLyrTbl.Has(nazwawarstwy))
                {
                    // The table is opened for write only in this branch, so an existing layer
                    // costs no write and its properties stay untouched.
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();

                    // Assign the layer the ACI color and a name
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, colorsymbolu);
                    acLyrTblRec.Name = nazwawarstwy;

                    // Upgrade the Layer table for write
                    acLyrTbl.UpgradeOpen();

                    // Append the new layer to the Layer table and the transaction
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    // AddNewlyCreatedDBObject hands the new record to the transaction, so it is
                    // committed or discarded together with the symbol.
                    tr.AddNewlyCreatedDBObject(acLyrTblRec, true);

                    // Get the id of the layer
                    layerId = acLyrTbl[nazwawarstwy];
                }
                else
                {
                    layerId = acLyrTbl[nazwawarstwy];
                }

                // Open the Text Style table for read
                TextStyleTable acTxtTbl
                    = (TextStyleTable)tr.GetObject(db.TextStyleTableId,
                                                    OpenMode.ForRead);
                // Text style used by all four drawing methods. It is created once with the
                // simplex.shx font and an X scale of 0.65; later runs reuse whatever the drawing
                // holds under this name.
                string nazwastylutekstu = "PI_DIMENSIONTEXT";
                ObjectId txtstyleId;
                // Both branches end with the same indexer lookup, so txtstyleId always names the
                // record stored under nazwastylutekstu, whether new or existing.
                if (!acTxtTbl.Has(nazwastylutekstu))
                {
                    // Upgrade the Text Style table for write
                    acTxtTbl.UpgradeOpen();
                    TextStyleTableRecord acTxtTblRec = new TextStyleTableRecord();

                    // Assign the text style a name and a font

                    acTxtTblRec.Name = nazwastylutekstu;
                    acTxtTblRec.FileName = "simplex.shx";
                    acTxtTblRec.XScale = 0.65;
                    // Append the new text style to the Text Style table and the transaction
                    acTxtTbl.Add(acTxtTblRec);
                    tr.AddNewlyCreatedDBObject(acTxtTblRec, true);

                    // Get the id of the text style
                    txtstyleId = acTxtTbl[nazwastylutekstu];
                }
                else
                {
                    txtstyleId = acTxtTbl[nazwastylutekstu];
                }

                // Add an anonymous group to the Group dictionary
                DBDictionary dict  = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                // Every run creates a new anonymous group, so each placed symbol can be selected
                // and moved as one unit, independent of earlier symbols.
                Group gp = new Group();
                // The key "*" makes the dictionary assign an anonymous name. The group enters the
                // dictionary before any entity is appended, so it is already database-resident
                // when Append is called.
                dict.SetAt("*", gp);

                // Open the Block table for read
                BlockTable acBlkTbl;
                // The block table is only read here. The chosen space's record is the object
                // opened for write.
                acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord acBlkTblRec;
                // Paper space is used only when TileMode is off and the editor is in the layout's
                // own paper viewport. There scale is fixed at 1, so sizes are in paper units.
                // Otherwise, including work inside a floating viewport, entities go to model space
                // sized by DIMSCALE. Example: DIMSCALE 50 gives text height 2.5 * 50 = 125.
                if ((!modelspace) & paperspace) // Zmiana buknow
                {
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;
                    scale = 1;

                }
                else
                {
                    // Model space is the target both on the Model tab and inside a layout
                    // viewport, with scale left at the DIMSCALE value.
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;
                }

                //******Создаю линии 
                using (Line acLine = new Line())
                {
                    acLine.StartPoint = pt1;
                    acLine.Layer = nazwawarstwy;
                    acLine.EndPoint = pt2;
                    // Only the line gets colorsymbolu set directly. The circle and the polyline
                    // below get no explicit color in this method.
                    acLine.ColorIndex = colorsymbolu;
                    // The line is moved from UCS to WCS, and so are the circle and the polyline
                    // below.
                    acLine.TransformBy(UCSTransMatrix);

                    // Add the line to the drawing
                    acBlkTblRec.AppendEntity(acLine);
                    tr.AddNewlyCreatedDBObject(acLine, true);
                    // Append needs the ObjectId that AppendEntity assigned, so each entity joins
                    // the group only after it is in the block.
                    gp.Append(acLine.ObjectId);
                }

                using (Circle acCirc = new Circle())
                {
                    acCirc.Center = pt1;
                    // The circle has radius 1 scaled like every other size. With DIMSCALE 20 in
                    // model space the start circle has radius 20; in paper space it is 1.
                    acCirc.Radius = 1 * scale;
                    acCirc.Layer = nazwawarstwy;
                    // TransformBy also turns the circle's normal onto the UCS Z axis, so the
                    // circle lies in the UCS plane rather than the world XY plane.
                    acCirc.TransformBy(UCSTransMatrix);

                    // Add the circle to the drawing
                    acBlkTblRec.AppendEntity(acCirc);
                    tr.AddNewlyCreatedDBObject(acCirc, true);
                    gp.Append(acCirc.ObjectId);
                }

                //wektor pierwszego punktu
                Vector3d wektor_pierwszypkt = (pt2 - pt1);

                // Unit vector from pt1 toward pt2. Because its length is 1, the arrowhead and text
                // sizes depend only on scale, not on how far apart the two picks are.
                Vector3d wektor1_jedn = wektor_pierwszypkt * 1 / wektor_pierwszypkt.Length;

                //jako vektor 2d liczony z pierwszego punktu
                Vector2d wektor1_jedn_2d = new Vector2d(wektor1_jedn.X, wektor1_jedn.Y);

                // Obliczam pozycje startu linii i konca
                Point2d pt12d = new Point2d((pt2.X), (pt2.Y))
                    - (4 * wektor1_jedn_2d.RotateBy(-2 * Math.PI / 7)) * scale;
                // The two arrowhead ends lie 4 units back from pt2, along the direction turned by
                // plus and minus 2π/7 (about 51.4 degrees). Example: pt1 (0,0), pt2 (10,0) and
                // scale 1 give ends near (7.51, 3.13) and (7.51, -3.13), so the open arrow points
                // from pt1 toward pt2.
                Point2d pt22d = new Point2d((pt2.X), (pt2.Y))
                        - (4 * wektor1_jedn_2d.RotateBy(2 * Math.PI / 7)) * scale;
                using (Polyline acPoly = new Polyline())
                {
                    // Polyline vertices are 2D, so the Z of the picks is dropped and the arrowhead
                    // is built at the polyline's own elevation before the UCS transform.
                    acPoly.AddVertexAt(0, pt12d, 0, 0, 0);
                    acPoly.AddVertexAt(1, new Point2d((pt2.X), (pt2.Y)), 0, 0, 0);
                    acPoly.AddVertexAt(2, pt22d, 0, 0, 0);
                    acPoly.Layer = nazwawarstwy;
                    acPoly.TransformBy(UCSTransMatrix);

                    // Add the line to the drawing
                    acBlkTblRec.AppendEntity(acPoly);
                    tr.AddNewlyCreatedDBObject(acPoly, true);
                    gp.Append(acPoly.ObjectId);
                }

                //******Создаю текст 
                using (DBText acText = new DBText())
                {
                    // Plan symbols print the box text exactly as typed with " %" appended. No
                    // number parsing or rounding happens.
                    string tekst = textbox_spadek.Text + " %";
                    acText.TextString = tekst;

                    // Center horizontal with bottom vertical alignment makes AlignmentPoint the
                    // bottom-center of the text, so the point set next is where the text rests.
                    acText.HorizontalMode = TextHorizontalMode.TextCenter;
                    acText.VerticalMode = TextVerticalMode.TextBottom;
                    // The alignment point is the midpoint of the picked segment, so the label
                    // stands on the line halfway between the picks.
                    acText.AlignmentPoint = pt1 + wektor_pierwszypkt / 2;
                    acText.Layer = nazwawarstwy;
                    acText.ColorIndex = coloropisu;
                    // The style id comes from the lookup above. The font is therefore simplex.shx
                    // only if the style was created here or already used that font.
                    acText.TextStyleId = txtstyleId;
                    // The entity's own width factor of 0.7 is what shapes these characters; the
                    // style's 0.65 X scale does not override it.
                    acText.WidthFactor = 0.7;

                    //предотвращаю  перевернутого текста
                    if (wektor1_jedn_2d.Angle > Math.PI / 2 && wektor1_jedn_2d.Angle <= 3 * Math.PI / 2)
                    {
                        // Directions pointing left, with angles in (π/2, 3π/2], get a half turn
                        // added so the text still reads left to right. Example: picks from (10,0)
                        // to (0,0) give angle π, so the rotation is 2π and the text is upright.
                        acText.Rotation = wektor1_jedn_2d.Angle + Math.PI;
                    }
                    else
                    {
                        acText.Rotation = wektor1_jedn_2d.Angle;
                    }

                    // Text height is 2.5 units times scale, so labels keep their size relative to
                    // the arrowhead and circle at any DIMSCALE.
                    acText.Height =  2.5 * scale;
                    acText.TransformBy(UCSTransMatrix);

                    acBlkTblRec.AppendEntity(acText);
                    tr.AddNewlyCreatedDBObject(acText, true);
                    gp.Append(acText.ObjectId);
                }

                // Save the new object to the database
                tr.AddNewlyCreatedDBObject(gp, true);
                // The group is added to the transaction only after all members are appended.
                // Commit then writes the layer, style, group and entities at once.
                tr.Commit();
            }

            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
        }//PL
        /// <summary>
        /// Draws a plan-view fall symbol centered on the first pick. It draws a 20-unit line
        /// through pt1 along the direction toward the second pick, an arrowhead at the line's
        /// forward end and the typed percentage anchored on pt1. Only the direction of the second
        /// pick matters, not its distance.
        /// </summary>
        public void Rysuj_rzut_spadku()
        {
            //WYKONAWCZA CZESC PROGRAMU
            //METODY I OBIEKTY ACAD
            DocumentCollection acDocMgr = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager;
            ZwSoft.ZwCAD.ApplicationServices.Document doc = acDocMgr.MdiActiveDocument;
            // Get the current database
            Database db = doc.Database;
            Editor ed = doc.Editor;

            var modelspace = czymodel();
            var paperspace = IsInLayoutPaper();
            // Okreslam OSNAP
            int osnap = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("OSMODE"));

            // Get the point
            ZwSoft.ZwCAD.EditorInput.PromptPointResult pPtRes;
            ZwSoft.ZwCAD.EditorInput.PromptPointOptions pPtOpts = new ZwSoft.ZwCAD.EditorInput.PromptPointOptions("");

            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", 50);
            // The first pick is the symbol's center, not the start of a segment as in the rise
            // symbol.
            pPtOpts.Message = "\nWskaż punkt wstawienia symbolu: ";

            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d pt1 = pPtRes.Value;

            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }

            // Same snap override pattern as the plan rise method. Here the second pick only fixes
            // the direction in which the arrow points.
            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", 178);
            pPtOpts.Message = "\nWskaż kierunek spadku: ";
            pPtOpts.UseBasePoint = true;

            pPtOpts.BasePoint = pt1;
            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d pt2 = pPtRes.Value;
            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }
            // Dziele fraktalnie korekte na wszystkie  osie - zamiast CurrentUserCoordinateSystem.Inverse()
            Matrix3d ucs = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d coordinateSystem3d = ucs.CoordinateSystem3d;

            Matrix3d UCSTransMatrix = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                                                                    coordinateSystem3d.Origin,
                                                                    coordinateSystem3d.Xaxis,
                                                                    coordinateSystem3d.Yaxis,
                                                                    coordinateSystem3d.Zaxis);

            // Skala i jednoski rysunku
            var scale = System.Convert.ToDouble(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));
            int docunits = System.Convert.ToUInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Open the Layer table for read
                LayerTable acLyrTbl
                    = (LayerTable)tr.GetObject(db.LayerTableId,
                                                    OpenMode.ForRead);
                ObjectId layerId;
                // The layer and text style setup is repeated verbatim in all four drawing methods.
                // A change of name, color or font has to be made in each copy to stay consistent.
                if (!acLyrTbl.Has(nazwawarstwy))
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();

                    // Assign the layer the ACI color and a name
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, colorsymbolu);
                    acLyrTblRec.Name = nazwawarstwy;

                    // Upgrade the Layer table for write
                    acLyrTbl.UpgradeOpen();

                    // Append the new layer to the Layer table and the transaction
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    tr.AddNewlyCreatedDBObject(acLyrTblRec, true);

                    // Get the id of the layer
                    layerId = acLyrTbl[nazwawarstwy];
                }
                else
                {
                    layerId = acLyrTbl[nazwawarstwy];
                }

                // Open the Text Style table for read
                TextStyleTable acTxtTbl
                    = (TextStyleTable)tr.GetObject(db.TextStyleTableId,
                                                    OpenMode.ForRead);
                string nazwastylutekstu = "PI_DIMENSIONTEXT";
                ObjectId txtstyleId;
                if (!acTxtTbl.Has(nazwastylutekstu))
                {
                    // Upgrade the Text Style table for write
                    acTxtTbl.UpgradeOpen();
                    TextStyleTableRecord acTxtTblRec = new TextStyleTableRecord();

                    // Assign the text style a name and a font

                    acTxtTblRec.Name = nazwastylutekstu;
                    acTxtTblRec.FileName = "simplex.shx";
                    acTxtTblRec.XScale = 0.65;
                    // Append the new text style to the Text Style table and the transaction
                    acTxtTbl.Add(acTxtTblRec);
                    tr.AddNewlyCreatedDBObject(acTxtTblRec, true);

                    // Get the id of the text style
                    txtstyleId = acTxtTbl[nazwastylutekstu];
                }
                else
                {
                    txtstyleId = acTxtTbl[nazwastylutekstu];
                }

                // Add an anonymous group to the Group dictionary
                DBDictionary dict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                Group gp = new Group();
                dict.SetAt("*", gp);

                // Open the Block table for read
                BlockTable acBlkTbl;
                acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord acBlkTblRec;
                if ((!modelspace) & paperspace) // Zmiana buknow
                {
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;
                    scale = 1;

                }
                else
                {
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;
                }

                //wektor pierwszego punktu
                Vector3d wektor_pierwszypkt = (pt2 - pt1);

                // Unit direction from the center toward the second pick. It alone sets the
                // symbol's orientation; the distance between the picks drops out here.
                Vector3d wektor1_jedn = wektor_pierwszypkt * 1 / wektor_pierwszypkt.Length;

                //jako vektor 2d liczony z pierwszego punktu
                Vector2d wektor1_jedn_2d = new Vector2d(wektor1_jedn.X, wektor1_jedn.Y);

                // The line ends lie 10 units on each side of pt1 along the unit direction.
                // Example: pt1 (0,0), second pick (0,50) and scale 1 give pt1_2d (0,10) and pt3_2d
                // (0,-10).
                Point2d pt1_2d = new Point2d((pt1.X), (pt1.Y)) + (10 * wektor1_jedn_2d) * scale;
                Point2d pt3_2d = new Point2d((pt1.X), (pt1.Y)) - (10 * wektor1_jedn_2d) * scale;
                // Obliczam pozycje startu linii i konca
                Point2d pt12d = pt1_2d 
                    - (4 * wektor1_jedn_2d.RotateBy(-2 * Math.PI / 7)) * scale;
                // The arrowhead uses the same ±2π/7 construction as the rise method, placed at
                // pt1_2d, the forward end, so the arrow points toward the second pick.
                Point2d pt22d = pt1_2d
                        - (4 * wektor1_jedn_2d.RotateBy(2 * Math.PI / 7)) * scale;
                //******Создаю линии 
                using (Line acLine = new Line())
                {
                    // Both line ends take pt1's Z, so the line lies at the pick's elevation, while
                    // the arrowhead polyline carries no Z from the picks.
                    acLine.StartPoint = new Point3d(pt3_2d.X, pt3_2d.Y, pt1.Z);
                    acLine.Layer = nazwawarstwy;
                    acLine.EndPoint = new Point3d(pt1_2d.X, pt1_2d.Y, pt1.Z);
                    acLine.ColorIndex = colorsymbolu;
                    acLine.TransformBy(UCSTransMatrix);

                    // Add the line to the drawing
                    acBlkTblRec.AppendEntity(acLine);
                    tr.AddNewlyCreatedDBObject(acLine, true);
                    gp.Append(acLine.ObjectId);
                }

                using (Polyline acPoly = new Polyline())
                {
                    acPoly.AddVertexAt(0, pt12d, 0, 0, 0);
                    acPoly.AddVertexAt(1, new Point2d((pt1_2d.X), (pt1_2d.Y)), 0, 0, 0);
                    acPoly.AddVertexAt(2, pt22d, 0, 0, 0);
                    acPoly.Layer = nazwawarstwy;
                    acPoly.TransformBy(UCSTransMatrix);

                    // Add the line to the drawing
                    acBlkTblRec.AppendEntity(acPoly);
                    tr.AddNewlyCreatedDBObject(acPoly, true);
                    gp.Append(acPoly.ObjectId);
                }

                //******Создаю текст 
                using (DBText acText = new DBText())
                {
                    // The typed box text is used verbatim here as well, followed by a space and a
                    // percent sign.
                    string tekst = textbox_spadek.Text + " %";
                    acText.TextString = tekst;

                    acText.HorizontalMode = TextHorizontalMode.TextCenter;
                    acText.VerticalMode = TextVerticalMode.TextBottom;
                    // Text is anchored on pt1, the midpoint of the 20-unit line, bottom-centered
                    // so it rests on the symbol's axis.
                    acText.AlignmentPoint = pt1;
                    acText.Layer = nazwawarstwy;
                    acText.ColorIndex = coloropisu;
                    acText.TextStyleId = txtstyleId;
                    acText.WidthFactor = 0.7;

                    //предотвращаю  перевернутого текста
                    if (wektor1_jedn_2d.Angle > Math.PI / 2 && wektor1_jedn_2d.Angle <= 3 * Math.PI / 2)
                    {
                        acText.Rotation = wektor1_jedn_2d.Angle + Math.PI;
                    }
                    else
                    {
                        acText.Rotation = wektor1_jedn_2d.Angle;
                    }

                    acText.Height =  2.5 * scale;
                    acText.TransformBy(UCSTransMatrix);

                    acBlkTblRec.AppendEntity(acText);
                    tr.AddNewlyCreatedDBObject(acText, true);
                    gp.Append(acText.ObjectId);
                }

                // Save the new object to the database
                tr.AddNewlyCreatedDBObject(gp, true);
                tr.Commit();
            }

            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
        }//PL
        /// <summary>
        /// Draws a section-view rise symbol. It measures the slope from two picks on a sloped line
        /// and stores the value in settings. At a third pick it draws a stroke parallel to that
        /// line, a short slanted stroke at the line's higher end and the measured percentage, all
        /// offset to the upper side of the line.
        /// </summary>
        public void Rysuj_przekroj_wzniesienie()
        {
            //WYKONAWCZA CZESC PROGRAMU
            //METODY I OBIEKTY ACAD
            DocumentCollection acDocMgr = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager;
            ZwSoft.ZwCAD.ApplicationServices.Document doc = acDocMgr.MdiActiveDocument;
            // Get the current database
            Database db = doc.Database;
            Editor ed = doc.Editor;

            var modelspace = czymodel();
            var paperspace = IsInLayoutPaper();
            // Okreslam OSNAP
            int osnap = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("OSMODE"));

            // Get the point
            ZwSoft.ZwCAD.EditorInput.PromptPointResult pPtRes;
            ZwSoft.ZwCAD.EditorInput.PromptPointOptions pPtOpts = new ZwSoft.ZwCAD.EditorInput.PromptPointOptions("");
            // One fixed snap mode, different from the plan methods, is set once and stays active
            // for all three picks.
            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", 512);
            pPtOpts.Message = "\nWskaż pierwszy punkt na linii wzniesienia: ";

            pPtRes = doc.Editor.GetPoint(pPtOpts);
            // Punkt_1 and Punkt_2 only define the slope and its direction. The symbol itself is
            // placed around Punkt_3.
            Point3d Punkt_1 = pPtRes.Value;

            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }

            // The second pick is rubber-banded from Punkt_1 and keeps the snap mode of the first.
            pPtOpts.Message = "\nWskaż drugi  punkt na linii wzniesienia:: ";
            pPtOpts.UseBasePoint = true;

            pPtOpts.BasePoint = Punkt_1;
            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d Punkt_2 = pPtRes.Value;
            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }
            pPtOpts.Message = "\nWskaż punkt wstawienia symbolu: ";
            // BasePoint is still Punkt_1 at this point, so the rubber band for the insertion pick
            // also starts at the first pick on the line.
            pPtOpts.UseBasePoint = true;

            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d Punkt_3 = pPtRes.Value;
            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }

            // The grade is the absolute rise over run of the two picks in UCS coordinates, times
            // 100. Example: Punkt_1 (0,0) and Punkt_2 (100,5) give |5/100*100| = 5.
            var pochylenie = Math.Abs((Punkt_2.Y - Punkt_1.Y) / ((Punkt_2.X - Punkt_1.X)) * 100);
            // Rounded to one decimal. Math.Round with no mode argument rounds midpoints to even,
            // and ToString below formats with the current culture's decimal separator.
            pochylenie = Math.Round(pochylenie, 1);
            // The measured value is stored as text, so the next load of the panel shows it in
            // textbox_spadek. This method does not read it back; the label uses the number
            // directly.
            spadek_zw.Settings1.Default.pochylenie = pochylenie.ToString();

            // kierunek_linii records the slope's sense regardless of pick order. It is 2 when dx
            // and dy share a sign, meaning rising left to right, 1 when their signs differ,
            // meaning falling left to right, and stays 0 when either is zero.
            int kierunek_linii = 0;
            if ((Punkt_2.Y - Punkt_1.Y > 0 & Punkt_2.X - Punkt_1.X > 0)) kierunek_linii = 2;//первая четверть

            if ((Punkt_2.Y - Punkt_1.Y < 0 & Punkt_2.X - Punkt_1.X < 0)) kierunek_linii = 2;//трета четвера
            if ((Punkt_2.Y - Punkt_1.Y > 0 & Punkt_2.X - Punkt_1.X < 0)) kierunek_linii = 1;//druga четверть
            if ((Punkt_2.Y - Punkt_1.Y < 0 & Punkt_2.X - Punkt_1.X > 0)) kierunek_linii = 1 ;//ctver четверть

            // A horizontal or vertical pair shows a message but does not end the method. With
            // kierunek_linii at 0 neither drawing branch below adds an entity, so only the empty
            // group is committed.
            if (kierunek_linii == 0) System.Windows.MessageBox.Show("Wskazałeś poziom lub pion");
            // Dziele fraktalnie korekte na wszystkie  osie - zamiast CurrentUserCoordinateSystem.Inverse()
            Matrix3d ucs = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d coordinateSystem3d = ucs.CoordinateSystem3d;

            Matrix3d UCSTransMatrix = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                                                                    coordinateSystem3d.Origin,
                                                                    coordinateSystem3d.Xaxis,
                                                                    coordinateSystem3d.Yaxis,
                                                                    coordinateSystem3d.Zaxis);

            // Skala i jednoski rysunku
            var scale = System.Convert.ToDouble(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));
            int docunits = System.Convert.ToUInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Open the Layer table for read
                LayerTable acLyrTbl
                    = (LayerTable)tr.GetObject(db.LayerTableId,
                                                    OpenMode.ForRead);
                ObjectId layerId;
                if (!acLyrTbl.Has(nazwawarstwy))
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();

                    // Assign the layer the ACI color and a name
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, colorsymbolu);
                    acLyrTblRec.Name = nazwawarstwy;

                    // Upgrade the Layer table for write
                    acLyrTbl.UpgradeOpen();

                    // Append the new layer to the Layer table and the transaction
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    tr.AddNewlyCreatedDBObject(acLyrTblRec, true);

                    // Get the id of the layer
                    layerId = acLyrTbl[nazwawarstwy];
                }
                else
                {
                    layerId = acLyrTbl[nazwawarstwy];
                }

                // Open the Text Style table for read
                TextStyleTable acTxtTbl
                    = (TextStyleTable)tr.GetObject(db.TextStyleTableId,
                                                    OpenMode.ForRead);
                string nazwastylutekstu = "PI_DIMENSIONTEXT";
                ObjectId txtstyleId;
                if (!acTxtTbl.Has(nazwastylutekstu))
                {
                    // Upgrade the Text Style table for write
                    acTxtTbl.UpgradeOpen();
                    TextStyleTableRecord acTxtTblRec = new TextStyleTableRecord();

                    // Assign the text style a name and a font

                    acTxtTblRec.Name = nazwastylutekstu;
                    acTxtTblRec.FileName = "simplex.shx";
                    acTxtTblRec.XScale = 0.65;
                    // Append the new text style to the Text Style table and the transaction
                    acTxtTbl.Add(acTxtTblRec);
                    tr.AddNewlyCreatedDBObject(acTxtTblRec, true);

                    // Get the id of the text style
                    txtstyleId = acTxtTbl[nazwastylutekstu];
                }
                else
                {
                    txtstyleId = acTxtTbl[nazwastylutekstu];
                }

                // Add an anonymous group to the Group dictionary
                DBDictionary dict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                Group gp = new Group();
                dict.SetAt("*", gp);

                // Open the Block table for read
                BlockTable acBlkTbl;
                acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord acBlkTblRec;
                if ((!modelspace) & paperspace) // Zmiana buknow
                {
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;
                    scale = 1;
                }
                else
                {
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;
                }

                //формула jednostkowego вектор2d (vector/normalize(vector)=vector
                //wektor pierwszego punktu
                Vector3d wektor_pierwszypkt = (Punkt_2 - Punkt_1);

                // Unit vector along Punkt_1 to Punkt_2. It is kept 3D, so any Z difference between
                // the picks also enters the symbol points below.
                Vector3d wektor1_jedn = wektor_pierwszypkt * 1 / wektor_pierwszypkt.Length;

                //jako vektor 2d liczony z pierwszego punktu
                Vector2d wektor1_jedn_2d = new Vector2d(wektor1_jedn.X, wektor1_jedn.Y);

                //jako vektor 2d liczony z drugiego punktu jako obrotowego o 90st
                Vector2d wektor2_jedn_2d = new Vector2d(wektor1_jedn.X, wektor1_jedn.Y).RotateBy(90 * 0.017453292519943295);//PI *  0.017453292519943295 wspolczynnik  zeby przeliczyc ра radiany
                // suma punktu jako vector3d
                Point2d Punkt_3_2d = new Point2d(Punkt_3.X, Punkt_3.Y) + wektor2_jedn_2d;
                // wektor_wstawienia is the unit direction turned 90 degrees counterclockwise in
                // the XY plane with zero Z, found by offsetting Punkt_3 and subtracting it again.
                // Example: direction (0.9988, 0.0499) gives about (-0.0499, 0.9988), pointing to
                // the upper side when the picks go left to right.
                Vector3d wektor_wstawienia = new Point3d(Punkt_3_2d.X, Punkt_3_2d.Y, Punkt_3.Z) - Punkt_3;

                // True exactly when Punkt_2 lies right of Punkt_1 (dx > 0), for either slope
                // sense. Then offsets use the positive perpendicular and the text takes the line's
                // own angle. The else branch handles dx < 0 by negating both vectors, which draws
                // the same picture for picks made right to left.
                if ((kierunek_linii == 2  &(Punkt_2.Y - Punkt_1.Y > 0)) || ((kierunek_linii == 1 ) & (Punkt_2.Y - Punkt_1.Y < 0)))
                {
                    using (Line acLine = new Line())
                    {
                        // The main stroke runs from 12 units ahead of Punkt_3 to 3 units behind it
                        // along the line, 2 units to the side. Example: Punkt_3 (0,0), direction
                        // (0.9988, 0.0499) and scale 1 put the start near (11.89, 2.60) and the
                        // end near (-3.10, 1.85).
                        acLine.StartPoint = Punkt_3 + 2 * wektor_wstawienia * scale + 12 * wektor1_jedn * scale;
                        acLine.Layer = nazwawarstwy;
                        acLine.EndPoint = Punkt_3 + 2 * wektor_wstawienia * scale -3 * wektor1_jedn * scale;
                        acLine.ColorIndex = colorsymbolu;
                        acLine.TransformBy(UCSTransMatrix);

                        // Add the line to the drawing
                        acBlkTblRec.AppendEntity(acLine);
                        tr.AddNewlyCreatedDBObject(acLine, true);
                        gp.Append(acLine.ObjectId);
                    }

                    // This is a falling line picked left to right, so the higher end is the back
                    // end. The slanted stroke rises from the back end of the main stroke to a
                    // point 3 units out, at Punkt_3's position along the line.
                    if (kierunek_linii == 1)
                    {
                        using (Line acLine = new Line())
                        {
                            acLine.StartPoint = Punkt_3 + 2 * wektor_wstawienia * scale - 3 * wektor1_jedn * scale;
                            acLine.Layer = nazwawarstwy;
                            acLine.EndPoint = Punkt_3 + 3 * wektor_wstawienia * scale;
                            acLine.ColorIndex = colorsymbolu;
                            acLine.TransformBy(UCSTransMatrix);

                            // Add the line to the drawing
                            acBlkTblRec.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            gp.Append(acLine.ObjectId);
                        }

                        using (DBText acText = new DBText())
                        {
                            string tekst = pochylenie.ToString() + " %";
                            acText.TextString = tekst;

                            // Left alignment at 2.5 units out and 0 along starts the text beside
                            // the stroke's tip and runs it forward along the line.
                            acText.HorizontalMode = TextHorizontalMode.TextLeft;
                            acText.VerticalMode = TextVerticalMode.TextBottom;
                            acText.AlignmentPoint = Punkt_3 + 2.5 * wektor_wstawienia * scale;
                            acText.Layer = nazwawarstwy;
                            acText.ColorIndex = coloropisu;
                            acText.TextStyleId = txtstyleId;
                            acText.WidthFactor = 0.7;
                            acText.Rotation = wektor1_jedn_2d.Angle;//wyrownanie do kierunku linii
                            acText.Height =  2.5 * scale;

                            acText.TransformBy(UCSTransMatrix);

                            acBlkTblRec.AppendEntity(acText);
                            tr.AddNewlyCreatedDBObject(acText, true);
                            gp.Append(acText.ObjectId);
                        }


                    }
                    else
                    {
                        // This is a rising line picked left to right, so the higher end is the
                        // front. The stroke leaves the main stroke's front end, 12 ahead, and ends
                        // 3 units out at 8 along.
                        using (Line acLine = new Line())
                        {
                            acLine.StartPoint = Punkt_3 + 2 * wektor_wstawienia * scale + 12 * wektor1_jedn * scale;
                            acLine.Layer = nazwawarstwy;
                            acLine.EndPoint = Punkt_3 + 3 * wektor_wstawienia * scale + 8 * wektor1_jedn * scale;
                            acLine.ColorIndex = colorsymbolu;
                            acLine.TransformBy(UCSTransMatrix);

                            // Add the line to the drawing
                            acBlkTblRec.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            gp.Append(acLine.ObjectId);
                        }

                        using (DBText acText = new DBText())
                        {
                            string tekst = pochylenie.ToString() + " %";
                            acText.TextString = tekst;

                            // Right alignment at 8 along makes the text end beside the slanted
                            // stroke's tip and extend back toward Punkt_3.
                            acText.HorizontalMode = TextHorizontalMode.TextRight;
                            acText.VerticalMode = TextVerticalMode.TextBottom;
                            acText.AlignmentPoint = Punkt_3 + 2.5 * wektor_wstawienia * scale + 8 * wektor1_jedn * scale;
                            acText.Layer = nazwawarstwy;
                            acText.ColorIndex = coloropisu;
                            acText.TextStyleId = txtstyleId;
                            acText.WidthFactor = 0.7;
                            acText.Rotation = wektor1_jedn_2d.Angle;//wyrownanie do kierunku linii
                            acText.Height =  2.5 * scale;

                            acText.TransformBy(UCSTransMatrix);

                            acBlkTblRec.AppendEntity(acText);
                            tr.AddNewlyCreatedDBObject(acText, true);
                            gp.Append(acText.ObjectId);
                        }

                    }

                }
                else
                {
                    // Picks made right to left. Every offset is negated, so the perpendicular
                    // again points to the upper side and the layout matches the first branch. The
                    // text gets an extra half turn to stay readable.
                    if (kierunek_linii != 0 )
                    {
                        using (Line acLine = new Line())
                        {
                            // Main stroke again: 12 units along the reversed direction to 3 back,
                            // 2 units toward the upper side. This is the same segment the first
                            // branch would draw for the same line picked the other way.
                            acLine.StartPoint = Punkt_3 - 2 * wektor_wstawienia * scale - 12 * wektor1_jedn * scale;
                            acLine.Layer = nazwawarstwy;
                            acLine.EndPoint = Punkt_3 - 2 * wektor_wstawienia * scale + 3 * wektor1_jedn * scale;
                            acLine.ColorIndex = colorsymbolu;
                            acLine.TransformBy(UCSTransMatrix);

                            // Add the line to the drawing
                            acBlkTblRec.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            gp.Append(acLine.ObjectId);
                        }

                        // kierunek_linii 2 here means a rising line picked right to left. Its
                        // higher end is 12 units along the negated direction, so the stroke leaves
                        // from there, mirroring the front-end case of the first branch.
                        if (kierunek_linii == 2)
                        {
                            using (Line acLine = new Line())
                            {
                                acLine.StartPoint = Punkt_3 - 2 * wektor_wstawienia * scale - 12 * wektor1_jedn * scale;
                                acLine.Layer = nazwawarstwy;
                                acLine.EndPoint = Punkt_3 - 3 * wektor_wstawienia * scale - 8 * wektor1_jedn * scale;
                                acLine.ColorIndex = colorsymbolu;
                                acLine.TransformBy(UCSTransMatrix);

                                // Add the line to the drawing
                                acBlkTblRec.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                gp.Append(acLine.ObjectId);
                            }
                            using (DBText acText = new DBText())
                            {
                                string tekst = pochylenie.ToString() + " %";
                                acText.TextString = tekst;

                                acText.HorizontalMode = TextHorizontalMode.TextRight;
                                acText.VerticalMode = TextVerticalMode.TextBottom;
                                acText.AlignmentPoint = Punkt_3 - 2.5 * wektor_wstawienia * scale - 8 * wektor1_jedn * scale;
                                acText.Layer = nazwawarstwy;
                                acText.ColorIndex = coloropisu;
                                acText.TextStyleId = txtstyleId;
                                acText.WidthFactor = 0.7;
                                // Adding π turns the text back to read left to right, because the
                                // line's direction vector points leftward in this branch.
                                acText.Rotation = wektor1_jedn_2d.Angle + Math.PI;//wyrownanie do kierunku linii
                                acText.Height =  2.5 * scale;

                                acText.TransformBy(UCSTransMatrix);

                                acBlkTblRec.AppendEntity(acText);
                                tr.AddNewlyCreatedDBObject(acText, true);
                                gp.Append(acText.ObjectId);
                            }

                        }
                        else
                        {
                            // A falling line picked right to left has its higher end at +3 along
                            // the picked direction, so the stroke leaves from there to 3 units out
                            // at 0 along.
                            using (Line acLine = new Line())
                            {
                                acLine.StartPoint = Punkt_3 - 2 * wektor_wstawienia * scale + 3 * wektor1_jedn * scale;
                                acLine.Layer = nazwawarstwy;
                                acLine.EndPoint = Punkt_3 - 3 * wektor_wstawienia * scale;
                                acLine.ColorIndex = colorsymbolu;
                                acLine.TransformBy(UCSTransMatrix);

                                // Add the line to the drawing
                                acBlkTblRec.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                gp.Append(acLine.ObjectId);
                            }
                            using (DBText acText = new DBText())
                            {
                                string tekst = pochylenie.ToString() + " %";
                                acText.TextString = tekst;

                                acText.HorizontalMode = TextHorizontalMode.TextLeft;
                                acText.VerticalMode = TextVerticalMode.TextBottom;
                                acText.AlignmentPoint = Punkt_3 - 2.5 * wektor_wstawienia * scale;
                                acText.Layer = nazwawarstwy;
                                acText.ColorIndex = coloropisu;
                                acText.TextStyleId = txtstyleId;
                                acText.WidthFactor = 0.7;
                                acText.Rotation = wektor1_jedn_2d.Angle + Math.PI;//wyrownanie do kierunku linii
                                acText.Height =  2.5 * scale;

                                acText.TransformBy(UCSTransMatrix);

                                acBlkTblRec.AppendEntity(acText);
                                tr.AddNewlyCreatedDBObject(acText, true);
                                gp.Append(acText.ObjectId);
                            }

                        }
                    }
                }
                // notatka про spadek koniec

                // Save the new object to the database
                tr.AddNewlyCreatedDBObject(gp, true);
                tr.Commit();
            }

            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
        }//PL
        /// <summary>
        /// Uses the same picks, measurement, stored setting and branch structure as the section
        /// rise method. Only the end carrying the slanted stroke and the text is swapped, so here
        /// they sit at the lower end of the line.
        /// </summary>
        public void Rysuj_przekroj_spadek()
        {
            //WYKONAWCZA CZESC PROGRAMU
            //METODY I OBIEKTY ACAD
            DocumentCollection acDocMgr = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager;
            ZwSoft.ZwCAD.ApplicationServices.Document doc = acDocMgr.MdiActiveDocument;
            // Get the current database
            Database db = doc.Database;
            Editor ed = doc.Editor;

            var modelspace = czymodel();
            var paperspace = IsInLayoutPaper();
            // Okreslam OSNAP
            int osnap = Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("OSMODE"));

            // Get the point
            ZwSoft.ZwCAD.EditorInput.PromptPointResult pPtRes;
            ZwSoft.ZwCAD.EditorInput.PromptPointOptions pPtOpts = new ZwSoft.ZwCAD.EditorInput.PromptPointOptions("");
            // Same single snap mode as the section rise method, held for all three picks.
            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", 512);
            pPtOpts.Message = "\nWskaż pierwszy punkt na linii spadku: ";

            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d Punkt_1 = pPtRes.Value;

            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }

            pPtOpts.Message = "\nWskaż drugi  punkt na linii spadku: ";
            pPtOpts.UseBasePoint = true;


            pPtOpts.BasePoint = Punkt_1;
            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d Punkt_2 = pPtRes.Value;
            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }
            pPtOpts.Message = "\nWskaż punkt wstawienia symbolu: ";
            // BasePoint still holds Punkt_1, so the insertion pick is rubber-banded from the first
            // point as well.
            pPtOpts.UseBasePoint = true;


            pPtRes = doc.Editor.GetPoint(pPtOpts);
            Point3d Punkt_3 = pPtRes.Value;
            // Zatrzymywanie petli po nacisnieciu ESC
            if (pPtRes.Status == PromptStatus.Cancel)
            {
                ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
                return;
            }

            var pochylenie = Math.Abs((Punkt_2.Y - Punkt_1.Y) / ((Punkt_2.X - Punkt_1.X)) * 100);
            pochylenie = Math.Round(pochylenie, 1);
            // Overwrites the same setting as the section rise method, so whichever section symbol
            // was drawn last fills the text box when the panel next opens.
            spadek_zw.Settings1.Default.pochylenie = pochylenie.ToString();

            // Same 0/1/2 direction encoding as the section rise method: 2 for matching signs of dx
            // and dy, 1 for opposite signs, 0 for a level or plumb pair.
            int kierunek_linii = 0;

            if ((Punkt_2.Y - Punkt_1.Y > 0 & Punkt_2.X - Punkt_1.X > 0)) kierunek_linii = 2;
            if ((Punkt_2.Y - Punkt_1.Y < 0 & Punkt_2.X - Punkt_1.X < 0)) kierunek_linii = 2;
            if ((Punkt_2.Y - Punkt_1.Y > 0 & Punkt_2.X - Punkt_1.X < 0)) kierunek_linii = 1;
            if ((Punkt_2.Y - Punkt_1.Y < 0 & Punkt_2.X - Punkt_1.X > 0)) kierunek_linii = 1;

            if (kierunek_linii == 0) System.Windows.MessageBox.Show("Wskazałeś poziom lub pion");
            
            
            // Dziele fraktalnie korekte na wszystkie  osie - zamiast CurrentUserCoordinateSystem.Inverse()
            Matrix3d ucs = ed.CurrentUserCoordinateSystem;
            CoordinateSystem3d coordinateSystem3d = ucs.CoordinateSystem3d;

            Matrix3d UCSTransMatrix = Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                                                                    coordinateSystem3d.Origin,
                                                                    coordinateSystem3d.Xaxis,
                                                                    coordinateSystem3d.Yaxis,
                                                                    coordinateSystem3d.Zaxis);

            // Skala i jednoski rysunku
            var scale = System.Convert.ToDouble(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));
            int docunits = System.Convert.ToUInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("INSUNITS"));

            // Everything inside this transaction up to the branch below matches the section rise
            // method step for step.
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Open the Layer table for read
                LayerTable acLyrTbl
                    = (LayerTable)tr.GetObject(db.LayerTableId,
                                                    OpenMode.ForRead);
                ObjectId layerId;
                if (!acLyrTbl.Has(nazwawarstwy))
                {
                    LayerTableRecord acLyrTblRec = new LayerTableRecord();

                    // Assign the layer the ACI color and a name
                    acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, colorsymbolu);
                    acLyrTblRec.Name = nazwawarstwy;

                    // Upgrade the Layer table for write
                    acLyrTbl.UpgradeOpen();

                    // Append the new layer to the Layer table and the transaction
                    ObjectId acObjId = acLyrTbl.Add(acLyrTblRec);
                    tr.AddNewlyCreatedDBObject(acLyrTblRec, true);

                    // Get the id of the layer
                    layerId = acLyrTbl[nazwawarstwy];
                }
                else
                {
                    layerId = acLyrTbl[nazwawarstwy];
                }

                // Open the Text Style table for read
                TextStyleTable acTxtTbl
                    = (TextStyleTable)tr.GetObject(db.TextStyleTableId,
                                                    OpenMode.ForRead);
                string nazwastylutekstu = "PI_DIMENSIONTEXT";
                ObjectId txtstyleId;
                if (!acTxtTbl.Has(nazwastylutekstu))
                {
                    // Upgrade the Text Style table for write
                    acTxtTbl.UpgradeOpen();
                    TextStyleTableRecord acTxtTblRec = new TextStyleTableRecord();

                    // Assign the text style a name and a font

                    acTxtTblRec.Name = nazwastylutekstu;
                    acTxtTblRec.FileName = "simplex.shx";
                    acTxtTblRec.XScale = 0.65;
                    // Append the new text style to the Text Style table and the transaction
                    acTxtTbl.Add(acTxtTblRec);
                    tr.AddNewlyCreatedDBObject(acTxtTblRec, true);

                    // Get the id of the text style
                    txtstyleId = acTxtTbl[nazwastylutekstu];
                }
                else
                {
                    txtstyleId = acTxtTbl[nazwastylutekstu];
                }

                // Add an anonymous group to the Group dictionary
                DBDictionary dict = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
                Group gp = new Group();
                dict.SetAt("*", gp);

                // Open the Block table for read
                BlockTable acBlkTbl;
                acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord acBlkTblRec;
                if ((!modelspace) & paperspace) // Zmiana buknow
                {
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.PaperSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;
                    scale = 1;

                }
                else
                {
                    acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;
                }

                //формула jednostkowego вектор2d (vector/normalize(vector)=vector
                //wektor pierwszego punktu
                Vector3d wektor1 = (Punkt_2 - Punkt_1);
                // Unit direction from Punkt_1 to Punkt_2. Every symbol point below is Punkt_3 plus
                // multiples of this vector and of the perpendicular, times scale.
                Vector3d wektor1_jedn = wektor1 * 1 / wektor1.Length;
                //jako vektor 2d liczony z pierwszego punktu
                Vector2d wektor1_jedn_2d = new Vector2d(wektor1_jedn.X, wektor1_jedn.Y);
                //jako vektor 2d liczony z drugiego punktu jako obrotowego o 90st
                Vector2d wektor2_jedn_2d = new Vector2d(wektor1_jedn.X, wektor1_jedn.Y).RotateBy(90 * 0.017453292519943295);//PI *  0.017453292519943295 wspolczynnik  zeby przeliczyc ра radiany
                // suma punktu jako vector3d
                Point2d Punkt_3_2d = new Point2d(Punkt_3.X, Punkt_3.Y) + wektor2_jedn_2d;
                // Perpendicular unit offset, built the same way as in the section rise method.
                Vector3d wektor_wstawienia = new Point3d(Punkt_3_2d.X, Punkt_3_2d.Y, Punkt_3.Z) - Punkt_3;

                if ((kierunek_linii == 2  &(Punkt_2.Y - Punkt_1.Y > 0)) || ((kierunek_linii == 1 ) & (Punkt_2.Y - Punkt_1.Y < 0)))
                {
                    using (Line acLine = new Line())
                    {
                        // The main stroke is identical to the section rise method in this branch:
                        // from 12 ahead to 3 behind, 2 units to the upper side.
                        acLine.StartPoint = Punkt_3 + 2 * wektor_wstawienia * scale + 12 * wektor1_jedn * scale;
                        acLine.Layer = nazwawarstwy;
                        acLine.EndPoint = Punkt_3 + 2 * wektor_wstawienia * scale - 3 * wektor1_jedn * scale;
                        acLine.ColorIndex = colorsymbolu;
                        acLine.TransformBy(UCSTransMatrix);

                        // Add the line to the drawing
                        acBlkTblRec.AppendEntity(acLine);
                        tr.AddNewlyCreatedDBObject(acLine, true);
                        gp.Append(acLine.ObjectId);
                    }

                    // This is a falling line picked left to right, so the lower end is the front.
                    // The stroke leaves from 12 ahead and ends 3 units out at 8 along, the layout
                    // the rise method uses for rising lines.
                    if (kierunek_linii == 1)
                    {
                        using (Line acLine = new Line())
                        {
                            acLine.StartPoint = Punkt_3 + 2 * wektor_wstawienia * scale + 12 * wektor1_jedn * scale;
                            acLine.Layer = nazwawarstwy;
                            acLine.EndPoint = Punkt_3 + 3 * wektor_wstawienia * scale + 8 * wektor1_jedn * scale;
                            acLine.ColorIndex = colorsymbolu;
                            acLine.TransformBy(UCSTransMatrix);

                            // Add the line to the drawing
                            acBlkTblRec.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            gp.Append(acLine.ObjectId);
                        }

                        using (DBText acText = new DBText())
                        {
                            string tekst = pochylenie.ToString() + " %";
                            acText.TextString = tekst;

                            acText.HorizontalMode = TextHorizontalMode.TextRight;
                            acText.VerticalMode = TextVerticalMode.TextBottom;
                            // Right-aligned at 8 along, so the text ends beside the slanted
                            // stroke's tip.
                            acText.AlignmentPoint = Punkt_3 + 2.5 * wektor_wstawienia * scale + 8 * wektor1_jedn * scale;
                            acText.Layer = nazwawarstwy;
                            acText.ColorIndex = coloropisu;
                            acText.TextStyleId = txtstyleId;
                            acText.WidthFactor = 0.7;
                            acText.Rotation = wektor1_jedn_2d.Angle;//wyrownanie do kierunku linii
                            acText.Height =  2.5 * scale;

                            acText.TransformBy(UCSTransMatrix);

                            acBlkTblRec.AppendEntity(acText);
                            tr.AddNewlyCreatedDBObject(acText, true);
                            gp.Append(acText.ObjectId);
                        }


                    }
                    else
                    {
                        // This is a rising line picked left to right, so the lower end is the
                        // back. The stroke runs from 3 behind up to 3 units out at 0 along, and
                        // left-aligned text starts there.
                        using (Line acLine = new Line())
                        {
                            acLine.StartPoint = Punkt_3 + 2 * wektor_wstawienia * scale - 3 * wektor1_jedn * scale;
                            acLine.Layer = nazwawarstwy;
                            acLine.EndPoint = Punkt_3 + 3 * wektor_wstawienia * scale;
                            acLine.ColorIndex = colorsymbolu;
                            acLine.TransformBy(UCSTransMatrix);

                            // Add the line to the drawing
                            acBlkTblRec.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            gp.Append(acLine.ObjectId);
                        }

                        using (DBText acText = new DBText())
                        {
                            string tekst = pochylenie.ToString() + " %";
                            acText.TextString = tekst;

                            acText.HorizontalMode = TextHorizontalMode.TextLeft;
                            acText.VerticalMode = TextVerticalMode.TextBottom;
                            acText.AlignmentPoint = Punkt_3 + 2.5 * wektor_wstawienia * scale;
                            acText.Layer = nazwawarstwy;
                            acText.ColorIndex = coloropisu;
                            acText.TextStyleId = txtstyleId;
                            acText.WidthFactor = 0.7;
                            acText.Rotation = wektor1_jedn_2d.Angle;//wyrownanie do kierunku linii
                            acText.Height =  2.5 * scale;

                            acText.TransformBy(UCSTransMatrix);

                            acBlkTblRec.AppendEntity(acText);
                            tr.AddNewlyCreatedDBObject(acText, true);
                            gp.Append(acText.ObjectId);
                        }

                    }

                }
                else
                {
                    if (kierunek_linii != 0 )
                    {
                        using (Line acLine = new Line())
                        {
                            acLine.StartPoint = Punkt_3 - 2 * wektor_wstawienia * scale - 12 * wektor1_jedn * scale;
                            acLine.Layer = nazwawarstwy;
                            acLine.EndPoint = Punkt_3 - 2 * wektor_wstawienia * scale + 3 * wektor1_jedn * scale;
                            acLine.ColorIndex = colorsymbolu;
                            acLine.TransformBy(UCSTransMatrix);

                            // Add the line to the drawing
                            acBlkTblRec.AppendEntity(acLine);
                            tr.AddNewlyCreatedDBObject(acLine, true);
                            gp.Append(acLine.ObjectId);
                        }

                        // A rising line picked right to left has its lower end at +3 along the
                        // picked direction, so the stroke leaves from there, mirroring the
                        // back-end case above.
                        if (kierunek_linii == 2)
                        {
                            using (Line acLine = new Line())
                            {
                                acLine.StartPoint = Punkt_3 - 2 * wektor_wstawienia * scale + 3 * wektor1_jedn * scale;
                                acLine.Layer = nazwawarstwy;
                                acLine.EndPoint = Punkt_3 - 3 * wektor_wstawienia * scale;
                                acLine.ColorIndex = colorsymbolu;
                                acLine.TransformBy(UCSTransMatrix);

                                // Add the line to the drawing
                                acBlkTblRec.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                gp.Append(acLine.ObjectId);
                            }
                            using (DBText acText = new DBText())
                            {
                                string tekst = pochylenie.ToString() + " %";
                                acText.TextString = tekst;

                                acText.HorizontalMode = TextHorizontalMode.TextLeft;
                                acText.VerticalMode = TextVerticalMode.TextBottom;
                                acText.AlignmentPoint = Punkt_3 - 2.5 * wektor_wstawienia * scale;
                                acText.Layer = nazwawarstwy;
                                acText.ColorIndex = coloropisu;
                                acText.TextStyleId = txtstyleId;
                                acText.WidthFactor = 0.7;
                                // The half turn keeps the label readable, because in this branch
                                // the direction vector points leftward.
                                acText.Rotation = wektor1_jedn_2d.Angle + Math.PI;//wyrownanie do kierunku linii
                                acText.Height =  2.5 * scale;

                                acText.TransformBy(UCSTransMatrix);

                                acBlkTblRec.AppendEntity(acText);
                                tr.AddNewlyCreatedDBObject(acText, true);
                                gp.Append(acText.ObjectId);
                            }

                        }
                        else
                        {
                            // A falling line picked right to left has its lower end 12 units along
                            // the negated direction, so the stroke leaves from that end to 3 units
                            // out at 8 along.
                            using (Line acLine = new Line())
                            {
                                acLine.StartPoint = Punkt_3 - 2 * wektor_wstawienia * scale - 12 * wektor1_jedn * scale;
                                acLine.Layer = nazwawarstwy;
                                acLine.EndPoint = Punkt_3 - 3 * wektor_wstawienia * scale - 8 * wektor1_jedn * scale;
                                acLine.ColorIndex = colorsymbolu;
                                acLine.TransformBy(UCSTransMatrix);

                                // Add the line to the drawing
                                acBlkTblRec.AppendEntity(acLine);
                                tr.AddNewlyCreatedDBObject(acLine, true);
                                gp.Append(acLine.ObjectId);
                            }
                            using (DBText acText = new DBText())
                            {
                                string tekst = pochylenie.ToString() + " %";
                                acText.TextString = tekst;

                                acText.HorizontalMode = TextHorizontalMode.TextRight;
                                acText.VerticalMode = TextVerticalMode.TextBottom;
                                acText.AlignmentPoint = Punkt_3 - 2.5 * wektor_wstawienia * scale - 8 * wektor1_jedn * scale;
                                acText.Layer = nazwawarstwy;
                                acText.ColorIndex = coloropisu;
                                acText.TextStyleId = txtstyleId;
                                acText.WidthFactor = 0.7;
                                acText.Rotation = wektor1_jedn_2d.Angle + Math.PI;//wyrownanie do kierunku linii
                                acText.Height =  2.5 * scale;

                                acText.TransformBy(UCSTransMatrix);

                                acBlkTblRec.AppendEntity(acText);
                                tr.AddNewlyCreatedDBObject(acText, true);
                                gp.Append(acText.ObjectId);
                            }

                        }
                    }
                }
                // notatka про spadek koniec

                // Save the new object to the database
                tr.AddNewlyCreatedDBObject(gp, true);
                tr.Commit();
            }

            ZwSoft.ZwCAD.ApplicationServices.Application.SetSystemVariable("Osmode", osnap);
        }//PL
        /// <summary>
        /// Saves the panel state into Settings1.Default, closes the host window and then runs the
        /// one drawing method chosen by the two radio groups. The window is closed before the
        /// method starts, so the panel is gone while the method prompts for points.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {

            if (radio_wzniesienie.IsChecked == true)
            {
                // Uses the same 0 and 1 encoding that UserControl_Loaded reads back.
                spadek_zw.Settings1.Default.wzn_spadek = 0;
            }
            else
            {
                spadek_zw.Settings1.Default.wzn_spadek = 1;
        
            }
            if (radio_rzut.IsChecked == true)
            {
                spadek_zw.Settings1.Default.rzut_przekroj = 1;
            }
            else
            {
                spadek_zw.Settings1.Default.rzut_przekroj = 0;

            }
            // In this class the color choices from the two dialogs reach the settings only here,
            // when drawing starts.
            spadek_zw.Settings1.Default.coloropisu = coloropisu;
            spadek_zw.Settings1.Default.colorsymbolu = colorsymbolu;

            // For checked or unchecked buttons the four tests are mutually exclusive, so exactly
            // one method runs. A null IsChecked matches none of them, and then nothing is drawn.
            if (radio_przekr.IsChecked == true & radio_wzniesienie.IsChecked == true)
            {
                Window.GetWindow(this).Close();

                Rysuj_przekroj_wzniesienie();
            }
            if (radio_przekr.IsChecked == true & radio_wzniesienie.IsChecked == false)
            {
                Window.GetWindow(this).Close();

                Rysuj_przekroj_spadek();
            }
            if (radio_przekr.IsChecked == false & radio_wzniesienie.IsChecked == true)
            {
               Window.GetWindow(this).Close();

                Rysuj_rzut_wzniesienie();
            }
            if (radio_przekr.IsChecked == false & radio_wzniesienie.IsChecked == false)
            {
                Window.GetWindow(this).Close();

                Rysuj_rzut_spadku();
            }


        }
        /// <summary>
        /// Plan mode labels with the typed percentage. The box is enabled, focused and fully
        /// selected, so new input replaces the old value.
        /// </summary>
        private void radio_rzut_Checked(object sender, RoutedEventArgs e)
        {
            textbox_spadek.IsEnabled = true;
            textbox_spadek.Focus();
            textbox_spadek.SelectionStart = 0;
            textbox_spadek.SelectionLength = textbox_spadek.Text.Length;
        }
        /// <summary>
        /// Section mode measures the percentage from picks, so the box is disabled. Its text is not
        /// used by the section methods.
        /// </summary>
        private void radio_przekr_Checked(object sender, RoutedEventArgs e)
        {
            textbox_spadek.IsEnabled = false;
        }
        //Funkcja zwraca true je?li jeste?my w przestrzeni modelu
        public static bool czymodel()
        {
            // TileMode is true while the Model tab is active. On a layout this returns false even
            // when a floating viewport is current.
            ZwSoft.ZwCAD.ApplicationServices.Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            if (db.TileMode == true)
            {
                //Если фиктивен  w  modelspace
                return true;
            }

            return false;
        }
        //Funkcja zwraca true al ptrzestrzeni papieru
        public static bool IsInLayoutPaper()
        {
            // Returns true only on a layout whose current viewport is the layout's paper viewport
            // itself, not a floating model viewport. A null id on either side also gives false.
            ZwSoft.ZwCAD.ApplicationServices.Document doc = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            if (db.TileMode == true)
            {
                //Если фиктивен  w  Modelspace
                return false;
            }

            if (db.PaperSpaceVportId == ZwSoft.ZwCAD.DatabaseServices.ObjectId.Null)
                //Если фиктивен w Modelspace
                return false;

            if (ed.CurrentViewportObjectId == ZwSoft.ZwCAD.DatabaseServices.ObjectId.Null)
                //Если фиктивен w Modelspace
                return false;

            // Matching ids mean the editor works in the layout's paper space rather than inside
            // one of its viewports.
            if (ed.CurrentViewportObjectId == db.PaperSpaceVportId)
            {
                //Если jesli jestes w паперспейсе jesli isнieje active active widok
                return true;
            }
            return false;
        }
        //ustawienia 

        private void button_color_text_Click(object sender, RoutedEventArgs e)
      
        {
            // The host's color dialog returns a Color. Only its ColorIndex is kept for drawing,
            // while its RGB value paints the swatch.
            ColorDialog dialog = new ColorDialog();
            DialogResult result = dialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                Color color = dialog.Color;
                // The field changes at once and is used by the next draw, but it reaches the
                // settings only when the draw button is clicked.
                coloropisu = color.ColorIndex;

                byte red = color.ColorValue.R;
                byte green = color.ColorValue.G;
                byte blue = color.ColorValue.B;
                grid_color_text.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(red, green, blue));
            }

        }

        private void button_color_symb_Click(object sender, RoutedEventArgs e)
        {

            ColorDialog dialog = new ColorDialog();
            DialogResult result = dialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                Color color = dialog.Color;
                

                // Besides coloring the symbol's lines, this index becomes the layer color if the
                // layer has to be created on the next draw.
                colorsymbolu = color.ColorIndex;
                byte red = color.ColorValue.R;
                byte green = color.ColorValue.G;
                byte blue = color.ColorValue.B;
                grid_color_symb.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(red, green, blue));
            }
        }

        private void radio_wzniesienie_Checked(object sender, RoutedEventArgs e)
        {
            // Selects the whole box content so a new value replaces it. IsEnabled stays as the
            // view mode radio set it.
            textbox_spadek.Focus();
            textbox_spadek.SelectionStart = 0;
            textbox_spadek.SelectionLength = textbox_spadek.Text.Length;
        }

        private void radio_spadek_Checked(object sender, RoutedEventArgs e)
        {
            // Same selection behavior for the fall option.
            textbox_spadek.Focus();
            textbox_spadek.SelectionStart = 0;
            textbox_spadek.SelectionLength = textbox_spadek.Text.Length;
        }
    }//PL
}//PL
