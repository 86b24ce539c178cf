namespace BulkMailer
{
	using System.Drawing;
	using System.Windows.Forms;
	using Janus.Windows.GridEX;
	using Janus.Windows.UI.CommandBars;
	using Janus.Windows.UI.StatusBar;

	partial class KSGridMain
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.UiCommandManager1 = new UICommandManager(this.components);
			this.ImageList1 = new ImageList(this.components);
			this.TopRebar1 = new UIRebar();
			this.ToolBar1 = new UICommandBar();
			this.ToolbarSelect = new UICommandBar();
			this.PanelTitle = new Panel();
			this.SBTitle = new UIStatusBar();
			this.cboMaxRecords = new ComboBox();
			this.lblMaxRecordsTotal = new Label();
			this.PanelGrid = new Panel();
			this.GRD = new GridEX();
			this.GridEXPrintDocument1 = new GridEXPrintDocument();
			this.UiCommandManager1.BeginInit();
			this.ToolBar1.BeginInit();
			this.ToolbarSelect.BeginInit();
			this.GRD.BeginInit();
			this.SuspendLayout();
			//
			// ImageList1: one blank 16x16 image per command image index (19 is the print preview icon)
			//
			for (int i = 0; i < 21; i++)
				this.ImageList1.Images.Add(new Bitmap(16, 16));
			//
			// Commands and the instances the two bars show
			//
			this.cmdFirstRecord = NewCommand("cmdFirstRecord", "First record", 0, this.cmdFirstRecord_Click);
			this.cmdPrevRecord = NewCommand("cmdPrevRecord", "Previous record", 1, this.cmdPrevRecord_Click);
			this.cmdNextRecord = NewCommand("cmdNextRecord", "Next record", 2, this.cmdNextRecord_Click);
			this.cmdLastRecord = NewCommand("cmdLastRecord", "Last record", 3, this.cmdLastRecord_Click);
			this.cmdEditGrid = NewCommand("cmdEditGrid", "Edit in grid", 4, this.cmdEditGrid_Click);
			this.cmdEditGrid.CommandType = CommandType.ToggleButton;
			this.cmdNewRecord = NewCommand("cmdNewRecord", "New", 5, this.cmdNewRecord_Click);
			this.cmdEditRecord = NewCommand("cmdEditRecord", "Edit", 6, this.cmdEditRecord_Click);
			this.cmdDeleteRecord = NewCommand("cmdDeleteRecord", "Delete", 7, this.cmdDeleteRecord_Click);
			this.cmdGroup = NewCommand("cmdGroup", "Group", 8, this.cmdGroup_Click);
			this.cmdGroup.CommandType = CommandType.ToggleButton;
			this.cmdGroupExpand = NewCommand("cmdGroupExpand", "Expand groups", 9, this.cmdGroupExpand_Click);
			this.cmdGroupCollapse = NewCommand("cmdGroupCollapse", "Collapse groups", 10, this.cmdGroupCollapse_Click);
			this.cmdRequery = NewCommand("cmdRequery", "Refresh", 11, this.cmdRequery_Click);
			this.cmdSearch = NewCommand("cmdSearch", "Search", 12, this.cmdSearch_Click);
			this.cmdSearchNext = NewCommand("cmdSearchNext", "Search next", 13, this.cmdSearchNext_Click);
			this.cmdFieldlist = NewCommand("cmdFieldlist", "Fields", 14, this.cmdFieldlist_Click);
			this.cmdFilter = NewCommand("cmdFilter", "Filter", 15, this.cmdFilter_Click);
			this.cmdFilter.CommandType = CommandType.ToggleButton;
			this.cmdExport = NewCommand("cmdExport", "Export", 16, this.cmdExport_Click);
			this.cmdSelect = NewCommand("cmdSelect", "Select", 17, this.cmdSelect_Click);
			this.cmdSelectExtended = NewCommand("cmdSelectExtended", "Extended selection", 18, this.cmdSelectExtended_Click);
			this.cmdPrint = NewCommand("cmdPrint", "Print", 19, this.cmdPrint_Click);
			this.cmdSelectAll = NewCommand("cmdSelectAll", "All records", 20, this.cmdSelectAll_Click);
			this.UiCommandManager1.Commands.AddRange(new UICommand[] {
				this.cmdFirstRecord, this.cmdPrevRecord, this.cmdNextRecord, this.cmdLastRecord, this.cmdEditGrid,
				this.cmdNewRecord, this.cmdEditRecord, this.cmdDeleteRecord, this.cmdGroup, this.cmdGroupExpand,
				this.cmdGroupCollapse, this.cmdRequery, this.cmdSearch, this.cmdSearchNext, this.cmdFieldlist,
				this.cmdFilter, this.cmdExport, this.cmdPrint, this.cmdSelect, this.cmdSelectExtended, this.cmdSelectAll});
			this.cmdFirstRecord1 = new UICommand("cmdFirstRecord");
			this.cmdPrevRecord1 = new UICommand("cmdPrevRecord");
			this.cmdNextRecord1 = new UICommand("cmdNextRecord");
			this.cmdLastRecord1 = new UICommand("cmdLastRecord");
			this.Separator1 = new UICommand("Separator1");
			this.cmdEditGrid1 = new UICommand("cmdEditGrid");
			this.Separator2 = new UICommand("Separator2");
			this.cmdNewRecord1 = new UICommand("cmdNewRecord");
			this.cmdEditRecord1 = new UICommand("cmdEditRecord");
			this.cmdDeleteRecord1 = new UICommand("cmdDeleteRecord");
			this.Separator3 = new UICommand("Separator3");
			this.cmdGroup1 = new UICommand("cmdGroup");
			this.cmdGroupExpand1 = new UICommand("cmdGroupExpand");
			this.cmdGroupCollapse1 = new UICommand("cmdGroupCollapse");
			this.Separator4 = new UICommand("Separator4");
			this.cmdRequery1 = new UICommand("cmdRequery");
			this.Separator5 = new UICommand("Separator5");
			this.cmdSearch1 = new UICommand("cmdSearch");
			this.cmdSearchNext1 = new UICommand("cmdSearchNext");
			this.Separator6 = new UICommand("Separator6");
			this.cmdFieldlist1 = new UICommand("cmdFieldlist");
			this.cmdFilter1 = new UICommand("cmdFilter");
			this.cmdExport1 = new UICommand("cmdExport");
			this.Separator7 = new UICommand("Separator7");
			this.cmdPrint1 = new UICommand("cmdPrint");
			this.cmdSelect1 = new UICommand("cmdSelect");
			this.cmdSelectExtended1 = new UICommand("cmdSelectExtended");
			this.cmdSelectAll1 = new UICommand("cmdSelectAll");
			foreach (UICommand s in new UICommand[] { this.Separator1, this.Separator2, this.Separator3, this.Separator4, this.Separator5, this.Separator6, this.Separator7 })
				s.CommandType = CommandType.Separator;
			//
			// UiCommandManager1
			//
			this.UiCommandManager1.CommandBars.AddRange(new UICommandBar[] { this.ToolBar1, this.ToolbarSelect });
			this.UiCommandManager1.ContainerControl = this;
			this.UiCommandManager1.ImageList = this.ImageList1;
			this.UiCommandManager1.TopRebar = this.TopRebar1;
			//
			// ToolBar1
			//
			this.ToolBar1.CommandManager = this.UiCommandManager1;
			this.ToolBar1.Commands.AddRange(new UICommand[] {
				this.cmdFirstRecord1, this.cmdPrevRecord1, this.cmdNextRecord1, this.cmdLastRecord1, this.Separator1,
				this.cmdEditGrid1, this.Separator2, this.cmdNewRecord1, this.cmdEditRecord1, this.cmdDeleteRecord1,
				this.Separator3, this.cmdGroup1, this.cmdGroupExpand1, this.cmdGroupCollapse1, this.Separator4,
				this.cmdRequery1, this.Separator5, this.cmdSearch1, this.cmdSearchNext1, this.Separator6,
				this.cmdFieldlist1, this.cmdFilter1, this.cmdExport1, this.Separator7, this.cmdPrint1});
			this.ToolBar1.Key = "ToolBar1";
			this.ToolBar1.Name = "ToolBar1";
			//
			// ToolbarSelect
			//
			this.ToolbarSelect.CommandManager = this.UiCommandManager1;
			this.ToolbarSelect.Commands.AddRange(new UICommand[] { this.cmdSelect1, this.cmdSelectExtended1, this.cmdSelectAll1 });
			this.ToolbarSelect.Key = "ToolbarSelect";
			this.ToolbarSelect.Name = "ToolbarSelect";
			this.ToolbarSelect.RowIndex = 1;
			//
			// TopRebar1
			//
			this.TopRebar1.CommandBars.AddRange(new UICommandBar[] { this.ToolBar1, this.ToolbarSelect });
			this.TopRebar1.CommandManager = this.UiCommandManager1;
			this.TopRebar1.Controls.Add(this.ToolBar1);
			this.TopRebar1.Controls.Add(this.ToolbarSelect);
			this.TopRebar1.Dock = DockStyle.Top;
			this.TopRebar1.Name = "TopRebar1";
			//
			// PanelTitle: the title panels, the record limit and the number of all matching records
			//
			this.SBTitle.Dock = DockStyle.Fill;
			this.SBTitle.Name = "SBTitle";
			this.SBTitle.Panels.AddRange(new UIStatusBarPanel[] {
				new UIStatusBarPanel { Key = "Title", AutoSize = StatusBarPanelAutoSize.Contents },
				new UIStatusBarPanel { Key = "Title2", AutoSize = StatusBarPanelAutoSize.Spring },
				new UIStatusBarPanel { Key = "Title3", AutoSize = StatusBarPanelAutoSize.Contents },
				new UIStatusBarPanel { Key = "RecordCount", AutoSize = StatusBarPanelAutoSize.Contents }});
			this.cboMaxRecords.Dock = DockStyle.Right;
			this.cboMaxRecords.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboMaxRecords.Items.AddRange(new object[] { "All", "100", "500", "1000", "5000", "10000" });
			this.cboMaxRecords.Name = "cboMaxRecords";
			this.cboMaxRecords.Visible = false;
			this.cboMaxRecords.Width = 70;
			this.cboMaxRecords.SelectedIndexChanged += new System.EventHandler(this.cboMaxRecords_SelectedIndexChanged);
			this.lblMaxRecordsTotal.AutoSize = true;
			this.lblMaxRecordsTotal.Dock = DockStyle.Right;
			this.lblMaxRecordsTotal.Name = "lblMaxRecordsTotal";
			this.lblMaxRecordsTotal.TextAlign = ContentAlignment.MiddleLeft;
			this.lblMaxRecordsTotal.Visible = false;
			this.PanelTitle.Controls.Add(this.SBTitle);
			this.PanelTitle.Controls.Add(this.cboMaxRecords);
			this.PanelTitle.Controls.Add(this.lblMaxRecordsTotal);
			this.PanelTitle.Dock = DockStyle.Top;
			this.PanelTitle.Height = 24;
			this.PanelTitle.Name = "PanelTitle";
			//
			// GRD
			//
			this.GRD.Dock = DockStyle.Fill;
			this.GRD.Name = "GRD";
			this.GRD.SelectionChanged += new System.EventHandler(this.GRD_SelectionChanged);
			this.GRD.RecordUpdated += new System.EventHandler(this.GRD_RecordUpdated);
			this.GRD.RecordsDeleted += new System.EventHandler(this.GRD_RecordsDeleted);
			this.GRD.RecordAdded += new System.EventHandler(this.GRD_RecordAdded);
			this.GRD.DeletingRecords += new System.ComponentModel.CancelEventHandler(this.GRD_DeletingRecords);
			this.GRD.DeletingRecord += new RowActionCancelEventHandler(this.GRD_DeletingRecord);
			this.GRD.GroupsChanged += new GroupsChangedEventHandler(this.GRD_GroupsChanged);
			this.GRD.MouseDown += new MouseEventHandler(this.GRD_MouseDown);
			this.GRD.DoubleClick += new System.EventHandler(this.GRD_DoubleClick);
			this.GRD.KeyDown += new KeyEventHandler(this.GRD_KeyDown);
			this.GRD.EditModeChanged += new System.EventHandler(this.GRD_EditModeChanged);
			this.GRD.Enter += new System.EventHandler(this.GRD_Enter);
			this.GRD.Leave += new System.EventHandler(this.GRD_Leave);
			this.PanelGrid.Controls.Add(this.GRD);
			this.PanelGrid.Dock = DockStyle.Fill;
			this.PanelGrid.Name = "PanelGrid";
			//
			// GridEXPrintDocument1
			//
			this.GridEXPrintDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.GridEXPrintDocument1_PrintPage);
			this.GridEXPrintDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.GridEXPrintDocument1_BeginPrint);
			//
			// KSGridMain
			//
			this.Controls.Add(this.PanelGrid);
			this.Controls.Add(this.TopRebar1);
			this.Controls.Add(this.PanelTitle);
			this.Name = "KSGridMain";
			this.Size = new Size(500, 300);
			this.Load += new System.EventHandler(this.ucGridMain_Load);
			this.ParentChanged += new System.EventHandler(this.ucGridMain_ParentChanged);
			this.Resize += new System.EventHandler(this.KSGridMain_Resize);
			this.Enter += new System.EventHandler(this.KSGridMain_Enter);
			this.GRD.EndInit();
			this.ToolbarSelect.EndInit();
			this.ToolBar1.EndInit();
			this.UiCommandManager1.EndInit();
			this.ResumeLayout(false);
		}

		private static UICommand NewCommand(string Key, string Text, int ImageIndex, CommandEventHandler Click)
		{
			UICommand cmd = new UICommand(Key, Text);
			cmd.Name = Key;
			cmd.ImageIndex = ImageIndex;
			cmd.Click += Click;
			return cmd;
		}
	}
}
