// Stand-in for the ZWCAD .NET API (ZwSoft.ZwCAD.DatabaseServices), not the CAD program itself:
// an in-memory drawing with its tables, dictionaries, handles and transactions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1 }

    public struct ObjectId
    {
        internal readonly DBObject Object;
        internal ObjectId(DBObject obj) { Object = obj; }
        public static ObjectId Null { get { return new ObjectId(null); } }
        public static bool operator ==(ObjectId a, ObjectId b) { return ReferenceEquals(a.Object, b.Object); }
        public static bool operator !=(ObjectId a, ObjectId b) { return !ReferenceEquals(a.Object, b.Object); }
        public override bool Equals(object obj) { return obj is ObjectId && (ObjectId)obj == this; }
        public override int GetHashCode() { return Object == null ? 0 : Object.GetHashCode(); }
        public override string ToString() { return "(" + (Object == null ? "0" : Object.Handle.ToString("X")) + ")"; }
    }

    public class DBObject : DisposableWrapper
    {
        internal long Handle;
        internal Database Database;
        internal DBObject Owner;
        internal bool IsErased;

        public ObjectId ObjectId { get { return Database == null ? ObjectId.Null : new ObjectId(this); } }
        public bool IsWriteEnabled { get; internal set; }
        public void UpgradeOpen()
        {
            if (IsWriteEnabled) throw new Runtime.Exception("eWasOpenForWrite");
            Database.TransactionManager.OpenForWrite(this);
        }
        public void Erase() { Erase(true); }
        public void Erase(bool erasing)
        {
            if (Database == null) throw new Runtime.Exception("eNotInDatabase");
            // Here erasing needs no write access, whereas ZWCAD throws unless the object is open
            // for write.
            IsErased = erasing;
        }
        /// <summary>Drops a child that a rolled-back transaction takes out of the drawing.</summary>
        internal virtual void Forget(DBObject child) { }
    }

    public class Database
    {
        internal static Database Working;
        internal readonly List<DBObject> Objects = new List<DBObject>();
        private long nextHandle = 0x20;
        internal readonly BlockTable BlockTable = new BlockTable();
        internal readonly LayerTable LayerTable = new LayerTable();
        internal readonly LinetypeTable LinetypeTable = new LinetypeTable();
        internal readonly TextStyleTable TextStyleTable = new TextStyleTable();
        internal readonly DBDictionary GroupDictionary = new DBDictionary();
        internal readonly Viewport PaperSpaceViewport = new Viewport();
        public TransactionManager TransactionManager { get; }

        /// <summary>A new metric drawing: model and paper space, layer 0, the three basic linetypes, Standard text style.</summary>
        internal Database()
        {
            Working = this;
            TransactionManager = new TransactionManager();
            foreach (DBObject table in new DBObject[] { BlockTable, LayerTable, LinetypeTable, TextStyleTable, GroupDictionary })
                Add(table, null);
            BlockTable.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            BlockTable.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
            LayerTable.Add(new LayerTableRecord { Name = "0" });
            foreach (string name in new[] { "ByBlock", "ByLayer", "Continuous" })
                LinetypeTable.Add(new LinetypeTableRecord { Name = name, AsciiDescription = name == "Continuous" ? "Solid line" : "" });
            TextStyleTable.Add(new TextStyleTableRecord { Name = "Standard", FileName = "txt", XScale = 1 });
            PaperSpaceViewport.Number = 1;
            ((BlockTableRecord)BlockTable[BlockTableRecord.PaperSpace].Object).AppendEntity(PaperSpaceViewport);
        }

        internal void Add(DBObject obj, DBObject owner)
        {
            if (obj.Database != null) throw new Runtime.Exception("eAlreadyInDb");
            obj.Handle = nextHandle++;
            obj.Database = this;
            obj.Owner = owner;
            Objects.Add(obj);
            TransactionManager.Added(obj);
        }

        internal void Remove(DBObject obj)
        {
            Objects.Remove(obj);
            if (obj.Owner != null) obj.Owner.Forget(obj);
            obj.Database = null;
        }

        public ObjectId BlockTableId { get { return BlockTable.ObjectId; } }
        public ObjectId LayerTableId { get { return LayerTable.ObjectId; } }
        public ObjectId LinetypeTableId { get { return LinetypeTable.ObjectId; } }
        public ObjectId TextStyleTableId { get { return TextStyleTable.ObjectId; } }
        public ObjectId GroupDictionaryId { get { return GroupDictionary.ObjectId; } }
        public ObjectId PaperSpaceVportId { get { return PaperSpaceViewport.ObjectId; } }
        public bool TileMode { get { return Convert.ToInt32(Application.GetSystemVariable("TILEMODE")) == 1; } }

        /// <summary>Model space on the model tab or inside a floating viewport, else paper space.</summary>
        public ObjectId CurrentSpaceId
        {
            get
            {
                bool paper = !TileMode && Convert.ToInt32(Application.GetSystemVariable("CVPORT")) == 1;
                return BlockTable[paper ? BlockTableRecord.PaperSpace : BlockTableRecord.ModelSpace];
            }
        }

        public ObjectId Clayer
        {
            get { return LayerTable[(string)Application.GetSystemVariable("CLAYER")]; }
            set
            {
                var layer = value.Object as LayerTableRecord;
                if (layer == null || layer.Database != this) throw new Runtime.Exception("eInvalidInput");
                Application.SetSystemVariable("CLAYER", layer.Name);
            }
        }
    }

    public class TransactionManager
    {
        private readonly List<Transaction> open = new List<Transaction>();
        public Transaction StartTransaction()
        {
            var tr = new Transaction(this);
            open.Add(tr);
            return tr;
        }
        internal void Added(DBObject obj)
        {
            if (open.Count > 0) open[open.Count - 1].AddedObjects.Add(obj);
        }
        internal void OpenForWrite(DBObject obj)
        {
            if (open.Count > 0) open[open.Count - 1].OpenForWrite(obj);
        }
        /// <summary>A committed inner transaction hands what it added and opened to the outer one; else what it opened for write is closed.</summary>
        internal void Closed(Transaction tr, bool committed)
        {
            int i = open.IndexOf(tr);
            if (i < 0) return;
            open.RemoveAt(i);
            if (committed && i > 0)
            {
                open[i - 1].AddedObjects.AddRange(tr.AddedObjects);
                open[i - 1].WriteOpened.AddRange(tr.WriteOpened);
            }
            else foreach (DBObject obj in tr.WriteOpened) obj.IsWriteEnabled = false;
        }
    }

    /// <summary>Commits, or on Abort or Dispose without Commit takes out of the drawing what it added.</summary>
    public class Transaction : DisposableWrapper
    {
        private readonly TransactionManager manager;
        internal readonly List<DBObject> AddedObjects = new List<DBObject>();
        internal readonly List<DBObject> WriteOpened = new List<DBObject>();
        private bool done;
        internal Transaction(TransactionManager manager) { this.manager = manager; }

        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            if (id.Object == null) throw new Runtime.Exception("eNullObjectId");
            if (id.Object.Database == null || id.Object.IsErased) throw new Runtime.Exception("eWasErased");
            if (mode == OpenMode.ForWrite) OpenForWrite(id.Object);
            return id.Object;
        }

        internal void OpenForWrite(DBObject obj)
        {
            if (obj.IsWriteEnabled) return;
            obj.IsWriteEnabled = true;
            WriteOpened.Add(obj);
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            // The add flag is ignored and nothing is recorded here, because Database.Add already
            // tracked the object; in ZWCAD this call is what hands a new object to the
            // transaction.
            if (obj.Database == null) throw new Runtime.Exception("eNotInDatabase");
        }

        public void Commit()
        {
            if (done) throw new Runtime.Exception("eNoActiveTransactions");
            done = true;
            manager.Closed(this, true);
        }

        public void Abort()
        {
            if (done) return;
            done = true;
            manager.Closed(this, false);
            for (int i = AddedObjects.Count - 1; i >= 0; i--)
                if (AddedObjects[i].Database != null) AddedObjects[i].Database.Remove(AddedObjects[i]);
        }

        public override void Dispose() { Abort(); }
    }

    public class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public class SymbolTable : DBObject
    {
        internal readonly List<SymbolTableRecord> Records = new List<SymbolTableRecord>();
        private SymbolTableRecord Find(string name)
        {
            return Records.FirstOrDefault(r => !r.IsErased && string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));
        }
        public bool Has(string name) { return Find(name) != null; }
        public ObjectId this[string name]
        {
            get
            {
                var r = Find(name);
                if (r == null) throw new Runtime.Exception("eKeyNotFound: " + name);
                return r.ObjectId;
            }
        }
        public ObjectId Add(SymbolTableRecord record)
        {
            SymbolUtilityServices.ValidateSymbolName(record.Name == null ? null : record.Name.TrimStart('*'), false);
            if (Has(record.Name)) throw new Runtime.Exception("eDuplicateRecordName: " + record.Name);
            Database.Add(record, this);
            Records.Add(record);
            return record.ObjectId;
        }
        internal override void Forget(DBObject child) { Records.Remove(child as SymbolTableRecord); }
    }

    public static class SymbolUtilityServices
    {
        /// <summary>Throws for an empty name or one with a character that symbol names can't hold.</summary>
        public static void ValidateSymbolName(string name, bool allowVerticalBar)
        {
            if (string.IsNullOrWhiteSpace(name) || name.IndexOfAny("<>/\\\":;?*,=`".ToCharArray()) >= 0 || (!allowVerticalBar && name.Contains("|")))
                throw new Runtime.Exception("eInvalidInput: " + name);
        }
    }

    public class BlockTable : SymbolTable { }
    public class LayerTable : SymbolTable { }
    public class LinetypeTable : SymbolTable { }
    public class TextStyleTable : SymbolTable { }

    public class BlockTableRecord : SymbolTableRecord
    {
        public static string ModelSpace { get { return "*Model_Space"; } }
        public static string PaperSpace { get { return "*Paper_Space"; } }
        internal readonly List<Entity> Entities = new List<Entity>();
        public BlockTableRecord() { }
        public Point3d Origin { get; set; }
        public ObjectId AppendEntity(Entity entity)
        {
            if (Database == null) throw new Runtime.Exception("eNotInDatabase");
            Database.Add(entity, this);
            Entities.Add(entity);
            return entity.ObjectId;
        }
        internal override void Forget(DBObject child) { Entities.Remove(child as Entity); }
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public LayerTableRecord() { }
        public Colors.Color Color { get; set; } = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, 7);
        public bool IsPlottable { get; set; } = true;
        /// <summary>
        /// Does nothing in this stub, whereas in ZWCAD it sets the record's properties from the
        /// database's defaults.
        /// </summary>
        public void SetDatabaseDefaults(Database db) { }
    }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        public TextStyleTableRecord() { }
        public string FileName { get; set; } = "";
        public double XScale { get; set; } = 1;
    }

    public class LinetypeTableRecord : SymbolTableRecord
    {
        internal double[] Dashes = new double[0];
        internal string[] Texts = new string[0];
        internal ObjectId[] ShapeStyles = new ObjectId[0];
        internal int[] ShapeNumbers = new int[0];
        internal Vector2d[] ShapeOffsets = new Vector2d[0];
        internal double[] ShapeScales = new double[0];
        internal double[] ShapeRotations = new double[0];
        internal bool[] ShapeUcsOriented = new bool[0];
        public LinetypeTableRecord() { }
        public string AsciiDescription { get; set; } = "";
        public double PatternLength { get; set; }
        public int NumDashes
        {
            get { return Dashes.Length; }
            set
            {
                Array.Resize(ref Dashes, value); Array.Resize(ref Texts, value); Array.Resize(ref ShapeStyles, value);
                Array.Resize(ref ShapeNumbers, value); Array.Resize(ref ShapeOffsets, value); Array.Resize(ref ShapeScales, value);
                Array.Resize(ref ShapeRotations, value); Array.Resize(ref ShapeUcsOriented, value);
            }
        }
        public void SetDashLengthAt(int index, double value) { Dashes[index] = value; }
        public void SetTextAt(int index, string text) { Texts[index] = text; }
        public void SetShapeStyleAt(int index, ObjectId id) { ShapeStyles[index] = id; }
        public void SetShapeNumberAt(int index, int number) { ShapeNumbers[index] = number; }
        public void SetShapeOffsetAt(int index, Vector2d offset) { ShapeOffsets[index] = offset; }
        public void SetShapeScaleAt(int index, double scale) { ShapeScales[index] = scale; }
        public void SetShapeRotationAt(int index, double rotation) { ShapeRotations[index] = rotation; }
        public void SetShapeIsUcsOrientedAt(int index, bool value) { ShapeUcsOriented[index] = value; }
    }

    /// <summary>
    /// Here it is a plain holder of three values with no database link, whereas in ZWCAD it is a
    /// symbol-table record.
    /// </summary>
    public class ViewTableRecord
    {
        public ViewTableRecord() { }
        public Point2d CenterPoint { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
    }

    /// <summary>A dictionary of named objects; the key "*" makes a new anonymous name (*A1, *A2, ...).</summary>
    public class DBDictionary : DBObject
    {
        internal readonly List<KeyValuePair<string, DBObject>> Entries = new List<KeyValuePair<string, DBObject>>();
        private int anonymous;
        public ObjectId SetAt(string searchKey, DBObject newValue)
        {
            string key = searchKey == "*" ? "*A" + (++anonymous) : searchKey;
            Entries.RemoveAll(e => string.Equals(e.Key, key, StringComparison.OrdinalIgnoreCase));
            if (newValue.Database == null) Database.Add(newValue, this);
            Entries.Add(new KeyValuePair<string, DBObject>(key, newValue));
            return newValue.ObjectId;
        }
        internal string NameOf(DBObject obj) { return Entries.FirstOrDefault(e => e.Value == obj).Key; }
        internal override void Forget(DBObject child) { Entries.RemoveAll(e => e.Value == child); }
    }

    public class Group : DBObject
    {
        internal readonly List<ObjectId> Members = new List<ObjectId>();
        public Group() { }
        public void Append(ObjectId id)
        {
            if (id.Object == null) throw new Runtime.Exception("eNullObjectId");
            Members.Add(id);
        }
        /// <summary>The members still in the drawing.</summary>
        public ObjectId[] GetAllEntityIds()
        {
            return Members.Where(m => m.Object.Database != null && !m.Object.IsErased).ToArray();
        }
    }

    /// <summary>
    /// Only adding, clearing and counting are offered here, whereas ZWCAD's collection also has an
    /// indexer, Remove and Contains.
    /// </summary>
    public class ObjectIdCollection
    {
        internal readonly List<ObjectId> Ids = new List<ObjectId>();
        public ObjectIdCollection() { }
        public int Add(ObjectId id) { Ids.Add(id); return Ids.Count - 1; }
        public void Clear() { Ids.Clear(); }
        public int Count { get { return Ids.Count; } }
    }

    /// <summary>
    /// Only enumeration is offered here, whereas ZWCAD's collection can also be filled through Add
    /// and has Count.
    /// </summary>
    public class DBObjectCollection : IEnumerable
    {
        internal readonly List<DBObject> Items = new List<DBObject>();
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public struct Extents3d
    {
        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }
        internal Extents3d(IEnumerable<Point3d> points)
        {
            var list = points.ToList();
            if (list.Count == 0) throw new Runtime.Exception("eInvalidExtents");
            MinPoint = new Point3d(list.Min(p => p.X), list.Min(p => p.Y), list.Min(p => p.Z));
            MaxPoint = new Point3d(list.Max(p => p.X), list.Max(p => p.Y), list.Max(p => p.Z));
        }
        /// <summary>Becomes the box around the eight transformed corners.</summary>
        public void TransformBy(Matrix3d mat)
        {
            Point3d a = MinPoint, b = MaxPoint;
            var corners = new List<Point3d>();
            foreach (double x in new[] { a.X, b.X })
                foreach (double y in new[] { a.Y, b.Y })
                    foreach (double z in new[] { a.Z, b.Z })
                        corners.Add(new Point3d(x, y, z).TransformBy(mat));
            this = new Extents3d(corners);
        }
    }
}
