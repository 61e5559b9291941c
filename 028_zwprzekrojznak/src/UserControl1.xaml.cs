/*
 * Shows a ZwCAD dialog where the user picks a short label and an ACI colour, then draws a
 * section-cut marker into the active drawing. On load it restores the saved label with its last
 * character advanced by one, and the saved colour, shown on a swatch. The two step buttons move
 * the last character up or down. The OK handler checks the length, ensures the layer exists,
 * stores the settings, closes the window and then calls Rysuj_Przekroj_Mikol. That method prompts
 * for three points and writes lines, polylines and texts as one group into model or paper space.
 * The drawing code shares layername and coloroznaczenia, scales all sizes by DIMSCALE (or 1 on a
 * layout) and maps coordinates into the current UCS.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Windows;

namespace zw_przekroj_znak
{	
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
		/// <summary>
		/// Layer given to every created entity; wstawwarstwy must create it before drawing, because
		/// the entities reference it only by name.
		/// </summary>
		string layername="PI_OZNACZPRZEKROJ";
		/// <summary>
		/// ACI colour index applied to every created entity; loaded from Settings1 on load, changed
		/// by the colour dialog, and assigned back to Settings1 on OK.
		/// </summary>
		Int16 coloroznaczenia;
		public UserControl1()
		{
			// Required to initialize variables
			InitializeComponent();
		}
		/// <summary>
		/// PNG-encodes the GDI bitmap into a memory stream and decodes it as a WPF BitmapImage;
		/// CacheOption OnLoad makes EndInit read all pixels at once, so the image does not keep
		/// reading the stream afterwards.
		/// </summary>
		public System.Windows.Media.Imaging.BitmapImage Konwersja_bitmap_bitmapimage_png(System.Drawing.Bitmap bm)
		{
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
			bm.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
			// Save leaves the stream positioned at its end; without rewinding, the decoder would
			// find no data to read.
			memoryStream.Position = 0;

			System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
			bitmapImage.BeginInit();
				//saving image source position in memory
			bitmapImage.StreamSource = memoryStream;
			bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
			bitmapImage.EndInit();
				//end of image source
			return bitmapImage;
		}

		private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
				// Icon
			// Icon
			
			string sciezkaDll = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
			// The icon file is expected in the folder of the running assembly and is applied only
			// if present; GetWindow requires this control to be hosted in a Window.
			String SPATH = System.IO.Path.GetDirectoryName(sciezkaDll);
			String sciezkaIkony = SPATH + @"\pi_icon32x32.ico";
			Uri uriIkony=new Uri(sciezkaIkony, UriKind.RelativeOrAbsolute);
			if (System.IO.File.Exists(sciezkaIkony))
				System.Windows.Window.GetWindow(this).Icon = System.Windows.Media.Imaging.BitmapFrame.Create(uriIkony);
			
			
			System.Drawing.Bitmap bm = zw_przekroj_znak.Resource1.pi_icon_png;
			image.Source = Konwersja_bitmap_bitmapimage_png(bm);
			// The stored label is ASCII-encoded, so each non-ASCII character becomes '?'; an empty
			// label gives zero bytes, so both loops are skipped and the box stays empty.
			string text=Settings1.Default.Litera;
				byte[] b = System.Text.Encoding.ASCII.GetBytes(text);
			string[] tekst = new string[b.Length];
			for (int i = 0; i < b.Length; i++)
			{
				// Only the last byte is raised by one, e.g. "A" becomes "B" and "A1" becomes "A2",
				// so each new marker offers the next letter; "Z" becomes "[" since no wrap-around
				// is done.
				if (i == b.Length - 1)
				{
					tekst[i] = Convert.ToChar(b[b.Length - 1] + 1).ToString();
				}
				else
				{
					tekst[i] = Convert.ToChar(b[i]).ToString();
				}
			}
            
			String text2 = "";
			for (int i = 0; i < b.Length; i++)
			{
				text2 += tekst[i];
			}
			textBox.Text = text2;
			coloroznaczenia = Settings1.Default.Kolor;
			// A temporary Line that is never added to the database serves only to turn the ACI
			// index into an RGB value for the WPF swatch.
			ZwSoft.ZwCAD.DatabaseServices.Line line=new Line();
        	line.ColorIndex=coloroznaczenia;
            ZwSoft.ZwCAD.Colors.Color color=line.Color;
            byte R=color.ColorValue.R;
            byte G=color.ColorValue.G;
            byte B=color.ColorValue.B;
            gridcolor.Background=new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(R,G,B));
			// Focusing and selecting all the text lets the user overwrite the suggested label by
			// simply typing.
			textBox.Focus();
			textBox.SelectionStart=0;
			textBox.SelectionLength=textBox.Text.Length;
		}
		private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
		{
		}

		
		
		/// <summary>
		/// Same increment as on load, applied to the current text: "B" gives "C", "K1" gives "K2";
		/// an empty box stays empty.
		/// </summary>
		private void button2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			String text=textBox.Text;
			byte[] b = System.Text.Encoding.ASCII.GetBytes(text);
			string[] tekst = new string[b.Length];
			for (int i = 0; i < b.Length; i++)
			{
				if (i == b.Length - 1)
				{
					tekst[i] = Convert.ToChar(b[b.Length - 1] + 1).ToString();
				}
				else
				{
					tekst[i] = Convert.ToChar(b[i]).ToString();
				}
			}
            
			String text2 = "";
			for (int i = 0; i < b.Length; i++)
			{
				text2 += tekst[i];
			}
			textBox.Text = text2;
			textBox.Focus();
			textBox.SelectionStart=0;
			textBox.SelectionLength=textBox.Text.Length;
		}
		
		private void button2_Copy_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			String text=textBox.Text;
			byte[] b = System.Text.Encoding.ASCII.GetBytes(text);
			string[] tekst = new string[b.Length];
			for (int i = 0; i < b.Length; i++)
			{
				if (i == b.Length - 1)
				{
					// Lowers the last byte by one, e.g. "C" becomes "B" and "A2" becomes "A1"; the
					// other characters are kept unchanged.
					tekst[i] = Convert.ToChar(b[b.Length - 1] - 1).ToString();
				}
				else
				{
					tekst[i] = Convert.ToChar(b[i]).ToString();
				}
			}
            
			String text2 = "";
			for (int i = 0; i < b.Length; i++)
			{
				text2 += tekst[i];
			}
			textBox.Text = text2;
			textBox.Focus();
			textBox.SelectionStart=0;
			textBox.SelectionLength=textBox.Text.Length;
		}
		private void button1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ZwSoft.ZwCAD.Windows.ColorDialog cd=new ZwSoft.ZwCAD.Windows.ColorDialog();
			System.Windows.Forms.DialogResult result=cd.ShowDialog();
			// Only OK changes the stored index and the swatch; cancelling keeps the previous
			// colour.
			if(result==System.Windows.Forms.DialogResult.OK)
			{
				ZwSoft.ZwCAD.Colors.Color color=cd.Color;
                coloroznaczenia=color.ColorIndex;
                byte R=color.ColorValue.R;
                byte G=color.ColorValue.G;
                byte B=color.ColorValue.B;
                gridcolor.Background=new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(R,G,B));
			}
		}
		
		void button_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// A label longer than 3 characters only shows a message and leaves the dialog open so
			// it can be edited.
			if(textBox.Text.Length>3)
			{
				System.Windows.MessageBox.Show("Przekroczenie limitu wynoszącego 3 znaki. Zmniejsz ilość znaków","PI-INFO");
			}
			else
			{
				// The layer is created before drawing, and the window is closed before the point
				// prompts so the user can pick in the drawing.
				wstawwarstwy();
				Settings1.Default.Kolor=coloroznaczenia;
				Settings1.Default.Litera=textBox.Text;
    			System.Windows.Window.GetWindow(this).Close();
				Rysuj_Przekroj_Mikol();
			}
		}
		
		
		/// <summary>
		/// Returns the id of text style PI_TYTUL, creating it with arial.ttf and XScale 0.8 when
		/// absent. It runs in its own transaction, which nests inside the drawing transaction still
		/// open in the callers, and commits so the new style can be used.
		/// </summary>
		public ObjectId Dodaj_styl_PI_TYTUL()
		{
			var doc2 = ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
			var db2 = doc2.Database;
			string strNazwaStyluTekstu = "PI_TYTUL";
			using (var tr = db2.TransactionManager.StartTransaction())
			{
				ZwSoft.ZwCAD.DatabaseServices.TextStyleTable Tt;
				Tt = (ZwSoft.ZwCAD.DatabaseServices.TextStyleTable)tr.GetObject(db2.TextStyleTableId, OpenMode.ForRead);
				ObjectId idStyluTekstu;
				if (!Tt.Has(strNazwaStyluTekstu))
				{
					Tt.UpgradeOpen();
					ZwSoft.ZwCAD.DatabaseServices.TextStyleTableRecord sr = new ZwSoft.ZwCAD.DatabaseServices.TextStyleTableRecord();
					sr.Name = strNazwaStyluTekstu;
					sr.FileName = "arial.ttf";
					sr.XScale=0.8;
					Tt.Add(sr);
					tr.AddNewlyCreatedDBObject(sr, true);
					idStyluTekstu=Tt[strNazwaStyluTekstu];
				}
				else
				{
					idStyluTekstu=Tt[strNazwaStyluTekstu];
				}
				//output
				tr.Commit();
				return idStyluTekstu;
			}
		}
		/// <summary>
		/// Prompts for the cut start, cut end and viewing side. It then draws a 10-unit extension
		/// beyond each end, a three-vertex arrow polyline near each extension, and the label 3.75
		/// units past each end. All of these go into one group.
		/// </summary>
		public void Rysuj_Przekroj_Mikol()
		{
			var doc=ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
			var db=doc.Database;
			var ed=doc.Editor;
			int b=0;
			bool czymodel2=czymodel();
			bool czylayout=IsInLayoutPaper();
			// Example: with TILEMODE 1 and DIMSCALE 50 every size becomes 50 times larger, so the
			// extensions are 500 long; on a layout (TILEMODE 0) sizes stay at 1.
			int tilemode=Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
			double skalareal=Convert.ToDouble(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));
			if(tilemode==0)skalareal=1;
			var promptptoptions=new PromptPointOptions("");
			promptptoptions.Message="\nWskaż początek przekroju: ";
			PromptPointResult ret=doc.Editor.GetPoint(promptptoptions);
			Point3d ptstart=ret.Value;
			// Value is read before the status is tested; only Cancel ends the command here.
			if(ret.Status==PromptStatus.Cancel)return;
			promptptoptions.Message="\nWskaż koniec przekroju: ";
			promptptoptions.UseBasePoint=true;
			promptptoptions.BasePoint=ptstart;
			ret=doc.Editor.GetPoint(promptptoptions);
			Point3d ptend=ret.Value;
			// The midpoint of the cut is the rubber-band base for the viewing-side prompt.
			Point3d srodek=new Point3d((ptstart.X+ptend.X)/2,(ptstart.Y+ptend.Y)/2,ptstart.Z);
			if(ret.Status==PromptStatus.Cancel)return;
			promptptoptions.Message="\nWskaż kierunek patrzenia: ";
			promptptoptions.UseBasePoint=true;
			promptptoptions.BasePoint=srodek;
			ret=doc.Editor.GetPoint(promptptoptions);
			Point3d ptkierunku=ret.Value;
			if(ret.Status==PromptStatus.Cancel)return;
			
			var UCS=ed.CurrentUserCoordinateSystem;
			var ucs3d = UCS.CoordinateSystem3d;
			// m3 maps world axes onto the current UCS; the picked points are treated as plain XY
			// coordinates, and every entity is transformed by m3 just before being appended.
			var m3 = Matrix3d.AlignCoordinateSystem(Point3d.Origin,Vector3d.XAxis,Vector3d.YAxis,Vector3d.ZAxis,ucs3d.Origin,ucs3d.Xaxis,ucs3d.Yaxis,ucs3d.Zaxis);
			Vector3d vectors=ptend-ptstart;
			Vector3d vectors2=vectors/vectors.Length;
			Vector2d vectors2D=new Vector2d(vectors2.X,vectors2.Y);
			// Rotating the unit cut direction by +90° gives the perpendicular used to offset the
			// arrows toward either side.
			Vector2d vectors2Drot=vectors2D.RotateBy(System.Math.PI/2);
			Vector3d vectors2rotxyz=new Vector3d(vectors2Drot.X,vectors2Drot.Y,vectors.Z);
			Point2d p2d=new Point2d(ptkierunku.X,ptkierunku.Y);
			Point2d p2=new Point2d(ptstart.X,ptstart.Y);
			Point2d p3=new Point2d(ptend.X,ptend.Y);
			// Both vectors end at the start point: one comes from the viewing point, the other
			// from the cut end, and their angles lie in [0, 2π).
			Vector2d v2d = p2 - p2d;
			Vector2d wektorCiecia = p2 - p3;
			double kierunek1=wektorCiecia.Angle;
			double kierunek2=v2d.Angle;
			// Only exact angle equality is rejected, that is, a viewing point lying exactly on the
			// cut line.
			if((kierunek1==kierunek2)||(kierunek2-kierunek1==System.Math.PI)||(kierunek2-kierunek1==-System.Math.PI))
			{
				System.Windows.MessageBox.Show("Nie wskazałeś kierunku patrzenia!");
				return;
			}
			// Selects the side: with start (0,0) and end (10,0) the cut angle is π; viewing point
			// (5,-5) gives angle 3π/4 < π, so b = 1. Point (5,5) gives 5π/4, which matches none of
			// the cases, so b = -1.
			if((kierunek1<=System.Math.PI && kierunek2<kierunek1)||(kierunek1<System.Math.PI && kierunek2>kierunek1+System.Math.PI)||(kierunek1>System.Math.PI && kierunek2<kierunek1 && kierunek2>kierunek1-System.Math.PI))
			{
				b=1;
			}
			else
			{
				b=-1;
			}
			// All entities and the group are written in one transaction; a cancelled prompt
			// returns before it starts, so the drawing stays unchanged.
			using (var tr = db.TransactionManager.StartTransaction())
			{
				var grDic = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
				ZwSoft.ZwCAD.DatabaseServices.Group gr = new ZwSoft.ZwCAD.DatabaseServices.Group();
				grDic.SetAt("*", gr);
				BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
				BlockTableRecord btr;
				// Paper space is used only on a layout with the paper-space viewport active;
				// inside a model viewport, or on the Model tab, entities go to model space.
				if (czymodel2==false && czylayout==true)
				{
					btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
				}
				else
				{
					btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
				}
				// PointRzutu
				Point3d pt3da=(ptstart-vectors2*10*skalareal);
#region kreska 1
				using (var acLine = new Line(ptstart, pt3da))
				{
					// Przypisanie warstwy, koloru i linii
					acLine.Layer = layername;
					acLine.ColorIndex = coloroznaczenia;
					acLine.TransformBy(m3);
					btr.AppendEntity(acLine);
					tr.AddNewlyCreatedDBObject(acLine, true);
					gr.Append(acLine.ObjectId);
				}
#endregion
#region kreska2
				Point3d pt3db=ptend+vectors2*10*skalareal;
				using (var acLine = new Line(ptend, pt3db))
				{
					// Przypisanie warstwy, koloru i linii
					acLine.Layer = layername;
					acLine.ColorIndex = coloroznaczenia;
					acLine.TransformBy(m3);
					btr.AppendEntity(acLine);
					tr.AddNewlyCreatedDBObject(acLine, true);
					gr.Append(acLine.ObjectId);
				}
#endregion
#region linia strzałki
				// Example with start (0,0), cut direction (1,0), scale 1 and b = 1: the vertices
				// are (-7.5,2.5), (-7.5,-7.5) and (-8.75,-5.5). That is a shaft across the cut
				// toward -Y and a barb at its far end; b = -1 mirrors this to the other side.
				Point3d pt1p=ptstart-vectors2*7.5*skalareal+vectors2rotxyz*2.5*skalareal*b;
				Point3d pt2p=ptstart-vectors2*7.5*skalareal-vectors2rotxyz*7.5*skalareal*b;
				Point3d pt3p=ptstart-vectors2*8.75*skalareal-vectors2rotxyz*5.5*skalareal*b;
				
				Point2d pg1=new Point2d(pt1p.X,pt1p.Y);
				Point2d pg2=new Point2d(pt2p.X,pt2p.Y);
				Point2d pg3=new Point2d(pt3p.X,pt3p.Y);
				// Vertices are 2D, so the polyline sits at elevation 0 and drops the picked Z.
				using (var acPoly = new Polyline())
				{
					acPoly.AddVertexAt(0, pg1, 0, 0, 0);
					acPoly.AddVertexAt(1, pg2, 0, 0, 0);
					acPoly.AddVertexAt(2, pg3, 0, 0, 0);
					// Przypisanie warstwy, koloru i linii
					acPoly.Layer = layername;
					acPoly.ColorIndex = coloroznaczenia;
					acPoly.TransformBy(m3);
					btr.AppendEntity(acPoly);
					tr.AddNewlyCreatedDBObject(acPoly, true);
					gr.Append(acPoly.ObjectId);
				}  

#endregion
#region linia strzałki drugiej
				// Mirror of the first arrow, offset beyond the end along the cut direction.
				Point3d pt21=ptend+vectors2*7.5*skalareal+vectors2rotxyz*2.5*skalareal*b;
				Point3d pt22=ptend+vectors2*7.5*skalareal-vectors2rotxyz*7.5*skalareal*b;
				Point3d pt23=ptend+vectors2*8.75*skalareal-vectors2rotxyz*5.5*skalareal*b;
				
				Point2d pg21=new Point2d(pt21.X,pt21.Y);
				Point2d pg22=new Point2d(pt22.X,pt22.Y);
				Point2d pg23=new Point2d(pt23.X,pt23.Y);
				using (var acPoly = new Polyline())
				{
					acPoly.AddVertexAt(0, pg21, 0, 0, 0);
					acPoly.AddVertexAt(1, pg22, 0, 0, 0);
					acPoly.AddVertexAt(2, pg23, 0, 0, 0);
					// Przypisanie warstwy, koloru i linii
					acPoly.Layer = layername;
					acPoly.ColorIndex = coloroznaczenia;
					acPoly.TransformBy(m3);
					btr.AppendEntity(acPoly);
					tr.AddNewlyCreatedDBObject(acPoly, true);
					gr.Append(acPoly.ObjectId);
				}  

#endregion
#region tekst linii pierwszej
				// The label is centred and bottom-aligned 3.75 units beyond the start, between the
				// cut and its extension's tip.
				Point3d ptstart2=ptstart-vectors2*3.75*skalareal;
				using (var acDBText = new DBText())
				{
					acDBText.TextString = textBox.Text;
					acDBText.HorizontalMode = TextHorizontalMode.TextCenter;
					acDBText.VerticalMode = TextVerticalMode.TextBottom;
					acDBText.AlignmentPoint = ptstart2;
					acDBText.Height = skalareal*3.5;
					double rotacja=vectors2Drot.Angle;
					// Keeps the label readable: a perpendicular angle in (0, π] adds 3π/2,
					// otherwise π/2. Example: a cut along +X has perpendicular π/2, so the
					// rotation is 2π, which is horizontal text.
					if(rotacja>0 & rotacja<=Math.PI)
					{
						acDBText.Rotation =vectors2Drot.Angle+Math.PI/2+Math.PI;
					}
					else
					{
						acDBText.Rotation=vectors2Drot.Angle+Math.PI/2;
					}
					acDBText.Layer=layername;
					acDBText.ColorIndex=coloroznaczenia;
					// Each call opens its own transaction; the style is created on the first call
					// only, and later calls find it.
					acDBText.TextStyleId = Dodaj_styl_PI_TYTUL();
					acDBText.WidthFactor=0.8;
					acDBText.TransformBy(m3);
					btr.AppendEntity(acDBText);
					tr.AddNewlyCreatedDBObject(acDBText, true);
					gr.Append(acDBText.ObjectId);
				}  
#endregion
#region tekst drugi
				Point3d ptend2=ptend+vectors2*3.75*skalareal;
				using (var acDBText = new DBText())
				{
					acDBText.TextString = textBox.Text;
					acDBText.HorizontalMode = TextHorizontalMode.TextCenter;
					acDBText.VerticalMode = TextVerticalMode.TextBottom;
					acDBText.AlignmentPoint = ptend2;
					acDBText.Height = skalareal*3.5;
					double rotacja=vectors2Drot.Angle;
					if(rotacja>0 & rotacja<=Math.PI)
					{
						acDBText.Rotation =vectors2Drot.Angle+Math.PI/2+Math.PI;
					}
					else
					{
						acDBText.Rotation=vectors2Drot.Angle+Math.PI/2;
					}
					acDBText.Layer=layername;
					acDBText.ColorIndex=coloroznaczenia;
					acDBText.TextStyleId = Dodaj_styl_PI_TYTUL();
					acDBText.WidthFactor=0.8;
					acDBText.TransformBy(m3);
					btr.AppendEntity(acDBText);
					tr.AddNewlyCreatedDBObject(acDBText, true);
					gr.Append(acDBText.ObjectId);
				}  
#endregion
				// The group is registered with the transaction after all members are appended;
				// Commit then writes the entities and the group together.
				tr.AddNewlyCreatedDBObject(gr, true);
				tr.Commit();
			}
			
		}
		/// <summary>
		/// Alternative marker. It uses 15-unit extensions, two-stroke arrows at 144° and 90° to the
		/// cut, and 4-unit text. Here the viewing-side prompt is based at the start point rather
		/// than the midpoint.
		/// </summary>
		public void Rysuj_przekroj()
		{
			var doc=ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
			var db=doc.Database;	
			var ed=doc.Editor;

			
			int b=0;
			bool czymodel2=czymodel();
			bool czylayout=IsInLayoutPaper();
			int tilemode=Convert.ToInt16(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("TILEMODE"));
			
			var promptptoptions=new PromptPointOptions("");
			promptptoptions.Message="\nWskaż początek przekroju: ";
			PromptPointResult ret=doc.Editor.GetPoint(promptptoptions);
			Point3d ptstart=ret.Value;
			if(ret.Status==PromptStatus.Cancel)return;
			promptptoptions.Message="\nWskaż koniec przekroju: ";
			promptptoptions.UseBasePoint=true;
			promptptoptions.BasePoint=ptstart;
			ret=doc.Editor.GetPoint(promptptoptions);
			Point3d ptend=ret.Value;
			if(ret.Status==PromptStatus.Cancel)return;
			promptptoptions.Message="\nWskaż kierunek patrzenia: ";
			promptptoptions.UseBasePoint=true;
			promptptoptions.BasePoint=ptstart;
			ret=doc.Editor.GetPoint(promptptoptions);
			Point3d ptkierunku=ret.Value;
			if(ret.Status==PromptStatus.Cancel)return;
			var UCS=ed.CurrentUserCoordinateSystem;
			var ucs3d = UCS.CoordinateSystem3d;
			var m3 = Matrix3d.AlignCoordinateSystem(Point3d.Origin,Vector3d.XAxis,Vector3d.YAxis,Vector3d.ZAxis,ucs3d.Origin,ucs3d.Xaxis,ucs3d.Yaxis,ucs3d.Zaxis);
			Point2d pstart2d=new Point2d(ptstart.X,ptstart.Y);
			Point2d pend2d=new Point2d(ptend.X,ptend.Y);
			Vector2d wektorOdKoncaDoStartu=pstart2d-pend2d;
			double kat1=wektorOdKoncaDoStartu.Angle;
			// v1 has length 15 and points from the end toward the start, so strzala1 lies 15 units
			// beyond the start and strzala2 15 units beyond the end, times the scale.
			Vector2d v1=(wektorOdKoncaDoStartu*15/wektorOdKoncaDoStartu.Length);
			double skalareal=Convert.ToDouble(ZwSoft.ZwCAD.ApplicationServices.Application.GetSystemVariable("DIMSCALE"));
			if(tilemode==0)skalareal=1;
			Point3d strzala1=new Point3d(ptstart.X+v1.X*skalareal,ptstart.Y+v1.Y*skalareal,ptstart.Z);
			Point3d strzala2=new Point3d(ptend.X-v1.X*skalareal,ptend.Y-v1.Y*skalareal,ptend.Z);
			
			Point2d ptkierunku2d=new Point2d(ptkierunku.X,ptkierunku.Y);
			Vector2d v2=pstart2d-ptkierunku2d;
			double kat2=v2.Angle;
			if((kat1==kat2)||(kat2-kat1==System.Math.PI)||(kat2-kat1==-System.Math.PI))
			{
				System.Windows.MessageBox.Show("Nie wskazałeś kierunku patrzenia!");
				return;
			}
			
			// Same side test as the other method, but b stays 0 instead of -1, and only b == 1 is
			// checked below.
			if((kat1<=Math.PI && kat2<kat1)||(kat1<Math.PI && kat2>kat1+Math.PI)||(kat1>Math.PI && kat2<kat1 && kat2>kat1-Math.PI))
			{
				b=1;
			}
			Vector2d v2d=new Vector2d();
			Vector2d v2dstrzala=new Vector2d();
			if(b==1)
			{
				// Example with start (0,0), end (10,0) and b = 1: v1 = (-15,0); rotating it by
				// -144° gives v2d ≈ (12.14,8.82), and by -90° gives v2dstrzala = (0,15).
				v2d=v1.RotateBy(-4*Math.PI/5);
				v2dstrzala=v1.RotateBy(-Math.PI/2);
			}
			else
			{
				v2d=v1.RotateBy(4*Math.PI/5);
				v2dstrzala=v1.RotateBy(Math.PI/2);
			}
			// With the example values, pw2d1 ≈ (-12.14,-8.82) and pw2d12 ≈ (-12.14,6.18).
			Point2d pw2d1=pstart2d-v2d*skalareal;
			Point3d pw3d1=new Point3d(pw2d1.X,pw2d1.Y,ptstart.Z);
			Point2d pw2d12=pw2d1+v2dstrzala*skalareal;
			Point3d pw3d12=new Point3d(pw2d12.X,pw2d12.Y,ptstart.Z);
			// Rotating by -2(θ - α) turns angle θ into 2α - θ, mirroring v2d across the cut
			// direction; in the example π/5 becomes 9π/5, giving v2dr ≈ (12.14,-8.82) and pw2d2 ≈
			// (22.14,-8.82).
			Vector2d v2dr=v2d.RotateBy(-2*(v2d.Angle-wektorOdKoncaDoStartu.Angle));
			Point2d pw2d2=pend2d+v2dr*skalareal;
			Point3d pw3d2=new Point3d(pw2d2.X,pw2d2.Y,ptstart.Z);
			Point2d pw2d22=pw2d2+v2dstrzala*skalareal;
			Point3d pw3d22=new Point3d(pw2d22.X,pw2d22.Y,ptstart.Z);
			using (var tr = db.TransactionManager.StartTransaction())
			{
				var grDic = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite);
				ZwSoft.ZwCAD.DatabaseServices.Group gr = new ZwSoft.ZwCAD.DatabaseServices.Group();
				grDic.SetAt("*", gr);
				BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
				BlockTableRecord btr;
				if (czymodel2==false && czylayout==true)
				{
					btr = tr.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;
				}
				else
				{
					btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
				}
				// PointRzutu
#region kreska 1
				using (var acLine = new Line(ptstart, strzala1))
				{
					// Przypisanie warstwy, koloru i linii
					acLine.Layer = layername;
					acLine.ColorIndex = coloroznaczenia;
					acLine.TransformBy(m3);
					btr.AppendEntity(acLine);
					tr.AddNewlyCreatedDBObject(acLine, true);
					gr.Append(acLine.ObjectId);
				}
#endregion
#region linia kierunkowa1
				// The stroke starts halfway between the extension tip and pw3d1; the next line,
				// from pw3d12 to pw3d1, is the arrow leg pointing toward the viewing side.
				Point3d pm3d=new Point3d(0.5*(strzala1.X+ pw3d1.X), 0.5*(strzala1.Y + pw3d1.Y), strzala1.Z);
				using (var acLine = new Line(pm3d,pw3d1))
				{
					// Przypisanie warstwy, koloru i linii
					acLine.Layer = layername;
					acLine.ColorIndex = coloroznaczenia;
					acLine.TransformBy(m3);
					btr.AppendEntity(acLine);
					tr.AddNewlyCreatedDBObject(acLine, true);
					gr.Append(acLine.ObjectId);
				}
#endregion
#region linia kierunkowa2
				using (var acLine = new Line(pw3d12, pw3d1))
				{
					// Przypisanie warstwy, koloru i linii
					acLine.Layer = layername;
					acLine.ColorIndex = coloroznaczenia;
					acLine.TransformBy(m3);
					btr.AppendEntity(acLine);
					tr.AddNewlyCreatedDBObject(acLine, true);
					gr.Append(acLine.ObjectId);
				}
#endregion
#region tekst1
				// 0.4 × v1 places the label 6 units (times scale) beyond the start; adding π to
				// the end-to-start angle aligns the text with the start-to-end direction.
				Point2d pt2d=pstart2d+v1*0.4*skalareal;
				Point3d pt3d=new Point3d(pt2d.X,pt2d.Y,ptstart.Z);
				using (var acDBText = new DBText())
				{
					acDBText.TextString = textBox.Text;
					acDBText.HorizontalMode = TextHorizontalMode.TextCenter;
					acDBText.VerticalMode = TextVerticalMode.TextBottom;
					acDBText.AlignmentPoint = pt3d;
					acDBText.Height = skalareal*4;
					acDBText.Rotation =wektorOdKoncaDoStartu.Angle+Math.PI;
					acDBText.Layer=layername;
					acDBText.ColorIndex=coloroznaczenia;
					acDBText.TextStyleId = Dodaj_styl_PI_TYTUL();
					acDBText.WidthFactor=0.8;
					acDBText.TransformBy(m3);
					
					btr.AppendEntity(acDBText);
					tr.AddNewlyCreatedDBObject(acDBText, true);
					gr.Append(acDBText.ObjectId);
				}   
#endregion
#region kreska2
				using (var acLine = new Line(strzala2,ptend))
				{
					// Przypisanie warstwy, koloru i linii
					acLine.Layer = layername;
					acLine.ColorIndex = coloroznaczenia;
					acLine.TransformBy(m3);
					btr.AppendEntity(acLine);
					tr.AddNewlyCreatedDBObject(acLine, true);
					gr.Append(acLine.ObjectId);
				}
#endregion
#region linia kierunkowa23
				// Same stroke-and-leg construction at the end, using the mirrored point pw3d2.
				Point3d pm3d2=new Point3d(0.5*(strzala2.X+ pw3d2.X), 0.5*(strzala2.Y + pw3d2.Y), strzala2.Z);
				using (var acLine = new Line(pm3d2,pw3d2))
				{
					// Przypisanie warstwy, koloru i linii
					acLine.Layer = layername;
					acLine.ColorIndex = coloroznaczenia;
					acLine.TransformBy(m3);
					btr.AppendEntity(acLine);
					tr.AddNewlyCreatedDBObject(acLine, true);
					gr.Append(acLine.ObjectId);
				}
#endregion
#region linia kierunkowa24
				using (var acLine = new Line(pw3d22, pw3d2))
				{
					// Przypisanie warstwy, koloru i linii
					acLine.Layer = layername;
					acLine.ColorIndex = coloroznaczenia;
					acLine.TransformBy(m3);
					btr.AppendEntity(acLine);
					tr.AddNewlyCreatedDBObject(acLine, true);
					gr.Append(acLine.ObjectId);
				}
#endregion
#region tekst2
				// Label placed 6 units (times scale) beyond the end, on the opposite side from the
				// first label.
				Point2d p2td2=pend2d-v1*0.4*skalareal;
				Point3d p2td3=new Point3d(p2td2.X,p2td2.Y,ptstart.Z);
				using (var acDBText = new DBText())
				{
					acDBText.TextString = textBox.Text;
					acDBText.HorizontalMode = TextHorizontalMode.TextCenter;
					acDBText.VerticalMode = TextVerticalMode.TextBottom;
					acDBText.AlignmentPoint = p2td3;
					acDBText.Height = skalareal*4;
					acDBText.Rotation =wektorOdKoncaDoStartu.Angle+Math.PI;
					acDBText.Layer=layername;
					acDBText.ColorIndex=coloroznaczenia;
					acDBText.TextStyleId = Dodaj_styl_PI_TYTUL();
					acDBText.WidthFactor=0.8;
					acDBText.TransformBy(m3);
					btr.AppendEntity(acDBText);
					tr.AddNewlyCreatedDBObject(acDBText, true);
					gr.Append(acDBText.ObjectId);
				}   
#endregion
				tr.AddNewlyCreatedDBObject(gr, true);
				tr.Commit();
			}
			
		}
		/// <summary>
		/// Creates the marker layer, plottable and with ACI colour 5, only when absent; an existing
		/// layer keeps its own properties. The transaction commits in both cases.
		/// </summary>
		public void wstawwarstwy()
		{
			var doc=ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
			var db=doc.Database;	
			var tr=db.TransactionManager.StartTransaction();
			using (tr)
			{
				LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
				
				
				if (!lt.Has(layername))
				{
					
					
					LayerTableRecord ltr = new LayerTableRecord();
					ltr.Name = layername;
					ltr.IsPlottable=true;
					ltr.Color=ZwSoft.ZwCAD.Colors.Color.FromColorIndex(ZwSoft.ZwCAD.Colors.ColorMethod.ByAci, 5);
					lt.UpgradeOpen();
					ObjectId ltId = lt.Add(ltr);
					tr.AddNewlyCreatedDBObject(ltr, true);
				}
				tr.Commit();
			}

		}
		
		/// <summary>
		/// True while the drawing is on the Model tab (TileMode on).
		/// </summary>
		public static bool czymodel()
		{
			if(ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TileMode==true)return true;else return false;
		}
		/// <summary>
		/// True only on a layout whose active viewport is the paper-space viewport itself, and not
		/// while working inside a model viewport.
		/// </summary>
		public static bool IsInLayoutPaper()
		{
			var doc=ZwSoft.ZwCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
			var db=doc.Database;
			var ed=doc.Editor;
			return !db.TileMode &&
			db.PaperSpaceVportId != ObjectId.Null &&
			ed.CurrentViewportObjectId != ObjectId.Null &&
			ed.CurrentViewportObjectId == db.PaperSpaceVportId;
		}

		void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
		{
			System.Diagnostics.Process.Start("www.toolbox.example");
		}
	}
}
