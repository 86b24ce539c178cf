/*
 * Reads and writes single rows of the Verteiler table through the BLBase SQL builder, pairing the
 * Verteiler value with a changed flag. Insert and update enable only the columns whose flag is
 * set, so a value left untouched since Reset is not written. Loading a row sets the value through
 * the property, which marks it changed, so a later UpdateDistribution writes the loaded value
 * back.
 */
using KS.Common;
using System.Data.OleDb;

namespace BulkMailer.BL
{
    public class DistributionList : BLBase
    {
        private int pID;
        private string pVerteiler;
        private bool pVerteilerChanged;

        protected override string TableName()
        {
            return "Verteiler";
        }

        public int ID
        {
            get { return pID; }
        }

        public string Verteiler
        {
            set
            {
                pVerteiler = value;
                pVerteilerChanged = true;
            }
            get { return pVerteiler; }
        }

        public DistributionList(clsAccessDatabse DB)
            : base(DB)
        {
        }

        /// <summary>
        /// Clears the value and its flag but not pID, which GetDistributionSQL zeroes itself.
        /// </summary>
        public override void Reset()
        {
            pVerteiler = "";
            pVerteilerChanged = false;
        }

        protected override void AddColumns()
        {
            SQL.AddColumn("Verteiler");
        }

        protected override void SetDataValues()
        {
            SQL.AddValue("Verteiler", pVerteiler);
        }

        private void SetColumnsActive()
        {
            SQL.SetColumnActive("Verteiler", pVerteilerChanged);
        }

        /// <summary>
        /// Returns the new row's identity from LastIdentity, or 0 when the insert affects no row;
        /// pID is not updated.
        /// </summary>
        public int InsertDistribution()
        {
            InitSQL();
            SetColumnsActive();

            SetData();
            if (SQL.OLEDBInsertCommandObject(false).ExecuteNonQuery() == 0)
            {
                return 0;
            }

            return pDB.LastIdentity(TableName());

        }
        public int UpdateDistribution(int DistributionID)
        {
            InitSQL();
            SetColumnsActive();

            SetData();
            return SQL.OLEDBUpdateCommandObject("ID=" + DistributionID.ToString()).ExecuteNonQuery();
        }

        /// <summary>
        /// Removes only the Verteiler row; Adressen2Verteiler rows that point to it are left in
        /// place.
        /// </summary>
        public int DeleteDistribution(int DistributionID)
        {
            InitSQL();
            return SQL.OLEDBDeleteCommandObject("ID=" + DistributionID.ToString(), false).ExecuteNonQuery();
        }

        public bool GetDistribution(int DistributionID)
        {
            string strSQL = "select * from " + TableName() + " WHERE ID=" + DistributionID.ToString();
            return GetDistributionSQL(strSQL);

        }

        /// <summary>
        /// Returns true when the query yields a row, and false when it yields none or throws; only
        /// the first row is read.
        /// </summary>
        private bool GetDistributionSQL(string strSQL)
        {
            this.Reset();
            bool bReturn = false;
            OleDbDataReader dtrData = null;

            pID = 0;

            try
            {
                dtrData = pDB.ExecuteSQL(strSQL);
                if (dtrData.Read())
                {
                    bReturn = true;
                    pID = dtrData["ID"].SafeInt();
                    this.Verteiler = dtrData["Verteiler"].SafeString();
                }
                dtrData.Close();

                return bReturn;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (dtrData != null)
                {
                    dtrData.Dispose();
                }
            }
        }
    }
}
