/*
 * Brings existing Jet/Access databases up to the layout the program expects by adding only the
 * tables, columns and indexes that are missing, so each method can run again on an already updated
 * file without changing it. Every method first inspects the current schema, then issues Jet DDL
 * through one reused command. Any error is shown through Program.ErrMsgBox and the method returns
 * false. No transaction is used, so steps done before a failure stay applied. UpdateAddressDB
 * checks table names, while UpdateMailingsDB and UpdateExcludeDB check the column names of a query
 * result.
 */
using System;
using System.Data.OleDb;

namespace BulkMailer
{
	class clsUpdateDB
	{
		public bool UpdateAddressDB(OleDbConnection DBConn)
		{
			OleDbCommand Command = null;
			try
			{
				// Ermitteln, welche Tabellen es bereits gibt
				bool VerteilerTable = false;
				bool Adressen2VerteilerTable = false;
				bool InterressenTable = false;
				bool Adressen2InteressenTable = false;
				// The fourth restriction limits the schema rows to ordinary user tables, leaving
				// out views and system tables; name matches are exact and case-sensitive.
				foreach(System.Data.DataRow R in DBConn.GetSchema("Tables", new string[] { null, null, null, "TABLE" }).Rows)
				{
					switch(R["TABLE_NAME"].ToString())
					{
						case "Verteiler":
							VerteilerTable = true;
							break;
						case "Adressen2Verteiler":
							Adressen2VerteilerTable = true;
							break;
						case "Interessen":
							InterressenTable = true;
							break;
						case "Adressen2Interessen":
							Adressen2InteressenTable = true;
							break;
					}
				}
				if(!VerteilerTable)
				{
					// The command is created lazily by whichever table is missing first and is
					// reused by the later blocks.
					if(Command == null)
					{
						Command = new OleDbCommand();
						Command.Connection = DBConn;
					}
					// COUNTER makes ID an auto-incrementing key; WITH COMPRESSION stores the text
					// with Unicode compression.
					Command.CommandText = @"CREATE TABLE Verteiler (ID COUNTER CONSTRAINT PK_Verteiler PRIMARY KEY, Verteiler VARCHAR(255) WITH COMPRESSION NULL)";
					Command.ExecuteNonQuery();
					// WITH IGNORE NULL leaves rows whose Verteiler is NULL out of the index.
					Command.CommandText = @"CREATE INDEX IDX_Verteiler ON Verteiler (Verteiler ASC) WITH IGNORE NULL";
					Command.ExecuteNonQuery();
				}
				// This runs after Verteiler is created because its second foreign key references
				// Verteiler(ID); the Adressen table must already exist for the first one.
				if(!Adressen2VerteilerTable)
				{
					if(Command == null)
					{
						Command = new OleDbCommand();
						Command.Connection = DBConn;
					}
					Command.CommandText = @"CREATE TABLE Adressen2Verteiler (AdresseID INTEGER NOT NULL, VerteilerID INTEGER NOT NULL)";
					Command.ExecuteNonQuery();
					// The composite key allows each AdresseID/VerteilerID pair once; the cascades
					// below delete or update link rows when the referenced Adressen or Verteiler
					// row is deleted or its ID changes.
					Command.CommandText = @"ALTER TABLE Adressen2Verteiler ADD CONSTRAINT PK_Adressen2Verteiler PRIMARY KEY (AdresseID, VerteilerID)";
					Command.ExecuteNonQuery();
					Command.CommandText = @"ALTER TABLE Adressen2Verteiler ADD CONSTRAINT Adressen2Verteiler1 FOREIGN KEY (AdresseID) REFERENCES Adressen (ID) ON UPDATE CASCADE ON DELETE CASCADE";
					Command.ExecuteNonQuery();
					Command.CommandText = @"ALTER TABLE Adressen2Verteiler ADD CONSTRAINT Adressen2Verteiler2 FOREIGN KEY (VerteilerID) REFERENCES Verteiler (ID) ON UPDATE CASCADE ON DELETE CASCADE";
					Command.ExecuteNonQuery();
				}
				if(!InterressenTable)
				{
					if(Command == null)
					{
						Command = new OleDbCommand();
						Command.Connection = DBConn;
					}
					Command.CommandText = @"CREATE TABLE Interessen (ID COUNTER CONSTRAINT PK_Interessen PRIMARY KEY, Interesse VARCHAR(255) WITH COMPRESSION NULL)";
					Command.ExecuteNonQuery();
					Command.CommandText = @"CREATE INDEX IDX_Interessen ON Interessen (Interesse ASC) WITH IGNORE NULL";
					Command.ExecuteNonQuery();
				}
				// This block follows the Interessen block for the same reason: its foreign key on
				// InteresseID needs that table.
				if(!Adressen2InteressenTable)
				{
					if(Command == null)
					{
						Command = new OleDbCommand();
						Command.Connection = DBConn;
					}
					Command.CommandText = @"CREATE TABLE Adressen2Interessen (AdresseID INTEGER NOT NULL, InteresseID INTEGER NOT NULL)";
					Command.ExecuteNonQuery();
					Command.CommandText = @"ALTER TABLE Adressen2Interessen ADD CONSTRAINT PK_Adressen2Interessen PRIMARY KEY (AdresseID, InteresseID)";
					Command.ExecuteNonQuery();
					Command.CommandText = @"ALTER TABLE Adressen2Interessen ADD CONSTRAINT Adressen2Interessen1 FOREIGN KEY (AdresseID) REFERENCES Adressen (ID) ON UPDATE CASCADE ON DELETE CASCADE";
					Command.ExecuteNonQuery();
					Command.CommandText = @"ALTER TABLE Adressen2Interessen ADD CONSTRAINT Adressen2Interessen2 FOREIGN KEY (InteresseID) REFERENCES Interessen (ID) ON UPDATE CASCADE ON DELETE CASCADE";
					Command.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(Command != null)
					Command.Dispose();
			}
			return true;
		}
		
		public bool UpdateMailingsDB(OleDbConnection DBConn)
		{
			OleDbCommand Command = null;
			try
			{
				string StrSQL = "select * from Projekte";
				// Only the schema of the result is used. A null reader is treated as failure, and
				// the finally block still runs on that early return.
				System.Data.OleDb.OleDbDataReader Reader = BulkMailer.Program.ExecuteSQLDataReader(DBConn, StrSQL);
				if(Reader == null)
				{
					return false;
				}
				System.Data.DataTable DT = Reader.GetSchemaTable();
				// The reader is closed before any ALTER runs, since the connection cannot execute
				// another command while a reader on it is open.
				Reader.Close();
				bool TypeField = false;
				bool LogDBField = false;
				bool ParentIDField = false;
				bool FolderFlagField = false;
				foreach(System.Data.DataRow R in DT.Rows)
				{
					switch((string)R["ColumnName"])
					{
						case "Type":
							TypeField = true;
							break;
						case "LogDBPath":
							LogDBField = true;
							break;
						case "ParentID":
							ParentIDField = true;
							break;
						case "FolderFlag":
							FolderFlagField = true;
							break;
					}
				}
				Command = new OleDbCommand();
				Command.Connection = DBConn;
				if(!TypeField)
				{
					StrSQL = "ALTER TABLE Projekte ADD Type INTEGER DEFAULT 0";
					Command.CommandText = StrSQL;
					Command.ExecuteNonQuery();
				}
				if(!LogDBField)
				{
					StrSQL = "ALTER TABLE Projekte ADD LogDBPath VARCHAR(255) WITH COMPRESSION NULL";
					Command.CommandText = StrSQL;
					Command.ExecuteNonQuery();
				}
				if(!ParentIDField)
				{
					// NOT NULL DEFAULT 0 gives new rows 0; the UPDATE below sets any existing row
					// that still holds NULL to the same 0.
					StrSQL = @"ALTER TABLE Projekte ADD ParentID INTEGER NOT NULL DEFAULT 0";
					Command.CommandText = StrSQL;
					Command.ExecuteNonQuery();
					StrSQL = @"CREATE INDEX ParentID ON Projekte (ParentID)";
					Command.CommandText = StrSQL;
					Command.ExecuteNonQuery();
					StrSQL = @"UPDATE Projekte SET ParentID=0 WHERE ParentID IS NULL";
					Command.CommandText = StrSQL;
					Command.ExecuteNonQuery();
				}
				if(!FolderFlagField)
				{
					StrSQL = "ALTER TABLE Projekte ADD FolderFlag BIT DEFAULT False";
					Command.CommandText = StrSQL;
					Command.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(Command != null)
					Command.Dispose();
			}
			return true;
		}
		
		public bool UpdateExcludeDB(OleDbConnection DBConn)
		{
			OleDbCommand Command = null;
			try
			{
				string StrSQL = "select * from Exclude";
				System.Data.OleDb.OleDbDataReader Reader = Program.ExecuteSQLDataReader(DBConn, StrSQL);
				if(Reader == null)
				{
					return false;
				}
				System.Data.DataTable DT = Reader.GetSchemaTable();
				Reader.Close();
				bool BounceCountField = false;
				foreach(System.Data.DataRow R in DT.Rows)
				{
					switch((string)R["ColumnName"])
					{
						case "BounceCount":
							BounceCountField = true;
							break;
					}
				}
				Command = new OleDbCommand();
				Command.Connection = DBConn;
				if(!BounceCountField)
				{
					// BounceCount is added as nullable with no default, so rows already in Exclude
					// keep NULL there.
					StrSQL = "ALTER TABLE Exclude ADD BounceCount INTEGER NULL";
					Command.CommandText = StrSQL;
					Command.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(Command != null)
					Command.Dispose();
			}
			return true;
		}

	}
}
