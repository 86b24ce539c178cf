namespace BulkMailer
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Data.OleDb;
	using System.IO;
	using System.Text;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	using Janus.Windows.GridEX;

	// The members the current owners of the grid use (custom save and delete, record limit, edit
	// menu), beside the older ones in KSGridMain.cs.
	public partial class KSGridMain : KS.VisualStyles.ISupportsEdit
	{
		public enum UpdateTypes
		{
			InsertRecord,
			UpdateRecord
		}

		public class DeletingRecordEventArgs : EventArgs
		{
			public DataRow Row;
			public bool Cancel;
		}

		public class UpdatingRecordEventArgs : EventArgs
		{
			public GridEXRow Row;
			public UpdateTypes UpdateType;
			public bool Cancel;
		}

		public class CSVUnboundColumnReadEventArgs : EventArgs
		{
			public DataRow Row;
			public string ColumnName;
			public string Value;
		}

		public delegate void StatusChangeEventHandler(string Status, bool WaitCursor);
		public delegate void MaxRecordsChangedEventHandler();
		public delegate void BeforeRequeryEventHandler();
		public delegate void AfterRequeryEventHandler();

		public event StatusChangeEventHandler StatusChange; //fire while a long task runs
		public event MaxRecordsChangedEventHandler MaxRecordsChanged; //fire when the user picks another record limit
		public event BeforeRequeryEventHandler BeforeRequery;
		public event AfterRequeryEventHandler AfterRequery;
		public event EventHandler<CancelEventArgs> CancelDelete; //asked before each record of a custom delete; Cancel stops it
		public event EventHandler<UpdatingRecordEventArgs> UpdatingRecord; //bCustomUpdate: the owner saves the record
		public event Func<object, UpdatingRecordEventArgs, Task> UpdatingRecordAsync;
		public event EventHandler<CSVUnboundColumnReadEventArgs> CSVUnboundColumnRead; //value of an unbound column for the CSV export
		public event KS.VisualStyles.UpdateEditMenuEventHandler UpdateEditMenu;

		public bool bCustomUpdate = false; //Saving of records is done by the owner in UpdatingRecord

		public bool AllowCopy = true;

		public string DialogTitle = "";

		public bool AllowDelete { set { cmdDeleteRecord.Visible = Program.JanusBool(value); } }

		public bool AllowEdit { set { cmdEditGrid.Visible = Program.JanusBool(value); } }

		public bool AllowExport { set { cmdExport.Visible = Program.JanusBool(value); } }

		public bool AllowPrint { set { cmdPrint.Visible = Program.JanusBool(value); } }

		// The choices of the record limit; 0 reads all records.
		static readonly int[] MaxRecordsChoices = { 0, 100, 500, 1000, 5000, 10000 };

		private ComboBox cboMaxRecords;
		private Label lblMaxRecordsTotal;
		int pMaxRecords;
		bool bShowingMaxRecords;

		public int MaxRecords
		{
			get { return pMaxRecords; }
			set
			{
				pMaxRecords = value;
				bShowingMaxRecords = true;
				// IndexOf returns -1 for a value not among the choices, which clears the selection
				// while pMaxRecords keeps the value. The flag keeps the handler from writing the
				// INI and raising MaxRecordsChanged.
				cboMaxRecords.SelectedIndex = Array.IndexOf(MaxRecordsChoices, value);
				bShowingMaxRecords = false;
			}
		}

		public bool MaxRecordsVisible
		{
			set
			{
				cboMaxRecords.Visible = value;
				lblMaxRecordsTotal.Visible = value;
			}
		}

		/// <summary>Number of all records that match, shown beside the limit; -1 shows nothing.</summary>
		public int MaxRecordsTotal
		{
			// For example, 250 shows "/ 250".
			set { lblMaxRecordsTotal.Text = value < 0 ? "" : "/ " + value; }
		}

		private void cboMaxRecords_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A selection cleared by the setter (index -1) is ignored.
			if (bShowingMaxRecords || cboMaxRecords.SelectedIndex < 0)
				return;
			// The index maps straight to the list, so MaxRecordsChoices must stay in the same
			// order as the items of cboMaxRecords ("All" = 0).
			pMaxRecords = MaxRecordsChoices[cboMaxRecords.SelectedIndex];
			// Without an INI file name, the choice lasts only for this session.
			if (!string.IsNullOrEmpty(pIniFilename))
			{
				KS.Common.INIFile ini = new KS.Common.INIFile();
				ini.Filename = pIniFilename;
				ini.INIWrite("Settings", "MaxRecords", pMaxRecords.ToString());
			}
			MaxRecordsChanged?.Invoke();
		}

		public void ReadINIMaxRecords()
		{
			// A null file name counts as a missing file.
			if (!File.Exists(pIniFilename ?? ""))
				return;
			KS.Common.INIFile ini = new KS.Common.INIFile();
			ini.Filename = pIniFilename;
			int n;
			// Negative or non-numeric values are ignored. A number outside the choices is kept
			// with no entry selected.
			if (int.TryParse(ini.INIRead("Settings", "MaxRecords"), out n) && n >= 0)
				MaxRecords = n;
		}

		public void ReadINI(bool bMaxRecords)
		{
			ReadINI();
			if (bMaxRecords)
				ReadINIMaxRecords();
		}

		public void ClearGroups()
		{
			// RootTable is null until the grid is bound.
			if (GRD.RootTable == null)
				return;
			GRD.RootTable.Groups.Clear();
			RefreshGroupButtons();
		}

		public void GroupByColumn(string Column)
		{
			GRD.RootTable.Groups.Add(new GridEXGroup(GRD.RootTable.Columns[Column]));
			GRD.GroupByBoxVisible = true;
			cmdGroup.Checked = Janus.Windows.UI.InheritableBoolean.True;
			RefreshGroupButtons();
		}

		/// <summary>
		/// Reads a record that was added outside the grid into the grid's table and moves to it.
		/// </summary>
		public void FindNewRow(object ID)
		{
			// Only an OLE DB grid with a loaded table reads the record. Otherwise the record must
			// already be in the grid for Find to reach it.
			if (ConnectionType == ConnectionTypes.ctOLEDB && DS != null && DS.Tables.Count > 0)
			{
				OleDbCommand cmd = new OleDbCommand("SELECT * FROM " + pTablename + " WHERE " + pIDColumn + "=?", pOLEDBConn);
				// OleDb binds "?" by position. The parameter name does not matter.
				cmd.Parameters.AddWithValue("@" + pIDColumn, ID);
				OleDbDataAdapter da = new OleDbDataAdapter(cmd);
				// Fill adds to the bound table. If that table has a primary key, a row with the
				// same key is updated instead of being added twice.
				da.Fill(DS.Tables[0]);
				da.Dispose();
				GRD.Refetch();
			}
			GRD.Find(GRD.RootTable.Columns[pIDColumn], ConditionOperator.Equal, ID, -1, 1);
			RefreshRecordCount();
		}

		private bool OnDeletingRecord(DataRow Row)
		{
			DeletingRecordEventArgs e = new DeletingRecordEventArgs();
			e.Row = Row;
			DeletingRecord?.Invoke(this, e);
			// true means the owner keeps the row.
			return e.Cancel;
		}

		/// <summary>
		/// bCustomDelete: the owner deletes each selected record in DeletingRecord; the grid only
		/// drops the rows it was not told to keep. CancelDelete can stop the run (Esc).
		/// </summary>
		private void DeleteCustom()
		{
			// The rows are collected first so removing them does not disturb the enumeration.
			List<DataRow> Rows = new List<DataRow>();
			clsGridRowEnumerator Enumer = new clsGridRowEnumerator();
			Enumer.InitRead(this, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
			while (!Enumer.EOF)
				Rows.Add(Enumer.Read());
			// With no selection, the current row is used. A row without a DataRow (such as a group
			// row) yields nothing.
			if (Rows.Count == 0 && GRD.CurrentRow != null && GRD.CurrentRow.DataRow != null)
				Rows.Add(((DataRowView)GRD.CurrentRow.DataRow).Row);
			string Status = modGlobal.RM.GetString("UCG11");
			StatusChange?.Invoke(Status, true);
			for (int i = 0; i < Rows.Count; i++)
			{
				CancelEventArgs c = new CancelEventArgs();
				// CancelDelete is asked before each record. Rows removed before a cancel stay
				// removed.
				CancelDelete?.Invoke(this, c);
				if (c.Cancel)
					break;
				if (!OnDeletingRecord(Rows[i]))
					Rows[i].Table.Rows.Remove(Rows[i]);
				// Integer percent: with 3 rows it reports 33, 66, 100. Rows.Count is at least 1
				// inside the loop.
				ProgressChange?.Invoke((i + 1) * 100 / Rows.Count, Status);
			}
			// Also runs after a cancel or when there was nothing to delete.
			ProgressChange?.Invoke(100, "");
			StatusChange?.Invoke("", false);
			RefreshRecordCount();
			AfterDelete?.Invoke();
		}

		/// <summary>
		/// bCustomUpdate: the owner saves the edited or added row; a cancelled save takes the
		/// row's changes back.
		/// </summary>
		private async void UpdateCustom()
		{
			GridEXRow Row = GRD.CurrentRow;
			DataRowView drv = Row == null ? null : Row.DataRow as DataRowView;
			if (drv == null)
				return;
			DataRow dr = drv.Row;
			UpdatingRecordEventArgs e = new UpdatingRecordEventArgs();
			e.Row = Row;
			e.UpdateType = dr.RowState == DataRowState.Added ? UpdateTypes.InsertRecord : UpdateTypes.UpdateRecord;
			// Synchronous handlers run first, then the async one is awaited. Both share e, so
			// either can set Cancel.
			UpdatingRecord?.Invoke(this, e);
			if (UpdatingRecordAsync != null)
				await UpdatingRecordAsync(this, e);
			if (e.Cancel)
				dr.RejectChanges();
			else
				dr.AcceptChanges();
			GRD.Refetch();
		}

		/// <summary>
		/// The unbound grid columns for one CSV line (dr null: the header), their values asked from
		/// the owner through CSVUnboundColumnRead.
		/// </summary>
		private string CSVUnbound(DataTable dt, DataRow dr, bool ColumnsAll, string Delimiter, string QuoteChar, bool bFirst)
		{
			StringBuilder sb = new StringBuilder();
			// Without a handler, no unbound column is written, not even in the header.
			if (CSVUnboundColumnRead == null)
				return "";
			foreach (GridEXColumn col in GRD.RootTable.Columns)
			{
				// Bound columns (those with a DataMember) come from the table. Hidden ones are
				// left out unless ColumnsAll is set.
				if ((!ColumnsAll && !col.Visible) || !string.IsNullOrEmpty(col.DataMember))
					continue;
				string Value = col.Key;
				if (dr != null)
				{
					CSVUnboundColumnReadEventArgs e = new CSVUnboundColumnReadEventArgs();
					e.Row = dr;
					e.ColumnName = col.Key;
					e.Value = "";
					CSVUnboundColumnRead(this, e);
					Value = e.Value ?? "";
				}
				// Quotes inside a value are doubled: with ", a"b becomes "a""b". An empty
				// QuoteChar writes values as they are.
				if (QuoteChar != "")
					Value = Value.Replace(QuoteChar, QuoteChar + QuoteChar);
				// With bFirst false, every value gets a leading delimiter, so the text follows the
				// bound columns: ";x;y".
				if (!bFirst || sb.Length > 0)
					sb.Append(Delimiter);
				sb.Append(QuoteChar).Append(Value).Append(QuoteChar);
			}
			return sb.ToString();
		}

		#region ISupportsEdit
		/// <summary>
		/// Of the edit commands, only Copy, Select all and Invert selection are offered.
		/// </summary>
		public bool CanUndo { get { return false; } }
		public bool CanRedo { get { return false; } }
		public bool CanCut { get { return false; } }
		public bool CanPaste { get { return false; } }
		public bool CanCopy { get { return AllowCopy && GRD.SelectedItems.Count > 0; } }
		public bool CanSelectAll { get { return GRD.RowCount > 0; } }
		public bool CanInvertSelection { get { return GRD.RowCount > 0; } }
		public void Undo() { }
		public void Redo() { }
		public void Cut() { }
		public void Paste() { }

		/// <summary>Puts the selected records on the clipboard, one line each, visible cells tab-separated.</summary>
		public void Copy()
		{
			if (!CanCopy)
				return;
			StringBuilder sb = new StringBuilder();
			foreach (GridEXSelectedItem item in GRD.SelectedItems)
			{
				GridEXRow R = item.GetRow();
				List<string> Cells = new List<string>();
				for (int j = 0; j < GRD.RootTable.Columns.Count; j++)
				{
					// Cells are taken by the same index as the RootTable columns. Hidden columns
					// are skipped.
					if (GRD.RootTable.Columns[j].Visible)
						Cells.Add(Convert.ToString(R.Cells[j].Value));
				}
				// Every line, the last included, ends with Environment.NewLine.
				sb.AppendLine(string.Join("\t", Cells));
			}
			Clipboard.SetText(sb.ToString());
		}

		private void GRD_Enter(object sender, EventArgs e)
		{
			UpdateEditMenu?.Invoke(this);
		}

		private void GRD_Leave(object sender, EventArgs e)
		{
			// null tells the edit menu that the grid no longer handles its commands.
			UpdateEditMenu?.Invoke(null);
		}
		#endregion
	}
}
