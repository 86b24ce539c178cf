/*
 * Maintains the Adressen2Interessen link table, which pairs AdresseID with InteresseID, in the
 * same way Distribution handles Adressen2Verteiler. GetInterests reads an address's IDs and
 * SaveInterests replaces them. AddInterests looks up delimited names in Interessen, inserts
 * missing ones through InterestList when CreateNew is set, and adds a link row for each resolved
 * ID. Commands join pDB.Transaction only when one is open, so a delete followed by inserts is
 * all-or-nothing only inside a transaction the caller began.
 */
using System;
using KS.Common;
using System.Collections;
using System.Data.OleDb;

namespace BulkMailer.BL
{
    public class Interest
    {
        const string C_Tablename = "Adressen2Interessen";
        clsAccessDatabse pDB;

        public Interest(clsAccessDatabse DB) 
        {
            pDB = DB;
        }

        /// <summary>
        /// Returns the address's InteresseID values as boxed ints, smallest first, or an empty
        /// array; the reader is closed in finally even when reading fails.
        /// </summary>
        public object[] GetInterests(int AddressID) 
        {
            string strSQL = "select InteresseID from " + C_Tablename + " Where (AdresseID=" + AddressID.ToString() + ") ORDER BY InteresseID";
            OleDbDataReader dtrData = null;

            try
            {
                dtrData = pDB.ExecuteSQL(strSQL);
                ArrayList arrData = new ArrayList();
                while (dtrData.Read())
                {
                    arrData.Add(dtrData["InteresseID"].SafeInt());
                }

                return arrData.ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dtrData != null)
                {
                    dtrData.Close();
                    dtrData.Dispose();
                }
            }
       }

        public void DeleteInterests(int AddressID)
        {
            if (AddressID != 0)
            {
                pDB.ExecuteUpdateSQL("delete from " + C_Tablename + " WHERE AdresseID=" + AddressID.ToString());
            }
        }

        /// <summary>
        /// Each piece from Strings.Split is trimmed and blank pieces are skipped; the rest are
        /// matched by exact name, so " Sport " is looked up as "Sport". Unknown names are created
        /// only when CreateNew is true and are ignored otherwise. No existing link is checked, so
        /// repeating a name attempts a second insert.
        /// </summary>
        public void AddInterests(int AddressID, string Interests, string Delimiter, bool CreateNew) 
        {
            int InterestID = 0;
            InterestList pInterest = null;
            SQLBuilder sqlNew = null;

            string[] InterestNames = Strings.Split(Interests, Delimiter);
            try
            {
                foreach (string InterestName in InterestNames)
                {
                    if (InterestName.Trim() != "")
                    {
                        InterestID = pDB.ExecuteScalar("select ID from Interessen where Interesse=" + InterestName.Trim().ConvertNullSQL()).SafeInt();
                        if (InterestID == 0)
                        {
                            if (CreateNew)
                            {
                                // The InterestList is created once and Reset between names, so
                                // each insert starts from a cleared value and flag.
                                if (pInterest == null)
                                {
                                    pInterest = new InterestList(pDB);
                                }
                                else
                                {
                                    pInterest.Reset();
                                }
                                pInterest.Interesse = InterestName.Trim();
                                // A result of 0 means no row was inserted, and the link below is
                                // then skipped.
                                InterestID = pInterest.InsertInterest();
                            }
                        }

                        if (InterestID > 0)
                        {
                            // Built once with the connection and transaction of that moment; later
                            // rows reuse it after ResetData.
                            if (sqlNew == null)
                            {
                                sqlNew = new SQLBuilder(C_Tablename, pDB.DBConn, pDB.Transaction);
                                sqlNew.AddColumn("AdresseID", SQLBuilderTypes.Numeric);
                                sqlNew.AddColumn("InteresseID", SQLBuilderTypes.Numeric);
                            }
                            else
                            {
                                sqlNew.ResetData();
                            }
                            sqlNew.AddValue("AdresseID", AddressID);
                            sqlNew.AddValue("InteresseID", InterestID);
                            sqlNew.OLEDBInsertCommandObject(false).ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (pInterest != null)
                {
                    pInterest.Dispose();
                }

                if (sqlNew != null)
                {
                    sqlNew.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes all of the address's rows and then inserts one per ID, so AddressID 3 with {1,
        /// 4} leaves exactly (3,1) and (3,4). A null array just clears. AddressID 0 skips the
        /// delete, but the inserts still run with AdresseID 0.
        /// </summary>
        public void SaveInterests(int AddressID, object[] InterestIDs)
        {
            if (AddressID != 0)
            {
                pDB.ExecuteUpdateSQL("delete from " + C_Tablename + " WHERE AdresseID=" + AddressID.ToString());
            }

            if (InterestIDs != null)
            {
                SQLBuilder sqlNew = null;

                try
                {
                    sqlNew = new SQLBuilder(C_Tablename, pDB.DBConn, pDB.Transaction);
                    sqlNew.AddColumn("AdresseID", SQLBuilderTypes.Numeric);
                    sqlNew.AddColumn("InteresseID", SQLBuilderTypes.Numeric);

                    // Unboxing to int means every element must be a boxed int, as GetInterests
                    // returns; other types throw InvalidCastException.
                    foreach (int InterestID in InterestIDs)
                    {
                        sqlNew.ResetData();
                        sqlNew.AddValue("AdresseID", AddressID);
                        sqlNew.AddValue("InteresseID", InterestID);
                        sqlNew.OLEDBInsertCommandObject(true).ExecuteNonQuery();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (sqlNew != null)
                    {
                        sqlNew.Dispose();
                    }
                }
            }
        }

    }
}
