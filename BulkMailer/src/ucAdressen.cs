/*
 * A WinForms user control hosting one KSGridMain address grid that works in two modes, tracked in
 * Program.bDBIntern, which most handlers branch on. In internal mode it uses the Adressen database
 * behind Program.AddressDB, where saves, deletes, selections and the three list trees act through
 * SQL. In external mode it shows data loaded through Program.UDB or an XML file, and selections
 * become grid filters. Selection for the internal database is a SQL WHERE clause built from
 * SearchWhere plus the checked nodes of the group, interest and distribution trees on the main
 * form, and every change to any of these calls Requery. Bulk actions walk the selected grid rows
 * or an imported DataSet and write to the databases row by row: import, group moves, distribution
 * and interest links, and exclude-list upkeep. Progress is reported through the main form, and
 * some of these actions stop early when its bEscPressed flag is set.
 */
using KS.Common;
using KS.DBImport;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BulkMailer.BL;
using Janus.Windows.GridEX;
using System.Data.Odbc;
using System.Data.OleDb;
using VALSANO.Email;
using System.Linq;
using System.Diagnostics;
using System.Net.Mail;
using System.Net.Mime;

namespace BulkMailer
{
	/// <summary>
	/// Does nothing in design mode: all event wiring happens in ucAdressen_Load, and only when
	/// DesignMode is false.
	/// </summary>
	public class ucAdressen : KS.VisualStyles.VistaControl
	{
		/// <summary>
		/// Built by OpenAddressDB for an internal database from the grid's DataSet and connection.
		/// It stays null until then, and Requery checks for that before refreshing the trees.
		/// </summary>
		internal clsAddressLists AddressLists;
		/// <summary>
		/// Created on the first OpenAddressDB call against Program.AddressDB and reused by
		/// GRD_LoadingRow to fill the Verteiler cell of every loaded row.
		/// </summary>
		private BulkMailer.BL.Distribution cDistribution;
		/// <summary>
		/// Created together with cDistribution and reused by GRD_LoadingRow for the Interessen cell
		/// of every loaded row.
		/// </summary>
		private BulkMailer.BL.Interest cInterest;
		/// <summary>
		/// Reused across SelectRecords calls instead of being recreated. ResetAuswahl and Dispose
		/// dispose it and set it to null, so the next selection gets a new dialog.
		/// </summary>
		public frmSelectRecords fSelectRecords;
		public frmSelectExtended fSelectExtended;

		/// <summary>
		/// Condition text from the selection dialogs, without the WHERE keyword. GetSQLWhere ANDs
		/// the tree conditions onto it, and an empty string means no dialog condition.
		/// </summary>
		string SearchWhere = "";
		/// <summary>
		/// Grid-side filter condition, set only for external data by SelectRecordsExtended.
		/// ApplyAddressFilter applies a clone of it, and ResetAuswahl clears it.
		/// </summary>
		Janus.Windows.GridEX.GridEXFilterCondition FCMain;
		/// <summary>
		/// Set when SelectRecords grouped the grid by Email for a duplicate search.
		/// SelectRecordsAll uses it to remove that grouping once and then clears it.
		/// </summary>
		bool bDupeSearch;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Enables the BulkMailer source type in the import component; InitializeComponent sets the
		/// same flag.
		/// </summary>
		public ucAdressen()
		{

			//Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			//Fügen Sie Initialisierungen nach dem InitializeComponent()-Aufruf hinzu
			dbImport1.AllowDBFTypeBulkMailer = true;
		}

		/// <summary>
		/// Handlers are attached only at run time, because they reach Program.fMainForm and the
		/// tree controls on it.
		/// </summary>
		private void ucAdressen_Load(object sender, EventArgs e)
		{
			grdAdressen.SelectionToolbarVisible = true;
			grdAdressen.cmdFilter.Visible = Janus.Windows.UI.InheritableBoolean.True;
			if (base.DesignMode == false)
			{
				grdAdressen.DialogTitle = Program.DialogTitle;
				// Set together with the DeletingRecord and UpdatingRecord handlers attached below,
				// which perform the database writes for deletes and row saves.
				grdAdressen.bCustomDelete = true;
				grdAdressen.bCustomUpdate = true;
				grdAdressen.BeforeRequery += new KSGridMain.BeforeRequeryEventHandler(grdAdressen_BeforeRequery);
				grdAdressen.AfterRequery += new KSGridMain.AfterRequeryEventHandler(grdAdressen_AfterRequery);
				grdAdressen.EditRecord += new KSGridMain.EditRecordEventHandler(grdAdressen_EditRecord);
				grdAdressen.NewRecord += new KSGridMain.NewRecordEventHandler(grdAdressen_NewRecord);
				grdAdressen.SelectClicked += new KSGridMain.SelectClickedEventHandler(grdAdressen_SelectClicked);
				grdAdressen.SelectExtendedClicked += new KSGridMain.SelectExtendedClickedEventHandler(grdAdressen_SelectExtendedClicked);
				grdAdressen.SelectAllClicked += new KSGridMain.SelectAllClickedEventHandler(grdAdressen_SelectAllClicked);
				grdAdressen.StatusChange += new KSGridMain.StatusChangeEventHandler(grdAdressen_StatusChange);
				grdAdressen.ProgressChange += new KSGridMain.ProgressChangeEventHandler(grdAdressen_ProgressChange);
				grdAdressen.MaxRecordsChanged += new KSGridMain.MaxRecordsChangedEventHandler(grdAdressen_MaxRecordsChanged);
				// The three trees on the main form each trigger a Requery when a check changes,
				// because their checked nodes feed GetSQLWhere.
				Program.fMainForm.ucGroups1.CheckedChanged += new BulkMailer.TreeViews.GroupsBase.CheckedChangedEventHandler(ucGroups1_CheckedChanged);
				Program.fMainForm.ucInterests1.CheckedChanged += new BulkMailer.TreeViews.GroupsBase.CheckedChangedEventHandler(ucInterests1_CheckedChanged);
				Program.fMainForm.ucDistributions1.CheckedChanged += new BulkMailer.TreeViews.GroupsBase.CheckedChangedEventHandler(ucDistributions1_CheckedChanged);
				this.grdAdressen.BeforeDelete += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.GrdAdressen_BeforeDelete);
				this.grdAdressen.DeletingRecord += new System.EventHandler<KSGridMain.DeletingRecordEventArgs>(this.GrdAdressen_DeletingRecord);
				this.grdAdressen.CancelDelete += new System.EventHandler<CancelEventArgs>(this.GrdAdressen_CancelDelete);
				this.grdAdressen.AfterDelete += new KSGridMain.AfterDeleteEventHandler(this.grdAdressen_AfterDelete);
				this.grdAdressen.UpdatingRecord += new System.EventHandler<KSGridMain.UpdatingRecordEventArgs>(this.GrdAdressen_UpdatingRecord);
				// LoadingRow fills the Verteiler and Interessen cells row by row, since their
				// values come from link tables and not from the Adressen row.
				this.grdAdressen.GRD.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.GRD_LoadingRow);
				this.grdAdressen.CSVUnboundColumnRead += new System.EventHandler<KSGridMain.CSVUnboundColumnReadEventArgs>(this.GrdAdressen_CSVUnboundColumnRead);
			}
		}


		#region " Fill Grid "
		/// <summary>
		/// Saves the current grid row in one transaction. Every field is copied into an Address
		/// object, which is then inserted or updated by ID, and the interest and distribution links
		/// are rewritten only when their cells changed. Any failure rolls back, switches to the
		/// Addresses tab, shows the message and sets e.Cancel so the grid keeps the edit.
		/// </summary>
		private void GrdAdressen_UpdatingRecord(object sender, KSGridMain.UpdatingRecordEventArgs e)
		{
			try
			{
				Program.AddressDB.BeginTransaction();
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				// If no transaction can be started, nothing is written and the grid is told to
				// cancel the save.
				e.Cancel = true;
				return;
			}

			Address objAddress = null;
			try
			{
				objAddress = new Address(Program.AddressDB);

				// SafeInt(1) makes 1 the fallback for Gender and Gruppe when the cell is empty or
				// unreadable; the other integer fields use SafeInt's parameterless default.
				objAddress.Gender = grdAdressen.CurrentValue("Gender").SafeInt(1);
				objAddress.Send_Internet_Encoding = grdAdressen.CurrentValue("Send_Internet_Encoding").SafeInt();
				objAddress.EMail = grdAdressen.CurrentValue("EMail").SafeString().Trim();
				objAddress.Title = grdAdressen.CurrentValue("Title").SafeString().Trim();
				objAddress.Gruppe = grdAdressen.CurrentValue("Gruppe").SafeInt(1);
				objAddress.FirstName = grdAdressen.CurrentValue("FirstName").SafeString().Trim();
				objAddress.LastName = grdAdressen.CurrentValue("LastName").SafeString().Trim();
				objAddress.SecondName = grdAdressen.CurrentValue("SecondName").SafeString().Trim();
				objAddress.NickName = grdAdressen.CurrentValue("NickName").SafeString().Trim();
				objAddress.DisplayName = grdAdressen.CurrentValue("DisplayName").SafeString().Trim();
				objAddress.Comment = grdAdressen.CurrentValue("Comment").SafeString().Trim();
				objAddress.Private_Country = grdAdressen.CurrentValue("Private_Country").SafeString().Trim();
				objAddress.Private_State = grdAdressen.CurrentValue("Private_State").SafeString().Trim();
				objAddress.Private_Street = grdAdressen.CurrentValue("Private_Street").SafeString().Trim();
				objAddress.Private_PostalCode = grdAdressen.CurrentValue("Private_PostalCode").SafeString().Trim();
				objAddress.Private_City = grdAdressen.CurrentValue("Private_City").SafeString().Trim();
				objAddress.Private_Phone = grdAdressen.CurrentValue("Private_Phone").SafeString().Trim();
				objAddress.Private_Fax = grdAdressen.CurrentValue("Private_Fax").SafeString().Trim();
				objAddress.Private_Mobile = grdAdressen.CurrentValue("Private_Mobile").SafeString().Trim();
				objAddress.Private_Homepage = grdAdressen.CurrentValue("Private_Homepage").SafeString().Trim();
				objAddress.Business_Company = grdAdressen.CurrentValue("Business_Company").SafeString().Trim();
				objAddress.Business_Title = grdAdressen.CurrentValue("Business_Title").SafeString().Trim();
				objAddress.Business_Department = grdAdressen.CurrentValue("Business_Department").SafeString().Trim();
				objAddress.Business_Office = grdAdressen.CurrentValue("Business_Office").SafeString().Trim();
				objAddress.Business_Country = grdAdressen.CurrentValue("Business_Country").SafeString().Trim();
				objAddress.Business_State = grdAdressen.CurrentValue("Business_State").SafeString().Trim();
				objAddress.Business_Street = grdAdressen.CurrentValue("Business_Street").SafeString().Trim();
				objAddress.Business_PostalCode = grdAdressen.CurrentValue("Business_PostalCode").SafeString().Trim();
				objAddress.Business_City = grdAdressen.CurrentValue("Business_City").SafeString().Trim();
				objAddress.Business_Phone = grdAdressen.CurrentValue("Business_Phone").SafeString().Trim();
				objAddress.Business_Fax = grdAdressen.CurrentValue("Business_Fax").SafeString().Trim();
				objAddress.Business_Pager = grdAdressen.CurrentValue("Business_Pager").SafeString().Trim();
				objAddress.Business_IP_Phone = grdAdressen.CurrentValue("Business_IP_Phone").SafeString().Trim();
				objAddress.Business_Homepage = grdAdressen.CurrentValue("Business_Homepage").SafeString().Trim();
				objAddress.User1 = grdAdressen.CurrentValue("User1").SafeString().Trim();
				objAddress.User2 = grdAdressen.CurrentValue("User2").SafeString().Trim();
				objAddress.User3 = grdAdressen.CurrentValue("User3").SafeString().Trim();
				objAddress.User4 = grdAdressen.CurrentValue("User4").SafeString().Trim();
				objAddress.User5 = grdAdressen.CurrentValue("User5").SafeString().Trim();
				// The two dates are passed as raw cell values, not trimmed strings, so empty dates
				// reach Address as they are in the grid.
				objAddress.Birthday = grdAdressen.CurrentValue("Birthday");
				objAddress.Wedding_Day = grdAdressen.CurrentValue("Wedding_Day");
				objAddress.Default_Address_Index = grdAdressen.CurrentValue("Default_Address_Index").SafeInt();

				// The ID comes from the row in the event args; for an insert it is replaced by the
				// identity that InsertAddress returns.
				int ID = e.Row.Cells["ID"].Value.SafeInt();

				if (e.UpdateType == KSGridMain.UpdateTypes.InsertRecord)
				{
					// neuer Datensatz
					ID = objAddress.InsertAddress();
					// Writing the new ID into the current row keeps the grid row in step with the
					// database record it was just saved to.
					grdAdressen.GRD.CurrentRow.Cells["ID"].Value = ID;
				}
				else
				{
					// bearbeiteter Datensatz
					objAddress.UpdateAddress(ID);
				}
				// DataChanged limits the link rewrites to cells the user edited. The cell holds an
				// object array, which is passed with the address ID to SaveInterests or
				// SaveDistributions.
				if (grdAdressen.GRD.CurrentRow.Cells["Interessen"].DataChanged == true)
				{
					new BulkMailer.BL.Interest(Program.AddressDB).SaveInterests(ID, (object[])grdAdressen.CurrentValue("Interessen"));
				}
				if (grdAdressen.GRD.CurrentRow.Cells["Verteiler"].DataChanged == true)
				{
					new BulkMailer.BL.Distribution(Program.AddressDB).SaveDistributions(ID, (object[])grdAdressen.CurrentValue("Verteiler"));
				}
			}
			catch (Exception ex)
			{
				// Rollback undoes the address write and any link writes made so far in this
				// transaction.
				Program.AddressDB.RollbackTransaction();
				Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);
				Program.ErrMsgBox(ex.Message);
				e.Cancel = true;
				return;
			}
			finally
			{
				if (objAddress != null)
				{
					objAddress.Dispose();
				}
			}
			// Commit runs only when the try block completed; every error path above has already
			// rolled back and returned.
			Program.AddressDB.CommitTransaction();
		}
		/// <summary>
		/// Runs only for the internal database and only for rows that have cells. Each loaded row
		/// gets its distribution and interest values looked up by ID, one call per row and column,
		/// and only for the columns the current layout contains.
		/// </summary>
		private void GRD_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			if (Program.bDBIntern == true && e.Row.Cells.Count > 0)
			{
				int ID = e.Row.Cells["ID"].Value.SafeInt();
				if (grdAdressen.GRD.RootTable.Columns.Contains("Verteiler") == true)
				{
					e.Row.Cells["Verteiler"].Value = cDistribution.GetDistributions(ID);
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("Interessen") == true)
				{
					e.Row.Cells["Interessen"].Value = cInterest.GetInterests(ID);
				}
			}
		}
		/// <summary>
		/// Clears the Esc flag at the start of a delete, so CancelDelete reacts only to a press
		/// made during this delete.
		/// </summary>
		private void GrdAdressen_BeforeDelete(object sender,CancelEventArgs e)
		{
			Program.fMainForm.bEscPressed = false;
		}

		private void GrdAdressen_CancelDelete(object sender, CancelEventArgs e)
		{
			// Cancels the delete exactly when Esc was pressed after BeforeDelete reset the flag.
			e.Cancel = Program.fMainForm.bEscPressed;
		}

		/// <summary>
		/// Deletes one address by ID. An ID that SafeInt turns into 0 cancels without running any
		/// SQL. A database error is shown and also cancels, so the grid keeps the row.
		/// </summary>
		private void GrdAdressen_DeletingRecord(object sender, KSGridMain.DeletingRecordEventArgs e)
		{
			int ID = e.Row["ID"].SafeInt();
			if (ID == 0)
			{
				e.Cancel = true;
				return;
			}
			try
			{
				Program.AddressDB.ExecuteUpdateSQL("delete from Adressen WHERE ID=" + ID);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				e.Cancel = true;
			}
		}
		/// <summary>
		/// After a delete the number of matching records is counted again and the display is
		/// refreshed.
		/// </summary>
		private void grdAdressen_AfterDelete()
		{
			SetMaxRecordsTotal(true);
		}
		/// <summary>
		/// A new record limit needs a reload, because GetSQL builds its TOP clause from MaxRecords.
		/// </summary>
		private void grdAdressen_MaxRecordsChanged()
		{
			Requery();
		}

		/// <summary>
		/// Joins SearchWhere and the SQL of the group, interest and distribution trees with AND,
		/// skipping empty parts, and adds WHERE only if anything remains. Example: SearchWhere 'A'
		/// and a group condition 'B', with the other trees empty, give ' WHERE A AND B'. When all
		/// parts are empty the result is an empty string, which callers also use to decide whether
		/// Select All is enabled.
		/// </summary>
		public string GetSQLWhere()
		{
			string sSQL = SearchWhere;
			string strTmp = Program.fMainForm.ucGroups1.GetSQL();
			if (strTmp != "")
			{
				if (sSQL != "")
				{
					sSQL = sSQL + " AND ";
				}
				sSQL = sSQL + strTmp;
			}
			strTmp = Program.fMainForm.ucInterests1.GetSQL();
			if (strTmp != "")
			{
				if (sSQL != "")
				{
					sSQL = sSQL + " AND ";
				}
				sSQL = sSQL + strTmp;
			}
			strTmp = Program.fMainForm.ucDistributions1.GetSQL();
			if (strTmp != "")
			{
				if (sSQL != "")
				{
					sSQL = sSQL + " AND ";
				}
				sSQL = sSQL + strTmp;
			}

			if (sSQL != "")
			{
				sSQL = " WHERE " + sSQL;
			}
			return sSQL;
		}

		/// <summary>
		/// bTOP adds a TOP clause only when MaxRecords is above zero. The WHERE part is appended
		/// directly because it already starts with a space. Example: MaxRecords 500 and ' WHERE A'
		/// give 'select TOP 500 * from Adressen WHERE A'.
		/// </summary>
		public string GetSQL(bool bTOP)
		{
			string sSQL = GetSQLWhere();
			if (bTOP == true && grdAdressen.MaxRecords > 0)
			{
				sSQL = "select TOP " + grdAdressen.MaxRecords.ToString() + " * from Adressen" + sSQL;
			}
			else
			{
				sSQL = "select * from Adressen" + sSQL;
			}
			return sSQL;
		}
		#endregion
		private void grdAdressen_StatusChange(string Status, bool WaitCursor)
		{
			Program.fMainForm.ShowStatus(Status, true);
		}
		/// <summary>
		/// Forwards the grid's progress to the main form's status text and progress display.
		/// </summary>
		private void grdAdressen_ProgressChange(int PercentDone, string Status)
		{
			Program.fMainForm.ShowStatus(Status, true);
			Program.fMainForm.ShowProgress(PercentDone);
		}
		#region " Select Records "
		/// <summary>
		/// Removes every selection: tree checks, FCMain, SearchWhere and any grid filter, then
		/// reloads. It does nothing while no layout exists (RootTable null). Select All is disabled
		/// afterwards because no condition is left.
		/// </summary>
		public void SelectRecordsAll()
		{
			if (grdAdressen.GRD.RootTable == null)
			{
				return;
			}
			Program.fMainForm.ucGroups1.ClearChecked();
			Program.fMainForm.ucInterests1.ClearChecked();
			Program.fMainForm.ucDistributions1.ClearChecked();
			FCMain = null;
			SearchWhere = "";

			grdAdressen.GRD.RootTable.ApplyFilter(null);
			grdAdressen.cmdSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
			Requery();
			// The Email grouping from a duplicate search is removed after the reload, and only
			// once, because the flag is cleared here.
			if (bDupeSearch == true)
			{
				bDupeSearch = false;
				grdAdressen.ClearGroups();
			}
		}
		private void grdAdressen_SelectAllClicked()
		{
			SelectRecordsAll();
		}
		/// <summary>
		/// Shows the extended selection dialog for the current grid layout. For the internal
		/// database its SQL replaces SearchWhere and is applied by Requery; for external data its
		/// result becomes FCMain and is applied as a grid filter. The dialog instance stays in
		/// fSelectExtended until ResetAuswahl or Dispose.
		/// </summary>
		public void SelectRecordsExtended()
		{
			if (grdAdressen.GRD.RootTable == null)
			{
				return;
			}
			if (fSelectExtended == null)
			{
				fSelectExtended = new frmSelectExtended();
				// Saved query files default to the profile directory. This is set only when the
				// dialog is created, not on reuse.
				fSelectExtended.QueryFilesDefaultDir = Program.Project.ProfileDir;
			}

			this.VisualStyleManager1.AddControl(fSelectExtended, true);
			

			if (Program.bDBIntern == true)
			{
				fSelectExtended.InitDialog(grdAdressen.GRD, frmSelectExtended.DBTypes.DBAccess);
			}
			else
			{
				fSelectExtended.InitDialog(grdAdressen.GRD, frmSelectExtended.DBTypes.External);
			}
			fSelectExtended.ShowDialog(this);
			if (fSelectExtended.bOK == false)
			{
				return;
			}
			// The grid's own filter row is switched off before a dialog selection is applied, so
			// the two kinds of filtering do not overlap.
			grdAdressen.GRD.FilterMode = Janus.Windows.GridEX.FilterMode.None;
			grdAdressen.cmdFilter.Checked = Janus.Windows.UI.InheritableBoolean.False;
			if (Program.bDBIntern == true)
			{
				SearchWhere = fSelectExtended.GetSQL();
				Requery();
				// Select All is enabled only if some condition, from this dialog or from the
				// trees, is left in the WHERE clause.
				grdAdressen.cmdSelectAll.Enabled = Program.JanusBool(GetSQLWhere() != "");
			}
			else
			{
				FCMain = fSelectExtended.GetFilterCondition(grdAdressen.GRD);
				ApplyAddressFilter();
			}
		}
		private void grdAdressen_SelectExtendedClicked()
		{
			SelectRecordsExtended();
		}
		/// <summary>
		/// Simple selection dialog; ResetAuswahl enables its toolbar command only for the internal
		/// database. Its SQL replaces SearchWhere. When the dialog asked for duplicates, the grid
		/// is grouped by Email after the reload, and bDupeSearch marks this for SelectRecordsAll.
		/// </summary>
		public void SelectRecords()
		{
			if (fSelectRecords == null)
			{
				fSelectRecords = new frmSelectRecords();
			}

			this.VisualStyleManager1.AddControl(fSelectRecords, true);
			fSelectRecords.ShowDialog(this);

			if (fSelectRecords.bOK == false)
			{
				return;
			}
			SearchWhere = fSelectRecords.GetSQL();
			grdAdressen.GRD.FilterMode = Janus.Windows.GridEX.FilterMode.None;
			grdAdressen.cmdFilter.Checked = Janus.Windows.UI.InheritableBoolean.False;
			Requery();
			grdAdressen.cmdSelectAll.Enabled = Program.JanusBool(GetSQLWhere() != "");
			if (fSelectRecords.bDoublettes == true)
			{
				grdAdressen.ClearGroups();
				grdAdressen.GroupByColumn("Email");
				bDupeSearch = true;
			}
		}

		private void grdAdressen_SelectClicked()
		{
			SelectRecords();
		}
		#endregion

		/// <summary>
		/// The new and edit commands both go through Editadresse, and the flag chooses the entry
		/// path.
		/// </summary>
		private void grdAdressen_NewRecord()
		{
			Editadresse(true);
		}

		private void grdAdressen_EditRecord()
		{
			Editadresse(false);
		}

		/// <summary>
		/// Internal database: reloads the list tables and ends the tree refresh begun in
		/// BeforeRequery, then refreshes the total count. External data: reopens the source with
		/// its stored type and parameters and rebinds the grid to the first table's default view.
		/// </summary>
		private void grdAdressen_AfterRequery()
		{
			if (Program.bDBIntern == true)
			{
				AddressLists.Requery();
				Program.fMainForm.ucGroups1.EndRefresh();
				Program.fMainForm.ucDistributions1.EndRefresh();
				Program.fMainForm.ucInterests1.EndRefresh();
				SetMaxRecordsTotal(true);
			}
			else
			{
				if (Program.UDB.ReopenDatabase(Program.UDB.dbType, Program.UDB.ConnectionParams, 0) == true)
				{
					// The row index is saved before rebinding and restored only if it is still
					// below the new row count; errors from setting it are ignored.
					int r = grdAdressen.GRD.Row;
					Program.fMainForm.ShowStatus(Properties.Resources.RequeryProgress, true);
					grdAdressen.GRD.DataSource = Program.UDB.DS.Tables[0].DefaultView;
					try
					{
						if (r < grdAdressen.GRD.RowCount)
						{
							grdAdressen.GRD.Row = r;
						}
					}
					catch (Exception)
					{
					}
					Program.fMainForm.ShowStatus();
				}
			}
		}

		/// <summary>
		/// Pairs with EndRefresh in AfterRequery; Requery calls both itself around OpenSQL.
		/// </summary>
		private void grdAdressen_BeforeRequery()
		{
			if (Program.bDBIntern == true)
			{
				Program.fMainForm.ucGroups1.BeginRefresh();
				Program.fMainForm.ucDistributions1.BeginRefresh();
				Program.fMainForm.ucInterests1.BeginRefresh();
			}
		}
		/// <summary>
		/// Counts all records matching the current WHERE clause without TOP and stores the count as
		/// the grid's MaxRecordsTotal. With no limit (MaxRecords 0) or a failing count the value is
		/// -1. bRefresh decides whether the display is updated at once.
		/// </summary>
		private void SetMaxRecordsTotal(bool bRefresh)
		{
			int recCount = -1;
			if (grdAdressen.MaxRecords > 0)
			{
				try
				{
					recCount = Program.AddressDB.ExecuteScalar("select Count(ID) from Adressen" + GetSQLWhere()).SafeInt(-1);
				}
				catch (Exception)
				{
				}
			}
			grdAdressen.MaxRecordsTotal = recCount;
			if (bRefresh == true)
			{
				grdAdressen.RefreshRecordCount();
			}
		}
		/// <summary>
		/// Only the internal database is reloaded here; for external data this just shows and
		/// clears the status text. The total count is computed first without refreshing the
		/// display, and the trees are wrapped in Begin/EndRefresh once AddressLists exists.
		/// </summary>
		public void Requery()
		{
			Program.fMainForm.ShowStatus(Properties.Resources.Adressen_laden, true);
			if (Program.bDBIntern == true)
			{
				Program.fMainForm.ShowStatus(Properties.Resources.Adressen_laden, true);
				SetMaxRecordsTotal(false);
				// OpenSQL clears the whole DataSet, the list tables of the trees too; they are
				// refilled as after the grid's own Requery.
				bool bLists = AddressLists != null;
				if (bLists) grdAdressen_BeforeRequery();
				grdAdressen.OpenSQL(GetSQL(true), "Adressen", "ID", true);
				if (bLists) grdAdressen_AfterRequery();
			}
			Program.fMainForm.ShowStatus();
		}

		/// <summary>
		/// Opens an address source chosen by the upper-cased file extension. BMX is loaded through
		/// UniversalDBExtender into Program.UDB as external data. BM3 is connected as the internal
		/// database, prepared by clsUpdateDB and loaded into the grid and the three trees. Any
		/// other extension shows an error. dbAdressenPath changes only when the load succeeds, and
		/// the return value reports that success.
		/// </summary>
		public bool OpenAddressDB(string Filename)
		{
			Program.fMainForm.ShowStatus(Properties.Resources.Adressen_laden, true);
			string ext = Strings.GetExtension(Filename, false).ToUpper();
			// Created once against Program.AddressDB and kept for every later file that is opened.
			if (cDistribution == null)
			{
				cDistribution = new BulkMailer.BL.Distribution(Program.AddressDB);
			}
			if (cInterest == null)
			{
				cInterest = new BulkMailer.BL.Interest(Program.AddressDB);
			}

			if (ext == "BMX")
			{
				UniversalDBExtender ext2 = new UniversalDBExtender(Program.UDB);

				// Saves the current layout and switches to the external layout file before
				// loading, so internal and external data keep separate column settings.
				BeforeExternDB();

				bool resOK = ext2.LoadExternDB(Filename);
				if (resOK == true)
				{
					Program.Project.dbAdressenPath = Filename;
				}

				// On failure any UDB DataSet is disposed, so AfterExternalOpen2 finds no tables,
				// empties the grid and shows an error.
				if (resOK == false && Program.UDB.DS != null)
				{
					Program.UDB.DS.Dispose();
					Program.UDB.DS = null;
				}

				AfterExternalOpen2();

				Program.fMainForm.ShowStatus();
				return resOK;
			}
			else if (ext == "BM3")
			{
				Program.AddressDB.Filename = Filename;
				try
				{
					Program.AddressDB.Connect();
				}
				catch (Exception ex)
				{
					Program.ErrMsgBox(ex.Message);
					Program.fMainForm.ShowStatus();
					return false;
				}

				clsUpdateDB UpdateDB = new clsUpdateDB();
				// Runs clsUpdateDB against the open connection before any grid query reads the
				// tables.
				UpdateDB.UpdateAddressDB(Program.AddressDB.DBConn);

				// The previous source's layout is written under its old ini name before
				// IniFilename switches to Addresses.cfg. ReadINIMaxRecords then restores the
				// record limit that GetSQL uses below.
				grdAdressen.WriteINI();
				grdAdressen.IniFilename = Program.Project.DataDir + "Addresses.cfg";
				grdAdressen.MaxRecordsVisible = true;
				grdAdressen.ReadINIMaxRecords();

				// Cleared before the first query, so GetSQL starts without conditions left over
				// from the previous source.
				ResetAuswahl();

				grdAdressen.ConnectionType = KSGridMain.ConnectionTypes.ctOLEDB;
				grdAdressen.OLEDBConn = Program.AddressDB.DBConn;

				SetMaxRecordsTotal(false);
				grdAdressen.OpenSQL(GetSQL(true), "Adressen", "ID", false);
				// Constraints are turned off and binding is suspended while AddressLists adds the
				// group, distribution and interest tables to the grid's DataSet; binding resumes
				// once they are filled.
				grdAdressen.DS.EnforceConstraints = false;
				grdAdressen.GRD.SuspendBinding();

				AddressLists = new clsAddressLists(grdAdressen.DS, grdAdressen.OLEDBConn);
				AddressLists.FillGroups();
				AddressLists.FillVerteiler();
				AddressLists.FillInterests();

				grdAdressen.GRD.ResumeBinding();
				initGrids.InitGRDAdressen();
				grdAdressen.ReadINI(true);
				grdAdressen.TitleVisible = true;
				grdAdressen.Title = Properties.Resources.Addresses;
				grdAdressen.Title2 = Filename;
				grdAdressen.Title3 = "";
				// ResetAuswahl runs again below because the enabled state of simple selection
				// depends on this flag, which still held its old value at the first call.
				Program.bDBIntern = true;

				Program.fMainForm.EnableControlsInternDB();
				Program.fMainForm.UcFields1.FillFields();
				ResetAuswahl();
				Program.Project.dbAdressenPath = Filename;
				// The trees are loaded from the same DataSet that AddressLists just filled.
				Program.fMainForm.ucGroups1.LoadData(grdAdressen.DS);
				Program.fMainForm.ucDistributions1.LoadData(grdAdressen.DS);
				Program.fMainForm.ucInterests1.LoadData(grdAdressen.DS);
				grdAdressen.GRD.Refresh();
				Program.fMainForm.ShowStatus();
				return true;
			}
			else
			{
				Program.ErrMsgBox(Properties.Resources.M8);
				Program.fMainForm.ShowStatus();
				return false;
			}
		}
		/// <summary>
		/// Lets the user pick a file and opens it; cancelling returns without changes. Options are
		/// saved and the Addresses tab is selected whatever OpenAddressDB returns.
		/// </summary>
		public void OpenAddressDB()
		{
			string Filename;

			OpenFileDialog Dlg = new OpenFileDialog();
			Dlg.InitialDirectory = Program.Project.ProfileDir;
			Dlg.Title = Properties.Resources.S1;
			Dlg.Filter = Properties.Resources.S2;
			Dlg.CheckFileExists = true;
			Dlg.Multiselect = false;
			Dlg.DereferenceLinks = true;
			Dlg.FilterIndex = 1;
			Dlg.FileName = "";
			if (Dlg.ShowDialog(this) != DialogResult.OK)
			{
				Dlg.Dispose();
				return;
			}
			Filename = Dlg.FileName;
			Dlg.Dispose();
			// Update repaints the control after the dialog closes, before the open starts.
			Update();
			OpenAddressDB(Filename);
			Program.Project.SaveOptions();
			Program.fMainForm.TabMain.SelectedIndex = (int)frmMain.enuTabPages.Addresses;
		}


		/// <summary>
		/// Creates a new address file chosen by the user and opens it only if the file exists
		/// afterwards. Returns false only on cancel; otherwise it returns true.
		/// </summary>
		public bool NewAddressDB()
		{
			string Filename;

			SaveFileDialog Dlg = new SaveFileDialog();
			Dlg.Title = Properties.Resources.S11;
			Dlg.InitialDirectory = Program.Project.ProfileDir;
			Dlg.Filter = Properties.Resources.S12;
			Dlg.FilterIndex = 1;
			Dlg.DefaultExt = "bm3";
			Dlg.FileName = "";
			if (Dlg.ShowDialog(this) != DialogResult.OK)
			{
				Dlg.Dispose();
				return false;
			}
			Filename = Dlg.FileName;
			Dlg.Dispose();
			Update();

			//close shared DB in case this is currently loaded
			if (Filename.ToLower() == Program.Project.dbAdressenPath.ToLower())
			{
				// The paths are compared in lower case, so a name that differs only in letter case
				// still counts as the loaded file.
				Program.AddressDB.Disconnect();
			}
			
			clsAddressDB newDB = new clsAddressDB();
			newDB.NewAddressDBV2(Filename);
			if (HelperFunctions.FileExists(Filename))
			{
				OpenAddressDB(Filename);
				Program.Project.SaveOptions();
			}

			Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);
			return true;
		}

		/// <summary>
		/// For a new record a search dialog runs first. Cancel ends the call, NewRecord opens an
		/// empty mask prefilled with the search text as email, and EditRecord switches to editing
		/// the found ID and moves the grid to it. For an edit the current row's ID is used, and
		/// nothing happens without a current row. After a saved record, a new one is located in the
		/// grid and the count refreshed, while an edited one is reloaded on its own.
		/// </summary>
		public void Editadresse(bool bNew)
		{
			frmDBSElectDlg Dlg;
			frmDBSElectDlg.ReturnCodes ReturnCode = frmDBSElectDlg.ReturnCodes.Cancel;
			int intID = 0;
			string PrefilledEmail = "";
			frmAdressMaske Maske;

			Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);

			if (bNew == false && grdAdressen.RowIndex < 0)
			{
				return;
			}
			if (bNew == true)
			{
				Dlg = new frmDBSElectDlg();
				this.VisualStyleManager1.AddControl(Dlg, true);
				Dlg.ShowDialog(this);

				if (Dlg.ReturnCode == frmDBSElectDlg.ReturnCodes.Cancel)
				{
					Dlg.Dispose();
					return;
				}
				ReturnCode = Dlg.ReturnCode;
				if (ReturnCode == frmDBSElectDlg.ReturnCodes.NewRecord)
				{
					intID = 0;
				}
				else
				{
					intID = Dlg.ID;
				}
				PrefilledEmail = Dlg.txtSearch.Text.Trim();
				Dlg.Dispose();
				Update();
				if (ReturnCode == frmDBSElectDlg.ReturnCodes.EditRecord)
				{
					bNew = false;
					Janus.Windows.GridEX.GridEXColumn col = grdAdressen.GRD.RootTable.Columns["ID"];
					// Find on the ID column makes the chosen record the current row, so the later
					// RequeryCurrentRow reloads that record.
					grdAdressen.GRD.Find(col, ConditionOperator.Equal, intID, -1, 1);
				}
			}
			else
			{
				intID = grdAdressen.CurrentValue("ID").SafeInt();
			}
			Program.CursorWait();
			Maske = new frmAdressMaske();
			this.VisualStyleManager1.AddControl(Maske, true);
			// The search text is used as email only for a new record, not for one that was found
			// and is being edited.
			if (bNew == true && ReturnCode == frmDBSElectDlg.ReturnCodes.NewRecord)
			{
				Maske.PrefilledEmail = PrefilledEmail;
			}
			Maske.Edit(intID);
			Program.CursorDefault();
			Maske.ShowDialog(this);
			Update();
			// The mask's own bNew flag decides which refresh runs, not the local flag.
			if (Maske.bOK == true && Maske.RecordSaved == true)
			{
				if (Maske.bNew == true)
				{
					grdAdressen.FindNewRow(Maske.ID);
					SetMaxRecordsTotal(true);
				}
				else
				{
					grdAdressen.RequeryCurrentRow();
				}
			}
			Maske.Dispose();
			// Errors from refreshing or focusing the grid are swallowed.
			try
			{
				grdAdressen.GRD.Refresh();
				grdAdressen.GRD.Focus();
			}
			catch (Exception)
			{
			}
		}

		#region " External DB "
		/// <summary>
		/// Called after LoadExternDB
		/// </summary>
		/// <remarks></remarks>
		public void AfterExternalOpen2()
		{
			// Switches to external mode first. If UDB holds at least one table, the grid is bound
			// to the DataSet and titled by source type; otherwise the grid is emptied and an error
			// shown. In both cases the three trees are cleared, the selection reset and the main
			// form controls updated for the new mode.
			Program.bDBIntern = false;
			grdAdressen.TitleVisible = true;
			grdAdressen.MaxRecordsVisible = false;
			if (Program.UDB.DS != null && Program.UDB.DS.Tables.Count > 0)
			{
				//Wichtig: grdAdressen.SetDataset muss vor
				//grdAdressen.ReadINI aufgerufen werden !
				grdAdressen.SetDataset(Program.UDB.DS);
				grdAdressen.ReadINI(true);
				grdAdressen.Title = (Program.UDB.DBFTypeString).SafeString();
				grdAdressen.cmdRequery.Enabled = Janus.Windows.UI.InheritableBoolean.True;
				// ADCS, DBFBulkMailer3, text, dBase and Access sources show database and table
				// name. MySql, ODBC and MSSqlServer show only the database name. DBFTypeOutlook,
				// DBFTypeDatalink and any other type show neither.
				switch (Program.UDB.dbType)
				{

					case KS.DBImport.UniversalDB.DBFTypes.ADCS:
						//ADCS
						grdAdressen.Title2 = Program.UDB.dbName;
						grdAdressen.Title3 = Program.UDB.Tablename;
						break;
					case KS.DBImport.UniversalDB.DBFTypes.DBFBulkMailer3:
						//BulkMailer lokal
						grdAdressen.Title2 = Program.UDB.dbName;
						grdAdressen.Title3 = Program.UDB.Tablename;
						break;
					case KS.DBImport.UniversalDB.DBFTypes.DBFTypeText:
						//CSV
						grdAdressen.Title2 = Program.UDB.dbName;
						grdAdressen.Title3 = Program.UDB.Tablename;
						break;
					case KS.DBImport.UniversalDB.DBFTypes.DBase:
						//dBase IV
						grdAdressen.Title2 = Program.UDB.dbName;
						grdAdressen.Title3 = Program.UDB.Tablename;
						break;
					case KS.DBImport.UniversalDB.DBFTypes.DBFTypeAccess:
						//Access, MS-Jet
						grdAdressen.Title2 = Program.UDB.dbName;
						grdAdressen.Title3 = Program.UDB.Tablename;
						break;
					case KS.DBImport.UniversalDB.DBFTypes.DBFTypeOutlook:
						//Outlook
						grdAdressen.Title2 = "";
						grdAdressen.Title3 = "";
						break;
					case KS.DBImport.UniversalDB.DBFTypes.MySql:
						//Mysql
						grdAdressen.Title2 = Program.UDB.dbName;
						grdAdressen.Title3 = "";
						break;
					case KS.DBImport.UniversalDB.DBFTypes.ODBC:
						//ODBC
						grdAdressen.Title2 = Program.UDB.dbName;
						grdAdressen.Title3 = "";
						break;
					case KS.DBImport.UniversalDB.DBFTypes.DBFTypeDatalink:
						//OLEDB
						grdAdressen.Title2 = "";
						grdAdressen.Title3 = "";
						break;
					case KS.DBImport.UniversalDB.DBFTypes.DBFTypeMSSqlServer:
						//MSSQL
						grdAdressen.Title2 = Program.UDB.dbName;
						grdAdressen.Title3 = "";
						break;
					default:
						grdAdressen.Title2 = "";
						grdAdressen.Title3 = "";
						break;
				}
				try
				{
					// Marks the column mapped as email with the first image of the main form's
					// list; this is skipped silently if the mapping names no existing column.
					grdAdressen.GRD.RootTable.Columns[Program.DBEFields.EMail].HeaderImage = Program.fMainForm.imlAddressGrid.Images[0];
				}
				catch (Exception)
				{
				}
				Program.fMainForm.UcFields1.FillFields();
			}
			else
			{
				grdAdressen.ClearGrid();
				Program.ErrMsgBox(Properties.Resources.ExternalDBError);
			}
			Program.fMainForm.ucDistributions1.Clear();
			Program.fMainForm.ucGroups1.Clear();
			Program.fMainForm.ucInterests1.Clear();
			ResetAuswahl();
			Program.fMainForm.EnableControlsInternDB();
		}

		/// <summary>
		/// Must run before external data is loaded. It saves the current layout under the old ini
		/// name, then points the grid at Addresses_extern.cfg, which AfterExternalOpen2 reads.
		/// </summary>
		public void BeforeExternDB()
		{
			grdAdressen.WriteINI();
			grdAdressen.IniFilename = Program.Project.DataDir + "Addresses_extern.cfg";
		}

		/// <summary>
		/// Runs once frmSelectExternFields is confirmed; cancelling leaves everything unchanged. It
		/// shows the external data, sets dbAdressenPath to unnamed.bmx in the profile directory,
		/// saves the options, and has SafeExternDB write Program.UDB to that path.
		/// </summary>
		public void AfterExternalOpen()
		{
			Update();

			frmSelectExternFields Dlg = new frmSelectExternFields();
			this.VisualStyleManager1.AddControl(Dlg, true);
			Dlg.ShowDialog(this);

			if (Dlg.bOK == false)
			{
				Dlg.Dispose();
				return;
			}
			Dlg.Dispose();
			Update();
			AfterExternalOpen2();
			Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);

			Program.Project.dbAdressenPath = Program.Project.ProfileDir + "unnamed.bmx";
			Program.Project.SaveOptions();

			UniversalDBExtender ext = new UniversalDBExtender(Program.UDB);
			ext.SafeExternDB(Program.Project.dbAdressenPath);

		}
		#endregion

		/// <summary>
		/// Returns selection to its starting state. Simple selection is enabled only for the
		/// internal database with a loaded layout, extended selection whenever a layout exists, and
		/// Select All is off. The grid filter, tree checks, FCMain and SearchWhere are cleared and
		/// both selection dialogs disposed, so the next dialog is created new.
		/// </summary>
		public void ResetAuswahl()
		{
			bool bDS = (grdAdressen.GRD.RootTable != null == true);
			// & on bools evaluates both sides and gives the same result here as &&.
			grdAdressen.cmdSelect.Enabled = Program.JanusBool(Program.bDBIntern == true & bDS == true);
			grdAdressen.cmdSelectExtended.Enabled = Program.JanusBool(bDS);
			grdAdressen.cmdSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
			if (grdAdressen.GRD.RootTable != null)
			{
				grdAdressen.GRD.RootTable.ApplyFilter(null);
			}
			Program.fMainForm.ucGroups1.ClearChecked();
			Program.fMainForm.ucInterests1.ClearChecked();
			Program.fMainForm.ucDistributions1.ClearChecked();
			if (FCMain != null)
			{
				FCMain.Clear();
			}
			FCMain = null;
			SearchWhere = "";
			if (fSelectExtended != null)
			{
				fSelectExtended.Dispose();
				fSelectExtended = null;
			}
			if (fSelectRecords != null)
			{
				fSelectRecords.Dispose();
				fSelectRecords = null;
			}
		}

		/// <summary>
		/// Builds a new root condition, ANDs a clone of FCMain into it when one is set, and applies
		/// it to the grid. Adding a clone leaves FCMain itself outside the applied condition tree.
		/// Select All is enabled only when the applied condition has at least one part.
		/// </summary>
		public void ApplyAddressFilter()
		{
			Janus.Windows.GridEX.GridEXFilterCondition GFC = new Janus.Windows.GridEX.GridEXFilterCondition();
			if (FCMain != null)
			{
				GFC.AddCondition(Janus.Windows.GridEX.LogicalOperator.And, FCMain.Clone());
			}
			Program.fMainForm.ShowStatus(Properties.Resources.ApplyingFilter, true);
			grdAdressen.GRD.RootTable.ApplyFilter(GFC);
			Program.fMainForm.ShowStatus();
			bool valid = GFC.Conditions.Count > 0;
			grdAdressen.cmdSelectAll.Enabled = Program.JanusBool(valid);
		}

		/// <summary>
		/// Each tree change reloads with the new tree SQL and enables Select All while any
		/// condition remains; the distribution and interest handlers below do the same.
		/// </summary>
		private void ucGroups1_CheckedChanged(System.Windows.Forms.Control sender)
		{
			Requery();
			grdAdressen.cmdSelectAll.Enabled = Program.JanusBool(GetSQLWhere() != "");
		}

		private void ucDistributions1_CheckedChanged(System.Windows.Forms.Control sender)
		{
			Requery();
			grdAdressen.cmdSelectAll.Enabled = Program.JanusBool(GetSQLWhere() != "");
		}

		private void ucInterests1_CheckedChanged(System.Windows.Forms.Control sender)
		{
			Requery();
			grdAdressen.cmdSelectAll.Enabled = Program.JanusBool(GetSQLWhere() != "");
		}

		#region " Aktionen "
		/// <summary>
		/// Imports addresses in three phases. The import dialog maps source columns to the fields
		/// registered here and returns a DataSet. The options dialog sets the checks and the target
		/// group. Each source row is then cleaned, checked, converted and inserted through one
		/// SQLBuilder, with link rows for interests and distributions. Rejected and failed rows go
		/// to ImportErrors.csv in the data directory, a summary of the counts is shown at the end,
		/// and Esc stops after the current row.
		/// </summary>
		public void ImportAdressen()
		{
			DataSet dS = null;
			LogFile LogF = null;
			SQLBuilder objSB = null;
			clsFirstnames objVorNamen = null;
			BulkMailer.BL.Interest objInterest;
			BulkMailer.BL.Distribution objDistribution;

			dbImport1.ImportFields.Clear();
			dbImport1.DefaultMappingFilename = Program.Project.ProfileDir + "LastAddressImport.imp";
			dbImport1.AfterDatabaseOpen += Dlg_AfterDatabaseOpen;
			dbImport1.AddDBField("EMail", Properties.Resources.C_ADBF_EMail, true);
			dbImport1.AddDBField("Title", Properties.Resources.C_ADBF_Title, false);
			dbImport1.AddDBField("FirstName", Properties.Resources.C_ADBF_Firstname, false);
			dbImport1.AddDBField("SecondName", Properties.Resources.C_ADBF_Secondname, false);
			dbImport1.AddDBField("LastName", Properties.Resources.C_ADBF_Lastname, false);
			dbImport1.AddDBField("NickName", Properties.Resources.C_ADBF_Nickname, false);
			dbImport1.AddDBField("DisplayName", Properties.Resources.C_ADBF_DisplayName, false);
			dbImport1.AddDBField("Private_Country", Properties.Resources.C_ADBF_P_Country, false);
			dbImport1.AddDBField("Private_State", Properties.Resources.C_ADBF_P_State, false);
			dbImport1.AddDBField("Private_PostalCode", Properties.Resources.C_ADBF_P_ZIP, false);
			dbImport1.AddDBField("Private_City", Properties.Resources.C_ADBF_P_City, false);
			dbImport1.AddDBField("Private_Street", Properties.Resources.C_ADBF_P_Street, false);
			dbImport1.AddDBField("Private_Phone", Properties.Resources.C_ADBF_P_Phone, false);
			dbImport1.AddDBField("Private_Fax", Properties.Resources.C_ADBF_P_Fax, false);
			dbImport1.AddDBField("Private_Mobile", Properties.Resources.C_ADBF_P_Mobile, false);
			dbImport1.AddDBField("Private_Homepage", Properties.Resources.C_ADBF_P_Homepage, false);
			dbImport1.AddDBField("Business_Company", Properties.Resources.C_ADBF_Company, false);
			dbImport1.AddDBField("Business_Title", Properties.Resources.C_ADBF_B_Title, false);
			dbImport1.AddDBField("Business_Department", Properties.Resources.C_ADBF_B_Department, false);
			dbImport1.AddDBField("Business_Office", Properties.Resources.C_ADBF_B_Office, false);
			dbImport1.AddDBField("Business_Country", Properties.Resources.C_ADBF_B_Country, false);
			dbImport1.AddDBField("Business_State", Properties.Resources.C_ADBF_B_State, false);
			dbImport1.AddDBField("Business_PostalCode", Properties.Resources.C_ADBF_B_ZIP, false);
			dbImport1.AddDBField("Business_City", Properties.Resources.C_ADBF_B_City, false);
			dbImport1.AddDBField("Business_Street", Properties.Resources.C_ADBF_B_Street, false);
			dbImport1.AddDBField("Business_Phone", Properties.Resources.C_ADBF_B_Phone, false);
			dbImport1.AddDBField("Business_Fax", Properties.Resources.C_ADBF_B_Fax, false);
			dbImport1.AddDBField("Business_Pager", Properties.Resources.C_ADBF_B_Pager, false);
			dbImport1.AddDBField("Business_Homepage", Properties.Resources.C_ADBF_B_Homepage, false);
			dbImport1.AddDBField("Birthday", Properties.Resources.C_ADBF_Birthday, false);
			dbImport1.AddDBField("Wedding_Day", Properties.Resources.C_ADBF_Anniversary, false);
			dbImport1.AddDBField("Comment", Properties.Resources.C_ADBF_Comment, false);
			dbImport1.AddDBField("User1", Properties.Resources.C_ADBF_User1, false);
			dbImport1.AddDBField("User2", Properties.Resources.C_ADBF_User2, false);
			dbImport1.AddDBField("User3", Properties.Resources.C_ADBF_User3, false);
			dbImport1.AddDBField("User4", Properties.Resources.C_ADBF_User4, false);
			dbImport1.AddDBField("User5", Properties.Resources.C_ADBF_User5, false);
			dbImport1.AddDBField("Gender", Properties.Resources.C_STR_Geschlecht, false);
			dbImport1.AddDBField("Gruppe", Properties.Resources.C_STR_Gruppe, false);
			dbImport1.AddDBField("Verteiler", Properties.Resources.C_STR_DistributionMulti, false);
			dbImport1.AddDBField("Interessen", Properties.Resources.C_STR_InterestsMulti, false);
			dbImport1.AddDBField("Record_Created", "[" + Properties.Resources.C_STR_Created + "]", false);
			dbImport1.AddDBField("Record_Changed", "[" + Properties.Resources.C_STR_Changed + "]", false);
			dbImport1.AddDBField("Default_Address_Index", "[Default_Address_Index]", false);
			dbImport1.AddDBField("Send_Internet_Encoding", "[Send_Internet_Encoding]", false);
			// Null means the import dialog was cancelled.
			dS = dbImport1.ShowImportDialog(this);
			if (dS == null)
			{
				return;
			}
			if (dS.Tables.Count == 0)
			{
				Program.ErrMsgBox("Internal Error: TableCount = 0");
				dS.Dispose();
				return;
			}

			//wohin sollen die Adressen importiert werden
			frmImportOptions DlgOpt = new frmImportOptions();
			this.VisualStyleManager1.AddControl(DlgOpt, true);
			// The options to take group, distribution or interests from the source are offered
			// only for fields that were mapped.
			DlgOpt.AssignedGrouppEnabled = dbImport1.ImportFields.FindFieldname("Gruppe").assigned;
			DlgOpt.AssignedDistributionEnabled = dbImport1.ImportFields.FindFieldname("Verteiler").assigned;
			DlgOpt.AssignedInterestsEnabled = dbImport1.ImportFields.FindFieldname("Interessen").assigned;

			DlgOpt.ShowDialog(this);
			if (DlgOpt.bOK == false)
			{
				if (dS != null)
				{
					dS.Dispose();
				}
				DlgOpt.Dispose();
				return;
			}

			bool chkValidEmail = DlgOpt.chkValidEmails.Checked;
			bool chkDupes = DlgOpt.chkDupes.Checked;
			bool chkTitle = DlgOpt.chkTitle.Checked;
			bool chksex = DlgOpt.chkSex.Checked;
			bool bChkGroupAssigned = DlgOpt.radGroupAssigned.Checked;
			bool bChkAssignedDistributionEnabled = DlgOpt.AssignedDistributionEnabled;
			bool bChkAssignedInterestsEnabled = DlgOpt.AssignedInterestsEnabled;
			// The dialog's group ID is read now, before the dialog is disposed. It is used for
			// every row that takes no group from the source.
			int GroupID = (int)DlgOpt.cboGroup.SelectedItem.Value;

			DlgOpt.Dispose();
			Update();

			//Statistik
			int ImportCount = 0;
			int maxcount = 0;
			int InvalidEmailCount = 0;
			int ErrorCount = 0;
			int DuplicateCount = 0;
			string strValue = "";
			ImportFieldEntry f2 = null;
			try
			{
				// Columns written for every row are defined first; the loop below adds further
				// mapped fields.
				objSB = new SQLBuilder("Adressen", Program.AddressDB.DBConn, null);
				objSB.AddColumn("EMail", SQLBuilderTypes.Char, true, 255, null);
				objSB.AddColumn("DisplayName", SQLBuilderTypes.Char, true, 255, null);
				objSB.AddColumn("Title", SQLBuilderTypes.Char, true, 50, null);
				// Die Namen werden unten immer gesetzt, auch wenn die Quelle sie nicht liefert.
				objSB.AddColumn("FirstName", SQLBuilderTypes.Char, true, 255, null);
				objSB.AddColumn("SecondName", SQLBuilderTypes.Char, true, 255, null);
				objSB.AddColumn("LastName", SQLBuilderTypes.Char, true, 255, null);
				objSB.AddColumn("Gruppe", SQLBuilderTypes.Integer, false, 0, 1);
				objSB.AddColumn("Record_Created", SQLBuilderTypes.DateTime, true, 255, null);
				objSB.AddColumn("Record_Changed", SQLBuilderTypes.DateTime, true, 255, null);
				objSB.AddColumn("Gender", SQLBuilderTypes.Integer, false, 0, 0);
				objSB.AddColumn("Default_Address_Index", SQLBuilderTypes.Integer, true, 255, null);
				objSB.AddColumn("Send_Internet_Encoding", SQLBuilderTypes.Integer, false, 0, 0);


				// FirstName, SecondName, LastName, Title, Gender, Gruppe, Interessen and Verteiler
				// get no column here. Comment and User5 become memo columns, Birthday and
				// Wedding_Day date columns, and every other mapped field a 255-character text
				// column.
				foreach(ImportFieldEntry f in dbImport1.ImportFields)
				{
					f2 = f;
					if (f2.assigned == true)
					{
						string switchExpr = f2.Fieldname;
						switch (switchExpr)
						{
							case "FirstName":
							case "SecondName":
							case "LastName":
							case "Title":
								break;
							case "Gender":
								break;
							case "Gruppe":
								break;
							case "Interessen":
								break;
							case "Verteiler":
								break;
							case "Comment":
								objSB.AddColumn(f2.Fieldname, SQLBuilderTypes.Memo, true, 255, null);
								break;
							case "Birthday":
								objSB.AddColumn(f2.Fieldname, SQLBuilderTypes.DateTime, true, 255, null);
								break;
							case "Wedding_Day":
								objSB.AddColumn(f2.Fieldname, SQLBuilderTypes.DateTime, true, 255, null);
								break;
							case "User5":
								objSB.AddColumn(f2.Fieldname, SQLBuilderTypes.Memo, true, 255, null);
								break;
							default:
								objSB.AddColumn(f2.Fieldname, SQLBuilderTypes.Char, true, 255, null);
								break;
						}
					}
				}

				LogF = new LogFile();
				string sLogLine = "";

				LogF.FileName = Program.Project.DataDir + "ImportErrors.csv";
				LogF.OpenLogFile(false);
				// The log is a CSV file with a header row. Each entry holds the source row number
				// counted from 1, the email and the reason.
				sLogLine = Strings.QuotedString("Line") + "," + Strings.QuotedString("Email") + "," + Strings.QuotedString("Errors");
				LogF.AddLogLine(sLogLine);

				Program.fMainForm.ShowStatus(Properties.Resources.ImportAddresses, true);
				Program.fMainForm.ShowProgress(0);

				int CheckCount = 0;
				// maxcount is the number of source rows, used for progress and the summary;
				// skipped rows count as well.
				maxcount = dS.Tables[0].Rows.Count;
				int newAdressID = 0;

				objVorNamen = new clsFirstnames();
				objInterest = new BulkMailer.BL.Interest(Program.AddressDB);
				objDistribution = new BulkMailer.BL.Distribution(Program.AddressDB);

				// The Esc flag is reset before the loop, so only a press during this import stops
				// it.
				Program.fMainForm.bEscPressed = false;

				var intGenderResult = new KS.DBImport.GenderDetection();

				string strEmail, DisplayName, strTitle, FirstName, SecondName, LastName, Business_Company;
				string strGender, GroupName, EncoderName, strInterests, strDistributions;
				int intGender, intEncoder;

				foreach (DataRow dMaillist in dS.Tables[0].Rows)
				{
					// The email is read from the column mapped to EMail and trimmed. When it holds
					// several addresses separated by semicolons, only the first is kept.
					strEmail = dMaillist[dbImport1.ImportFields.FindFieldname("EMail").AssignedField].SafeString().Trim();
					DisplayName = "";

					string[] strS = Strings.Split(strEmail, ";");
					if (strS.Length > 1)
					{
						strEmail = strS[0].Trim();
					}

					//Extract only email address
					if (Strings.InStr(1, strEmail, "<") > 0 && Strings.InStr(1, strEmail, ">") > 0)
					{
						string strEmail2 = strEmail;
						strEmail = Strings.FindBlock(strEmail, "<", ">").Trim();
						DisplayName = Strings.DeleteBlock(strEmail2, "<", ">").Trim();
					}

					bool bSkipRecord = false;
					// Invalid addresses are rejected only when this option is on. The duplicate
					// lookup in the else branch runs for every row not rejected here.
					if (chkValidEmail == true && Strings.IsValidEmail(strEmail) == false)
					{
						//ungültige Email-Adresse
						sLogLine = CheckCount + 1 + "," + Strings.QuotedString(strEmail) + "," + Strings.QuotedString("invalid email address");
						LogF.AddLogLine(sLogLine);
						InvalidEmailCount = InvalidEmailCount + 1;
						bSkipRecord = true;
					}
					else if (chkDupes == true)
					{
						int DupeID = 0;
						try
						{
							// A parameterized lookup of the email in Adressen: an ID above 0 marks
							// a duplicate, and a failing query logs the error and skips the row.
							// Because rows are inserted one at a time, a repeat of an address
							// within the same import is found as well.
							using (OleDbCommand cmdDupe = new OleDbCommand("select ID from Adressen WHERE Email=?", Program.AddressDB.DBConn))
							{
								cmdDupe.Parameters.AddWithValue("@Email", strEmail);
								DupeID = cmdDupe.ExecuteScalar().SafeInt();
							}
						}
						catch (Exception ex)
						{
							sLogLine = CheckCount + 1 + "," + Strings.QuotedString(strEmail) + "," + Strings.QuotedString(ex.Message);
							LogF.AddLogLine(sLogLine);
							ErrorCount = ErrorCount + 1;
							bSkipRecord = true;
						}
						if (bSkipRecord == false && DupeID > 0)
						{
							sLogLine = CheckCount + 1 + "," + Strings.QuotedString(strEmail) + "," + Strings.QuotedString("duplicate email address");
							LogF.AddLogLine(sLogLine);
							DuplicateCount = DuplicateCount + 1;
							bSkipRecord = true;
						}
					}

					if (bSkipRecord == false)
					{
						//Data
						var z = dbImport1.ImportFields.FindFieldname("Title").AssignedField;
						if (z == "")
						{
							strTitle = "";
						}
						else
						{
							strTitle = dMaillist[z].SafeString().Trim();
						}

						z = dbImport1.ImportFields.FindFieldname("FirstName").AssignedField;
						if (z == "")
						{
							FirstName = "";
						}
						else
						{
							FirstName = dMaillist[z].SafeString().Trim();
						}

						z = dbImport1.ImportFields.FindFieldname("SecondName").AssignedField;
						if (z == "") {
							SecondName = "";
						}
						else {
							SecondName = dMaillist[z].SafeString().Trim();
						}

						z = dbImport1.ImportFields.FindFieldname("LastName").AssignedField;
						if (z == "") {
							LastName = "";
						}
						else {
							LastName = dMaillist[z].SafeString().Trim();
						}

						z = dbImport1.ImportFields.FindFieldname("Business_Company").AssignedField;
						if (z == "")
						{
							Business_Company = "";
						}
						else
						{
							Business_Company = dMaillist[z].SafeString().Trim();
						}

						z = dbImport1.ImportFields.FindFieldname("Gender").AssignedField;
						if (z == "")
						{
							strGender = "";
						}
						else
						{
							strGender = dMaillist[z].SafeString().Trim();
						}
						z = dbImport1.ImportFields.FindFieldname("Gruppe").AssignedField;
						if (z == "")
						{
							GroupName = "";
						}
						else
						{
							GroupName = dMaillist[z].SafeString().Trim();
						}
						z = dbImport1.ImportFields.FindFieldname("Send_Internet_Encoding").AssignedField;
						if (z == "")
						{
							EncoderName = "";
						}
						else
						{
							EncoderName = dMaillist[z].SafeString();
						}
						// A display name from a mapped column wins over one split from the email.
						// Only when both are empty is it composed by GetDisplayName from title,
						// names and company.
						z = dbImport1.ImportFields.FindFieldname("DisplayName").AssignedField;
						if (z != "")
						{
							strValue = dMaillist[z].SafeString().Trim();
							if (strValue != "")
							{
								DisplayName = strValue;
							}
						}
						if (DisplayName == "")
						{
							DisplayName = modBulkMailerHelpers.GetDisplayName(strTitle, FirstName, SecondName, LastName, Business_Company);
						}

						// Every other mapped field is copied raw from its source column. The
						// fields listed here are written separately below after cleanup, or are
						// link-table data.
						foreach (ImportFieldEntry f3 in dbImport1.ImportFields)
						{
							f2 = f3;
							if (f2.assigned == true)
							{
								string switchExpr1 = f2.Fieldname;
								switch (switchExpr1)
								{
									case "Title":
										break;
									case "EMail":
										break;
									case "FirstName":
										break;
									case "LastName":
										break;
									case "Gender":
										break;
									case "Gruppe":
										break;
									case "Interessen":
										break;
									case "Verteiler":
										break;
									case "SecondName":
										break;
									case "DisplayName":
										break;
									case "Send_Internet_Encoding":
										break;
									default:
										objSB.AddValue(f2.Fieldname, dMaillist[f2.AssignedField]);
										break;
								}
							}
						}

						// With the group-from-source option and a non-empty group name, the name
						// is resolved through GetGroupID; otherwise the group chosen in the dialog
						// is used.
						if (bChkGroupAssigned == true && GroupName != "")
						{
							objSB.AddValue("Gruppe", modBulkMailerHelpers.GetGroupID(GroupName, true, false));
						}
						else
						{
							objSB.AddValue("Gruppe", GroupID);
						}

						// With the title option on and no title in the source, GetTitleFromName
						// tries the last name, then the first name. It takes the name by ref, so
						// it can change the name written below.
						if (chkTitle == true && strTitle == "")
						{
							strTitle = modBulkMailerHelpers.GetTitleFromName(ref LastName);
							if (strTitle == "")
							{
								strTitle = modBulkMailerHelpers.GetTitleFromName(ref FirstName);
							}
						}
						objSB.AddValue("EMail", strEmail);
						objSB.AddValue("LastName", LastName);
						objSB.AddValue("FirstName", FirstName);
						objSB.AddValue("SecondName", SecondName);
						objSB.AddValue("DisplayName", DisplayName);
						intGender = (int)Genders.unknown;
						// Gender codes: 0 unknown, 1 female, 2 male. An explicit gender column
						// wins. For Outlook imports only, the gender is detected from the title,
						// and this may remove it from the title.
						if (strGender != "")
						{
							switch (intGenderResult.DetectGender(strGender))
							{
								case GenderDetection.Genders.Male:
									intGender = (int)Genders.male;
									break;
								case GenderDetection.Genders.Female:
									intGender = (int)Genders.female;
									break;
								case GenderDetection.Genders.Unknown:
									intGender = (int)Genders.unknown;
									break;
							}
						}
						else if (dbImport1.DBFType == KS.DBImport.UniversalDB.DBFTypes.DBFTypeOutlook)
						{
							switch (intGenderResult.DetectGenderAndRemoveFromString(ref strTitle))
							{
								case GenderDetection.Genders.Male:
									intGender = (int)Genders.male;
									break;
								case GenderDetection.Genders.Female:
									intGender = (int)Genders.female;
									break;
								case GenderDetection.Genders.Unknown:
									intGender = (int)Genders.unknown;
									break;
							}
						}

						objSB.AddValue("Title", strTitle.Trim());
						// Only when the gender is still unknown and the option is set: rows with a
						// company but no first or last name stay unknown, and all others get the
						// gender clsFirstnames returns for the first name.
						if ((intGender == (int)Genders.unknown & chksex == true))
						{
							//nur bei privaten Adressen bestimmen
							if (FirstName == "" & LastName == "" & Business_Company != "")
							{
								intGender = (int)Genders.unknown;
							}
							else
							{
								intGender = (int)objVorNamen.GetGeschlecht(FirstName);
							}
						}
						objSB.AddValue("Gender", intGender);

						// The encoding text is matched in upper case. '1', 'T', 'TRUE', 'TEXT',
						// 'PLAIN', 'PLAINTEXT' and 'PLAIN-TEXT' give 1; '2', 'H' and 'HTML' give
						// 2; anything else, including an unmapped field, gives 0. Example: 'html'
						// becomes 'HTML' and maps to 2.
						string switchExpr2 = EncoderName.ToUpper();
						switch (switchExpr2)
						{
							case "1":

							case "T":

							case "TRUE":

							case "TEXT":

							case "PLAIN":

							case "PLAINTEXT":

							case "PLAIN-TEXT":
								intEncoder = 1;
								break;
							case "2":

							case "H":

							case "HTML":
								intEncoder = 2;
								break;
							default:
								intEncoder = 0;
								break;
						}
						objSB.AddValue("Send_Internet_Encoding", intEncoder);

						// An unmapped creation date is set to the import time and an unmapped
						// change date to null; mapped values were already copied raw above.
						if ((dbImport1.ImportFields.FindFieldname("Record_Created").assigned == false))
						{
							objSB.AddValue("Record_Created", DateTime.Now);
						}

						if ((dbImport1.ImportFields.FindFieldname("Record_Changed").assigned == false))
						{
							objSB.AddValue("Record_Changed", null);
						}

						z = dbImport1.ImportFields.FindFieldname("Interessen").AssignedField;
						if (z == "")
						{
							strInterests = "";
						}
						else
						{
							strInterests = dMaillist[z].SafeString().Trim();
						}

						z = dbImport1.ImportFields.FindFieldname("Verteiler").AssignedField;
						if (z == "")
						{
							strDistributions = "";
						}
						else
						{
							strDistributions = dMaillist[z].SafeString().Trim();
						}

						try
						{
							// The new ID is read right after the insert, so the link rows refer to
							// this address. An insert or link failure logs the row and counts an
							// error, but a link failure after a successful insert leaves the
							// address in place.
							objSB.OLEDBInsertCommandObject(false).ExecuteNonQuery();
							newAdressID = Program.AddressDB.LastIdentity("Adressen");

							if (bChkAssignedInterestsEnabled == true && strInterests != "")
							{
								// Interests and distributions are split from the cell using the
								// delimiters chosen in the options dialog.
								objInterest.AddInterests(newAdressID, strInterests, DlgOpt.InterestDelimiter, DlgOpt.chkInterestAssigned.Checked);
							}
							
							if (bChkAssignedDistributionEnabled == true && strDistributions != "")
							{
								objDistribution.AddDistributions(newAdressID, strDistributions, DlgOpt.DistributionDelimiter, DlgOpt.chkDistributionAssigned.Checked);
							}

							ImportCount = ImportCount + 1;
						}
						catch (Exception ex)
						{
							//Ausgabe
							sLogLine = CheckCount + 1 + "," + Strings.QuotedString(strEmail) + "," + Strings.QuotedString(ex.Message);
							LogF.AddLogLine(sLogLine);
							ErrorCount = ErrorCount + 1;
						}
					}

					CheckCount = CheckCount + 1;
					// Progress is the percentage of rows processed; maxcount is at least 1 inside
					// this loop, since the loop runs only over existing rows.
					Program.fMainForm.ShowProgress(CheckCount * 100 / maxcount);

					if (Program.fMainForm.bEscPressed == true)
					{
						break;
					}
				}
				//Refresh Combos&Grids

				if (bChkGroupAssigned | bChkAssignedDistributionEnabled | bChkAssignedInterestsEnabled)
				{
					initGrids.FillValueListAdressenGruppen();
				}

				Program.fMainForm.ShowProgress(100);
				Program.fMainForm.ShowStatus();

				Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);
				grdAdressen.Requery();

				// The summary always reports imported rows against total rows, and adds lines only
				// for invalid, duplicate and error counts above zero.
				string strInfomsg = String.Format(Properties.Resources.S6, ImportCount.ToString("n0"), maxcount.ToString("n0")) + "\r\n";

				if (InvalidEmailCount > 0)
				{
					strInfomsg = strInfomsg + "\r\n" + String.Format(Properties.Resources.S7, InvalidEmailCount.ToString("n0"));
				}
				if (DuplicateCount > 0)
				{
					strInfomsg = strInfomsg + "\r\n" + String.Format(Properties.Resources.S8, DuplicateCount.ToString("n0"));
				}
				if (ErrorCount > 0)
				{
					strInfomsg = strInfomsg + "\r\n" + String.Format(Properties.Resources.S9, ErrorCount.ToString("n0"));
				}
				Program.InfoMsgBox(strInfomsg);
				// Returning inside try still runs finally, which closes the log and disposes the
				// DataSet, the name lookup and the builder.
				return;
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
			finally
			{
				if (objVorNamen != null)
				{
					objVorNamen.Dispose();
					objVorNamen = null;
				}
				if (LogF != null)
				{
					LogF.CloseLogFile();
				}
				if (dS != null)
				{
					dS.Clear();
					dS.Dispose();
				}
				if (objSB != null)
				{
					objSB.Dispose();
					objSB = null;
				}
			}
		}

		/// <summary>
		/// Removes the first occurrence of Find from S, ignoring case.
		/// </summary>
		/// <param name="S">The string to search.</param>
		/// <param name="Find">The text to remove.</param>
		/// <returns>S without the first occurrence of Find.</returns>
		private string StringRemoveFirstOccurrence(string S, string Find)
		{
			// InStr counts from 1 and returns 0 when nothing is found. The position found in the
			// upper-cased copy is applied to the original string. Example: S 'Dr. Max' and Find
			// 'dr. ' give position 1, and 4 characters are deleted, leaving 'Max'.
			int i = Strings.InStr(1, S.ToUpper(), Find.ToUpper());
			if (i > 0)
			{
				S = Strings.DeleteStr(S, i, Find.Length);
			}
			return S;
		}

		#endregion

		/// <summary>
		/// Attached to the import dialog; once the source database is open, it passes the dialog
		/// and source type to ImportExtender.
		/// </summary>
		private void Dlg_AfterDatabaseOpen(ImportDialog ImportForm, UniversalDB.DBFTypes dbType)
		{
			ImportExtender impExt = new ImportExtender(ImportForm, dbType);
			impExt.AfterDatabaseOpen();
		}

		#region " Mailaktionen "
		/// <summary>
		/// Sets the group of every selected, not deleted row to one chosen group, with a direct
		/// UPDATE per ID. A database error shows a message and returns at once, leaving earlier
		/// rows changed and skipping the reload. Esc stops between rows.
		/// </summary>
		public void MoveGroup()
		{
			Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);
			clsGridRowEnumerator objGridRowEnum = new clsGridRowEnumerator();

			objGridRowEnum.InitRead(grdAdressen, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
			if (objGridRowEnum.EOF)
			{
				Program.ErrMsgBox(Properties.Resources.S13);
				return;
			}

			//Gruppe, in die die Ausgewählten enthaltenen sind, verschieben
			frmSelectGroup DlgG = new frmSelectGroup();
			this.VisualStyleManager1.AddControl(DlgG, true);
			DlgG.ShowDialog(this);

			if (DlgG.bOK == false)
			{
				DlgG.Dispose();
				return;
			}
			string strGroupName = DlgG.cboGroup.Text;
			int GroupID = DlgG.GroupID;
			DlgG.Dispose();
			Update();

			int ID;
			string SQL;

			OleDbCommand sqlC = new OleDbCommand();
			sqlC.Connection = Program.AddressDB.DBConn;

			int intI = 0;
			int intMax = objGridRowEnum.RecordCount;

			Program.fMainForm.ShowProgress(0);
			Program.fMainForm.bEscPressed = false;

			while (objGridRowEnum.EOF == false && Program.fMainForm.bEscPressed == false)
			{
				DataRow r = objGridRowEnum.Read();

				if (r != null && r.RowState != DataRowState.Deleted)
				{
					ID = (int)r["ID"];
					SQL = "Update Adressen Set Gruppe=" + GroupID + " WHERE (ID=" + ID + ")";
					try
					{
						sqlC.CommandText = SQL;
						sqlC.ExecuteNonQuery();
					}
					catch (Exception ex)
					{
						Program.ErrMsgBox(ex.Message);
						return;
					}
				}
				intI = intI + 1;
				Program.fMainForm.ShowProgress(intI * 100 / intMax);
			}
			Program.fMainForm.ShowProgress(100);
			if (sqlC != null)
			{
				sqlC.Dispose();
			}
			// intI counts every row read, including null or deleted rows that were not updated.
			Program.InfoMsgBox(String.Format(Properties.Resources.S14, intI, strGroupName));

			//Neu einlesen
			grdAdressen.Requery();
			// Requery reloads the data from the database, and Refetch makes the grid read its rows
			// again.
			grdAdressen.GRD.Refetch();
		}

		/// <summary>
		/// Applies the multi-selection dialog to every selected row. For each address one link row
		/// is inserted into Adressen2Verteiler per added distribution ID, and the link is deleted
		/// for each removed ID. The added and removed lists are read from the dialog again for
		/// every row. Failed inserts are skipped silently; a failed delete shows a message and the
		/// loop continues.
		/// </summary>
		public void MoveDistribution()
		{

			//Diese Auswahl soll in den Verteilern gespeichert werden
			//zeige Dialog und lass die Verteiler eingeben

			DataRow r;
			String SQL;

			Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);
			clsGridRowEnumerator objGridRowEnum = new clsGridRowEnumerator();

			objGridRowEnum.InitRead(grdAdressen, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
			if (objGridRowEnum.EOF)
			{
				Program.ErrMsgBox(Properties.Resources.S13);
				return;
			}

			frmSelectMulti DlgV = new frmSelectMulti();

			DlgV.LoadData(grdAdressen.DS, frmSelectMulti.SelectMultiModes.Distributions, objGridRowEnum.RecordCount);

			this.VisualStyleManager1.AddControl(DlgV, true);
			DlgV.ShowDialog(this);

			if (DlgV.bOK == false)
			{
				DlgV.Dispose();
				return;
			}
			Program.fMainForm.ShowStatus(Properties.Resources.StatusAssignMultiDistribution, true);

			int intID = 0;
			int insertCount = 0;
			int deleteCount = 0;
			int intI = 0;
			int intMax = objGridRowEnum.RecordCount;
			System.Collections.ObjectModel.ReadOnlyCollection<int> assignedIDs = null;
			System.Collections.ObjectModel.ReadOnlyCollection<int> removedIDs = null;

			Program.fMainForm.ShowProgress(0);
			Program.fMainForm.bEscPressed = false;

			// One builder serves all rows; ResetData runs before each insert so values from the
			// previous link do not carry over.
			SQLBuilder objSQL = new SQLBuilder("Adressen2Verteiler", Program.AddressDB.DBConn, null);
			objSQL.AddColumn("AdresseID", SQLBuilderTypes.Integer, false);
			objSQL.AddColumn("VerteilerID", SQLBuilderTypes.Integer, false);
			
			
			while (objGridRowEnum.EOF == false && Program.fMainForm.bEscPressed == false)
			{
				r = objGridRowEnum.Read();
				if (r != null && r.RowState != DataRowState.Deleted)
				{

					intID = (int)r["ID"];

					assignedIDs = DlgV.GetAddedIDs().AsReadOnly();
					foreach (int i in assignedIDs)
					{
						
						objSQL.ResetData();
						objSQL.AddValue("AdresseID", intID);
						objSQL.AddValue("VerteilerID", i);

						try
						{
							objSQL.OLEDBInsertCommandObject(false).ExecuteNonQuery();
							insertCount ++;
						}
						catch
						{
						}
					}

					removedIDs = DlgV.GetDeletedIDs().AsReadOnly();
					foreach(int i in removedIDs)
					{

						// The delete condition pairs the address and distribution IDs. Example:
						// address 12 and distribution 3 give '(AdresseID=12) AND (VerteilerID=3)'.
						SQL = "(AdresseID=" + intID + ")" + " AND " + "(VerteilerID=" + i + ")";
						try
						{
							objSQL.OLEDBDeleteCommandObject(SQL, false).ExecuteNonQuery();
							deleteCount ++;
						}
						catch (Exception ex)
						{
							Program.ErrMsgBox(ex.Message);
						}
					}
				}

				intI = intI + 1;
				Program.fMainForm.ShowProgress(intI * 100 / intMax);
			}
			objSQL.Dispose();
			Program.fMainForm.ShowProgress(100);
			grdAdressen.Requery();
			grdAdressen.GRD.Refetch();
			Program.fMainForm.ShowStatus();
			DlgV.Dispose();
			DlgV = null;
		}

		/// <summary>
		/// Same flow as MoveDistribution, but for Adressen2Interessen and InteresseID. The work
		/// runs only inside the bOK branch, and the dialog is disposed on both paths.
		/// </summary>
		public void MoveInterest()
		{

			//Diese Auswahl soll in den Interessen gespeichert werden
			//zeige Dialog und lass die Interessen eingeben

			DataRow r;
			String SQL;

			Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);
			clsGridRowEnumerator objGridRowEnum = new clsGridRowEnumerator();

			objGridRowEnum.InitRead(grdAdressen, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
			if (objGridRowEnum.EOF)
			{
				Program.ErrMsgBox(Properties.Resources.S13);
				return;
			}

			frmSelectMulti DlgV = new frmSelectMulti();

			DlgV.LoadData(grdAdressen.DS, frmSelectMulti.SelectMultiModes.Interests, objGridRowEnum.RecordCount);

			this.VisualStyleManager1.AddControl(DlgV, true);
			DlgV.ShowDialog(this);

			if (DlgV.bOK == true)
			{
				Program.fMainForm.ShowStatus(Properties.Resources.StatusAssignMultiInterests, true);

				int intID = 0;
				int insertCount = 0;
				int deleteCount = 0;
				int intI = 0;
				int intMax = objGridRowEnum.RecordCount;
				System.Collections.ObjectModel.ReadOnlyCollection<int> assignedIDs = null;
				System.Collections.ObjectModel.ReadOnlyCollection<int> removedIDs = null;

				Program.fMainForm.ShowProgress(0);
				Program.fMainForm.bEscPressed = false;

				SQLBuilder objSQL = new SQLBuilder("Adressen2Interessen", Program.AddressDB.DBConn, null);
				objSQL.AddColumn("AdresseID", SQLBuilderTypes.Integer, false);
				objSQL.AddColumn("InteresseID", SQLBuilderTypes.Integer, false);


				while (objGridRowEnum.EOF == false && Program.fMainForm.bEscPressed == false)
				{
					r = objGridRowEnum.Read();
					if (r != null && r.RowState != DataRowState.Deleted)
					{

						intID = (int)r["ID"];

						assignedIDs = DlgV.GetAddedIDs().AsReadOnly();
						foreach (int i in assignedIDs)
						{

							objSQL.ResetData();
							objSQL.AddValue("AdresseID", intID);
							objSQL.AddValue("InteresseID", i);

							try
							{
								objSQL.OLEDBInsertCommandObject(false).ExecuteNonQuery();
								insertCount++;
							}
							catch
							{
							}
						}

						removedIDs = DlgV.GetDeletedIDs().AsReadOnly();
						foreach (int i in removedIDs)
						{

							SQL = "(AdresseID=" + intID + ")" + " AND " + "(InteresseID=" + i + ")";
							try
							{
								objSQL.OLEDBDeleteCommandObject(SQL, false).ExecuteNonQuery();
								deleteCount++;
							}
							catch (Exception ex)
							{
								Program.ErrMsgBox(ex.Message);
							}
						}
					}

					intI = intI + 1;
					Program.fMainForm.ShowProgress(intI * 100 / intMax);
				}
				objSQL.Dispose();
				Program.fMainForm.ShowProgress(100);
				grdAdressen.Requery();
				grdAdressen.GRD.Refetch();
				Program.fMainForm.ShowStatus();
			}
			DlgV.Dispose();
			DlgV = null;
		}

		/// <summary>
		/// After the user confirms the count, copies the email of each selected row into the
		/// exclude database's Exclude table with the current time. Internal data uses the EMail
		/// column; external data uses the column mapped in DBEFields.EMail, or no email when none
		/// is mapped. Invalid emails and failed inserts are skipped silently, and this loop has no
		/// Esc check.
		/// </summary>
		public void AddExclude()
		{
			Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);
			clsGridRowEnumerator objGridRowEnum = new clsGridRowEnumerator();

			objGridRowEnum.InitRead(grdAdressen, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
			if (objGridRowEnum.EOF)
			{
				Program.ErrMsgBox(Properties.Resources.S13);
				return;
			}
			if (Program.QuestionMsgBox(string.Format(Properties.Resources.S15, objGridRowEnum.RecordCount)) != DialogResult.Yes)
			{
				return;
			}

			String sEmail;

			DataRow r;
			var objSB = new SQLBuilder("Exclude", Program.ExcludeDB.DBConn, null);
			objSB.AddColumn("EMail", SQLBuilderTypes.Char, true, 255, null);
			objSB.AddColumn("created", SQLBuilderTypes.DateTime, true, 255, null);

			int intC = 0;

			while (objGridRowEnum.EOF == false)
			{
				r = objGridRowEnum.Read();
				if (r != null && r.RowState != DataRowState.Deleted)
				{
					if (Program.bDBIntern == true)
					{
						sEmail = r["EMail"].SafeString();
					}
					else
					{
						if (Program.DBEFields.EMail != "")
						{
							sEmail = r[Program.DBEFields.EMail].SafeString();
						}
						else
						{
							sEmail = "";
						}
					}
					if (Strings.IsValidEmail(sEmail))
					{
						objSB.AddValue("EMail", sEmail);
						objSB.AddValue("created", DateTime.Now);

						try
						{
							objSB.OLEDBInsertCommandObject(false).ExecuteNonQuery();
							intC = intC + 1;
						}
						catch (Exception)
						{
						}
					}
				}
			}

			objSB.Dispose();
			// The exclude grid is reloaded only when at least one insert succeeded.
			if (intC > 0)
			{
				Program.fMainForm.ucExclude1.grdExclude.Requery();
			}
			Program.InfoMsgBox(String.Format(Properties.Resources.S16, intC));
		}
		/// <summary>
		/// Removes exclude entries matching the emails of the selected rows, using one
		/// parameterized command. The reported number is the sum of affected rows, so an email
		/// stored twice counts twice and an unlisted email counts zero. Unlike AddExclude, any
		/// non-empty email is tried without validation.
		/// </summary>
		public void DeleteExclude()
		{

			Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);
			clsGridRowEnumerator objGridRowEnum = new clsGridRowEnumerator();

			objGridRowEnum.InitRead(grdAdressen, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
			if (objGridRowEnum.EOF)
			{
				Program.ErrMsgBox(Properties.Resources.S13);
				return;
			}

			if (Program.QuestionMsgBox(string.Format(Properties.Resources.S17, objGridRowEnum.RecordCount)) != DialogResult.Yes)
			{
				return;
			}

			String sEmail;

			DataRow r;

			int EffectedRecords;
			int Deleted = 0;

			
			OleDbCommand cmdOLEDB = new OleDbCommand();
			cmdOLEDB.Connection = Program.ExcludeDB.DBConn;
			cmdOLEDB.CommandText = "delete FROM Exclude WHERE EMail=?";
			// The parameter is created once, and only its Value changes for each row.
			OleDbParameter parEmail = cmdOLEDB.Parameters.Add("@EMail", OleDbType.VarWChar);

			while (objGridRowEnum.EOF == false)
			{
				r = objGridRowEnum.Read();
				if (r != null && r.RowState != DataRowState.Deleted)
				{
					if (Program.bDBIntern == true)
					{
						sEmail = r["EMail"].SafeString();
					}
					else if (Program.DBEFields.EMail != "")
					{
						sEmail = r[Program.DBEFields.EMail].SafeString();
					}
					else
					{
						sEmail = "";
					}
					if (sEmail != "")
					{
						try
						{
							parEmail.Value = sEmail;
							EffectedRecords = cmdOLEDB.ExecuteNonQuery();
							Deleted = Deleted + EffectedRecords;

						}
						catch (Exception)
						{
						}
					}
				}
			}

			if (Deleted > 0)
			{
				Program.fMainForm.ucExclude1.grdExclude.Requery();
			}
			Program.InfoMsgBox(string.Format(Properties.Resources.S18, Deleted));
		}

		/// <summary>
		/// Runs two dialogs. The options dialog supplies scope, filter, reason and bounce count,
		/// and frmExcludeAbgleich then runs with them. Cancelling the options ends without the
		/// second dialog; otherwise the address grid is reloaded on the Addresses tab afterwards.
		/// </summary>
		public void ExcludeAbgleich()
		{
			Program.fMainForm.SelectTab(frmMain.enuTabPages.Exclude);
			frmExcludeAbgleich.ExcludeMatchScope lbScope = frmExcludeAbgleich.ExcludeMatchScope.scopeAll;
			frmExcludeAbgleich.ExcludeMatchFilter lbFilter = frmExcludeAbgleich.ExcludeMatchFilter.filterAll;
			String lstReason = "";
			int txtBounceCount = 3;

			frmExcludeAbgleichOptions frmEo = new frmExcludeAbgleichOptions();
			this.VisualStyleManager1.AddControl(frmEo, true);
			frmEo.ShowDialog(Program.fMainForm);

			bool bOK = frmEo.bOK;
			if (bOK == true)
			{
				lbScope = frmEo.Scope;
				lbFilter = frmEo.Filter;
				lstReason = frmEo.FilterReason;
				txtBounceCount = frmEo.FilterBounceCount;
			}

			frmEo.Dispose();
			frmEo = null;
			if (bOK == false)
			{
				return;
			}

			frmExcludeAbgleich Dlg = new frmExcludeAbgleich();
			this.VisualStyleManager1.AddControl(Dlg, true);
			Dlg.Scope = lbScope;
			Dlg.Filter = lbFilter;
			Dlg.FilterReason = lstReason;
			Dlg.FilterBounceCount = txtBounceCount;

			Dlg.ShowDialog(this);
			Dlg.Dispose();

			Update();
			Program.fMainForm.SelectTab(frmMain.enuTabPages.Addresses);
			grdAdressen.Requery();
		}
		/// <summary>
		/// Disconnects the address database, runs clsCompactDB on the file at dbAdressenPath,
		/// reconnects and reloads. Any failure shows its message; a failure before Connect leaves
		/// the database disconnected.
		/// </summary>
		public void MaintainDB()
		{
			try
			{
				Program.AddressDB.Disconnect();
				clsCompactDB objCompact = new clsCompactDB();
				objCompact.MaintainDB(Program.Project.dbAdressenPath);

				Program.AddressDB.Connect();
				grdAdressen.Requery();
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
		}
		#endregion

		public void UpdateData()
		{
			// Pushes pending grid data only when no cell is being edited.
			if ((grdAdressen.GRD.EditMode == Janus.Windows.GridEX.EditMode.EditOff))
			{
				grdAdressen.GRD.UpdateData();
			}
		}

		/// <summary>
		/// Supplies text for the Verteiler and Interessen columns during CSV export: the names
		/// linked to the row's address ID are read from the database and joined with '; '. Rows
		/// with ID 0 and all other columns leave e.Value untouched.
		/// </summary>
		void GrdAdressen_CSVUnboundColumnRead(object sender, KSGridMain.CSVUnboundColumnReadEventArgs e)
		{
			int intAdressenID = e.Row["ID"].SafeInt();
			if (intAdressenID == 0)
			{
				return;
			}

			string strSQLAdresse;
			OleDbCommand sqlComm = null;
			OleDbDataReader sqlReader = null;

			//OLEDB Connection
			sqlComm = new OleDbCommand();
			sqlComm.Connection = Program.AddressDB.DBConn;

			string strValue = "";

			// GROUP BY with HAVING on the address ID yields each linked name once for that
			// address, in reader order. Example: links to 'News' and 'Events' give 'News; Events'.
			switch (e.ColumnName)
			{
				case "Verteiler":
					strSQLAdresse = "SELECT Verteiler.Verteiler, Adressen2Verteiler.AdresseID FROM Verteiler" +
						" INNER JOIN Adressen2Verteiler ON Verteiler.ID = Adressen2Verteiler.VerteilerID" +
						" GROUP BY Verteiler.Verteiler, Adressen2Verteiler.AdresseID" +
						" HAVING (((Adressen2Verteiler.AdresseID)=" + intAdressenID + "))";

					sqlComm.CommandText = strSQLAdresse;
					sqlReader = sqlComm.ExecuteReader();

					strValue = "";
					while (sqlReader.Read())
					{
						if (strValue != "")
						{
							strValue = strValue + "; ";
						}
						strValue = strValue + sqlReader["Verteiler"].SafeString();
					}
					sqlReader.Close();
					e.Value = strValue;
					break;

				case "Interessen":
					strSQLAdresse = "SELECT Interessen.Interesse" +
						" FROM Interessen INNER JOIN Adressen2Interessen ON Interessen.ID = Adressen2Interessen.InteresseID" +
							" GROUP BY Interessen.Interesse, Adressen2Interessen.AdresseID" +
							" HAVING (((Adressen2Interessen.AdresseID)=" + intAdressenID + "))";

					sqlComm.CommandText = strSQLAdresse;
					sqlReader = sqlComm.ExecuteReader();

					strValue = "";
					while (sqlReader.Read())
					{
						if (strValue != "")
						{
							strValue = strValue + "; ";
						}
						strValue = strValue + sqlReader["Interesse"].SafeString();
					}
					sqlReader.Close();
					e.Value = strValue;
					break;
			}
			
			if (sqlReader != null)
			{
				sqlReader.Dispose();
			}
			if (sqlComm != null)
			{
				sqlComm.Dispose();
			}
		}

		#region " KS-CRM "

		/// <summary>
		/// Loads a contact export from an XML file into the grid as external data with its own
		/// layout file. The first table's Salutation column is renamed to the localized caption,
		/// fixed columns are moved to the front and bookkeeping columns hidden, and the email
		/// mapping is set to 'Email'. The finally block runs on success and failure alike: it
		/// disposes the temporary DataSet, marks the email column, refills the field list, clears
		/// the trees and resets the selection.
		/// </summary>
		public void LoadKSCRMContacts(string Filename)
		{

			grdAdressen.WriteINI();
			grdAdressen.IniFilename = Program.Project.DataDir + "Addresses_KSCRM.cfg";

			DataSet tmpDS = new DataSet();

			try
			{
				tmpDS.ReadXml(Filename);

				if (tmpDS.Tables.Count > 0)
				{
					if (tmpDS.Tables[0].Columns.Contains("Salutation"))
					{
						tmpDS.Tables[0].Columns["Salutation"].ColumnName = Properties.Resources.C_ADBF_Salutation;
					}
				}

				grdAdressen.SetDataset(tmpDS);
				// Any DataSet held by UDB is disposed, since the grid now shows the XML data
				// instead.
				if (Program.UDB.DS != null)
				{
					Program.UDB.DS.Dispose();
					Program.UDB.DS = null;
				}

				Program.bDBIntern = false;
				grdAdressen.TitleVisible = true;
				grdAdressen.MaxRecordsVisible = false;

				grdAdressen.ReadINI(true);
				grdAdressen.Title = "KSCRM Export";
				// Requery stays disabled for this source, unlike the external sources that
				// AfterExternalOpen2 handles.
				grdAdressen.cmdRequery.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				grdAdressen.Title2 = "";
				grdAdressen.Title3 = "";

				// The email mapping is used by AddExclude, DeleteExclude and the header image in
				// finally; the company, name and title mappings are cleared.
				Program.DBEFields.EMail = "Email";
				Program.DBEFields.DisplayName = "DisplayName";
				Program.DBEFields.Company = "";
				Program.DBEFields.FirstName = "";
				Program.DBEFields.LastName = "";
				Program.DBEFields.Title = "";

				if (grdAdressen.GRD.RootTable.Columns.Contains("Email"))
				{
					grdAdressen.GRD.RootTable.Columns["Email"].Position = 0;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("DisplayName"))
				{
					grdAdressen.GRD.RootTable.Columns["DisplayName"].Position = 1;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains(Properties.Resources.C_ADBF_Salutation))
				{
					grdAdressen.GRD.RootTable.Columns[Properties.Resources.C_ADBF_Salutation].Position = 2;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("PersonID"))
				{
					grdAdressen.GRD.RootTable.Columns["PersonID"].Visible = false;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("CompanyID"))
				{
					grdAdressen.GRD.RootTable.Columns["CompanyID"].Visible = false;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("ProspectorFlag"))
				{
					grdAdressen.GRD.RootTable.Columns["ProspectorFlag"].Visible = false;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("SupplierFlag"))
				{
					grdAdressen.GRD.RootTable.Columns["SupplierFlag"].Visible = false;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("CustomerFlag"))
				{
					grdAdressen.GRD.RootTable.Columns["CustomerFlag"].Visible = false;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("created"))
				{
					grdAdressen.GRD.RootTable.Columns["created"].Visible = false;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("changed"))
				{
					grdAdressen.GRD.RootTable.Columns["changed"].Visible = false;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("createuser"))
				{
					grdAdressen.GRD.RootTable.Columns["createuser"].Visible = false;
				}
				if (grdAdressen.GRD.RootTable.Columns.Contains("changeuser"))
				{
					grdAdressen.GRD.RootTable.Columns["changeuser"].Visible = false;
				}
				// The Gender column shows the letters U, M, F and C as captions through a combo
				// value list. U is the default and also stands for empty strings, and LimitToList
				// keeps edits to those four values.
				if (grdAdressen.GRD.RootTable.Columns.Contains("Gender"))
				{
					//if gender column exists, add value list to fill with the right meaning
					var col = grdAdressen.GRD.RootTable.Columns["Gender"];
					col.Width = 80;
					col.HasValueList = true;
					col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("U", Properties.Resources.C_STR_Unbekannt));
					col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("M", Properties.Resources.C_STR_Herr, 1));
					col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("F", Properties.Resources.C_STR_Frau, 2));
					col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("C", Properties.Resources.C_STR_Company, 3));
					col.EditType = Janus.Windows.GridEX.EditType.Combo;
					col.DefaultValue = col.ValueList[0].Value;
					col.EmptyStringValue = "U";
					col.LimitToList = true;
					col.Position = 3;
				}

				return;
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
			finally
			{
				tmpDS.Dispose();
				try
				{
					grdAdressen.GRD.RootTable.Columns[Program.DBEFields.EMail].HeaderImage = Program.fMainForm.imlAddressGrid.Images[0];
				}
				catch (Exception)
				{
				}
				Program.fMainForm.UcFields1.FillFieldsGrid(grdAdressen);
				Program.fMainForm.ucDistributions1.Clear();
				Program.fMainForm.ucGroups1.Clear();
				Program.fMainForm.ucInterests1.Clear();
				ResetAuswahl();
				Program.fMainForm.EnableControlsInternDB();
				Program.fMainForm.ShowStatus();
			}

		}

		#endregion

		/// <summary>
		/// Besides the designer components, the two selection dialogs kept in fields are disposed
		/// here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			if (disposing)
			{
				if (fSelectRecords != null)
				{
					fSelectRecords.Dispose();
					fSelectRecords = null;
				}
				if (fSelectExtended != null)
				{
					fSelectExtended.Dispose();
					fSelectExtended = null;
				}
			}
			base.Dispose(disposing);
		}


		//HINWEIS: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
		//Sie kann mit dem Windows Form-Designer modifiziert werden.
		//Verwenden Sie nicht den Code-Editor zur Bearbeitung.
		public KSGridMain grdAdressen;
		private KS.DBImport.DBImport dbImport1;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.grdAdressen = new KSGridMain();
			this.dbImport1 = new KS.DBImport.DBImport();
			this.SuspendLayout();
			//
			//grdAdressen
			//
			this.grdAdressen.AllowAddNew = true;
			this.grdAdressen.AllowCopy = true;
			this.grdAdressen.AllowDelete = true;
			this.grdAdressen.AllowEdit = false;
			this.grdAdressen.AllowExport = true;
			this.grdAdressen.AllowPrint = true;
			this.grdAdressen.BackColor = System.Drawing.SystemColors.Control;
			this.grdAdressen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdAdressen.IniFilename = null;
			this.grdAdressen.Location = new System.Drawing.Point(0, 0);
			this.grdAdressen.MaxRecords = 0;
			this.grdAdressen.MaxRecordsVisible = true;
			this.grdAdressen.Name = "grdAdressen";
			this.grdAdressen.ODBCConn = null;
			this.grdAdressen.OLEDBConn = null;
			this.grdAdressen.SelectionToolbarVisible = false;
			this.grdAdressen.Size = new System.Drawing.Size(534, 378);
			this.grdAdressen.SQLConn = null;
			this.grdAdressen.TabIndex = 1;
			this.grdAdressen.Title = "";
			this.grdAdressen.Title2 = "";
			this.grdAdressen.Title3 = "";
			this.grdAdressen.TitleVisible = false;
			//
			//dbImport1
			//
			this.dbImport1.AllowDBFTypeBulkMailer = true;
			this.dbImport1.DefaultMappingFilename = "";
			//
			//ucAdressen
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdAdressen);
			this.Name = "ucAdressen";
			this.Size = new System.Drawing.Size(534, 378);
			this.Load += new System.EventHandler(this.ucAdressen_Load);
			this.ResumeLayout(false);
		}
	}
}
