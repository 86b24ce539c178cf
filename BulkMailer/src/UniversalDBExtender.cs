/*
 * Saves a data source's connection to an INI file and later reopens that source from the file
 * through the wrapped UniversalDB. SafeExternDB writes a version marker, the source type, the
 * connection parameters except the two password keys, and six key field names taken from
 * Program.DBEFields. LoadExternDB checks the same marker and type, rebuilds a connection parameter
 * table in the format each type expects, and opens the source. It then copies the six field names
 * back into Program.DBEFields. Both methods ask for a file through a dialog when no name is
 * passed, and both set the database's UDBFileName only on success.
 */
using System;
using System.Collections;
using KS.Common;
using KS.DBImport;

namespace BulkMailer
{
    /// Die Klasse UniversalDBExtender stellt eine Erweiterung
    /// der Datenbank-Klasse UniversalDB dar, um direkt
    /// auf die ImportDB und in Dateien gespeicherte
    /// Datenquellen zugreifen zu können
    class UniversalDBExtender
    {
        // Die Datenbank, auf die der Extender zugreift
        private KS.DBImport.UniversalDB pUDB;

        /// Stellt den Konstruktor der Klasse UnviversalDBExtender dar.
        public UniversalDBExtender(KS.DBImport.UniversalDB UDB)
        {
            pUDB = UDB;
        }

        /// <summary>
        /// Die Methode SafeExternDB speichert die Verbindungsdaten
        /// der Datenquelle in einer Datei.
        /// </summary>
        public bool SafeExternDB(string FName = "")
        {
            INIFile IniF;

            // An empty name is the default and means the user is asked. Cancelling the dialog
            // returns false with nothing written, and the dialog is disposed on both paths.
            if (FName == "")
            {
                System.Windows.Forms.SaveFileDialog sd = new System.Windows.Forms.SaveFileDialog();
                sd.Title = BulkMailer.Properties.Resources.UDB11;
                sd.InitialDirectory = Program.Project.ProfileDir;
                sd.Filter = BulkMailer.Properties.Resources.UDB12;
                sd.FilterIndex = 1;
                sd.FileName = "";
                if (sd.ShowDialog(Program.fMainForm) != System.Windows.Forms.DialogResult.OK)
                {
                    sd.Dispose();
                    return false;
                }

                FName = sd.FileName;
                sd.Dispose();
            }

            // An existing file is deleted first so the new file holds only the entries written
            // below, with no keys left from an earlier save. If deletion fails, for example
            // because the file is in use, the error is shown and false is returned before anything
            // is written.
            if (HelperFunctions.FileExists(FName))
            {
                try
                {
                    System.IO.File.Delete(FName);
                }
                catch (Exception ex)
                {
                    Program.ErrMsgBox(BulkMailer.Properties.Resources.UDB13 + FName + ":\r\n" + ex.Message);
                    return false;
                }
            }

            // Neue Datei anlegen
            IniF = new INIFile();
            IniF.Filename = FName;
            // Header-Bereich
            IniF.INIWrite("Common", "Version", "5");
            // The type is stored as the enum member name, e.g. DBFTypeText, and LoadExternDB
            // matches these names as strings, so renaming an enum member breaks loading of files
            // already saved.
            IniF.INIWrite("Database", "DBType", pUDB.dbType.ToString());


            foreach (String key in pUDB.ConnectionParams.Keys)
            {
                // Password and DBPassword are left out, so a reloaded connection carries no stored
                // password. Every other parameter is written as ToString text, and the loader
                // parses the flag keys back with Strings.ParseBool.
                if ((key != "Password") & (key != "DBPassword"))
                    IniF.INIWrite("Connection", key, pUDB.ConnectionParams[key].ToString());
            }

            // These six key names must match the ones LoadExternDB reads; Firstname and Lastname
            // are spelled that way in both places.
            IniF.INIWrite("Fields", "Email", Program.DBEFields.EMail);
            IniF.INIWrite("Fields", "Title", Program.DBEFields.Title);
            IniF.INIWrite("Fields", "Firstname", Program.DBEFields.FirstName);
            IniF.INIWrite("Fields", "Lastname", Program.DBEFields.LastName);
            IniF.INIWrite("Fields", "Company", Program.DBEFields.Company);
            IniF.INIWrite("Fields", "DisplayName", Program.DBEFields.DisplayName);

            // Dateinamen übergeben
            pUDB.UDBFileName = FName;

            return true;
        }

        /// <summary>
        /// Die Methode LoadExternDB lädt eine in einer Datei gespeicherte Datenquelle
        /// </summary>
        public bool LoadExternDB(string FName = "")
        {
            string sBuf;
            string sHint;
            int i = 0;
            INIFile IniF;
            string Satztyp;
            Hashtable ConnectionParams;

            // Same dialog handling as in SafeExternDB, using an open dialog; cancelling returns
            // false.
            if (FName == "")
            {
                System.Windows.Forms.OpenFileDialog OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                OpenFileDialog1.Title = BulkMailer.Properties.Resources.UDB14;
                OpenFileDialog1.InitialDirectory = Program.Project.ProfileDir;
                OpenFileDialog1.Filter = BulkMailer.Properties.Resources.UDB12;
                OpenFileDialog1.FilterIndex = 1;
                OpenFileDialog1.FileName = "";
                if (OpenFileDialog1.ShowDialog(Program.fMainForm) != System.Windows.Forms.DialogResult.OK)
                {
                    OpenFileDialog1.Dispose();
                    return false;
                }
                FName = OpenFileDialog1.FileName;
                OpenFileDialog1.Dispose();
            }

            // Repaints the main form once the dialog has closed, before the file is checked and
            // the source is opened.
            Program.fMainForm.Update();
            // sHint is appended to every error message shown below.
            sHint = "\r\n\r\n" + Properties.Resources.UDB15;
            // Prüfen, ob Datei existiert
            if (!HelperFunctions.FileExists(FName))
            {
                Program.ErrMsgBox(string.Format(Properties.Resources.UDB16, FName) + sHint);
                return false;
            }

            // Datei öffnen
            IniF = new INIFile();
            IniF.Filename = FName;
            // Version prüfen
            sBuf = IniF.INIRead("Common", "Version");
            // A missing Version key or any value other than 5 rejects the file.
            if (sBuf != "5")
            {
                Program.ErrMsgBox(string.Format(Properties.Resources.UDB17, FName) + sHint);
                return false;
            }

            // Dateiart prüfen
            Satztyp = IniF.INIRead("Database", "DBType");

            // These two types are refused before any connection is attempted; every other type
            // name goes on to the switch.
            if ((Satztyp == "DBFTypeUnknown") || (Satztyp == "DBFTypeMySQL"))
            {
                Program.ErrMsgBox(string.Format(BulkMailer.Properties.Resources.UDB18, Satztyp) + sHint);
                return false;
            }

            ConnectionParams = new Hashtable();

            switch (Satztyp)
            {
                // Copies every key of the Connection section unchanged as a string, so whatever
                // SafeExternDB wrote for this type is handed back to OpenDotNetDatalink.
                case "DBFTypeDatalink":
                    string Name;
                    foreach (string o in IniF.INIReadKeys("Connection"))
                    {
                        Name = IniF.INIRead("Connection", o);
                        ConnectionParams.Add(o, Name);
                    }
                    // In every branch a failed open returns false at once, before the field names
                    // are read and UDBFileName is set, so both keep their earlier values.
                    if (!pUDB.OpenDotNetDatalink(ConnectionParams))
                        return false;

                    break;

                // The text source reads six fixed keys; ConvertFromAscii and ColumnHeaders are
                // turned into booleans with Strings.ParseBool, and the rest stay strings.
                case "DBFTypeText":
                    sBuf = IniF.INIRead("Connection", "Filename");
                    ConnectionParams.Add("Filename", sBuf);

                    sBuf = IniF.INIRead("Connection", "Delimiter");
                    ConnectionParams.Add("Delimiter", sBuf);

                    sBuf = IniF.INIRead("Connection", "TextMarker");
                    ConnectionParams.Add("TextMarker", sBuf);

                    sBuf = IniF.INIRead("Connection", "DecimalMarker");
                    ConnectionParams.Add("DecimalMarker", sBuf);

                    sBuf = IniF.INIRead("Connection", "ConvertFromAscii");
                    ConnectionParams.Add("ConvertFromAscii", Strings.ParseBool(sBuf));

                    sBuf = IniF.INIRead("Connection", "ColumnHeaders");
                    ConnectionParams.Add("ColumnHeaders", Strings.ParseBool(sBuf));

                    if (!pUDB.OpenCSV("", false, ConnectionParams, false))
                        return false;

                    break;

                case "DBFTypeAccess":
                    sBuf = IniF.INIRead("Connection", "Filename");
                    ConnectionParams.Add("Filename", sBuf);

                    sBuf = IniF.INIRead("Connection", "Tablename");
                    ConnectionParams.Add("Tablename", sBuf);

                    if (!pUDB.OpenAccess("", ConnectionParams))
                        return false;

                    break;

                case "DBFTypeExcel":
                    sBuf = IniF.INIRead("Connection", "Filename");
                    ConnectionParams.Add("Filename", sBuf);

                    sBuf = IniF.INIRead("Connection", "Tablename");
                    ConnectionParams.Add("Tablename", sBuf);

                    if (!pUDB.OpenExcel("", ConnectionParams))
                        return false;

                    break;

                // Only Trusted is parsed as a boolean, and no password is read, which matches its
                // omission when saving.
                case "DBFTypeMSSqlServer":
                    sBuf = IniF.INIRead("Connection", "Server");
                    ConnectionParams.Add("Server", sBuf);

                    sBuf = IniF.INIRead("Connection", "Catalog");
                    ConnectionParams.Add("Catalog", sBuf);

                    sBuf = IniF.INIRead("Connection", "Trusted");
                    ConnectionParams.Add("Trusted", Strings.ParseBool(sBuf));

                    sBuf = IniF.INIRead("Connection", "UserID");
                    ConnectionParams.Add("UserID", sBuf);

                    sBuf = IniF.INIRead("Connection", "Tablename");
                    ConnectionParams.Add("Tablename", sBuf);

                    if (!pUDB.OpenSQLServer(ConnectionParams))
                        return false;

                    break;

                case "DBFWindowsContacts":
                    sBuf = IniF.INIRead("Connection", "Path");
                    ConnectionParams.Add("Path", sBuf);

                    if (!pUDB.OpenWindowsContacts(ConnectionParams))
                        return false;

                    break;

                // Reads keys formed as Folder plus i passed to Strings.LeadingZero with a width of
                // 3, and stops at the first key that is missing or empty. The ?? turns a missing
                // key into an empty string so the loop ends. Example: with the first two folder
                // keys set, i runs 1, 2, 3 and stops at 3 after adding two entries; a gap at 2
                // would stop the loop there and never read 3.
                case "DBFTypeOutlook":
                    i = 0;
                    do
                    {
                        i++;
                        sBuf = IniF.INIRead("Connection", "Folder" + Strings.LeadingZero(i.ToString(), 3)) ?? "";
                        if (sBuf != "")
                        {
                            ConnectionParams.Add("Folder" + Strings.LeadingZero(i.ToString(), 3), sBuf);
                        }
                    } while (sBuf != "");

                    // Öffnen
                    if (!pUDB.OpenOutlook(ConnectionParams))
                        return false;

                    break;

                // Besides a folder list read the same way as for Outlook, the SharePoint
                // connection takes Server, UserID and a DefaultCredentials flag parsed as a
                // boolean.
                case "DBFSharePoint":
                    sBuf = IniF.INIRead("Connection", "Server");
                    ConnectionParams.Add("Server", sBuf);

                    sBuf = IniF.INIRead("Connection", "UserID");
                    ConnectionParams.Add("UserID", sBuf);

                    sBuf = IniF.INIRead("Connection", "DefaultCredentials");
                    ConnectionParams.Add("DefaultCredentials", Strings.ParseBool(sBuf));

                    i = 0;
                    do
                    {
                        i++;
                        sBuf = IniF.INIRead("Connection", "Folder" + Strings.LeadingZero(i.ToString(), 3)) ?? "";
                        if (sBuf != "")
                        {
                            ConnectionParams.Add("Folder" + Strings.LeadingZero(i.ToString(), 3), sBuf);
                        }
                    } while (sBuf != "");

                    // Öffnen
                    if (!pUDB.OpenSharePoint(ConnectionParams))
                        return false;

                    break;

                // Any other type name opens nothing here; the field names below are still read,
                // UDBFileName is still set and the method returns true.
                default:
                    break;
            }

            // Felder
            Program.DBEFields.EMail = IniF.INIRead("Fields", "Email");
            // Together with the Email line above, these overwrite all six global field names in
            // Program.DBEFields with the values stored by SafeExternDB, whatever they held before.
            Program.DBEFields.Title = IniF.INIRead("Fields", "Title");
            Program.DBEFields.FirstName = IniF.INIRead("Fields", "Firstname");
            Program.DBEFields.LastName = IniF.INIRead("Fields", "Lastname");
            Program.DBEFields.Company = IniF.INIRead("Fields", "Company");
            Program.DBEFields.DisplayName = IniF.INIRead("Fields", "DisplayName");

            // Dateinamen übergeben
            pUDB.UDBFileName = FName;

            return true;
        }
    }
}
