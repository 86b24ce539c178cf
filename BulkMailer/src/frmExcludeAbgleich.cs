using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using KS.Common;

namespace BulkMailer
{
    /// <summary>
    /// Abgleich der Adressen (alle oder die markierten) mit der Sperrliste: zeigt die Adressen,
    /// deren E-Mail dort steht (je nach Filter jeder Eintrag, nur Bounces ab FilterBounceCount oder
    /// nur ein bestimmter Grund), und löscht die angehakten aus der Adressdatenbank.
    /// </summary>
    public class frmExcludeAbgleich : KS.VisualStyles.VistaWindow
    {
        public enum ExcludeMatchScope
        {
            scopeAll,
            scopeSelected
        }

        public enum ExcludeMatchFilter
        {
            filterAll,
            filterBounce,
            filterReason
        }

        public ExcludeMatchScope Scope = ExcludeMatchScope.scopeAll;
        public ExcludeMatchFilter Filter = ExcludeMatchFilter.filterAll;
        public string FilterReason = "";
        /// <summary>
        /// Used only with filterBounce, as the count passed to FindBounce. The default filter
        /// passes 1, so any bounce entry counts there.
        /// </summary>
        public int FilterBounceCount = 3;

        private clsExclude cExclude;
        private System.ComponentModel.IContainer components = null;
        internal Label lblInfo;
        internal ListView lvTreffer;
        internal Janus.Windows.EditControls.UIButton cmdDelete;
        internal Janus.Windows.EditControls.UIButton cmdClose;

        public frmExcludeAbgleich()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Steht die Adresse nach dem gewählten Filter auf der Sperrliste?
        /// </summary>
        internal bool IstGesperrt(string EMail)
        {
            // Blank addresses never match, so they never show up as hits.
            if (EMail.Trim() == "")
                return false;
            switch (Filter)
            {
                case ExcludeMatchFilter.filterBounce:
                    return cExclude.FindBounce(EMail, FilterBounceCount);
                case ExcludeMatchFilter.filterReason:
                    // An empty FilterReason matches entries with a null or empty reason, and then
                    // only one parameter is bound. OleDb binds "?" by position, so EMail must be
                    // added before Reason.
                    string SQL = "select Count(ID) from Exclude WHERE (EMail=?) AND " + (FilterReason == "" ? "(Reason Is Null OR Reason='')" : "(Reason=?)");
                    using (OleDbCommand cmd = new OleDbCommand(SQL, Program.ExcludeDB.DBConn))
                    {
                        cmd.Parameters.AddWithValue("@EMail", EMail);
                        if (FilterReason != "")
                            cmd.Parameters.AddWithValue("@Reason", FilterReason);
                        return cmd.ExecuteScalar().SafeInt() > 0;
                    }
                default:
                    // Jeder Eintrag: gesperrte Adresse, Domain, Muster oder Bounce.
                    return cExclude.FindExclude(EMail) || cExclude.FindBounce(EMail, 1);
            }
        }

        private void Pruefe(int ID, string EMail, string Name)
        {
            if (!IstGesperrt(EMail))
                return;
            // Tag carries the address ID that cmdDelete_Click deletes by. Hits start checked, so
            // Delete removes all of them unless some are unchecked.
            ListViewItem it = new ListViewItem(new string[] { EMail, Name });
            it.Tag = ID;
            it.Checked = true;
            lvTreffer.Items.Add(it);
        }

        /// <summary>
        /// Prüft alle oder die markierten Adressen und füllt die Trefferliste.
        /// </summary>
        internal void Abgleichen()
        {
            lvTreffer.Items.Clear();
            // A new instance is created on every run, and the list is cleared above, so a repeated
            // check starts from nothing.
            cExclude = new clsExclude();
            // Counts every address that was checked, hit or not, for the label. For example, 3
            // hits among 120 addresses gives "3 of 120 addresses are on the exclusion list."
            int Anzahl = 0;
            try
            {
                if (Scope == ExcludeMatchScope.scopeSelected)
                {
                    clsGridRowEnumerator rows = new clsGridRowEnumerator();
                    rows.InitRead(Program.fMainForm.ucAdressen1.grdAdressen, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
                    while (!rows.EOF)
                    {
                        DataRow r = rows.Read();
                        // Missing and deleted rows are skipped and not counted.
                        if (r == null || r.RowState == DataRowState.Deleted)
                            continue;
                        Anzahl++;
                        Pruefe(r["ID"].SafeInt(), r["EMail"].SafeString(), r["DisplayName"].SafeString());
                    }
                }
                else
                {
                    using (OleDbDataReader dr = Program.AddressDB.ExecuteSQL("select ID, EMail, DisplayName from Adressen"))
                    {
                        while (dr.Read())
                        {
                            Anzahl++;
                            Pruefe(dr["ID"].SafeInt(), dr["EMail"].SafeString(), dr["DisplayName"].SafeString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error ends the scan, but hits found so far remain. The label then counts only
                // the rows read before the error.
                Program.ErrMsgBox(ex.Message);
            }
            lblInfo.Text = lvTreffer.Items.Count == 0 ? Properties.Resources.EXAS2 : lvTreffer.Items.Count + " of " + Anzahl + " addresses are on the exclusion list.";
            cmdDelete.Enabled = lvTreffer.Items.Count > 0;
        }

        private void frmExcludeAbgleich_Shown(object sender, EventArgs e)
        {
            // The scan runs on Shown, so the form is already visible while the wait cursor is up.
            Program.CursorWait();
            Abgleichen();
            Program.CursorDefault();
        }

        /// <summary>
        /// Löscht die angehakten Adressen (ihre Verteiler- und Interessen-Zuordnungen fallen
        /// durch die Beziehungen mit weg).
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (lvTreffer.CheckedItems.Count == 0)
                return;
            if (Program.QuestionMsgBox("Delete " + lvTreffer.CheckedItems.Count + " addresses from the address database?") != DialogResult.Yes)
                return;
            int Deleted = 0;
            foreach (ListViewItem it in lvTreffer.CheckedItems)
            {
                try
                {
                    // Die ID ist eine Zahl, der SQL-Text enthält also nur Ziffern.
                    Program.AddressDB.ExecuteUpdateSQL("delete from Adressen WHERE ID=" + (int)it.Tag);
                    // An item leaves the list only after its delete succeeded. The first error
                    // stops the loop, so failed and unprocessed items stay checked for another
                    // try.
                    it.Remove();
                    Deleted++;
                }
                catch (Exception ex)
                {
                    Program.ErrMsgBox(ex.Message);
                    break;
                }
            }
            // Reports only the deletes that succeeded.
            Program.InfoMsgBox(Deleted + " addresses deleted.");
            cmdDelete.Enabled = lvTreffer.Items.Count > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveStyles();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.lvTreffer = new System.Windows.Forms.ListView();
            this.cmdDelete = new Janus.Windows.EditControls.UIButton();
            this.cmdClose = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(440, 18);
            // 
            // lvTreffer
            // 
            this.lvTreffer.CheckBoxes = true;
            this.lvTreffer.Columns.Add(BulkMailer.Properties.Resources.C_ADBF_EMail, 220);
            this.lvTreffer.Columns.Add(BulkMailer.Properties.Resources.C_ADBF_DisplayName, 200);
            this.lvTreffer.FullRowSelect = true;
            this.lvTreffer.Location = new System.Drawing.Point(12, 34);
            this.lvTreffer.Name = "lvTreffer";
            this.lvTreffer.Size = new System.Drawing.Size(440, 220);
            this.lvTreffer.TabIndex = 0;
            this.lvTreffer.View = System.Windows.Forms.View.Details;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Enabled = false;
            this.cmdDelete.Location = new System.Drawing.Point(252, 262);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(110, 24);
            this.cmdDelete.TabIndex = 1;
            this.cmdDelete.Text = "Delete checked";
            this.cmdDelete.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(372, 262);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(80, 24);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "Close";
            this.cmdClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmExcludeAbgleich
            // 
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(464, 298);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lvTreffer);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExcludeAbgleich";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = BulkMailer.Properties.Resources.EXAS1;
            this.Shown += new System.EventHandler(this.frmExcludeAbgleich_Shown);
            this.ResumeLayout(false);
        }
    }
}
