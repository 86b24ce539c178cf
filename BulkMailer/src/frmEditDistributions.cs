/*
 * Shows the Verteiler table in an editable grid, checks for linked address entries before rows are
 * deleted, and writes pending changes back to the database through a DistributionList object.
 * InitData loads DT through the base class's ReadData, binds it and shapes the two expected
 * columns. GRD_DeletingRecords can veto a delete in the grid. UpdateRecord walks the row states of
 * DT and issues insert, update or delete calls. Edits in the grid change only the in-memory DT
 * until UpdateRecord runs.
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
    public class frmEditDistributions : EditListBase
    {
        private IContainer components;

        public frmEditDistributions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selecting every column lets RetrieveStructure build grid columns from the table itself,
        /// so the table must at least contain Verteiler and ID, which InitData looks up by name.
        /// </summary>
        protected override string GetSQL()
        {
            return "select * from Verteiler";
        }
        
        /// <summary>
        /// If ReadData reports failure, the method returns before binding, so the grid stays empty
        /// and unconfigured.
        /// </summary>
        internal override void InitData()
        {
            if (! ReadData()) return;
            GRD.DataSource = DT;
            // RetrieveStructure has to follow the DataSource assignment so the columns exist
            // before they are fetched by name below.
            GRD.RetrieveStructure();

            GridEXColumn df =  GRD.RootTable.Columns["Verteiler"];
            df.Caption = Resources.DAS1;
            df.EditType = EditType.TextBox;
            df.Width = 120;
            df.Position = 0;

            GridEXColumn ID = GRD.RootTable.Columns["ID"];
            ID.Caption = "ID";
            // ID cannot be typed in the grid; UpdateRecord fills it for new rows from the key that
            // the insert returns.
            ID.EditType = EditType.NoEdit;
            ID.TextAlignment = TextAlignment.Center;
            ID.Width = 48;
            ID.AllowSize = true;
            ID.Position = 1;
            
            GRD.AllowAddNew = InheritableBoolean.True;
            GRD.AllowDelete = InheritableBoolean.True;
            GRD.AllowEdit = InheritableBoolean.True;
            // Editing starts only on a double-click in an already selected cell, so single clicks
            // just move the selection.
            GRD.EditMode = EditMode.SelectedCellDoubleClick;
            GRD.ColumnAutoResize = true;

        }

        internal override void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_Distributions);
        }

        /// <summary>
        /// Runs before the grid removes the selected rows. It adds up the Adressen2Verteiler links
        /// for every selected record row; for example, two lists with 3 and 5 links give 8, which
        /// is formatted into GAS7 for a yes/no question. Any answer other than Yes cancels the
        /// whole deletion, and with no links the rows go without asking.
        /// </summary>
        internal override void GRD_DeletingRecords(object sender, CancelEventArgs e)
        {
            int Rows = 0;
            int ID = 0;
            string Sql = null;

            foreach (GridEXSelectedItem row in GRD.SelectedItems)
            {
                // Selected items that are not data records carry no ID and are skipped.
                if (row.RowType == RowType.Record)
                {
                    ID = row.GetRow().Cells["ID"].Value.SafeInt();
                    try
                    {
                        Sql = "SELECT Count(*) As Anzahl from Adressen2Verteiler Where (VerteilerID=" + ID.ToString() + ")";
                        Rows = Rows + Program.AddressDB.ExecuteScalar(Sql).SafeInt();
                    }
                    catch (Exception exc)
                    {
                        // A failed count query is shown and cancels the deletion instead of
                        // letting it go ahead unchecked.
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
        /// Sends the pending changes in DT to the database row by row and returns true only if
        /// every row succeeds. At the first failure it shows the error and returns false, and rows
        /// handled before that point are already written. Unchanged rows match no case and are
        /// skipped.
        /// </summary>
        internal override bool UpdateRecord()
        {
            int id = 0;
            DistributionList Verteiler  = null;
            Verteiler = new DistributionList(Program.AddressDB);
       
            try
            {
                foreach (DataRow row in DT.Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            id = row["ID"].SafeInt();
                            // One DistributionList is reused for all rows, so Reset clears the
                            // previous row's values before the name is set.
                            Verteiler.Reset();
                            Verteiler.Verteiler = row["Verteiler"].SafeString();
                            try
                            {
                                if (row.RowState == DataRowState.Added)
                                {
                                    // Storing the returned key puts the database ID into the new
                                    // row, so the grid shows it.
                                    row["ID"] = Verteiler.InsertDistribution();
                                }
                                else
                                {
                                    Verteiler.UpdateDistribution(id);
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
                            // A deleted row's current values cannot be read, so the ID it was
                            // loaded with comes from the Original version.
                            id = row["ID", DataRowVersion.Original].SafeInt();
                            try
                            {
                                Verteiler.DeleteDistribution(id);
                            }
                            catch (Exception exc)
                            {
                                row.RowError= exc.Message;
                                // RejectChanges brings the row back to its loaded state, so a
                                // deletion that the database refused reappears in the grid.
                                row.RejectChanges();
                                GRD.Refresh();
                                Program.ErrMsgBox(exc.Message);
                                return false;
                            }
                            break;
                        case DataRowState.Modified:
                            id = row["ID"].SafeInt();
                            Verteiler.Reset();
                            Verteiler.Verteiler = row["Verteiler"].SafeString();
                            try
                            {
                                if (row.RowState == DataRowState.Added)
                                {
                                    row["ID"] = Verteiler.InsertDistribution();
                                }
                                else
                                {
                                    Verteiler.UpdateDistribution(id);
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
                // Runs on every exit, including the early returns from the inner catch blocks, so
                // the DistributionList is always disposed.
                Verteiler.Dispose();
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Grid styles are removed before the designer components and the base form are
                // disposed.
                RemoveStyles();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the form's resource values (the "$this" entry) and its font-based scaling, with
        /// layout suspended while they are set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditDistributions));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmEditDistributions";
            this.ResumeLayout(false);
        }
    }
}
