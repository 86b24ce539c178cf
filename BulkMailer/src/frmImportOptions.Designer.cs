using BulkMailer.Properties;
using KS.Common;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.UI;

namespace BulkMailer
{
    public partial class frmImportOptions : KS.VisualStyles.VistaWindow
    {
        public bool bOK;

        internal UIGroupBox grpDistribution;
        private Label label1;
        public UICheckBox chkDistributionAssigned;
        private Janus.Windows.GridEX.EditControls.EditBox txtDistributionDelimiter;

        internal UIGroupBox grpInterests;
        public UICheckBox chkInterestAssigned;
        private Janus.Windows.GridEX.EditControls.EditBox txtInterestDelimiter;
        private Label label2;
        private bool bActivated;

        public bool AssignedGrouppEnabled
        {
            get
            {
                return radGroupAssigned.Enabled;
            }
            set
            {
                if ((!value))
                {
                    radGroupDefined.Checked = true;
                    radGroupAssigned.Enabled = false;
                    EnableControls();
                }
                else
                    radGroupAssigned.Enabled = true;
            }
        }

        public bool AssignedDistributionEnabled
        {
            get
            {
                return grpDistribution.Enabled;
            }
            set
            {
                grpDistribution.Enabled = value;
                chkDistributionAssigned.Checked = value;
            }
        }

        public bool AssignedInterestsEnabled
        {
            get
            {
                return grpInterests.Enabled;
            }
            set
            {
                grpInterests.Enabled = value;
                chkInterestAssigned.Checked = value;
            }
        }

        public string DistributionDelimiter
        {
            get
            {
                return txtDistributionDelimiter.Text;
            }
            set
            {
                txtDistributionDelimiter.Text = value;
            }
        }

        public string InterestDelimiter
        {
            get
            {
                return txtInterestDelimiter.Text;
            }
            set
            {
                txtInterestDelimiter.Text = value;
            }
        }

        public frmImportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveStyles();
                if (!(this.components == null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void frmImportOptions_Load(object sender, EventArgs e)
        {
            FillGroups();
            EnableControls();
            bActivated = false;

            chkDupes.Checked = Program.GetMySetting("ImportDupeCheck", true).SafeBool();
            chkSex.Checked = Program.GetMySetting("ImportParseSex", true).SafeBool();
            chkTitle.Checked = Program.GetMySetting("ImportParseTitle", true).SafeBool();
            chkValidEmails.Checked = Program.GetMySetting("ImportValidateEmail", true).SafeBool();
        }

        private void frmImportOptions_Activated(object sender, EventArgs e)
        {
            if (!bActivated)
            {
                bActivated = true;
                if (!AssignedGrouppEnabled)
                {
                    try
                    {
                        cboGroup.Focus();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            Program.SaveMySetting("ImportDupeCheck", chkDupes.Checked);
            Program.SaveMySetting("ImportParseSex", chkSex.Checked);
            Program.SaveMySetting("ImportParseTitle", chkTitle.Checked);
            Program.SaveMySetting("ImportValidateEmail", chkValidEmails.Checked);

            bOK = true;
            this.Close();
        }

        private void FillGroups()
        {
            cboGroup.Items.Clear();
            System.Data.OleDb.OleDbDataReader myRead = null;
            try
            {
                myRead = Program.AddressDB.ExecuteSQL("select ID, Gruppe from Gruppen");

                while (myRead.Read())
                {
                    cboGroup.Items.Add(myRead["Gruppe"].SafeString(), myRead["ID"]);
                }
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                if (myRead != null)
                {
                    myRead.Close();
                    myRead.Dispose();
                }
            }
            try
            {
                cboGroup.SelectedItem = (Janus.Windows.EditControls.UIComboBoxItem)cboGroup.Items[0];
            }
            catch (Exception)
            {
            }
        }

        private void EnableControls()
        {
            cboGroup.Enabled = radGroupDefined.Checked;
        }

        private void radGroupAssigned_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void radGroupDefined_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_ImportOptions);
        }

        #region " Windows Form Designer generated code "

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components = null;
        internal UIButton cmdHelp;
        internal UIButton cmdCancel;
        internal UIButton cmdOK;
        internal UIGroupBox UiGroupBox1;
        internal UIGroupBox UiGroupBox2;
        internal UICheckBox chkTitle;
        internal UICheckBox chkDupes;
        internal UICheckBox chkValidEmails;
        internal UICheckBox chkSex;
        internal UIRadioButton radGroupDefined;
        internal UIRadioButton radGroupAssigned;
        internal UIComboBox cboGroup;

        //NOTE: The following procedure is required by the W2indows Form Designer
        //It can be modified using the W2indows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportOptions));
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.radGroupDefined = new Janus.Windows.EditControls.UIRadioButton();
            this.radGroupAssigned = new Janus.Windows.EditControls.UIRadioButton();
            this.cboGroup = new Janus.Windows.EditControls.UIComboBox();
            this.UiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.chkTitle = new Janus.Windows.EditControls.UICheckBox();
            this.chkDupes = new Janus.Windows.EditControls.UICheckBox();
            this.chkValidEmails = new Janus.Windows.EditControls.UICheckBox();
            this.chkSex = new Janus.Windows.EditControls.UICheckBox();
            this.grpDistribution = new Janus.Windows.EditControls.UIGroupBox();
            this.chkDistributionAssigned = new Janus.Windows.EditControls.UICheckBox();
            this.txtDistributionDelimiter = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpInterests = new Janus.Windows.EditControls.UIGroupBox();
            this.chkInterestAssigned = new Janus.Windows.EditControls.UICheckBox();
            this.txtInterestDelimiter = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).BeginInit();
            this.UiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox2)).BeginInit();
            this.UiGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDistribution)).BeginInit();
            this.grpDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpInterests)).BeginInit();
            this.grpInterests.SuspendLayout();
            this.SuspendLayout();
            //
            //cmdHelp
            //
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            //
            //cmdCancel
            //
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            //
            //cmdOK
            //
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            //
            //UiGroupBox1
            //
            this.UiGroupBox1.Controls.Add(this.radGroupDefined);
            this.UiGroupBox1.Controls.Add(this.radGroupAssigned);
            this.UiGroupBox1.Controls.Add(this.cboGroup);
            resources.ApplyResources(this.UiGroupBox1, "UiGroupBox1");
            this.UiGroupBox1.Name = "UiGroupBox1";
            this.UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            //
            //radGroupDefined
            //
            resources.ApplyResources(this.radGroupDefined, "radGroupDefined");
            this.radGroupDefined.Name = "radGroupDefined";
            this.radGroupDefined.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            this.radGroupDefined.CheckedChanged += new System.EventHandler(this.radGroupDefined_CheckedChanged);
            //
            //radGroupAssigned
            //
            resources.ApplyResources(this.radGroupAssigned, "radGroupAssigned");
            this.radGroupAssigned.Checked = true;
            this.radGroupAssigned.Name = "radGroupAssigned";
            this.radGroupAssigned.TabStop = true;
            this.radGroupAssigned.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            this.radGroupAssigned.CheckedChanged += new System.EventHandler(this.radGroupAssigned_CheckedChanged);
            //
            //cboGroup
            //
            this.cboGroup.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            resources.ApplyResources(this.cboGroup, "cboGroup");
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            //
            //UiGroupBox2
            //
            this.UiGroupBox2.Controls.Add(this.chkTitle);
            this.UiGroupBox2.Controls.Add(this.chkDupes);
            this.UiGroupBox2.Controls.Add(this.chkValidEmails);
            this.UiGroupBox2.Controls.Add(this.chkSex);
            resources.ApplyResources(this.UiGroupBox2, "UiGroupBox2");
            this.UiGroupBox2.Name = "UiGroupBox2";
            this.UiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            //
            //chkTitle
            //
            resources.ApplyResources(this.chkTitle, "chkTitle");
            this.chkTitle.Checked = true;
            this.chkTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTitle.Name = "chkTitle";
            this.chkTitle.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            //
            //chkDupes
            //
            resources.ApplyResources(this.chkDupes, "chkDupes");
            this.chkDupes.Checked = true;
            this.chkDupes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDupes.Name = "chkDupes";
            this.chkDupes.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            //
            //chkValidEmails
            //
            resources.ApplyResources(this.chkValidEmails, "chkValidEmails");
            this.chkValidEmails.Checked = true;
            this.chkValidEmails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkValidEmails.Name = "chkValidEmails";
            this.chkValidEmails.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            //
            //chkSex
            //
            resources.ApplyResources(this.chkSex, "chkSex");
            this.chkSex.Checked = true;
            this.chkSex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSex.Name = "chkSex";
            this.chkSex.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            //
            //grpDistribution
            //
            this.grpDistribution.Controls.Add(this.chkDistributionAssigned);
            this.grpDistribution.Controls.Add(this.txtDistributionDelimiter);
            this.grpDistribution.Controls.Add(this.label1);
            resources.ApplyResources(this.grpDistribution, "grpDistribution");
            this.grpDistribution.Name = "grpDistribution";
            this.grpDistribution.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            //
            //chkDistributionAssigned
            //
            resources.ApplyResources(this.chkDistributionAssigned, "chkDistributionAssigned");
            this.chkDistributionAssigned.Name = "chkDistributionAssigned";
            this.chkDistributionAssigned.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            //
            //txtDistributionDelimiter
            //
            resources.ApplyResources(this.txtDistributionDelimiter, "txtDistributionDelimiter");
            this.txtDistributionDelimiter.Name = "txtDistributionDelimiter";
            //
            //label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            //grpInterests
            //
            this.grpInterests.Controls.Add(this.chkInterestAssigned);
            this.grpInterests.Controls.Add(this.txtInterestDelimiter);
            this.grpInterests.Controls.Add(this.label2);
            resources.ApplyResources(this.grpInterests, "grpInterests");
            this.grpInterests.Name = "grpInterests";
            this.grpInterests.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            //
            //chkInterestAssigned
            //
            resources.ApplyResources(this.chkInterestAssigned, "chkInterestAssigned");
            this.chkInterestAssigned.Name = "chkInterestAssigned";
            this.chkInterestAssigned.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            //
            //txtInterestDelimiter
            //
            resources.ApplyResources(this.txtInterestDelimiter, "txtInterestDelimiter");
            this.txtInterestDelimiter.Name = "txtInterestDelimiter";
            //
            //label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            //frmImportOptions
            //
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.grpInterests);
            this.Controls.Add(this.grpDistribution);
            this.Controls.Add(this.UiGroupBox2);
            this.Controls.Add(this.UiGroupBox1);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportOptions";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmImportOptions_Activated);
            this.Load += new System.EventHandler(this.frmImportOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).EndInit();
            this.UiGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox2)).EndInit();
            this.UiGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDistribution)).EndInit();
            this.grpDistribution.ResumeLayout(false);
            this.grpDistribution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpInterests)).EndInit();
            this.grpInterests.ResumeLayout(false);
            this.grpInterests.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion " Windows Form Designer generated code "
    }
}
