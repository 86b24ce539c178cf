/*
 * Reads and writes single rows of the Gruppen table, holding Gruppe and AnredeArt with changed
 * flags that decide which columns an insert or update writes. Loading a row goes through the
 * properties and sets both flags, so a later UpdateGroup writes both loaded values back.
 * DeleteGroup moves addresses to group 1 before it deletes, and it refuses to delete group 1
 * itself.
 */
using KS.Common;
using System.Data.OleDb;

namespace BulkMailer.BL
{
    public class GroupList : BLBase
    {
        private int pID;
        private string pGruppe;
        private bool pGruppeChanged;
        private int pAnredeArt;
        private bool pAnredeArtChanged;

        protected override string TableName()
        {
            return "Gruppen";
        }

        public int ID
        {
            get { return pID; }
        }

        public string Gruppe
        {
            set
            {
                pGruppe = value;
                pGruppeChanged = true;
            }
            get { return pGruppe; }
        }

        public int AnredeArt
        {
            set
            {
                pAnredeArt = value;
                pAnredeArtChanged = true;
            }
            get { return pAnredeArt; }
        }

        public GroupList(clsAccessDatabse DB)
            : base(DB)
        {
        }

        /// <summary>
        /// Clears both values and flags but leaves pID, which GetGroupSQL zeroes separately.
        /// </summary>
        public override void Reset()
        {
            pGruppe = "";
            pGruppeChanged = false;
            pAnredeArt= 0;
            pAnredeArtChanged = false;
        }

        protected override void AddColumns()
        {
            SQL.AddColumn("Gruppe");
            SQL.AddColumn("AnredeArt", SQLBuilderTypes.Numeric, false, 2, 1);
        }

        protected override void SetDataValues()
        {
            SQL.AddValue("Gruppe", pGruppe);
            SQL.AddValue("AnredeArt", pAnredeArt);
        }

        private void SetColumnsActive()
        {
            SQL.SetColumnActive("Gruppe", pGruppeChanged);
            SQL.SetColumnActive("AnredeArt", pAnredeArtChanged);
        }

        /// <summary>
        /// Returns the new row's identity via LastIdentity, or 0 when the insert affects no row.
        /// </summary>
        public int InsertGroup()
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
        /// <summary>
        /// Returns the affected row count, which is 0 when no row has that ID.
        /// </summary>
        public int UpdateGroup(int GroupID)
        {
            InitSQL();
            SetColumnsActive();

            SetData();
            return SQL.OLEDBUpdateCommandObject("ID=" + GroupID.ToString()).ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the number of group rows deleted, which is 0 for group 1. Deleting group 4, for
        /// example, first runs update Adressen Set Gruppe=1 where Gruppe=4 and then deletes row
        /// ID=4. The two statements succeed or fail together only inside a transaction the caller
        /// opened on pDB.
        /// </summary>
        public int DeleteGroup(int GroupID)
        {
            InitSQL();

            // Addresses in the deleted group are moved to group 1 first, so none keeps an ID that
            // no longer exists. Group 1 itself is not deleted, since it is where they go.
            if (GroupID == 1)
            {
                return 0;
            }
            pDB.ExecuteUpdateSQL("update Adressen Set Gruppe=1 where Gruppe=" + GroupID.ToString());

            return SQL.OLEDBDeleteCommandObject("ID=" + GroupID.ToString(), false).ExecuteNonQuery();
        }

        public bool GetGroup(int GroupID)
        {
            string strSQL = "select * from " + TableName() + " WHERE ID=" + GroupID.ToString();
            return GetGroupSQL(strSQL);

        }

        /// <summary>
        /// Returns true when a row is read, and false when none matches or the query throws.
        /// </summary>
        private bool GetGroupSQL(string strSQL)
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
                    this.Gruppe = dtrData["Gruppe"].SafeString();
                    this.AnredeArt = dtrData["AnredeArt"].SafeInt();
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
