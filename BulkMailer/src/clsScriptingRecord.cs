/*
 * Wraps one address row for scripts. Field values come straight from the DataRow, and group,
 * distribution-list and interest questions are answered by querying Program.AddressDB with the
 * row's ID or Gruppe value. HiddenInit must be called before any other member. Name lookups first
 * resolve the name to an ID in a lookup table, then compare that ID with the row or look for a
 * link row. A query that throws is caught and gives false or an empty string.
 */
using KS.Common;
using KS.ErrorHandler;
using System;
using System.Data;
using System.Data.OleDb;

// ReSharper disable CheckNamespace
namespace BulkMailer
{
    public class clsScriptingRecord
    {
        /// <summary>
        /// Null until HiddenInit sets it, so any member called earlier throws
        /// NullReferenceException.
        /// </summary>
        private DataRow dr;

        /// <summary>
        /// Returns the text of a column through SafeString, while Value returns the raw cell
        /// object. An unknown column name throws from the DataRow indexer.
        /// </summary>
        public string this[string Fieldname] => dr[Fieldname].SafeString();
        public object Value(string Fieldname) => dr[Fieldname];

        /// <summary>
        /// Swaps the current record, so one instance can be pointed at each row in turn. The ref
        /// parameter is only read.
        /// </summary>
        public void HiddenInit(ref DataRow objDR) => dr = objDR;

        /// <summary>
        /// Resolves the group name to its ID in Gruppen and compares that ID with the row's Gruppe
        /// column. For example, Gruppe 4 and a group whose ID is 4 give true. A query that throws
        /// gives false, and a resolved ID of 0 gives false.
        /// </summary>
        public bool InGroup(string Group)
        {
            string SQL;
            int ThisVal;
            int CGroup = dr["Gruppe"].SafeInt();

            SQL = "select ID from Gruppen where Gruppe=" + KS.Common.Strings.ConvertNullSQL(Group);
            ThisVal = -1;
            try
            {
                ThisVal = Program.AddressDB.ExecuteScalar(SQL).SafeInt(-1);
            }
            catch (Exception)
            {
                return false;
            }

            if (ThisVal == 0)
                return false;

            if (CGroup == ThisVal)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Runs two queries: the name is resolved to its ID in Verteiler, then Adressen2Verteiler
        /// is checked for a row linking this address's ID to it. An unknown name (ID 0), a missing
        /// link or any exception gives false.
        /// </summary>
        public bool InDistribution(string Distribution)
        {
            string SQL;
            int CAdress = dr["ID"].SafeInt();
            int CVal;
            int Val;

            SQL = "select ID from Verteiler WHERE Verteiler=" + KS.Common.Strings.ConvertNullSQL(Distribution);
            Val = 0;
            try
            {
                Val = Program.AddressDB.ExecuteScalar(SQL).SafeInt();
            }
            catch (Exception)
            {
                return false;
            }

            if (Val == 0)
                return false;
            // The result is true only when the link row's AdresseID comes back above 0.
            SQL = "select AdresseID from Adressen2Verteiler WHERE (AdresseID=" + CAdress + ") AND (VerteilerID=" + Val + ")";
            CVal = 0;
            try
            {
                CVal = Program.AddressDB.ExecuteScalar(SQL).SafeInt();
            }
            catch (Exception)
            {
                return false;
            }

            if (CVal > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Runs the same two-step check as InDistribution, against Interessen and the
        /// Adressen2Interessen link table.
        /// </summary>
        public bool HasInterest(string Interest)
        {
            string SQL;
            int CAdress = dr["ID"].SafeInt();
            int CVal;
            int Val;

            SQL = "select ID from Interessen WHERE Interesse=" + KS.Common.Strings.ConvertNullSQL(Interest);
            Val = 0;
            try
            {
                Val = Program.AddressDB.ExecuteScalar(SQL).SafeInt();
            }
            catch (Exception)
            {
                return false;
            }
            if (Val == 0)
                return false;

            SQL = "select AdresseID from Adressen2Interessen WHERE (AdresseID=" + CAdress + ") AND (InteresseID=" + Val + ")";
            CVal = 0;
            try
            {
                CVal = Program.AddressDB.ExecuteScalar(SQL).SafeInt();
            }
            catch (Exception)
            {
                return false;
            }
            if (CVal > 0)
                return true;
            else
                return false;
        }

        public string GetInterests() => GetInterestsEx(", ");

        /// <summary>
        /// Joins the names of the interests linked to this address, with Delimiter only between
        /// names. Interests A and B with ", " give "A, B", and none give "". An exception ends the
        /// loop and returns what was joined so far. The reader is disposed in finally either way.
        /// </summary>
        public string GetInterestsEx(string Delimiter)
        {
            string SQL;
            int CAdress = dr["ID"].SafeInt();
            OleDbDataReader objDR = null;
            string ReturnResult = "";

            SQL = "SELECT Adressen2Interessen.AdresseID, Interessen.Interesse FROM Interessen INNER JOIN Adressen2Interessen ON Interessen.ID = Adressen2Interessen.InteresseID WHERE AdresseID=" + CAdress;
            try
            {
                objDR = Program.AddressDB.ExecuteSQL(SQL);
                while (objDR.Read())
                {
                    if (ReturnResult != "")
                        ReturnResult += Delimiter;
                    ReturnResult += objDR["Interesse"].ToString();
                }
            }
            catch (Exception)
            { }
            finally
            {
                if (objDR != null)
                    objDR.Dispose();
            }
            return ReturnResult;
        }

        public string GetDistributions() => GetDistributionsEx(", ");

        /// <summary>
        /// Works like GetInterestsEx, but for the Verteiler names linked through
        /// Adressen2Verteiler.
        /// </summary>
        public string GetDistributionsEx(string Delimiter)
        {
            string SQL;
            int CAdress = dr["ID"].SafeInt();
            OleDbDataReader objDR = null;
            string ReturnResult = "";

            SQL = "SELECT Adressen2Verteiler.AdresseID, Verteiler.Verteiler FROM Verteiler INNER JOIN Adressen2Verteiler ON Verteiler.ID = Adressen2Verteiler.VerteilerID WHERE AdresseID=" + CAdress;
            try
            {
                objDR = Program.AddressDB.ExecuteSQL(SQL);
                while (objDR.Read())
                {
                    if (ReturnResult != "")
                        ReturnResult += Delimiter;
                    ReturnResult += objDR["Verteiler"].ToString();
                }
            }
            catch
            { }
            finally
            {
                if (objDR != null)
                    objDR.Dispose();
            }
            return ReturnResult;
        }

        /// <summary>
        /// Gives "" when the query throws or returns null, because ToString on null throws inside
        /// the try and that exception is caught.
        /// </summary>
        public string GetGroup()
        {
            string SQL;
            int CGroup = dr["Gruppe"].SafeInt();
            object objVal;
            string ReturnResult = "";

            SQL = "SELECT Gruppe FROM Gruppen WHERE ID=" + CGroup;
            try
            {
                objVal = Program.AddressDB.ExecuteScalar(SQL);
                ReturnResult = objVal.ToString();
            }
            catch (Exception)
            { }
            return ReturnResult;
        }
    }
}
