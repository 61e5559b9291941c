// Stand-in for the ZWCAD .NET API (ZwSoft.ZwCAD.ApplicationServices), not the CAD program itself:
// one open drawing, its system variables and the events raised around each command.
using System;
using System.Collections.Generic;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;

namespace ZwSoft.ZwCAD.ApplicationServices
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
    public delegate void UnknownCommandEventHandler(object sender, UnknownCommandEventArgs e);
    public delegate void DocumentBeginCloseEventHandler(object sender, DocumentBeginCloseEventArgs e);
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        internal CommandEventArgs(string name) { GlobalCommandName = name; }
        public string GlobalCommandName { get; }
    }

    public class UnknownCommandEventArgs : EventArgs
    {
        internal UnknownCommandEventArgs(string name) { GlobalCommandName = name; }
        public string GlobalCommandName { get; }
    }

    public class DocumentBeginCloseEventArgs : EventArgs { }
    public class DocumentCollectionEventArgs : EventArgs { }

    public class DocumentLock : Runtime.DisposableWrapper { }

    public class Document
    {
        internal Document(string name)
        {
            Name = name;
            Database = new Database();
            Editor = new Editor(this);
        }
        public Editor Editor { get; }
        public Database Database { get; }
        public string Name { get; }
        /// <summary>
        /// Always false in this stub, whereas ZWCAD reports whether the drawing was opened
        /// read-only.
        /// </summary>
        public bool IsReadOnly { get { return false; } }
        public DocumentLock LockDocument() { return new DocumentLock(); }

        public event CommandEventHandler CommandWillStart;
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;
        public event CommandEventHandler CommandFailed;
        public event UnknownCommandEventHandler UnknownCommand;
        public event DocumentBeginCloseEventHandler BeginDocumentClose;

        internal void OnCommandWillStart(string name) { CommandWillStart?.Invoke(this, new CommandEventArgs(name)); }
        internal void OnCommandEnded(string name) { CommandEnded?.Invoke(this, new CommandEventArgs(name)); }
        internal void OnCommandCancelled(string name) { CommandCancelled?.Invoke(this, new CommandEventArgs(name)); }
        internal void OnCommandFailed(string name) { CommandFailed?.Invoke(this, new CommandEventArgs(name)); }
        internal void OnUnknownCommand(string name) { UnknownCommand?.Invoke(this, new UnknownCommandEventArgs(name)); }
        internal void OnBeginDocumentClose() { BeginDocumentClose?.Invoke(this, new DocumentBeginCloseEventArgs()); }

        /// <summary>Hands the string to the CAD program's command line; the host prints it.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            // This stub only writes the string to the console and runs nothing, whereas ZWCAD
            // queues it as command-line input for the document.
            Console.Write("\n[sent: " + command + "]");
        }
    }

    public class DocumentCollection
    {
        internal DocumentCollection() { }
        public Document MdiActiveDocument { get; internal set; }
        /// <summary>
        /// At most one drawing is counted here, whereas ZWCAD counts every open document.
        /// </summary>
        public int Count { get { return MdiActiveDocument == null ? 0 : 1; } }
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;
    }

    public static class Application
    {
        /// <summary>The system variables of a new metric drawing, with their types.</summary>
        private static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "INSUNITS", (short)4 }, { "TILEMODE", (short)1 }, { "CVPORT", (short)2 }, { "DIMSCALE", 1.0 },
            { "DIMLFAC", 1.0 }, { "OSMODE", (short)4133 }, { "CLAYER", "0" }
        };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>Opens the drawing the host works on.</summary>
        internal static Document Open(string name)
        {
            DocumentManager.MdiActiveDocument = new Document(name);
            return DocumentManager.MdiActiveDocument;
        }

        public static object GetSystemVariable(string name)
        {
            object value;
            // Only the seven names listed above are known, and any other name throws here, whereas
            // ZWCAD has many more system variables.
            if (!variables.TryGetValue(name, out value)) throw new Runtime.Exception("eInvalidInput: " + name);
            return value;
        }

        /// <summary>Keeps the variable's type; TILEMODE also moves CVPORT between paper space (1) and model space (2).</summary>
        public static void SetSystemVariable(string name, object value)
        {
            object old = GetSystemVariable(name);
            object converted = Convert.ChangeType(value, old.GetType(), System.Globalization.CultureInfo.InvariantCulture);
            if (name.Equals("CLAYER", StringComparison.OrdinalIgnoreCase) && !DocumentManager.MdiActiveDocument.Database.LayerTable.Has((string)converted))
                throw new Runtime.Exception("eInvalidInput: " + converted);
            variables[name] = converted;
            if (name.Equals("TILEMODE", StringComparison.OrdinalIgnoreCase))
                variables["CVPORT"] = (short)(Convert.ToInt32(converted) == 1 ? 2 : 1);
        }

        public static bool? ShowModalWindow(System.Windows.Window formToShow) { return formToShow.ShowDialog(); }
    }
}
