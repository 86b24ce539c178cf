/*
 * A Windows Forms control that wraps a Janus GridEX grid. It loads rows from a SQL Server, OLE DB
 * or ODBC connection into a DataSet and shows them with a toolbar for navigation, grouping,
 * filtering, search, CSV export and printing. Changes made in the grid are written back through
 * the matching data adapter. One of the connection properties must be set first, because it picks
 * ConnectionType and creates the adapter and the DataSet that OpenSQL fills; SetDataset instead
 * shows a supplied DataSet read-only. The handlers for the grid's record updated, added and
 * deleted events each call UpdateRecord, whose RowUpdated handlers read back identity keys.
 * Requery and RequeryCurrentRow reload using the SQL, table name and key column saved by OpenSQL.
 */
namespace BulkMailer
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Data.Odbc;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;

	using Janus.Windows.GridEX;
	using Janus.Windows.UI.CommandBars;
	using KS.Common;

    public partial class KSGridMain : UserControl
	{
		/// <summary>
		/// Picks which of the three connection and adapter pairs the data methods use. ctUnknown
		/// means no connection was assigned, or SetDataset reset it; OpenSQL and UpdateRecord then
		/// show an error instead of querying.
		/// </summary>
		public enum ConnectionTypes
		{
			ctUnknown = 0,
			ctOLEDB = 1,
			ctSQLServer,
			ctODBC
		}
        //Used by FormMain to know when progress of a task changes
        public event ProgressChangeEventHandler ProgressChange;
		/// <summary>
		/// PercentDone runs from 0 to 100. CSVExport and DeleteSelected send 0 with a status text
		/// before their loop, each changed percentage during it, and 100 with an empty status at
		/// the end.
		/// </summary>
		public delegate void ProgressChangeEventHandler(int PercentDone, string Status);

		//Used by FormMain to know when active control changes
		public event ActiveControlChangedEventHandler ActiveControlChanged;
		public delegate void ActiveControlChangedEventHandler();

		public event SelectClickedEventHandler SelectClicked;

		public delegate void SelectClickedEventHandler();

		public event SelectExtendedClickedEventHandler SelectExtendedClicked;

		public delegate void SelectExtendedClickedEventHandler();

		public event SelectAllClickedEventHandler SelectAllClicked;

		public delegate void SelectAllClickedEventHandler();

        /// <summary>
        /// Last percentage reported, so progress is raised only when the integer percentage
        /// changes. CSVExport and DeleteSelected both use it and each resets it to 0 before its
        /// loop.
        /// </summary>
        int OldPercentDone = 0; //Progress percent

		/// <summary>
		/// Set for the length of RequeryCurrentRow, so a nested call made while it runs returns at
		/// once without touching the data.
		/// </summary>
		bool RequeryFlag; //If Requery is running the disable re-entrant events

		/// <summary>
		/// Set by the three connection setters and reset to ctUnknown by SetDataset. OpenSQL,
		/// RequeryCurrentRow, UpdateRecord and the bulk delete path all branch on it.
		/// </summary>
		public ConnectionTypes ConnectionType = ConnectionTypes.ctUnknown;

		/// <summary>
		/// Used to build the delete, identity and concurrency statements. It is cleared on load
		/// when nothing has been opened yet, and by SetDataset.
		/// </summary>
		string pTablename; //Which table the grid is showing

		//Various Database connections
		public SqlConnection pSqlConn = null;

		public OleDbConnection pOLEDBConn = null;

		public OdbcConnection pODBCConn = null;

		/// <summary>
		/// Each adapter is created by its connection setter and keeps the SelectCommand given by
		/// the last OpenSQL; RequeryCurrentRow runs that command again.
		/// </summary>
		public SqlDataAdapter daSQL = null; //Sql Server

		public OleDbDataAdapter daOLEDB = null; //Access, MS SQL server with OleDB Driver

		public OdbcDataAdapter daODBC = null; //ODBC Driver(DB2)

		/// <summary>
		/// Replaced by each connection setter and by SetDataset; OpenSQL clears and refills it. The
		/// DefaultView of its first table is what the grid is bound to.
		/// </summary>
		public DataSet DS = null; //The internal datatable of the grid

		/// <summary>
		/// In seconds, applied to the select command in OpenSQL. ucGridMain_Load sets it back to
		/// 40, so a value assigned before the control loads does not survive.
		/// </summary>
		public int CommandTimeout = 40; //Default command timeout for SQL statements

		#region "Events"
		public delegate void NewRecordEventHandler();

		public delegate void EditRecordEventHandler();

		public delegate void ShowPopUpEventHandler();

		public delegate void BeforeDeleteEventHandler();

		public delegate void DeletingRecordEventHandler(GridEXRow Row, ref bool Cancel);

		public delegate void AfterDeleteEventHandler();

		public delegate void RowChangeEventHandler(int LastRow);

		private delegate void PrintPressedEventHandler();
        #endregion

        #region "Properties"
		public bool SelectionToolbarVisible
		{
			get
			{
				// In the designer the getter reports false whatever the toolbar's state. The
				// setter always passes the value to the toolbar.
				if (this.DesignMode)
				{
					return false;
				}
				return ToolbarSelect.Visible;
			}
			set
			{
				ToolbarSelect.Visible = value;
			}
		}

		public bool TitleVisible
		{
			get
			{
				return PanelTitle.Visible;
			}
			set
			{
				PanelTitle.Visible = value;
			}
		}

		public string Title
		{
			get
			{
				return SBTitle.Panels["Title"].Text.Trim();
			}
			set
			{
				// The setter prefixes a space and the getter trims, so reading back gives the
				// value without surrounding whitespace.
				SBTitle.Panels["Title"].Text = " " + value;
			}
		}

		public string Title2
		{
			get
			{
				return SBTitle.Panels["Title2"].Text.Trim();
			}
			set
			{
				SBTitle.Panels["Title2"].Text = " " + value;
                SBTitle.Panels["Title2"].ToolTipText = Strings.GetSafeString(value);
			}
		}

		public string Title3
		{
			get
			{
				return SBTitle.Panels["Title3"].Text.Trim();
			}
			set
			{
                // Adding an empty string turns null into an empty text, so null and empty both
                // leave the panel without the UCG1 prefix. Any other text is shown after that
                // prefix.
                if ((value + "") != "")
					value = modGlobal.RM.GetString("UCG1") + value;
				SBTitle.Panels["Title3"].Text = " " + value;
                SBTitle.Panels["Title3"].ToolTipText = Strings.GetSafeString(value);
			}
		}

		public void RefreshRecordCount()
		{
			// GRD.Row is zero-based and -1 with no current row, so adding 1 gives the one-based
			// position shown, or 0 when there is none.
			SetRecordCount(GRD.RowCount, GRD.Row + 1);
		}

		/// <summary>
		/// A negative Current is shown as 0. If the UCGRecNum resource is missing or its format
		/// does not fit the two arguments, the catch leaves the panel empty instead of throwing.
		/// </summary>
		private void SetRecordCount(int Total, int Current)
		{
			if (Current < 0)
				Current = 0;
			try
			{
				SBTitle.Panels["RecordCount"].Text = String.Format(modGlobal.RM.GetString("UCGRecNum"), Current, Total);
			}
			catch
			{
				SBTitle.Panels["RecordCount"].Text = "";
			}
		}

		public SqlConnection SQLConn
		{
			get
			{
				return pSqlConn;
			}
			// Assigning the connection also switches ConnectionType, creates a new SqlDataAdapter
			// with the identity read-back handler attached, and replaces DS with an empty DataSet.
			// It must therefore be set before OpenSQL, and setting it again detaches DS from
			// whatever the grid was showing.
			set
			{
				pSqlConn = value;
				ConnectionType = ConnectionTypes.ctSQLServer;
				daSQL = new SqlDataAdapter();
				daSQL.RowUpdated += daSQL_RowUpdated;
				DS = new DataSet();
			}
		}

		public OleDbConnection OLEDBConn
		{
			get
			{
				return pOLEDBConn;
			}
			// Same sequence as SQLConn for OLE DB; its RowUpdated handler also marks updates that
			// affected no rows.
			set
			{
				pOLEDBConn = value;
				ConnectionType = ConnectionTypes.ctOLEDB;
				daOLEDB = new OleDbDataAdapter();
				daOLEDB.RowUpdated += daOLEDB_RowUpdated;
				DS = new DataSet();
			}
		}

		public OdbcConnection ODBCConn
		{
			get
			{
				return pODBCConn;
			}
			// Same sequence as SQLConn for ODBC.
			set
			{
				pODBCConn = value;
				ConnectionType = ConnectionTypes.ctODBC;
				daODBC = new OdbcDataAdapter();
				daODBC.RowUpdated += daODBC_RowUpdated;
				DS = new DataSet();
			}
		}

		public int RowIndex
		{
			// Returns -1 with no current row, otherwise the RowIndex the grid reports for the
			// current row. cmdEditRecord_Click and the Enter key handling refuse to raise
			// EditRecord when it is negative.
			get
			{
				if (GRD.Row < 0)
				{
					return -1;
				}
				return GRD.GetRow(GRD.Row).RowIndex;
			}
		}

		private string pIniFilename;

		/// <summary>
		/// Path that ReadINI reads, and silently skips when the file does not exist, and that
		/// WriteINI writes.
		/// </summary>
		public string IniFilename
		{
			get
			{
				return this.pIniFilename;
			}
			set
			{
				this.pIniFilename = value;
			}
		}

		#endregion

		public event NewRecordEventHandler NewRecord; //fire when new record is requested

		public event EditRecordEventHandler EditRecord; //fire when record is to be edited

		public event ShowPopUpEventHandler ShowPopUp; //fire when popup menu is requested

		public event EventHandler<CancelEventArgs> BeforeDelete; //fire before any records are deleted

		public event EventHandler<DeletingRecordEventArgs> DeletingRecord; //fire when record is deleting by user

		public event AfterDeleteEventHandler AfterDelete; //fire after record is deleted

		public event RowChangeEventHandler RowChange; //fire when current row changes

		private event PrintPressedEventHandler PrintPressed;

        /// <summary>
        /// When true, GRD_DeletingRecords cancels the grid's own delete and calls DeleteCustom, and
        /// the bulk delete path is not taken.
        /// </summary>
        public bool bCustomDelete = false; //Deletion of records will be handled manually ($26)

        bool pAllowAddNew; //Allow adding of new records

        /// <summary>
        /// The setter also shows or hides the new record button. cmdEditGrid_Click checks the
        /// stored value before allowing in-grid adding, and OpenSQL checks it when it shows the
        /// toolbar. ucGridMain_Load sets the stored value back to true without touching the button.
        /// </summary>
        public bool AllowAddNew
		{
			get
			{
				return this.pAllowAddNew;
			}
			set
			{
				this.pAllowAddNew = value;
                cmdNewRecord.Visible = modGlobal.JanusBool(value);
			}
		}

		/// <summary>
		/// Enables the direct SQL deletion path in GRD_DeletingRecords. That path also needs more
		/// than 100 selected rows, an OLE DB connection, a key column and a table name.
		/// </summary>
		public bool AllowBulkDelete = true; //Allow bulk delete $49

		string SearchString = ""; //Search string

		/// <summary>
		/// One of three match modes used by Suchen. It is kept between dialog openings and can be
		/// set from the ini file by ReadINI.
		/// </summary>
		private frmGridSearchDlg.SearchOptions SearchOption;

		bool SearchCaseSensitive; //Case sensitive search

		/// <summary>
		/// Row that was current when the search dialog opened. A value of 0 or less makes Suchen
		/// report no match instead of offering to go on from the top. After one wrap it is set to
		/// 0, so a second unsuccessful pass ends with the not-found message.
		/// </summary>
		long SuchPosition; //Last position of the search

		MouseButtons MouseButton = MouseButtons.None; //Holds the Mouse Button state

		/// <summary>
		/// Position of the last mouse press. GRD_DoubleClick hit-tests these values because its
		/// EventArgs carries no coordinates.
		/// </summary>
		int MouseX; //Latest X position of the mouse

		int MouseY; //Latest Y position of the mouse

		/// <summary>
		/// Holds the sender of the ParentChanged event. It is cast to IWin32Window and passed as
		/// owner to every dialog this control opens.
		/// </summary>
		object OwnerForm; //Contains the object of the Owner form

		private System.ComponentModel.IContainer components;
		internal Janus.Windows.UI.CommandBars.UICommandManager UiCommandManager1;
		internal System.Windows.Forms.ImageList ImageList1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdFirstRecord;
		internal Janus.Windows.UI.CommandBars.UICommand cmdPrevRecord;
		internal Janus.Windows.UI.CommandBars.UICommand cmdNextRecord;
		internal Janus.Windows.UI.CommandBars.UICommand cmdLastRecord;
		internal Janus.Windows.UI.CommandBars.UICommand cmdEditGrid;
		internal Janus.Windows.UI.CommandBars.UICommand cmdNewRecord;
		internal Janus.Windows.UI.CommandBars.UICommand cmdDeleteRecord;
		internal Janus.Windows.UI.CommandBars.UICommand cmdGroup;
		internal Janus.Windows.UI.CommandBars.UICommand cmdGroupExpand;
		internal Janus.Windows.UI.CommandBars.UICommand cmdGroupCollapse;
		internal Janus.Windows.UI.CommandBars.UICommand cmdRequery;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSearch;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSearchNext;
		internal Janus.Windows.UI.CommandBars.UICommand cmdFieldlist;
		internal Janus.Windows.UI.CommandBars.UICommand cmdPrint;
		internal Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdFirstRecord1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdPrevRecord1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdNextRecord1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdLastRecord1;
		internal Janus.Windows.UI.CommandBars.UICommand Separator1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdEditGrid1;
		internal Janus.Windows.UI.CommandBars.UICommand Separator2;
		internal Janus.Windows.UI.CommandBars.UICommand cmdNewRecord1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdDeleteRecord1;
		internal Janus.Windows.UI.CommandBars.UICommand Separator3;
		internal Janus.Windows.UI.CommandBars.UICommand cmdGroup1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdGroupExpand1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdGroupCollapse1;
		internal Janus.Windows.UI.CommandBars.UICommand Separator4;
		internal Janus.Windows.UI.CommandBars.UICommand cmdRequery1;
		internal Janus.Windows.UI.CommandBars.UICommand Separator5;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSearch1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSearchNext1;
		internal Janus.Windows.UI.CommandBars.UICommand Separator6;
		internal Janus.Windows.UI.CommandBars.UICommand cmdFieldlist1;
		internal Janus.Windows.UI.CommandBars.UICommand Separator7;
		internal Janus.Windows.UI.CommandBars.UICommand cmdPrint1;
		internal Janus.Windows.UI.CommandBars.UICommandBar ToolBar1;
		internal Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		internal Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		internal Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdEditRecord1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdEditRecord;
		internal Janus.Windows.UI.CommandBars.UICommand cmdFilter;
		internal Janus.Windows.UI.CommandBars.UICommand cmdFilter1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdExport;
		internal Janus.Windows.UI.CommandBars.UICommand cmdExport1;
		internal Janus.Windows.GridEX.GridEXPrintDocument GridEXPrintDocument1;
		internal Janus.Windows.GridEX.GridEX GRD;
		internal System.Windows.Forms.Panel PanelTitle;
		internal System.Windows.Forms.Panel PanelGrid;
		internal Janus.Windows.UI.StatusBar.UIStatusBar SBTitle;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSelect;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSelectExtended;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSelectAll;
		internal Janus.Windows.UI.CommandBars.UICommandBar ToolbarSelect;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSelect1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSelectExtended1;
		internal Janus.Windows.UI.CommandBars.UICommand cmdSelectAll1;
		internal Janus.Windows.UI.CommandBars.UIRebar TopRebar2;
		internal Janus.Windows.UI.CommandBars.UIRebar LeftRebar2;
		internal Janus.Windows.UI.CommandBars.UIRebar RightRebar2;
		internal Janus.Windows.UI.CommandBars.UIRebar TopRebar3;
		internal Janus.Windows.UI.CommandBars.UIRebar LeftRebar3;
		internal Janus.Windows.UI.CommandBars.UIRebar RightRebar3;

		public KSGridMain()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// The adapters and DS are disposed only when components is non-null, together with the
			// designer components. The connection objects are not disposed here.
			if (disposing && components != null)
			{
				components.Dispose();
                if (daODBC != null)
				{
                    daODBC.Dispose();
                    daODBC = null;
				}
                if (daOLEDB != null)
				{
                    daOLEDB.Dispose();
                    daOLEDB = null;
				}
                if (daSQL != null)
				{
                    daSQL.Dispose();
                    daSQL = null;
				}
                if (DS != null)
				{
                    DS.Dispose();
                    DS = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Row that was current before the latest selection change. It is passed to RowChange and
		/// then updated, so handlers receive the previous row.
		/// </summary>
		private int pLastRow;

		private void ucGridMain_Load(object sender, System.EventArgs e)
		{
			// Resets the defaults each time Load runs, so SearchOption, CommandTimeout and
			// AllowAddNew values assigned earlier are replaced.
			pLastRow = 0;
			pAllowAddNew = true;
			cmdGroupExpand.Enabled = Janus.Windows.UI.InheritableBoolean.False;
			cmdGroupCollapse.Enabled = Janus.Windows.UI.InheritableBoolean.False;
			SearchOption = frmGridSearchDlg.SearchOptions.soImFeld;
			SearchCaseSensitive = false;
			CommandTimeout = 40;
			GRD.Dock = DockStyle.Fill;
			// A grid opened before it is first shown (on a page not yet selected) keeps its
			// toolbar, record count, table and key.
			bool bOpened = pSQL != null;
			ToolBar1.Enabled = bOpened;
			if (!bOpened)
				SetRecordCount(0, 0);
			if (!this.DesignMode)
			{
				//All resource strings have to set here
				GRD.BuiltInTexts[GridEXBuiltInText.GroupByBoxInfo] = modGlobal.RM.GetString("C_STR_GroupByBox");
			}
			if (!bOpened)
			{
				pIDColumn = "";
				pTablename = "";
			}
		}

		private void ucGridMain_ParentChanged(object sender, System.EventArgs e)
		{
			OwnerForm = sender;
		}

		private void cmdGroup_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// If the group-by box was shown, all grouping is removed before the box's visibility
			// follows the button. Hiding the box therefore never leaves hidden groups behind.
			if (GRD.GroupByBoxVisible)
			{
				GRD.RootTable.Groups.Clear();
			}
			GRD.GroupByBoxVisible = cmdGroup.Checked == Janus.Windows.UI.InheritableBoolean.True;
			RefreshGroupButtons();
		}

		private void RefreshGroupButtons()
		{
			// Expand and collapse are enabled only while at least one group exists. This runs
			// after the group box toggle and from GRD_GroupsChanged.
			bool EnableGroupButtons = GRD.RootTable.Groups.Count > 0;
			cmdGroupExpand.Enabled = modGlobal.JanusBool(EnableGroupButtons);
			cmdGroupCollapse.Enabled = modGlobal.JanusBool(EnableGroupButtons);
		}

		private void cmdGroupCollapse_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			GRD.CollapseGroups();
		}

		private void cmdGroupExpand_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			GRD.ExpandGroups();
		}

		private void cmdFirstRecord_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Each navigation button focuses the grid before moving, so keyboard input goes on to
			// the grid after the click.
			GRD.Focus();
			GRD.MoveFirst();
		}

		private void cmdPrevRecord_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			GRD.Focus();
			GRD.MovePrevious();
		}

		private void cmdNextRecord_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			GRD.Focus();
			GRD.MoveNext();
		}

		private void cmdLastRecord_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			GRD.Focus();
			GRD.MoveLast();
		}

		private void cmdEditGrid_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			GRD.Focus();
			// In-grid editing follows the toggle. Adding rows in the grid is allowed only while
			// editing is on and AllowAddNew is true. The edit record button is enabled only while
			// in-grid editing is off, and the double click and Enter handlers check that button.
			GRD.AllowEdit = (InheritableBoolean)cmdEditGrid.Checked;
			if (GRD.AllowEdit == InheritableBoolean.True && pAllowAddNew)
			{
				GRD.AllowAddNew = InheritableBoolean.True;
			}
			else
			{
				GRD.AllowAddNew = InheritableBoolean.False;
			}
            cmdEditRecord.Enabled = modGlobal.JanusBool(GRD.AllowEdit != InheritableBoolean.True);
			SetSelectable();
		}

		private void cmdFilter_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			GRD.Focus();
			// Switching the automatic filter row changes which cells may be selected, so
			// SetSelectable runs again in both branches.
			if (cmdFilter.Checked == Janus.Windows.UI.InheritableBoolean.True)
			{
				GRD.FilterMode = FilterMode.Automatic;
				SetSelectable();
			}
			else
			{
				GRD.FilterMode = FilterMode.None;
				SetSelectable();
			}
		}

		private void cmdFieldlist_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Lists each column caption with its visibility. On OK the checked states are applied
			// back by index, which relies on the dialog's list keeping the columns' order and
			// count. Cancel leaves every column unchanged.
			frmGridFields frm = new frmGridFields();
			for (int i = 0; i <= GRD.RootTable.Columns.Count - 1; i++)
			{
				frm.AddItem(GRD.RootTable.Columns[i].Caption, GRD.RootTable.Columns[i].Visible);
			}
			frm.ShowDialog((IWin32Window)OwnerForm);
			if (!frm.bOK)
			{
				frm.Dispose();
				return;
			}
			for (int i = 0; i <= frm.lstFields.Items.Count - 1; i++)
			{
				GRD.RootTable.Columns[i].Visible = frm.lstFields.GetItemChecked(i);
			}
			frm.Dispose();
		}

		private void cmdSearch_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			SearchRecord();
		}

		private void cmdSearchNext_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			SearchRecordMore();
		}

		public void SearchRecord()
		{
			// Opens the dialog preset with the last text and options. On OK the options are kept
			// even if the text is empty. A non-empty text is trimmed and stored, so input of only
			// spaces stores an empty string and Suchen returns at once.
			frmGridSearchDlg frm = new frmGridSearchDlg();
			SuchPosition = GRD.Row;
			frm.txtSearch.Text = SearchString;
			frm.txtSearch.SelectAll();
			frm.CaseSensitive = SearchCaseSensitive;
			frm.SearchOption = SearchOption;
			frm.ShowDialog((IWin32Window)OwnerForm);
			if (!frm.bOK)
			{
				frm.Dispose();
				return;
			}
			SearchOption = frm.SearchOption;
			SearchCaseSensitive = frm.CaseSensitive;
			if (frm.txtSearch.Text != "")
			{
				SearchString = frm.txtSearch.Text.Trim();
				modHelperFunctions.DoEvents();
				Cursor.Current = Cursors.WaitCursor;
				// With grouping on, groups are expanded first, since Suchen moves through grid
				// rows by index and compares only record rows.
				if (GRD.GroupByBoxVisible)
				{
					GRD.ExpandGroups();
				}
				Suchen(false);
			}
			frm.Dispose();
		}

		public void SearchRecordMore()
		{
			// F3 and the search-next button continue from the current row with the stored text;
			// with no stored text the dialog opens instead.
			if (SearchString != "")
			{
				Suchen(true);
			}
			else
			{
				SearchRecord();
			}
		}

		/// <summary>
		/// Compares the visible columns of each record row after the current one with SearchString
		/// and makes the first match the current row. For value-list columns a numeric cell value
		/// is matched by the value list's text, not by the stored number. When the last row is
		/// passed without a match, the user may restart from the top, unless SuchPosition is 0 or
		/// less. Any exception ends the search without a message.
		/// </summary>
		private void Suchen(bool bWeitersuchen)
		{
			try
			{
				int i;
				int j;
				string ElementString = "";
				bool bFound;

				if (SearchString == "")
				{
					return;
				}

				if (GRD.RootTable.Columns.Count < 1)
				{
					return;
				}

				object objValue;

				// Upper-cased once for the case-insensitive branches; the case-sensitive branches
				// compare against SearchString itself.
				string searchString = SearchString.ToUpper();

				Cursor.Current = Cursors.WaitCursor;

				// The inner loop increments before reading, so the current row itself is not
				// compared. For example, with row 5 current the first row checked is 6; with no
				// current row it is row 1.
				i = GRD.Row;
				if (i < 0)
				{
					i = 0;
				}

				while (true)
				{
					bFound = false;

					//Search starts with the row after the current one, only records are checked
					while (!bFound)
					{
						i = i + 1;
						if (i >= GRD.RowCount)
						{
							break;
						}
						GridEXRow R = GRD.GetRow(i);
						if (R.RowType != RowType.Record)
						{
							continue;
						}

						// Cells and root table columns are taken by the same index j, so each
						// record's cells are expected in the root table's column order.
						for (j = 0; j <= R.Cells.Count - 1; j++)
						{
							if (GRD.RootTable.Columns[j].Visible)
							{
								if (GRD.RootTable.Columns[j].HasValueList)
								{
									objValue = R.Cells[j].Value;
									if (Strings.IsNumeric(objValue))
									{
										ElementString = GRD.RootTable.Columns[j].ValueList[objValue].Text; //For ValueLists
									}
									else
									{
										ElementString = "";
									}
								}
								else
								{
									ElementString = Strings.GetSafeString(R.Cells[j].Value);
								}
							}

							if (ElementString != "")
							{
								switch (SearchOption)
								{
									// InStr is used as one-based here: a result above 0 means the
									// text occurs anywhere, and exactly 1 means it starts the
									// field.
									case frmGridSearchDlg.SearchOptions.soImFeld:
										if (SearchCaseSensitive)
										{
                                            if (Strings.InStr(ElementString, SearchString) > 0)
												bFound = true;
										}
										else
										{
                                            if (Strings.InStr(ElementString.ToUpper(), searchString) > 0)
												bFound = true;
										}
										break;
									case frmGridSearchDlg.SearchOptions.soFeldAnfang:
										if (SearchCaseSensitive)
										{
                                            if (Strings.InStr(ElementString, SearchString) == 1)
												bFound = true;
										}
										else
										{
                                            if (Strings.InStr(ElementString.ToUpper(), searchString) == 1)
												bFound = true;
										}
										break;
									// Whole field must equal the text. For example, searching abc
									// matches xabc only in the first mode, abcd in the first two
									// modes, and abc in all three.
									case frmGridSearchDlg.SearchOptions.soGanzesFeld:
										if (SearchCaseSensitive)
										{
											if (ElementString == SearchString)
												bFound = true;
										}
										else
										{
                                            if (ElementString.ToUpper() == searchString)
												bFound = true;
										}
										break;
								}
							}
                            if (bFound)
                                break;
                        }
                    }

                    if (bFound == true)
					{
						GRD.Row = i;
						break;
                    }

					Cursor.Current = Cursors.Default;
					if (SuchPosition <= 0)
					{
						modGlobal.ErrMsgBox(String.Format(modGlobal.RM.GetString("UCG3"), SearchString));
						break;
					}
					if (modGlobal.QuestionMsgBox(String.Format(modGlobal.RM.GetString("UCG2"), SearchString)) != DialogResult.Yes)
					{
						break;
					}
					// Restarting at -1 makes row 0 the first row compared, since the loop
					// increments before reading.
					SuchPosition = 0;
					i = -1;
					Cursor.Current = Cursors.WaitCursor;
                }

				GRD.Focus();
				Cursor.Current = Cursors.Default;
            }
			catch
			{
            }
		}

		private void cmdExport_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
            CSVExport();
		}

		/// <summary>
		/// Asks for export options and a file name, then writes one delimited line per row of the
		/// DataTable behind the grid's view, optionally after a header line of column names.
		/// Because the table's rows are read directly, the grid's filter, sort and grouping do not
		/// affect which rows are written or their order.
		/// </summary>
		public void CSVExport()
		{
			frmCSVExportOptions frm = new frmCSVExportOptions();
			frm.ShowDialog((IWin32Window)OwnerForm);
			if (!frm.bOK)
			{
				frm.Dispose();
				return;
			}

			string Filename = "";
			SaveFileDialog dlg2 = new SaveFileDialog();

			dlg2.Filter = modGlobal.RM.GetString("UCG4");
			dlg2.FilterIndex = 1;
			dlg2.FileName = "";
			dlg2.DefaultExt = "csv";
			if (dlg2.ShowDialog((IWin32Window)OwnerForm) != DialogResult.OK)
				return;

			Filename = dlg2.FileName;
			dlg2.Dispose();
			modHelperFunctions.DoEvents();

			clsDos2Win dos2win = new clsDos2Win();
			bool Fieldnames = frm.chkFieldnames.Checked;
			string Delimiter = frm.Delimiter;
			bool ColumnsAll = frm.optColumnsAll.Checked;
			string QuoteChar;
			bool ASCIIBool = frm.bASCII;
			bool Quotes = frm.chkQuotes.Checked;
			// With quotes on, each embedded quote is doubled, e.g. a"b is written as "a""b"; with
			// quotes off QuoteChar is empty and no escaping happens.
			if (Quotes)
			{
				QuoteChar = "\"";
			}
			else
			{
				QuoteChar = "";
			}

			string QuoteCharDouble = QuoteChar + QuoteChar;

			frm.Dispose();

			// The grid must be bound to a DataView, as OpenSQL and SetDataset do; this cast is
			// outside the try, so any other data source throws to the caller.
			DataView dv = (DataView)(GRD.DataSource);
			DataTable dt = dv.Table;
            ProgressChange?.Invoke(0, "CSV-Export...");
			OldPercentDone = 0;
			DataRow dr;
			int aColumn;
			string Element;
			int AktPercentDone;
			int Total = dt.Rows.Count;
			// Keyed by the data member of each visible grid column. This is matched against
			// DataTable column names, so a grid column bound under another name is not found.
			// Unbound columns (empty data member) are written by CSVUnbound.
			Hashtable VisibleColumns = new Hashtable();
			for (aColumn = 0; aColumn <= GRD.RootTable.Columns.Count - 1; aColumn++)
			{
				if (GRD.RootTable.Columns[aColumn].Visible && GRD.RootTable.Columns[aColumn].DataMember != "")
				{
					VisibleColumns.Add(GRD.RootTable.Columns[aColumn].DataMember, 1);
				}
			}
			try
			{
				StreamWriter sw = new StreamWriter(Filename, false, frm.Encoding);
				string Line;
				if (Fieldnames)
				{
					Line = "";
					// Header names pass the same column filter, quoting and ASCII conversion as
					// string values, so the header lines up with the data columns.
					for (aColumn = 0; aColumn <= dt.Columns.Count - 1; aColumn++)
					{
						if (ColumnsAll || VisibleColumns.ContainsKey(dt.Columns[aColumn].ColumnName))
						{
							Element = dt.Columns[aColumn].ColumnName;
							if (QuoteChar != "")
							{
                                Element = Strings.Replace(Element, QuoteChar, QuoteCharDouble);
							}
							if (ASCIIBool)
							{
								Element = dos2win.Ansi2Ascii(Element);
							}
							if (Line != "")
							{
								Line = Line + Delimiter;
							}
							Line = Line + QuoteChar + Element + QuoteChar;
						}
					}
					Line += CSVUnbound(dt, null, ColumnsAll, Delimiter, QuoteChar, Line == "");
					sw.WriteLine(Line);
				}

				IEnumerator Enumer = dt.Rows.GetEnumerator();
				Enumer.Reset();
				int NumIterations = 0;
				StringBuilder Builder = new StringBuilder(1024);
				// A non-user-overridden en-US number format without a group separator writes
				// numbers with a dot for decimals and no thousands separator whatever the user's
				// locale, e.g. 1234.5 stays 1234.5.
				NumberFormatInfo NumberInfo_default = (new CultureInfo("en-US", false)).NumberFormat;
				NumberInfo_default.NumberGroupSeparator = "";
				while (Enumer.MoveNext())
				{
					dr = (DataRow)Enumer.Current;
					Builder.Length = 0;
					for (aColumn = 0; aColumn <= dr.Table.Columns.Count - 1; aColumn++)
					{
						if (ColumnsAll || VisibleColumns.ContainsKey(dt.Columns[aColumn].ColumnName))
						{
							if (Builder.Length > 0)
							{
								Builder.Append(Delimiter);
							}
							// Only String columns are quoted and ASCII-converted; every other type
							// takes the else branch and is written unquoted.
							if (dr.Table.Columns[aColumn].DataType.Equals(Type.GetType("System.String")))
							{
								//it is a string field
								Element = Strings.GetSafeString(dr[aColumn]);
								if (QuoteChar != "")
								{
                                    Element = Strings.Replace(Element, QuoteChar, QuoteCharDouble) + "";
								}
								if (ASCIIBool)
								{
									Element = dos2win.Ansi2Ascii(Element);
								}
								Builder.Append(QuoteChar);
								Builder.Append(Element);
								Builder.Append(QuoteChar);
							}
							else
							{
								//it is number either integer or double
								Element = Convert.ToString(dr[aColumn], NumberInfo_default);
								if (QuoteChar != "")
								{
                                    Element = Strings.Replace(Element, QuoteChar, QuoteCharDouble) + "";
								}
								Builder.Append(Element);
							}
						}
					}
					Builder.Append(CSVUnbound(dt, dr, ColumnsAll, Delimiter, QuoteChar, Builder.Length == 0));
					sw.WriteLine(Builder.ToString());

					NumIterations++;
					// Integer arithmetic; e.g. row 3 of 7 gives 300 / 7 = 42. Total is at least 1
					// here because the loop runs only when the table has rows, and a percentage is
					// reported only when it differs from the last one.
					AktPercentDone = NumIterations * 100 / Total;
					if (AktPercentDone != OldPercentDone)
					{
						if (ProgressChange != null)
						{
							ProgressChange.Invoke(modHelperFunctions.SafeProgressValue(AktPercentDone, 0, 100), "CSV-Export...");
						}
						OldPercentDone = AktPercentDone;
					}
				}
				sw.Flush();
				sw.Close();
			}
			catch (Exception ex)
			{
				// A write error is shown as a message, and progress is reported as 100 with an
				// empty status in either case.
				modGlobal.ErrMsgBox(ex.Message);
			}
            ProgressChange?.Invoke(100, "");
		}

		private void cmdPrint_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			frmGridPrintOptions frm = new frmGridPrintOptions();
			// Printing the selection is preselected only when the grid allows selection and more
			// than one row is selected; otherwise all rows are preselected.
			if (GRD.SelectionMode != Janus.Windows.GridEX.SelectionMode.None)
			{
				if (GRD.SelectedItems.Count > 1)
				{
					frm.optPrintSelection.Checked = true;
				}
				else
				{
					frm.optPrintAll.Checked = true;
				}
			}
			else
			{
				frm.optPrintAll.Checked = true;
			}
			frm.ShowDialog((IWin32Window)OwnerForm);
			if (!frm.bOK)
			{
				frm.Dispose();
				return;
			}
			// The chosen options configure the shared print document. PrepareDocument runs before
			// the preview opens, and the page footer text on the right is filled in for each page
			// by GridEXPrintDocument1_PrintPage.
			GridEXPrintDocument1.GridEX = GRD;
			if (frm.optFitToPage.Checked)
			{
				GridEXPrintDocument1.FitColumns = FitColumnsMode.SizingColumns;
			}
			else
			{
				GridEXPrintDocument1.FitColumns = FitColumnsMode.NoFit;
			}
			GridEXPrintDocument1.RepeatHeaders = frm.optRepeatHeaders.Checked;
			GridEXPrintDocument1.TranslateSystemColors = true;
			GridEXPrintDocument1.DocumentName = DialogTitle;
			GridEXPrintDocument1.PageFooterLeft = System.DateTime.Now.ToString();
			if (frm.optPrintSelection.Checked)
			{
				GridEXPrintDocument1.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.Selection;
			}
			else
			{
				GridEXPrintDocument1.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
			}
			frm.Dispose();

			GridEXPrintDocument1.PrepareDocument();
			int PagenNumber = GridEXPrintDocument1.TotalPages;
			PrintPreviewDialog pd = new PrintPreviewDialog();
			pd.UseAntiAlias = true;
			pd.Icon = System.Drawing.Icon.FromHandle(((Bitmap)(ImageList1.Images[19])).GetHicon());
			pd.Document = GridEXPrintDocument1;
			// The preview takes this control's Bounds, which are in its parent's coordinates.
			pd.SetBounds(this.Bounds.Left, this.Bounds.Top, this.Bounds.Width, this.Bounds.Height);
			pd.ShowDialog((IWin32Window)OwnerForm);
			pd.Dispose();
		}

		private void GridEXPrintDocument1_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Formats the UCG5 resource with the page being printed and the total page count.
			GridEXPrintDocument1.PageFooterRight = String.Format(modGlobal.RM.GetString("UCG5"), GridEXPrintDocument1.Page, GridEXPrintDocument1.TotalPages);
		}

		private void GridEXPrintDocument1_BeginPrint(System.Object sender, System.Drawing.Printing.PrintEventArgs e)
		{

		}

		private void cmdRequery_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			Requery();
		}

		public void Requery()
		{
			// Reloads with the SQL saved by the last successful OpenSQL and tries to return to the
			// same record. The current key value is read as text before the reload and searched
			// for in the key column afterwards. Both steps swallow errors, so without a current
			// record or key column the reload still happens. BeforeRequery and AfterRequery are
			// raised even when there is no saved SQL.
			Cursor.Current = Cursors.WaitCursor;
			BeforeRequery?.Invoke();
			if (pSQL != "")
			{
				string RowKeyValue = "";
				try
				{
					RowKeyValue = CurrentValue(pIDColumn).ToString();
				}
				catch
				{
				}
				// RefetchOnly true keeps the grid's binding and columns, and so the user's layout,
				// and only refetches the refilled DS.
				OpenSQL(pSQL, pTablename, pIDColumn, true);
				try
				{
					GRD.Find(GRD.RootTable.Columns[pIDColumn], Janus.Windows.GridEX.ConditionOperator.Equal, RowKeyValue, -1, 1);
				}
				catch
				{
				}
			}
			AfterRequery?.Invoke();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Refreshes only the current record. The adapter's last select runs into a scratch
		/// DataSet, the current key is looked up there, and that single row is merged into DS with
		/// preserveChanges false, so the database values replace local edits. If the key is no
		/// longer in the result, DS is left as it was. Without a key column or connection, only the
		/// grid is refetched.
		/// </summary>
		public void RequeryCurrentRow()
		{
			if (RequeryFlag)
				return;
			RequeryFlag = true;
			if (pIDColumn != "" && ConnectionType != ConnectionTypes.ctUnknown)
			{
				DataSet LocDS = new DataSet();
				object RowID = CurrentValue(pIDColumn);
				// The select result is loaded and the current record is picked from it by its
				// key, so the order in which the select returns rows does not matter.
				switch (ConnectionType)
				{
					case ConnectionTypes.ctOLEDB:
						// Fill runs the adapter's SelectCommand, which holds the last query given
						// to OpenSQL, so it costs as much as a full reload.
						daOLEDB.Fill(LocDS, "Table");
						break;
					case ConnectionTypes.ctSQLServer:
						daSQL.Fill(LocDS, "Table");
						break;
					case ConnectionTypes.ctODBC:
						daODBC.Fill(LocDS, "Table");
						break;
				}
				DataTable LocTable = LocDS.Tables[0];
				// A primary key on the scratch table lets Rows.Find look up the key. Merge then
				// matches DS rows by the primary key OpenSQL set on DS.
				LocTable.PrimaryKey = new DataColumn[] {LocTable.Columns[pIDColumn]};
				DataRow LocRow = LocTable.Rows.Find(RowID);
				if (LocRow != null)
					DS.Merge(new DataRow[] {LocRow}, false, MissingSchemaAction.Ignore);
				LocDS.Dispose();
			}
			GRD.Refetch();
			RequeryFlag = false;
		}

		private void cmdNewRecord_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
            NewRecord?.Invoke();
		}

		private void cmdEditRecord_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// With no current record an error message is shown and EditRecord is not raised.
			if (RowIndex < 0)
			{
                modGlobal.ErrMsgBox(modGlobal.RM.GetString("UCG6"));
				return;
			}
			GRD.UpdateData();
            EditRecord?.Invoke();
		}

		public object CurrentValue(string Field)
		{
			// Returns null when the current row is not a record row (a group header, for example),
			// and also when there is no current row or Field is not a column of it, because every
			// exception is caught.
			try
			{
				GridEXRow R = GRD.GetRow(GRD.Row);
                if (R.RowType == RowType.Record)
					return R.Cells[Field].Value;
                else
					return null;
			}
			catch
			{
				return null;
			}
		}

		private void cmdDeleteRecord_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Deleting through the grid lets GRD_DeletingRecords and GRD_DeletingRecord run the
			// confirmation, the bulk and custom paths and the per-row veto.
			GRD.Delete();
		}

		DialogResult ConfirmDelete()
		{
			DialogResult ConfirmDelete;
			// Selection is highlighted even without focus while the question is open, and the
			// previous setting is restored afterwards. The message gives the row count only when
			// more than one row is selected.
			HideSelection hs = GRD.HideSelection;
			GRD.HideSelection = HideSelection.Highlight;
			if (GRD.SelectionMode != Janus.Windows.GridEX.SelectionMode.None)
			{
				if (GRD.SelectedItems.Count > 1)
				{
					ConfirmDelete = modGlobal.QuestionMsgBox(String.Format(modGlobal.RM.GetString("UCG8"), GRD.SelectedItems.Count));
				}
				else
				{
					ConfirmDelete = modGlobal.QuestionMsgBox(modGlobal.RM.GetString("UCG7"));
				}
			}
			else
			{
				ConfirmDelete = modGlobal.QuestionMsgBox(modGlobal.RM.GetString("UCG7"));
			}
			GRD.HideSelection = hs;
			return ConfirmDelete;
		}

		public void SetDataset(DataSet NewDS)
		{
			// Shows an externally built DataSet read-only. ClearGrid runs while DS still holds the
			// previous DataSet, so that one's rows are emptied, not the new one's. Table, key and
			// connection type are then forgotten, so Requery does nothing and UpdateRecord reports
			// that there is no connection. Passing null leaves the grid empty with the toolbar
			// disabled.
			modGlobal.CursorWait();
			ClearGrid();

			pTablename = "";
			pIDColumn = "";
			ConnectionType = ConnectionTypes.ctUnknown;

			DS = NewDS;
			if (DS != null)
			{
				// Only the first table is shown. Editing, adding and deleting are switched off and
				// their buttons hidden, so the user cannot change the rows.
				GRD.DataSource = NewDS.Tables[0].DefaultView;
				GRD.RetrieveStructure(false);
				GRD.Refetch();
				SetSelectable();
				GRD.AllowAddNew = InheritableBoolean.False;
				GRD.AllowDelete = InheritableBoolean.False;
				GRD.AllowEdit = InheritableBoolean.False;
				ToolBar1.Enabled = true;
				cmdNewRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
				cmdEditRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
				cmdDeleteRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
				cmdEditGrid.Visible = Janus.Windows.UI.InheritableBoolean.False;
				cmdRequery.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				Separator2.Visible = Janus.Windows.UI.InheritableBoolean.False;
				Separator3.Visible = Janus.Windows.UI.InheritableBoolean.False;
			}

			modGlobal.CursorDefault();
		}

		string pIDColumn;

		string pSQL;

		/// <summary>
		/// Runs SQL through the adapter for the current connection type into DS and binds the first
		/// table. RefetchOnly false rebinds, rebuilds the columns from the data and resets editing
		/// permissions and toolbar buttons. RefetchOnly true, as used by Requery, keeps binding and
		/// layout. On an error the message is shown and false is returned, with the table name and
		/// key already replaced but the saved SQL unchanged.
		/// </summary>
		public bool OpenSQL(string SQL, string Tablename, string IDColumn, bool RefetchOnly)
		{
			pTablename = Tablename;
			pIDColumn = IDColumn;
			// Clear empties rows but keeps tables and columns, so a reload refills the same table
			// the grid's view is bound to.
			DS.Clear();

			try
			{
				switch (ConnectionType)
				{
					case ConnectionTypes.ctUnknown:
						modGlobal.ErrMsgBox("No database connnection.");
						break;
					case ConnectionTypes.ctOLEDB:
						OleDbCommand masterCommand = new OleDbCommand(SQL, OLEDBConn);
						masterCommand.CommandTimeout = CommandTimeout;
						daOLEDB.SelectCommand = masterCommand;
						daOLEDB.Fill(DS);
						// The builder lets Update generate insert and update statements from the
						// select. The explicit DeleteCommand matches on the key column alone,
						// using the row's original key as a 4-byte integer, so the key column must
						// hold 32-bit integers.
						OleDbCommandBuilder cmdBuild = new OleDbCommandBuilder(daOLEDB);

						OleDbCommand deleteCommand = new OleDbCommand("DELETE FROM " + pTablename + " WHERE " + pIDColumn + "= @" + pIDColumn, OLEDBConn);
						OleDbParameter parameter = deleteCommand.Parameters.Add("@" + pIDColumn, OleDbType.Integer, 4, pIDColumn);
						parameter.SourceVersion = DataRowVersion.Original;
						daOLEDB.DeleteCommand = deleteCommand;
						break;
					case ConnectionTypes.ctODBC:
						OdbcCommand masterCommand1 = new OdbcCommand(SQL, ODBCConn);
						masterCommand1.CommandTimeout = CommandTimeout;
						daODBC.SelectCommand = masterCommand1;
						daODBC.Fill(DS);

						// ODBC and SQL Server get only the command builder, so their deletes also
						// use its generated statements.
						OdbcCommandBuilder cmdBuild1 = new OdbcCommandBuilder(daODBC);
						break;
					case ConnectionTypes.ctSQLServer:
						SqlCommand masterCommand2 = new SqlCommand(SQL, SQLConn);
						masterCommand2.CommandTimeout = CommandTimeout;
						daSQL.SelectCommand = masterCommand2;
						daSQL.Fill(DS);
						SqlCommandBuilder cmdBuild2 = new SqlCommandBuilder(daSQL);
                        break;
				}
				if (DS.Tables.Count > 0 && pIDColumn != "")
				{
					// The key, AutoIncrement and sort order are needed by later steps.
					// The view is sorted by the key, Merge in RequeryCurrentRow
					// matches rows by the primary key, and new grid rows get a local key until the
					// identity is read back in RowUpdated.
					DS.Tables[0].PrimaryKey = new DataColumn[] {DS.Tables[0].Columns[pIDColumn]};
					DS.Tables[0].Columns[pIDColumn].AutoIncrement = true;
					// Switched on after the first Fill, the local key would start at 0 and sort a new row first;
					// it goes on after the keys read, as after a reload (whose Fill counts them).
					object MaxID = DS.Tables[0].Compute("Max([" + pIDColumn + "])", "");
					// Example: keys 3, 9 and 57 give a seed of 58, so a row added in the grid
					// holds key 58 until RowUpdated stores the database identity. An empty table
					// keeps the default seed.
					if (MaxID != DBNull.Value) DS.Tables[0].Columns[pIDColumn].AutoIncrementSeed = Convert.ToInt64(MaxID) + 1;
					// Sorting the view by key means the select's own ORDER BY does not decide the
					// order in the grid.
					DS.Tables[0].DefaultView.Sort = pIDColumn;
				}

				if (RefetchOnly)
				{
					GRD.Refetch();
				}
				else
				{
					GRD.DataSource = DS.Tables[0].DefaultView;
					GRD.RetrieveStructure(false);
				}

				SetSelectable();
				if (!RefetchOnly)
				{
					// A fresh open leaves in-grid editing and adding off and deletion on, and the
					// edit grid button turns editing on. A refetch keeps whatever the user set.
					GRD.AllowAddNew = InheritableBoolean.False;
					GRD.AllowDelete = InheritableBoolean.True;
					GRD.AllowEdit = InheritableBoolean.False;
				}
				if (!RefetchOnly)
				{
					ToolBar1.Enabled = true;
					cmdNewRecord.Visible = modGlobal.JanusBool(AllowAddNew);
					cmdEditRecord.Visible = Janus.Windows.UI.InheritableBoolean.True;
					cmdDeleteRecord.Visible = Janus.Windows.UI.InheritableBoolean.True;
					cmdEditGrid.Visible = Janus.Windows.UI.InheritableBoolean.True;
					cmdRequery.Enabled = modGlobal.JanusBool(pIDColumn != "");
					Separator2.Visible = Janus.Windows.UI.InheritableBoolean.True;
					Separator3.Visible = Janus.Windows.UI.InheritableBoolean.True;
				}
			}
			catch (Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			// Set only after loading succeeded, so Requery repeats the last query that worked.
			pSQL = SQL;

			try
			{
				// If reading the grid position fails, the count shows zero rows.
				SetRecordCount(GRD.RowCount, GRD.Row + 1);
			}
			catch (Exception)
			{
				SetRecordCount(0, 0);
			}

			return true;
		}

		public void ClearGrid()
		{
			// Empties the data, unbinds the grid and removes its columns, then disables the
			// toolbar and resets the titles and the record count. The saved SQL is forgotten, so
			// Requery does nothing afterwards. The connection, adapters and key column are kept.
			if (DS != null)
			{
				DS.Clear();
			}
			GRD.DataSource = null;
			if (GRD.RootTable != null)
			{
				GRD.RootTable.Columns.Clear();
			}

			ToolBar1.Enabled = false;
			pSQL = "";
			Title = "";
			Title2 = modGlobal.RM.GetString("UCG9");
			Title3 = "";
			SetRecordCount(0, 0);
		}

		//Sets the cells of all columns as selectable
		public void SetSelectable()
		{
			// Nothing happens before the grid has tables. Data cells are always selectable, filter
			// row cells only while the automatic filter row is on, and all cells while in-grid
			// editing is on; the result goes to every root table column.
			if (GRD.Tables.Count == 0)
			{
				return;
			}

			Janus.Windows.GridEX.GridEXColumn aColumn;
			SelectableCells sc = SelectableCells.DataCells;
			if (GRD.FilterMode == FilterMode.Automatic)
			{
				sc = sc | SelectableCells.FilterRowCells;
			}
			if (GRD.AllowEdit == InheritableBoolean.True)
			{
				sc = sc | SelectableCells.AllCells;
			}
			foreach (Janus.Windows.GridEX.GridEXColumn tempLoopVar_aColumn in GRD.RootTable.Columns)
			{
				aColumn = tempLoopVar_aColumn;
				aColumn.Selectable = true;
				aColumn.SelectableCells = sc;
			}
		}

		private void KSGridMain_Resize(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Returns 1 or 0 as a float. WriteINI turns it into the text "1" or "0", which ReadINI
		/// compares against 1 and "1".
		/// </summary>
		private float BoolValue(bool bVal)
		{
			float functionReturnValue = 0;
			if (bVal)
			{
				functionReturnValue = 1;
			}
			else
			{
				functionReturnValue = 0;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Restores each column's visibility, width and position from the Fields section, keyed by
		/// column key as visible;width;position. For example, "1;250;3" shows the column 250 wide
		/// at position 3. Entries without exactly three parts are skipped, widths above 1000 are
		/// cut to 1000, and positions past the last column go to the last. A non-numeric part
		/// throws: the message is shown and the remaining columns and search settings are not read.
		/// </summary>
		public void ReadINI()
		{
			if (GRD.Tables.Count == 0)
				return;
			if (!modHelperFunctions.FileExists(pIniFilename))
				return;

			INIFile ini = new INIFile();
			ini.Filename = pIniFilename;

			try
			{
				int i;
				int Visible;
				int Width;
				int Position;
				string ColKey;
				string ColumnString;
				string[] ColArray;
				int ProfileSearchOption;

				if (GRD.RootTable.Columns.Count > 0)
				{
					for (i = 0; i <= GRD.RootTable.Columns.Count - 1; i++)
					{
						ColKey = GRD.RootTable.Columns[i].Key;
						ColumnString = ini.INIRead("Fields", ColKey);
						ColArray = ColumnString.Split(';');
						if (ColArray.Length == 3)
						{
							Visible = Convert.ToInt32(ColArray[0].Trim());
							Width = Convert.ToInt32(ColArray[1].Trim());
							Position = Convert.ToInt32(ColArray[2].Trim());
							GRD.RootTable.Columns[ColKey].Visible = Visible == 1;
							if (Strings.IsNumeric(Width))
							{
								if (Width > 1000)
								{
									Width = 1000;
								}
								GRD.RootTable.Columns[ColKey].Width = Width;
							}
							if (Strings.IsNumeric(Position))
							{
								if (Position >= GRD.RootTable.Columns.Count)
								{
									Position = GRD.RootTable.Columns.Count - 1;
								}
								GRD.RootTable.Columns[ColKey].Position = Position;
							}
						}
					}
				}
				ColumnString = ini.INIRead("Settings", "SearchCaseSensitive");
				SearchCaseSensitive = ColumnString == "1";
				ColumnString = ini.INIRead("Settings", "SearchOption");
				if (Strings.IsNumeric(ColumnString))
				{
					ProfileSearchOption = Convert.ToInt32(ColumnString);
					// Codes 1 to 3 pick the three match modes and any other number falls back to
					// the first; a non-numeric entry leaves SearchOption unchanged.
					switch (ProfileSearchOption)
					{
						case 1:
							SearchOption = frmGridSearchDlg.SearchOptions.soImFeld;
							break;
						case 2:
							SearchOption = frmGridSearchDlg.SearchOptions.soFeldAnfang;
							break;
						case 3:
							SearchOption = frmGridSearchDlg.SearchOptions.soGanzesFeld;
							break;
						default:
							SearchOption = frmGridSearchDlg.SearchOptions.soImFeld;
							break;
					}
				}
			}
			catch (Exception e)
			{
				modGlobal.ErrMsgBox(e.Message);
			}
		}

		public void WriteINI()
		{
			// Writes one Fields entry per column in the format ReadINI parses, plus the case flag
			// as 1 or 0 and SearchOption's integer value. Any write error is ignored.
			if (GRD.Tables.Count == 0)
				return;
			INIFile ini = new INIFile();
			ini.Filename = pIniFilename;

			try
			{
				for (int i = 0; i <= GRD.RootTable.Columns.Count - 1; i++)
				{
					ini.INIWrite("Fields", GRD.RootTable.Columns[i].Key, BoolValue(GRD.RootTable.Columns[i].Visible) + ";" + GRD.RootTable.Columns[i].Width + ";" + GRD.RootTable.Columns[i].Position);
				}
				ini.INIWrite("Settings", "SearchCaseSensitive", BoolValue(SearchCaseSensitive).ToString());
				ini.INIWrite("Settings", "SearchOption", Convert.ToInt32(SearchOption).ToString());
			}
			catch
			{
			}

		}

		public void UpdateRecord()
		{
			// Sends pending DS changes through the adapter for the current connection type, unless
			// bCustomUpdate hands the work to UpdateCustom. A concurrency error on OLE DB checks
			// whether the row still exists and lets the user either overwrite it by key or reload
			// it. On ODBC and SQL Server the error only produces a message showing the row's first
			// column.
			if (bCustomUpdate)
			{
				UpdateCustom();
				return;
			}
			try
			{
				switch (ConnectionType)
				{
					case ConnectionTypes.ctUnknown:
						modGlobal.ErrMsgBox("No Database Connection.");
						break;
					case ConnectionTypes.ctOLEDB:
						try
						{
							daOLEDB.Update(DS);
						}
						catch (DBConcurrencyException ex)
						{
							if (pSQL == "")
							{
								modGlobal.ErrMsgBox(ex.Message);
								return;
							}
							// The original key is used because the database row still has the key
							// value it had when loaded.
							object RowKey = ex.Row[pIDColumn, DataRowVersion.Original];

							string sql = "select " + pIDColumn + " FROM " + pTablename + " WHERE " + pIDColumn + "=?";
							OleDbCommand cmd = new OleDbCommand(sql, OLEDBConn);
							cmd.Parameters.AddWithValue("@" + pIDColumn, RowKey);
							object dbValue = null;

							dbValue = cmd.ExecuteScalar();
							bool IsRowPresent = dbValue != null;

							frmConcurrencyMsg frm = new frmConcurrencyMsg();
							if (!IsRowPresent)
							{
								// The row is removed from DS rather than marked deleted, so no
								// later Update tries to send it.
								modGlobal.ErrMsgBox(modGlobal.RM.GetString("UCG10"));
								ex.Row.Table.Rows.Remove(ex.Row);
								GRD.Refetch();
								return;
							}
							else
							{
								frm.ConcurrencyMethod = frmConcurrencyMsg.ConcurrencyMethods.ccmUpdated;
							}
							frm.ShowDialog((IWin32Window)OwnerForm);
							if (frm.bOK)
							{
								DataRowState lrowState = ex.Row.RowState;
								if (lrowState == DataRowState.Modified)
								{
									// The builder's update statement is cut at its WHERE clause
									// and given a condition on the key alone, so the database row
									// is overwritten whatever its current values. The parameters
									// are filled from the current values of columns 1 onwards,
									// which assumes the key is column 0 and the SET parameters
									// follow column order.
									OleDbCommandBuilder b = new OleDbCommandBuilder(daOLEDB);
									OleDbCommand updateCommand = b.GetUpdateCommand();
									string TheSQL = updateCommand.CommandText;
									int Pos = Strings.InStr(TheSQL.ToUpper(), " WHERE ");
									if (Pos == 0)
									{
										return;
									}
									TheSQL = Strings.StrLeft(TheSQL, Pos) + " WHERE " + pIDColumn + "=" + RowKey;
									updateCommand.CommandText = TheSQL;
									int i;
									for (i = 1; i <= ex.Row.ItemArray.Length - 1; i++)
									{
										updateCommand.Parameters[i - 1].Value = ex.Row[i, DataRowVersion.Current];
									}
									i = updateCommand.ExecuteNonQuery();
									// Clearing the row error lets the DS.HasErrors check below
									// accept the changes.
									ex.Row.ClearErrors();
								}
							}
							else
							{
								// Declining reloads the row from the database through
								// RequeryCurrentRow, which replaces the local values.
								RequeryCurrentRow();
							}
						}
						break;
					case ConnectionTypes.ctODBC:
						try
						{
							daODBC.Update(DS);
						}
						catch (DBConcurrencyException ex)
						{
							string msg = "Concurrency violation\r\n";
							msg = msg + Convert.ToString(ex.Row[0]);
							modGlobal.ErrMsgBox(msg);
						}
						break;
					case ConnectionTypes.ctSQLServer:
						try
						{
							daSQL.Update(DS);
						}
						catch (DBConcurrencyException ex)
						{
							string msg = "Concurrency violation\r\n";
							msg = msg + Convert.ToString(ex.Row[0]);
							modGlobal.ErrMsgBox(msg);
						}
						break;
				}
				// Not after an error: rows that failed to save (a thrown error, or a row skipped
				// with a RowError) stay changed and are sent again by the next Update.
				if (!DS.HasErrors)
					DS.AcceptChanges();
			}
			catch (Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
			}
		}

		private void daOLEDB_RowUpdated(object sender, System.Data.OleDb.OleDbRowUpdatedEventArgs e)
		{
			// An update that affects no rows is marked with a RowError and skipped instead of
			// throwing, so the remaining rows are still sent and DS.HasErrors keeps AcceptChanges
			// from running. After an insert, the identity is read on the same connection and
			// written into the key column, replacing the local AutoIncrement key.
			if (e.StatementType == StatementType.Update)
			{
				if (e.RecordsAffected == 0)
				{
					e.Row.RowError = "Optimistic concurrency violation detected";
					e.Status = UpdateStatus.SkipCurrentRow;
				}
			}
			if (e.StatementType == StatementType.Insert && pIDColumn != "")
			{
				//Pull identity field back through
				OleDbCommand cmd = new OleDbCommand("select @@identity from " + pTablename, e.Command.Connection);
				object ScalarIDObject = cmd.ExecuteScalar();
				e.Row[pIDColumn] = ScalarIDObject;
			}
		}

		private void daSQL_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
		{
			// After each insert, @@IDENTITY from the same connection is written into the key
			// column, replacing the local AutoIncrement value.
			if (e.StatementType == StatementType.Insert && pIDColumn != "")
			{
				//MS SQL Server
				SqlCommand cmd = new SqlCommand("select @@IDENTITY", e.Command.Connection);
				object ScalarIDObject = cmd.ExecuteScalar();
				e.Row[pIDColumn] = ScalarIDObject;
			}
		}

		private void daODBC_RowUpdated(object sender, System.Data.Odbc.OdbcRowUpdatedEventArgs e)
		{
			// Same identity read-back for ODBC inserts, with the table name in the query.
			if (e.StatementType == StatementType.Insert && pIDColumn != "")
			{
				//DB2 SQL Server
				OdbcCommand cmd = new OdbcCommand("select @@identity from " + pTablename, e.Command.Connection);
                object ScalarIDObject = cmd.ExecuteScalar();
                e.Row[pIDColumn] = ScalarIDObject;
			}
		}

		private void GRD_SelectionChanged(System.Object sender, System.EventArgs e)
		{
			// The record count is refreshed on every selection change.
			SetRecordCount(GRD.RowCount, GRD.Row + 1);
            RowChange?.Invoke(pLastRow);
            pLastRow = GRD.Row;
		}

		private void GRD_RecordUpdated(System.Object sender, System.EventArgs e)
		{
			// Each grid change is saved at once through UpdateRecord, one event at a time.
			UpdateRecord();
		}

		private void GRD_RecordsDeleted(System.Object sender, System.EventArgs e)
		{
			UpdateRecord();
            // AfterDelete is raised after the save attempt whether it succeeded or not, since
            // UpdateRecord shows its own errors.
            AfterDelete?.Invoke();
        }

		private void GRD_RecordAdded(System.Object sender, System.EventArgs e)
		{
			UpdateRecord();
		}

		private void GRD_DeletingRecords(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs before any row is removed, and a No answer cancels everything. After Yes there
			// are three paths: the bulk path for large OLE DB selections, the custom path, and the
			// default path, where the grid removes the rows and GRD_RecordsDeleted saves them.
			if (ConfirmDelete() != DialogResult.Yes)
			{ // Allow user to abort
				e.Cancel = true;
				return;
			}
			//Bulk Delete Records $49
			if (AllowBulkDelete && !bCustomDelete && GRD.SelectedItems.Count > 100 && ConnectionType == ConnectionTypes.ctOLEDB && pIDColumn != "" && pTablename != "")
			{
				e.Cancel = true;
                BeforeDelete?.Invoke(this, new CancelEventArgs());
                DeleteSelected();
				Requery();
				if (AfterDelete != null)
				{
					AfterDelete.Invoke();
				}
			}
			else
			{
				// With bCustomDelete the grid's deletion is cancelled and DeleteCustom does the
				// work; otherwise BeforeDelete is raised and the grid goes on to remove the rows
				// itself.
				if (bCustomDelete)
				{
					e.Cancel = true;
				}
                BeforeDelete?.Invoke(this, new CancelEventArgs());
				if (bCustomDelete)
					DeleteCustom();
            }
		}

		private void DeleteSelected()
		{
			// Reads the selected records through clsGridRowEnumerator and runs a parameterised
			// DELETE by key for each one on the OLE DB connection; other connection types issue
			// nothing. Rows are removed only in the database, and the Requery that follows brings
			// the grid in line. If modGlobal.fMainForm.bEscPressed becomes true, the loop stops
			// after the current row.
			clsGridRowEnumerator Enumer = new clsGridRowEnumerator();
			KSGridMain iUCGridMain = this;
			Enumer.InitRead(iUCGridMain, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
			string Status = modGlobal.RM.GetString("UCG11");
			if (ProgressChange != null)
			{
				ProgressChange.Invoke(0, Status);
			}

			modGlobal.fMainForm.bEscPressed = false;
			OldPercentDone = 0;
			int AktPercentDone;
			int NumIterations = 0;
			int Total = Enumer.RecordCount;
			while (!Enumer.EOF)
			{
				DataRow dr = Enumer.Read();
				object RowKey = dr[pIDColumn];
				if (RowKey != null)
				{
					string DeleteCommand;
					DeleteCommand = "delete from " + pTablename + " WHERE (" + pIDColumn + "=?)";
					switch (ConnectionType)
					{
						case ConnectionTypes.ctOLEDB:
							OleDbCommand cmd = new OleDbCommand(DeleteCommand, pOLEDBConn);
							cmd.Parameters.AddWithValue("@" + pIDColumn, RowKey);
							cmd.ExecuteNonQuery();
							break;
					}
				}
				NumIterations++;
				AktPercentDone = NumIterations * 100 / Total;
				if (AktPercentDone != OldPercentDone)
				{
					if (ProgressChange != null)
					{
						ProgressChange.Invoke(modHelperFunctions.SafeProgressValue(AktPercentDone, 0, 100), Status);
					}
					OldPercentDone = AktPercentDone;
				}
				if (modGlobal.fMainForm.bEscPressed)
				{
					break;
				}
			}
			if (ProgressChange != null)
			{
				ProgressChange.Invoke(100, "");
			}
		}

		private void GRD_DeletingRecord(System.Object sender, Janus.Windows.GridEX.RowActionCancelEventArgs e)
		{
			// Per row, OnDeletingRecord's result can veto deleting that row. With no
			// DeletingRecord subscribers, no row is vetoed.
			bool Cancel = false;
			if (DeletingRecord != null)
			{
				Cancel = OnDeletingRecord(((DataRowView)e.Row.DataRow).Row);
			}
			e.Cancel = Cancel;
		}

		private void GRD_GroupsChanged(System.Object sender, Janus.Windows.GridEX.GroupsChangedEventArgs e)
		{
			RefreshGroupButtons();
		}

		private void GRD_MouseDown(object sender, MouseEventArgs e)
		{
			MouseButton = e.Button;
			MouseX = e.X;
			MouseY = e.Y;
			if (e.Button == MouseButtons.Right)
			{
				// Only a right click on a data cell or record row raises ShowPopUp.
				if (GRD.HitTest(e.X, e.Y) == GridArea.Data || GRD.HitTest(e.X, e.Y) == GridArea.Record)
				{
					ShowPopUp?.Invoke();
				}
			}
		}

		private void GRD_DoubleClick(System.Object sender, System.EventArgs e)
		{
			//Is Edit allowed (DataGrid-Edit)
			if (GRD.AllowEdit == InheritableBoolean.True)
			{
				return;
			}

			//Is Edit allowed (Button)
			if (cmdEditRecord.Enabled == Janus.Windows.UI.InheritableBoolean.False)
			{
				return;
			}

			//Is Edit allowed (Button)
			if (cmdEditRecord.Visible == Janus.Windows.UI.InheritableBoolean.False)
			{
				return;
			}

			if (GRD.EditMode == EditMode.None)
			{
				return;
			}

			if (GRD.HitTest(MouseX, MouseY) == GridArea.Data || GRD.HitTest(MouseX, MouseY) == GridArea.Record)
			{
                EditRecord?.Invoke();
            }
		}

		private void GRD_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter raises EditRecord under the same conditions as a double click, plus a current
			// row. When those fail and the current column is a combo or multi-column dropdown,
			// Enter opens its list instead.
			if (e.KeyCode == Keys.Enter)
			{
				//Is Edit allowed (Button)
				bool EnableNew = true;
				if (cmdEditRecord.Visible == Janus.Windows.UI.InheritableBoolean.False)
				{
					EnableNew = false;
				}

				if (cmdEditRecord.Enabled == Janus.Windows.UI.InheritableBoolean.False)
				{
					EnableNew = false;
				}

				if (GRD.AllowEdit == InheritableBoolean.True)
				{
					EnableNew = false;
				}

				if (GRD.EditMode == EditMode.None)
				{
					EnableNew = false;
				}

				if (EnableNew)
				{
					if (RowIndex < 0)
					{
						return;
					}
					EditRecord?.Invoke();
					e.Handled = true;
				}
				else
				{
					if (GRD.CurrentColumn != null && (GRD.CurrentColumn.EditType == EditType.Combo || GRD.CurrentColumn.EditType == EditType.MultiColumnDropDown))
					{
						GRD.EditMode = EditMode.None;
						GRD.CurrentCellDroppedDown = true;
						e.Handled = true;
					}
				}
			}
			else if (e.KeyCode == Keys.A && e.Control)
			{
				SelectAll();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F && e.Control)
			{
				SearchRecord();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F3)
			{
				SearchRecordMore();
				e.Handled = true;
			}
		}

		private void GRD_EditModeChanged(System.Object sender, System.EventArgs e)
		{
			SetSelectable();
		}

		public void SelectAll()
		{
			GRD.SelectedItems.Clear();
			for (int i = 0; i <= GRD.RowCount - 1; i++)
			{
				GRD.SelectedItems.Add(i);
			}
		}

		public void InvertSelection()
		{
			// Marks the positions that were selected, then selects every other position and makes
			// the first of them current. For example, with 5 rows and rows 1 and 3 selected, rows
			// 0, 2 and 4 end up selected and row 0 is current. With every row selected, nothing
			// stays selected and there is no current row.
			bool[] SelectedStates = new bool[GRD.RowCount + 1];
			foreach (Janus.Windows.GridEX.GridEXSelectedItem tempLoopVar_GRow in GRD.SelectedItems)
			{
				var GRow = tempLoopVar_GRow;
				SelectedStates[GRow.Position] = true;
			}
			GRD.SelectedItems.Clear();
			GRD.Row = Janus.Windows.GridEX.GridEX.emptyCurrentRow;
			int i;
			for (i = 0; i <= GRD.RowCount - 1; i++)
			{
				if (!SelectedStates[i])
				{
					if (GRD.Row == Janus.Windows.GridEX.GridEX.emptyCurrentRow)
					{
						GRD.Row = i;
					}
					GRD.SelectedItems.Add(i);
				}
			}
		}

		private void KSGridMain_Enter(object sender, System.EventArgs e)
		{
            ActiveControlChanged?.Invoke();
        }

		private void cmdSelect_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Each selection toolbar button raises its event only when the grid has a root table.
			if (GRD.RootTable == null)
				return;
            SelectClicked?.Invoke();
        }

		private void cmdSelectExtended_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (GRD.RootTable == null)
				return;
            SelectExtendedClicked?.Invoke();
        }

		private void cmdSelectAll_Click(System.Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (GRD.RootTable == null)
				return;
            SelectAllClicked?.Invoke();
        }
	}
}
