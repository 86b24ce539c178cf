using BulkMailer.Properties;
using KS.Common;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace BulkMailer
{
    public partial class frmOpenURL : KS.VisualStyles.VistaWindow
    {
        public bool bOK;

        public string URL
        {
            get
            {
                return txtURL.Text.Trim();
            }
            set
            {
                txtURL.Text = value;
            }
        }

        public frmOpenURL()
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

        private void frmOpenURL_Load(object sender, EventArgs e)
        {
            txtURL.Text = "http://";
            chkDiscardScripts.Checked = Program.GetMySetting("DiscardScripts", 1).SafeBool();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            Program.SaveMySetting("DiscardScripts", chkDiscardScripts.Checked.Bool2Int());
            if ((URL.ToUpper() == "HTTP://" || URL == ""))
            {
                Program.ErrMsgBox(Resources.OURLS1);
                txtURL.Focus();
                return;
            }

            bOK = true;
            this.Close();
        }

        #region " Windows Form Designer generated code "

        //Required by the W2indows Form Designer
        private System.ComponentModel.Container components = null;
        internal UIButton cmdCancel;
        internal UIButton cmdOK;
        internal Label Label1;
        internal Janus.Windows.GridEX.EditControls.EditBox txtURL;
        internal Label Label2;
        public UICheckBox chkDiscardScripts;
        internal Label Label3;

        //NOTE: The following procedure is required by the W2indows Form Designer
        //It can be modified using the W2indows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpenURL));
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtURL = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.chkDiscardScripts = new Janus.Windows.EditControls.UICheckBox();
            this.SuspendLayout();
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
            //Label1
            //
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            //
            //txtURL
            //
            resources.ApplyResources(this.txtURL, "txtURL");
            this.txtURL.Name = "txtURL";
            this.txtURL.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtURL.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            //
            //Label2
            //
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            this.Label2.UseMnemonic = false;
            //
            //Label3
            //
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            this.Label3.UseMnemonic = false;
            //
            //chkDiscardScripts
            //
            resources.ApplyResources(this.chkDiscardScripts, "chkDiscardScripts");
            this.chkDiscardScripts.Checked = true;
            this.chkDiscardScripts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDiscardScripts.Name = "chkDiscardScripts";
            //
            //frmOpenURL
            //
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.chkDiscardScripts);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.txtURL);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpenURL";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmOpenURL_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion " Windows Form Designer generated code "
    }
}
