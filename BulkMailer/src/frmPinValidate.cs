/*
 * A dialog that checks an email and PIN against a web licensing endpoint and records the resulting
 * license tier. On first activation it waits briefly and shows a status text. It then posts the
 * email, PIN, three-part file version and two-letter UI language to the endpoint. An empty reply
 * opens a proxy dialog and retries until the reply is non-empty, or closes the form if the user
 * declines. The reply is matched against three markers that set iPinOK and Program.License: a
 * match closes the form after two seconds, and no match reveals the hidden Close button. Callers
 * set Email and PIN before showing the form and read iPinOK afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KS.Common;

namespace BulkMailer
{
	public class frmPinValidate : KS.VisualStyles.VistaWindow
	{
		private const string httpServer = "https://www.licensing-vendor.example";
		private const string httpResource = "/bulkmailer/checkpin.asp";

		public string Email;
		public string PIN;
		/// <summary>
		/// Result code set by CheckPin: 0 unknown or invalid, 1 demo, 2 upgrade demo, 3 full.
		/// </summary>
		public int iPinOK;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Activated fires every time the form regains focus, so this flag makes the check start
		/// only on the first activation.
		/// </summary>
		private bool bPainted;

		public frmPinValidate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				RemoveStyles();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The 34-pixel shrink hides the Close button row, and ShowClose adds the same 34 pixels
		/// back, so the two values must stay equal.
		/// </summary>
		private void frmPinValidate_Load(System.Object sender, System.EventArgs e)
		{
			//
			// Form auf kleine Höhe schrumpfen
			//
			this.Height -= 34;
			//
			// Command Close Button ausblenden
			//
			cmdClose.Visible = false;
			//
			// Status auf nicht OK setzen
			//
			iPinOK = 0;
			//
			// Malflag initialisieren
			//
			bPainted = false;
			//
			// Statustext löschen
			//
			this.lblStatus.Text = "";
		}

		internal System.Windows.Forms.PictureBox PictureBox1;
		internal Janus.Windows.EditControls.UIButton cmdClose;
		internal System.Windows.Forms.Label lblStatus;
		internal System.Windows.Forms.Timer Timer1;
		internal System.Windows.Forms.Timer Timer2;

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPinValidate));
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmdClose = new Janus.Windows.EditControls.UIButton();
            this.lblStatus = new System.Windows.Forms.Label();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.Timer2 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PictureBox1
            // 
            resources.ApplyResources(this.PictureBox1, "PictureBox1");
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.TabStop = false;
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.Black;
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatus.ForeColor = System.Drawing.Color.Yellow;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.UseMnemonic = false;
            // 
            // Timer1
            // 
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // Timer2
            // 
            this.Timer2.Tick += new System.EventHandler(this.Timer2_Tick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdClose, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // frmPinValidate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPinValidate";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmPinValidate_Activated);
            this.Load += new System.EventHandler(this.frmPinValidate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		private void frmPinValidate_Activated(System.Object sender, System.EventArgs e)
		{
			if (bPainted == false)
			{
				bPainted = true;
				//
				// Malvorgang abwarten (wichtg für GradientEfekt XP !!)
				//
				Timer1.Interval = 250;
				Timer1.Enabled = true;
			}
		}

		private async void Timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer is disabled first so that this one-shot tick does not fire again while the
			// check is awaited.
			Timer1.Enabled = false;
            //
            // Statustext ausgeben
            //
            this.lblStatus.Text = Properties.Resources.PVS1;
            this.Update();
            BulkMailerHelpers.DoEvents();

			await CheckPin();
		}

		private async System.Threading.Tasks.Task CheckPin()
		{
			string strResult = "";
			string strVersion;
			//
			// Programmversion (3-stellig) holen
			//
			System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
			string path = assem.Location;
			System.Diagnostics.FileVersionInfo ServerVerInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
			strVersion = ServerVerInfo.FileMajorPart.ToString() + "." + ServerVerInfo.FileMinorPart.ToString() + "." + ServerVerInfo.FileBuildPart.ToString();
            
            //
            // Aktuelle angewählte Sprache holen
            //
			string strLanguage = Strings.StrLeft(System.Threading.Thread.CurrentThread.CurrentUICulture.Name, 2);
			//
			// Query-Parameter bestimmen
			//
			string strQuery = "email=" + Email + "&pin=" + PIN + "&version=" + strVersion + "&language=" + strLanguage;
			//
			// Leerzeichen aus den Email-Username entfernen
			//
			strQuery = strQuery.Replace(" ", "+");
			//
			// Test mit HTTP-POST
			//
			while (true)
			{
				// Only spaces in the query are replaced; no other URL encoding is applied. An
				// empty string means the request failed.
				strResult = await modHTTPRequest.PostHtmlPageAsync(httpServer + httpResource, strQuery, "BulkMailer Professional");
				if (strResult != "")
				{
					break;
				}
				// If the proxy dialog is not confirmed, the form closes without setting a license,
				// and iPinOK keeps the 0 set in Load.
				bool bRepeat = false;
                using (frmProxy frm = new frmProxy())
                {
                    frm.ShowDialog(this);
                    bRepeat = frm.bOK;
                }
                if (!bRepeat)
                {
                    this.Close();
                    return;
                }
                this.Update();
                BulkMailerHelpers.DoEvents();
			}
			//
			// Status von Webserver OK ?
			//
			if (strResult == "")
			{
				iPinOK = 0;
				Program.License = Program.enuLicense.unknown;
				//
				// Statustext hochsetzen
				//
				this.lblStatus.Text = Properties.Resources.PVS2;
				ShowClose();
				return;
			}
			else
			{
				this.lblStatus.Text = strResult;
			}
			//
			// Programm-Status setzen...
			//
			if (Strings.InStr(1, strResult.ToUpper(), "DEMO - PIN") > 0)
			{
				// Markers are tested in this order against the upper-cased reply, so the first one
				// found decides the tier.
				iPinOK = 1;
				Program.License = Program.enuLicense.Demo;
			}
			else if (Strings.InStr(1, strResult.ToUpper(), "UPGRADE DEMO - OK") > 0)
			{
				iPinOK = 2;
				Program.License = Program.enuLicense.UpgradeDemo;
			}
			else if (Strings.InStr(1, strResult.ToUpper(), "PIN - OK") > 0)
			{
				iPinOK = 3;
				Program.License = Program.enuLicense.Full;
			}
			else
			{
				// No marker matched, so the server's reply stays visible in lblStatus and the user
				// dismisses the form with the Close button.
				iPinOK = 0;
				Program.License = Program.enuLicense.unknown;
				ShowClose();
				return;
			}
			//
			// Delay-Timer für Formular-Ausblendung wegen Web-Server-Frage (PIN nur gültig bei HTTP-Check)
			//
			Timer2.Interval = 2000;
			// After 2000 ms Timer2_Tick closes the form, which leaves the server reply readable on
			// screen for that time.
			Timer2.Enabled = true;
		}

		private void ShowClose()
		{
			//
			// Formular-Höhe aufdehnen
			//
            this.Height += 34;
            //
            // Clen Command Close Button einblenden
            //
            this.cmdClose.Visible = true;
            this.cmdClose.Enabled = true;
        }

		private void Timer2_Tick(object sender, System.EventArgs e)
		{
			// The timer is disabled before closing so Close runs only once.
			Timer2.Enabled = false;
			this.Close();
		}
	}
}
