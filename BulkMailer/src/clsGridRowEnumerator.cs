using System;
using System.Data;
using Janus.Windows.GridEX;
using System.Collections;

namespace BulkMailer
{
	/// <summary>
	/// Forward-only reader over a grid: call InitRead once, then call Read while EOF is false; each
	/// InitRead restarts from the first row.
	/// </summary>
	public class clsGridRowEnumerator
	{
		public enum GridReaderModes : int
		{
			AllRecords = 0,
			VisibleRecords = 1,
			SelectedRecords = 2
		}
		
		DataView vw = null;
		DataTable tbl = null;
		IEnumerator ENU;
		KSGridMain pGrid;
		GridReaderModes pReaderMode;
		bool bEOF;
		int pRowPosition;
		int pRecordCount;
		public bool EOF {
			get {
				return bEOF;
			}
		}
		public int RecordCount {
			get {
				return pRecordCount;
			}
		}
		
		/// <summary>
		/// Leaves pRowPosition on the first record row for the chosen mode, or sets EOF when there
		/// is none.
		/// </summary>
		public void InitRead(KSGridMain Grid, GridReaderModes ReaderMode)
		{
			//Set the object variable to KSGrid passed to this function
			pGrid = Grid;
			//Store the user preference (AllRecords, SelectedRecords or
			//VisibleRecords) as a module-level variable
			pReaderMode = ReaderMode;
			
			bEOF = false;
			pRowPosition = 0;
			
			//Gather more information depending on how user wishes the Grid to be
			//read (read mode)
			switch (pReaderMode) {
				case GridReaderModes.AllRecords:
					//Convert the Grid's datasource to a DataView
					vw = (DataView)pGrid.GRD.DataSource;
					//Get a reference to the Table in the DataView
					tbl = vw.Table;
					//Get a reference to the Rows in the tbl DataTable and store that in a module-level variable
					ENU = tbl.Rows.GetEnumerator();
					//Move to the first Row in the collection
					ENU.Reset();
					//Save the number of rows in the tbl in a module-level variable
					pRecordCount = tbl.Rows.Count;
					
					if (pRecordCount <= 0) {
						bEOF = true;
						return;
						
					}
					break;
				case GridReaderModes.VisibleRecords:
					//Get the total number of visible rows
					pRecordCount = pGrid.GRD.RowCount;
					if (pRecordCount == 0) {
						bEOF = true;
						return;
						
					}
					//Make sure pRowPosition is on the first row that is a table row - not any of the other row types
					while (pRowPosition < RecordCount && pGrid.GRD.GetRow(pRowPosition).RowType != RowType.Record) {
						pRowPosition++;
					}
					
					//Make sure pRowPosition has been set to a valid number - not one that goes beyond the RecordCount
					if (pRowPosition >= pRecordCount) {
						bEOF = true;
						return;
						
					}
					break;
				case GridReaderModes.SelectedRecords:
					//Get the total number of selected rows (not just selected items but Rows)
					pRecordCount = pGrid.GRD.SelectedItems.Count;
					if (pRecordCount == 0) {
						bEOF = true;
						return;
						
					}
					//Make sure pRowPosition is on the first row that is a table row - not any of the other row types
					while (pRowPosition < RecordCount) {
						if (pGrid.GRD.SelectedItems[pRowPosition].GetRow().RowType == RowType.Record) {
							break;
						}
						pRowPosition++;
					}
					
					//Make sure pRowPosition has been set to a valid number - not one that goes beyond the RecordCount
					if (pRowPosition >= pRecordCount) {
						bEOF = true;
					}
					break;
			}
		}
		public DataRow Read()
		{
			// Stays null in AllRecords once the enumerator passes the last row, or for a mode
			// outside the enum.
			DataRow MyRow = null;
			DataRowView MyRowView = null;
			
			//Gather more information depending on how user wishes the Grid to be
			//read (read mode)
			switch (pReaderMode) {
				case GridReaderModes.AllRecords:
					
					//Store the DataRow object as we read in the MyRow variable
					if ((ENU.MoveNext())) {
						MyRow = ((DataRow)(ENU.Current));
					} else {
						MyRow = null;
					}
					//Move the position to the next record
					pRowPosition += 1;
					break;
				case GridReaderModes.VisibleRecords:
					
					//Store the DataRowView object as we read in the MyRow variable
					MyRowView = ((DataRowView)(pGrid.GRD.GetRow(pRowPosition).DataRow));
					MyRow = MyRowView.Row;
					//Move the position to the next record
					pRowPosition += 1;
					
					// Skips non-record rows ahead of the next read, so EOF turns true right after
					// the last record row even when other row types follow it.
					while (pRowPosition < RecordCount) {
						if (pGrid.GRD.GetRow(pRowPosition).RowType == RowType.Record) {
							break;
						}
						pRowPosition += 1;
					}
					break;
				case GridReaderModes.SelectedRecords:
					
					//Store the DataRowView object as we read in the MyRow variable  
					MyRowView = ((DataRowView)(pGrid.GRD.SelectedItems[pRowPosition].GetRow().DataRow));
					MyRow = MyRowView.Row;
					//Move the position to the next record
					pRowPosition += 1;
					
					while (pRowPosition < RecordCount) {
						if (pGrid.GRD.SelectedItems[pRowPosition].GetRow().RowType == RowType.Record) {
							break;
						}
						pRowPosition += 1;
					}
					break;
			}
			
			//Make the EOF flag true if we are beyond the last record
			if (pRowPosition >= pRecordCount) {
				bEOF = true;
			}
			
			return MyRow;
		}
	}
}
