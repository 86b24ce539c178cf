/*
 * A modal dialog for choosing how a mailing is compiled: which addresses (all, filtered or
 * selected), an optional BCC name, duplicate suppression and preferences. On load it restores the
 * saved settings and fills the count labels from the internal database or from the main form's
 * address grid. OK saves the settings, sets bOK and closes the dialog. Cancel closes it through
 * the form's CancelButton and leaves bOK false, so callers must read bOK after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using BulkMailer.Properties;
using Janus.Windows.UI.Dock;
using KS.Common;
using KS.VisualStyles;
namespace BulkMailer
{
	public class frmCompileMailing : VistaWindow
	{
		
		public frmCompileMailing()
		{
			this.InitializeComponent();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Styles are removed before the designer components are disposed and before the
				// base dispose runs.
				base.RemoveStyles();
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompileMailing));
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdHelp = new Janus.Windows.EditControls.UIButton();
			this.UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.radFiltered = new Janus.Windows.EditControls.UIRadioButton();
			this.radSelected = new Janus.Windows.EditControls.UIRadioButton();
			this.radAll = new Janus.Windows.EditControls.UIRadioButton();
			this.lblCountSelected = new System.Windows.Forms.Label();
			this.lblCountFiltered = new System.Windows.Forms.Label();
			this.lblCountAll = new System.Windows.Forms.Label();
			this.UiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.txtBCCName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.chkBCC = new Janus.Windows.EditControls.UICheckBox();
			this.lblBCCName = new System.Windows.Forms.Label();
			this.UiGroupBox4 = new Janus.Windows.EditControls.UIGroupBox();
			this.lblDubletten = new System.Windows.Forms.Label();
			this.chkNoDupes = new Janus.Windows.EditControls.UICheckBox();
			this.chkPreferences = new Janus.Windows.EditControls.UICheckBox();
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox1).BeginInit();
			this.UiGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox2).BeginInit();
			this.UiGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox4).BeginInit();
			this.UiGroupBox4.SuspendLayout();
			this.SuspendLayout();
			//
			//cmdOK
			//
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			//
			//cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			//
			//cmdHelp
			//
			resources.ApplyResources(this.cmdHelp, "cmdHelp");
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			//
			//UiGroupBox1
			//
			this.UiGroupBox1.Controls.Add(this.radFiltered);
			this.UiGroupBox1.Controls.Add(this.radSelected);
			this.UiGroupBox1.Controls.Add(this.radAll);
			this.UiGroupBox1.Controls.Add(this.lblCountSelected);
			this.UiGroupBox1.Controls.Add(this.lblCountFiltered);
			this.UiGroupBox1.Controls.Add(this.lblCountAll);
			resources.ApplyResources(this.UiGroupBox1, "UiGroupBox1");
			this.UiGroupBox1.Name = "UiGroupBox1";
			this.UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
			//
			//radFiltered
			//
			resources.ApplyResources(this.radFiltered, "radFiltered");
			this.radFiltered.Name = "radFiltered";
			this.radFiltered.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			//
			//radSelected
			//
			resources.ApplyResources(this.radSelected, "radSelected");
			this.radSelected.Name = "radSelected";
			this.radSelected.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			//
			//radAll
			//
			resources.ApplyResources(this.radAll, "radAll");
			this.radAll.Checked = true;
			this.radAll.Name = "radAll";
			this.radAll.TabStop = true;
			this.radAll.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			//
			//lblCountSelected
			//
			resources.ApplyResources(this.lblCountSelected, "lblCountSelected");
			this.lblCountSelected.Name = "lblCountSelected";
			//
			//lblCountFiltered
			//
			resources.ApplyResources(this.lblCountFiltered, "lblCountFiltered");
			this.lblCountFiltered.Name = "lblCountFiltered";
			//
			//lblCountAll
			//
			resources.ApplyResources(this.lblCountAll, "lblCountAll");
			this.lblCountAll.Name = "lblCountAll";
			//
			//UiGroupBox2
			//
			this.UiGroupBox2.Controls.Add(this.txtBCCName);
			this.UiGroupBox2.Controls.Add(this.Label4);
			this.UiGroupBox2.Controls.Add(this.Label3);
			this.UiGroupBox2.Controls.Add(this.chkBCC);
			this.UiGroupBox2.Controls.Add(this.lblBCCName);
			resources.ApplyResources(this.UiGroupBox2, "UiGroupBox2");
			this.UiGroupBox2.Name = "UiGroupBox2";
			this.UiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
			//
			//txtBCCName
			//
			resources.ApplyResources(this.txtBCCName, "txtBCCName");
			this.txtBCCName.Name = "txtBCCName";
			this.txtBCCName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.txtBCCName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			//
			//Label4
			//
			resources.ApplyResources(this.Label4, "Label4");
			this.Label4.Name = "Label4";
			//
			//Label3
			//
			resources.ApplyResources(this.Label3, "Label3");
			this.Label3.Name = "Label3";
			//
			//chkBCC
			//
			resources.ApplyResources(this.chkBCC, "chkBCC");
			this.chkBCC.Name = "chkBCC";
			this.chkBCC.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.chkBCC.CheckedChanged += new System.EventHandler(this.chkBCC_CheckedChanged);
			//
			//lblBCCName
			//
			resources.ApplyResources(this.lblBCCName, "lblBCCName");
			this.lblBCCName.Name = "lblBCCName";
			//
			//UiGroupBox4
			//
			this.UiGroupBox4.Controls.Add(this.lblDubletten);
			this.UiGroupBox4.Controls.Add(this.chkNoDupes);
			this.UiGroupBox4.Controls.Add(this.chkPreferences);
			resources.ApplyResources(this.UiGroupBox4, "UiGroupBox4");
			this.UiGroupBox4.Name = "UiGroupBox4";
			this.UiGroupBox4.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
			//
			//lblDubletten
			//
			resources.ApplyResources(this.lblDubletten, "lblDubletten");
			this.lblDubletten.Name = "lblDubletten";
			//
			//chkNoDupes
			//
			resources.ApplyResources(this.chkNoDupes, "chkNoDupes");
			this.chkNoDupes.Name = "chkNoDupes";
			this.chkNoDupes.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			//
			//chkPreferences
			//
			resources.ApplyResources(this.chkPreferences, "chkPreferences");
			this.chkPreferences.Name = "chkPreferences";
			this.chkPreferences.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			//
			//frmCompileMailing
			//
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.UiGroupBox4);
			this.Controls.Add(this.UiGroupBox2);
			this.Controls.Add(this.UiGroupBox1);
			this.Controls.Add(this.cmdHelp);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCompileMailing";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmCompileMailing_Load);
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox1).EndInit();
			this.UiGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox2).EndInit();
			this.UiGroupBox2.ResumeLayout(false);
			this.UiGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox4).EndInit();
			this.UiGroupBox4.ResumeLayout(false);
			this.ResumeLayout(false);
		
		}
		
		private System.ComponentModel.Container components = null;
		internal Janus.Windows.EditControls.UIButton cmdOK;
		internal Janus.Windows.EditControls.UIButton cmdCancel;
		internal Janus.Windows.EditControls.UIButton cmdHelp;
		internal Janus.Windows.EditControls.UIGroupBox UiGroupBox1;
		internal Janus.Windows.EditControls.UIRadioButton radAll;
		internal Janus.Windows.EditControls.UIRadioButton radSelected;
		internal Janus.Windows.EditControls.UIGroupBox UiGroupBox2;
		internal Janus.Windows.GridEX.EditControls.EditBox txtBCCName;
		internal Label Label4;
		internal Label Label3;
		internal Label lblBCCName;
		internal Janus.Windows.EditControls.UICheckBox chkBCC;
		internal Janus.Windows.EditControls.UIGroupBox UiGroupBox4;
		internal Label lblDubletten;
		internal Janus.Windows.EditControls.UICheckBox chkNoDupes;
		internal Janus.Windows.EditControls.UIRadioButton radFiltered;
		private Label lblCountSelected;
		private Label lblCountFiltered;
		private Label lblCountAll;
		internal Janus.Windows.EditControls.UICheckBox chkPreferences;
		/// <summary>
		/// Only cmdOK_Click sets this to true; closing the dialog any other way leaves it false.
		/// </summary>
		public bool bOK = false;
		private void frmCompileMailing_Load(object sender, System.EventArgs e)
		{
			this.txtBCCName.Text = Program.GetMySetting("BCCName", "Newsletter").ToString();
			this.chkNoDupes.Checked = ObjectExtensions.SafeBool(Program.GetMySetting("CompileNoDoubletts", 1));
			this.chkPreferences.Checked = ObjectExtensions.SafeBool(Program.GetMySetting("CompilePreferences", 1));
			// ShowRecordCount makes the same choice again later, after the filtered case, so a
			// multi-row selection wins over an active filter.
			this.radSelected.Checked = Program.fMainForm.ucAdressen1.grdAdressen.GRD.SelectedItems.Count > 1;
			// Preferences stay enabled only when the editor's EditView is non-zero and the
			// internal database is in use.
			this.chkPreferences.Enabled = Program.fMainForm.KshtmlEdit1.EditView != 0;
			if (Program.bDBIntern == false)
				this.chkPreferences.Enabled = false;
			// EnableControls must run first so the BCC controls and duplicate text match chkBCC
			// before the counts are shown.
			this.EnableControls();
			this.ShowRecordCount();
		}
		
		private void ShowRecordCount()
		{
			string SQL = "";
			int nValue = 0;
			int nFiltered = 0;
			int nSelected = 0;
			Program.CursorWait();
			if (Program.bDBIntern)
			{
				SQL = "select count(ID) from Adressen";
				try
				{
					// If a query fails, its label is left blank instead of raising an error.
					nValue = ObjectExtensions.SafeInt(Program.AddressDB.ExecuteScalar(SQL));
					this.lblCountAll.Text = nValue.ToString("n0");
				}
				catch (Exception)
				{
					this.lblCountAll.Text = "";
				}
				
				// With no extra WHERE clause there is no filter, so the filtered option is
				// disabled.
				if (Program.fMainForm.ucAdressen1.GetSQLWhere() != "")
				{
					try
					{
						SQL = "select count(ID) from Adressen" + Program.fMainForm.ucAdressen1.GetSQLWhere();
						nFiltered = ObjectExtensions.SafeInt(Program.AddressDB.ExecuteScalar(SQL));
						this.lblCountFiltered.Text = nFiltered.ToString("n0");
						this.radFiltered.Checked = true;
					}
					catch (Exception)
					{
						this.lblCountFiltered.Text = "";
					}
				}
				else
				{
					this.radFiltered.Enabled = false;
					this.lblCountFiltered.Text = "";
				}
			}
			else
			{
				// Without the internal database, the counts come from the grid: every row in its
				// dataset, and the rows left visible after a filter.
				this.lblCountAll.Text = Program.fMainForm.ucAdressen1.grdAdressen.DS.Tables[0].Rows.Count.ToString("n0");
				if (Program.fMainForm.ucAdressen1.grdAdressen.GRD.RootTable.FilterApplied == null)
				{
					this.radFiltered.Enabled = false;
					this.lblCountFiltered.Text = "";
				}
				else
				{
					this.lblCountFiltered.Text = Program.fMainForm.ucAdressen1.grdAdressen.GRD.RowCount.ToString("n0");
					this.radFiltered.Checked = true;
				}
			}
			
			nSelected = Program.fMainForm.ucAdressen1.grdAdressen.GRD.SelectedItems.Count;
			// When grouping is shown, the selection can contain group rows, and those are not
			// counted. For example, 3 records plus 1 group header gives 3.
			if (Program.fMainForm.ucAdressen1.grdAdressen.GRD.GroupByBoxVisible)
			{
				for (int i = 0; i <= Program.fMainForm.ucAdressen1.grdAdressen.GRD.SelectedItems.Count - 1; i++)
				{
					if (Program.fMainForm.ucAdressen1.grdAdressen.GRD.SelectedItems[i].RowType != Janus.Windows.GridEX.RowType.Record)
					{
						nSelected -= 1;
					}
				}
			}
			
			this.lblCountSelected.Text = nSelected.ToString("n0");
			if (nSelected > 1)
			{
				this.radSelected.Checked = true;
			}
			
			Program.CursorDefault();
		}
		
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// The BCC name is stored trimmed. The chkBCC state itself is not saved.
			Program.SaveMySetting("BCCName", this.txtBCCName.Text.Trim());
			Program.SaveMySetting("CompileNoDoubletts", this.chkNoDupes.Checked);
			Program.SaveMySetting("CompilePreferences", this.chkPreferences.Checked);
			this.bOK = true;
			this.Close();
		}
		
		private void EnableControls()
		{
			this.txtBCCName.Enabled = this.chkBCC.Checked;
			this.lblBCCName.Enabled = this.chkBCC.Checked;
			if (this.chkBCC.Checked)
			{
				// The duplicate hint uses one of two resource texts, depending on whether BCC is
				// on.
				this.lblDubletten.Text = Resources.CMS1;
			}
			else
			{
				this.lblDubletten.Text = Resources.CMS2;
			}
			
		}
		
		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_CompileMail);
		}
		
		private void chkBCC_CheckedChanged(object sender, System.EventArgs e)
		{
			this.EnableControls();
		}
	}
	
}
