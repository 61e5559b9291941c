// Stand-in for the ZWCAD .NET API: the host program zwcad.exe reads the drawing to print what a command did.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("zwcad")]
