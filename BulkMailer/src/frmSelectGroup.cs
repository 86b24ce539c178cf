using System;
using System.Data.OleDb;
using System.Windows.Forms;
using KS.Common;

namespace BulkMailer
{
    /// <summary>
    /// Auswahl der Gruppe, in die die markierten Adressen verschoben werden. Der Aufrufer liest
    /// nach ShowDialog bOK, GroupID und cboGroup.Text.
    /// </summary>
    public class frmSelectGroup : KS.VisualStyles.VistaWindow
    {
        public bool bOK = false;
        private System.ComponentModel.IContainer components = null;
        internal Janus.Windows.EditControls.UIComboBox cboGroup;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        private Label Label1;

        public frmSelectGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns 0 when nothing is selected. cmdOK treats 0 as "no group", so a group stored with
        /// ID 0 cannot be chosen.
        /// </summary>
        public int GroupID
        {
            get { return cboGroup.SelectedItem == null ? 0 : cboGroup.SelectedItem.Value.SafeInt(); }
        }

        private void frmSelectGroup_Load(object sender, EventArgs e)
        {
            bOK = false;
            cboGroup.Items.Clear();
            // The reader is closed in finally even when a read fails. Rows added before the
            // failure stay in the list.
            OleDbDataReader dr = null;
            try
            {
                dr = Program.AddressDB.ExecuteSQL("select ID, Gruppe from Gruppen order by Gruppe");
                while (dr.Read())
                    cboGroup.Items.Add(dr["Gruppe"].SafeString(), dr["ID"].SafeInt());
            }
            catch (Exception ex)
            {
                // After an error the dialog still opens, with a partial or empty list.
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            // Preselects the alphabetically first group. With no groups nothing is selected, and
            // OK does nothing.
            if (cboGroup.Items.Count > 0)
                cboGroup.SelectedIndex = 0;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Ohne gewählte Gruppe bleibt der Dialog offen.
            if (GroupID == 0)
                return;
            bOK = true;
            Close();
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
            this.Label1 = new System.Windows.Forms.Label();
            this.cboGroup = new Janus.Windows.EditControls.UIComboBox();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(12, 15);
            this.Label1.Name = "Label1";
            this.Label1.Text = BulkMailer.Properties.Resources.C_STR_Gruppe;
            // 
            // cboGroup
            // 
            this.cboGroup.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cboGroup.Location = new System.Drawing.Point(90, 12);
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Size = new System.Drawing.Size(200, 21);
            this.cboGroup.TabIndex = 0;
            this.cboGroup.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(124, 48);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 24);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(210, 48);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 24);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmSelectGroup
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(304, 84);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.cboGroup);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectGroup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Program.DialogTitle;
            this.Load += new System.EventHandler(this.frmSelectGroup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
