/*
 * Reads and writes single rows of the Interessen table in the same way DistributionList handles
 * Verteiler: Interesse has a changed flag, and insert and update write the column only when it was
 * set after the last Reset. GetInterest fills the value through the property, which sets the flag,
 * so an update right after loading writes the loaded name back.
 */
using KS.Common;
using System.Data.OleDb;

namespace BulkMailer.BL
{
    public class InterestList : BLBase
    {
        private int pID;
        private string pInteresse;
        private bool pInteresseChanged;

        protected override string TableName()
        {
            return "Interessen";
        }

        public int ID
        {
            get { return pID; }
        }

        public string Interesse
        {
            set
            {
                pInteresse = value;
                pInteresseChanged = true;
            }
            get { return pInteresse; }
        }

        public InterestList(clsAccessDatabse DB)
            : base(DB)
        {
        }

        /// <summary>
        /// pID is not cleared here; GetInterestSQL sets it to 0 before reading.
        /// </summary>
        public override void Reset()
        {
            pInteresse = "";
            pInteresseChanged = false;
        }

        protected override void AddColumns()
        {
            SQL.AddColumn("Interesse");
        }

        protected override void SetDataValues()
        {
            SQL.AddValue("Interesse", pInteresse);
        }

        private void SetColumnsActive()
        {
            SQL.SetColumnActive("Interesse", pInteresseChanged);
        }

        /// <summary>
        /// Returns the new ID from LastIdentity after a successful insert, or 0 when no row was
        /// inserted; pID stays as it was.
        /// </summary>
        public int InsertInterest()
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
        public int UpdateInterest(int InterestID)
        {
            InitSQL();
            SetColumnsActive();

            SetData();
            return SQL.OLEDBUpdateCommandObject("ID=" + InterestID.ToString()).ExecuteNonQuery();
        }

        /// <summary>
        /// Removes only the Interessen row; Adressen2Interessen rows with that InteresseID remain.
        /// </summary>
        public int DeleteInterest(int InterestID)
        {
            InitSQL();
            return SQL.OLEDBDeleteCommandObject("ID=" + InterestID.ToString(), false).ExecuteNonQuery();
        }

        public bool GetInterest(int InterestID)
        {
            string strSQL = "select * from " + TableName() + " WHERE ID=" + InterestID.ToString();
            return GetInterestSQL(strSQL);

        }

        /// <summary>
        /// Returns true when a row was read, and false when none matched or any exception was
        /// thrown.
        /// </summary>
        private bool GetInterestSQL(string strSQL)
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
                    this.Interesse = dtrData["Interesse"].SafeString();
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
