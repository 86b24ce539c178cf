using System;
using System.Windows.Forms;
using KS.Common;

namespace BulkMailer
{
    /// <summary>
    /// Proxy-Einstellungen des Profils für die HTTP-Anfragen (PIN-Prüfung). OK speichert sie in
    /// Program.Project und setzt bOK, damit der Aufrufer die Anfrage wiederholt.
    /// </summary>
    public class frmProxy : KS.VisualStyles.VistaWindow
    {
        /// <summary>
        /// False unless OK passed validation and the options were saved.
        /// </summary>
        public bool bOK = false;
        private System.ComponentModel.IContainer components = null;
        internal Janus.Windows.EditControls.UICheckBox chkUseProxy;
        internal Janus.Windows.GridEX.EditControls.EditBox txtProxyHost;
        internal Janus.Windows.GridEX.EditControls.EditBox txtProxyPort;
        internal Janus.Windows.GridEX.EditControls.EditBox txtProxyUser;
        internal Janus.Windows.GridEX.EditControls.EditBox txtProxyPW;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdCancel;

        public frmProxy()
        {
            InitializeComponent();
        }

        private void frmProxy_Load(object sender, EventArgs e)
        {
            bOK = false;
            chkUseProxy.Checked = Program.Project.optUseProxy;
            txtProxyHost.Text = Program.Project.optProxyHost;
            txtProxyPort.Text = Program.Project.optProxyPort;
            txtProxyUser.Text = Program.Project.optProxyUser;
            txtProxyPW.Text = Program.Project.optProxyPW;
            EnableControls();
        }

        private void EnableControls()
        {
            // The fields are only editable while the proxy is on, but OK still saves their
            // contents when it is off.
            txtProxyHost.Enabled = txtProxyPort.Enabled = txtProxyUser.Enabled = txtProxyPW.Enabled = chkUseProxy.Checked;
        }

        private void chkUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            string Port = txtProxyPort.Text.Trim();
            // A host is required only when the proxy is used.
            if (chkUseProxy.Checked && txtProxyHost.Text.Trim() == "")
            {
                Program.ErrMsgBox(Properties.Resources.PROXYS1);
                txtProxyHost.Focus();
                return;
            }
            // Wie im Optionsdialog: der Port ist leer oder eine Zahl ab 0.
            if (Port != "" && (!Port.IsNumeric() || Port.SafeInt(-1) < 0))
            {
                Program.ErrMsgBox(Properties.Resources.PROXYS2);
                txtProxyPort.Focus();
                return;
            }
            Program.Project.optUseProxy = chkUseProxy.Checked;
            Program.Project.optProxyHost = txtProxyHost.Text.Trim();
            Program.Project.optProxyPort = Port;
            Program.Project.optProxyUser = txtProxyUser.Text.Trim();
            // The password is trimmed too, so leading or trailing spaces are not kept.
            Program.Project.optProxyPW = txtProxyPW.Text.Trim();
            // Saved before bOK is set, so a caller that retries finds the new settings already
            // stored.
            Program.Project.SaveOptions();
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

        private Label AddLabel(string Text, int Top)
        {
            Label l = new Label();
            l.AutoSize = true;
            // Shifted 3 pixels down to line up with the 21-pixel box on the same row. The first
            // label sits at 45, beside a box at 42.
            l.Location = new System.Drawing.Point(12, Top + 3);
            l.Text = Text;
            this.Controls.Add(l);
            return l;
        }

        private void InitializeComponent()
        {
            this.chkUseProxy = new Janus.Windows.EditControls.UICheckBox();
            this.txtProxyHost = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtProxyPort = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtProxyUser = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtProxyPW = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.Location = new System.Drawing.Point(12, 12);
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.Size = new System.Drawing.Size(280, 20);
            this.chkUseProxy.TabIndex = 0;
            this.chkUseProxy.Text = "Use a proxy server";
            this.chkUseProxy.CheckedChanged += new System.EventHandler(this.chkUseProxy_CheckedChanged);
            // 
            // Eingabefelder Server, Port, Benutzer, Kennwort
            // 
            Janus.Windows.GridEX.EditControls.EditBox[] Boxes = { txtProxyHost, txtProxyPort, txtProxyUser, txtProxyPW };
            string[] Captions = { "Server:", "Port:", "User name:", "Password:" };
            for (int i = 0; i < Boxes.Length; i++)
            {
                AddLabel(Captions[i], 42 + i * 28);
                Boxes[i].Location = new System.Drawing.Point(100, 42 + i * 28);
                Boxes[i].Size = new System.Drawing.Size(192, 21);
                Boxes[i].TabIndex = i + 1;
                Boxes[i].VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
                this.Controls.Add(Boxes[i]);
            }
            this.txtProxyHost.Name = "txtProxyHost";
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyUser.Name = "txtProxyUser";
            this.txtProxyPW.Name = "txtProxyPW";
            this.txtProxyPW.PasswordChar = '*';
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(126, 160);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 24);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "OK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(212, 160);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 24);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmProxy
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(306, 196);
            this.Controls.Add(this.chkUseProxy);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProxy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proxy server";
            this.Load += new System.EventHandler(this.frmProxy_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
