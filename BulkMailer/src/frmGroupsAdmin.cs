/*
 * Shows the Gruppen table in a KSGridMain grid over the shared OLE DB connection and lets the user
 * add, edit and delete groups. On load, the grid fills the form and its title and toolbars are
 * hidden. InitData then opens the query and sets up the Gruppe, AnredeArt and ID columns. Deleting
 * runs in two stages: DeletingRecords first checks the whole selection, and
 * grdGroups_DeletingRecord then removes the Adressen rows of each group being deleted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.Data.OleDb;
using System.Data;
using System.Resources;
using KS.Common;

namespace BulkMailer
{
	public class frmGroupsAdmin : System.Windows.Forms.Form
	{
        /// <summary>
        /// Cleared on Load and set by the first Activated event; only the Activated handler reads
        /// it.
        /// </summary>
        private bool bActivate;

        internal System.Windows.Forms.Panel Panel1;
        internal Janus.Windows.EditControls.UIButton cmdHelp;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal BulkMailer.KSGridMain grdGroups;
        internal Janus.Windows.EditControls.UIButton UiButton1;
				private System.ComponentModel.Container components = null;

		public frmGroupsAdmin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.grdGroups.AllowBulkDelete = false;
		    
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if( components != null )
					components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmGroupsAdmin));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.UiButton1 = new Janus.Windows.EditControls.UIButton();
			this.cmdHelp = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.grdGroups = new BulkMailer.KSGridMain();
			this.Panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.AccessibleDescription = resources.GetString("Panel1.AccessibleDescription");
			this.Panel1.AccessibleName = resources.GetString("Panel1.AccessibleName");
			this.Panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Panel1.Anchor")));
			this.Panel1.AutoScroll = ((bool)(resources.GetObject("Panel1.AutoScroll")));
			this.Panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Panel1.AutoScrollMargin")));
			this.Panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Panel1.AutoScrollMinSize")));
			this.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.Panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Panel1.BackgroundImage")));
			this.Panel1.Controls.Add(this.UiButton1);
			this.Panel1.Controls.Add(this.cmdHelp);
			this.Panel1.Controls.Add(this.cmdOK);
			this.Panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Panel1.Dock")));
			this.Panel1.Enabled = ((bool)(resources.GetObject("Panel1.Enabled")));
			this.Panel1.Font = ((System.Drawing.Font)(resources.GetObject("Panel1.Font")));
			this.Panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Panel1.ImeMode")));
			this.Panel1.Location = ((System.Drawing.Point)(resources.GetObject("Panel1.Location")));
			this.Panel1.Name = "Panel1";
			this.Panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Panel1.RightToLeft")));
			this.Panel1.Size = ((System.Drawing.Size)(resources.GetObject("Panel1.Size")));
			this.Panel1.TabIndex = ((int)(resources.GetObject("Panel1.TabIndex")));
			this.Panel1.Text = resources.GetString("Panel1.Text");
			this.Panel1.Visible = ((bool)(resources.GetObject("Panel1.Visible")));
			// 
			// UiButton1
			// 
			this.UiButton1.AccessibleDescription = resources.GetString("UiButton1.AccessibleDescription");
			this.UiButton1.AccessibleName = resources.GetString("UiButton1.AccessibleName");
			this.UiButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("UiButton1.Anchor")));
			this.UiButton1.AssociatedUICommand = resources.GetString("UiButton1.AssociatedUICommand");
			this.UiButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UiButton1.BackgroundImage")));
			this.UiButton1.DisabledImageIndex = ((int)(resources.GetObject("UiButton1.DisabledImageIndex")));
			this.UiButton1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("UiButton1.Dock")));
			this.UiButton1.Enabled = ((bool)(resources.GetObject("UiButton1.Enabled")));
			this.UiButton1.Font = ((System.Drawing.Font)(resources.GetObject("UiButton1.Font")));
			this.UiButton1.HotImageIndex = ((int)(resources.GetObject("UiButton1.HotImageIndex")));
			this.UiButton1.Image = ((System.Drawing.Image)(resources.GetObject("UiButton1.Image")));
			this.UiButton1.ImageIndex = ((int)(resources.GetObject("UiButton1.ImageIndex")));
			this.UiButton1.ImageSize = ((System.Drawing.Size)(resources.GetObject("UiButton1.ImageSize")));
			this.UiButton1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("UiButton1.ImeMode")));
			this.UiButton1.Location = ((System.Drawing.Point)(resources.GetObject("UiButton1.Location")));
			this.UiButton1.Name = "UiButton1";
			this.UiButton1.PressedImageIndex = ((int)(resources.GetObject("UiButton1.PressedImageIndex")));
			this.UiButton1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("UiButton1.RightToLeft")));
			this.UiButton1.Size = ((System.Drawing.Size)(resources.GetObject("UiButton1.Size")));
			this.UiButton1.TabIndex = ((int)(resources.GetObject("UiButton1.TabIndex")));
			this.UiButton1.Text = resources.GetString("UiButton1.Text");
			this.UiButton1.ToolTipText = resources.GetString("UiButton1.ToolTipText");
			this.UiButton1.UseThemes = ((bool)(resources.GetObject("UiButton1.UseThemes")));
			this.UiButton1.Visible = ((bool)(resources.GetObject("UiButton1.Visible")));
			this.UiButton1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.UiButton1.Click += new System.EventHandler(this.UiButton1_Click);
			// 
			// cmdHelp
			// 
			this.cmdHelp.AccessibleDescription = resources.GetString("cmdHelp.AccessibleDescription");
			this.cmdHelp.AccessibleName = resources.GetString("cmdHelp.AccessibleName");
			this.cmdHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdHelp.Anchor")));
			this.cmdHelp.AssociatedUICommand = resources.GetString("cmdHelp.AssociatedUICommand");
			this.cmdHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdHelp.BackgroundImage")));
			this.cmdHelp.DisabledImageIndex = ((int)(resources.GetObject("cmdHelp.DisabledImageIndex")));
			this.cmdHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdHelp.Dock")));
			this.cmdHelp.Enabled = ((bool)(resources.GetObject("cmdHelp.Enabled")));
			this.cmdHelp.Font = ((System.Drawing.Font)(resources.GetObject("cmdHelp.Font")));
			this.cmdHelp.HotImageIndex = ((int)(resources.GetObject("cmdHelp.HotImageIndex")));
			this.cmdHelp.ImageIndex = ((int)(resources.GetObject("cmdHelp.ImageIndex")));
			this.cmdHelp.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdHelp.ImageSize")));
			this.cmdHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdHelp.ImeMode")));
			this.cmdHelp.Location = ((System.Drawing.Point)(resources.GetObject("cmdHelp.Location")));
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.PressedImageIndex = ((int)(resources.GetObject("cmdHelp.PressedImageIndex")));
			this.cmdHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdHelp.RightToLeft")));
			this.cmdHelp.Size = ((System.Drawing.Size)(resources.GetObject("cmdHelp.Size")));
			this.cmdHelp.TabIndex = ((int)(resources.GetObject("cmdHelp.TabIndex")));
			this.cmdHelp.Text = resources.GetString("cmdHelp.Text");
			this.cmdHelp.ToolTipText = resources.GetString("cmdHelp.ToolTipText");
			this.cmdHelp.UseThemes = ((bool)(resources.GetObject("cmdHelp.UseThemes")));
			this.cmdHelp.Visible = ((bool)(resources.GetObject("cmdHelp.Visible")));
			this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.AccessibleDescription = resources.GetString("cmdOK.AccessibleDescription");
			this.cmdOK.AccessibleName = resources.GetString("cmdOK.AccessibleName");
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdOK.Anchor")));
			this.cmdOK.AssociatedUICommand = resources.GetString("cmdOK.AssociatedUICommand");
			this.cmdOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdOK.BackgroundImage")));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOK.DisabledImageIndex = ((int)(resources.GetObject("cmdOK.DisabledImageIndex")));
			this.cmdOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdOK.Dock")));
			this.cmdOK.Enabled = ((bool)(resources.GetObject("cmdOK.Enabled")));
			this.cmdOK.Font = ((System.Drawing.Font)(resources.GetObject("cmdOK.Font")));
			this.cmdOK.HotImageIndex = ((int)(resources.GetObject("cmdOK.HotImageIndex")));
			this.cmdOK.ImageIndex = ((int)(resources.GetObject("cmdOK.ImageIndex")));
			this.cmdOK.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdOK.ImageSize")));
			this.cmdOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdOK.ImeMode")));
			this.cmdOK.Location = ((System.Drawing.Point)(resources.GetObject("cmdOK.Location")));
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.PressedImageIndex = ((int)(resources.GetObject("cmdOK.PressedImageIndex")));
			this.cmdOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdOK.RightToLeft")));
			this.cmdOK.Size = ((System.Drawing.Size)(resources.GetObject("cmdOK.Size")));
			this.cmdOK.TabIndex = ((int)(resources.GetObject("cmdOK.TabIndex")));
			this.cmdOK.Text = resources.GetString("cmdOK.Text");
			this.cmdOK.ToolTipText = resources.GetString("cmdOK.ToolTipText");
			this.cmdOK.UseThemes = ((bool)(resources.GetObject("cmdOK.UseThemes")));
			this.cmdOK.Visible = ((bool)(resources.GetObject("cmdOK.Visible")));
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// grdGroups
			// 
			this.grdGroups.AccessibleDescription = resources.GetString("grdGroups.AccessibleDescription");
			this.grdGroups.AccessibleName = resources.GetString("grdGroups.AccessibleName");
			this.grdGroups.AllowAddNew = true;
			this.grdGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grdGroups.Anchor")));
			this.grdGroups.AutoScroll = ((bool)(resources.GetObject("grdGroups.AutoScroll")));
			this.grdGroups.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("grdGroups.AutoScrollMargin")));
			this.grdGroups.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("grdGroups.AutoScrollMinSize")));
			this.grdGroups.BackColor = System.Drawing.SystemColors.Control;
			this.grdGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grdGroups.BackgroundImage")));
			this.grdGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grdGroups.Dock")));
			this.grdGroups.Enabled = ((bool)(resources.GetObject("grdGroups.Enabled")));
			this.grdGroups.Font = ((System.Drawing.Font)(resources.GetObject("grdGroups.Font")));
			this.grdGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grdGroups.ImeMode")));
			this.grdGroups.IniFilename = null;
			this.grdGroups.Location = ((System.Drawing.Point)(resources.GetObject("grdGroups.Location")));
			this.grdGroups.Name = "grdGroups";
			this.grdGroups.ODBCConn = null;
			this.grdGroups.OLEDBConn = null;
			this.grdGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grdGroups.RightToLeft")));
			this.grdGroups.SelectionToolbarVisible = false;
			this.grdGroups.Size = ((System.Drawing.Size)(resources.GetObject("grdGroups.Size")));
			this.grdGroups.SQLConn = null;
			this.grdGroups.TabIndex = ((int)(resources.GetObject("grdGroups.TabIndex")));
			this.grdGroups.Title = "Datenbank";
			this.grdGroups.Title2 = "";
			this.grdGroups.Title3 = "";
			this.grdGroups.TitleVisible = true;
			this.grdGroups.Visible = ((bool)(resources.GetObject("grdGroups.Visible")));
			this.grdGroups.DeletingRecord += new EventHandler<BulkMailer.KSGridMain.DeletingRecordEventArgs>(this.grdGroups_DeletingRecord);
			// 
			// frmGroupsAdmin
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cmdOK;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.grdGroups);
			this.Controls.Add(this.Panel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmGroupsAdmin";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.frmGroupsAdmin_Load);
			this.Activated += new System.EventHandler(this.frmGroupsAdmin_Activated);
			this.Panel1.ResumeLayout(false);
			this.ResumeLayout(false);

    }
		#endregion


    private void frmGroupsAdmin_Load(object sender, System.EventArgs e)
    {
      grdGroups.Dock = DockStyle.Fill;
      grdGroups.TitleVisible = false;
      this.grdGroups.ToolBar1.Visible = false;
      this.grdGroups.SelectionToolbarVisible = false;
      // The batch check is hooked to the inner GridEX, while the per-row address deletion is wired
      // to the wrapper's DeletingRecord event in the designer code.
      grdGroups.GRD.DeletingRecords += this.DeletingRecords;
      bActivate = false;

      this.InitData();
    }

    private void frmGroupsAdmin_Activated(object sender, System.EventArgs e)
    {
      if (!bActivate)
      {
        bActivate = true;
      }
    }

    private void InitData()
    {
      grdGroups.ConnectionType = BulkMailer.KSGridMain.ConnectionTypes.ctOLEDB;
      grdGroups.OLEDBConn = BulkMailer.modGlobal.DbConnAddress;
      // The connection type and connection must be assigned before this call, because the query
      // runs over them.
      grdGroups.OpenSQL("SELECT * FROM Gruppen", "Gruppen", "ID", false);
      grdGroups.AllowAddNew = true;

      // The columns are looked up by field name, so they exist only after OpenSQL has loaded the
      // table.
      GridEXColumn col = grdGroups.GRD.RootTable.Columns["Gruppe"];
      col.Caption = modGlobal.RM.GetString("GAS1"); ;
      col.EditType = EditType.TextBox;
      col.Width = 120;
      col.Position = 0;

      col = grdGroups.GRD.RootTable.Columns["AnredeArt"];
      col.Caption = modGlobal.RM.GetString("GAS2");
      col.HasValueList = true;
      // Stored codes 1 to 3 are shown as localized labels. With LimitToList, no other value can be
      // entered. A new row starts at the first item's value, 1, and an empty entry is also stored
      // as 1.
      col.ValueList.Add(new GridEXValueListItem(1, modGlobal.RM.GetString("GAS3")));
      col.ValueList.Add(new GridEXValueListItem(2, modGlobal.RM.GetString("GAS4")));
      col.ValueList.Add(new GridEXValueListItem(3, modGlobal.RM.GetString("GAS5")));
      col.DefaultValue = col.ValueList[0].Value;
      col.EditType = EditType.DropDownList;
      col.Width = 80;
      col.AllowSize = false;
      col.DefaultValue = col.ValueList[0].Value;
      col.EmptyStringValue = 1;
      col.LimitToList = true;
      col.Position = 1;

      // ID is shown read-only and right-aligned, last in column order.
      col = grdGroups.GRD.RootTable.Columns["ID"];
      col.Caption = "ID"; ;
      col.EditType = EditType.NoEdit;
      col.TextAlignment = TextAlignment.Far;
      col.Width = 40;
      col.AllowSize = false;
      col.Position = 2;

      grdGroups.GRD.AllowAddNew = InheritableBoolean.True;
      grdGroups.GRD.AllowDelete = InheritableBoolean.True;
      grdGroups.GRD.AllowEdit = InheritableBoolean.True;
      grdGroups.GRD.EditMode = EditMode.EditOn;
      grdGroups.GRD.ColumnAutoResize = true;
      grdGroups.SetSelectable();
    }

    /// <summary>
    /// Checks every selected row before anything is deleted, and setting e.Cancel stops the whole
    /// batch. Example: if groups 2 and 3 are selected and have 4 and 0 addresses, c ends at 4, and
    /// the user is asked once about 4 addresses.
    /// </summary>
    private void DeletingRecords(object sender, System.ComponentModel.CancelEventArgs e)
    {
        int c = 0;
        OleDbCommand command = new OleDbCommand();
        command.Connection = modGlobal.DbConnAddress;
        DataRow rdrWork;
        int gruppe;

		clsGridRowEnumerator rowEnum = new clsGridRowEnumerator();
        rowEnum.InitRead(this.grdGroups, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
		while (!rowEnum.EOF) 
		{
			rdrWork = rowEnum.Read();
			gruppe = (int) rdrWork["ID"];
			// Group 1 may not be deleted. If it is selected, the whole batch is cancelled, even if
			// other groups are selected too.
			if (gruppe == 1) 
			{
				modGlobal.ErrMsgBox(modGlobal.RM.GetString("GAS6"));
				e.Cancel = true;
				return;
		    }

		    try
      		{
		        command.CommandText = "SELECT Count(ID) As Anzahl from Adressen WHERE (Gruppe=?)";
		        command.Parameters.Clear();
		        command.Parameters.AddWithValue("@Gruppe", gruppe);
		        // A result that can't be read as an integer counts as 0.
		        c += Strings.GetSafeInteger(command.ExecuteScalar(), 0);
		    }
    		catch (Exception exc)
      		{
		        // If the count query fails, the delete is cancelled rather than run without the
		        // check.
		        System.Windows.Forms.MessageBox.Show(exc.Message);
		        e.Cancel = true;
		        return;
		    }
		}
        
   
        if (c > 0)
        {
            if (modGlobal.QuestionMsgBox(String.Format(modGlobal.RM.GetString("GAS7"), c)) != System.Windows.Forms.DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }
    }

    private void grdGroups_DeletingRecord(object sender, BulkMailer.KSGridMain.DeletingRecordEventArgs e)
    {
      // An ID that is missing or can't be read gives 0, and then no addresses are touched.
      int gruppe = Strings.GetSafeInteger(e.Row["ID"], 0);
      if (gruppe == 0) { return; }
      OleDbCommand command = new OleDbCommand();
      try
      {
        // This is the same connection InitData assigned from modGlobal.DbConnAddress.
        command.Connection = grdGroups.OLEDBConn;
        command.CommandText = "delete from Adressen WHERE Gruppe=?";
        command.Parameters.AddWithValue("@Gruppe", gruppe);
        command.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        modGlobal.ErrMsgBox(ex.Message);
        // If the address delete fails, the grid row is kept, so no group is removed while its
        // addresses remain.
        e.Cancel = true;
      }
    }

    private void UiButton1_Click(object sender, System.EventArgs e)
    {
        grdGroups.GRD.Delete();
    }

    private void cmdHelp_Click(object sender, System.EventArgs e)
    {
      modHelp.ShowHelp(modHelp.HelpKeys.CTX_Gruppen);
    }

    }
}
