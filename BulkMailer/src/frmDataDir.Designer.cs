#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using KS.Common;
using KS.DBImport;
using VALSANO.Email;

#endregion

namespace BulkMailer
{	
	public class frmDataDir : KS.VisualStyles.VistaWindow
	{
        #region | Data |
		
		#region | User |
		
        public bool bOK = false;
		#endregion
		
		private System.ComponentModel.IContainer components = null;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		internal Janus.Windows.EditControls.UIButton cmdHelp;
		internal Janus.Windows.EditControls.UIButton cmdCancel;
		internal Janus.Windows.EditControls.UIButton cmdOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblCaption;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		internal Janus.Windows.GridEX.EditControls.EditBox txtOtherDir;
		internal Janus.Windows.GridEX.EditControls.EditBox txtCurrentDir;
		internal Janus.Windows.EditControls.UIRadioButton radOther;
		internal Janus.Windows.EditControls.UIRadioButton radMyFiles;
		internal Janus.Windows.EditControls.UIRadioButton radApplicationData;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
		internal Janus.Windows.EditControls.UIRadioButton radMoveData;
		internal Janus.Windows.EditControls.UIRadioButton radCopyData;
		internal Janus.Windows.EditControls.UICheckBox chkCopyData;
		#endregion
		
		#region | Properties |
		
		/// <summary>
		/// This property returns the original data directory.
		/// </summary>
		public string SourceDir
		{
			get{ return txtCurrentDir.Text; }
		}

		/// <summary>
		/// This property returns the new data directory.
		/// </summary>
		public string TargetDir
		{
			get{ return GetNewDir(); }
		}

		/// <summary>
		/// This property returns TRUE if the user wishes to copy or move data
		/// to the new location.
		/// </summary>
		public bool CopyFiles
		{
			get { return chkCopyData.Checked; }
		}

		/// <summary>
		/// This property returns TRUE if the data is to be moved to the new data
		/// directory or FALSE if the data is to be copied.
		/// </summary>
		public bool MoveFiles
		{
			get { return radMoveData.Checked; }
		}
		#endregion
		
		#region | Constructors |
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public frmDataDir()
		{
			InitializeComponent();
		}
		#endregion
		
		#region | Event Handlers |

		private void frmDataDir_Load(object sender, System.EventArgs e)
		{
			lblCaption.Text = Properties.Resources.DataDirCaption;
			txtCurrentDir.Text = Program.Project.DataDir;
			bool bHasCurrentDir = (txtCurrentDir.Text.Length > 0);
			txtCurrentDir.Enabled = bHasCurrentDir;
			chkCopyData.Checked = false;
			chkCopyData.Enabled = bHasCurrentDir;
			EnableControls();
		}
		
		/// <summary>
		/// This function returns the currently selected data dierctory.
		/// </summary>
		private string GetNewDir()
		{
			if(radApplicationData.Checked) return HelperFunctions.LocalPath(Strings.BackSlash(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), true) + @"Weltadex-Software\BulkMailer\");
			if(radMyFiles.Checked) return HelperFunctions.LocalPath(Strings.BackSlash(Environment.GetFolderPath(Environment.SpecialFolder.Personal), true) + @"BulkMailer\");
			return txtOtherDir.Text;
		}
		
		private bool IsValid()
		{
			if(radOther.Checked && txtOtherDir.Text == "")
			{
				Program.ErrMsgBox(Properties.Resources.DataDirM01);
				return false;
			}

			if(GetNewDir().ToLower() == txtCurrentDir.Text.ToLower())
			{
				Program.ErrMsgBox(Properties.Resources.DataDirM02);
				return false;
			}

			// If the user doesn't want to copy data to the new location, then check whether the
			// selected data directory contains BulkMailer data.
			if (!chkCopyData.Checked)
			{
				if (!Strings.FileExists(TargetDir + "BulkMailer.cfg"))
				{
					Program.ErrMsgBox(Properties.Resources.BulkMailerDataNotFound);
					return false;
				}
			}

			// Always give the user on more chance to back out of changing the location.
			if (Program.QuestionMsgBox(Properties.Resources.ChangeDataDirWarning) != DialogResult.Yes)
			{
				return false;
			}

			// All validation completed successfully.
			return true;
		}
		
		/// <summary>
		/// This subroutine ends this form and returns the selected data directory
		/// to the caller.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			if(!IsValid()) return;
			bOK = true;
			this.Close();
		}

		private void txtOtherDir_ButtonClick(object sender, System.EventArgs e)
		{
			string strFolder = "";
			FolderBrowserDialog fbdFolder = new FolderBrowserDialog();
			fbdFolder.RootFolder = Environment.SpecialFolder.Desktop;
			fbdFolder.ShowNewFolderButton = true;
			fbdFolder.Description = Properties.Resources.DataDirBrowseFolderCaption;
				
			fbdFolder.ShowDialog( this );
			strFolder = fbdFolder.SelectedPath;
			fbdFolder.Dispose();
			if(strFolder != "")
			{
				if(Strings.StrRight(strFolder, 10).ToUpper() != "BULKMAILER")
				{
					strFolder = Strings.BackSlash( strFolder, true ) + "BulkMailer";
				}
				txtOtherDir.Text = Strings.BackSlash( strFolder, true );
			}
		}

		private void radOther_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void EnableControls()
		{
			txtOtherDir.Enabled = (radOther.Checked == true);
			radCopyData.Enabled = (chkCopyData.Checked == true);
			radMoveData.Enabled = (chkCopyData.Checked == true);
		}

		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			modHelp.ShowHelp( modHelp.HelpKeys.CTX_DataDir );
		}

		private void chkCopyData_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls();		
		}
		#endregion

		#region Dispose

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

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataDir));
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.txtOtherDir = new Janus.Windows.GridEX.EditControls.EditBox();
            this.radOther = new Janus.Windows.EditControls.UIRadioButton();
            this.radMyFiles = new Janus.Windows.EditControls.UIRadioButton();
            this.radApplicationData = new Janus.Windows.EditControls.UIRadioButton();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.txtCurrentDir = new Janus.Windows.GridEX.EditControls.EditBox();
            this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
            this.chkCopyData = new Janus.Windows.EditControls.UICheckBox();
            this.radMoveData = new Janus.Windows.EditControls.UIRadioButton();
            this.radCopyData = new Janus.Windows.EditControls.UIRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            this.uiGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
            this.uiGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.txtOtherDir);
            this.uiGroupBox1.Controls.Add(this.radOther);
            this.uiGroupBox1.Controls.Add(this.radMyFiles);
            this.uiGroupBox1.Controls.Add(this.radApplicationData);
            resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
            this.uiGroupBox1.Name = "uiGroupBox1";
            // 
            // txtOtherDir
            // 
            this.txtOtherDir.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
            resources.ApplyResources(this.txtOtherDir, "txtOtherDir");
            this.txtOtherDir.MaxLength = 255;
            this.txtOtherDir.Name = "txtOtherDir";
            this.txtOtherDir.ReadOnly = true;
            this.txtOtherDir.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txtOtherDir.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.txtOtherDir.ButtonClick += new System.EventHandler(this.txtOtherDir_ButtonClick);
            // 
            // radOther
            // 
            resources.ApplyResources(this.radOther, "radOther");
            this.radOther.Name = "radOther";
            this.radOther.CheckedChanged += new System.EventHandler(this.radOther_CheckedChanged);
            // 
            // radMyFiles
            // 
            resources.ApplyResources(this.radMyFiles, "radMyFiles");
            this.radMyFiles.Name = "radMyFiles";
            // 
            // radApplicationData
            // 
            resources.ApplyResources(this.radApplicationData, "radApplicationData");
            this.radApplicationData.Checked = true;
            this.radApplicationData.Name = "radApplicationData";
            this.radApplicationData.TabStop = true;
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblCaption);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // uiGroupBox2
            // 
            this.uiGroupBox2.Controls.Add(this.txtCurrentDir);
            resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
            this.uiGroupBox2.Name = "uiGroupBox2";
            // 
            // txtCurrentDir
            // 
            resources.ApplyResources(this.txtCurrentDir, "txtCurrentDir");
            this.txtCurrentDir.MaxLength = 255;
            this.txtCurrentDir.Name = "txtCurrentDir";
            this.txtCurrentDir.ReadOnly = true;
            this.txtCurrentDir.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txtCurrentDir.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // uiGroupBox3
            // 
            this.uiGroupBox3.Controls.Add(this.chkCopyData);
            this.uiGroupBox3.Controls.Add(this.radMoveData);
            this.uiGroupBox3.Controls.Add(this.radCopyData);
            resources.ApplyResources(this.uiGroupBox3, "uiGroupBox3");
            this.uiGroupBox3.Name = "uiGroupBox3";
            // 
            // chkCopyData
            // 
            resources.ApplyResources(this.chkCopyData, "chkCopyData");
            this.chkCopyData.Name = "chkCopyData";
            this.chkCopyData.CheckedChanged += new System.EventHandler(this.chkCopyData_CheckedChanged);
            // 
            // radMoveData
            // 
            resources.ApplyResources(this.radMoveData, "radMoveData");
            this.radMoveData.Checked = true;
            this.radMoveData.Name = "radMoveData";
            this.radMoveData.TabStop = true;
            // 
            // radCopyData
            // 
            resources.ApplyResources(this.radCopyData, "radCopyData");
            this.radCopyData.Name = "radCopyData";
            // 
            // frmDataDir
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.uiGroupBox3);
            this.Controls.Add(this.uiGroupBox2);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataDir";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmDataDir_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            this.uiGroupBox2.ResumeLayout(false);
            this.uiGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
            this.uiGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
