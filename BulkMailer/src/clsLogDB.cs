/*
 * Keeps a per-mailing Access log of send results in table LogData, used to find recipients who
 * already got the mail. Create (through NewLogDB) builds the file and table with ADOX, and Open
 * closes any previous connection, creates the file if it is missing and connects. AddLogLine
 * inserts one row through a prepared SQLBuilder, and FindExclude asks whether an address already
 * has a successful row. One OleDbConnection is created in the constructor and reused across Open
 * and Close, and SQLInsert is built on it, so Open must succeed before AddLogLine or FindExclude.
 * Dispose releases both objects.
 */
using System;
using System.Data.OleDb;
using KS.Common;


namespace BulkMailer
{
	public class clsLogDB
		: IDisposable
	{
		/// <summary>
		/// Path last passed to Create or Open; empty until then.
		/// </summary>
		private string pFilename;

		public int MailingID;

		private OleDbConnection DBConn;
		private SQLBuilder SQLInsert;

		public string Filename
		{
			get
			{
				return pFilename;
			}
		}

		/// <summary>
		/// Speichert die Maildaten (zum Suchen von doppelten Empfängern)
		/// </summary>
		public clsLogDB()
		{
			MailingID = 0;
			pFilename = "";
			DBConn = new OleDbConnection();
			// The column names here must match the names AddLogLine passes to AddValue.
			SQLInsert = new SQLBuilder("LogData", DBConn, null);
			SQLInsert.AddColumn("Email", SQLBuilderTypes.sqlText);
            SQLInsert.AddColumn("Status", SQLBuilderTypes.sqlText);
			SQLInsert.AddColumn("StatusOK", SQLBuilderTypes.sqlBoolean);
			SQLInsert.AddColumn("created", SQLBuilderTypes.sqlTimeStamp);
        }

        public void Dispose()
		{
            if (SQLInsert != null)
            {
                SQLInsert.Dispose();
                SQLInsert = null;
            }
			if (DBConn != null)
			{
				DBConn.Dispose();
				DBConn = null;
			}
        }

		/// <summary>
		/// Only builds the file, without connecting, and returns false if the file already exists,
		/// since NewLogDB never overwrites.
		/// </summary>
		public bool Create(string Filename)
		{
			pFilename = Filename;
            return NewLogDB(pFilename);
        }
		
		public bool Open(string Filename)
		{
			pFilename = Filename;

			// OleDbConnection allows a new ConnectionString only while it is closed, so any
			// earlier log is closed first.
			Close();

			if (!HelperFunctions.FileExists(pFilename))
			{
				if (!Create(pFilename)) return false;
			}
			
			try
			{
                DBConn.ConnectionString = DatabaseHelpers.GetAccessConnectionString(Filename, 20L, "Microsoft.ACE.OLEDB.16.0");
				DBConn.Open();
			}
			catch(Exception ex)
			{
				Program.ErrMsgBox(ex.Message + " (Open LogDB)\r\n\r\n" + Filename);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Errors are ignored, and the connection object stays usable for a later Open.
		/// </summary>
		public void Close()
		{
			try
			{
				if (DBConn.State != System.Data.ConnectionState.Closed) DBConn.Close();
			}
			catch
			{
			}
		}

        public bool AddLogLine(string Email, string Status, bool StatusOK)
        {
            // Clears the previous row's values, so each call inserts exactly the four values given
            // here, with the local time in created.
            SQLInsert.ResetData();
            SQLInsert.AddValue("Email", Email);
            SQLInsert.AddValue("Status", Status);
            SQLInsert.AddValue("StatusOK", StatusOK);
            SQLInsert.AddValue("created", System.DateTime.Now);
            try
            {
                SQLInsert.OLEDBInsertCommandObject().ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only if a row with exactly this Email and StatusOK true exists. Failed sends are
        /// not counted, so those addresses are tried again. Query errors are shown and give false.
        /// </summary>
        public bool FindExclude(string strEmail)
        {
            object erg = 0;
            string CommandStr = "";
            OleDbCommand SqlCommand = null;
            try
			{
				CommandStr = "select ID FROM LogData WHERE (Email=?) AND (StatusOK=True)";
				SqlCommand = new OleDbCommand(CommandStr, DBConn);
				SqlCommand.Parameters.AddWithValue("@Email", (object)strEmail ?? DBNull.Value);
				erg = SqlCommand.ExecuteScalar();
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message + " (LogDB-FindExclude)\r\n\r\n" + CommandStr);
                return false;
            }
            finally
            {
                if (SqlCommand != null) SqlCommand.Dispose();
            }
            return erg.SafeInt() > 0;
        }

        // -----------------------------------------------------------------------------

        /// <summary>
        /// Neue Datenbank erstellen
        /// </summary>
        private bool NewLogDB(string FName)
        {
            try
            {
                // Nicht überplätten!
                if (HelperFunctions.FileExists(FName))
                {
                    return false;
                }

                ADOX.Catalog MyCat = new ADOX.Catalog();
                object cnn = "Provider=" + "Microsoft.ACE.OLEDB.16.0" + ";Data Source=" + FName + ";Jet OLEDB:Engine Type=5;";
                MyCat.Create(cnn.ToString());

                ADOX.Table myTable = new ADOX.Table();
                myTable.Name = "LogData";
                // ParentCatalog must be set before the provider-specific AutoIncrement property
                // can be reached.
                myTable.ParentCatalog = MyCat;
                myTable.Columns.Append("ID", ADOX.DataTypeEnum.adInteger, 0);
                myTable.Columns["ID"].Properties["AutoIncrement"].Value = true;

                // Daten
                myTable.Columns.Append("EMail", ADOX.DataTypeEnum.adVarWChar, 255);
                myTable.Columns["EMail"].Attributes = ADOX.ColumnAttributesEnum.adColNullable;
                myTable.Columns.Append("Status", ADOX.DataTypeEnum.adVarWChar, 255);
                myTable.Columns["Status"].Attributes = ADOX.ColumnAttributesEnum.adColNullable;
                myTable.Columns.Append("StatusOK", ADOX.DataTypeEnum.adBoolean, 0);
                myTable.Columns.Append("created", ADOX.DataTypeEnum.adDate, 0);
                myTable.Columns["created"].Attributes = ADOX.ColumnAttributesEnum.adColNullable;

                // The table is added to the catalog before its indexes are appended.
                MyCat.Tables.Append(myTable);

                // Index Primary Key
                ADOX.Index idx = new ADOX.Index();
                idx.Name = "PrimaryKey";
                idx.Columns.Append("ID", ADOX.DataTypeEnum.adInteger, 0);
                idx.PrimaryKey = true;
                idx.Unique = true;
                myTable.Indexes.Append(idx, null);

                // Index EMail
                ADOX.Index idx2 = new ADOX.Index();
                idx2.Name = "EMail";
                idx2.Columns.Append("EMail", ADOX.DataTypeEnum.adWChar, 255);
                idx2.Unique = false;
                myTable.Indexes.Append(idx2, null);

                // Index 3
                ADOX.Index idx3 = new ADOX.Index();
                idx3.Name = "StatusOK";
                idx3.Columns.Append("StatusOK", ADOX.DataTypeEnum.adBoolean, 0);
                idx3.Unique = false;
                myTable.Indexes.Append(idx3, null);

                // Releases the COM catalog object once the structure is complete.
                NativeMethods.ReleaseComObject(MyCat);

                return true;
            }
            catch
            {

            }

            return false;
        }

    }
}
