/*
 * Shows the Gruppen table in an editable grid, with a name column, an AnredeArt column limited to
 * three listed values, and a read-only ID. InitData loads DT through the base class's ReadData,
 * binds it and configures these columns. GRD_DeletingRecords refuses to delete the group with ID 1
 * and asks for confirmation when addresses still point to a selected group. UpdateRecord turns the
 * row states in DT into insert, update or delete calls on a GroupList object.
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
    public class frmEditGroups : EditListBase
    {
        private IContainer components;

        public frmEditGroups()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every column is selected so RetrieveStructure can create grid columns; InitData expects
        /// Gruppe, AnredeArt and ID to exist.
        /// </summary>
        protected override string GetSQL()
        {
            return "select * from Gruppen";
        }

        internal override void InitData()
        {
            // When loading fails, nothing below runs and the grid stays unbound.
            if (!ReadData()) return;
            GRD.DataSource = DT;
            GRD.RetrieveStructure();

            GridEXColumn df = GRD.RootTable.Columns["Gruppe"];
            df.Caption = Resources.GAS1;
            df.EditType = EditType.TextBox;
            df.Width = 120;
            df.Position = 0;

            GridEXColumn Anred = GRD.RootTable.Columns["AnredeArt"];
            Anred.Caption = Resources.GAS2;
            // The value list maps the stored numbers 1, 2 and 3 to display texts, so the column
            // holds an int while the user picks a text.
            Anred.HasValueList = true;
            Anred.ValueList.Add(new GridEXValueListItem(1, Resources.GAS3));
            Anred.ValueList.Add(new GridEXValueListItem(2, Resources.GAS4));
            Anred.ValueList.Add(new GridEXValueListItem(3, Resources.GAS5));
            // New rows start with the first list entry, value 1.
            Anred.DefaultValue = Anred.ValueList[0].Value;

            Anred.EditType = EditType.Combo;
            Anred.Width = 80;
            Anred.AllowSize = true;
            Anred.DefaultValue = Anred.ValueList[0].Value;
            // A cell cleared to an empty string is stored as 1, and LimitToList rejects typed
            // values outside the three entries, so AnredeArt stays within 1 to 3 when edited in
            // the grid.
            Anred.EmptyStringValue = 1;
            Anred.LimitToList = true;
            Anred.Position = 1;

            GridEXColumn ID = GRD.RootTable.Columns["ID"];
            ID.Caption = "ID";
            ID.EditType = EditType.NoEdit;
            ID.TextAlignment = TextAlignment.Center;
            ID.Width = 48;
            ID.AllowSize = true;
            // Positions 0, 1 and 2 put the name first, the salutation type next and the ID last.
            ID.Position = 2;

            GRD.AllowAddNew = InheritableBoolean.True;
            GRD.AllowDelete = InheritableBoolean.True;
            GRD.AllowEdit = InheritableBoolean.True;
            GRD.EditMode = EditMode.SelectedCellDoubleClick;
            GRD.ColumnAutoResize = true;

        }

        /// <summary>
        /// Checks the selected record rows before the grid deletes them. If any row has ID 1, an
        /// error is shown and the whole deletion is cancelled, even when other rows are selected.
        /// Otherwise the Adressen rows whose Gruppe equals each ID are counted and summed; for
        /// example, counts of 4 and 0 give 4, which is formatted into GAS7. Any answer other than
        /// Yes cancels the deletion.
        /// </summary>
        internal override void GRD_DeletingRecords(object sender, CancelEventArgs e)
        {
            int Rows = 0;
            int ID = 0;
            string Sql = null;


            foreach (GridEXSelectedItem row in GRD.SelectedItems)
            {
                // ID is reset for each selected item, so a non-record item cannot reuse the
                // previous row's ID.
                ID = 0;
                if (row.RowType == RowType.Record)
                {
                    ID = row.GetRow().Cells["ID"].Value.SafeInt();
                    if (ID == 1)
                    {
                        Program.ErrMsgBox(Resources.GAS6);
                        e.Cancel = true;
                        return;
                    }
                    try
                    {
                        Sql = "SELECT Count(ID) As Anzahl from Adressen Where (Gruppe=" + ID.ToString() + ")";
                        Rows = Rows + Program.AddressDB.ExecuteScalar(Sql).SafeInt();
                    }
                    catch (Exception exc)
                    {
                        // If the count query throws, the message is shown and the deletion is
                        // cancelled.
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

        internal override void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_Gruppen);
        }

        /// <summary>
        /// Writes every added, modified or deleted row of DT to the database through one reused
        /// GroupList and returns true only if all rows succeed. The first failure marks the row,
        /// shows the error and returns false, and earlier rows stay written. Unchanged rows fall
        /// through the switch.
        /// </summary>
        internal override bool UpdateRecord()
        {
            int id = 0;
            GroupList Groups = null;
            Groups = new GroupList(Program.AddressDB);

            try
            {
                foreach (DataRow row in DT.Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            id = row["ID"].SafeInt();
                            // Reset clears values left over from the previous row before Gruppe
                            // and AnredeArt are copied in.
                            Groups.Reset();
                            Groups.Gruppe = row["Gruppe"].SafeString();
                            Groups.AnredeArt = row["AnredeArt"].SafeInt();
                            try
                            {
                                if (row.RowState == DataRowState.Added)
                                {
                                    // The key that the insert returns is written into the row, so
                                    // the new group shows its database ID.
                                    row["ID"] = Groups.InsertGroup();
                                }
                                else
                                {
                                    Groups.UpdateGroup(id);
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
                            // A deleted row only exposes its loaded values, so the ID is read from
                            // the Original version.
                            id = row["ID", DataRowVersion.Original].SafeInt();
                            try
                            {
                                Groups.DeleteGroup(id);
                            }
                            catch (Exception exc)
                            {
                                row.RowError= exc.Message;
                                // A failed delete is undone in DT, so the group reappears in the
                                // grid.
                                row.RejectChanges();
                                GRD.Refresh();
                                Program.ErrMsgBox(exc.Message);
                                return false;
                            }
                            break;
                        case DataRowState.Modified:
                            id = row["ID"].SafeInt();
                            Groups.Reset();
                            Groups.Gruppe = row["Gruppe"].SafeString();
                            Groups.AnredeArt = row["AnredeArt"].SafeInt();
                            try
                            {
                                if (row.RowState == DataRowState.Added)
                                {
                                    row["ID"] = Groups.InsertGroup();
                                }
                                else
                                {
                                    Groups.UpdateGroup(id);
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
                // The GroupList is disposed on every path out of the try block, including the
                // early returns.
                Groups.Dispose();
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Grid styles are removed before the container components and the base form are
                // disposed.
                RemoveStyles();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Applies the form's resources and font scaling while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditGroups));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmEditGroups";
            this.ResumeLayout(false);
        }
    }
}
