/*
 * Profile manager dialog. On load it lists the saved profiles, selects the one matching
 * Program.Project, and sets which buttons are enabled. Open loads the chosen section into
 * pProject, sets bOK and closes, so the caller reads Project. New creates, saves and edits a fresh
 * section, and Delete removes the profile's folder and section. Both then rebuild the list.
 */
using System;
using System.Collections.Generic;
using KS.VisualStyles;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using BulkMailer.Properties;

namespace BulkMailer
{

	public class frmProfiles : VistaWindow
	{

		public bool bOK;
		/// <summary>
		/// Single instance shared by Open, Properties, New and Delete. Each one sets SectionName
		/// before use, so Project reflects whichever section was handled last.
		/// </summary>
		private clsProject pProject;
		/// <summary>
		/// Parallel to lstProfiles.Items: list index i refers to entry i here. It is rebuilt only
		/// by InitData.
		/// </summary>
		private List<ComboPair> ColProjects;

		public clsProject Project { get { return pProject; } }

		public frmProfiles() : base()
		{
			pProject = new clsProject();

			InitializeComponent();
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

		internal Janus.Windows.UI.StatusBar.UIStatusBar UiStatusBar1;
		internal System.Windows.Forms.Panel Panel1;
		internal Janus.Windows.EditControls.UIButton cmdOpen;
		internal System.Windows.Forms.Panel Panel2;
		internal Janus.Windows.EditControls.UIButton cmdHelp;
		internal Janus.Windows.EditControls.UIButton cmdClose;
		internal Janus.Windows.EditControls.UIButton cmdProperties;
		internal Janus.Windows.EditControls.UIButton cmdDelete;
		internal Janus.Windows.EditControls.UIButton cmdNew;
		internal System.Windows.Forms.ListBox lstProfiles;
		private System.ComponentModel.IContainer components;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfiles));
			UiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			Panel1 = new System.Windows.Forms.Panel();
			cmdClose = new Janus.Windows.EditControls.UIButton();
			Panel2 = new System.Windows.Forms.Panel();
			cmdProperties = new Janus.Windows.EditControls.UIButton();
			cmdDelete = new Janus.Windows.EditControls.UIButton();
			cmdNew = new Janus.Windows.EditControls.UIButton();
			cmdHelp = new Janus.Windows.EditControls.UIButton();
			cmdOpen = new Janus.Windows.EditControls.UIButton();
			lstProfiles = new System.Windows.Forms.ListBox();
			Panel1.SuspendLayout();
			Panel2.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(UiStatusBar1, "UiStatusBar1");
			UiStatusBar1.Name = "UiStatusBar1";
			UiStatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
			Panel1.Controls.Add(cmdClose);
			Panel1.Controls.Add(Panel2);
			Panel1.Controls.Add(cmdOpen);
			resources.ApplyResources(Panel1, "Panel1");
			Panel1.Name = "Panel1";
			cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(cmdClose, "cmdClose");
			cmdClose.Name = "cmdClose";
			cmdClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2013;
			Panel2.Controls.Add(cmdProperties);
			Panel2.Controls.Add(cmdDelete);
			Panel2.Controls.Add(cmdNew);
			Panel2.Controls.Add(cmdHelp);
            resources.ApplyResources(Panel2, "Panel2");
			Panel2.Name = "Panel2";
			resources.ApplyResources(cmdProperties, "cmdProperties");
			cmdProperties.Name = "cmdProperties";
			cmdProperties.VisualStyle = Janus.Windows.UI.VisualStyle.Office2013;
			cmdProperties.Click += cmdProperties_Click;
			resources.ApplyResources(cmdDelete, "cmdDelete");
			cmdDelete.Name = "cmdDelete";
			cmdDelete.VisualStyle = Janus.Windows.UI.VisualStyle.Office2013;
			cmdDelete.Click += cmdDelete_Click;
			resources.ApplyResources(cmdNew, "cmdNew");
			cmdNew.Name = "cmdNew";
			cmdNew.VisualStyle = Janus.Windows.UI.VisualStyle.Office2013;
			cmdNew.Click += cmdNew_Click;
			resources.ApplyResources(cmdHelp, "cmdHelp");
			cmdHelp.Name = "cmdHelp";
			cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2013;
			cmdHelp.Click += cmdHelp_Click;
			resources.ApplyResources(cmdOpen, "cmdOpen");
			cmdOpen.Name = "cmdOpen";
			cmdOpen.VisualStyle = Janus.Windows.UI.VisualStyle.Office2013;
			cmdOpen.Click += cmdOpen_Click;
			resources.ApplyResources(lstProfiles, "lstProfiles");
			lstProfiles.Name = "lstProfiles";
			lstProfiles.SelectedIndexChanged += lstProfiles_SelectedIndexChanged;
			lstProfiles.DoubleClick += lstProfiles_DoubleClick;
			AcceptButton = cmdOpen;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(lstProfiles);
			Controls.Add(Panel1);
			Controls.Add(UiStatusBar1);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmProfiles";
			ShowInTaskbar = false;
			// Event Handlers
			Load += frmProfiles_Load;
			Panel1.ResumeLayout(false);
			Panel2.ResumeLayout(false);
			ResumeLayout(false);
		}

		private void frmProfiles_Load(object sender, System.EventArgs e)
		{
			bOK = false;
			// Must run first, because SetCurrentProfile and EnableControls both index into
			// ColProjects.
			InitData();
			SetCurrentProfile();
			EnableControls();
		}

		private void cmdOpen_Click(object sender, EventArgs e)
		{
			int index = lstProfiles.SelectedIndex;
			// With nothing selected, the error is shown and bOK stays false, so the dialog stays
			// open.
			if (index < 0) {
				Program.ErrMsgBox(Resources.PROFS1);
				return;
			}
			ComboPair section = ColProjects[index];
			pProject.SectionName = section.LongName;
			pProject.LoadOptions(true);
			bOK = true;
			Close();
		}

		private void lstProfiles_DoubleClick(object sender, EventArgs e)
		{
			int index = lstProfiles.SelectedIndex;
			// Unlike Open, a double-click with no selection is silently ignored.
			if (index >= 0) {
				ComboPair section = ColProjects[index];
				pProject.SectionName = section.LongName;
                pProject.LoadOptions(true);
				bOK = true;
				Close();
			}
		}

		private void SetCurrentProfile()
		{

			//List the available profiles
			string curProfile = Program.Project.SectionName;
			//Find index of this one
			for (int i = 0; i < ColProjects.Count; i++) {
				// Profiles are matched by LongName against the running project's section. If
				// nothing matches, the first-item selection made by InitData stays.
				if (ColProjects[i].LongName == curProfile) {
					try {
						lstProfiles.SelectedIndex = i;
					} catch (Exception) {
					}

					return;
				}
			}
		}

		private void InitData()
		{
			lstProfiles.Items.Clear();
			clsProject pInitProject = new clsProject();
			ColProjects = pInitProject.EnumerateProjects();

			foreach (ComboPair pair in ColProjects) {
				lstProfiles.Items.Add(pair.ShortnameString);
			}

			if (lstProfiles.Items.Count > 0) {
				lstProfiles.SelectedIndex = 0;
			}
		}

		private void EnableControls()
		{
			cmdOpen.Enabled = (lstProfiles.SelectedIndex >= 0);
			cmdProperties.Enabled = (lstProfiles.SelectedIndex >= 0);
			//Can't delete the first (default) one
			if (lstProfiles.SelectedIndex <= 0) {
				cmdDelete.Enabled = false;
				return;
			}
			string curProfile = Program.Project.SectionName;
			ComboPair section = ColProjects[lstProfiles.SelectedIndex];
			cmdDelete.Enabled = (section.LongName != curProfile);
		}

		private void lstProfiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void cmdProperties_Click(object sender, EventArgs e)
		{
			int index = lstProfiles.SelectedIndex;
			if (index < 0) {
				return;
			}

			//OK, now give input mask to update the profile
			ComboPair section = ColProjects[index];
			pProject.SectionName = section.LongName;
			frmOptions pOptions = new frmOptions();
			Program.fMainForm.VisualStyleManager1.AddControl(pOptions, true);
            pOptions.Project = pProject;
			pOptions.ShowDialog(this);
			if (pOptions.bOK) {
				// Only the displayed text is refreshed, using Description. ColProjects keeps its
				// old entry until the next InitData.
				lstProfiles.Items[index] = pProject.Description;
			}
			pOptions.Dispose();
		}

		private void cmdNew_Click(object sender, EventArgs e)
		{
			//Ask for a profile name to be used as a comment.

			string pName = "";

			frmNewProfile pFrm = new frmNewProfile();
			Program.fMainForm.VisualStyleManager1.AddControl(pFrm, true);
			pFrm.ShowDialog();

			//Set profile name
			bool bNameOk = pFrm.bOK;
			// Read before Dispose, while the form's controls still exist.
			pName = pFrm.txtProfileName.Text.Trim();
			pFrm.Dispose();
			//Create new profile and some stuff.
			if (!bNameOk)
				return;

			//Create new profile
			this.pProject.Reset();
			//Create New section;
			pProject.SectionName = pProject.NewSection();
			//We need to sync above before ... so that new section name is created
			//for us
			pProject.LoadOptions(false);
			pProject.Description = pName;

			pProject.SaveOptions();

			//Load up the settings dialog so that users
			//can customise settings on this profile.
			frmOptions pOptions = new frmOptions();
			Program.fMainForm.VisualStyleManager1.AddControl(pOptions, true);
			pOptions.Project = pProject;
			pOptions.ShowDialog(this);
			pOptions.Dispose();

			// Rebuilds the list, then selects its last entry. Any exception from that selection is
			// ignored.
			InitData();

			try {
				lstProfiles.SelectedIndex = lstProfiles.Items.Count - 1;
			} catch (Exception) {
			}
		}

		private void cmdHelp_Click(System.Object sender, System.EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_Profiles);
		}

		private void cmdDelete_Click(object sender, EventArgs e)
		{
			//Ask to make sure
			if (Program.QuestionMsgBox(Resources.PROFS2) != DialogResult.Yes) {
				return;
			}

			int index = lstProfiles.SelectedIndex;
			if (index < 0) {
				return;
			}

			ComboPair section = ColProjects[index];
			pProject.SectionName = section.LongName;

			if (Program.QuestionMsgBox(string.Format(Resources.PROFS3, pProject.ProfileDir)) != DialogResult.Yes) {
				return;
			}

			//Delete profile folder
			try {
				DirectoryInfo DI = new DirectoryInfo(pProject.ProfileDir);
				DI.Delete(true);
			} catch (Exception ex) {
				Program.ErrMsgBox(ex.Message);
			}
			pProject.DeleteSection();

			// The rebuild reselects the first profile, which re-enables the buttons through
			// SelectedIndexChanged.
			InitData();
		}
	}
}
