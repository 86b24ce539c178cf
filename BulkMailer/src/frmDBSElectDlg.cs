using System;
using System.Data.OleDb;
using System.Windows.Forms;
using KS.Common;

namespace BulkMailer
{
    /// <summary>
    /// Suche vor dem Anlegen einer Adresse: der Anwender sucht nach E-Mail, Name oder Firma und
    /// bearbeitet einen Treffer (EditRecord, ID) oder legt eine neue Adresse an (NewRecord; der
    /// Suchtext wird als E-Mail vorgeschlagen).
    /// </summary>
    public class frmDBSElectDlg : KS.VisualStyles.VistaWindow
    {
        /// <summary>
        /// Cancel is the default value, so closing by the Cancel button or the window frame reports
        /// Cancel.
        /// </summary>
        public enum ReturnCodes
        {
            Cancel,
            NewRecord,
            EditRecord
        }

        public ReturnCodes ReturnCode = ReturnCodes.Cancel;
        public int ID = 0;

        private System.ComponentModel.IContainer components = null;
        internal Janus.Windows.GridEX.EditControls.EditBox txtSearch;
        internal Janus.Windows.EditControls.UIButton cmdSearch;
        internal ListView lvResult;
        internal Label lblInfo;
        internal Janus.Windows.EditControls.UIButton cmdEdit;
        internal Janus.Windows.EditControls.UIButton cmdNew;
        internal Janus.Windows.EditControls.UIButton cmdCancel;

        public frmDBSElectDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sucht den Text als Teil von E-Mail, Vor-, Nach-, Anzeigename und Firma (höchstens 100
        /// Treffer). Der Suchtext geht als Parameter in die Abfrage.
        /// </summary>
        internal void Search()
        {
            lvResult.Items.Clear();
            string S = txtSearch.Text.Trim();
            if (S == "")
                return;
            string[] Fields = { "EMail", "FirstName", "LastName", "DisplayName", "Business_Company" };
            string SQL = "select TOP 100 ID, EMail, DisplayName, Business_Company from Adressen WHERE ";
            for (int i = 0; i < Fields.Length; i++)
                SQL += (i > 0 ? " OR " : "") + "(" + Fields[i] + " LIKE ?)";
            SQL += " ORDER BY EMail";
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                cmd = new OleDbCommand(SQL, Program.AddressDB.DBConn);
                foreach (string F in Fields)
                    cmd.Parameters.AddWithValue("@" + F, "%" + S + "%");
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ListViewItem it = new ListViewItem(new string[] { dr["EMail"].SafeString(), dr["DisplayName"].SafeString(), dr["Business_Company"].SafeString() });
                    // cmdEdit_Click casts Tag back with (int), so it must stay an int.
                    it.Tag = dr["ID"].SafeInt();
                    lvResult.Items.Add(it);
                }
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            lblInfo.Text = lvResult.Items.Count == 0 ? Properties.Resources.DBSelS2 : lvResult.Items.Count + " address(es) found.";
            // The first hit is preselected so Edit is enabled at once.
            if (lvResult.Items.Count > 0)
                lvResult.Items[0].Selected = true;
            EnableControls();
        }

        private void EnableControls()
        {
            cmdEdit.Enabled = lvResult.SelectedItems.Count > 0;
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // A double-click also routes here, possibly with nothing selected.
            if (lvResult.SelectedItems.Count == 0)
                return;
            ID = (int)lvResult.SelectedItems[0].Tag;
            ReturnCode = ReturnCodes.EditRecord;
            Close();
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            // An ID of 0 means a new address, as in frmAdressMaske.Edit(0).
            ID = 0;
            ReturnCode = ReturnCodes.NewRecord;
            Close();
        }

        private void lvResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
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
            this.txtSearch = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmdSearch = new Janus.Windows.EditControls.UIButton();
            this.lvResult = new System.Windows.Forms.ListView();
            this.lblInfo = new System.Windows.Forms.Label();
            this.cmdEdit = new Janus.Windows.EditControls.UIButton();
            this.cmdNew = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(12, 12);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(360, 21);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // cmdSearch
            // 
            this.cmdSearch.Location = new System.Drawing.Point(380, 10);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(90, 24);
            this.cmdSearch.TabIndex = 1;
            this.cmdSearch.Text = "Search";
            this.cmdSearch.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // lvResult
            // 
            this.lvResult.Columns.Add(BulkMailer.Properties.Resources.C_ADBF_EMail, 170);
            this.lvResult.Columns.Add(BulkMailer.Properties.Resources.C_ADBF_DisplayName, 150);
            this.lvResult.Columns.Add(BulkMailer.Properties.Resources.C_ADBF_Company, 130);
            this.lvResult.FullRowSelect = true;
            this.lvResult.HideSelection = false;
            this.lvResult.Location = new System.Drawing.Point(12, 42);
            this.lvResult.MultiSelect = false;
            this.lvResult.Name = "lvResult";
            this.lvResult.Size = new System.Drawing.Size(458, 180);
            this.lvResult.TabIndex = 2;
            this.lvResult.View = System.Windows.Forms.View.Details;
            this.lvResult.SelectedIndexChanged += new System.EventHandler(this.lvResult_SelectedIndexChanged);
            this.lvResult.DoubleClick += new System.EventHandler(this.cmdEdit_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 230);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(458, 18);
            this.lblInfo.Text = "Search for the e-mail address, name or company first.";
            // 
            // cmdEdit, cmdNew, cmdCancel
            // 
            Janus.Windows.EditControls.UIButton[] Buttons = { cmdEdit, cmdNew, cmdCancel };
            string[] Texts = { "Edit", "New address", "Cancel" };
            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].Location = new System.Drawing.Point(194 + i * 96, 256);
                Buttons[i].Size = new System.Drawing.Size(90, 24);
                Buttons[i].TabIndex = 3 + i;
                Buttons[i].Text = Texts[i];
                Buttons[i].VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            }
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Enabled = false;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmDBSElectDlg
            // 
            this.AcceptButton = this.cmdSearch;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(482, 292);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.cmdSearch);
            this.Controls.Add(this.lvResult);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDBSElectDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New address";
            this.ResumeLayout(false);
        }
    }
}
