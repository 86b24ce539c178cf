using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BulkMailer
{
    /// <summary>
    /// Info-Fenster: Programmname, Version und Lizenzstand.
    /// </summary>
    public class frmAbout : KS.VisualStyles.VistaWindow
    {
        private System.ComponentModel.IContainer components = null;
        internal Label lblTitle;
        internal Label lblVersion;
        internal Janus.Windows.EditControls.UIButton cmdOK;

        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            // This shows the file version resource of this assembly, not its assembly version.
            FileVersionInfo Info = FileVersionInfo.GetVersionInfo(typeof(frmAbout).Assembly.Location);
            lblTitle.Text = Program.DialogTitleLong + Program.VersionZusatz;
            lblVersion.Text = "Version " + Info.FileVersion + "\r\n" + Info.LegalCopyright + "\r\nLicence: " + Program.License;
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(296, 24);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 44);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(296, 56);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(228, 108);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 24);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmAbout
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(320, 144);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About " + Program.DialogTitle;
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.ResumeLayout(false);
        }
    }
}
