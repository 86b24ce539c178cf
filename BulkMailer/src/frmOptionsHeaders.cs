/*
 * Dialog for editing a set of mail header text boxes, with OK, Cancel and Help buttons. The SMTP
 * flag passed to the constructor is stored, then applied in OnLoad to enable or disable four of
 * the boxes. Callers read bOK after the dialog closes: OK sets it, while Cancel and the window's
 * close box leave it false.
 */
using System;
using KS.VisualStyles;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

namespace BulkMailer
{
	public class frmOptionsHeaders : VistaWindow
	{
		/// <summary>
		/// Success flag read by the caller; it stays false unless cmdOK_Click runs.
		/// </summary>
		public bool bOK;
		private bool m_smtpSelected = true;

		public frmOptionsHeaders(bool smtpSelected = true) : base()
		{
			InitializeComponent();
			// Only stored here, because the controls are enabled or disabled in OnLoad, so the
			// value takes effect when the form first loads.
			m_smtpSelected = smtpSelected;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Enable or disable SMTP-specific settings
			txtErrorTo.Enabled = m_smtpSelected;
			txtFQDN.Enabled = m_smtpSelected;
			txtOrganisation.Enabled = m_smtpSelected;
			txtReturnPath.Enabled = m_smtpSelected;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				base.RemoveStyles();
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		internal Janus.Windows.EditControls.UIButton cmdHelp;
		internal Janus.Windows.EditControls.UIButton cmdCancel;
		internal Janus.Windows.EditControls.UIButton cmdOK;
		internal EditBox txtReplyTo;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
        private Label label4;
		internal EditBox txtReturnPath;
		internal EditBox txtErrorTo;
		internal EditBox txtOrganisation;
		internal EditBox txtFQDN;
		internal System.Windows.Forms.Label label5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.ComponentModel.IContainer components;
        private Label label7;
        public EditBox txtUnsubscribeLink;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptionsHeaders));
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.txtReplyTo = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtReturnPath = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtErrorTo = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOrganisation = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFQDN = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.txtUnsubscribeLink = new Janus.Windows.GridEX.EditControls.EditBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2013;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2013;
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2013;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // txtReplyTo
            // 
            resources.ApplyResources(this.txtReplyTo, "txtReplyTo");
            this.txtReplyTo.Name = "txtReplyTo";
            this.txtReplyTo.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtReplyTo.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // Label6
            // 
            resources.ApplyResources(this.Label6, "Label6");
            
            this.Label6.BackColor = System.Drawing.Color.Transparent;
            this.Label6.Name = "Label6";
            // 
            // txtReturnPath
            // 
            resources.ApplyResources(this.txtReturnPath, "txtReturnPath");
            this.txtReturnPath.Name = "txtReturnPath";
            this.txtReturnPath.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtReturnPath.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // txtErrorTo
            // 
            resources.ApplyResources(this.txtErrorTo, "txtErrorTo");
            this.txtErrorTo.Name = "txtErrorTo";
            this.txtErrorTo.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtErrorTo.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // txtOrganisation
            // 
            resources.ApplyResources(this.txtOrganisation, "txtOrganisation");
            this.txtOrganisation.Name = "txtOrganisation";
            this.txtOrganisation.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtOrganisation.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.UseMnemonic = false;
            // 
            // txtFQDN
            // 
            resources.ApplyResources(this.txtFQDN, "txtFQDN");
            this.txtFQDN.Name = "txtFQDN";
            this.txtFQDN.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtFQDN.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtFQDN, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.Label6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.txtReplyTo, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtOrganisation, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtErrorTo, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtReturnPath, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtUnsubscribeLink, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.cmdHelp);
            this.flowLayoutPanel1.Controls.Add(this.cmdCancel);
            this.flowLayoutPanel1.Controls.Add(this.cmdOK);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtUnsubscribeLink
            // 
            resources.ApplyResources(this.txtUnsubscribeLink, "txtUnsubscribeLink");
            this.txtUnsubscribeLink.Name = "txtUnsubscribeLink";
            // 
            // frmOptionsHeaders
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptionsHeaders";
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		private void cmdOK_Click(System.Object sender, System.EventArgs e)
		{
			// Callers test this flag rather than DialogResult, because cmdOK has no DialogResult
			// of its own.
			bOK = true;
			Close();
		}

		private void cmdHelp_Click(System.Object sender, System.EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_Options);
		}
	}
}
