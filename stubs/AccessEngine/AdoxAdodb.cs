// Stand-in for the ADOX (Microsoft ADO Ext. for DDL) and ADODB (Microsoft ActiveX Data Objects)
// COM classes, which do not exist here: the classes the program creates, joined to the interfaces
// and enums in BulkMailer/src/ADOX and ADODB. Every schema change is written to the file at
// once, since a managed catalog is never released through Marshal.ReleaseComObject.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Mono.Data.Sqlite;

namespace ADOX
{
    public interface _Collection { }

    public enum DataTypeEnum
    {
        adInteger = 3,
        adSingle = 4,
        adDate = 7,
        adBoolean = 11,
        adWChar = 130,
        adVarWChar = 202,
        adLongVarWChar = 203
    }

    public class Catalog
    {
        internal string File;

        public Catalog() { Tables = new Tables(this); }

        public Tables Tables { get; }

        public void Create(string ConnectString)
        {
            File = AccessSql.FileOf(ConnectString);
            AccessSql.OpenFile(File, true, 30).Dispose();
        }

        internal void Ddl(Action<SqliteConnection> action)
        {
            using (var c = AccessSql.OpenFile(File, false, 30)) action(c);
        }
    }

    public class Tables
    {
        private readonly Catalog catalog;
        internal readonly List<Table> List = new List<Table>();

        internal Tables(Catalog catalog) { this.catalog = catalog; }

        /// <summary>
        /// Only a name finds a table here, and an ordinal matches nothing and throws; ADOX also
        /// accepts an ordinal.
        /// </summary>
        public Table this[object Item] => List.Find(t => string.Equals(t.Name, Item as string, StringComparison.OrdinalIgnoreCase))
            ?? throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal.");

        public void Append(object Item)
        {
            var t = (Table)Item;
            t.ParentCatalog = catalog;
            catalog.Ddl(c => AccessSql.Exec(c, "CREATE TABLE [" + t.Name + "] (" + string.Join(", ", t.Columns.List.Select(x => x.Definition)) + ")"));
            List.Add(t);
        }
    }

    public class Table
    {
        public Table()
        {
            Columns = new Columns(this);
            Indexes = new TableIndexes(this);
            Keys = new TableKeys(this);
        }

        public string Name { get; set; }
        public Catalog ParentCatalog { get; set; }
        public Columns Columns { get; }
        public Indexes Indexes { get; }
        public Keys Keys { get; }
        internal bool Created => ParentCatalog != null && ParentCatalog.Tables.List.Contains(this);

        internal void Ddl(Action<SqliteConnection> action) => ParentCatalog.Ddl(action);
    }

    public class Column
    {
        internal string Name;
        internal DataTypeEnum Type;
        internal int DefinedSize;
        private readonly Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public Column() { Properties = new ColumnProperties(props); }

        public ColumnAttributesEnum Attributes { get; set; }
        public Properties Properties { get; }
        public string RelatedColumn { get; set; }

        internal bool AutoIncrement => props.TryGetValue("AutoIncrement", out object v) && Convert.ToBoolean(v);

        /// <summary>Access types in SQLite: Yes/No is never NULL and defaults to No; text compares without case.</summary>
        internal string Definition
        {
            get
            {
                string d = "[" + Name + "] ";
                if (AutoIncrement) return d + "INTEGER PRIMARY KEY AUTOINCREMENT";
                switch (Type)
                {
                    case DataTypeEnum.adBoolean: return d + "BIT NOT NULL DEFAULT 0";
                    case DataTypeEnum.adInteger: d += "INTEGER"; break;
                    case DataTypeEnum.adSingle: d += "REAL"; break;
                    case DataTypeEnum.adDate: d += "DATETIME"; break;
                    case DataTypeEnum.adLongVarWChar: d += "TEXT COLLATE NOCASE"; break;
                    default: d += "VARCHAR(" + (DefinedSize > 0 ? DefinedSize : 255) + ") COLLATE NOCASE"; break;
                }
                return (Attributes & ColumnAttributesEnum.adColNullable) != 0 ? d : d + " NOT NULL";
            }
        }
    }

    public class Columns
    {
        private readonly Table owner;
        internal readonly List<Column> List = new List<Column>();

        internal Columns(Table owner) { this.owner = owner; }

        public Column this[object Item] => List.Find(c => string.Equals(c.Name, Item as string, StringComparison.OrdinalIgnoreCase))
            ?? throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal.");

        public void Append(object Item, DataTypeEnum Type = DataTypeEnum.adVarWChar, int DefinedSize = 0)
        {
            var col = new Column { Name = (string)Item, Type = Type, DefinedSize = DefinedSize };
            List.Add(col);
            // Eine Spalte einer schon angelegten Tabelle: SQLite nimmt NOT NULL ohne Vorgabe nur beim Neuaufbau.
            if (owner != null && owner.Created)
                owner.Ddl(c => AccessSql.Rebuild(c, owner.Name, items =>
                {
                    int i = items.FindIndex(x => x.StartsWith("CONSTRAINT ", StringComparison.OrdinalIgnoreCase));
                    items.Insert(i < 0 ? items.Count : i, col.Definition);
                }));
        }
    }

    public class Index
    {
        public string Name { get; set; }
        public Columns Columns { get; } = new Columns(null);
        public bool PrimaryKey { get; set; }
        public bool Unique { get; set; }
        public AllowNullsEnum IndexNulls { get; set; } = AllowNullsEnum.adIndexNullsDisallow;
    }

    public class Key
    {
        public string Name { get; set; }
        public KeyTypeEnum Type { get; set; } = KeyTypeEnum.adKeyPrimary;
        public string RelatedTable { get; set; }
        public Columns Columns { get; } = new Columns(null);
        public RuleEnum DeleteRule { get; set; }
        public RuleEnum UpdateRule { get; set; }
    }

    internal class TableIndexes : Indexes
    {
        private readonly Table table;

        internal TableIndexes(Table table) { this.table = table; }

        public void Append(object Item, object Columns)
        {
            var ix = (Index)Item;
            List<Column> cols = ix.Columns.List;
            // Der Primärschlüssel auf dem AutoWert ist in SQLite schon der Schlüssel der Tabelle.
            if (ix.PrimaryKey && cols.Count == 1 && table.Columns[cols[0].Name].AutoIncrement) return;
            table.Ddl(c => AccessSql.Exec(c, "CREATE " + (ix.Unique || ix.PrimaryKey ? "UNIQUE " : "") + "INDEX [" + table.Name + "_" + ix.Name
                + "] ON [" + table.Name + "] (" + string.Join(", ", cols.Select(x => "[" + x.Name + "]")) + ")"));
        }
    }

    internal class TableKeys : Keys
    {
        private static readonly string[] Rules = { "NO ACTION", "CASCADE", "SET NULL", "SET DEFAULT" };
        private readonly Table table;

        internal TableKeys(Table table) { this.table = table; }

        public void Append(object Item, KeyTypeEnum Type, object Column, string RelatedTable, string RelatedColumn)
        {
            var k = (Key)Item;
            // ADOX also appends primary and unique keys, but this stub takes only foreign keys.
            if (k.Type != KeyTypeEnum.adKeyForeign) throw new NotSupportedException("Only foreign keys can be appended.");
            List<Column> cols = k.Columns.List;
            string def = "CONSTRAINT [" + k.Name + "] FOREIGN KEY (" + string.Join(", ", cols.Select(x => "[" + x.Name + "]"))
                + ") REFERENCES [" + k.RelatedTable + "] (" + string.Join(", ", cols.Select(x => "[" + x.RelatedColumn + "]"))
                + ") ON DELETE " + Rules[(int)k.DeleteRule] + " ON UPDATE " + Rules[(int)k.UpdateRule];
            table.Ddl(c => AccessSql.Rebuild(c, table.Name, items => items.Add(def)));
        }
    }

    internal class ColumnProperties : Properties
    {
        private readonly Dictionary<string, object> values;

        internal ColumnProperties(Dictionary<string, object> values) { this.values = values; }

        public Property this[object Item] => new ColumnProperty(values, Item.ToString());
    }

    internal class ColumnProperty : Property
    {
        private readonly Dictionary<string, object> values;
        private readonly string name;

        internal ColumnProperty(Dictionary<string, object> values, string name)
        {
            this.values = values;
            this.name = name;
        }

        public object Value
        {
            get => values.TryGetValue(name, out object v) ? v : null;
            set => values[name] = value;
        }
    }
}

namespace ADODB
{
    public interface _ADO { }
    public interface Parameters { }
    public interface Recordset { }

    public class Connection : _Connection
    {
        internal OleDbConnection Db;

        public string ConnectionString { get; set; } = "";

        /// <summary>
        /// UserID, Password and Options are ignored here, whereas ADO passes them on to the
        /// provider.
        /// </summary>
        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            Db = new OleDbConnection(ConnectionString != "" ? ConnectionString : this.ConnectionString);
            Db.Open();
        }

        public void Close()
        {
            Db?.Close();
            Db = null;
        }
    }

    public class Command : _Command
    {
        public Connection ActiveConnection { get; set; }
        public string CommandText { get; set; } = "";
        public CommandTypeEnum CommandType { get; set; } = CommandTypeEnum.adCmdUnknown;
        /// <summary>
        /// Always null here, where ADO gives a Parameters collection.
        /// </summary>
        public Parameters Parameters => null;

        /// <summary>
        /// The Parameters argument, CommandType and Options are ignored and null is returned; ADO
        /// binds the passed values and returns a Recordset.
        /// </summary>
        public Recordset Execute(out object RecordsAffected, ref object Parameters, int Options = -1)
        {
            using (var cmd = new OleDbCommand(CommandText, ActiveConnection.Db)) RecordsAffected = cmd.ExecuteNonQuery();
            return null;
        }
    }
}
