/*
 * Shows one mailing's send log, read from an Access database file, as a read-only grid with a
 * status icon on each row. On Load the form copies MailingTitle and Filename into the grid titles
 * and hooks the row formatter. LoadData then opens an OLE DB connection and has the grid run the
 * LogData query, and InitGrid arranges the resulting columns and hides the editing commands.
 * GridFormattingRow picks each row's icon from ImageList1. On Closing the form unhooks that
 * handler and closes DBConn, which LoadData creates only when Filename is not empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ADODB;
using Janus.Windows.GridEX;
using modDatabaseHelpers = KS.Common.DatabaseHelpers;


namespace BulkMailer
{
    /// <summary>
    /// Read-only dialog listing one mailing's send log; set Filename and MailingTitle before
    /// showing it.
    /// </summary>
    public class frmEmailHistory : Form
	{
		/// <summary>
		/// Reset to false on every Load and set to true only in cmdOK_Click, which also closes the
		/// form.
		/// </summary>
		public bool bOK;
		/// <summary>
		/// Path of the Access file to read; an empty string makes LoadData return before any
		/// connection is created.
		/// </summary>
		public string Filename;
		public string MailingTitle;

		/// <summary>
		/// Created and opened in LoadData, handed to the grid as its OLE DB connection, and closed
		/// in CloseDB when the form closes.
		/// </summary>
		System.Data.OleDb.OleDbConnection DBConn;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.Panel Panel3;
		internal Janus.Windows.UI.StatusBar.UIStatusBar UiStatusBar1;
		internal Janus.Windows.EditControls.UIButton cmdCancel;
		internal KSGridMain grdHistory;
		internal System.Windows.Forms.ImageList ImageList1;
		private System.ComponentModel.IContainer components = null;

		public frmEmailHistory()
		{
			// Required by the Win Form Designer
			InitializeComponent();
		}
		
		override protected void Dispose(bool disposing)
		{
			if(disposing)
			{
                if (!(components == null))
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Load += new EventHandler(this.frmEmailHistory_Load);
			this.Closing += new CancelEventHandler(this.frmEmailHistory_Closing);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEmailHistory));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.grdHistory = new KSGridMain();
			this.UiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.Panel3.SuspendLayout();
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
			this.Panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Panel1.BackgroundImage")));
			this.Panel1.Controls.Add(this.Panel2);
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
			// Panel2
			// 
			this.Panel2.AccessibleDescription = resources.GetString("Panel2.AccessibleDescription");
			this.Panel2.AccessibleName = resources.GetString("Panel2.AccessibleName");
			this.Panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Panel2.Anchor")));
			this.Panel2.AutoScroll = ((bool)(resources.GetObject("Panel2.AutoScroll")));
			this.Panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Panel2.AutoScrollMargin")));
			this.Panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Panel2.AutoScrollMinSize")));
			this.Panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Panel2.BackgroundImage")));
			this.Panel2.Controls.Add(this.cmdCancel);
			this.Panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Panel2.Dock")));
			this.Panel2.Enabled = ((bool)(resources.GetObject("Panel2.Enabled")));
			this.Panel2.Font = ((System.Drawing.Font)(resources.GetObject("Panel2.Font")));
			this.Panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Panel2.ImeMode")));
			this.Panel2.Location = ((System.Drawing.Point)(resources.GetObject("Panel2.Location")));
			this.Panel2.Name = "Panel2";
			this.Panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Panel2.RightToLeft")));
			this.Panel2.Size = ((System.Drawing.Size)(resources.GetObject("Panel2.Size")));
			this.Panel2.TabIndex = ((int)(resources.GetObject("Panel2.TabIndex")));
			this.Panel2.Text = resources.GetString("Panel2.Text");
			this.Panel2.Visible = ((bool)(resources.GetObject("Panel2.Visible")));
			// 
			// cmdCancel
			// 
			this.cmdCancel.AccessibleDescription = resources.GetString("cmdCancel.AccessibleDescription");
			this.cmdCancel.AccessibleName = resources.GetString("cmdCancel.AccessibleName");
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdCancel.Anchor")));
			this.cmdCancel.AssociatedUICommand = resources.GetString("cmdCancel.AssociatedUICommand");
			this.cmdCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundImage")));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdCancel.DisabledImageIndex = ((int)(resources.GetObject("cmdCancel.DisabledImageIndex")));
			this.cmdCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdCancel.Dock")));
			this.cmdCancel.Enabled = ((bool)(resources.GetObject("cmdCancel.Enabled")));
			this.cmdCancel.Font = ((System.Drawing.Font)(resources.GetObject("cmdCancel.Font")));
			this.cmdCancel.HotImageIndex = ((int)(resources.GetObject("cmdCancel.HotImageIndex")));
			this.cmdCancel.ImageIndex = ((int)(resources.GetObject("cmdCancel.ImageIndex")));
			this.cmdCancel.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdCancel.ImageSize")));
			this.cmdCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdCancel.ImeMode")));
			this.cmdCancel.Location = ((System.Drawing.Point)(resources.GetObject("cmdCancel.Location")));
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.PressedImageIndex = ((int)(resources.GetObject("cmdCancel.PressedImageIndex")));
			this.cmdCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdCancel.RightToLeft")));
			this.cmdCancel.Size = ((System.Drawing.Size)(resources.GetObject("cmdCancel.Size")));
			this.cmdCancel.TabIndex = ((int)(resources.GetObject("cmdCancel.TabIndex")));
			this.cmdCancel.Text = resources.GetString("cmdCancel.Text");
			this.cmdCancel.ToolTipText = resources.GetString("cmdCancel.ToolTipText");
			this.cmdCancel.UseThemes = ((bool)(resources.GetObject("cmdCancel.UseThemes")));
			this.cmdCancel.Visible = ((bool)(resources.GetObject("cmdCancel.Visible")));
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// Panel3
			// 
			this.Panel3.AccessibleDescription = resources.GetString("Panel3.AccessibleDescription");
			this.Panel3.AccessibleName = resources.GetString("Panel3.AccessibleName");
			this.Panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Panel3.Anchor")));
			this.Panel3.AutoScroll = ((bool)(resources.GetObject("Panel3.AutoScroll")));
			this.Panel3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Panel3.AutoScrollMargin")));
			this.Panel3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Panel3.AutoScrollMinSize")));
			this.Panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Panel3.BackgroundImage")));
			this.Panel3.Controls.Add(this.grdHistory);
			this.Panel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Panel3.Dock")));
			this.Panel3.Enabled = ((bool)(resources.GetObject("Panel3.Enabled")));
			this.Panel3.Font = ((System.Drawing.Font)(resources.GetObject("Panel3.Font")));
			this.Panel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Panel3.ImeMode")));
			this.Panel3.Location = ((System.Drawing.Point)(resources.GetObject("Panel3.Location")));
			this.Panel3.Name = "Panel3";
			this.Panel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Panel3.RightToLeft")));
			this.Panel3.Size = ((System.Drawing.Size)(resources.GetObject("Panel3.Size")));
			this.Panel3.TabIndex = ((int)(resources.GetObject("Panel3.TabIndex")));
			this.Panel3.Text = resources.GetString("Panel3.Text");
			this.Panel3.Visible = ((bool)(resources.GetObject("Panel3.Visible")));
			// 
			// grdHistory
			// 
			this.grdHistory.AccessibleDescription = resources.GetString("grdHistory.AccessibleDescription");
			this.grdHistory.AccessibleName = resources.GetString("grdHistory.AccessibleName");
			this.grdHistory.AllowAddNew = true;
			this.grdHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grdHistory.Anchor")));
			this.grdHistory.AutoScroll = ((bool)(resources.GetObject("grdHistory.AutoScroll")));
			this.grdHistory.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("grdHistory.AutoScrollMargin")));
			this.grdHistory.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("grdHistory.AutoScrollMinSize")));
			this.grdHistory.BackColor = System.Drawing.SystemColors.Control;
			this.grdHistory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grdHistory.BackgroundImage")));
			this.grdHistory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grdHistory.Dock")));
			this.grdHistory.Enabled = ((bool)(resources.GetObject("grdHistory.Enabled")));
			this.grdHistory.Font = ((System.Drawing.Font)(resources.GetObject("grdHistory.Font")));
			this.grdHistory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grdHistory.ImeMode")));
			this.grdHistory.IniFilename = null;
			this.grdHistory.Location = ((System.Drawing.Point)(resources.GetObject("grdHistory.Location")));
			this.grdHistory.Name = "grdHistory";
			this.grdHistory.ODBCConn = null;
			this.grdHistory.OLEDBConn = null;
			this.grdHistory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grdHistory.RightToLeft")));
			this.grdHistory.SelectionToolbarVisible = false;
			this.grdHistory.Size = ((System.Drawing.Size)(resources.GetObject("grdHistory.Size")));
			this.grdHistory.SQLConn = null;
			this.grdHistory.TabIndex = ((int)(resources.GetObject("grdHistory.TabIndex")));
			this.grdHistory.Title = "";
			this.grdHistory.Title2 = "";
			this.grdHistory.Title3 = "";
			this.grdHistory.TitleVisible = false;
			this.grdHistory.Visible = ((bool)(resources.GetObject("grdHistory.Visible")));
			// 
			// UiStatusBar1
			// 
			this.UiStatusBar1.AccessibleDescription = resources.GetString("UiStatusBar1.AccessibleDescription");
			this.UiStatusBar1.AccessibleName = resources.GetString("UiStatusBar1.AccessibleName");
			this.UiStatusBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("UiStatusBar1.Anchor")));
			this.UiStatusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UiStatusBar1.BackgroundImage")));
			this.UiStatusBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("UiStatusBar1.Dock")));
			this.UiStatusBar1.Enabled = ((bool)(resources.GetObject("UiStatusBar1.Enabled")));
			this.UiStatusBar1.Font = ((System.Drawing.Font)(resources.GetObject("UiStatusBar1.Font")));
			this.UiStatusBar1.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("UiStatusBar1.ImageList")));
			this.UiStatusBar1.ImageSize = ((System.Drawing.Size)(resources.GetObject("UiStatusBar1.ImageSize")));
			this.UiStatusBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("UiStatusBar1.ImeMode")));
			this.UiStatusBar1.Location = ((System.Drawing.Point)(resources.GetObject("UiStatusBar1.Location")));
			this.UiStatusBar1.Name = "UiStatusBar1";
			this.UiStatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
			this.UiStatusBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("UiStatusBar1.RightToLeft")));
			this.UiStatusBar1.ShowToolTips = ((bool)(resources.GetObject("UiStatusBar1.ShowToolTips")));
			this.UiStatusBar1.Size = ((System.Drawing.Size)(resources.GetObject("UiStatusBar1.Size")));
			this.UiStatusBar1.TabIndex = ((int)(resources.GetObject("UiStatusBar1.TabIndex")));
			this.UiStatusBar1.Text = resources.GetString("UiStatusBar1.Text");
			this.UiStatusBar1.UseThemes = ((bool)(resources.GetObject("UiStatusBar1.UseThemes")));
			this.UiStatusBar1.Visible = ((bool)(resources.GetObject("UiStatusBar1.Visible")));
			// 
			// ImageList1
			// 
			this.ImageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("ImageList1.ImageSize")));
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmEmailHistory
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cmdCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.Panel3);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(this.UiStatusBar1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmEmailHistory";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.Panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

		private void frmEmailHistory_Load(object sender, EventArgs e)
		{
			// Resetting here means a form instance that is shown again starts with bOK false.
			bOK = false;
			// Overrides the docking loaded from resources so the grid fills Panel3 at any window
			// size.
			this.grdHistory.Dock = DockStyle.Fill;

			this.grdHistory.TitleVisible = true;
			this.grdHistory.Title = this.MailingTitle;
			this.grdHistory.Title2 = this.Filename;

			this.grdHistory.SelectionToolbarVisible = false;

			// Attach the row handler before LoadData so rows formatted while the grid fills
			// already get their icons.
			this.grdHistory.GRD.FormattingRow += new RowLoadEventHandler(this.GridFormattingRow);

			this.LoadData();
			// Runs after LoadData because it configures columns that exist only once the query has
			// opened.
			this.InitGrid();
		}

		private void frmEmailHistory_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				// Detach the handler before the connection closes.
				this.grdHistory.GRD.FormattingRow -= new RowLoadEventHandler(this.GridFormattingRow);
			}
			catch (Exception)
			{
				// do nothing
			}
			// Errors are swallowed here because DBConn stays null when Filename was empty.
			CloseDB();
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			this.bOK = true;
			this.Close();
		}

		void LoadData()
        {
            if (Filename == "")
            {
                return;
            }
            DBConn = new System.Data.OleDb.OleDbConnection();
			try
			{
				DBConn.ConnectionString = modDatabaseHelpers.GetAccessConnectionString(Filename, 20L);
				DBConn.Open();
			}
			catch (Exception x1)
			{
				// After a failed open the message is shown, and the method still goes on to hand
				// the connection to the grid and run the query.
				modGlobal.ErrMsgBox(x1.Message);
			}

			grdHistory.OLEDBConn = DBConn;
            // Sorting by created gives the time order of the log.
            grdHistory.OpenSQL("Select * From LogData Order By created", "LogData", "ID", false);
        }

		void InitGrid()
		{
            // With an empty Filename, nothing is opened and there are no tables, so the column
            // setup is skipped.
            if (((ICollection)(this.grdHistory.GRD.Tables)).Count == 0)
            {
                return;
            }

            // Positions 0 to 4 give the left-to-right order ID, created, StatusOK, Email, Status;
            // any other column returned by Select * keeps the grid's own placement.
            GridEXColumn gcol = this.grdHistory.GRD.RootTable.Columns["ID"];
            gcol.Visible = false;
            gcol.TextAlignment = TextAlignment.Far;
            gcol.Width = 50;
            gcol.Position = 0;

			gcol = this.grdHistory.GRD.RootTable.Columns["created"];
            gcol.Caption = modGlobal.RM.GetString("EHS1");
            gcol.ColumnType = ColumnType.Text;
            gcol.AllowSize = false;
            gcol.FormatMode = FormatMode.UseIfAvailable;
            // With FormatMode UseIfAvailable, "G" formats a date value as the general pattern of
            // short date plus long time, and values that cannot be formatted are shown as they
            // are.
            gcol.FormatString = "G";
            gcol.Width = 120;
            gcol.Position = 1;

            gcol = this.grdHistory.GRD.RootTable.Columns["StatusOK"];
            gcol.Caption = "*";
            // As an Image column, StatusOK shows the icon that GridFormattingRow sets rather than
            // the bool; the "*" caption fits its fixed 36-pixel width.
            gcol.ColumnType = ColumnType.Image;
            gcol.HeaderStyle.TextAlignment = TextAlignment.Center;
            gcol.CellStyle.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;
            gcol.CellStyle.ImageVerticalAlignment = ImageVerticalAlignment.Center;
            gcol.AllowSize = false;
            gcol.Width = 36;
            gcol.Position = 2;

            gcol = this.grdHistory.GRD.RootTable.Columns["Email"];
            gcol.Visible = true;
            gcol.Caption = "Email";
            gcol.ColumnType = ColumnType.Text;
            gcol.Width = 120;
            gcol.Position = 3;

            gcol = this.grdHistory.GRD.RootTable.Columns["Status"];
            gcol.Position = 4;

			// Editing and deleting are switched off in the grid, and the wrapper's toolbar
			// commands are hidden below; AllowAddNew, which the designer set to true, is cleared
			// as well.
			grdHistory.GRD.AllowDelete = InheritableBoolean.False;
			grdHistory.GRD.AllowEdit = InheritableBoolean.False;

			this.grdHistory.GRD.AutoSizeColumns();
			this.grdHistory.GRD.ColumnAutoResize = true;
			this.grdHistory.AllowAddNew = false;
			this.grdHistory.cmdNewRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.grdHistory.Separator1.Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.grdHistory.cmdDeleteRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.grdHistory.cmdEditGrid.Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.grdHistory.cmdEditRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
		}

		void CloseDB()
		{
			try
			{
				DBConn.Close();
			}
			catch (Exception)
			{
				// do nothing
			}
		}

		/// <summary>
		/// Picks each row's icon, so the order of ImageList1 matters: image 0 is sent, 1 is failed,
		/// 2 is excluded. StatusOK must hold a bool for the cast to succeed.
		/// </summary>
		void GridFormattingRow(object sender, RowLoadEventArgs e)
		{
			int i;
            bool bTest = (bool)e.Row.Cells["StatusOK"].Value;
            if (bTest)
            {
                i = 0;
            }
			else
			{
				// A row that was not sent counts as excluded only when Status is exactly
				// "Excluded" (case-sensitive); any other status gets the failed icon.
				if ((string)e.Row.Cells["Status"].Value == "Excluded")
				{
					i = 2;
				}
				else
				{
					i = 1;
				}
			}
			// The icon goes on the StatusOK cell itself, so ImageList1 must hold at least three
			// images for index 2 to resolve.
			e.Row.Cells["StatusOK"].Image = this.ImageList1.Images[i];
		}

	}
}
