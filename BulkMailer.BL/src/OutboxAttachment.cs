/*
 * Stores a mail's file attachments in the Attachments table, one row per file holding FileName,
 * TempName and MailID. Single rows follow the changed-flag scheme of the other BLBase records and
 * write only the fields set since Reset. GetAttachments and SaveAttachments work on all rows of
 * one mail at once through a ';'-separated list of file names. SaveAttachments replaces the whole
 * set by deleting it and then calling InsertAttachment for each name.
 */
using System;
using System.Collections.Generic;
using KS.Common;
using System.Data.OleDb;

namespace BulkMailer.BL
{
    public class OutboxAttachment : BLBase
    {
        private int pID;
        private string pFileName;
        private bool pFileNameChanged;
        private string pTempName;
        private bool pTempNameChanged;
        private int pMailID;
        private bool pMailIDChanged;

        protected override string TableName()
        {
            return "Attachments";
        }

        public int ID
        {
            get { return pID; }
        }

        public string FileName
        {
            set
            {
                pFileName = value;
                pFileNameChanged = true;
            }
            get { return pFileName; }
        }

        public string TempName
        {
            set
            {
                pTempName = value;
                pTempNameChanged = true;
            }
            get { return pTempName; }
        }

        public int MailID
        {
            set
            {
                pMailID = value;
                pMailIDChanged = true;
            }
            get { return pMailID; }
        }
        
        public OutboxAttachment(clsAccessDatabse DB)
            : base(DB)
        {
        }

        /// <summary>
        /// pID is left alone; GetAttachmentSQL zeroes it before loading.
        /// </summary>
        public override void Reset()
        {
            pFileName = "";
            pFileNameChanged = false;
            pTempName = "";
            pTempNameChanged = false;
            pMailID = 0;
            pMailIDChanged = false;
        }

        protected override void AddColumns()
        {
            SQL.AddColumn("FileName");
            SQL.AddColumn("TempName");
            SQL.AddColumn("MailID", SQLBuilderTypes.Numeric, false);
        }

        protected override void SetDataValues()
        {
            SQL.AddValue("FileName", pFileName);
            SQL.AddValue("TempName", pTempName);
            SQL.AddValue("MailID", pMailID);
        }

        private void SetColumnsActive()
        {
            SQL.SetColumnActive("FileName", pFileNameChanged);
            SQL.SetColumnActive("TempName", pTempNameChanged);
            SQL.SetColumnActive("MailID", pMailIDChanged);
        }

        /// <summary>
        /// Returns the new ID via LastIdentity, or 0 when the insert affected no row.
        /// </summary>
        public int InsertAttachment()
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
        public int UpdateAttachment(int AttachmentID)
        {
            InitSQL();
            SetColumnsActive();

            SetData();
            return SQL.OLEDBUpdateCommandObject("ID=" + AttachmentID.ToString()).ExecuteNonQuery();
        }


        public bool GetAttachment(int AttachmentID)
        {
            string strSQL = "select * from " + TableName() + " WHERE ID=" + AttachmentID.ToString();
            return GetAttachmentSQL(strSQL);

        }

        /// <summary>
        /// Resets, then returns true only if a row is found and false on any exception. Loading
        /// through the setters marks all three fields changed.
        /// </summary>
        private bool GetAttachmentSQL(string strSQL)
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
                    this.FileName = dtrData["FileName"].SafeString();
                    this.TempName = dtrData["TempName"].SafeString();
                    this.MailID = dtrData["MailID"].SafeInt();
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

        /// <summary>
        /// Joins the Filename of every row for the mail with ';' and no trailing separator, so rows
        /// "a.pdf" and "b.txt" give "a.pdf;b.txt" and no rows give "". The query has no ORDER BY,
        /// so the order is whatever the database returns.
        /// </summary>
        public string GetAttachments(int MailID)
        {
            string Attachments = "";
            OleDbDataReader dtrData = null;

            try
            {
                dtrData = pDB.ExecuteSQL("select Filename from Attachments WHERE MailID=" + MailID);
                while (dtrData.Read())
                {
                    if (Attachments.Length > 0)
                    {
                        Attachments += ";";
                    }
                    // The field is concatenated as an object, so a DBNull value adds an empty
                    // string.
                    Attachments += dtrData[0];
                }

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

            return Attachments;
       }

        /// <summary>
        /// Replaces the mail's attachment rows with one row per listed name; "a.pdf;b.txt" for
        /// MailID 9, for example, deletes every MailID 9 row and inserts two. The delete and the
        /// inserts form one unit only inside a transaction the caller opened on pDB.
        /// </summary>
        public void SaveAttachments(string Attachments, int MailID)
        {
            string strSQL = "delete from Attachments WHERE MailID=" + MailID.ToString();
            pDB.ExecuteUpdateSQL(strSQL);

            List<string> l = Strings.String2List(Attachments,';');
            foreach (string s in l)
            {
                // Reset clears the previous name's values before each insert. Setting TempName to
                // null still marks it changed, so that column is active and receives null.
                Reset();
                this.FileName = s;
                this.TempName = null;
                this.MailID = MailID;
                this.InsertAttachment();
            }
        }

    }
}
