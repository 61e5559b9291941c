using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;

namespace strzemie_zw
{
	public class PiWindowCommands
	{
		[CommandMethod("WG_strzemie")]
		public void OpenWindow()
		{
			// Fixed 400 by 400 size, so the 380 by 360 control fits inside the window frame.
			Window1 window1 = new Window1(400, 400);
			// Blocks the command until the dialog closes.
			Application.ShowModalWindow(window1);
		}
	}
}
