/*
 * Guesses a gender from a first name by looking it up in Firstnames.mdb in the application folder,
 * building that file from Firstnames.csv when it is missing. GetGeschlecht opens the connection on
 * demand, reduces the input to one name part and reads its Gender value. Dispose and CloseDB
 * release the connection, and a later GetGeschlecht opens it again.
 */
using System;
using System.Data.OleDb;
using KS.Common;

namespace BulkMailer
{
	public class clsFirstnames
		: IDisposable
	{
		private OleDbConnection DBConn;
		/// <summary>
		/// Set only after DBConn.Open succeeded; OpenDB returns early while it is set, and CloseDB
		/// clears it.
		/// </summary>
		private bool bDBOpen;

		public clsFirstnames()
		{
		}

		public void Dispose()
		{
			CloseDB();
		}

		/// <summary>
		/// On an error the message is shown and bDBOpen stays false, so the next call tries again
		/// with a new connection object.
		/// </summary>
		public void OpenDB()
		{
			if (bDBOpen) return;
			try
			{
				DBConn = new OleDbConnection();
				string DCN = Strings.ApplicationPath(true) + "Firstnames.mdb";
				if (!System.IO.File.Exists(DCN)) CreateDB(DCN);
				DBConn.ConnectionString = DatabaseHelpers.GetAccessConnectionString(DCN, 20L, "Microsoft.ACE.OLEDB.16.0");
				DBConn.Open();
				bDBOpen = true;
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
		}

		// Die Tabelle Firstnames entsteht beim ersten Gebrauch aus Firstnames.csv (Vorname;M oder W).
		private static void CreateDB(string DCN)
		{
			// Each CSV line is split at ";": the first field becomes Firstname and the second
			// becomes Gender.
			new ADOX.Catalog().Create(DatabaseHelpers.GetAccessConnectionString(DCN, 20L, "Microsoft.ACE.OLEDB.16.0"));
			using (OleDbConnection Conn = new OleDbConnection(DatabaseHelpers.GetAccessConnectionString(DCN, 20L, "Microsoft.ACE.OLEDB.16.0")))
			{
				Conn.Open();
				new OleDbCommand("CREATE TABLE Firstnames (Firstname TEXT(50), Gender TEXT(1))", Conn).ExecuteNonQuery();
				foreach (string Line in System.IO.File.ReadAllLines(Strings.ApplicationPath(true) + "Firstnames.csv"))
				{
					string[] F = Line.Split(';');
					using (OleDbCommand Cmd = new OleDbCommand("INSERT INTO Firstnames (Firstname, Gender) VALUES (?, ?)", Conn))
					{
						Cmd.Parameters.AddWithValue("@Firstname", F[0]);
						Cmd.Parameters.AddWithValue("@Gender", F[1]);
						Cmd.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// Can be called repeatedly, because after the first call DBConn is null and later calls do
		/// nothing.
		/// </summary>
		public void CloseDB()
		{
			if (DBConn != null)
			{
				if (bDBOpen)
				{
					try
					{
						DBConn.Close();
					}
					catch
					{
					}
					bDBOpen = false;
				}
				DBConn.Dispose();
				DBConn = null;
			}
		}

		/// <summary>
		/// Vorname must not be null, since Trim is called outside the try. Unknown is returned for
		/// empty input, for names with no usable part, for names not in the table and on any query
		/// error.
		/// </summary>
		public Genders GetGeschlecht(string Vorname)
		{
			string V1;
			string V2;
			OpenDB();
			Vorname = Vorname.Trim();

			if (Vorname == "") return Genders.unknown;

			// Doppelnamen, z.B. Dr. Heike oder Heike Dr.
			for (int PosA = Strings.InStr(Vorname, " "); PosA > 0; PosA = Strings.InStr(Vorname, " "))
			{
				if (PosA > 0)
				{
					V1 = Strings.StrLeft(Vorname, PosA - 1).Trim();
					V2 = Strings.StrMid(Vorname, Strings.InStr(Vorname, " ") + 1).Trim();
					if (V1.Length > 2 && !V1.EndsWith(".")) Vorname = V1;
					else if (V2.Length > 2) Vorname = V2;
					else return Genders.unknown;
				}
			}

			// Trennstrich beseitigen
			if (Strings.InStr(Vorname, "-") > 0)
			{
				Vorname = Strings.StrLeft(Vorname, Strings.InStr(Vorname, "-") - 1);
			}
			if (Strings.InStr(Vorname, "'") > 0)
			{
				Vorname = Strings.StrLeft(Vorname, Strings.InStr(Vorname, "'") - 1);
			}
			if (Strings.InStr(Vorname, ",") > 0)
			{
				Vorname = Strings.StrLeft(Vorname, Strings.InStr(Vorname, ",") - 1);
			}

			OleDbCommand SqlCommand = null;
			try
			{
				// Suche
				SqlCommand = new OleDbCommand("SELECT Gender FROM Firstnames WHERE Firstname=?", DBConn);
				SqlCommand.Parameters.AddWithValue("@Firstname", Vorname);
				string erg = SqlCommand.ExecuteScalar().SafeString();
				// Exact match, so a lower-case "m" or "w" in the table gives unknown.
				if (erg == "M") return Genders.male;
				if (erg == "W") return Genders.female;
				return Genders.unknown;
			}
			catch
			{
				return Genders.unknown;
			}
			finally
			{
				if (SqlCommand != null) SqlCommand.Dispose();
			}
		}
	}
}
