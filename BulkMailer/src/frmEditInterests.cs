/*
 * Shows the Interessen table in an editable grid and writes the user's changes back to the
 * database through an InterestList object. InitData loads DT through the base class's ReadData,
 * binds it and sets up the name and ID columns. GRD_DeletingRecords counts the Adressen2Interessen
 * links of the selected rows and asks before deleting them. UpdateRecord later walks the row
 * states of DT and issues insert, update or delete calls, stopping at the first error.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using BulkMailer.BL;
using BulkMailer.Properties;
using KS.Common;

namespace BulkMailer
{
    public class frmEditInterests : EditListBase
    {
 
        private IContainer components;

        public frmEditInterests()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid columns come from this result through RetrieveStructure, so Interesse and ID
        /// must be among the columns returned.
        /// </summary>
        protected override string GetSQL()
        {
            return "select * from Interessen";
        }

        internal override void InitData()
        {
            // A failed read leaves the grid unbound, and no columns are configured.
            if (!ReadData()) return;
            GRD.DataSource = DT;
            GRD.RetrieveStructure();

            GridEXColumn df = GRD.RootTable.Columns["Interesse"];
            df.Caption = Resources.IAS1;
            df.EditType = EditType.TextBox;
            df.Width = 120;
            df.Position = 0;

            GridEXColumn ID = GRD.RootTable.Columns["ID"];
            ID.Caption = "ID";
            // The ID column is read-only; new rows get their ID from the insert in UpdateRecord.
            ID.EditType = EditType.NoEdit;
            ID.TextAlignment = TextAlignment.Center;
            ID.Width = 48;
            ID.AllowSize = true;
            ID.Position = 1;

            GRD.AllowAddNew = InheritableBoolean.True;
            GRD.AllowDelete = InheritableBoolean.True;
            GRD.AllowEdit = InheritableBoolean.True;
            // Cells become editable only after a double-click on a selected cell.
            GRD.EditMode = EditMode.SelectedCellDoubleClick;
            GRD.ColumnAutoResize = true;
        }

        internal override void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_Interests);
        }

        /// <summary>
        /// For each selected record row it counts the Adressen2Interessen links with that
        /// InteresseID and adds them up. For example, selections with 2 and 7 links give 9, which
        /// is formatted into GAS7 as a question, and any answer other than Yes cancels the
        /// deletion. With no links the rows are deleted without asking.
        /// </summary>
        internal override void GRD_DeletingRecords(object sender, CancelEventArgs e)
        {
            int Rows = 0;
            int ID = 0;
            string Sql = null;

            foreach (GridEXSelectedItem row in GRD.SelectedItems)
            {
                if (row.RowType == RowType.Record)
                {
                    ID = row.GetRow().Cells["ID"].Value.SafeInt();
                    try
                    {
                        Sql = "SELECT Count(*) As Anzahl from Adressen2Interessen Where (InteresseID=" + ID.ToString() + ")";
                        Rows = Rows + Program.AddressDB.ExecuteScalar(Sql).SafeInt();
                    }
                    catch (Exception exc)
                    {
                        // An error while counting is shown and the deletion is cancelled.
                        MessageBox.Show(exc.Message);
                        e.Cancel = true;
                        return;
                    }
                }
            }
            if (Rows > 0)
                if (Program.QuestionMsgBox(string.Format(Resources.GAS7, Rows)) != DialogResult.Yes)
                    e.Cancel = true;
        }

        /// <summary>
        /// Pushes the pending changes in DT to the database, one row at a time. A failing row gets
        /// its RowError set, the error is shown and false is returned, and the rows before it have
        /// already been written. It returns true only after every changed row succeeded.
        /// </summary>
        internal override bool UpdateRecord()
        {
            int id = 0;
            InterestList Interessen = null;
            Interessen = new InterestList(Program.AddressDB);
    
            try
            {
                foreach (DataRow row in DT.Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            id= row["ID"].SafeInt();
                            // The single InterestList is shared by all rows, so Reset clears the
                            // previous row's values first.
                            Interessen.Reset();
                            Interessen.Interesse = row["Interesse"].SafeString();
                            try
                            {
                                if (row.RowState == DataRowState.Added)
                                {
                                    // The new key goes back into the row, so the grid shows the ID
                                    // that the database assigned.
                                    row["ID"] = Interessen.InsertInterest();
                                }
                                else
                                {
                                    Interessen.UpdateInterest(id);
                                }
                            }
                            catch (Exception exc)
                            {
                                row.RowError = exc.Message;
                                GRD.Refresh();
                                Program.ErrMsgBox(exc.Message);
                                return false;
                            }
                            break;
                        case DataRowState.Deleted:
                            // The ID of a deleted row can only be read from its Original version.
                            id= row["ID", DataRowVersion.Original].SafeInt();
                            try
                            {
                                Interessen.DeleteInterest(id);
                            }
                            catch (Exception exc)
                            {
                                row.RowError= exc.Message;
                                // Undoing the deletion in DT lets the row reappear in the grid
                                // after the database refused it.
                                row.RejectChanges();
                                GRD.Refresh();
                                Program.ErrMsgBox(exc.Message);
                                return false;
                            }
                            break;
                        case DataRowState.Modified:
                            id= row["ID"].SafeInt();
                            Interessen.Reset();
                            Interessen.Interesse = row["Interesse"].SafeString();
                            try
                            {
                                if (row.RowState == DataRowState.Added)
                                {
                                    row["ID"] = Interessen.InsertInterest();
                                }
                                else
                                {
                                    Interessen.UpdateInterest(id);
                                }
                            }
                            catch (Exception exc)
                            {
                                row.RowError = exc.Message;
                                GRD.Refresh();
                                Program.ErrMsgBox(exc.Message);
                                return false;
                            }
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                Program.ErrMsgBox(exc.Message);
                return false;
            }
            finally
            {
                // Runs after the loop or any early return, so the InterestList is always disposed.
                Interessen.Dispose();
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Styles are removed before the components and the base form are disposed.
                RemoveStyles();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the form's resource values and font-based scaling with layout suspended.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditInterests));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmEditInterests";
            this.ResumeLayout(false);
        }
    }
}
