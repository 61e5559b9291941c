using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;

namespace strzemie_zw
{
	public class PiWindowCommands
	{
		[CommandMethod("WG_strzemie")]
		public void OpenWindow()
		{
			// Fixed 315 by 260 size for the stirrup dialog.
			Window1 window1 = new Window1(315, 260);
			// Blocks the command until the dialog closes.
			Application.ShowModalWindow(window1);
		}
	}
}
