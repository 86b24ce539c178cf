/*
 * Shows a mailing's send log in a grid, reading the LogData table from a database file, and lets
 * the user delete log rows or compact the file. LoadData opens the file, binds the grid to LogData
 * ordered by created, shapes the columns in InitGrid and then restores the saved layout. Clear and
 * MaintainDB save that layout and release the connection. Grid delete events use the main form's
 * Esc flag and issue one SQL delete per row, while GridFormattingRow picks a status icon for each
 * row once loading is over.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using KS.Common;

namespace BulkMailer
{
    public class ucSendLog : KS.VisualStyles.VistaControl
    {
        /// <summary>
        /// Connection for the loaded log file; a new one is created by each LoadData that reaches a
        /// real file name, and CloseDB disconnects it.
        /// </summary>
        BulkMailer.BL.clsAccessDatabse pDB;
        /// <summary>
        /// True while the grid is being rebound and shaped, so GridFormattingRow skips rows whose
        /// columns are not set up yet.
        /// </summary>
        bool bLoading = false;


		#region Windows Form Designer generated code

		public ucSendLog() : base()
		{

			//This class is an UserControl

			InitializeComponent();
            grdHistory.bCustomDelete = true ; // Handle history deletes
            grdHistory.DialogTitle = Program.DialogTitle;
            grdHistory.TitleVisible = true;
            grdHistory.SelectionToolbarVisible = false;
            grdHistory.cmdFilter.Visible = Janus.Windows.UI.InheritableBoolean.True;
            grdHistory.ToolBar1.FullRow = true;

            grdHistory.GRD.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(GridFormattingRow);

            LoadData("", "");
            grdHistory.ProgressChange +=new KSGridMain.ProgressChangeEventHandler(grdHistory_ProgressChange);
            grdHistory.StatusChange += new KSGridMain.StatusChangeEventHandler(grdHistory_StatusChange);
            grdHistory.BeforeDelete +=new System.EventHandler<System.ComponentModel.CancelEventArgs>(GrdHistory_BeforeDelete);
            grdHistory.DeletingRecord +=new System.EventHandler<KSGridMain.DeletingRecordEventArgs>(GrdHistory_DeletingRecord);
            grdHistory.CancelDelete += new System.EventHandler<System.ComponentModel.CancelEventArgs>(GrdHistory_CancelDelete);
        }
        /// <summary>
        /// Resets the main form's Esc flag, so CancelDelete reacts only to an Esc pressed during
        /// this delete.
        /// </summary>
        void GrdHistory_BeforeDelete(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Program.fMainForm.bEscPressed = false;
        }

        void GrdHistory_CancelDelete(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = Program.fMainForm.bEscPressed;
        }
        /// <summary>
        /// Removes the row's LogData record by its ID; a row whose ID reads as 0 is passed back to
        /// the grid without a database delete.
        /// </summary>
        void GrdHistory_DeletingRecord(object sender, KSGridMain.DeletingRecordEventArgs e)
        {
            int iID =  KS.Common.ObjectExtensions.SafeInt(e.Row["ID"]);
            if (iID == 0)
                return;

            try
            {
                // iID is an int, so the concatenated SQL holds only digits.
                pDB.ExecuteUpdateSQL("delete from LogData WHERE ID=" + iID.ToString());
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                // Cancelling keeps the row in the grid when the database delete failed.
                e.Cancel = true; 
            }

        }
        private void grdHistory_StatusChange(string Status, bool WaitCursor)
        {
            Program.fMainForm.ShowStatus(Status, true);
        }
        /// <summary>
        ///  update progressbar
        /// </summary>
        private void grdHistory_ProgressChange(int PercentDone, string Status)
        {
            Program.fMainForm.ShowStatus(Status, true);
            Program.fMainForm.ShowProgress(PercentDone);
        }
        /// <summary>
        /// The grid reads and writes its column layout through this file.
        /// </summary>
        public string IniFilename
        {
            get
            {
                return grdHistory.IniFilename;
            }
            set
            {
                grdHistory.IniFilename = value;
            }
        }
        /// <summary>
        /// Name of the file now shown; "" means none, and LoadData compares against it to skip
        /// reloading the same file.
        /// </summary>
        string LastFilename = "";
        /// <summary>
        /// The layout is written before the grid is cleared, so the user's column settings survive.
        /// Resetting LastFilename lets a later LoadData of the same file reload it.
        /// </summary>
        public void Clear()
        {
            WriteINI();
            grdHistory.ClearGrid();
            CloseDB();
            LastFilename = "";
            Program.fMainForm.mnuMaintainSendLog.Enabled = Janus.Windows.UI.InheritableBoolean.False;
        }
        public void ReadINI()
        {
            // RootTable is null while no table is bound, so there is no layout to read or write.
            if (grdHistory.GRD.RootTable != null)
                grdHistory.ReadINI();
        }
        public void WriteINI()
        {
            if  (grdHistory.GRD.RootTable != null)
                grdHistory.WriteINI();
        }
        /// <summary>
        /// Returns at once for the file already shown, e.g. a second LoadData("a.mdb", "X"). For ""
        /// it only sets the titles and records the empty name. On a connect failure the grid is
        /// cleared and LastFilename keeps its old value, so a retry with the same file tries again.
        /// </summary>
        public void LoadData(string Filename, string MailingTitle)
        {
            if (LastFilename == Filename)
                return;
            grdHistory.Title = MailingTitle;
            grdHistory.Title2 = Filename;
            if (Filename == "")
            {
                LastFilename = Filename;
                return;                
            }
            pDB = new BulkMailer.BL.clsAccessDatabse();
            pDB.Filename = Filename;
            try
            {
                pDB.Connect();
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                grdHistory.ClearGrid();
                return;
            }
            // Set before binding, so formatting events raised while binding, shaping and reading
            // the layout skip the icon lookup.
            bLoading = true;
            // Saves the layout of the table being replaced before the rebind.
            WriteINI();
            grdHistory.OLEDBConn = pDB.DBConn;
            grdHistory.OpenSQL("Select * From LogData Order By created", "LogData", "ID", false);
            InitGrid();

            // Runs after InitGrid so the saved user layout overrides these defaults.
            ReadINI();
            bLoading = false;
            // Refreshed after bLoading is cleared, so the rows are formatted again and get their
            // icons.
            grdHistory.GRD.Refresh();
            LastFilename = Filename;
            Program.fMainForm.mnuMaintainSendLog.Enabled = Janus.Windows.UI.InheritableBoolean.True;
        }
        void InitGrid()
        {
             if (grdHistory.GRD.Tables.Count == 0)
                return;

            // ID is hidden but stays bound, because GrdHistory_DeletingRecord reads it to find the
            // record.
            Janus.Windows.GridEX.GridEXColumn ColID = grdHistory.GRD.RootTable.Columns["ID"];
            ColID.Visible = false;
            ColID.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            ColID.Width = 50;
            ColID.Position = 0;

            grdHistory.GRD.RootTable.Columns["created"].Caption = BulkMailer.Properties.Resources.EHS1;
            grdHistory.GRD.RootTable.Columns["created"].ColumnType = Janus.Windows.GridEX.ColumnType.Text;
            grdHistory.GRD.RootTable.Columns["created"].AllowSize = true;
            // With "G", created shows the general date and long time pattern of the current
            // culture.
            grdHistory.GRD.RootTable.Columns["created"].FormatMode = Janus.Windows.GridEX.FormatMode.UseIFormattable;
            grdHistory.GRD.RootTable.Columns["created"].FormatString = "G";
            grdHistory.GRD.RootTable.Columns["created"].Width = 120;
            grdHistory.GRD.RootTable.Columns["created"].Position = 1;

            // StatusOK is shown as an image column; GridFormattingRow chooses the image for each
            // row.
            Janus.Windows.GridEX.GridEXColumn Col = grdHistory.GRD.RootTable.Columns["StatusOK"];
            Col.Caption = "*";
            Col.ColumnType = Janus.Windows.GridEX.ColumnType.Image;
            Col.HeaderStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            Col.CellStyle.ImageHorizontalAlignment = Janus.Windows.GridEX.ImageHorizontalAlignment.Center;
            Col.CellStyle.ImageVerticalAlignment = Janus.Windows.GridEX.ImageVerticalAlignment.Center;
            Col.AllowSize = true;
            Col.Width = 36;
            Col.Position = 2;

            Janus.Windows.GridEX.GridEXColumn ColEmail = grdHistory.GRD.RootTable.Columns["Email"];
            ColEmail.Visible = true;
            ColEmail.Caption = "Email";
            ColEmail.ColumnType = Janus.Windows.GridEX.ColumnType.Text;
            ColEmail.Width = 120;
            ColEmail.Position = 3;
            grdHistory.GRD.RootTable.Columns["Status"].Position = 4;
            // Rows can be deleted but not edited or added, so only the delete button stays
            // visible.
            grdHistory.GRD.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            grdHistory.GRD.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;

            grdHistory.AllowAddNew = false;
            grdHistory.cmdNewRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
            grdHistory.Separator1.Visible = Janus.Windows.UI.InheritableBoolean.False;
            grdHistory.cmdDeleteRecord.Visible = Janus.Windows.UI.InheritableBoolean.True;
            grdHistory.cmdEditGrid.Visible = Janus.Windows.UI.InheritableBoolean.False;
            grdHistory.cmdEditRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;

        }
        public void CloseDB()
        {
            if (pDB != null)
                pDB.Disconnect();
        }
        /// <summary>
        /// Maps a row to an icon: StatusOK true gives image 0; false with Status "Excluded" gives
        /// 2; any other false gives 1, e.g. Status "Failed" gives 1.
        /// </summary>
        private void GridFormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            if (bLoading)
                return;
            int ImgIndex = 0;
            if ((bool)e.Row.Cells["StatusOK"].Value)
                ImgIndex = 0;
            else
            {
                 if ((string)e.Row.Cells["Status"].Value =="Excluded")
                    ImgIndex = 2;
                 else 
                    ImgIndex = 1;
            }
            e.Row.Cells["StatusOK"].Image = ImageList1.Images[ImgIndex];
        }
        /// <summary>
        /// File and title are taken before Clear empties them. Clear disconnects, so the file is
        /// closed while it is compacted. LoadData can then reopen the same name because Clear reset
        /// LastFilename. If compaction throws, the grid stays empty.
        /// </summary>
        public void MaintainDB()
        {
            if (LastFilename == "")
                return;
            try
            {
                string Filename = LastFilename;
                string Title = grdHistory.Title;
                Clear();
                
                clsCompactDB clsM = new clsCompactDB();
                clsM.MaintainDB(Filename);

                 LoadData(Filename, Title);
                
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }

        }



		#region Component Designer generated code
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the three status icons used by GridFormattingRow at indices 0, 1 and 2.
		/// </summary>
		internal System.Windows.Forms.ImageList ImageList1;
        public KSGridMain grdHistory;

		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSendLog));
			this.grdHistory = new KSGridMain();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// grdHistory
			// 
			this.grdHistory.AllowAddNew = false;
			this.grdHistory.AllowCopy = true;
			this.grdHistory.AllowDelete = true;
			this.grdHistory.AllowEdit = false;
			this.grdHistory.AllowExport = true;
			this.grdHistory.AllowPrint = true;
			this.grdHistory.BackColor = System.Drawing.SystemColors.Control;
			this.grdHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdHistory.IniFilename = null;
			this.grdHistory.Location = new System.Drawing.Point(0, 0);
			this.grdHistory.MaxRecords = 0;
			this.grdHistory.MaxRecordsVisible = false;
			this.grdHistory.Name = "grdHistory";
			this.grdHistory.ODBCConn = null;
			this.grdHistory.OLEDBConn = null;
			this.grdHistory.SelectionToolbarVisible = false;
			this.grdHistory.Size = new System.Drawing.Size(565, 462);
			this.grdHistory.SQLConn = null;
			this.grdHistory.TabIndex = 1;
			this.grdHistory.Title = "";
			this.grdHistory.Title2 = "";
			this.grdHistory.Title3 = "";
			this.grdHistory.TitleVisible = false;
			// 
			// ImageList1
			// 
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.ImageList1.Images.SetKeyName(0, "");
			this.ImageList1.Images.SetKeyName(1, "");
			this.ImageList1.Images.SetKeyName(2, "");
			// 
			// ucSendLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdHistory);
			this.Name = "ucSendLog";
			this.Size = new System.Drawing.Size(565, 462);
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The connection is closed on both dispose paths, before the base control is disposed.
            CloseDB();
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		#endregion
    }
}
