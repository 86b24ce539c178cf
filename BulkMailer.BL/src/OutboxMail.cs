/*
 * Maps one row of the Mails table in an OleDb database onto an outbox mail object, keeping a value
 * and a changed flag for each column. Property setters record which columns were touched.
 * InsertMail and UpdateMail run InitSQL, then SetColumnsActive, then SetData, and execute an
 * insert or an update keyed by ID, so only touched columns are written. GetMail reads a row by ID
 * back through the same setters after a Reset.
 */
using KS.Common;
using System;
using System.Data.OleDb;

namespace BulkMailer.BL
{
    /// <summary>
    /// Business object for one outgoing mail; the database handle and the SQL builder come from
    /// BLBase.
    /// </summary>
    public class OutboxMail:BLBase
    {
        /// <summary>
        /// Has no setter; it is filled only when a row is loaded, and InsertMail returns the new
        /// key rather than storing it here.
        /// </summary>
        private int pID;
        private string pMailing;
        /// <summary>
        /// Each value field is paired with a Changed flag that its setter raises. SetColumnsActive
        /// reads these flags so that inserts and updates include only the columns a caller
        /// assigned.
        /// </summary>
        private bool pMailingChanged = false;
        private int pMailingID = 0;
        private bool pMailingIDChanged = false;
        private string pEmail;
        private bool pEmailChanged = false;
        private string pName;
        private bool pNameChanged = false;
        private string pBetreff;
        private bool pBetreffChanged = false;
        private bool pHasAttachments = false;
        private bool pHasAttachmentsChanged = false;
        private int pMessageType = 0;
        private bool pMessageTypeChanged = false;
        private string pTempGUID;
        private bool pTempGUIDChanged = false;
        private string pBCC;
        private bool pBCCChanged = false;
        /// <summary>
        /// Zero stands for "no count": SetDataValues writes it as a database null instead of 0.
        /// </summary>
        private int pBCCCount = 0;
        private bool pBCCCountChanged = false;
        /// <summary>
        /// Kept as object, not DateTime, so it can hold exactly what the reader returned, including
        /// DBNull.Value for an empty column.
        /// </summary>
        private Object pLastSent = null;
        private bool pLastSentChanged = false;
        private int pSendCount = 0;
        private bool pSendCountChanged = false;
        private string pEmailDomain;
        private bool pEmailDomainChanged = false;
        private string pLastError;
        private bool pLastErrorChanged = false;
        private string pBodyFilePath;
        private bool pBodyFilePathChanged = false;
        private string pPlaintextFilePath;
        private bool pPlaintextFilePathChanged = false;
        private bool pSent = false;
        private bool pSentChanged = false;

        /// <summary>
        /// The same name feeds the SELECT in GetMail and the LastIdentity lookup after an insert,
        /// so both stay on one table.
        /// </summary>
        protected override string TableName()
        {
            return "Mails";
        }

        public int ID
        {
            get
            {
                return pID;
            }
        }

        public string Mailing
        {
            get
            {
                return pMailing;
            }
            set {
                pMailing = value;
                pMailingChanged = true;
            }
        }

        public int MailingID
        {
            get
            {
                return pMailingID;
            }
            set {
                pMailingID = value;
                pMailingIDChanged = true;
            }
        }

        public string Email
        {
            get
            {
                return pEmail;
            }
            set {
                pEmail = value;
                pEmailChanged = true;
            }
        }

        public string Name
        {
            get
            {
                return pName;
            }
            set {
                pName = value;
                pNameChanged = true;
            }
        }

        public string Betreff
        {
            get
            {
                return pBetreff;
            }
            set {
                pBetreff = value;
                pBetreffChanged = true;
            }
        }

        public bool HasAttachments
        {
            get
            {
                return pHasAttachments;
            }
            set {
                pHasAttachments = value;
                pHasAttachmentsChanged = true;
            }
        }

        public int MessageType
        {
            get
            {
                return pMessageType;
            }
            set {
                pMessageType = value;
                pMessageTypeChanged = true;
            }
        }

        public string TempGUID
        {
            get
            {
                return pTempGUID;
            }
            set {
                pTempGUID = value;
                pTempGUIDChanged = true;
            }
        }

        public string BCC
        {
            get
            {
                return pBCC;
            }
            set {
                pBCC = value;
                pBCCChanged = true;
            }
        }

        public int BCCCount
        {
            get
            {
                return pBCCCount;
            }
            set {
                pBCCCount = value;
                pBCCCountChanged = true;
            }
        }

        /// <summary>
        /// The setter accepts any object, so a caller can assign a date or a database null and it
        /// passes straight to the builder.
        /// </summary>
        public Object LastSent
        {
            get
            {
                return pLastSent;
            }
            set {
                pLastSent = value;
                pLastSentChanged = true;
            }
        }

        public int SendCount
        {
            get
            {
                return pSendCount;
            }
            set {
                pSendCount = value;
                pSendCountChanged = true;
            }
        }

        public string EmailDomain
        {
            get
            {
                return pEmailDomain;
            }
            set {
                pEmailDomain = value;
                pEmailDomainChanged = true;
            }
        }

        public string LastError
        {
            get
            {
                return pLastError;
            }
            set {
                pLastError = value;
                pLastErrorChanged = true;
            }
        }

        public string BodyFilePath
        {
            get
            {
                return pBodyFilePath;
            }
            set {
                pBodyFilePath = value;
                pBodyFilePathChanged = true;
            }
        }

        public string PlaintextFilePath
        {
            get
            {
                return pPlaintextFilePath;
            }
            set {
                pPlaintextFilePath = value;
                pPlaintextFilePathChanged = true;
            }
        }

        public bool Sent
        {
            get
            {
                return pSent;
            }
            set {
                pSent = value;
                pSentChanged = true;
            }
        }

        /// <summary>
        /// The database handle goes to the base class, where it is used as pDB to run reads and to
        /// fetch the last identity.
        /// </summary>
        public OutboxMail(clsAccessDatabse DB):base(DB)
        {

        }

        /// <summary>
        /// Restores every value to its default and clears every Changed flag, so a later write
        /// sends nothing until properties are set again. pID is not touched here, which is why
        /// GetMailSQL zeroes it itself.
        /// </summary>
        public override void Reset()
        {
            this.pMailing = "";
            this.pMailingChanged = false;
            this.pMailingID = 0;
            this.pMailingIDChanged = false;
            this.pEmail = "";
            this.pEmailChanged = false;
            this.pName = "";
            this.pNameChanged = false;
            this.pBetreff = "";
            this.pBetreffChanged = false;
            this.pHasAttachments = false;
            this.pHasAttachmentsChanged = false;
            this.pMessageType = 0;
            this.pMessageTypeChanged = false;
            this.pTempGUID = "";
            this.pTempGUIDChanged = false;
            this.pBCC = "";
            this.pBCCChanged = false;
            this.pBCCCount = 0;
            this.pBCCCountChanged = false;
            this.pLastSent = null;
            this.pLastSentChanged = false;
            this.pSendCount = 0;
            this.pSendCountChanged = false;
            this.pEmailDomain = "";
            this.pEmailDomainChanged = false;
            this.pLastError = "";
            this.pLastErrorChanged = false;
            this.pBodyFilePath = "";
            this.pBodyFilePathChanged = false;
            this.pPlaintextFilePath = "";
            this.pPlaintextFilePathChanged = false;
            this.pSent = false;
            this.pSentChanged = false;
        }

        /// <summary>
        /// Registers the name and type of each column with the SQL builder. The names must match
        /// those in SetDataValues and SetColumnsActive, or a value or flag would refer to no
        /// column.
        /// </summary>
        protected override void AddColumns()
        {
            SQL.AddColumn("Mailing");
            SQL.AddColumn("MailingID", SQLBuilderTypes.Number, false, 2, 0);
            SQL.AddColumn("Email");
            SQL.AddColumn("Name");
            SQL.AddColumn("Betreff");
            SQL.AddColumn("HasAttachments", SQLBuilderTypes.Bool, false);
            SQL.AddColumn("MessageType", SQLBuilderTypes.Number, false, 2, 0);
            SQL.AddColumn("TempGUID", SQLBuilderTypes.Text, true, 80);
            SQL.AddColumn("BCC", SQLBuilderTypes.Memo);
            SQL.AddColumn("BCCCount", SQLBuilderTypes.Number, true, 2, null);
            SQL.AddColumn("LastSent", SQLBuilderTypes.Date, true);
            SQL.AddColumn("SendCount", SQLBuilderTypes.Number, false, 2, 0);
            SQL.AddColumn("EmailDomain");
            SQL.AddColumn("LastError");
            SQL.AddColumn("BodyFilePath");
            SQL.AddColumn("PlaintextFilePath");
            SQL.AddColumn("Sent", SQLBuilderTypes.Bool, false,1,false);
        }

        /// <summary>
        /// Supplies a value for every column, changed or not; which ones reach the statement
        /// depends on the active state set in SetColumnsActive.
        /// </summary>
        protected override void SetDataValues()
        {
            SQL.AddValue("Mailing", this.pMailing);
            SQL.AddValue("MailingID", this.pMailingID);
            SQL.AddValue("Email", this.pEmail);
            SQL.AddValue("Name", this.pName);
            SQL.AddValue("Betreff", this.pBetreff);
            SQL.AddValue("HasAttachments", this.pHasAttachments);
            SQL.AddValue("MessageType", this.pMessageType);
            SQL.AddValue("TempGUID", this.pTempGUID);
            SQL.AddValue("BCC", this.pBCC);
            // A BCCCount of 0 is stored as null, so a mail with no BCC count leaves the column
            // empty instead of holding 0.
            if (this.pBCCCount == 0)
            {
                SQL.AddValue("BCCCount", null);
            }
            else
            {
                SQL.AddValue("BCCCount", this.pBCCCount);
            }

            // Passed on as is, so a DBNull.Value loaded from the database is written back
            // unchanged.
            SQL.AddValue("LastSent", pLastSent);
            SQL.AddValue("SendCount", this.pSendCount);
            SQL.AddValue("EmailDomain", this.pEmailDomain);
            SQL.AddValue("LastError", this.pLastError);
            SQL.AddValue("BodyFilePath", this.pBodyFilePath);
            SQL.AddValue("PlaintextFilePath", this.pPlaintextFilePath);
            SQL.AddValue("Sent", this.pSent);
        }
        /// <summary>
        /// Turns each column on or off from its Changed flag. For example, setting only Sent and
        /// SendCount leaves exactly those two columns active, and an update writes just those two.
        /// </summary>
        private void SetColumnsActive()
        {
            SQL.SetColumnActive("Mailing", pMailingChanged);
            SQL.SetColumnActive("MailingID", pMailingIDChanged);
            SQL.SetColumnActive("Email", pEmailChanged);
            SQL.SetColumnActive("Name", pNameChanged);
            SQL.SetColumnActive("Betreff", pBetreffChanged);
            SQL.SetColumnActive("HasAttachments", pHasAttachmentsChanged);
            SQL.SetColumnActive("MessageType", pMessageTypeChanged);
            SQL.SetColumnActive("TempGUID", pTempGUIDChanged);
            SQL.SetColumnActive("BCC", pBCCChanged);
            SQL.SetColumnActive("BCCCount", pBCCCountChanged);
            SQL.SetColumnActive("LastSent", pLastSentChanged);
            SQL.SetColumnActive("SendCount", pSendCountChanged);
            SQL.SetColumnActive("EmailDomain", pEmailDomainChanged);
            SQL.SetColumnActive("LastError", pLastErrorChanged);
            SQL.SetColumnActive("BodyFilePath", pBodyFilePathChanged);
            SQL.SetColumnActive("PlaintextFilePath", pPlaintextFilePathChanged);
            SQL.SetColumnActive("Sent", pSentChanged);
        }

        /// <summary>
        /// Inserts the mail and returns its new ID, or 0 when no row was written.
        /// </summary>
        public int InsertMail()
        {
            // The order matters: the builder is prepared first, columns are activated next, and
            // values are filled last, before the command is built.
            InitSQL();
            SetColumnsActive();
            SetData();

            System.Data.OleDb.OleDbCommand comm = null;
            comm = SQL.OLEDBInsertCommandObject(false);
            // A zero row count returns 0 before LastIdentity is asked, so a failed insert never
            // reports another row's key.
            if (comm.ExecuteNonQuery() == 0) return 0;
            // Reads back the identity the database assigned to the Mails row just inserted.
            return pDB.LastIdentity(TableName());
        }

        /// <summary>
        /// Updates the row whose ID is MailID with only the changed columns and returns the number
        /// of rows affected.
        /// </summary>
        public int UpdateMail(int MailID)
        {
            this.InitSQL();
            this.SetColumnsActive();
            this.SetData();
            // With no changed columns the update is skipped and 0 is returned, the same value as
            // when no row matches MailID.
            if (SQL.GetActiveCount() > 0)
            {
                // MailID is an int, so the WHERE clause is always a plain number, such as ID=42.
                OleDbCommand comm = SQL.OLEDBUpdateCommandObject("ID=" + MailID.ToString());
                return comm.ExecuteNonQuery();
            }
            else return 0;
        }

        /// <summary>
        /// Loads the row with the given ID into this object and returns true if one was found.
        /// </summary>
        public bool GetMail(int MailID)
        {
            string strSQL = "select * from " + TableName() + " WHERE ID=" + MailID.ToString();
            return GetMailSQL(strSQL);
        }

        /// <summary>
        /// Runs the query, reads only its first row, and fills the fields from it; with no row it
        /// returns false and leaves everything at the values Reset gives, with ID 0.
        /// </summary>
        private bool GetMailSQL(string strSQL)
        {
            // Clears the values and flags of any mail loaded earlier, so fields from a previous
            // row cannot remain when the query finds nothing.
            Reset();
            bool RetVal = false;
            System.Data.OleDb.OleDbDataReader Result = null;
            this.pID = 0;
            try
            {
                Result = pDB.ExecuteSQL(strSQL);
                if (Result.Read())
                {
                    RetVal = true;
                    // ID has no setter, so the backing field is assigned directly.
                    pID = Result["ID"].SafeInt();
                    // Loading goes through the public setters, which raise every Changed flag. An
                    // UpdateMail called right after GetMail therefore writes all columns back, not
                    // only the ones edited afterwards.
                    Mailing = Result["Mailing"].SafeString();
                    MailingID = Result["MailingID"].SafeInt();
                    Email = Result["Email"].SafeString();
                    Name = Result["Name"].SafeString();
                    Betreff = Result["Betreff"].SafeString();
                    HasAttachments = Result["HasAttachments"].SafeBool();
                    MessageType = Result["MessageType"].SafeInt();
                    TempGUID = Result["TempGUID"].SafeString();
                    BCC = Result["BCC"].SafeString();
                    BCCCount = Result["BCCCount"].SafeInt();
                    // Taken raw with no conversion, so an empty column arrives as DBNull.Value.
                    LastSent = Result["LastSent"];
                    SendCount = Result["SendCount"].SafeInt();
                    EmailDomain = Result["EmailDomain"].SafeString();
                    LastError = Result["LastError"].SafeString();
                    BodyFilePath = Result["BodyFilePath"].SafeString();
                    PlaintextFilePath = Result["PlaintextFilePath"].SafeString();
                    Sent = Result["Sent"].SafeBool();
                }
                // The reader is closed once the row has been read, before the result is returned.
                Result.Close();
                return RetVal;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on both success and exception, so the reader is released even when the
                // query or a conversion throws.
                if (Result != null) Result.Dispose();
            }
        }
    }
}
