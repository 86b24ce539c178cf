/*
 * Manages the outbox Access file that holds queued mails. NewOutboxDB builds the file and its
 * schema with ADOX: a Mails table, an Attachments table, their indexes and a cascading foreign key
 * between them. CheckOutbox recreates the file when it is missing, re-initialises the outbox grid
 * on the main form, and counts pending recipients. OutboxSQL gives the grid its pending-mail
 * filter (not sent and no TempGUID), and the counts repeat that filter inline.
 */
using System;
using System.IO;
using KS.Common;
using ADOX;

namespace BulkMailer
{
    internal sealed class modOutbox
    {
        /// <summary>
        /// Gets the Outbox SQL query
        /// </summary>
        /// <returns>SQL query as string</returns>
        public static string OutboxSQL()
        {

            // A row is pending only while sent is False and TempGUID is Null; setting either one
            // removes the row from the outbox view.
            return "Select * from Mails WHERE (sent=False) AND (TempGUID Is Null)";
        }

        /// <summary>
        /// An empty name returns false without touching the disk. An existing file with the same
        /// name is deleted first. Because the delete runs outside the try, an error while deleting
        /// goes to the caller instead of returning false. The method returns true only when the
        /// whole schema has been built.
        /// </summary>
        public static bool NewOutboxDB(string FName)
        {
            //Check param
            if ((FName == string.Empty))
            {
                return false;
            }

            //Delete old file
            if (HelperFunctions.FileExists(FName) == true)
            {
                File.Delete(FName);
            }

            //Create new file
            try

            {
                ADOX.Catalog cat = new();

                // Creates the database file itself, using the provider and engine type taken from
                // Program.
                cat.Create("Provider=" + Program.MDAC_PROVIDER + ";Data Source=" + FName + ";Jet OLEDB:Engine Type=" + Program.MDAC_ENGINE + ";");
                // ParentCatalog is set before any column is configured because ADOX exposes
                // provider properties such as AutoIncrement only on columns of a table attached to
                // a catalog.
                ADOX.Table tbl = new()
                {
                    Name = "Mails",
                    ParentCatalog = cat
                };

                // ID is an auto-numbered integer. Most other columns are marked nullable, so a row
                // can be inserted with only some fields filled in; HasAttachments and sent are
                // Boolean columns without the nullable attribute.
                tbl.Columns.Append("ID", DataTypeEnum.adInteger, 0);
                tbl.Columns["ID"].Properties["AutoIncrement"].Value = true;
                tbl.Columns.Append("Mailing", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["Mailing"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("MailingID", DataTypeEnum.adInteger, 0);
                tbl.Columns["MailingID"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("EMail", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["EMail"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("Name", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["Name"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("Betreff", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["Betreff"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("HasAttachments", DataTypeEnum.adBoolean, 0);
                tbl.Columns.Append("MessageType", DataTypeEnum.adInteger, 0);
                tbl.Columns["MessageType"].Attributes = ColumnAttributesEnum.adColNullable;
                // TempGUID stays Null for pending mails; OutboxSQL and CheckOutbox skip every row
                // where it is set.
                tbl.Columns.Append("TempGUID", DataTypeEnum.adVarWChar, 80);
                tbl.Columns["TempGUID"].Attributes = ColumnAttributesEnum.adColNullable;
                // BCC holds long text. For rows that have a BCCCount, CheckOutbox adds that number
                // instead of counting the row as one.
                tbl.Columns.Append("BCC", DataTypeEnum.adLongVarWChar, 0);
                tbl.Columns["BCC"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("BCCCount", DataTypeEnum.adInteger, 0);
                tbl.Columns["BCCCount"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("LastSent", DataTypeEnum.adDate, 0);
                tbl.Columns["LastSent"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("SendCount", DataTypeEnum.adInteger, 0);
                tbl.Columns["SendCount"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("EmailDomain", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["EmailDomain"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("LastError", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["LastError"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("BodyFilePath", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["BodyFilePath"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("PlaintextFilePath", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["PlaintextFilePath"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("sent", DataTypeEnum.adBoolean, 0);
                // The table is appended to the catalog before its indexes are added.
                cat.Tables.Append(tbl);

                // ID is the primary key. The other indexes on EMail, TempGUID, SendCount and
                // EmailDomain allow nulls because those columns may be empty.
                ADOX.Index ndx = new()
                {
                    Name = "PrimaryKey"
                };
                ndx.Columns.Append("ID", DataTypeEnum.adInteger, 0);
                ndx.PrimaryKey = true;
                ndx.Unique = true;
                tbl.Indexes.Append(ndx, null);

                ndx = new ADOX.Index
                {
                    Name = "EMail"
                };
                ndx.Columns.Append("EMail", DataTypeEnum.adWChar, 0);
                ndx.IndexNulls = AllowNullsEnum.adIndexNullsAllow;
                tbl.Indexes.Append(ndx, null);

                ndx = new ADOX.Index
                {
                    Name = "TempGUID"
                };
                ndx.Columns.Append("TempGUID", DataTypeEnum.adWChar, 0);
                ndx.IndexNulls = AllowNullsEnum.adIndexNullsAllow;
                tbl.Indexes.Append(ndx, null);

                ndx = new ADOX.Index
                {
                    Name = "SendCount"
                };
                ndx.Columns.Append("SendCount", DataTypeEnum.adInteger, 0);
                ndx.IndexNulls = AllowNullsEnum.adIndexNullsAllow;
                tbl.Indexes.Append(ndx, null);

                ndx = new ADOX.Index
                {
                    Name = "EmailDomain"
                };
                ndx.Columns.Append("EmailDomain", DataTypeEnum.adWChar, 0);
                ndx.IndexNulls = AllowNullsEnum.adIndexNullsAllow;
                tbl.Indexes.Append(ndx, null);

                // Each Attachments row points to its mail through MailID.
                tbl = new ADOX.Table
                {
                    Name = "Attachments",
                    ParentCatalog = cat
                };
                tbl.Columns.Append("ID", DataTypeEnum.adInteger, 0);
                tbl.Columns["ID"].Properties["AutoIncrement"].Value = true;
                tbl.Columns.Append("FileName", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["FileName"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("TempName", DataTypeEnum.adVarWChar, 255);
                tbl.Columns["TempName"].Attributes = ColumnAttributesEnum.adColNullable;
                tbl.Columns.Append("MailID", DataTypeEnum.adInteger, 0);
                cat.Tables.Append(tbl);

                ndx = new ADOX.Index
                {
                    Name = "PrimaryKey"
                };
                ndx.Columns.Append("ID", DataTypeEnum.adInteger, 0);
                ndx.PrimaryKey = true;
                ndx.Unique = true;
                tbl.Indexes.Append(ndx, null);

                ndx = new ADOX.Index
                {
                    Name = "MailID"
                };
                ndx.Columns.Append("MailID", DataTypeEnum.adInteger, 0);
                ndx.IndexNulls = AllowNullsEnum.adIndexNullsAllow;
                tbl.Indexes.Append(ndx, null);

                // Foreign key from Attachments.MailID to Mails.ID with cascade rules: deleting a
                // Mails row also deletes its attachment rows, and changing an ID updates them.
                ADOX.Key cKey = new()
                {
                    Name = "MailsAttachments",
                    Type = KeyTypeEnum.adKeyForeign,
                    RelatedTable = "Mails"
                };
                cKey.Columns.Append("MailID", DataTypeEnum.adInteger, 0);
                cKey.Columns["MailID"].RelatedColumn = "ID";
                cKey.DeleteRule = RuleEnum.adRICascade;
                cKey.UpdateRule = RuleEnum.adRICascade;
                // The key is added through the catalog's Tables collection, which finds the table
                // by name after it has been appended.
                cat.Tables["Attachments"].Keys.Append(cKey, KeyTypeEnum.adKeyForeign);

                // The COM catalog is released once the file has been built.
                NativeMethods.ReleaseComObject(cat);
            }
            catch (Exception ex)
            {
                // An error while building shows a message and returns false.
                Program.ErrMsgBox("Create Outbox Error: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the Outbox for pending mails
        /// </summary>
        public static int CheckOutbox()
        {
            string S;
            int iRet = 0;

            try
            {
                //Create new Outbox file if it does not exist
                if (HelperFunctions.FileExists(Program.Project.dbOutboxPath) == false)
                {
                    // After a new file is created, the grid is reopened on it with the
                    // pending-mail query, its columns are set up, and its saved layout is read, in
                    // that order.
                    modOutbox.NewOutboxDB(Program.Project.dbOutboxPath);
                    Program.fMainForm.ucOutbox1.grdOutbox.OpenSQL(modOutbox.OutboxSQL(), "Mails", "ID", false);
                    initGrids.InitGRDOutbox();
                    Program.fMainForm.ucOutbox1.grdOutbox.ReadINI();
                }

                //check normal mail count
                S = "select Count(*) from Mails WHERE (sent=False) AND (TempGUID Is Null) And (BCCCount Is NULL)";
                // A row without BCCCount counts as one recipient, and a row with BCCCount adds
                // that number. For example, three plain rows plus two BCC rows with BCCCount 10
                // and 5 give 3 + 15 = 18.
                iRet += KS.Common.ObjectExtensions.SafeInt(Program.OutboxDB.ExecuteScalar(S));
                //get count of mails with BCC
                S = "select Sum(BCCCount) from Mails WHERE (sent=False) AND (TempGUID Is Null) And (BCCCount Is Not NULL)";
                // Each scalar result is converted with SafeInt before it is added.
                iRet += KS.Common.ObjectExtensions.SafeInt(Program.OutboxDB.ExecuteScalar(S));
                return iRet;
            }
            catch (Exception ex)
            {
                // Any failure shows the message and reports 0 pending mails.
                Program.ErrMsgBox(ex.Message);
                return 0;
            }
        }
    }
}
