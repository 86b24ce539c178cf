// Stand-in for the Access database engine (ACE/Jet): opens the database files (SQLite here) and
// translates the Access SQL that the program sends into SQLite SQL.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class AccessSql
    {
        private const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        internal static string FileOf(string connectionString)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string f = b.TryGetValue("Data Source", out object v) ? v.ToString() : "";
            return Path.DirectorySeparatorChar == '/' ? f.Replace('\\', '/') : f;
        }

        /// <summary>Opens an existing file, or with create a new one; refuses Jet/ACE files, which SQLite cannot read.</summary>
        internal static SqliteConnection OpenFile(string file, bool create, int timeout)
        {
            if (create == File.Exists(file))
                throw new OleDbException(create ? "Database '" + file + "' already exists." : "Could not find file '" + file + "'.");
            if (!create)
            {
                var head = new byte[19];
                using (var fs = File.OpenRead(file)) fs.Read(head, 0, head.Length);
                string sig = Encoding.ASCII.GetString(head, 4, 15);
                // This stub refuses Jet/ACE files, unlike the Access database engine, which opens
                // exactly these files; here only SQLite files can be read.
                if (sig == "Standard Jet DB" || sig == "Standard ACE DB")
                    throw new OleDbException("Unrecognized database format '" + file + "' (a Jet/ACE file; this engine reads SQLite files).");
            }
            AccessText.Register();
            var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, DefaultTimeout = timeout, FailIfMissing = !create }.ToString());
            c.Open();
            Exec(c, "PRAGMA foreign_keys=ON");
            return c;
        }

        internal static void Exec(SqliteConnection c, string sql)
        {
            using (var k = new SqliteCommand(sql, c)) k.ExecuteNonQuery();
        }

        /// <summary>Access SQL to SQLite; string literals are left as they are.</summary>
        internal static string Translate(string sql)
        {
            var lits = new List<string>();
            string s = Regex.Replace(sql ?? "", "'(?:[^']|'')*'", m => { lits.Add(m.Value); return "\u0001" + (lits.Count - 1) + "\u0002"; });
            s = s.Trim().TrimEnd(';').TrimEnd();
            // @@IDENTITY gilt je Verbindung; "from Tabelle" würde eine Zeile je Datensatz liefern.
            s = Regex.Replace(s, @"^select\s+@@identity\b.*", "SELECT last_insert_rowid()", I);
            s = Regex.Replace(s, @"(?<![@\w])@\w+", "?");
            s = Regex.Replace(s, @"^(select\s+(?:distinct\s+)?)top\s+(\d+)\s+(.*)$", "$1$3 LIMIT $2", I);
            s = Regex.Replace(s, @"\bnow\b(\s*\(\s*\))?", "datetime('now','localtime')", I);
            s = Regex.Replace(s, @"^delete\s+\*\s+from\b", "DELETE FROM", I);
            Match u = Regex.Match(s, @"^update\s+(\w+)\s+set\b(.*?)(\bwhere\b.*)?$", I);
            if (u.Success)
                s = s.Substring(0, u.Groups[2].Index) + Regex.Replace(u.Groups[2].Value, @"\b" + u.Groups[1].Value + @"\.", "", I) + u.Groups[3].Value;
            if (Regex.IsMatch(s, @"^(create|alter)\s+table\b", I))
            {
                s = Regex.Replace(s, @"\s+with\s+compression\b", "", I);
                s = Regex.Replace(s, @"\bcounter(\s+constraint\s+\w+)?(\s+primary\s+key)?", "INTEGER$1 PRIMARY KEY AUTOINCREMENT", I);
                // Text columns compare without case, as in Access. NOCASE folds only ASCII
                // letters, unlike Access, which also ignores case in accented letters.
                s = Regex.Replace(s, @"\b(varchar|char|text)\b(\s*\(\s*\d+\s*\))?", "$0 COLLATE NOCASE", I);
                // Ja/Nein ist in Access nie NULL und ohne Vorgabe Nein.
                s = Regex.Replace(s, @"\bbit\b(\s+not\s+null)?(\s+default\s+\w+)?", m => "BIT NOT NULL" + (m.Groups[2].Success ? m.Groups[2].Value : " DEFAULT 0"), I);
                s = Regex.Replace(s, @"^alter\s+table\s+(\w+)\s+add\s+constraint\s+(\w+)\s+primary\s+key\s*(\(.*\))$", "CREATE UNIQUE INDEX [$1_$2] ON [$1] $3", I);
            }
            // Access benennt Indizes je Tabelle, SQLite je Datei.
            s = Regex.Replace(s, @"^create\s+(unique\s+)?index\s+(\w+)\s+on\s+(\w+)(.*?)(\s+with\s+[\w\s]+)?$", "CREATE $1INDEX [$3_$2] ON [$3]$4", I);
            return Regex.Replace(s, "\u0001(\\d+)\u0002", m => lits[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>ALTER TABLE forms that SQLite lacks (adding a foreign key, SET DEFAULT): null for other SQL.</summary>
        internal static int? RunDdl(SqliteConnection c, string sql)
        {
            Match m = Regex.Match(sql.Trim().TrimEnd(';'), @"^alter\s+table\s+(\w+)\s+(?:add\s+(constraint\s+\w+\s+foreign\s+key.*)|alter\s+column\s+(\w+)\s+set\s+default\s+(.+))$", I);
            if (!m.Success) return null;
            Rebuild(c, m.Groups[1].Value, items =>
            {
                if (m.Groups[2].Success)
                {
                    items.Add(m.Groups[2].Value);
                    return;
                }
                int i = items.FindIndex(x => Regex.IsMatch(x, @"^[\[""]?" + m.Groups[3].Value + @"\b", I));
                if (i < 0) throw new OleDbException("Field '" + m.Groups[3].Value + "' not found.");
                items[i] = Regex.Replace(items[i], @"\s+default\s+('(?:[^']|'')*'|\S+)", "", I) + " DEFAULT " + m.Groups[4].Value;
            });
            return 0;
        }

        /// <summary>Rebuilds a table from its edited definition (SQLite cannot alter constraints), keeping rows and indexes.</summary>
        internal static void Rebuild(SqliteConnection c, string table, Action<List<string>> edit)
        {
            string create = null;
            var cols = new List<string>();
            var indexes = new List<string>();
            using (var k = new SqliteCommand("SELECT type, sql FROM sqlite_master WHERE tbl_name=? COLLATE NOCASE AND sql IS NOT NULL", c))
            {
                k.Parameters.Add(new SqliteParameter { Value = table });
                using (var r = k.ExecuteReader())
                    while (r.Read())
                        if (r.GetString(0) == "table") create = r.GetString(1); else indexes.Add(r.GetString(1));
            }
            if (create == null) throw new OleDbException("The Microsoft Access database engine cannot find the table '" + table + "'.");
            using (var k = new SqliteCommand("PRAGMA table_info([" + table + "])", c))
            using (var r = k.ExecuteReader())
                while (r.Read()) cols.Add("[" + r.GetString(1) + "]");

            var items = new List<string>();
            int a = create.IndexOf('('), b = create.LastIndexOf(')'), depth = 0, start = a + 1;
            for (int i = start; i <= b; i++)
            {
                if (create[i] == '(') depth++;
                else if (create[i] == ')' && depth-- > 0) continue;
                if ((create[i] == ',' && depth == 0) || i == b)
                {
                    items.Add(create.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            edit(items);

            string tmp = "[" + table + "_rebuild]", list = string.Join(", ", cols);
            Exec(c, "PRAGMA foreign_keys=OFF");
            try
            {
                using (var t = c.BeginTransaction())
                {
                    Exec(c, "CREATE TABLE " + tmp + " (" + string.Join(", ", items) + ")");
                    Exec(c, "INSERT INTO " + tmp + " (" + list + ") SELECT " + list + " FROM [" + table + "]");
                    Exec(c, "DROP TABLE [" + table + "]");
                    Exec(c, "ALTER TABLE " + tmp + " RENAME TO [" + table + "]");
                    foreach (string ix in indexes) Exec(c, ix);
                    t.Commit();
                }
            }
            finally
            {
                Exec(c, "PRAGMA foreign_keys=ON");
            }
        }
    }
}
