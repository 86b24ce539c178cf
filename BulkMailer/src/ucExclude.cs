/*
 * A user control that shows the exclusion list in a grid and links the grid's events to the
 * exclusion database held in Program.ExcludeDB. Every query is built by GetSQL, which joins the
 * search condition kept in SearchWhere with the condition from the main form's
 * ucExcludeSelection1. Requery and SetMaxRecordsTotal both use that same WHERE text, so the listed
 * rows and the total count agree. OpenExcludeDB must run first: it connects, updates the schema,
 * binds the grid to the OLE DB connection and clears old search state. Grid deletes and saves go
 * to custom handlers attached in the Load event, and ImportExclude adds rows in bulk and logs the
 * rows it skips.
 */
using Janus.Windows.GridEX;
using Janus.Windows.UI;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BulkMailer.BL;
using KS.Common;
using KS.DBImport;
using KS.VisualStyles;

namespace BulkMailer
{
	public class ucExclude : VistaControl
	{
		/// <summary>
		/// Created on the first Select click and then reused; ResetAuswahl and Dispose dispose it
		/// and set it back to null.
		/// </summary>
		public frmSearchExclude fSearchExclude;

		public frmSelectExtended fSearchExtendedExclude;

		private IContainer components;

		public KSGridMain grdExclude;

		/// <summary>
		/// Condition text without the WHERE keyword; empty means no search condition. GetSQLWhere
		/// joins it with AND to the selection control's condition.
		/// </summary>
		private string SearchWhere = "";

		public ucExclude()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Clears the main form's Esc flag so that CancelDelete sees only an Esc pressed during
		/// this delete.
		/// </summary>
		private void GrdExclude_BeforeDelete(object sender, CancelEventArgs e)
		{
			Program.fMainForm.bEscPressed = false;
		}

		private void GrdExclude_CancelDelete(object sender, CancelEventArgs e)
		{
			e.Cancel = Program.fMainForm.bEscPressed;
		}

		private void GrdExclude_DeletingRecord(object sender, KSGridMain.DeletingRecordEventArgs e)
		{
			// A row whose ID is 0 runs no delete statement and leaves e.Cancel unset.
			int ID = e.Row["ID"].SafeInt();
			if (ID != 0)
			{
				try
				{
					Program.ExcludeDB.ExecuteUpdateSQL(string.Concat("delete from Exclude WHERE ID=", ID.ToString()));
				}
				catch (Exception exception1)
				{
					Exception exception = exception1;
					Program.ErrMsgBox(exception.Message);
					// Cancelling tells the grid that the database delete failed, so the row is
					// kept.
					e.Cancel = true;
				}
			}
		}

		private void GrdExclude_UpdatingRecord(object sender, KSGridMain.UpdatingRecordEventArgs e)
		{
			// Only Email and Reason go into the Exclude object. Inserts call InsertExclude and
			// other updates call UpdateExclude with the row's ID. Any failure brings the Exclude
			// tab forward, shows the message and cancels the grid update, and the finally block
			// disposes the object in every case.
			Exclude exclude = null;
			try
			{
				exclude = new Exclude(Program.ExcludeDB);
				exclude.Email = e.Row.Cells["Email"].Value.SafeString();
				exclude.Reason = e.Row.Cells["Reason"].Value.SafeString();
				int ID = e.Row.Cells["ID"].Value.SafeInt();
				if (e.UpdateType == KSGridMain.UpdateTypes.InsertRecord)
				{
					// The creation time is written only into the grid cell, not into the Exclude
					// object.
					e.Row.Cells["created"].Value = DateTime.Now;
					exclude.InsertExclude();
				}
				else
				{
					exclude.UpdateExclude(ID);
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				Program.fMainForm.SelectTab(frmMain.enuTabPages.Exclude);
				Program.ErrMsgBox(exception.Message);
				e.Cancel = true;
			}
			finally
			{
				if (exclude != null)
				{
					exclude.Dispose();
				}
			}
		}

		private void grdExclude_AfterDelete()
		{
			// The total shrinks after a delete, so the count is recomputed and shown again.
			this.SetMaxRecordsTotal(true);
		}

		private void grdExclude_AfterRequery()
		{
			// Recomputes the total after any requery so it matches the current filter.
			this.SetMaxRecordsTotal(true);
		}

		private void grdExclude_EditRecord()
		{
			this.EditExclude(false);
		}

		private void grdExclude_MaxRecordsChanged()
		{
			// The TOP clause in GetSQL depends on MaxRecords, so the list has to be loaded again.
			this.Requery();
		}

		private void grdExclude_NewRecord()
		{
			this.EditExclude(true);
		}

		private void grdExclude_ProgressChange(int PercentDone, string Status)
		{
			Program.fMainForm.ShowStatus(Status, true);
			Program.fMainForm.ShowProgress(PercentDone);
		}

		/// <summary>
		/// Clears only the search condition and the grid's own filter. The ucExcludeSelection1
		/// condition still applies through GetSQLWhere. Select All is then disabled because there
		/// is nothing left to clear.
		/// </summary>
		private void grdExclude_SelectAllClicked()
		{
			this.SearchWhere = "";
			this.grdExclude.GRD.RootTable.ApplyFilter(null);
			this.grdExclude.cmdSelectAll.Enabled = InheritableBoolean.False;
			this.Requery();
		}

		/// <summary>
		/// On OK, the dialog's SQL replaces any earlier search condition rather than adding to it.
		/// The grid's built-in filter mode and its button are turned off, the list is reloaded, and
		/// Select All is enabled so the search can be undone.
		/// </summary>
		private void grdExclude_SelectClicked()
		{
			if (this.fSearchExclude == null)
			{
				this.fSearchExclude = new frmSearchExclude();
			}
			this.VisualStyleManager1.AddControl(this.fSearchExclude, true);
			this.fSearchExclude.ShowDialog(this);
			if (this.fSearchExclude.bOK)
			{
				this.SearchWhere = this.fSearchExclude.GetSQL();
				this.grdExclude.GRD.FilterMode = FilterMode.None;
				this.grdExclude.cmdFilter.Checked = InheritableBoolean.False;
				this.Requery();
				this.grdExclude.cmdSelectAll.Enabled = InheritableBoolean.True;
			}
		}

		private void grdExclude_SelectExtendedClicked()
		{
			object rootTable = this.grdExclude.GRD.RootTable;
			// Does nothing while the grid has no root table. The default query folder is set only
			// when the dialog is first created, but InitDialog runs before every display against
			// the current grid.
			if (rootTable != null)
			{
				if (this.fSearchExtendedExclude == null)
				{
					this.fSearchExtendedExclude = new frmSelectExtended();
					this.fSearchExtendedExclude.QueryFilesDefaultDir = Program.Project.ProfileDir;
				}
				this.VisualStyleManager1.AddControl(this.fSearchExtendedExclude, true);
				this.fSearchExtendedExclude.InitDialog(this.grdExclude.GRD, frmSelectExtended.DBTypes.Access);
				this.fSearchExtendedExclude.ShowDialog(this);
				if (this.fSearchExtendedExclude.bOK)
				{
					this.grdExclude.GRD.FilterMode = FilterMode.None;
					this.grdExclude.cmdFilter.Checked = InheritableBoolean.False;
					this.SearchWhere = this.fSearchExtendedExclude.GetSQL();
					this.Requery();
					this.grdExclude.cmdSelectAll.Enabled = InheritableBoolean.True;
				}
			}
		}

		private void grdExclude_StatusChange(string Status, bool WaitCursor)
		{
			Program.fMainForm.ShowStatus(Status, true);
		}

		private void InitializeComponent()
		{
			this.grdExclude = new KSGridMain();
			base.SuspendLayout();
			this.grdExclude.AllowAddNew = false;
			this.grdExclude.AllowCopy = true;
			this.grdExclude.AllowDelete = true;
			this.grdExclude.AllowEdit = false;
			this.grdExclude.AllowExport = true;
			this.grdExclude.AllowPrint = true;
			this.grdExclude.BackColor = SystemColors.Control;
			this.grdExclude.Dock = DockStyle.Fill;
			this.grdExclude.IniFilename = null;
			this.grdExclude.Location = new System.Drawing.Point(0, 0);
			this.grdExclude.MaxRecords = 0;
			this.grdExclude.MaxRecordsVisible = true;
			this.grdExclude.Name = "grdExclude";
			this.grdExclude.ODBCConn = null;
			this.grdExclude.OLEDBConn = null;
			this.grdExclude.SelectionToolbarVisible = true;
			this.grdExclude.Size = new System.Drawing.Size(513, 299);
			this.grdExclude.SQLConn = null;
			this.grdExclude.TabIndex = 1;
			this.grdExclude.Title = "";
			this.grdExclude.Title2 = "";
			this.grdExclude.Title3 = "";
			this.grdExclude.TitleVisible = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.grdExclude);
			base.Name = "ucExclude";
			base.Size = new System.Drawing.Size(513, 299);
			base.Load += new EventHandler(this.ucExclude_Load);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Returns true whenever the user confirms the file dialog, even if no file was created,
		/// and false on cancel. If the chosen path is the open exclusion database (compared
		/// case-insensitively), that connection is closed before the new database is created there.
		/// The new file is opened and options are saved only if it exists afterwards.
		/// </summary>
		public bool NewExcludeDB()
		{
			string Filename;
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Title = BulkMailer.Properties.Resources.S28;
			saveFileDialog.InitialDirectory = Program.Project.ProfileDir;
			saveFileDialog.Filter = BulkMailer.Properties.Resources.S29;
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.DefaultExt = "mdb";
			saveFileDialog.FileName = "Exclude.mdb";
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				Filename = saveFileDialog.FileName;
				saveFileDialog.Dispose();
				// Repaints this control after the dialog closes, before the longer database work
				// starts.
				base.Update();
				if (Filename.ToLower() == Program.Project.dbExcludePath.ToLower())
				{
					Program.ExcludeDB.Disconnect();
				}
				clsAddressDB _clsAddressDB = new clsAddressDB();
				_clsAddressDB.NewExcludeDB(Filename);
				if (HelperFunctions.FileExists(Filename))
				{
					this.OpenExcludeDB(Filename);
					Program.Project.SaveOptions();
				}
				Program.fMainForm.SelectTab(frmMain.enuTabPages.Exclude);
				return true;
			}
			else
			{
				saveFileDialog.Dispose();
				return false;
			}
		}

		/// <summary>
		/// A failed connect shows the error, clears the status and returns false, and the stored
		/// path stays unchanged. After a successful connect the schema is updated and the grid
		/// settings are written and read back. ResetAuswahl runs before the first query so the
		/// previous file's search does not apply. It runs again after OpenSQL because it enables
		/// the Select buttons only once the grid has a root table.
		/// </summary>
		public bool OpenExcludeDB(string Filename)
		{
			Program.fMainForm.ShowStatus(BulkMailer.Properties.Resources.Load_Exclude, true);
			Program.ExcludeDB.Filename = Filename;
			try
			{
				Program.ExcludeDB.Connect();
			}
			catch (Exception exception)
			{
				Program.ErrMsgBox(exception.Message);
				Program.fMainForm.ShowStatus();
				return false;
			}
			(new clsUpdateDB()).UpdateExcludeDB(Program.ExcludeDB.DBConn);
			this.grdExclude.WriteINI();
			this.grdExclude.ReadINIMaxRecords();
			this.ResetAuswahl();
			this.grdExclude.ConnectionType = KSGridMain.ConnectionTypes.ctOLEDB;
			this.grdExclude.OLEDBConn = Program.ExcludeDB.DBConn;
			// Computes the count without a display refresh; the grid is loaded just after.
			this.SetMaxRecordsTotal(false);
			this.grdExclude.OpenSQL(this.GetSQL(true), "Exclude", "ID", false);
			initGrids.InitGRDExclude();
			this.grdExclude.ReadINI();
			this.grdExclude.TitleVisible = true;
			this.grdExclude.Title = BulkMailer.Properties.Resources.ExclusionList;
			this.grdExclude.Title2 = Filename;
			this.grdExclude.Title3 = "";
			this.ResetAuswahl();
			Program.Project.dbExcludePath = Filename;
			Program.fMainForm.ShowStatus();
			return true;
		}

		/// <summary>
		/// Custom delete and update make the grid raise DeletingRecord and UpdatingRecord instead
		/// of writing the data itself. The handlers reach Program.fMainForm, so they are attached
		/// only at run time, not in the designer.
		/// </summary>
		private void ucExclude_Load(object sender, EventArgs e)
		{
			this.grdExclude.bCustomDelete = true;
			this.grdExclude.bCustomUpdate = true;
			this.grdExclude.AllowAddNew = true;
			this.grdExclude.SelectionToolbarVisible = true;
			this.grdExclude.cmdFilter.Visible = InheritableBoolean.True;
			if (!base.DesignMode)
			{
				this.grdExclude.DialogTitle = Program.DialogTitle;
				this.grdExclude.AfterRequery += new KSGridMain.AfterRequeryEventHandler(this.grdExclude_AfterRequery);
				this.grdExclude.EditRecord += new KSGridMain.EditRecordEventHandler(this.grdExclude_EditRecord);
				this.grdExclude.NewRecord += new KSGridMain.NewRecordEventHandler(this.grdExclude_NewRecord);
				this.grdExclude.ProgressChange += new KSGridMain.ProgressChangeEventHandler(this.grdExclude_ProgressChange);
				this.grdExclude.StatusChange += new KSGridMain.StatusChangeEventHandler(this.grdExclude_StatusChange);
				this.grdExclude.BeforeDelete += new EventHandler<CancelEventArgs>(this.GrdExclude_BeforeDelete);
				this.grdExclude.DeletingRecord += new EventHandler<KSGridMain.DeletingRecordEventArgs>(this.GrdExclude_DeletingRecord);
				this.grdExclude.CancelDelete += new EventHandler<CancelEventArgs>(this.GrdExclude_CancelDelete);
				this.grdExclude.AfterDelete += new KSGridMain.AfterDeleteEventHandler(this.grdExclude_AfterDelete);
				this.grdExclude.UpdatingRecord += new EventHandler<KSGridMain.UpdatingRecordEventArgs>(this.GrdExclude_UpdatingRecord);
				this.grdExclude.SelectClicked += new KSGridMain.SelectClickedEventHandler(this.grdExclude_SelectClicked);
				this.grdExclude.SelectExtendedClicked += new KSGridMain.SelectExtendedClickedEventHandler(this.grdExclude_SelectExtendedClicked);
				this.grdExclude.SelectAllClicked += new KSGridMain.SelectAllClickedEventHandler(this.grdExclude_SelectAllClicked);
				this.grdExclude.MaxRecordsChanged += new KSGridMain.MaxRecordsChangedEventHandler(this.grdExclude_MaxRecordsChanged);
				// Any change in the main form's selection control reloads the list with its new
				// condition.
				Program.fMainForm.ucExcludeSelection1.CheckedChanged += new EventHandler(this.ucExcludeSelection1_CheckedChanged);
			}
		}

		private void ucExcludeSelection1_CheckedChanged(object sender, EventArgs e)
		{
			this.Requery();
		}

		public void EditExclude(bool bNew)
		{
			Program.fMainForm.SelectTab(frmMain.enuTabPages.Exclude);
			// Editing needs a current row (RowIndex of 0 or more). A new record uses ID 0.
			if (bNew || this.grdExclude.RowIndex >= 0)
			{
				Program.CursorWait();
				frmExcludeMaske _frmExcludeMaske = new frmExcludeMaske();
				this.VisualStyleManager1.AddControl(_frmExcludeMaske, true);
				int ID = 0;
				if (!bNew)
				{
					ID = this.grdExclude.CurrentValue("ID").SafeInt();
				}
				// If Edit returns false, the form is disposed without being shown.
				if (!_frmExcludeMaske.Edit(ID))
				{
					_frmExcludeMaske.Dispose();
				}
				else
				{
					Program.CursorDefault();
					_frmExcludeMaske.ShowDialog(this);
					if (_frmExcludeMaske.bOK)
					{
						// A new row is located by the ID the form reports, and the total is
						// recomputed. An edit reloads only the current row.
						if (bNew)
						{
							this.grdExclude.FindNewRow(_frmExcludeMaske.ID);
							this.SetMaxRecordsTotal(true);
						}
						else
						{
							this.grdExclude.RequeryCurrentRow();
						}
					}
					_frmExcludeMaske.Dispose();
					base.Update();
					// Errors from refreshing or focusing the grid are ignored.
					try
					{
						this.grdExclude.GRD.Refresh();
						this.grdExclude.GRD.Focus();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		public string GetSQL(bool bTOP)
		{
			string sQLWhere = this.GetSQLWhere();
			// Example: MaxRecords 500, bTOP true, SearchWhere "Reason='x'" and an empty selection
			// condition give "select TOP 500 * from Exclude WHERE Reason='x'". With MaxRecords 0
			// or bTOP false, the TOP part is left out.
			sQLWhere = (!(bTOP && this.grdExclude.MaxRecords > 0) ? string.Concat("select * from Exclude", sQLWhere) : string.Concat(new string[] { "select TOP ", this.grdExclude.MaxRecords.ToString(), " * from Exclude", sQLWhere }));
			return sQLWhere;
		}

		/// <summary>
		/// Returns an empty string when neither condition is set; otherwise the result starts with
		/// a space so it can be appended straight to a FROM clause. Example: search "A" and
		/// selection "B" give " WHERE A AND B".
		/// </summary>
		public string GetSQLWhere()
		{
			string searchWhere = this.SearchWhere;
			string sQL = Program.fMainForm.ucExcludeSelection1.GetSQL();
			if (sQL != "")
			{
				if (searchWhere != "")
				{
					searchWhere = string.Concat(searchWhere, " AND ");
				}
				searchWhere = string.Concat(searchWhere, sQL);
			}
			if (searchWhere != "")
			{
				searchWhere = string.Concat(" WHERE ", searchWhere);
			}
			return searchWhere;
		}

		/// <summary>
		/// The dialog maps source columns to EMail, created and Reason. On OK, each row is handled
		/// as follows. A blank email counts as invalid. An email already in the table counts as a
		/// duplicate. A failed lookup or insert counts as an error. Every other row is inserted.
		/// Each skipped row is written to ImportErrors.csv in the project's data folder.
		/// </summary>
		public void ImportExclude()
		{
			Program.fMainForm.SelectTab(frmMain.enuTabPages.Exclude);
			ImportDialog importDialog = new ImportDialog();
			importDialog.Text = BulkMailer.Properties.Resources.S20;
			importDialog.DefaultMappingFilename = string.Concat(Program.Project.ProfileDir, "LastExcludeImport.imp");
			importDialog.AddDBField("EMail", BulkMailer.Properties.Resources.C_ADBF_EMail, true);
			importDialog.AddDBField("created", BulkMailer.Properties.Resources.S21, false);
			importDialog.AddDBField("Reason", BulkMailer.Properties.Resources.S22, false);
			importDialog.ShowDialog();
			if (importDialog.DialogResult == DialogResult.OK)
			{
				int rowsDone = 0;
				int inserted = 0;
				int count = 0;
				int invalid = 0;
				int duplicates = 0;
				int errors = 0;
				string assignedField = "";
				SQLBuilder sQLBuilder = null;
				try
				{
					try
					{
						sQLBuilder = new SQLBuilder("Exclude", Program.ExcludeDB.DBConn, null);
						sQLBuilder.AddColumn("Email", SQLBuilderTypes.sbString, true, 255, null);
						sQLBuilder.AddColumn("Reason", SQLBuilderTypes.sbString, true, 255, null);
						sQLBuilder.AddColumn("created", SQLBuilderTypes.sbDate, true, 255, null);
						Program.fMainForm.ShowStatus(BulkMailer.Properties.Resources.S23, true);
						Program.fMainForm.ShowProgress(0);
						inserted = 0;
						// The progress calculation divides by count inside the loop, which never
						// runs when count is 0. Example: with 3 rows, progress shows 33, 66 and
						// then 100.
						count = importDialog.DS.Tables[0].Rows.Count;
						LogFile logFile = new LogFile();
						string logLine = "";
						logFile.FileName = string.Concat(Program.Project.DataDir, "ImportErrors.csv");
						logFile.OpenLogFile(false);
						logLine = string.Concat(Strings.QuotedString("Line"), ",", Strings.QuotedString("Email"), ",", Strings.QuotedString("Errors"));
						logFile.AddLogLine(logLine);
						// Cleared first so that an Esc pressed earlier does not stop the import.
						// An Esc pressed during the import stops it after the current row.
						Program.fMainForm.bEscPressed = false;
						foreach (DataRow row in importDialog.DS.Tables[0].Rows)
						{
							// Clears the previous row's values before this row's values are added.
							sQLBuilder.ResetData();
							string email = ObjectExtensions.SafeString(row[importDialog.ImportFields.FindFieldname("EMail").AssignedField]).Trim();
							if (email == "")
							{
								// Log lines are numbered from 1, so the first data row (rowsDone = 0)
								// is logged as line 1. A blank or all-space address is counted as
								// invalid.
								logLine = string.Concat(((rowsDone + 1)).ToString(), ",", Strings.QuotedString(email), ",", Strings.QuotedString("invalid email address"));
								logFile.AddLogLine(logLine);
								invalid++;
							}
							else
							{
								assignedField = importDialog.ImportFields.FindFieldname("Reason").AssignedField;
								// An unmapped Reason becomes an empty string. An unmapped or
								// non-date created value becomes null.
								object reason = (assignedField == "" ? string.Empty : ObjectExtensions.SafeString(row[assignedField]));
								assignedField = importDialog.ImportFields.FindFieldname("created").AssignedField;
								object created = (assignedField == "" ? null : (ObjectExtensions.IsDate(row[assignedField]) ? row[assignedField] : null));
								sQLBuilder.AddValue("Email", email);
								sQLBuilder.AddValue("Reason", reason);
								sQLBuilder.AddValue("created", created);
								bool bInsert = true;
								try
								{
									// Each insert runs before the next row's lookup, so a repeated
									// address within the same file is inserted once and then
									// counted as a duplicate.
									int existingID = ObjectExtensions.SafeInt(Program.ExcludeDB.ExecuteScalar(string.Concat("select id from Exclude where email=", Strings.ConvertNullSQL(email))));
									if (existingID > 0)
									{
										logLine = (rowsDone + 1).ToString()+ "," + Strings.QuotedString(email) + "," + Strings.QuotedString("duplicate email address");
										logFile.AddLogLine(logLine);
										duplicates ++;
										bInsert = false;
									}
								}
								catch(Exception exception)
								{
									logLine = (rowsDone+1).ToString() + "," + Strings.QuotedString(email) + "," + Strings.QuotedString(exception.Message);
									logFile.AddLogLine(logLine);
									errors++;
									bInsert = false;
								}
								if (bInsert)
								{
									try
									{
										sQLBuilder.OLEDBInsertCommandObject(false).ExecuteNonQuery();
										inserted ++;
									}
									catch(Exception exception1)
									{
										logLine = (rowsDone+1).ToString() + "," + Strings.QuotedString(email) + "," + Strings.QuotedString(exception1.Message);
										logFile.AddLogLine(logLine);
										errors ++;
									}
								}
							}
							rowsDone ++;
							Program.fMainForm.ShowProgress(rowsDone*100/count);

							if (Program.fMainForm.bEscPressed)
							{
								break;
							}
						}
						// Set to null after disposal so the finally block does not dispose it
						// again.
						if (sQLBuilder != null)
						{
							sQLBuilder.Dispose();
							sQLBuilder = null;
						}
						Program.fMainForm.ShowProgress(100);
						Program.fMainForm.ShowStatus();
						Program.fMainForm.SelectTab(frmMain.enuTabPages.Exclude);
						this.grdExclude.Requery();
						// Reports inserted rows against all rows in the file, even if Esc stopped
						// the import early. The invalid, duplicate and error lines appear only
						// when their counts are not zero.
						string summary =string.Format(BulkMailer.Properties.Resources.S24,inserted.ToString("n0"),count.ToString("n0"))+"\r\n" ;
						if (invalid > 0)
						{
							summary = summary+"\r\n" + string.Format(BulkMailer.Properties.Resources.S25, invalid.ToString("n0"));
						}
						if (duplicates > 0)
						{
							summary =summary+ "\r\n" + string.Format(BulkMailer.Properties.Resources.S26, duplicates.ToString("n0"));
						}

						if (errors > 0)
						{
							summary =summary+ "\r\n" + string.Format(BulkMailer.Properties.Resources.S27, errors.ToString("n0"));
						}

						Program.InfoMsgBox(summary);
					}
					catch (Exception exception2)
					{
						Program.ErrMsgBox(exception2.Message);
					}
				}
				finally
				{
					if (sQLBuilder != null)
					{
						sQLBuilder.Dispose();
					}
					if (importDialog != null)
					{
						importDialog.Dispose();
					}
				}
			}
			else
			{
				importDialog.Dispose();
			}
		}

		/// <summary>
		/// The connection is closed while the file at dbExcludePath is maintained, then reopened
		/// and the grid reloaded. Any failure is shown as a message.
		/// </summary>
		public void MaintainDB()
		{
			try
			{
				Program.ExcludeDB.Disconnect();
				(new clsCompactDB()).MaintainDB(Program.Project.dbExcludePath);
				Program.ExcludeDB.Connect();
				this.grdExclude.Requery();
			}
			catch (Exception exception)
			{
				Program.ErrMsgBox(exception.Message);
			}
		}

		/// <summary>
		/// Also disposes the search dialogs that were created on first use.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			if (disposing)
			{
				if (this.fSearchExclude != null)
				{
					this.fSearchExclude.Dispose();
					this.fSearchExclude = null;
				}
				if (this.fSearchExtendedExclude != null)
				{
					this.fSearchExtendedExclude.Dispose();
					this.fSearchExtendedExclude = null;
				}
			}
			base.Dispose(disposing);
		}

		public void Requery()
		{
			// The count is computed before the grid reloads, so the total is ready when the grid
			// shows the records.
			Program.fMainForm.ShowStatus(BulkMailer.Properties.Resources.Load_Exclude, true);
			this.SetMaxRecordsTotal(false);
			this.grdExclude.OpenSQL(this.GetSQL(true), "Exclude", "ID", true);
			Program.fMainForm.ShowStatus();
		}

		/// <summary>
		/// Enables Select and Select Extended only when the grid has a root table, and always
		/// disables Select All. Removes both the grid filter and every search condition. Disposes
		/// the search dialogs so the next search starts with new instances.
		/// </summary>
		public void ResetAuswahl()
		{
			bool hasRootTable = this.grdExclude.GRD.RootTable != null;
			this.grdExclude.cmdSelect.Enabled = Program.JanusBool(hasRootTable);
			this.grdExclude.cmdSelectExtended.Enabled = Program.JanusBool(hasRootTable);
			this.grdExclude.cmdSelectAll.Enabled = InheritableBoolean.False;
			if (this.grdExclude.GRD.RootTable != null)
			{
				this.grdExclude.GRD.RootTable.ApplyFilter(null);
			}
			Program.fMainForm.ucExcludeSelection1.ResetSearch();
			this.SearchWhere = "";
			if (this.fSearchExclude != null)
			{
				this.fSearchExclude.Dispose();
				this.fSearchExclude = null;
			}
			if (this.fSearchExtendedExclude != null)
			{
				this.fSearchExtendedExclude.Dispose();
				this.fSearchExtendedExclude = null;
			}
		}

		private void SetMaxRecordsTotal(bool bRefresh)
		{
			// -1 is stored when MaxRecords is 0 (no limit) or when the count query fails. Example:
			// MaxRecords 100 with 2500 matching rows stores 2500, which is counted with the same
			// WHERE text as the list.
			int recCount = -1;
			if (this.grdExclude.MaxRecords > 0)
			{
				try
				{
					recCount = ObjectExtensions.SafeInt(Program.ExcludeDB.ExecuteScalar(string.Concat("select Count(ID) from Exclude", this.GetSQLWhere())), -1);
				}
				catch (Exception)
				{
				}
			}
			this.grdExclude.MaxRecordsTotal = recCount;
			if (bRefresh)
			{
				this.grdExclude.RefreshRecordCount();
			}
		}

		public void UpdateData()
		{
			// Commits a pending cell edit only while the grid is in edit mode.
			if (this.grdExclude.GRD.EditMode == EditMode.EditOn)
			{
				this.grdExclude.GRD.UpdateData();
			}
		}
	}
}
