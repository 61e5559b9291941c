/*
 * Registers a ZWCAD command that opens a dockable palette hosting the WPF control UserControl1
 * inside a Windows Forms ElementHost. The palette is built on the first run and then reused, so
 * later runs only show it and give it focus.
 */
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.Windows;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace zestaw_stal_zw
{
    public class PI_Palette
    {
        /// <summary>
        /// Static, so one palette is shared by every instance of this class and survives between
        /// command runs.
        /// </summary>
        static PaletteSet PaletaBazaStali = null;

        [ZwSoft.ZwCAD.Runtime.CommandMethod("WG_baza_stali_paleta")]
        public void PaletaZbrojenieBaza()
        {
            // Builds the palette and its contents only once; repeated commands skip this and reuse
            // the existing palette.
            if (PaletaBazaStali == null)
            {
                PaletaBazaStali = new PaletteSet("PI 2019-Baza profili stalowych");
                PaletaBazaStali.Size = new System.Drawing.Size(270, 600);
                PaletaBazaStali.DockEnabled = DockSides.Left | DockSides.Top;

                UserControl1 uc1 = new UserControl1();
                System.Windows.Forms.Integration.ElementHost ehost = new System.Windows.Forms.Integration.ElementHost();
                ehost.AutoSize = true;
                ehost.Dock = System.Windows.Forms.DockStyle.Fill;
                ehost.Child = uc1;

                PaletaBazaStali.Add("Baza stali", ehost);
            }
            PaletaBazaStali.KeepFocus = true;
            PaletaBazaStali.Visible = true;
        }
    }
}
