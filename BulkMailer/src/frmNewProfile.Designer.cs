using BulkMailer.Properties;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace BulkMailer
{
    public partial class frmNewProfile : KS.VisualStyles.VistaWindow
    {
        public bool bOK;

        public frmNewProfile()
        {
            InitializeComponent();
        }

        //VistaWindow overrides dispose to clean up the component list.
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

        private void frmNewProfile_Load(object sender, EventArgs e)
        {
            bOK = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!(IsValid()))
            {
                return;
            }

            bOK = true;
            this.Close();
        }

        private bool IsValid()
        {
            if ((txtProfileName.Text.Trim() == ""))
            {
                Program.ErrMsgBox(Resources.NPS1);
                txtProfileName.Focus();
                return false;
            }
            return true;
        }

        #region " Windows Form Designer generated code "

        //Required by the W2indows Form Designer
        private System.ComponentModel.Container components = null;
        internal Label Label1;
        internal Janus.Windows.GridEX.EditControls.EditBox txtProfileName;
        internal UIButton cmdCancel;
        internal UIButton cmdOK;

        //NOTE: The following procedure is required by the W2indows Form Designer
        //It can be modified using the W2indows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewProfile));
            this.Label1 = new System.Windows.Forms.Label();
            this.txtProfileName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            //
            //Label1
            //
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            //
            //txtProfileName
            //
            resources.ApplyResources(this.txtProfileName, "txtProfileName");
            this.txtProfileName.MaxLength = 255;
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtProfileName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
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
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Design;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            //
            //frmNewProfile
            //
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.txtProfileName);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewProfile";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmNewProfile_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion " Windows Form Designer generated code "
    }
}
