/*
 * Registers a ZwCAD command that shows Window1 as a modal dialog.
 */
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace wew_sred_zag_zw
{
	public class BendDiameterCommands
	{
		[ZwSoft.ZwCAD.Runtime.CommandMethod("WG_wew_sred_zag")]
		public void OpenBendWindow()
		{
			// 515 wide and 580 high; Window1 locks both sizes.
			Window1 win1 = new Window1(515, 580);
			ZwSoft.ZwCAD.ApplicationServices.Application.ShowModalWindow(win1);
		}
	}
}
