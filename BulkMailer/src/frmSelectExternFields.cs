using System;
using System.Data;
using System.Windows.Forms;

namespace BulkMailer
{
    /// <summary>
    /// Zuordnung der Spalten einer externen Datenquelle (Program.UDB.DS) zu den Feldern, die
    /// BulkMailer braucht (Program.DBEFields). Die E-Mail-Spalte ist Pflicht.
    /// </summary>
    public class frmSelectExternFields : KS.VisualStyles.VistaWindow
    {
        public bool bOK = false;
        private System.ComponentModel.IContainer components = null;
        internal Janus.Windows.EditControls.UIComboBox cboEMail;
        internal Janus.Windows.EditControls.UIComboBox cboTitle;
        internal Janus.Windows.EditControls.UIComboBox cboFirstName;
        internal Janus.Windows.EditControls.UIComboBox cboLastName;
        internal Janus.Windows.EditControls.UIComboBox cboCompany;
        internal Janus.Windows.EditControls.UIComboBox cboDisplayName;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdHelp;

        public frmSelectExternFields()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order here must match the Current and Names arrays in Load and the Captions array in
        /// InitializeComponent, because index i ties a combo to its field, suggestion and label.
        /// </summary>
        private Janus.Windows.EditControls.UIComboBox[] Combos()
        {
            return new Janus.Windows.EditControls.UIComboBox[] { cboEMail, cboTitle, cboFirstName, cboLastName, cboCompany, cboDisplayName };
        }

        private void frmSelectExternFields_Load(object sender, EventArgs e)
        {
            bOK = false;
            string[] Current = { Program.DBEFields.EMail, Program.DBEFields.Title, Program.DBEFields.FirstName, Program.DBEFields.LastName, Program.DBEFields.Company, Program.DBEFields.DisplayName };
            string[] Names = { "EMail", "Title", "FirstName", "LastName", "Company", "DisplayName" };
            // Without a data source or table, each combo holds only the empty entry, so OK refuses
            // until a source is loaded.
            DataTable dt = (Program.UDB.DS != null && Program.UDB.DS.Tables.Count > 0) ? Program.UDB.DS.Tables[0] : null;
            Janus.Windows.EditControls.UIComboBox[] cbo = Combos();
            for (int i = 0; i < cbo.Length; i++)
            {
                cbo[i].Items.Clear();
                // Index 0 is the empty "not assigned" entry. cmdOK treats SelectedIndex <= 0 as no
                // e-mail column, and an unassigned field is saved as "".
                cbo[i].Items.Add("", "");
                cbo[i].SelectedIndex = 0;
                if (dt == null)
                    continue;
                foreach (DataColumn col in dt.Columns)
                {
                    cbo[i].Items.Add(col.ColumnName, col.ColumnName);
                    // Bisherige Zuordnung, sonst eine Spalte mit dem Feldnamen vorschlagen.
                    if (string.Equals(col.ColumnName, Current[i] ?? "", StringComparison.OrdinalIgnoreCase)
                        || (cbo[i].SelectedIndex == 0 && string.Equals(col.ColumnName, Names[i], StringComparison.OrdinalIgnoreCase)))
                        cbo[i].SelectedIndex = cbo[i].Items.Count - 1;
                }
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (cboEMail.SelectedIndex <= 0)
            {
                Program.ErrMsgBox("Please choose the column that holds the e-mail address.");
                cboEMail.Focus();
                return;
            }
            // Text is the chosen column name, or "" for the empty entry.
            Program.DBEFields.EMail = cboEMail.Text;
            Program.DBEFields.Title = cboTitle.Text;
            Program.DBEFields.FirstName = cboFirstName.Text;
            Program.DBEFields.LastName = cboLastName.Text;
            Program.DBEFields.Company = cboCompany.Text;
            Program.DBEFields.DisplayName = cboDisplayName.Text;
            // Callers read bOK. Cancel closes through DialogResult and leaves DBEFields unchanged.
            bOK = true;
            Close();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_SelectExternFields);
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

        /// <summary>
        /// Rows are 28 px apart, so the sixth combo sits at y = 12 + 5*28 = 152 above the buttons
        /// at 186. Adding a field means moving the buttons and enlarging ClientSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboEMail = new Janus.Windows.EditControls.UIComboBox();
            this.cboTitle = new Janus.Windows.EditControls.UIComboBox();
            this.cboFirstName = new Janus.Windows.EditControls.UIComboBox();
            this.cboLastName = new Janus.Windows.EditControls.UIComboBox();
            this.cboCompany = new Janus.Windows.EditControls.UIComboBox();
            this.cboDisplayName = new Janus.Windows.EditControls.UIComboBox();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // je Feld eine Beschriftung und eine Spaltenauswahl
            // 
            string[] Captions = { BulkMailer.Properties.Resources.C_ADBF_EMail, BulkMailer.Properties.Resources.C_ADBF_Title,
                BulkMailer.Properties.Resources.C_ADBF_Firstname, BulkMailer.Properties.Resources.C_ADBF_Lastname,
                BulkMailer.Properties.Resources.C_ADBF_Company, BulkMailer.Properties.Resources.C_ADBF_DisplayName };
            Janus.Windows.EditControls.UIComboBox[] cbo = Combos();
            for (int i = 0; i < cbo.Length; i++)
            {
                Label l = new Label();
                l.AutoSize = true;
                l.Location = new System.Drawing.Point(12, 15 + i * 28);
                l.Text = Captions[i];
                this.Controls.Add(l);
                cbo[i].ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
                cbo[i].Location = new System.Drawing.Point(120, 12 + i * 28);
                cbo[i].Name = "cbo" + i;
                cbo[i].Size = new System.Drawing.Size(200, 21);
                cbo[i].TabIndex = i;
                cbo[i].VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
                this.Controls.Add(cbo[i]);
            }
            this.cboEMail.Name = "cboEMail";
            // 
            // cmdOK, cmdCancel, cmdHelp
            // 
            Janus.Windows.EditControls.UIButton[] Buttons = { cmdOK, cmdCancel, cmdHelp };
            string[] Texts = { "OK", "Cancel", "Help" };
            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].Location = new System.Drawing.Point(68 + i * 86, 186);
                Buttons[i].Name = "cmd" + Texts[i];
                Buttons[i].Size = new System.Drawing.Size(80, 24);
                Buttons[i].TabIndex = 10 + i;
                Buttons[i].Text = Texts[i];
                Buttons[i].VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
                this.Controls.Add(Buttons[i]);
            }
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // frmSelectExternFields
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(334, 222);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectExternFields";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assign fields";
            this.Load += new System.EventHandler(this.frmSelectExternFields_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
