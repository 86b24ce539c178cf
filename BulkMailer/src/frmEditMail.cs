using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using BulkMailer.BL;
using KS.Common;
using KS.VisualStyles;

namespace BulkMailer
{
    /// <summary>
    /// Bearbeitet eine Mail im Postausgang: Empfänger (E-Mail, Name), Betreff und den Text, so wie
    /// der Postausgang sie hält (Zeile in Mails, Text in der Datei BodyFilePath, ggf. Nur-Text-Teil in
    /// PlaintextFilePath). Der Aufrufer setzt MailID vor dem Anzeigen; OK speichert und schließt
    /// mit DialogResult.OK.
    /// </summary>
    public class frmEditMail : VistaWindow
    {
        public int MailID = 0;

        private int MessageType;
        private string BodyFilePath = "";
        private string PlaintextFilePath = "";
        private clsOutbox cOutbox;

        private System.ComponentModel.IContainer components = null;
        internal Janus.Windows.GridEX.EditControls.EditBox txtEMail;
        internal Janus.Windows.GridEX.EditControls.EditBox txtName;
        internal Janus.Windows.GridEX.EditControls.EditBox txtBetreff;
        internal Panel PanelBody;
        internal KSHTMLEdit KshtmlEdit1;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdHelp;

        public frmEditMail()
        {
            InitializeComponent();
            // The editor is created here, not in InitializeComponent, so it is not held in
            // components; Dispose releases it on its own.
            KshtmlEdit1 = new KSHTMLEdit();
            KshtmlEdit1.Name = "KshtmlEdit1";
            KshtmlEdit1.Dock = DockStyle.Fill;
            PanelBody.Controls.Add(KshtmlEdit1);
        }

        public async Task InitDialogAsync()
        {
            await KshtmlEdit1.InitDialog();
        }

        private async void frmEditMail_Load(object sender, EventArgs e)
        {
            cOutbox = new clsOutbox();
            using (OutboxMail om = new OutboxMail(Program.OutboxDB))
            {
                try
                {
                    // A false result or an exception closes the dialog before any field is filled
                    // from the row.
                    if (!om.GetMail(MailID))
                    {
                        Program.ErrMsgBox(Properties.Resources.EMS2);
                        Close();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Program.ErrMsgBox(ex.Message);
                    Close();
                    return;
                }
                txtEMail.Text = om.Email;
                txtName.Text = om.Name;
                txtBetreff.Text = om.Betreff;
                MessageType = om.MessageType;
                // The empty-string checks below and in SaveMail rely on these paths never being
                // null.
                BodyFilePath = om.BodyFilePath.SafeString();
                PlaintextFilePath = om.PlaintextFilePath.SafeString();
            }
            // MessageType 1 opens the editor in text-only view and every other value in design
            // view; only types above 1 may carry a separate plain-text part.
            KshtmlEdit1.SetEditView(MessageType == 1 ? KSHTMLEdit.HTMLEditViews.TextOnly : KSHTMLEdit.HTMLEditViews.Design);
            await KshtmlEdit1.SetDocHTMLAsync(cOutbox.GetBody(BodyFilePath));
            if (MessageType > 1 && PlaintextFilePath != "")
            {
                KshtmlEdit1.PlainTextOption = KSHTMLEdit.PlainTextOptions.UserText;
                KshtmlEdit1.SetPlainText(cOutbox.GetBody(PlaintextFilePath));
            }
            // Cleared after loading so that SaveMail rewrites the body files only after an edit in
            // this dialog.
            KshtmlEdit1.Dirty = false;
        }

        /// <summary>
        /// Speichert Text und Zeile der Mail. Liefert false (Dialog bleibt offen) bei ungültiger
        /// E-Mail oder einem Fehler.
        /// </summary>
        internal async Task<bool> SaveMail()
        {
            // The trimmed address is validated, stored, and used to derive EmailDomain.
            string EMail = txtEMail.Text.Trim();
            if (!EMail.IsValidEmail())
            {
                Program.ErrMsgBox("Please enter a valid e-mail address.");
                txtEMail.Focus();
                return false;
            }
            try
            {
                // The body files are written before the row. A failed write returns false and
                // leaves the row unchanged. The plain-text part is written only if the HTML write
                // left LastError at 0.
                if (KshtmlEdit1.Dirty)
                {
                    cOutbox.UpdateBody(BodyFilePath, await KshtmlEdit1.GetDocHTML());
                    if (cOutbox.LastError == 0 && MessageType > 1 && PlaintextFilePath != "")
                        cOutbox.UpdateBody(PlaintextFilePath, await KshtmlEdit1.GetPlainTextAsync());
                    if (cOutbox.LastError != 0)
                    {
                        Program.ErrMsgBox(cOutbox.LastErrorDescription);
                        return false;
                    }
                }
                using (OutboxMail om = new OutboxMail(Program.OutboxDB))
                {
                    // The row is read again first so that fields not set here keep the values just
                    // read.
                    om.GetMail(MailID);
                    om.Email = EMail;
                    om.EmailDomain = Strings.Email2Domain(EMail);
                    om.Name = txtName.Text.Trim();
                    om.Betreff = txtBetreff.Text.Trim();
                    om.UpdateMail(MailID);
                }
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// DialogResult is set only after a successful save, so on failure the dialog stays open
        /// with the input kept. Cancel closes through its DialogResult without saving.
        /// </summary>
        private async void cmdOK_Click(object sender, EventArgs e)
        {
            if (await SaveMail())
                DialogResult = DialogResult.OK;
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_OutboxMail);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveStyles();
                // Set to null after disposing so that a second Dispose call skips it.
                if (KshtmlEdit1 != null)
                {
                    KshtmlEdit1.Dispose();
                    KshtmlEdit1 = null;
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtEMail = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtBetreff = new Janus.Windows.GridEX.EditControls.EditBox();
            this.PanelBody = new System.Windows.Forms.Panel();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // txtEMail, txtName, txtBetreff
            // 
            Janus.Windows.GridEX.EditControls.EditBox[] Boxes = { txtEMail, txtName, txtBetreff };
            string[] Captions = { BulkMailer.Properties.Resources.C_ADBF_EMail, BulkMailer.Properties.Resources.C_ADBF_DisplayName, "Subject" };
            string[] Names = { "txtEMail", "txtName", "txtBetreff" };
            for (int i = 0; i < Boxes.Length; i++)
            {
                Label l = new Label();
                l.AutoSize = true;
                l.Location = new System.Drawing.Point(12, 15 + i * 28);
                l.Text = Captions[i];
                this.Controls.Add(l);
                Boxes[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Boxes[i].Location = new System.Drawing.Point(110, 12 + i * 28);
                Boxes[i].MaxLength = 255;
                Boxes[i].Name = Names[i];
                Boxes[i].Size = new System.Drawing.Size(470, 21);
                Boxes[i].TabIndex = i;
                Boxes[i].VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
                this.Controls.Add(Boxes[i]);
            }
            // 
            // PanelBody (nimmt den Editor auf)
            // 
            this.PanelBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PanelBody.Location = new System.Drawing.Point(12, 96);
            this.PanelBody.Name = "PanelBody";
            this.PanelBody.Size = new System.Drawing.Size(568, 320);
            this.PanelBody.TabIndex = 3;
            // 
            // cmdOK, cmdCancel, cmdHelp
            // 
            Janus.Windows.EditControls.UIButton[] Buttons = { cmdOK, cmdCancel, cmdHelp };
            string[] Texts = { "OK", "Cancel", "Help" };
            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                Buttons[i].Location = new System.Drawing.Point(328 + i * 86, 426);
                Buttons[i].Name = "cmd" + Texts[i];
                Buttons[i].Size = new System.Drawing.Size(80, 24);
                Buttons[i].TabIndex = 4 + i;
                Buttons[i].Text = Texts[i];
                Buttons[i].VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
                this.Controls.Add(Buttons[i]);
            }
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // frmEditMail
            // 
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(592, 462);
            this.Controls.Add(this.PanelBody);
            this.MinimizeBox = false;
            this.Name = "frmEditMail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = BulkMailer.Properties.Resources.EMS1;
            this.Load += new System.EventHandler(this.frmEditMail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
