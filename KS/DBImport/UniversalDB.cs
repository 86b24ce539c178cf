using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BulkMailer;
using KS.Common;

namespace KS.DBImport
{
    /// <summary>
    /// Externe Adressquelle: öffnet Access, Excel, CSV, SQL Server, Datenlink, Outlook, SharePoint,
    /// Windows-Kontakte, Adressbuch (WAB) oder eine andere BulkMailer-Datenbank und liest die
    /// Datensätze in DS (eine Tabelle). Ohne Parameter fragt jede Open-Methode den Anwender; mit
    /// ConnectionParams (z. B. aus einer .bmx-Datei) öffnet sie ohne Rückfrage.
    /// </summary>
    public class UniversalDB
    {
        /// <summary>Die Namen stehen als Text in .bmx- und .imp-Dateien: nicht umbenennen.</summary>
        public enum DBFTypes
        {
            DBFTypeUnknown,
            DBFTypeAccess,
            DBFTypeExcel,
            DBFTypeMSSqlServer,
            DBFTypeText,
            DBFTypeWAB,
            DBFTypeOutlook,
            DBFTypeDatalink,
            DBFBulkMailer3,
            DBFSharePoint,
            DBFWindowsContacts,
            // Quellen älterer Versionen, die hier nicht mehr geöffnet werden
            ADCS,
            DBase,
            MySql,
            ODBC
        }

        public delegate void ProgressChangeEventHandler(int PercentDone);
        public delegate void ShowStatusEventHandler(string Status, bool bWaitCursor);
        public event ProgressChangeEventHandler ProgressChange;
        public event ShowStatusEventHandler ShowStatus;

        private readonly Form pOwner;
        private bool bCancel;

        public UniversalDB(Form Owner)
        {
            pOwner = Owner;
        }

        public DataSet DS { get; set; }
        public DBFTypes dbType { get; private set; }
        public string dbName { get; private set; } = "";
        public string Tablename { get; private set; } = "";
        public Hashtable ConnectionParams { get; private set; } = new Hashtable();
        /// <summary>Datei, aus der die Quelle geladen oder in die sie gespeichert wurde (.bmx).</summary>
        public string UDBFileName { get; set; } = "";

        public string DBFTypeString
        {
            get
            {
                switch (dbType)
                {
                    case DBFTypes.DBFTypeAccess: return Res("ImportSource_Access");
                    case DBFTypes.DBFTypeExcel: return Res("ImportSource_Excel");
                    case DBFTypes.DBFTypeMSSqlServer: return Res("ImportSource_SQL-Server");
                    case DBFTypes.DBFTypeText: return Res("ImportSource_CSV");
                    case DBFTypes.DBFTypeWAB: return Res("ImportSource_WAB");
                    case DBFTypes.DBFTypeOutlook: return Res("ImportSource_Outlook");
                    case DBFTypes.DBFBulkMailer3: return Res("ImportSource_BulkMailer");
                    case DBFTypes.DBFSharePoint: return Res("ImportSource_SharePoint");
                    case DBFTypes.DBFWindowsContacts: return "Windows Contacts";
                    case DBFTypes.DBFTypeDatalink: return Res("ImportSource_Other");
                    // Also "" for DBFTypeUnknown and the older source types.
                    default: return "";
                }
            }
        }

        /// <summary>
        /// A missing resource shows its key instead of null.
        /// </summary>
        private static string Res(string Name) => BulkMailer.Properties.Resources.ResourceManager.GetString(Name) ?? Name;

        /// <summary>Bricht das Einlesen ab (Esc im Hauptfenster); die bis dahin gelesenen Sätze bleiben.</summary>
        public void Cancel()
        {
            // Read only by Progress and the WAB loop. Status resets it, so a cancel applies only
            // to the read running at that moment.
            bCancel = true;
        }

        #region Öffnen (Überladungen der Aufrufer)

        /// <summary>
        /// Params is replaced by the stored parameters only on success; on failure the caller's
        /// table is left as it was.
        /// </summary>
        public bool OpenAccess(string Filename, ref Hashtable Params) => Opened(OpenAccess(Filename, Params), ref Params);
        public bool OpenExcel(string Filename, ref Hashtable Params) => Opened(OpenExcel(Filename, Params), ref Params);
        public bool OpenSQLServer(ref Hashtable Params) => Opened(OpenSQLServer(Params), ref Params);
        public bool OpenCSV(string Filename, bool Silent, ref Hashtable Params) => Opened(OpenCSV(Filename, Silent, Params, true), ref Params);
        public bool OpenOutlook(ref Hashtable Params) => Opened(OpenOutlook(Params), ref Params);
        public bool OpenSharePoint(ref Hashtable Params) => Opened(OpenSharePoint(Params), ref Params);
        public bool OpenDatalink(ref Hashtable Params) => Opened(OpenDotNetDatalink(Params), ref Params);

        /// <summary>Gibt die Parameter der geöffneten Quelle an den Aufrufer zurück.</summary>
        private bool Opened(bool ok, ref Hashtable Params)
        {
            if (ok)
                Params = ConnectionParams;
            return ok;
        }

        /// <summary>Öffnet die zuletzt geöffnete Quelle erneut mit ihren Parametern (Aktualisieren der Liste).</summary>
        public bool ReopenDatabase(DBFTypes Type, Hashtable Params, int MaxRecords)
        {
            // Works on a copy, so the open methods never change or replace the caller's table.
            Params = (Hashtable)Params.Clone();
            bool ok;
            switch (Type)
            {
                // An empty filename makes the method take it from Params["Filename"].
                case DBFTypes.DBFTypeAccess: ok = OpenAccess("", Params); break;
                case DBFTypes.DBFTypeExcel: ok = OpenExcel("", Params); break;
                case DBFTypes.DBFTypeMSSqlServer: ok = OpenSQLServer(Params); break;
                // Silent and without the options dialog. A failed read returns false without a
                // message box.
                case DBFTypes.DBFTypeText: ok = OpenCSV("", true, Params, false); break;
                case DBFTypes.DBFTypeWAB: ok = OpenWAB(ref Params); break;
                case DBFTypes.DBFTypeOutlook: ok = OpenOutlook(Params); break;
                case DBFTypes.DBFTypeDatalink: ok = OpenDotNetDatalink(Params); break;
                case DBFTypes.DBFBulkMailer3: ok = OpenBulkMailer3("", ref Params); break;
                case DBFTypes.DBFSharePoint: ok = OpenSharePoint(Params); break;
                case DBFTypes.DBFWindowsContacts: ok = OpenWindowsContacts(Params); break;
                default: return false;
            }
            // MaxRecords of 0 or less means no limit. Rows are cut from the end: 1200 rows with
            // MaxRecords 1000 drop the last 200.
            if (ok && MaxRecords > 0)
            {
                DataTable t = DS.Tables[0];
                while (t.Rows.Count > MaxRecords)
                    t.Rows.RemoveAt(t.Rows.Count - 1);
                // Leaves every remaining row Unchanged, including sources whose rows were added as
                // new.
                t.AcceptChanges();
            }
            return ok;
        }

        #endregion

        #region Dateien und Datenbanken

        public bool OpenAccess(string Filename = "", Hashtable Params = null)
        {
            // A filename stored in Params takes precedence over the argument.
            Filename = Param(Params, "Filename", Filename);
            if (Filename == "")
                Filename = AskFile("Microsoft Access (*.mdb;*.accdb)|*.mdb;*.accdb|All files (*.*)|*.*");
            if (Filename == "")
                return false;
            string cs = DatabaseHelpers.GetAccessConnectionString(Filename, 20L);
            // Only Filename is passed on; OpenOleDb adds Tablename.
            return OpenOleDb(DBFTypes.DBFTypeAccess, cs, Param(Params, "Tablename", ""), Filename,
                new Hashtable { ["Filename"] = Filename });
        }

        /// <summary>Eine andere BulkMailer-Adressdatenbank; Gruppe, Verteiler und Interessen als Namen.</summary>
        public bool OpenBulkMailer3(string Filename, ref Hashtable Params)
        {
            Filename = Param(Params, "Filename", Filename);
            if (Filename == "")
                Filename = AskFile("BulkMailer (*.bm3)|*.bm3|All files (*.*)|*.*");
            if (Filename == "")
                return false;
            var Tbl = new DataTable("Adressen");
            Status(Res("ImportSource_BulkMailer"));
            try
            {
                using (var Conn = new OleDbConnection(DatabaseHelpers.GetAccessConnectionString(Filename, 20L)))
                {
                    Conn.Open();
                    // The LEFT JOIN keeps addresses without a group; GroupStr is then DBNull.
                    new OleDbDataAdapter(new OleDbCommand("SELECT Adressen.*, Gruppen.Gruppe AS GroupStr FROM Adressen LEFT JOIN Gruppen ON Adressen.Gruppe = Gruppen.ID", Conn)).Fill(Tbl);
                    Tbl.Columns.Add("Distributions");
                    Tbl.Columns.Add("Interests");
                    int n = 0;
                    foreach (DataRow r in Tbl.Rows)
                    {
                        // Two queries per address. The names are joined with ";", for example
                        // "News;Events".
                        r["Distributions"] = Names(Conn, "SELECT Verteiler.Verteiler FROM Verteiler INNER JOIN Adressen2Verteiler ON Verteiler.ID = Adressen2Verteiler.VerteilerID WHERE Adressen2Verteiler.AdresseID = ?", r["ID"]);
                        r["Interests"] = Names(Conn, "SELECT Interessen.Interesse FROM Interessen INNER JOIN Adressen2Interessen ON Interessen.ID = Adressen2Interessen.InteresseID WHERE Adressen2Interessen.AdresseID = ?", r["ID"]);
                        // On cancel, the loop stops but the read still counts as success. Later
                        // rows keep DBNull in both added columns.
                        if (!Progress(++n, Tbl.Rows.Count))
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                return Failed(ex);
            }
            // Setting the two columns marked the rows Modified; this resets them to Unchanged.
            Tbl.AcceptChanges();
            Params = new Hashtable { ["Filename"] = Filename };
            return Done(DBFTypes.DBFBulkMailer3, Tbl, Filename, "Adressen", Params);
        }

        private static string Names(OleDbConnection Conn, string SQL, object ID)
        {
            var L = new System.Collections.Generic.List<string>();
            using (var cmd = new OleDbCommand(SQL, Conn))
            {
                // OleDb parameters are positional, so the name is ignored and the value binds to
                // the single "?".
                cmd.Parameters.AddWithValue("@ID", ID);
                using (OleDbDataReader dr = cmd.ExecuteReader())
                    while (dr.Read())
                        L.Add(dr[0].SafeString());
            }
            return string.Join(";", L);
        }

        /// <summary>Excel-Mappe (.xlsx/.xls), gelesen mit ExcelDataReader; jedes Blatt ist eine Tabelle, die erste Zeile enthält die Spaltennamen.</summary>
        public bool OpenExcel(string Filename = "", Hashtable Params = null)
        {
            Filename = Param(Params, "Filename", Filename);
            if (Filename == "")
                Filename = AskFile("Microsoft Excel (*.xlsx;*.xls)|*.xlsx;*.xls|All files (*.*)|*.*");
            if (Filename == "")
                return false;
            var Sheets = new DataSet();
            Status(Res("ImportSource_Excel"));
            try
            {
                // FileShare.ReadWrite lets a workbook be read while another process has it open
                // for writing.
                using (FileStream fs = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (ExcelDataReader.IExcelDataReader rd = ExcelDataReader.ExcelReaderFactory.CreateReader(fs))
                {
                    do
                    {
                        var t = new DataTable(rd.Name);
                        // The first row of every sheet holds the column names.
                        bool header = true;
                        while (rd.Read())
                        {
                            if (header)
                            {
                                for (int i = 0; i < rd.FieldCount; i++)
                                {
                                    string c = rd.GetValue(i).SafeString().Trim();
                                    // Empty or repeated headers get "Column" plus the 1-based
                                    // position. Example: a second "Name" in the third column
                                    // becomes "Column3".
                                    t.Columns.Add(c == "" || t.Columns.Contains(c) ? "Column" + (i + 1) : c, typeof(object));
                                }
                                header = false;
                                continue;
                            }
                            var v = new object[t.Columns.Count];
                            // Cells beyond the header width are dropped. Missing cells stay null,
                            // which the DataTable stores as DBNull.
                            for (int i = 0; i < v.Length && i < rd.FieldCount; i++)
                                v[i] = rd.GetValue(i) ?? DBNull.Value;
                            t.Rows.Add(v);
                        }
                        // An empty sheet still adds a table, with no columns.
                        Sheets.Tables.Add(t);
                    } while (rd.NextResult());
                }
            }
            catch (Exception ex)
            {
                return Failed(ex);
            }
            // This call sits outside the try block, so a stored sheet name that no longer exists
            // throws DataException to the caller.
            string Sheet = ChooseTable(Param(Params, "Tablename", ""), Sheets.Tables.Cast<DataTable>().Select(t => t.TableName));
            if (Sheet == "")
                return false;
            DataTable Tbl = Sheets.Tables[Sheet];
            // A DataTable can belong to only one DataSet, and Done adds it to a new one.
            Sheets.Tables.Remove(Tbl);
            return Done(DBFTypes.DBFTypeExcel, Tbl, Filename, Sheet, new Hashtable { ["Filename"] = Filename, ["Tablename"] = Sheet });
        }

        /// <summary>SQL Server über System.Data.SqlClient (Server, Katalog, Windows-Anmeldung oder Benutzer/Kennwort).</summary>
        public bool OpenSQLServer(Hashtable Params = null)
        {
            // A copy, because the dialog and the Tablename entry write into it.
            Params = Params == null ? new Hashtable() : (Hashtable)Params.Clone();
            // Asks when no server is stored, or when SQL login is used and no password is stored.
            // The password box always starts empty.
            if (Param(Params, "Server", "") == "" || (!Flag(Params, "Trusted") && !Params.ContainsKey("Password")))
            {
                var Dlg = new ParamDialog("SQL Server");
                Dlg.AddText("Server", "Server:", Param(Params, "Server", ""));
                Dlg.AddText("Catalog", "Database:", Param(Params, "Catalog", ""));
                Dlg.AddCheck("Trusted", "Windows authentication", Flag(Params, "Trusted"));
                Dlg.AddText("UserID", "User:", Param(Params, "UserID", ""));
                Dlg.AddText("Password", "Password:", "", true);
                if (!Dlg.Ask(pOwner, Params))
                    return false;
            }
            var b = new SqlConnectionStringBuilder
            {
                DataSource = Param(Params, "Server", ""),
                InitialCatalog = Param(Params, "Catalog", ""),
                IntegratedSecurity = Flag(Params, "Trusted"),
                ConnectTimeout = 20
            };
            // With Windows authentication, no user or password goes into the connection string.
            if (!b.IntegratedSecurity)
            {
                b.UserID = Param(Params, "UserID", "");
                b.Password = Param(Params, "Password", "");
            }
            Status(Res("ImportSource_SQL-Server"));
            try
            {
                using (var Conn = new SqlConnection(b.ConnectionString))
                {
                    Conn.Open();
                    var Names = new System.Collections.Generic.List<string>();
                    foreach (DataRow r in Conn.GetSchema("Tables").Rows)
                        Names.Add(r["TABLE_NAME"].SafeString());
                    string T = ChooseTable(Param(Params, "Tablename", ""), Names);
                    // Cancelling the table choice closes the status display without an error
                    // message.
                    if (T == "")
                        return Done(false);
                    var Tbl = new DataTable(T);
                    // The name is bracket-quoted with "]" doubled. Example: a]b becomes [a]]b].
                    new SqlDataAdapter("SELECT * FROM [" + T.Replace("]", "]]") + "]", Conn).Fill(Tbl);
                    Params["Tablename"] = T;
                    // The display name is "server/catalog".
                    return Done(DBFTypes.DBFTypeMSSqlServer, Tbl, b.DataSource + "/" + b.InitialCatalog, T, Params);
                }
            }
            catch (Exception ex)
            {
                return Failed(ex);
            }
        }

        /// <summary>OLE-DB-Datenlink: die Verbindungszeichenfolge kommt aus dem Datenlink-Dialog, ihre Teile werden einzeln gespeichert.</summary>
        public bool OpenDotNetDatalink(Hashtable Params = null)
        {
            var b = new DbConnectionStringBuilder();
            string Table = Param(Params, "Tablename", "");
            // Stored parameters rebuild the connection string key by key. Tablename is kept apart
            // because it is not part of that string.
            if (Params != null && Params.Count > 0)
            {
                foreach (DictionaryEntry e in Params)
                    if ((string)e.Key != "Tablename")
                        b[(string)e.Key] = e.Value;
            }
            else
            {
                var Dlg = new clsDatalinkDialog();
                // 0 means the dialog has no owner window.
                if (!Dlg.GetConnectionString(pOwner == null ? 0 : pOwner.Handle.ToInt32()))
                    return false;
                b.ConnectionString = Dlg.ConnectionString;
            }
            // Saved as separate keys, so the string can be rebuilt above without the dialog.
            var P = new Hashtable();
            foreach (string k in b.Keys)
                P[k] = b[k];
            return OpenOleDb(DBFTypes.DBFTypeDatalink, b.ConnectionString, Table, b.TryGetValue("Data Source", out object ds) ? ds.SafeString() : "", P);
        }

        /// <summary>Liest eine Tabelle über OleDb; ohne Tabellennamen wählt der Anwender sie aus.</summary>
        private bool OpenOleDb(DBFTypes Type, string ConnectionString, string Table, string Name, Hashtable Params)
        {
            Status(DBFTypeStringOf(Type));
            try
            {
                using (var Conn = new OleDbConnection(ConnectionString))
                {
                    Conn.Open();
                    var Names = new System.Collections.Generic.List<string>();
                    // The fourth restriction is TABLE_TYPE. "TABLE" leaves out views and system
                    // tables.
                    foreach (DataRow r in Conn.GetSchema("Tables", new string[] { null, null, null, "TABLE" }).Rows)
                        Names.Add(r["TABLE_NAME"].SafeString());
                    Table = ChooseTable(Table, Names);
                    if (Table == "")
                        return Done(false);
                    var Tbl = new DataTable(Table);
                    new OleDbDataAdapter(new OleDbCommand("SELECT * FROM [" + Table + "]", Conn)).Fill(Tbl);
                    Params["Tablename"] = Table;
                    return Done(Type, Tbl, Name, Table, Params);
                }
            }
            catch (Exception ex)
            {
                return Failed(ex);
            }
        }

        /// <summary>Text-/CSV-Datei; die Optionen kommen aus frmCSV oder aus den Parametern.</summary>
        public bool OpenCSV(string Filename = "", bool Silent = false, Hashtable Params = null, bool ShowOptions = true)
        {
            Filename = Param(Params, "Filename", Filename);
            if (Filename == "")
                Filename = AskFile("Text (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*");
            if (Filename == "")
                return false;
            var P = new Hashtable { ["Filename"] = Filename };
            // The options dialog shows when asked for, or when no Delimiter is stored. Stored
            // settings are used only with ShowOptions false.
            if (ShowOptions || Params == null || !Params.ContainsKey("Delimiter"))
            {
                var Dlg = new frmCSV();
                Dlg.Filename = Filename;
                Dlg.ShowDialog(pOwner);
                // The options are taken even on cancel, but the method then returns false below.
                bool ok = Dlg.bOK && !string.IsNullOrEmpty(Dlg.Delimiter);
                P["Delimiter"] = Dlg.Delimiter;
                P["TextMarker"] = Dlg.TextMarker;
                P["DecimalMarker"] = Dlg.DezimalMarker;
                P["ConvertFromAscii"] = Dlg.ConvertFromAscii;
                P["ColumnHeaders"] = Dlg.ColumnHeaders;
                Dlg.Dispose();
                if (!ok)
                    return false;
            }
            else
            {
                foreach (string k in new[] { "Delimiter", "TextMarker", "DecimalMarker", "ConvertFromAscii", "ColumnHeaders" })
                    P[k] = Params[k] ?? "";
            }
            var Rd = new clsCSVReader();
            Rd.Filename = Filename;
            Rd.Delimiter = P["Delimiter"].SafeString();
            Rd.TextMarker = P["TextMarker"].SafeString();
            Rd.ConvertFromAscii = P["ConvertFromAscii"].SafeBool();
            Rd.ColumnHeaders = P["ColumnHeaders"].SafeBool();
            // The reader reports 0–100. Progress caps it at 99, and a cancel stops the reader.
            Rd.ProgressChange += p => { if (!Progress(p, 100)) Rd.Cancel(); };
            Status(Res("ImportSource_CSV"));
            bCancel = false;
            DataSet D = Rd.GetDataset(0);
            // When Silent, no message box is shown.
            if (D == null || D.Tables.Count == 0)
                return Silent ? Done(false) : Failed(new IOException(Rd.LastError));
            DataTable Tbl = D.Tables[0];
            D.Tables.Remove(Tbl);
            return Done(DBFTypes.DBFTypeText, Tbl, Filename, Path.GetFileName(Filename), P);
        }

        #endregion

        #region Kontakte

        /// <summary>Outlook-Kontaktordner; gespeichert werden die EntryIDs der gewählten Ordner (Folder001 ...).</summary>
        public bool OpenOutlook(Hashtable Params = null)
        {
            // With stored folder IDs, the folders are opened without showing the selection dialog.
            var Folders = new ArrayList(FolderParams(Params));
            var Dlg = new frmSelectOutlookContactFolder();
            try
            {
                if (Folders.Count > 0)
                {
                    Status(Res("ImpOutlook1"));
                    if (!Dlg.SelectContactFolder())
                        return Done(false);
                    Dlg.BlindSetFolders(ref Folders);
                }
                else
                {
                    Dlg.ShowDialog(pOwner);
                    if (!Dlg.bOK)
                        return false;
                }
                if (Dlg.DataSet == null || Dlg.DataSet.Tables.Count == 0)
                    return Done(false);
                DataSet D = Dlg.DataSet;
                // Only the last table of the dialog's data set is used.
                DataTable Tbl = D.Tables[D.Tables.Count - 1];
                D.Tables.Remove(Tbl);
                // Only the folder IDs are stored, as Folder001, Folder002 and so on.
                return Done(DBFTypes.DBFTypeOutlook, Tbl, "Outlook", "", FolderHash(null, Dlg.FoldersColl));
            }
            finally
            {
                Dlg.Dispose();
            }
        }

        /// <summary>Kontaktlisten eines SharePoint-Servers (Lists-Webdienst).</summary>
        public bool OpenSharePoint(Hashtable Params = null)
        {
            var SP = new clsSharePoint();
            ArrayList Folders = FolderParams(Params);
            SP.SPServer = Param(Params, "Server", "");
            SP.SPUser = Param(Params, "UserID", "");
            SP.SPPassword = Param(Params, "Password", "");
            // If DefaultCredentials is not stored, it defaults to true.
            SP.bDefaultCredentials = Params == null || !Params.ContainsKey("DefaultCredentials") || Flag(Params, "DefaultCredentials");
            // Ohne Ordner oder ohne Kennwort (wird nicht gespeichert) fragt der Dialog, vorbelegt.
            if (Folders.Count == 0 || SP.SPServer == "" || (!SP.bDefaultCredentials && SP.SPPassword == ""))
            {
                var Dlg = new frmSelectSharePointFolder();
                Dlg.txtSPServer.Text = SP.SPServer;
                Dlg.txtSPUser.Text = SP.SPUser;
                Dlg.chkDefaultCredentials.Checked = SP.bDefaultCredentials;
                if (Folders.Count > 0)
                    Dlg.SetFolders(Folders);
                Dlg.ShowDialog(pOwner);
                if (!Dlg.bOK)
                {
                    Dlg.Dispose();
                    return false;
                }
                SP.SPServer = Dlg.txtSPServer.Text.Trim();
                SP.SPUser = Dlg.txtSPUser.Text.Trim();
                SP.SPPassword = Dlg.txtSPPassword.Text;
                SP.bDefaultCredentials = Dlg.chkDefaultCredentials.Checked;
                Folders = Dlg.GetFolders();
                Dlg.Dispose();
            }
            Status(Res("ImportPortalServerConnecting"));
            SP.ResetWebService();
            SP.InitDataset();
            // If any folder fails, the whole open stops without a message.
            foreach (string F in Folders)
                if (!SP.FillDataSet(F))
                    return Done(false);
            var P = FolderHash(new Hashtable
            {
                ["Server"] = SP.SPServer,
                ["UserID"] = SP.SPUser,
                ["Password"] = SP.SPPassword,
                ["DefaultCredentials"] = SP.bDefaultCredentials
            }, Folders);
            DataTable Tbl = SP.DS.Tables[0];
            SP.DS.Tables.Remove(Tbl);
            return Done(DBFTypes.DBFSharePoint, Tbl, SP.SPServer, "", P);
        }

        /// <summary>Windows-Adressbuch über das KSWab-Steuerelement (hier dessen Stand-in).</summary>
        public bool OpenWAB(ref Hashtable Params)
        {
            // null means "not stored", so the dialog asks. "" is a valid value: the default
            // address book.
            string File = Param(Params, "Filename", null);
            if (File == null)
            {
                var Dlg = new frmSelectWab();
                Dlg.ShowDialog(pOwner);
                bool ok = Dlg.bOK;
                File = Dlg.radWabFile.Checked ? Dlg.txtFilename.Text : "";
                Dlg.Dispose();
                if (!ok)
                    return false;
            }
            var Wab = new KSWABLib.StandIn.WabAddressBook();
            Status(Res("ImportSource_WAB"));
            if (!Wab.OpenWab(File))
                return Failed(new IOException(Res("ImportSource_WAB") + ": " + File));
            var Tbl = new DataTable("WAB");
            foreach (var f in WabColumns)
                Tbl.Columns.Add(f.Value, f.Key == KSWABLib.wabFields.wabf_Personal_Birhday ? typeof(DateTime) : typeof(string));
            bCancel = false;
            // Each row is reached by seeking from the start to index i. The loop ends when SeekRow
            // fails or Cancel is called.
            for (int i = 0; !bCancel && Wab.SeekRow(i, KSWABLib.wabSeekOptions.Seek_From_Beginning); i++)
            {
                DataRow r = Tbl.NewRow();
                foreach (var f in WabColumns)
                {
                    object v = Wab.GetField(f.Key);
                    if (f.Key == KSWABLib.wabFields.wabf_Personal_Gender)
                        v = GenderText(v.SafeInt());
                    // null and empty values are both stored as DBNull.
                    r[f.Value] = v == null || v.SafeString() == "" ? DBNull.Value : v;
                }
                Tbl.Rows.Add(r);
            }
            Wab.CloseWab();
            Params = new Hashtable { ["Filename"] = File };
            return Done(DBFTypes.DBFTypeWAB, Tbl, File == "" ? Res("ImportSource_WAB") : File, "", Params);
        }

        /// <summary>Spaltennamen der WAB-Tabelle, wie sie die Standardzuordnung in frmImport erwartet.</summary>
        private static readonly System.Collections.Generic.Dictionary<KSWABLib.wabFields, string> WabColumns = new System.Collections.Generic.Dictionary<KSWABLib.wabFields, string>
        {
            [KSWABLib.wabFields.wabf_Name_EMail] = "Email", [KSWABLib.wabFields.wabf_Name_Title] = "Title",
            [KSWABLib.wabFields.wabf_Name_FirstName] = "FirstName", [KSWABLib.wabFields.wabf_Name_SecondName] = "SecondName",
            [KSWABLib.wabFields.wabf_Name_LastName] = "LastName", [KSWABLib.wabFields.wabf_Name_NickName] = "NickName",
            [KSWABLib.wabFields.wabf_Name_DisplayName] = "DisplayName", [KSWABLib.wabFields.wabf_Private_Country] = "PrivateCountry",
            [KSWABLib.wabFields.wabf_Private_State] = "PrivateState", [KSWABLib.wabFields.wabf_Private_PostalCode] = "PrivatePostalCode",
            [KSWABLib.wabFields.wabf_Private_City] = "PrivateCity", [KSWABLib.wabFields.wabf_Private_Street] = "PrivateStreet",
            [KSWABLib.wabFields.wabf_Private_Phone] = "PrivatePhone", [KSWABLib.wabFields.wabf_Private_Fax] = "PrivateFax",
            [KSWABLib.wabFields.wabf_Private_Mobile] = "PrivateMobile", [KSWABLib.wabFields.wabf_Private_Homepage] = "PrivateHomepage",
            [KSWABLib.wabFields.wabf_Business_Company] = "CompanyName", [KSWABLib.wabFields.wabf_Business_Title] = "BusinessTitle",
            [KSWABLib.wabFields.wabf_Business_Department] = "BusinessDepartment", [KSWABLib.wabFields.wabf_Business_Office] = "BusinessOffice",
            [KSWABLib.wabFields.wabf_Business_Country] = "BusinessCountry", [KSWABLib.wabFields.wabf_Business_State] = "BusinessState",
            [KSWABLib.wabFields.wabf_Business_PostalCode] = "BusinessPostalCode", [KSWABLib.wabFields.wabf_Business_City] = "BusinessCity",
            [KSWABLib.wabFields.wabf_Business_Street] = "BusinessStreet", [KSWABLib.wabFields.wabf_Business_Phone] = "BusinessPhone",
            [KSWABLib.wabFields.wabf_Business_Fax] = "BusinessFax", [KSWABLib.wabFields.wabf_Business_Pager] = "BusinessPager",
            [KSWABLib.wabFields.wabf_Business_Homepage] = "BusinessHomepage", [KSWABLib.wabFields.wabf_Personal_Birhday] = "Birhday",
            [KSWABLib.wabFields.wabf_Other_Comment] = "Comment", [KSWABLib.wabFields.wabf_Default_Address_Index] = "DefaultAddressIndex",
            [KSWABLib.wabFields.wabf_Personal_Gender] = "Gender"
        };

        /// <summary>Geschlechtscodes von Outlook und WAB: 1 weiblich, 2 männlich.</summary>
        private static object GenderText(int Code)
        {
            if (Code == 1) return Res("C_STR_Frau");
            if (Code == 2) return Res("C_STR_Herr");
            return DBNull.Value;
        }

        /// <summary>Windows-Kontakte: die .contact-Dateien (XML) eines Ordners und seiner Unterordner.</summary>
        public bool OpenWindowsContacts(Hashtable Params = null)
        {
            string Dir = Param(Params, "Path", "");
            if (Dir == "")
            {
                using (var Dlg = new FolderBrowserDialog())
                {
                    // Starts in the Contacts folder of the user profile.
                    Dlg.SelectedPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Contacts");
                    if (Dlg.ShowDialog(pOwner) != DialogResult.OK)
                        return false;
                    Dir = Dlg.SelectedPath;
                }
            }
            Status("Windows Contacts");
            DataTable Tbl;
            try
            {
                // Also searches subfolders. An unreadable folder throws, and the error is reported
                // below.
                string[] Files = Directory.GetFiles(Dir, "*.contact", SearchOption.AllDirectories);
                Tbl = WindowsContacts.Read(Dir, Files, (n) => Progress(n, Files.Length));
            }
            catch (Exception ex)
            {
                return Failed(ex);
            }
            return Done(DBFTypes.DBFWindowsContacts, Tbl, Dir, "", new Hashtable { ["Path"] = Dir });
        }

        private static ArrayList FolderParams(Hashtable Params)
        {
            var L = new ArrayList();
            // Counts up from Folder001. The first missing or empty entry ends the list, so any
            // folders after a gap are ignored.
            for (int i = 1; Params != null && Param(Params, "Folder" + i.ToString("000"), "") != ""; i++)
                L.Add(Param(Params, "Folder" + i.ToString("000"), ""));
            return L;
        }

        private static Hashtable FolderHash(Hashtable P, ArrayList Folders)
        {
            P = P ?? new Hashtable();
            // Numbered from 1 with three digits: the seventh folder is Folder007.
            for (int i = 0; i < Folders.Count; i++)
                P["Folder" + (i + 1).ToString("000")] = Folders[i].SafeString();
            return P;
        }

        #endregion

        #region Hilfen

        private string DBFTypeStringOf(DBFTypes Type)
        {
            // dbType is switched only for the moment, to reuse DBFTypeString, and then restored.
            DBFTypes Old = dbType;
            dbType = Type;
            string S = DBFTypeString;
            dbType = Old;
            return S;
        }

        private static string Param(Hashtable Params, string Key, string Default)
        {
            // A missing key or a null value gives Default, so a caller can pass null to tell "not
            // stored" apart from "".
            if (Params == null || !Params.ContainsKey(Key) || Params[Key] == null)
                return Default;
            return Params[Key].SafeString();
        }

        private static bool Flag(Hashtable Params, string Key) => Params != null && Params[Key].SafeBool();

        private string AskFile(string Filter)
        {
            using (var Dlg = new OpenFileDialog())
            {
                Dlg.Filter = Filter;
                Dlg.CheckFileExists = true;
                return Dlg.ShowDialog(pOwner) == DialogResult.OK ? Dlg.FileName : "";
            }
        }

        /// <summary>Gegebener Name (muss vorhanden sein), einzige Tabelle oder Auswahl durch den Anwender.</summary>
        private string ChooseTable(string Table, System.Collections.Generic.IEnumerable<string> Names)
        {
            var L = new System.Collections.Generic.List<string>(Names);
            // Matched case-insensitively, but the given spelling is returned.
            if (Table != "")
                return L.Exists(n => string.Equals(n, Table, StringComparison.OrdinalIgnoreCase)) ? Table : throw new DataException("Table not found: " + Table);
            // A single table is taken without asking. None at all throws DataException.
            if (L.Count <= 1)
                return L.Count == 1 ? L[0] : throw new DataException("The database holds no table.");
            var Dlg = new ParamDialog(Res("Import1"));
            Dlg.AddList("Tablename", L);
            var P = new Hashtable();
            // "" when the user cancels.
            return Dlg.Ask(pOwner, P) ? P["Tablename"].SafeString() : "";
        }

        private void Status(string S)
        {
            bCancel = false;
            ShowStatus?.Invoke(S, true);
        }

        /// <summary>Meldet den Fortschritt; false, wenn abgebrochen wurde.</summary>
        private bool Progress(int Done, int Count)
        {
            // Capped at 99, so only Done reports 100. Example: 50 of 200 gives 25. A count of 0
            // reports nothing.
            if (Count > 0)
                ProgressChange?.Invoke(Math.Min(99, Done * 100 / Count));
            return !bCancel;
        }

        private bool Done(bool ok)
        {
            ProgressChange?.Invoke(100);
            ShowStatus?.Invoke("", false);
            return ok;
        }

        private bool Failed(Exception ex)
        {
            // Closes the progress and status display before the message box appears.
            Done(false);
            Program.ErrMsgBox(ex.Message);
            return false;
        }

        /// <summary>Übernimmt die gelesene Tabelle als neue Quelle.</summary>
        private bool Done(DBFTypes Type, DataTable Tbl, string Name, string Table, Hashtable Params)
        {
            // Reached only on success. After a failure or cancel, DS and the other source
            // properties keep the previous source.
            DS = new DataSet();
            DS.Tables.Add(Tbl);
            dbType = Type;
            dbName = Name;
            Tablename = Table;
            ConnectionParams = Params;
            return Done(true);
        }

        #endregion
    }
}
