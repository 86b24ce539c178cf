/*
 * Previews the outbox mails that share one TempGUID and lets the user edit each one's name, email,
 * subject, attachments and body before they are kept or thrown away. Load opens the grid through
 * OpenDatabase and wires the events. Each row change restarts a 250 ms timer, and its tick calls
 * ShowDetails to load the current row into the subject control and the HTML editor. Edits mark a
 * hidden Dummy cell as changed, so the grid hands the row to GrdPreview_UpdatingRecordAsync, which
 * writes the body files and the Mails row. Send clears TempGUID on the rows; any other close
 * deletes the rows and their body files.
 */
using System;
using KS.Common;
using KS.VisualStyles;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Threading.Tasks;
using System.ComponentModel;
using Janus.Windows.GridEX;
using BulkMailer.BL;

namespace BulkMailer
{
	public partial class frmCompilePreview : VistaWindow
	{
		/// <summary>
		/// False while a record is being saved or loaded. GRD_CurrentCellChanging cancels cell
		/// moves while it is false, and KshtmlEdit1_ContentChanged ignores editor changes then, so
		/// loading a body does not mark the row dirty.
		/// </summary>
		public bool EnableMove = true;
	
		/// <summary>
		/// The HTML editor is created here, not by the designer, and Dispose releases it
		/// explicitly. BringToFront puts it first in the z-order, so with Dock Fill it takes the
		/// space the other docked controls in the container leave over.
		/// </summary>
		public frmCompilePreview()
		{
			InitializeComponent();
			KshtmlEdit1 = new KSHTMLEdit();
			KshtmlEdit1.Name = "KshtmlEdit1";
			// This font stays in place only until SetEditorFonts applies the project settings.
			KshtmlEdit1.PlaintextFont = new System.Drawing.Font("Times New Roman", 12F);
			this.uiPanelHTMLContainer.Controls.Add(this.KshtmlEdit1);
			this.KshtmlEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.KshtmlEdit1.BringToFront();
		}

		/// <summary>
		/// Awaits the editor's own setup before SetEditorFonts assigns fonts to it.
		/// </summary>
		public async Task InitDialogAsync()
		{
			await KshtmlEdit1.InitDialog();
			SetEditorFonts();
		}
		
		#region  Windows Form Designer generated code 

		/// <summary>
		/// Set only by cmdSendMail_Click; frmCompilePreview_Closing deletes the temporary records
		/// whenever it is still false.
		/// </summary>
		public bool bOK;
		public string MailingName;
		/// <summary>
		/// Selects the rows this preview works on, so it must be set before Load runs OpenDatabase;
		/// a null value is queried as an empty string.
		/// </summary>
		public string TempGUID;
		
		#endregion

		#region  Form Events 
		/// <summary>
		/// Set by the Send and Cancel buttons so that row changes during closing no longer restart
		/// the detail timer.
		/// </summary>
		bool bClosing;

		/// <summary>
		/// True during Load so that ShowDetails returns at once while the grid is still being
		/// filled.
		/// </summary>
		bool bInitializing = false;
		/// <summary>
		/// Reads, writes, stores and deletes the body files that the BodyFilePath and
		/// PlaintextFilePath columns point to.
		/// </summary>
		clsOutbox cOutbox;
		
		/// <summary>
		/// The formatting and cell-move handlers are attached before OpenDatabase fills the grid;
		/// the update, delete and change handlers are attached only after bInitializing is cleared.
		/// </summary>
		private void frmCompilePreview_Load(object sender, System.EventArgs e)
		{
			bClosing = false;
			bInitializing = true;

			grdPreview.DialogTitle = Program.DialogTitle;
			grdPreview.SelectionToolbarVisible = false;
			grdPreview.GRD.ImageList = ImageList1;
			grdPreview.TitleVisible = false;
			grdPreview.AllowAddNew = false;
			
			grdPreview.cmdEditRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.cmdNewRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.cmdGroup.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.cmdGroupCollapse.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.cmdGroupExpand.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.cmdRequery.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.cmdFieldlist.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.cmdExport.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.Separator6.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.cmdFilter.Visible = Janus.Windows.UI.InheritableBoolean.True;
			grdPreview.ToolBar1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.ToolBar1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.ToolBar1.FullRow = true;
			grdPreview.GRD.ColumnAutoResize = true;
			
			Program.CursorWait();
			AutoSizeSplitter();
			cOutbox = new clsOutbox();

			grdPreview.GRD.FormattingRow += FormattingRow;
			grdPreview.GRD.CurrentCellChanging += GRD_CurrentCellChanging;
			OpenDatabase();

			grdPreview.cmdEditRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.cmdNewRecord.Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdPreview.ToolBar1.FullRow = true;
			ShowRecordCount();
			bInitializing = false;

			grdPreview.UpdateEditMenu += UpdateEditMenu;
			ucSubject1.UpdateEditMenu += UpdateEditMenu;
			KshtmlEdit1.UpdateEditMenu += UpdateEditMenu;

			grdPreview.bCustomUpdate = true;
			grdPreview.UpdatingRecordAsync += GrdPreview_UpdatingRecordAsync;
			grdPreview.GRD.UpdateOnLeave = false; // important for databinding!

			grdPreview.bCustomDelete = true;
			grdPreview.BeforeDelete += GrdPreview_BeforeDelete;
			grdPreview.DeletingRecord += GrdPreview_DeletingRecord;
			grdPreview.AfterDelete += grdPreview_AfterDelete;

			grdPreview.RowChange += grdPreview_RowChange;
			KshtmlEdit1.ContentChanged += KshtmlEdit1_ContentChanged;
			ucSubject1.txtSubject.TextChanged += txtSubject_TextChanged;
			ucSubject1.txtAttachments.TextChanged += txtAttachments_TextChanged;
		}
		
		/// <summary>
		/// Returns the key after the first '&amp;' in a caption. For example, "Sen&amp;d" gives
		/// 'd', which is upper-cased to 'D' and parsed as Keys.D. Null, empty, a trailing '&amp;',
		/// or a following character that is not a letter or digit gives Keys.None.
		/// </summary>
		private Keys GetHotkeyFromText(string text)
		{
			if (string.IsNullOrEmpty(text))
				return Keys.None;

			int i = text.IndexOf('&');
			if (i == -1 || i == text.Length - 1)
				return Keys.None;

			char c = text[i + 1];
			c = char.ToUpperInvariant(c);

			if (char.IsLetterOrDigit(c))
				return (Keys)Enum.Parse(typeof(Keys), c.ToString(), true);
			return Keys.None;
		}


		/// <summary>
		/// The hotkeys are read from the button captions once, at show time, so caption changes
		/// made later are not picked up.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Hotkeys für cmdSendMail und cmdCancel erfassen
			Keys hotkeyOK = GetHotkeyFromText(this.cmdSendMail.Text);
			Keys hotkeyCancel = GetHotkeyFromText(this.cmdCancel.Text);

			// KeyDown-Handler direkt am WebView2-Control
			this.KshtmlEdit1.WebviewControl.KeyDown += (s, e2) =>
			{
				// ESC
				if (e2.KeyCode == Keys.Escape ||
						// Alt+<Cancel-Hotkey>
						(hotkeyCancel != Keys.None && e2.KeyCode == hotkeyCancel && (ModifierKeys & Keys.Alt) != 0))
				{
					e2.Handled = true;
					// cmdCancel carries DialogResult.Cancel, so its click closes the dialog and
					// Closing removes the temporary records.
					this.cmdCancel.PerformClick();
				}
				else
				// Alt+<OK-Hotkey>
				if (hotkeyOK != Keys.None && e2.KeyCode == hotkeyOK && (ModifierKeys & Keys.Alt) != 0)
				{
					e2.Handled = true;
					this.cmdSendMail.PerformClick();
				}
			};

			// The first detail load starts here, 250 ms after the form is shown and after Load has
			// cleared bInitializing.
			TimerSeekMailing.Enabled = true;
		}

		#endregion

		#region  Grid Functions 
		/// <summary>
		/// Saves a row in four stages: the body files, the attachments, the subject, and finally
		/// the Mails row. The row is written only if bDirty was raised. For example, editing only
		/// the HTML text in AutoText mode with no plaintext file overwrites the body file and
		/// leaves bDirty false, so no SQL runs. A failure in the first two stages cancels the
		/// update and returns with EnableMove restored.
		/// </summary>
		private async Task GrdPreview_UpdatingRecordAsync(object sender, KSGridMain.UpdatingRecordEventArgs e)
		{
			EnableMove = false;
			bool bDirty = false;

			// Name and Email are the only grid cells the user can edit, so their DataChanged flags
			// are the only direct grid edits that force a row write.
			bDirty = bDirty || e.Row.Cells["Name"].DataChanged;
			bDirty = bDirty || e.Row.Cells["Email"].DataChanged;

			string BodyFilePath = (e.Row.Cells["BodyFilePath"].Value).SafeString();
			string PlaintextFilePath= (e.Row.Cells["PlaintextFilePath"].Value).SafeString();
			
			if (KshtmlEdit1.Dirty) 
			{
				KshtmlEdit1.Dirty = false;
				ShowStatus(Properties.Resources.PREVS4);
				try
				{
					string tmp = "";
					tmp = await KshtmlEdit1.GetDocHTML();
					cOutbox.UpdateBody(BodyFilePath, tmp);
					// Outside TextOnly view, the plaintext part follows PlainTextOption. AutoText
					// removes any stored plaintext file and nulls its path. UserText stores a new
					// file the first time and overwrites it afterwards. Only the path changes set
					// bDirty.
					if (KshtmlEdit1.EditView != KSHTMLEdit.HTMLEditViews.TextOnly)
					{
						switch (KshtmlEdit1.PlainTextOption)
						{
							case KSHTMLEdit.PlainTextOptions.AutoText:
								if (PlaintextFilePath != "")
								{
									cOutbox.DeleteBody(PlaintextFilePath);
									PlaintextFilePath = "";
									e.Row.Cells["PlaintextFilePath"].Value = System.DBNull.Value;
									bDirty = true;
								}
								break;
							case KSHTMLEdit.PlainTextOptions.UserText:
								if (PlaintextFilePath == "")
								{
									string v = await KshtmlEdit1.GetPlainTextAsync();
									PlaintextFilePath = cOutbox.StoreFile(v);
									e.Row.Cells["PlaintextFilePath"].Value = Strings.ConvertNull(PlaintextFilePath);
									bDirty = true;
								}
								else
								{
									string w = await KshtmlEdit1.GetPlainTextAsync();
									cOutbox.UpdateBody(PlaintextFilePath, w);
								}
								break;
						}
					}
				}
				catch (Exception ex)
				{
					Program.ErrMsgBox(ex.Message);
					e.Cancel = true;
					ShowStatus("");
					EnableMove = true;
					return;
				}
			}
			
			if (ucSubject1.DirtyAttachment)
			{
				ShowStatus(Properties.Resources.PREVS4);
				// Attachments are stored per outbox ID, and HasAttachments is then set from
				// whether the list is non-empty, so the row must be written as well.
				int OutboxID = (e.Row.Cells["ID"].Value).SafeInt();
				OutboxAttachment oa = null;
				try
				{
					oa = new OutboxAttachment(Program.OutboxDB);
					oa.SaveAttachments(ucSubject1.Attachments, OutboxID);
				}
				catch (Exception ex)
				{
					Program.ErrMsgBox(ex.Message);
					e.Cancel = true;
					ShowStatus("");
					EnableMove = true;
					return;
				}
				finally
				{
					if (oa != null)
					{
						oa.Dispose();
					}
				}
				e.Row.Cells["HasAttachments"].Value = ucSubject1.Attachments != "";
				bDirty = true;
			}
			
			if (ucSubject1.DirtySubject)
			{
				e.Row.Cells["Betreff"].Value = Strings.ConvertNull(ucSubject1.Subject.Trim());
				bDirty = true;
			}
			
			if (bDirty)
			{
				ShowStatus(Properties.Resources.PREVS4);
				int ID = (e.Row.Cells["ID"].Value).SafeInt();
				OutboxMail om = null;
				try
				{
					// Every column is copied back from the cells, including those changed above,
					// and EmailDomain is derived from Email on each save.
					om = new OutboxMail(Program.OutboxDB);
					
					om.HasAttachments = (e.Row.Cells["HasAttachments"].Value).SafeBool();
					om.BCCCount = (e.Row.Cells["BCCCount"].Value).SafeInt();
					om.Name = (e.Row.Cells["Name"].Value).SafeString();
					om.Email = (e.Row.Cells["Email"].Value).SafeString();
					om.EmailDomain = Strings.Email2Domain(om.Email);
					om.Betreff = (e.Row.Cells["Betreff"].Value).SafeString();
					om.BodyFilePath = (e.Row.Cells["BodyFilePath"].Value).SafeString();
					om.PlaintextFilePath = (e.Row.Cells["PlaintextFilePath"].Value).SafeString();

					if (e.UpdateType == KSGridMain.UpdateTypes.InsertRecord)
					{
						om.InsertMail();
					}
					else
					{
						om.UpdateMail(ID);
					}
				}
				catch (Exception ex)
				{
					Program.ErrMsgBox(ex.Message);
					e.Cancel = true;
				}
				finally
				{
					if (om != null)
					{
						om.Dispose();
					}
				}
			}
			
			// Clearing Dummy and the editors' dirty flags keeps the same edits from being saved
			// again on the next row move.
			e.Row.Cells["Dummy"].DataChanged = false;
			ResetDataChanged();
			ShowStatus("");
			EnableMove = true;
		}

		/// <summary>
		/// Marking the hidden Dummy cell as changed makes the grid treat the current row as
		/// modified, so the custom update runs when the row is left.
		/// </summary>
		private void txtAttachments_TextChanged(object sender, EventArgs e)
		{
			SetDirty(true);
		}
		
		private void txtSubject_TextChanged(object sender, EventArgs e)
		{
			SetDirty(true);
		}
		
		/// <summary>
		/// Content changes that occur while a row is loading or saving are ignored here.
		/// </summary>
		private void KshtmlEdit1_ContentChanged(object sender, EventArgs e)
		{
			if (EnableMove)
			{
				SetDirty(true);
			}
		}
		
		/// <summary>
		/// Does nothing when the grid has no current row.
		/// </summary>
		private void SetDirty(bool bON)
		{
			if ((grdPreview.GRD.CurrentRow) != null)
			{
				grdPreview.GRD.CurrentRow.Cells["Dummy"].DataChanged = bON;
			}
		}
		
		private void GrdPreview_BeforeDelete(object sender, CancelEventArgs e)
		{
		}
		
		/// <summary>
		/// An ID of 0 skips the database delete. The body files are deleted only after the row
		/// delete has succeeded, so a failed delete keeps the files its row still points to.
		/// </summary>
		private void GrdPreview_DeletingRecord(object sender, KSGridMain.DeletingRecordEventArgs e)
		{
			int ID = (e.Row["ID"]).SafeInt();
			if (ID == 0)
			{
				return;
			}
			
			try
			{
				Program.OutboxDB.ExecuteUpdateSQL("delete from Mails WHERE ID=" + ID);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				e.Cancel = true;
				return;
			}
			cOutbox.DeleteBody((e.Row["BodyFilePath"]).SafeString());
			cOutbox.DeleteBody((e.Row["PlaintextFilePath"]).SafeString());
		}

		/// <summary>
		/// After a delete, the row that is now current is loaded and the count is refreshed;
		/// CleanOutbox runs before that.
		/// </summary>
		private async void grdPreview_AfterDelete()
		{
			ShowStatus(Properties.Resources.PREVS2);
			cOutbox.CleanOutbox();
			ResetDataChanged();
			await ShowDetails();
			ShowRecordCount();
			ShowStatus("");
		}

		private void GRD_CurrentCellChanging(object sender, CurrentCellChangingEventArgs e)
		{
			if (!EnableMove)
			{
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// A font that cannot be built from the project settings is ignored, and the editor keeps
		/// its previous font.
		/// </summary>
		private void SetEditorFonts()
		{
			try
			{
				System.Drawing.Font fNewFont = new System.Drawing.Font(Program.Project.optPlaintextFontName, Convert.ToSingle(Program.Project.optPlaintextFontSize));
				KshtmlEdit1.PlaintextFont = fNewFont;
			}
			catch (Exception)
			{
				//not really important
			}
			
			try
			{
				System.Drawing.Font fNewFont = new System.Drawing.Font(Program.Project.optHTMLSourceFontName, Convert.ToSingle(Program.Project.optHTMLSourceFontSize));
				KshtmlEdit1.HTMLSourceFont = fNewFont;
			}
			catch (Exception)
			{
				//not really important
			}
		}
		#endregion

		#region  Buttons 
		private void cmdSendMail_Click(object sender, EventArgs e)
		{
			// UpdateData commits pending grid edits before CopyToOutbox clears TempGUID, and bOK
			// then stops Closing from deleting the rows.
			grdPreview.GRD.UpdateData();
			bClosing = true;
			CopyToOutbox();
			bOK = true;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
	
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			bClosing = true;
		}
		#endregion

		#region  Support Functions 
		
		/// <summary>
		/// Loads the rows with this TempGUID, doubling any single quotes. A load failure shows the
		/// error and returns before the columns are set up.
		/// </summary>
		public void OpenDatabase()
		{
			try
			{
				grdPreview.OLEDBConn = Program.OutboxDB.DBConn;
				grdPreview.OpenSQL("SELECT * FROM Mails WHERE TempGUID='" + (TempGUID ?? "").Replace("'", "''") + "'", "Mails", "ID", false);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return;
			}

			GridEXColumn colHasAttachments;
			GridEXColumn colBCCCount;
			GridEXColumn columnName;
			GridEXColumn columnEmail;
			GridEXColumn columnDummy;
			// Every column is hidden first, so only the four set up below appear, in positions 1
			// to 4.
			foreach (GridEXColumn col in grdPreview.GRD.RootTable.Columns)
			{
				col.Visible = false;
			}
			
			colHasAttachments = grdPreview.GRD.RootTable.Columns["HasAttachments"];
			colHasAttachments.Visible = true;
			colHasAttachments.Caption = "";
			colHasAttachments.ColumnType = ColumnType.Image;
			colHasAttachments.AllowSize = false;
			colHasAttachments.HeaderImageIndex = 0;
			colHasAttachments.EditType = EditType.NoEdit;
			colHasAttachments.HeaderStyle.TextAlignment = TextAlignment.Center;
			colHasAttachments.CellStyle.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;
			colHasAttachments.CellStyle.ImageVerticalAlignment = ImageVerticalAlignment.Center;
			colHasAttachments.Width = 24;
			colHasAttachments.Position = 1;

			colBCCCount = grdPreview.GRD.RootTable.Columns["BCCCount"];
			colBCCCount.Visible = true;
			colBCCCount.Caption = "BCC";
			colBCCCount.EditType = EditType.NoEdit;
			colBCCCount.TextAlignment = TextAlignment.Far;
			colBCCCount.Width = 36;
			colBCCCount.AllowSize = false;
			colBCCCount.Position = 2;

			columnName = grdPreview.GRD.RootTable.Columns["Name"];
			columnName.Visible = true;
			columnName.Caption = Properties.Resources.PREVS1;
			columnName.EditType = EditType.TextBox;
			columnName.Width = 164;
			columnName.Position = 3;

			columnEmail = grdPreview.GRD.RootTable.Columns["Email"];
			columnEmail.Visible = true;
			columnEmail.Caption = "Email";
			columnEmail.EditType = EditType.TextBox;
			columnEmail.Width = 242;
			columnEmail.Position = 4;
			
			// hidden column do detecting updates
			columnDummy = grdPreview.GRD.RootTable.Columns.Add("Dummy");
			columnDummy.Visible = false;
			columnDummy.BoundMode = ColumnBoundMode.UnboundUpdatable;
			
			ResetDataChanged();
		}

		/// <summary>
		/// Splits the free height between the grid and the HTML panel. For example, with Height
		/// 700, Panel1 46, ucSubject1 60, a status bar of 23 and a visible editor toolbar of 30:
		/// Top_Height = 700 − 46 − 60 − 23 − 23 − 30 = 518, and the grid gets 518/2 − 60/2 = 229.
		/// With an old grid height of 200, the HTML panel shrinks by 29. Any exception leaves the
		/// layout as it was.
		/// </summary>
		private void AutoSizeSplitter()
		{
			try
			{
				int Top_Height = this.Height - Panel1.Height - ucSubject1.Height - 23;
				Top_Height = Top_Height - this.UiStatusBar1.Height;
				if (KshtmlEdit1.Toolbar1.Visible)
				{
					Top_Height = Top_Height - KshtmlEdit1.Toolbar1.Height;
				}
				
				// Was das Raster abgibt, bekommt das Mailing; das Band mit den Schaltflächen bleibt so hoch, wie es ist.
				this.uiPanelHTML.Height += this.uiPanelGrid.Height - (Top_Height / 2 - ucSubject1.Height / 2);
				this.uiPanelGrid.Height = Top_Height / 2 - ucSubject1.Height / 2;
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Image index 0 is the attachment icon in ImageList1, and −1 shows no image. A value that
		/// Convert cannot read, such as DBNull, throws and leaves the cell unchanged.
		/// </summary>
		private void FormattingRow(object sender, RowLoadEventArgs e)
		{
			try
			{
				if (Convert.ToBoolean(e.Row.Cells["HasAttachments"].Value))
				{
					e.Row.Cells["HasAttachments"].ImageIndex = 0;
				}
				else
				{
					e.Row.Cells["HasAttachments"].ImageIndex = -1;
				}
			}
			catch (Exception)
			{
				
			}
		}
		
		/// <summary>
		/// Counts the unsent mails: each row without BCCCount counts as one, and each row with
		/// BCCCount adds that number. For example, 3 plain rows plus rows with BCCCount 5 and 2
		/// give 10, shown as "10 Mails". An error shows 0.
		/// </summary>
		private void ShowRecordCount()
		{
			string SQL;
			int Count = 0;
			
			try
			{
				SQL = "select Count(*) from Mails WHERE (sent=False) AND (TempGUID=" + Strings.ConvertNullSQL(TempGUID) + ") And (BCCCount Is NULL)";
				Count = Count + (Program.OutboxDB.ExecuteScalar(SQL)).SafeInt();

				SQL = "select Sum(BCCCount) from Mails WHERE (sent=False) AND (TempGUID=" + Strings.ConvertNullSQL(TempGUID) + ") And (BCCCount Is Not NULL)";
				Count = Count + (Program.OutboxDB.ExecuteScalar(SQL)).SafeInt();
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				Count = 0;
			}
			
			lblRecordCount.Text = Count.ToString("n0") + " Mails";
		}
		
		private void ResetDataChanged()
		{
			KshtmlEdit1.Dirty = false;
			ucSubject1.ResetDataChanged();
			SetDirty(false);
		}
		
		/// <summary>
		/// The view follows MessageType: 1 is TextOnly, and 2 or 3 is Preview; any other value
		/// leaves the view unchanged. EnableMove stays false while the body loads, so the editor's
		/// ContentChanged does not mark the row. ResetDataChanged at the end clears whatever the
		/// loading flagged.
		/// </summary>
		private async Task ShowDetails()
		{
			if (bInitializing)
			{
				return;
			}
			ShowStatus(Properties.Resources.PREVS3);
			EnableMove = false;
			
			Janus.Windows.GridEX.GridEXRow row = grdPreview.GRD.CurrentRow;
			// Group or header rows and an empty grid clear the editors instead of loading a
			// record.
			if (row == null || row.RowType != Janus.Windows.GridEX.RowType.Record)
			{
				ucSubject1.Subject = "";
				ucSubject1.Attachments = "";
				await KshtmlEdit1.SetDocHTMLAsync("");
				EnableMove = true;
				return;
			}
			
			ucSubject1.Subject = (row.Cells["Betreff"].Value).SafeString();
			bool bHasAttachments = (row.Cells["HasAttachments"].Value).SafeBool();
			int MessageType = (row.Cells["MessageType"].Value).SafeInt();
			
			switch (MessageType)
			{
				case 1:
					KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.TextOnly);
					break;
				case 2:
					KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.Preview);
					break;
				case 3:
					KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.Preview);
					break;
			}
			
			string BodyFilePath = "";
			string PlaintextFilePath = "";
			string S = "";
			
			BodyFilePath = (row.Cells["BodyFilePath"].Value).SafeString();
			S = cOutbox.GetBody(BodyFilePath);
			await KshtmlEdit1.SetDocHTMLAsync(S);
			
			// Plaintext is loaded only for types above 1. A stored file selects UserText; none
			// selects AutoText, matching how GrdPreview_UpdatingRecordAsync saves it.
			if (MessageType > 1)
			{
				PlaintextFilePath = (row.Cells["PlaintextFilePath"].Value).SafeString();
				if (PlaintextFilePath != "")
				{
					S = cOutbox.GetBody(PlaintextFilePath);
					KshtmlEdit1.PlainTextOption = KSHTMLEdit.PlainTextOptions.UserText;
					KshtmlEdit1.SetPlainText(S);
				}
				else
				{
					KshtmlEdit1.PlainTextOption = KSHTMLEdit.PlainTextOptions.AutoText;
					KshtmlEdit1.SetPlainText("");
				}
			}
			int OutboxID = Convert.ToInt32(row.Cells["ID"].Value);
			
			if (bHasAttachments)
			{
				BulkMailer.BL.OutboxAttachment oa = new BulkMailer.BL.OutboxAttachment(Program.OutboxDB);
				try
				{
					ucSubject1.Attachments = oa.GetAttachments(OutboxID);
				}
				catch (Exception ex)
				{
					ucSubject1.Attachments = "";
					Program.ErrMsgBox(ex.Message);
				}
			}
			else
			{
				ucSubject1.Attachments = "";
			}
			
			ResetDataChanged();
			ShowStatus("");
			EnableMove = true;
		}

		/// <summary>
		/// Disabling and re-enabling the timer restarts its 250 ms interval, so quick row changes,
		/// such as holding an arrow key, load the details only once, after the last change.
		/// </summary>
		private void grdPreview_RowChange(int LastRow)
		{
			if (bClosing)
			{
				return;
			}
			
			TimerSeekMailing.Enabled = false;
			TimerSeekMailing.Enabled = true;
		}

		private async void TimerSeekMailing_Tick(object sender, EventArgs e)
		{
			// The timer is stopped first, so each restart causes exactly one detail load.
			TimerSeekMailing.Enabled = false;
			await ShowDetails();
		}
		
		private void CopyToOutbox()
		{
			string strSQL;
			
			//Just set these records that they don't get deleted later on if anything goes wrong
			strSQL = "UPDATE Mails SET Mails.TempGUID = Null WHERE TempGUID='" + (TempGUID ?? "").Replace("'", "''") + "';";
			ShowStatus(Properties.Resources.PREVS5);
			try
			{
				Program.OutboxDB.ExecuteUpdateSQL(strSQL);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
			ShowStatus("");
		}
		
		/// <summary>
		/// Deletes the body files of every row with this TempGUID, then runs CleanOutbox and
		/// deletes the rows. The progress bar's maximum comes from a row count. A read failure is
		/// reported but still leads on to the row delete.
		/// </summary>
		private void DeleteTempRecords()
		{
			ShowStatus(Properties.Resources.PREVS6);
			Janus.Windows.UI.StatusBar.UIStatusBarPanel PanelProgress = UiStatusBar1.Panels["Progress"];
			PanelProgress.Visible = true;
			PanelProgress.ProgressBarMinValue = 0;
			PanelProgress.ProgressBarValue = 0;
			string strSQL;
			string guidSQL = (TempGUID ?? "").Replace("'", "''");
			try
			{
				strSQL = "select Count(*) From Mails WHERE TempGUID='" + guidSQL + "';";
				UiStatusBar1.Panels["Progress"].ProgressBarMaxValue = (Program.OutboxDB.ExecuteScalar(strSQL)).SafeInt();
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				UiStatusBar1.Panels["Progress"].Visible = false;
				ShowStatus("");
				return;
			}

			strSQL = "select BodyFilePath, PlaintextFilepath From Mails WHERE TempGUID='" + guidSQL + "';";
			System.Data.OleDb.OleDbDataReader dr = null;
			int Counter = 0;
			try
			{
				dr = Program.OutboxDB.ExecuteSQL(strSQL);
				while (dr.Read())
				{
					cOutbox.DeleteBody(dr["BodyFilePath"].SafeString());
					cOutbox.DeleteBody(dr["PlaintextFilepath"].SafeString());
					Counter = Counter + 1;
					UiStatusBar1.Panels["Progress"].ProgressBarValue = Counter;
					// Processes pending messages every 100 rows; for example, 250 rows yield at
					// rows 100 and 200.
					if ((Counter % 100) == 0)
					{
						BulkMailerHelpers.DoEvents();
					}
				}
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
					dr.Dispose();
				}
			}
			try
			{
				cOutbox.CleanOutbox();
				strSQL = "DELETE * From Mails WHERE TempGUID='" + guidSQL + "';";
				Program.OutboxDB.ExecuteUpdateSQL(strSQL);
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
			UiStatusBar1.Panels["Progress"].Visible = false;
			ShowStatus("");
		}
		
		/// <summary>
		/// An empty status shows the Ready text and the default cursor; any other text gets a
		/// leading space and the wait cursor. Update repaints the bar at once, because callers go
		/// on with synchronous work.
		/// </summary>
		public void ShowStatus(string Status)
		{
			if (Status == "")
			{
				Status = Properties.Resources.Ready;
				Program.CursorDefault();
			}
			else
			{
				Program.CursorWait();
				Status = " " + Status;
			}
			UiStatusBar1.Panels["Status"].Text = Status;
			UiStatusBar1.Update();
		}

		/// <summary>
		/// Any close without Send, whether by Cancel, Escape or the title bar, removes the
		/// temporary records and their files.
		/// </summary>
		private void frmCompilePreview_Closing(object sender, CancelEventArgs e)
		{
			if (!bOK)
			{
				DeleteTempRecords();
			}
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_MailResults);
		}
		#endregion
		
		/// <summary>
		/// The last control that reported its edit state; the Cut, Copy, Paste, Undo and Redo
		/// commands act on it.
		/// </summary>
		private KS.VisualStyles.ISupportsEdit LastEditControl;

		private void UpdateEditMenu(KS.VisualStyles.ISupportsEdit sender)
		{
			// A null sender disables the five edit commands, and it also clears LastEditControl,
			// so the menu handlers then do nothing.
			if (sender == null)
			{
				mnuCopy.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				mnuCut.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				mnuPaste.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				mnuUndo.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				mnuRedo.Enabled = Janus.Windows.UI.InheritableBoolean.False;
			}
			else
			{				
				mnuCopy.Enabled = Program.JanusBool(sender.CanCopy);
				mnuCut.Enabled = Program.JanusBool(sender.CanCut);
				mnuPaste.Enabled = Program.JanusBool(sender.CanPaste);
				mnuUndo.Enabled = Program.JanusBool(sender.CanUndo);
				mnuRedo.Enabled = Program.JanusBool(sender.CanRedo);
			}
			LastEditControl = sender;
		}
		private void mnuCut_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			LastEditControl?.Cut();
		}

		private void mnuCopy_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			LastEditControl?.Copy();
		}

		private void mnuPaste_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			LastEditControl?.Paste();
		}

		private void mnuUndo_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			LastEditControl?.Undo();
		}

		private void mnuRedo_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			LastEditControl?.Redo();
		}

		private void mnuAttachFile_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			ucSubject1.AttachFile();
		}
	}
}
