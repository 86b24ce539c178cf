using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace KS.Common
{
    /// <summary>Spaltentypen des SQLBuilder; die übrigen Namen sind Synonyme der ersten fünf.</summary>
    public enum SQLBuilderTypes
    {
        Text, Memo, Integer, Bool, DateTime,
        Char = Text, StringType = Text, OleDbVarChar = Text, sqlText = Text, sbString = Text,
        MemoType = Memo,
        IntegerType = Integer, Number = Integer, Numeric = Integer,
        BooleanType = Bool, sqlBoolean = Bool,
        Date = DateTime, DateTimeType = DateTime, OleDbDateTimeType = DateTime, sqlTimeStamp = DateTime, sbDate = DateTime
    }

    /// <summary>
    /// Baut INSERT-, UPDATE- und DELETE-Befehle für eine Tabelle; die Werte gehen als Parameter mit.
    /// Neue Spalten sind aktiv; nur aktive Spalten werden geschrieben.
    /// </summary>
    public class SQLBuilder : IDisposable
    {
        private class Column
        {
            public string Name;
            public SQLBuilderTypes Type;
            public bool Nullable;
            public int Size;
            public object Default;
            public bool Active = true;
            public object Value;
        }

        private string table;
        private readonly OleDbConnection connection;
        /// <summary>Transaktion der Befehle; der Besitzer setzt sie neu, wenn seine Datenbank eine begonnen hat.</summary>
        public OleDbTransaction Transaction { get; set; }
        private readonly List<Column> columns = new List<Column>();

        public SQLBuilder(string Tablename, OleDbConnection Connection, OleDbTransaction Transaction = null)
        {
            table = Tablename;
            connection = Connection;
            this.Transaction = Transaction;
        }

        /// <param name="Size">Höchstlänge eines Textes (0 = unbegrenzt), längerer Text wird gekürzt</param>
        /// <param name="DefaultValue">Wert für einen leeren Wert (null, DBNull, "")</param>
        public void AddColumn(string Name, SQLBuilderTypes Type = SQLBuilderTypes.Text, bool Nullable = true, int Size = 0, object DefaultValue = null)
        {
            columns.Add(new Column { Name = Name, Type = Type, Nullable = Nullable, Size = Size, Default = DefaultValue });
        }

        public void AddValue(string Name, object Value) => Find(Name).Value = Value;

        public void SetColumnActive(string Name, bool Active) => Find(Name).Active = Active;

        public int GetActiveCount() => columns.FindAll(c => c.Active).Count;

        public void ResetData() => columns.ForEach(c => c.Value = null);

        /// <summary>Entfernt alle Spalten und wechselt zur Tabelle Tablename.</summary>
        public void ResetColumns(string Tablename)
        {
            table = Tablename;
            columns.Clear();
        }

        /// <summary>Eine nicht aktive Pflichtspalte mit Vorgabe bekommt die Vorgabe.</summary>
        /// <param name="AllColumns">true: auch die nicht aktiven Spalten mit ihrem Wert schreiben</param>
        public OleDbCommand OLEDBInsertCommandObject(bool AllColumns = false)
        {
            List<Column> use = columns.FindAll(c => AllColumns || c.Active || (!c.Nullable && c.Default != null));
            return Command("INSERT INTO [" + table + "] (" + string.Join(", ", use.ConvertAll(c => "[" + c.Name + "]")) + ") VALUES ("
                + string.Join(", ", use.ConvertAll(c => "?")) + ")", use, AllColumns);
        }

        public OleDbCommand OLEDBUpdateCommandObject(string Where)
        {
            List<Column> use = columns.FindAll(c => c.Active);
            return Command("UPDATE [" + table + "] SET " + string.Join(", ", use.ConvertAll(c => "[" + c.Name + "]=?")) + WhereClause(Where), use, false);
        }

        /// <param name="AllowNoWhere">false: ohne Bedingung wird nichts gelöscht, sondern eine ArgumentException geworfen</param>
        public OleDbCommand OLEDBDeleteCommandObject(string Where, bool AllowNoWhere)
        {
            if (!AllowNoWhere && string.IsNullOrWhiteSpace(Where)) throw new ArgumentException("DELETE without WHERE", nameof(Where));
            return Command("DELETE FROM [" + table + "]" + WhereClause(Where), new List<Column>(), false);
        }

        public void Dispose() => columns.Clear();

        private static string WhereClause(string Where) => string.IsNullOrWhiteSpace(Where) ? "" : " WHERE " + Where;

        private Column Find(string Name)
        {
            return columns.Find(c => string.Equals(c.Name, Name, StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException("Unknown column " + Name, nameof(Name));
        }

        private OleDbCommand Command(string sql, List<Column> use, bool allColumns)
        {
            var cmd = new OleDbCommand(sql, connection) { Transaction = this.Transaction };
            foreach (Column c in use) cmd.Parameters.AddWithValue("@" + c.Name, c.Active || allColumns ? ParameterValue(c) : c.Default);
            return cmd;
        }

        /// <summary>Leer wird zur Vorgabe, sonst zu NULL (Text in einer Pflichtspalte zu ""); Text wird auf Size gekürzt.</summary>
        private static object ParameterValue(Column c)
        {
            object v = c.Value;
            if (v == null || v is DBNull || v as string == "")
                return c.Default ?? (c.Nullable || c.Type > SQLBuilderTypes.Memo ? (object)DBNull.Value : "");
            switch (c.Type)
            {
                case SQLBuilderTypes.Integer: return Convert.ToInt32(v);
                case SQLBuilderTypes.Bool: return Convert.ToBoolean(v);
                case SQLBuilderTypes.DateTime: return Convert.ToDateTime(v);
            }
            string s = Convert.ToString(v);
            return c.Type == SQLBuilderTypes.Text && c.Size > 0 && s.Length > c.Size ? s.Substring(0, c.Size) : s;
        }
    }
}
