/*
 * Shows the outbox mail table in a grid and manages the outbox database behind it. Load sets up
 * the grid, and outside the designer subscribes the handlers that report status and progress, fill
 * the BCC list and run deletions against Program.OutboxDB. OpenOutboxDB connects that database and
 * binds the grid to the Mails table, which the delete, edit and maintenance actions then work on.
 * A delete runs through the grid's events in order: BeforeDelete resets the main form's Esc flag,
 * CancelDelete reads it for each record, DeletingRecord removes the database row and its body
 * files, and AfterDelete cleans up the outbox and refreshes the status. The public methods empty
 * or compact the outbox database, copy the visible addresses into the exclude list, or open the
 * edit dialog for the current mail.
 */
using BulkMailer.Properties;
using KS.Common;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using KS.VisualStyles;

namespace BulkMailer
{
    public partial class ucOutbox : VistaControl
    {
        public ucOutbox()
        {
            InitializeComponent();
        }

        private void ucOutbox_Load(object sender, EventArgs e)
        {
            grdOutbox.bCustomDelete = true;
            grdOutbox.GRD.FormattingRow += new RowLoadEventHandler(OutboxFormattingRow);
            grdOutbox.AllowAddNew = false;
            grdOutbox.SelectionToolbarVisible = false;
            grdOutbox.cmdFilter.Visible = Janus.Windows.UI.InheritableBoolean.True;
            grdOutbox.ToolBar1.FullRow = true;
            // The handlers below all reach Program.fMainForm or Program's databases, so they are
            // attached only at runtime and not in the designer.
            if (!DesignMode)
            {
                grdOutbox.DialogTitle = Program.DialogTitle;
                grdOutbox.BeforeDelete += new EventHandler<System.ComponentModel.CancelEventArgs>(GrdOutbox_BeforeDelete);
                grdOutbox.AfterDelete += new KSGridMain.AfterDeleteEventHandler(grdOutbox_AfterDelete);
                grdOutbox.DeletingRecord += new EventHandler<KSGridMain.DeletingRecordEventArgs>(GrdOutbox_DeletingRecord);
                grdOutbox.CancelDelete += new EventHandler<System.ComponentModel.CancelEventArgs>(GrdOutbox_CancelDelete);
                grdOutbox.EditRecord += new KSGridMain.EditRecordEventHandler(grdOutbox_EditRecord);
                grdOutbox.RowChange += new KSGridMain.RowChangeEventHandler(grdOutbox_RowChange);
                grdOutbox.ProgressChange += new KSGridMain.ProgressChangeEventHandler(grdOutbox_ProgressChange);
                grdOutbox.StatusChange += new KSGridMain.StatusChangeEventHandler(grdOutbox_StatusChange);
            }
        }

        void GrdOutbox_BeforeDelete(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clears the flag that CancelDelete reads, so an Esc press from an earlier run does
            // not stop this delete.
            Program.fMainForm.bEscPressed = false;
        }

        void GrdOutbox_DeletingRecord(object sender, KSGridMain.DeletingRecordEventArgs e)
        {
            // An ID that converts to 0 means there is no stored mail to remove, so no SQL runs and
            // the delete is not cancelled.
            int MailID = e.Row["ID"].SafeInt();
            if (MailID == 0)
            {
                return;
            }
            try
            {
                // MailID is an int, so the concatenated WHERE clause can only hold a number.
                Program.OutboxDB.ExecuteUpdateSQL("delete from Mails WHERE ID=" + MailID.ToString());
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                // Cancelling keeps the grid row, and the return skips deleting the body files, so
                // the files stay with their still-existing record.
                e.Cancel = true;
                return;
            }
            // Both body files are removed only after the database row is gone.
            clsOutbox clsOutbox = new clsOutbox();
            clsOutbox.DeleteBody(e.Row["BodyFilePath"].SafeString());
            clsOutbox.DeleteBody(e.Row["PlaintextFilePath"].SafeString());
        }

        void grdOutbox_AfterDelete()
        {
            // The S10 status with wait cursor stays up while CleanOutbox runs, then the status is
            // cleared and the outbox status on the main form is refreshed.
            Program.fMainForm.ShowStatus(Resources.S10, true);
            clsOutbox clsOutbox = new clsOutbox();
            clsOutbox.CleanOutbox();
            Program.fMainForm.ShowStatus();
            Program.fMainForm.StatusPostausgang();
        }

        void GrdOutbox_CancelDelete(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Evaluated for each record, so pressing Esc during a multi-record delete stops the
            // records not yet deleted.
            e.Cancel = Program.fMainForm.bEscPressed;
        }

        void grdOutbox_StatusChange(string Status, bool WaitCursor)
        {
            // The WaitCursor argument is ignored; the status is always shown with true.
            Program.fMainForm.ShowStatus(Status, true);
        }

        void grdOutbox_ProgressChange(int PercentDone, string Status)
        {
            Program.fMainForm.ShowStatus(Status, true);
            Program.fMainForm.ShowProgress(PercentDone);
        }

        void grdOutbox_RowChange(int LastRow)
        {
            ArrayList BCCList = grdOutbox.CurrentValue("BCC").SafeString().String2ArrayList(';');
            Program.fMainForm.lvBCC.Items.Clear();
            foreach (string MailAddress in BCCList)
            {
                Program.fMainForm.lvBCC.Items.Add(MailAddress);
            }
            if (Program.fMainForm.lvBCC.Items.Count > 0)
            {
                Program.fMainForm.lvBCC.SelectedIndex = 0;
            }
            // Sorting is switched on after the items are added and the first one is selected.
            Program.fMainForm.lvBCC.Sorted = true;
        }

        /// <summary>
        /// The grid's event delegate returns void, so this handler is async void and awaits
        /// EditOutbox so the dialog does not block the event.
        /// </summary>
        async void grdOutbox_EditRecord()
        {
            await EditOutbox();
        }

        private void OutboxFormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // Any exception while formatting is swallowed, so a row whose cell lookup fails is
            // simply drawn without the image.
            try
            {
                if (e.Row == null || e.Row.Cells == null || e.Row.Cells.Count == 0)
                {
                    return;
                }

                if (e.Row.Cells["HasAttachments"].Value.SafeBool())
                {
                    // Only rows whose HasAttachments value is true get the image; the else branch
                    // sets null so no other row shows it.
                    e.Row.Cells["HasAttachments"].Image = Program.fMainForm.imlToolbar.Images[8];
                }
                else
                {
                    e.Row.Cells["HasAttachments"].Image = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns false and leaves the grid bound as before when Connect fails; otherwise binds
        /// the grid and returns true.
        /// </summary>
        public bool OpenOutboxDB(string Filename)
        {
            Program.fMainForm.ShowStatus(Resources.Load_Outbox, true);
            Program.OutboxDB.Filename = Filename;
            try
            {
                Program.OutboxDB.Connect();
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                Program.fMainForm.ShowStatus();
                return false;
            }
            // Grid settings are written before rebinding and read back after InitGRDOutbox sets up
            // the columns, so the stored settings are applied over that setup.
            grdOutbox.WriteINI();
            grdOutbox.ConnectionType = KSGridMain.ConnectionTypes.ctOLEDB;
            grdOutbox.OLEDBConn = Program.OutboxDB.DBConn;
            // ID is the key column here; DeletingRecord and EditOutbox read it from the row.
            grdOutbox.OpenSQL(modOutbox.OutboxSQL(), "Mails", "ID", false);
            grdOutbox.cmdEditGrid.Visible = Janus.Windows.UI.InheritableBoolean.False;
            grdOutbox.cmdNewRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
            grdOutbox.cmdFieldlist.Visible = Janus.Windows.UI.InheritableBoolean.False;
            initGrids.InitGRDOutbox();
            grdOutbox.ReadINI();
            grdOutbox.TitleVisible = true;
            grdOutbox.Title = Resources.Outbox;
            grdOutbox.Title2 = Filename;
            grdOutbox.Title3 = "";
            Program.fMainForm.ShowStatus();
            Program.fMainForm.StatusPostausgang();
            return true;
        }

        public void DeleteOutbox()
        {
            Program.CursorWait();
            try
            {
                Program.fMainForm.SelectTab(frmMain.enuTabPages.Outbox);
                // Answering anything other than Yes returns without touching the grid, the
                // database or the file.
                if (Program.QuestionMsgBox(Resources.QEmptyOutbox) != DialogResult.Yes)
                {
                    Program.CursorDefault();
                    return;
                }
                // Repaints the control after the message box closes, before the slow work starts.
                this.Update();
                grdOutbox.ClearGrid();
                // The grid is cleared and the connection closed first so the database file is not
                // in use when it is deleted.
                Program.OutboxDB.Disconnect();
                if (Program.Project.dbOutboxPath.FileExists())
                {
                    System.IO.File.Delete(Program.Project.dbOutboxPath);
                }
                clsOutbox clsOutbox = new clsOutbox();
                clsOutbox.ClearOutbox();
                // A new empty outbox database is created at the same path.
                modOutbox.NewOutboxDB(Program.Project.dbOutboxPath);
            }
            catch (Exception ex)
            {
                // After an error the method still goes on to reopen the path; if no file exists
                // there, OpenOutboxDB reports the connection error and returns false.
                Program.CursorDefault();
                Program.ErrMsgBox(ex.Message);
            }
            // Runs on both the success and the error path, rebinding the grid to whatever database
            // is now at the path.
            OpenOutboxDB(Program.Project.dbOutboxPath);
            Program.CursorDefault();
        }

        public void MaintainDB()
        {
            try
            {
                // The connection is closed while clsCompactDB processes the file, then reopened
                // and the grid requeried to show the result.
                Program.OutboxDB.Disconnect();
                clsCompactDB clsCompactDB = new clsCompactDB();
                clsCompactDB.MaintainDB(Program.Project.dbOutboxPath);
                Program.OutboxDB.Connect();
                grdOutbox.Requery();
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
        }

        /// <summary>
        /// Copies the e-mail address of every visible grid row into the Exclude table with the
        /// current time, then reports how many were added.
        /// </summary>
        public void OutboxExclude()
        {
            int RecordsAdded = 0;
            int Index = 0;
            string EMail = "";

            Program.fMainForm.SelectTab(frmMain.enuTabPages.Outbox);
            clsGridRowEnumerator GridReader = new clsGridRowEnumerator();
            GridReader.InitRead(grdOutbox, clsGridRowEnumerator.GridReaderModes.VisibleRecords);
            // EOF right after InitRead means no visible records, so an error is shown and nothing
            // is asked.
            if (GridReader.EOF)
            {
                Program.ErrMsgBox(Resources.S13);
                return;
            }
            if (Program.QuestionMsgBox(string.Format((Resources.S32), GridReader.RecordCount)) != DialogResult.Yes)
            {
                return;
            }
            DataRow dr;
            // One SQLBuilder is reused for every row; AddValue supplies that row's values before
            // each insert.
            using (SQLBuilder SQL = new SQLBuilder("Exclude", Program.ExcludeDB.DBConn))
            {
                SQL.AddColumn("EMail", SQLBuilderTypes.OleDbVarChar);
                SQL.AddColumn("created", SQLBuilderTypes.OleDbDateTimeType);
                while (!GridReader.EOF)
                {
                    dr = GridReader.Read();
                    if (dr != null && dr.RowState != DataRowState.Deleted)
                    {
                        Index = (int)dr["ID"];
                        EMail = dr["EMail"]?.ToString() ?? "";
                        // Rows with an invalid or empty address are skipped and not counted.
                        if (EMail.IsValidEmail())
                        {
                            SQL.AddValue("EMail", EMail);
                            SQL.AddValue("created", DateTime.Now);
                            try
                            {
                                SQL.OLEDBInsertCommandObject().ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                                // A failed insert is skipped without a message and is not counted
                                // in RecordsAdded.
                                continue;
                            }
                            RecordsAdded++;
                        }
                    }
                }
            }
            // The exclude grid is requeried only when at least one address was added.
            if (RecordsAdded > 0)
            {
                Program.fMainForm.ucExclude1.grdExclude.Requery();
            }
            Program.InfoMsgBox(string.Format((Resources.S33), RecordsAdded));
        }

        public async System.Threading.Tasks.Task EditOutbox()
        {
            int MailID = 0;

            Program.fMainForm.SelectTab(frmMain.enuTabPages.Outbox);
            // No current row returns silently; an empty grid or an ID converting to 0 shows an
            // error instead.
            if (grdOutbox.RowIndex < 0)
            {
                return;
            }
            if (grdOutbox.GRD.RowCount == 0)
            {
                Program.ErrMsgBox(Resources.S45);
                return;
            }
            MailID = grdOutbox.CurrentValue("ID").SafeInt();
            if (MailID == 0)
            {
                Program.ErrMsgBox(Resources.S46);
                return;
            }
            Program.CursorWait();
            frmEditMail Dlg = new frmEditMail();  // Do not dispose, AddControl needs the Dlg!
            VisualStyleManager1.AddControl(Dlg, true);
            // MailID is assigned only after the dialog's asynchronous initialisation has finished.
            await Dlg.InitDialogAsync();
            Dlg.MailID = MailID;
            if (await Dlg.ShowDialogSafeAsync(this) == DialogResult.OK)
            {
                // On OK only the current row is reloaded, not the whole grid.
                grdOutbox.RequeryCurrentRow();
            }
        }
    }
}
