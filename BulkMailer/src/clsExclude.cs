/*
 * Decides whether an address must be skipped, using the Exclude table in Program.ExcludeDB.
 * FindExclude checks three things in order: a domain row of the form "*@" plus domain, then the
 * in-memory blocklist of patterns loaded once from rows that begin with "!", and finally the exact
 * address row. FindBounce uses that same exact row to judge the bounce count. SeekEmail caches the
 * looked-up row in the Current* fields and LastEmail, so repeated checks for the same address
 * reuse one query, and Reset drops that cache. The database must be open when the constructor
 * runs, because it reads the blocklist at once.
 */
using KS.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace BulkMailer
{
	public class clsExclude
	{
		/// <summary>
		/// Upper-case patterns without their leading "!", matched with Strings.StrLike against the
		/// upper-cased address.
		/// </summary>
		private List<string> Blocklist;

        private int CurrentID;
		private string CurrentReason = "";
		private int CurrentBounceCount;

		/// <summary>
		/// Address whose row the Current* fields describe; empty means nothing is cached.
		/// </summary>
		private string LastEmail = "";

		public clsExclude()
		{
			Blocklist = new List<string>();

			FillBlocklist();
		}

        /// <summary>
        /// Forces the next FindExclude or FindBounce to query the table again.
        /// </summary>
        public void Reset()
		{
			LastEmail = "";
			CurrentID = 0;
			CurrentReason = "";
			CurrentBounceCount = 0;
		}

        /// <summary>
        /// Returns true when the query ran, whether or not a row exists; a missing row zeroes the
        /// fields, so CurrentID 0 means "not listed". An empty address returns true without
        /// touching the cache, and on an exception the error is shown, false is returned and the
        /// cache is left as it was.
        /// </summary>
        public bool SeekEmail(string strEmail)
		{
			string CommandStr = "";
			OleDbCommand SqlCommand = null;
			OleDbDataReader SqlReader = null;
			if (strEmail == "") return true;
			try
			{
				CommandStr = "SELECT ID, Reason, BounceCount FROM Exclude WHERE EMail=?";
				SqlCommand = new OleDbCommand(CommandStr, Program.ExcludeDB.DBConn);
				SqlCommand.Parameters.AddWithValue("@EMail", (object)strEmail ?? DBNull.Value);
				SqlReader = SqlCommand.ExecuteReader(CommandBehavior.SingleRow);
				if (SqlReader.Read())
				{
					CurrentID = SqlReader["ID"].SafeInt();
					CurrentReason = SqlReader["Reason"].SafeString().Trim();
					CurrentBounceCount = SqlReader["BounceCount"].SafeInt();
					// A BOUNCEMAIL row with count 0 counts as one bounce, so FindBounce with
					// MaxBounceCount 1 already treats it as reached.
					if (CurrentReason.ToUpper().Trim() == "BOUNCEMAIL")
						if (CurrentBounceCount == 0) CurrentBounceCount = 1;
				}
				else
				{
					CurrentID = 0;
					CurrentReason = "";
					CurrentBounceCount = 0;
				}
				SqlReader.Close();
				// Set only after a successful read, so a failed lookup is repeated on the next
				// check.
				LastEmail = strEmail;
				return true;
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message + " (FindExclude)\r\n\r\n" + CommandStr);
			}
			finally
			{
				try { if (SqlReader != null) SqlReader.Dispose(); } catch { }
				try { if (SqlCommand != null) SqlCommand.Dispose(); } catch { }
			}

			return false;
		}

		private void FillBlocklist()
		{
			OleDbDataReader dr = null;
			try
			{
				dr = Program.ExcludeDB.ExecuteSQL("SELECT Email FROM Exclude WHERE EMail LIKE '!%'");
				var SqlReader = dr;
				if (SqlReader != null)
				{
					while (SqlReader.Read())
					{
						if (SqlReader["EMail"].SafeString().Trim() != "") Blocklist.Add(SqlReader["EMail"].SafeString().Substring(1).ToUpper());
					}
				}
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
					dr.Dispose();
				}
			}
		}

		/// <summary>
		/// Returns true for blank addresses and on the first matching rule. A row with reason
		/// BOUNCEMAIL does not exclude here, because that case is left to FindBounce. Errors are
		/// shown and give false.
		/// </summary>
		public bool FindExclude(string strEmail)
		{
			string Domain = Strings.Email2Domain(strEmail);
			string CommandStr = "";
			if (string.IsNullOrWhiteSpace(strEmail)) return true;
			OleDbCommand SqlCommand = null;
			try
			{
				CommandStr = "SELECT ID FROM Exclude WHERE EMail=?";
				SqlCommand = new OleDbCommand(CommandStr, Program.ExcludeDB.DBConn);
				// Domain-wide entries are stored as "*@" followed by the value from
				// Strings.Email2Domain.
				SqlCommand.Parameters.AddWithValue("@EMail", "*@" + Domain);
				if (SqlCommand.ExecuteScalar().SafeInt() != 0) return true;

				// Blockliste prüfen
				string UC = strEmail.ToUpper();
				foreach (var BL in Blocklist)
				{
					if (Strings.StrLike(UC, BL) == true) return true;
				}

                if (LastEmail.ToUpper() != strEmail.ToUpper())
					SeekEmail(strEmail);
				bool Found = false;
				if (CurrentID != 0)
				{
					if (CurrentReason.ToUpper() != "BOUNCEMAIL") Found = true;
				}

				return Found;
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message + " (FindExclude)\r\n\r\n" + CommandStr);
			}
			finally
			{
				try { if (SqlCommand != null) SqlCommand.Dispose(); } catch { }
			}

			return false;
		}

		#region "Bounces und Sperrliste"

		/// <summary>
		/// True only when the address row has reason BOUNCEMAIL and its count reaches
		/// MaxBounceCount: count 3 with maximum 3 gives true, count 2 gives false. An empty address
		/// gives true, and other reasons give false.
		/// </summary>
		public bool FindBounce(string strEmail, int MaxBounceCount)
		{
			string CommandStr = "";
			if (strEmail == "") return true;
			try
			{
				// Prüfung des letzten Bounce-Verhaltens
				if (LastEmail.ToUpper() != strEmail.ToUpper())
					SeekEmail(strEmail);

				bool Found = false;
				if (CurrentID != 0)
				{
					if (CurrentReason.ToUpper() == "BOUNCEMAIL") Found = CurrentBounceCount >= MaxBounceCount;
				}

				return Found;
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message + " (FindExclude)\r\n\r\n" + CommandStr);
			}

			return false;
		}

        #endregion
    }
}
