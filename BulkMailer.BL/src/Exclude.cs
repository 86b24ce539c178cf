/*
 * Reads and writes single rows of the Exclude table, holding Email, Reason and BounceCount with
 * changed flags, plus a created value that has no flag. Insert and update write only the flagged
 * columns. The exception is created, which is always written on insert with the current time and
 * never on update, so a row keeps its first timestamp. Loading a row assigns through the
 * properties and so marks every field changed, which means an update after GetExclude writes all
 * three loaded values back.
 */
using System;
using KS.Common;
using System.Data.OleDb;

namespace BulkMailer.BL
{
    public class Exclude : BLBase
    {
        private int pID;
        private string pEmail;
        private bool pEmailChanged;
        private string pReason;
        private bool pReasonChanged;
        private int pBounceCount;
        private bool pBounceCountChanged;
        /// <summary>
        /// Public and without a changed flag; InsertExclude and UpdateExclude switch its column on
        /// and off instead.
        /// </summary>
        public object created;

        protected override string TableName()
        {
            return "Exclude";
        }

        public int ID
        {
            get { return pID; }
        }

        public string Email
        {
            set
            {
                pEmail = value;
                pEmailChanged = true;
            }
            get { return pEmail; }
        }

        public string Reason
        {
            set
            {
                pReason = value;
                pReasonChanged = true;
            }
            get { return pReason; }
        }

        public int BounceCount
        {
            set
            {
                pBounceCount = value;
                pBounceCountChanged = true;
            }
            get { return pBounceCount; }
        }

        public Exclude(clsAccessDatabse DB)
            : base(DB)
        {
        }

        public override void Reset()
        {
            pEmail = "";
            pEmailChanged = false;
            pReason = "";
            pReasonChanged = false;
            pBounceCount = 0;
            pBounceCountChanged = false;
            created = null;
        }

        protected override void AddColumns()
        {
            SQL.AddColumn("Email");
            SQL.AddColumn("Reason");
            SQL.AddColumn("BounceCount", SQLBuilderTypes.Numeric, false);
            SQL.AddColumn("created", SQLBuilderTypes.DateTime, true);
        }

        protected override void SetDataValues()
        {
            SQL.AddValue("Email", pEmail);
            SQL.AddValue("Reason", pReason);
            SQL.AddValue("BounceCount", pBounceCount);
            SQL.AddValue("created", created);
        }

        private void SetColumnsActive()
        {
            SQL.SetColumnActive("Email", pEmailChanged);
            SQL.SetColumnActive("Reason", pReasonChanged);
            SQL.SetColumnActive("BounceCount", pBounceCountChanged);
        }

        /// <summary>
        /// Returns the new row's identity via LastIdentity, or 0 when no row was inserted.
        /// </summary>
        public int InsertExclude()
        {
            InitSQL();
            SetColumnsActive();
            SQL.SetColumnActive("created", true);
            // Assigned before SetData so that SetDataValues puts this timestamp, not the null left
            // by Reset, into the insert.
            created = DateTime.Now;

            SetData();
            if (SQL.OLEDBInsertCommandObject(false).ExecuteNonQuery() == 0)
            {
                return 0;
            }

            return pDB.LastIdentity(TableName());

        }
        public int UpdateExclude(int ExcludeID)
        {
            InitSQL();
            SetColumnsActive();
            // Leaves created out of every update, so the stored creation time is kept even if the
            // field was changed.
            SQL.SetColumnActive("created", false);

            SetData();
            return SQL.OLEDBUpdateCommandObject("ID=" + ExcludeID.ToString()).ExecuteNonQuery();
        }

        public bool GetExclude(int ExcludeID)
        {
            string strSQL = "select * from " + TableName() + " WHERE ID=" + ExcludeID.ToString();
            return GetExcludeSQL(strSQL);

        }

        /// <summary>
        /// Resets all fields, then returns true only when a row is found; a query error also yields
        /// false instead of throwing.
        /// </summary>
        private bool GetExcludeSQL(string strSQL)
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
                    this.Email = dtrData["Email"].SafeString();
                    this.Reason = dtrData["Reason"].SafeString();
                    this.BounceCount = dtrData["BounceCount"].SafeInt();
                    // Kept as the raw field object, not converted like the other columns.
                    this.created = dtrData["created"];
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
