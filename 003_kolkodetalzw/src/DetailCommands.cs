/*
 * Registers the WG_kolko_detal command, which opens a fixed 275 by 190 Window1 as a modal ZwCAD
 * window. The user control inside that window does all of the drawing.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using ZwSoft.ZwCAD.Runtime;
using System.Windows;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;

namespace kolko_detal_zw
{
    public class DetailCommands
    {

        [CommandMethod("WG_kolko_detal")]

        public void OpenDetailWindow()
        {
            Window1 mojeokno = new Window1(275, 190);
            
               ZwSoft.ZwCAD.ApplicationServices.Application.ShowModalWindow(mojeokno);
        }
    }

}
