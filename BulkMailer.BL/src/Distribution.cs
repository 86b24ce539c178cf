/*
 * Maintains rows of the Adressen2Verteiler link table, each pairing an AdresseID with a
 * VerteilerID, through the connection of the clsAccessDatabse passed in. GetDistributions reads
 * one address's IDs and SaveDistributions replaces them with a given array. AddDistributions
 * resolves delimited names against the Verteiler table, creating missing entries through
 * DistributionList when asked, and then adds link rows. Statements join pDB.Transaction only when
 * one is open, so a save's delete and inserts succeed or fail together only inside a transaction
 * the caller began.
 */
using System;
using KS.Common;
using System.Collections;
using System.Data.OleDb;

namespace BulkMailer.BL
{
    public class Distribution
    {
        const string C_Tablename = "Adressen2Verteiler";
        clsAccessDatabse pDB;

        public Distribution(clsAccessDatabse DB) 
        {
            pDB = DB;
        }

        /// <summary>
        /// Returns the address's VerteilerID values as boxed ints in ascending order, or an empty
        /// array when it has none; the reader is closed in finally even when reading throws.
        /// </summary>
        public object[] GetDistributions(int AddressID) 
        {
            string strSQL = "select VerteilerID from " + C_Tablename + " Where (AdresseID=" + AddressID.ToString() + ") ORDER BY VerteilerID";
            OleDbDataReader dtrData = null;

            try
            {
                dtrData = pDB.ExecuteSQL(strSQL);
                ArrayList arrData = new ArrayList();
                while (dtrData.Read())
                {
                    arrData.Add(dtrData["VerteilerID"].SafeInt());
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

        public void DeleteDistributions(int AddressID)
        {
            if (AddressID != 0)
            {
                pDB.ExecuteUpdateSQL("delete from " + C_Tablename + " WHERE AdresseID=" + AddressID.ToString());
            }
        }

        /// <summary>
        /// Each piece from Strings.Split is trimmed, blank pieces are skipped, and the rest are
        /// matched by exact name, so a piece " News " is looked up as "News". A name with no row is
        /// created only when CreateNew is true and is otherwise dropped. No existing link is
        /// checked, so a name given twice tries a second insert.
        /// </summary>
        public void AddDistributions(int AddressID, string Distributions, string Delimiter, bool CreateNew) 
        {
            int DistributionID = 0;
            DistributionList pVert = null;
            SQLBuilder sqlNew = null;

            string[] DistributionNames = Strings.Split(Distributions, Delimiter);
            try
            {
                foreach (string DistributionName in DistributionNames)
                {
                    if (DistributionName.Trim() != "")
                    {
                        DistributionID = pDB.ExecuteScalar("select ID from Verteiler where Verteiler=" + DistributionName.Trim().ConvertNullSQL()).SafeInt();
                        if (DistributionID == 0)
                        {
                            if(CreateNew)
                            {
                                // One DistributionList is made on first need and Reset between
                                // names, so each insert starts from a cleared value and flag.
                                if (pVert == null)
                                {
                                    pVert = new DistributionList(pDB);
                                }
                                else
                                {
                                    pVert.Reset();
                                }
                                pVert.Verteiler = DistributionName.Trim();
                                // A result of 0 means no row was inserted, and the link below is
                                // then skipped.
                                DistributionID = pVert.InsertDistribution();
                            }
                        }

                        if (DistributionID > 0)
                        {
                            // Built once, bound to the connection and the transaction current at
                            // that moment; later rows only reset its data.
                            if (sqlNew == null)
                            {
                                sqlNew = new SQLBuilder(C_Tablename, pDB.DBConn, pDB.Transaction);
                                sqlNew.AddColumn("AdresseID", SQLBuilderTypes.Numeric);
                                sqlNew.AddColumn("VerteilerID", SQLBuilderTypes.Numeric);
                            }
                            else
                            {
                                sqlNew.ResetData();
                            }
                            sqlNew.AddValue("AdresseID", AddressID);
                            sqlNew.AddValue("VerteilerID", DistributionID);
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
                if (pVert != null)
                {
                    pVert.Dispose();
                }

                if (sqlNew != null)
                {
                    sqlNew.Dispose();
                }
            }

        }

        /// <summary>
        /// Deletes all of the address's rows and then inserts one per ID, so AddressID 7 with {2,
        /// 5} ends with exactly (7,2) and (7,5). A null array only clears. With AddressID 0 nothing
        /// is deleted, but the rows are still inserted with AdresseID 0.
        /// </summary>
        public void SaveDistributions(int AddressID, object[] DistributionIDs)
        {
            if (AddressID != 0)
            {
                pDB.ExecuteUpdateSQL("delete from " + C_Tablename + " WHERE AdresseID=" + AddressID.ToString());
            }

            if (DistributionIDs != null)
            {
                SQLBuilder sqlNew = null;

                try
                {
                    sqlNew = new SQLBuilder(C_Tablename, pDB.DBConn, pDB.Transaction);
                    sqlNew.AddColumn("AdresseID", SQLBuilderTypes.Numeric);
                    sqlNew.AddColumn("VerteilerID", SQLBuilderTypes.Numeric);

                    // Each element is unboxed to int, so the array must hold boxed ints like those
                    // GetDistributions returns; any other element type throws
                    // InvalidCastException.
                    foreach (int DistributionID in DistributionIDs)
                    {
                        sqlNew.ResetData();
                        sqlNew.AddValue("AdresseID", AddressID);
                        sqlNew.AddValue("VerteilerID", DistributionID);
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
