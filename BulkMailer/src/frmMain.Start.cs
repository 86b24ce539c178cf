/*
 * Runs the main mail window's startup and routes its menu commands. The constructor adds the HTML
 * editor. Load restores the window size and creates the shared UniversalDB and project. After the
 * form first becomes active, a one-shot timer opens the profile: it creates any missing folders
 * and empty databases, then loads the address, exclude, outbox and mailing grids. Most menu
 * handlers hand off to the tab user controls. Compiling a mailing runs options, progress and
 * preview dialogs in turn, passing the subject, body and a temporary GUID. Sending checks
 * settings, the warning and the PIN before the send dialog. Status-bar helpers show status text,
 * progress and the outbox count.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using KS.Common;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using KS.DBImport;
using KS.VisualStyles;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using BulkMailer.Options;

namespace BulkMailer
{
	public partial class frmMain : VistaWindow, IVisualStyleMenuHandler
	{
		// Fields
		private int LastProgressValue = -1;
		private bool LastEnableGUI = true;

		// Constructors



		public frmMain()
		{
			// InitializeComponent must run first, because the tab page, command manager and menus
			// used below are created there. Layout is suspended so that adding and docking the
			// editor cause one layout pass at ResumeLayout.
			InitializeComponent();
			this.SuspendLayout();

			// Create and add KshtmlEdit1 to tabPage1
			this.KshtmlEdit1 = new KSHTMLEdit() { Name = "KshtmlEdit1" };
			this.uiTabPage1.Controls.Add(this.KshtmlEdit1);

			// Set its fonts
			this.KshtmlEdit1.HTMLSourceFont = this.Font;
			// The plaintext view always uses 12 pt Times New Roman, while the HTML source view
			// follows the form's own font.
			this.KshtmlEdit1.PlaintextFont = new System.Drawing.Font("Times New Roman", 12f);

			// Layout
			this.KshtmlEdit1.Dock = DockStyle.Fill;
			// Docked Fill and brought to the front, the editor takes the tab page's space left
			// over by any other docked controls.
			this.KshtmlEdit1.BringToFront();

			// (Re)Init VisualStyleMenuHandler
			m_VisualStyleMenuHandler = new KS.VisualStyles.VisualStyleMenuHandler();
			// The handler is bound to the form, the command manager, the menu bar and the GUI
			// style menu, all of which exist only after InitializeComponent.
			m_VisualStyleMenuHandler.Initialize(this, this.UiCommandManager1, this.Menubar1, this.mnuGUIStyle);

			this.ResumeLayout();
		}
		// Methods

		private bool InitProgramFolders()
		{
			// Returns false only when the data folder is missing and MakeDir fails. DataDir is
			// known only after Load has created the project and loaded its options.
			if (!HelperFunctions.DirExists(Program.Project.DataDir))
			{
				if (!BulkMailerHelpers.MakeDir(Strings.BackSlash(Program.Project.DataDir, false)))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// The order matters here. UDB and Project are created before the options load, and DataDir
		/// must be known before the grid layout paths are built. Opening the profile is left to
		/// Timer_Load after the first activation. The editor initialisation is awaited last.
		/// </summary>
		private async void frmMain_Load(object sender, System.EventArgs e)
		{
			// Cleared here so that frmMain_Activated starts Timer_Load only once, on the first
			// activation after loading.
			this.bActivated = false;

			this.CheckCommand();

			this.Text = Program.DialogTitleLong;

			// -----------------------------------
			// Restore Window Size and Pos
			// -----------------------------------
			if (Strings.GetSafeBool(Program.GetMySetting("MainMaximized", 0)))
			{
				this.WindowState = FormWindowState.Maximized;
			}
			else
			{
				// A saved maximized flag skips the saved position and size. Otherwise each value
				// falls back to its default when missing or unreadable, so a bad MainWidth gives
				// 800.
				this.Left = Strings.GetSafeInteger(Program.GetMySetting("MainLeft", 50), 50);
				this.Top = Strings.GetSafeInteger(Program.GetMySetting("MainTop", 50), 50);
				this.Width = Strings.GetSafeInteger(Program.GetMySetting("MainWidth", 800), 800);
				this.Height = Strings.GetSafeInteger(Program.GetMySetting("MainHeight", 600), 600);
			}
			// The minimum size applies in both branches: for example, a saved width of 320 becomes
			// 500 and a height of 250 becomes 400.
			if (this.Width < 500)
			{
				this.Width = 500;
			}
			if (this.Height < 400)
			{
				this.Height = 400;
			}
			// The navigator width falls back to 160 when the setting is missing or not a number.
			uiNavigator.Width = Program.GetMySetting("NavigatorWidth", 160).SafeInt(160);
			// -----------------------------------

			this.ucAdressen1.grdAdressen.GRD.ImageList = this.imlAddressGrid;
			// The context menus attach to the inner grid and tree controls of each user control,
			// not to the user controls themselves.
			this.UiCommandManager1.SetContextMenu(this.ucAdressen1.grdAdressen.GRD, this.cmAddress);
			this.UiCommandManager1.SetContextMenu(this.ucExclude1.grdExclude.GRD, this.cmExclude);
			this.UiCommandManager1.SetContextMenu(this.ucOutbox1.grdOutbox.GRD, this.cmOutbox);
			this.UiCommandManager1.SetContextMenu(this.ucMailings1.tvMailings, this.cmMailings);

			// UDB is shared through Program and routes its progress and status events to this
			// form's status bar. The external database menu handlers below depend on it.
			Program.UDB = new UniversalDB(this);
			Program.UDB.ProgressChange += new UniversalDB.ProgressChangeEventHandler(this.UDB_ProgressChange);
			Program.UDB.ShowStatus += new UniversalDB.ShowStatusEventHandler(this.ShowStatus);
			Program.Project = new clsProject();

			// The last used section is chosen before LoadOptions, so the options of that section
			// are the ones loaded.
			Program.Project.SectionName = Program.Project.LastSectionName();
			Program.Project.LoadOptions(true);
			this.InitProgramFolders();

			// The layout files are built by plain concatenation with DataDir, so DataDir is
			// expected to end with a path separator.
			this.ucAdressen1.grdAdressen.IniFilename = Program.Project.DataDir + "Addresses.cfg";
			this.ucExclude1.grdExclude.IniFilename = Program.Project.DataDir + "Exclude.cfg";
			this.ucOutbox1.grdOutbox.IniFilename = Program.Project.DataDir + "Outbox.cfg";
			this.ucSendLog1.IniFilename = Program.Project.DataDir + "SendLog.cfg";

			// Sending starts disabled. StatusPostausgang turns it on once the outbox holds
			// entries.
			this.mnuSendMail.Enabled = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuMaintainSendLog.Enabled = Janus.Windows.UI.InheritableBoolean.False;

			if (!this.DesignMode)
			{
				// Adds one menu command per language, keyed by its code. A command is checked when
				// the current UI culture name starts with the first two characters of its code, so
				// a code beginning "de" matches a culture "de-AT". Codes sharing a prefix can all
				// be checked.
				foreach (string GUILanguage in Program.LanguageSelection.LanguageCodes)
				{
					Janus.Windows.UI.CommandBars.UICommand uICommand = new Janus.Windows.UI.CommandBars.UICommand(GUILanguage, Program.LanguageSelection.LanguageNames[GUILanguage]);
					this.mnuLanguage.Commands.Add(uICommand);
					uICommand.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.cmdLanguage_Click);
					if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith(Strings.StrLeft(GUILanguage, 2)))
					{
						uICommand.Checked = Program.JanusBool(true);
					}
				}
			}
			this.ShowStatus();
			this.StatusBar1.Panels["SendTimer"].Visible = false;
			this.mnuCheckUpdates.Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuCheckUpdates1.Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.Separator1.Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.Import4xSettings(RunOnce: true);

			// Every editing control raises UpdateEditMenu to the same handler, so the Edit menu
			// follows whichever control is active.
			this.KshtmlEdit1.UpdateEditMenu += new KS.VisualStyles.UpdateEditMenuEventHandler(this.UpdateEditMenu);
			this.ucAdressen1.grdAdressen.UpdateEditMenu += new KS.VisualStyles.UpdateEditMenuEventHandler(this.UpdateEditMenu);
			this.ucExclude1.grdExclude.UpdateEditMenu += new KS.VisualStyles.UpdateEditMenuEventHandler(this.UpdateEditMenu);
			this.ucOutbox1.grdOutbox.UpdateEditMenu += new KS.VisualStyles.UpdateEditMenuEventHandler(this.UpdateEditMenu);
			this.ucSendLog1.grdHistory.UpdateEditMenu += new KS.VisualStyles.UpdateEditMenuEventHandler(this.UpdateEditMenu);
			this.ucSubject1.UpdateEditMenu += new KS.VisualStyles.UpdateEditMenuEventHandler(this.UpdateEditMenu);
			this.TabMain.ChangingSelectedTab += new Janus.Windows.UI.Tab.TabCancelEventHandler(this.TabMain_ChangingSelectedTab);

			// InitDialog Asynchronously
			await this.KshtmlEdit1.InitDialog();
			this.KshtmlEdit1.CreateNewDocument();
		}
		private void ChangeLanguage(string GUILanguage)
		{
			// Only the stored setting changes. The user is told to restart, and the running UI
			// keeps its language. The check marks then move so that only the chosen key is
			// checked.
			Program.SaveMySetting("GUILanguage", GUILanguage);
			Program.InfoMsgBox(BulkMailer.Properties.Resources.RestartApplication);
			foreach (Janus.Windows.UI.CommandBars.UICommand uICommand in this.mnuLanguage.Commands)
			{
				uICommand.Checked = Program.JanusBool(uICommand.Key == GUILanguage);
			}
		}
		private void cmdLanguage_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// The sender is the UICommand built in Load, whose Key holds the language code.
			this.ChangeLanguage(((Janus.Windows.UI.CommandBars.UICommand)sender).Key);
		}


		private void TabMain_ChangingSelectedTab(object sender, Janus.Windows.UI.Tab.TabCancelEventArgs e)
		{
			// The tab change is cancelled while the mailing control forbids moving or its
			// node-click timer is still running.
			if (!this.ucMailings1.EnableMove || this.ucMailings1.Timer_NodeClick.Enabled)
			{
				e.Cancel = true;
			}
		}

		private void frmMain_Activated(object sender, System.EventArgs e)
		{
			// If not active, then 
			if (!this.bActivated)
			{
				this.bActivated = true;
				// Timer_Load, not this event, opens the profile. This keeps the slow work out of
				// the activation event.
				this.Timer_Load.Enabled = true;
			}
		}

		private async void Timer_Load_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped first so the tick runs only once.
			this.Timer_Load.Enabled = false;

			this.SetEditorFonts();
			this.OpenProfile();
			this.BringToFront();
		}

		private void OpenProfile()
		{
			// An empty profile folder shows an error and opens nothing. Each missing folder (the
			// profile itself, Templates, the outbox and LogFiles) is then created in order. The
			// method stops silently at the first MakeDir that fails.
			if ((Strings.BackSlash(Program.Project.ProfileDir.SafeString(), false)) == "")
			{
				Program.ErrMsgBox(BulkMailer.Properties.Resources.M3);
				return;
			}

			if (!HelperFunctions.DirExists(KS.Common.Strings.BackSlash(Program.Project.ProfileDir, false)))
			{
				if (!BulkMailerHelpers.MakeDir(KS.Common.Strings.BackSlash(Program.Project.ProfileDir, false)))
				{
					return;
				}
			}
			// Subfolder names are appended straight onto ProfileDir, so it must end with a
			// separator.
			if (!HelperFunctions.DirExists(Program.Project.ProfileDir + "Templates"))
			{
				if (!BulkMailerHelpers.MakeDir(Program.Project.ProfileDir + "Templates"))
				{
					return;
				}
			}
			if (!HelperFunctions.DirExists(Program.Project.optOutboxDir))
			{
				if (!BulkMailerHelpers.MakeDir(Program.Project.optOutboxDir))
				{
					return;
				}
			}
			if (!HelperFunctions.DirExists(Program.Project.ProfileDir + "LogFiles"))
			{
				if (!BulkMailerHelpers.MakeDir(Program.Project.ProfileDir + "LogFiles"))
				{
					return;
				}
			}


			// The grids are emptied before the databases are reopened, so no rows from a previous
			// profile remain.
			this.ucAdressen1.grdAdressen.ClearGrid();
			this.ucExclude1.grdExclude.ClearGrid();
			this.ucOutbox1.grdOutbox.ClearGrid();
			clsAddressDB addressDB = new clsAddressDB();


			// Check OUTBOX.DB
			if (!HelperFunctions.FileExists(Program.Project.dbOutboxPath))
			{
				// Each database that is missing is created empty, with a status message and wait
				// cursor shown while it is built.
				this.ShowStatus(BulkMailer.Properties.Resources.M4, true);
				modOutbox.NewOutboxDB(Program.Project.dbOutboxPath);
				this.ShowStatus();
			}

			// Check ADRESSEN.DB
			if (Strings.GetExtension(Program.Project.dbAdressenPath, false).ToUpper() == "BM3")
			{
				if (!HelperFunctions.FileExists(Program.Project.dbAdressenPath))
				{
					this.ShowStatus(BulkMailer.Properties.Resources.M5, true);
					addressDB.NewAddressDBV2(Program.Project.dbAdressenPath);
					this.ShowStatus();
				}
			}

			// Check EXCLUDE.DB
			if (!HelperFunctions.FileExists(Program.Project.dbExcludePath))
			{
				this.ShowStatus(BulkMailer.Properties.Resources.M6, true);
				addressDB.NewExcludeDB(Program.Project.dbExcludePath);
				this.ShowStatus();
			}

			// Check MAILING.DB
			if (!HelperFunctions.FileExists(Program.Project.dbMailingsPath))
			{
				this.ShowStatus(BulkMailer.Properties.Resources.M7, true);
				addressDB.NewMailingDB(Program.Project.dbMailingsPath);
				this.ShowStatus();
			}


			// Contacts are loaded from the file only when the flag is set, the command line has
			// exactly two entries and its second entry names an existing file. In every other case
			// the profile's address database opens.
			if (this.bCommandLoadKSCRM && Program.CommandLines.Length == 2 && Strings.FileExists(Program.CommandLines[1]))
			{
				this.ucAdressen1.LoadKSCRMContacts(Program.CommandLines[1]);
				this.SelectTab(enuTabPages.Addresses);
			}
			else
			{
				this.ucAdressen1.OpenAddressDB(Program.Project.dbAdressenPath);
			}

			this.ucExclude1.OpenExcludeDB(Program.Project.dbExcludePath);
			this.ucOutbox1.OpenOutboxDB(Program.Project.dbOutboxPath);
			this.ucMailings1.OpenMailingsDB(Program.Project.dbMailingsPath);

			// The options are saved only after every database has opened. The title then shows the
			// project description.
			Program.Project.SaveOptions();
			this.Text = Program.DialogTitleLong + " - " + Program.Project.Description;

			this.SetEditorFonts();
			this.StatusPostausgang();
		}


		private void mnuOpenAddressDB_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.OpenAddressDB();
		}

		private void mnuAddressEdit_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.Editadresse(false);
		}

		private void mnuAddressNew_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.Editadresse(true);
		}

		private void mnuAddressDelete_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.SelectTab(enuTabPages.Addresses);
			this.ucAdressen1.grdAdressen.GRD.Delete();
		}

		private void RequeryDistribution(int AddressID)
		{
			OleDbDataReader rs = null;

			rs = Program.AddressDB.ExecuteSQL("select * from Adressen2Verteiler WHERE AdresseID=" + AddressID.ToString());
			do
			{
			}
			while (rs.Read());
		}

		private void mnuExcludeNew_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucExclude1.EditExclude(true);
		}

		private void mnuExcludeEdit_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucExclude1.EditExclude(false);
		}

		private void mnuQuit_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.Close();
		}

		public void ShowStatus()
		{
			// An empty status is what ShowStatus(string, bool) treats as Ready.
			ShowStatus("", true);
		}

		public void ShowStatus(string Status, bool bWaitCursor)
		{
			// Empty text always means Ready, the default cursor and no icon, whatever bWaitCursor
			// says. Non-empty text with bWaitCursor sets the wait cursor and adds the timer icon
			// only if no icon is shown. Non-empty text without it changes only the text.
			if (Status == "")
			{
				Status = BulkMailer.Properties.Resources.Ready;
				Program.CursorDefault();
				this.StatusBar1.Panels[0].ImageKey = string.Empty;
			}
			else if (bWaitCursor)
			{
				Program.CursorWait();
				if (this.StatusBar1.Panels[0].ImageKey == string.Empty)
				{
					this.StatusBar1.Panels[0].ImageKey = "timer.ico";
				}
			}
			this.StatusBar1.Panels[0].Text = " " + Status;
			// Update repaints the status bar at once, since callers usually start blocking work
			// right after.
			this.StatusBar1.Update();
		}

		private bool IsValidCharset(string S, Encoding Enc)
		{
			// Round-trips the text through the encoding, which replaces characters it cannot map
			// with '?'. "Grüße" in ASCII becomes "Gr??e", and the 'ü' against '?' returns false. A
			// '?' already in the input, or any other changed character, does not fail the check.
			string s2 = Enc.GetString(Enc.GetBytes(S));
			if (s2.Length != S.Length)
			{
				return false;
			}
			int j = 0;
			int loopTo = s2.Length - 1;
			for (j = 0; j <= loopTo; j++)
			{
				if (s2[j] != S[j])
				{
					char s1 = S[j];
					char s2char = s2[j];
					if (s1 != '?' && s2char == '?')
					{
						return false;
					}
				}
			}
			return true;
		}




		private async void mnuMailingGenerieren_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Unsaved subject or editor changes are saved first. If saving fails or is cancelled,
			// nothing is compiled.
			if (this.IsDirty())
			{
				if (!await this.ucMailings1.SaveChanges(true))
				{
					return;
				}
			}

			this.SelectTab(enuTabPages.Addresses);
			this.ucAdressen1.UpdateData();

			// An empty subject asks for confirmation. Any answer but Yes returns to the Message
			// tab with the subject focused.
			if (this.ucSubject1.Subject.Trim() == "")
			{
				if (Program.QuestionMsgBox(BulkMailer.Properties.Resources.M9) != System.Windows.Forms.DialogResult.Yes)
				{
					this.SelectTab(enuTabPages.Message);
					this.ucSubject1.txtSubject.Focus();
					return;
				}
			}

			// Grab full message text
			string strSubject = this.ucSubject1.Subject;
			int MessageType;
			// MessageType 1 is the editor's plaintext view and 2 is any other view. Both take the
			// document from GetDocHTML. Only type 2 clears its meta tags and also fetches a
			// separate plain-text version, while type 1 leaves the plain text empty.
			if (KshtmlEdit1.EditView == KSHTMLEdit.EditViewOptions.Plaintext)
				MessageType = 1;
			else
				MessageType = 2;

			string strMessage, strPlaintext;
			if (MessageType == 1)
			{
				strMessage = await KshtmlEdit1.GetDocHTML();
				strPlaintext = "";
			}
			else
			{
				// Get the HTML
				strMessage = await KshtmlEdit1.GetDocHTML();
				strMessage = modBulkMailerHelpers.ClearMetaTags(strMessage);
				// Get the Plaintext version

				strPlaintext = await KshtmlEdit1.GetPlainTextAsync();
			}

			// Replace all TABs
			strMessage = strMessage.Replace('\t', ' ');
			// Tabs become one space in the message but four spaces in the plain text.
			strPlaintext = strPlaintext.Replace("\t", "    ");

			// The codepage comes from the project options. When the subject, message or plain text
			// fails the round trip, the InvalidCodepage message is shown and the method goes on to
			// the compile dialog.
			Encoding Enc1 = Encoding.GetEncoding(Program.Project.optCodepage);
			if (!(IsValidCharset(strSubject, Enc1) 
				&& IsValidCharset(strMessage, Enc1) 
				&& IsValidCharset(strPlaintext, Enc1)))
			{
				Program.ErrMsgBox(BulkMailer.Properties.Resources.InvalidCodepage);
			}


			frmCompileMailing frmCompileMailing = new frmCompileMailing();
			this.VisualStyleManager1.AddControl(frmCompileMailing, true);
			frmCompileMailing.ShowDialog(this);
			// The dirty flags are reset whether the options dialog is confirmed or cancelled.
			if (!frmCompileMailing.bOK)
			{
				frmCompileMailing.Dispose();
				this.ResetDataChanged();
				return;
			}
			this.ResetDataChanged();
			// A new GUID marks this compile run. The progress dialog may replace it, and the value
			// read back afterwards is the one handed to the preview.
			string TempGUID = System.Guid.NewGuid().ToString();

			this.ShowStatus(BulkMailer.Properties.Resources.S3, true);
			frmCompileProgress frmCompileProgress = new frmCompileProgress();
			this.VisualStyleManager1.AddControl(frmCompileProgress, true);
			frmCompileProgress.BCCName = frmCompileMailing.txtBCCName.Text;
			frmCompileProgress.KeineDubletten = frmCompileMailing.chkNoDupes.Checked;
			frmCompileProgress.EnablePreferences = frmCompileMailing.chkPreferences.Checked;
			// A node must be selected in the mailing tree, because its text and ID are read
			// directly.
			frmCompileProgress.Mailing = ucMailings1.tvMailings.SelectedNode.Text;
			frmCompileProgress.MailingID = ucMailings1.CurrentTVID();
			frmCompileProgress.Betreff = strSubject;
			frmCompileProgress.Nachricht = strMessage;
			frmCompileProgress.PlainText = strPlaintext;
			// A custom plain text is used only for type 2 messages whose editor plain-text option
			// is UserText.
			if (MessageType == 1)
				frmCompileProgress.bCustomPlaintext = false;
			else
				frmCompileProgress.bCustomPlaintext = (this.KshtmlEdit1.PlainTextOption == KS.VisualStyles.KSHTMLEdit.PlainTextOptions.UserText);

			// The subject control holds attachments as one semicolon-separated string.
			frmCompileProgress.Attachments = Strings.String2List(this.ucSubject1.Attachments, ';');
			// If neither All nor Filtered is checked, the selected rows are compiled.
			if (frmCompileMailing.radAll.Checked)
			{
				frmCompileProgress.RecordSelection = clsGridRowEnumerator.GridReaderModes.AllRecords;
			}
			else if (frmCompileMailing.radFiltered.Checked)
			{
				frmCompileProgress.RecordSelection = clsGridRowEnumerator.GridReaderModes.VisibleRecords;
			}
			else
			{
				frmCompileProgress.RecordSelection = clsGridRowEnumerator.GridReaderModes.SelectedRecords;
			}
			frmCompileProgress.MessageType = MessageType;
			frmCompileProgress.BCC = frmCompileMailing.chkBCC.Checked;
			frmCompileProgress.TempGUID = TempGUID;

			// The options dialog is disposed only after all its values are copied into the
			// progress form.
			frmCompileMailing.Dispose();




			this.Update();
			frmCompileProgress.ShowDialog(this);
			// On cancel the outbox count and status are refreshed before returning, since the
			// outbox may already have changed.
			if (frmCompileProgress.bCancel)
			{
				this.StatusPostausgang();
				this.ShowStatus();
				frmCompileProgress.Dispose();
				return;
			}
			TempGUID = frmCompileProgress.TempGUID;
			bool EDBRequeried = frmCompileProgress.bEDBRequeried;

			// Release memory when finished
			frmCompileProgress.Dispose();


			// --------------------------------------------
			// STEP 2: Create Preview File
			// --------------------------------------------
			this.ShowStatus();
			this.Update();
			// The preview dialog needs its async initialisation before it is shown. Only OK
			// switches to the refreshed outbox, but the counters refresh in either case.
			frmCompilePreview Dlg2 = new frmCompilePreview();
			await Dlg2.InitDialogAsync();
			this.VisualStyleManager1.AddControl(Dlg2, true);
			Dlg2.TempGUID = TempGUID;
			if (await Dlg2.ShowDialogSafeAsync(this) == DialogResult.OK)
			{
				this.SelectTab(enuTabPages.Outbox);
				this.ucOutbox1.grdOutbox.Requery();
			}
			this.StatusPostausgang();
			this.ShowStatus();
		}


		private void mnuEMailAttachment_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			try
			{
				// The tab switch happens before the file picker opens, and any exception from the
				// switch is ignored.
				this.TabMain.SelectedIndex = (int)enuTabPages.Message;
			}
			catch (System.Exception ex)
			{
			}
			this.ucSubject1.AttachFile();
		}

		public void StatusPostausgang()
		{
			// A count of 0 shows the empty text and the fill tooltip with no icon. A count above
			// 0, say 12, shows OutboxCount formatted with 12 and the send icon. The six outbox
			// commands are enabled only when the count is above zero.
			int Outbox = modOutbox.CheckOutbox();

			string s;
			if (Outbox == 0)
			{
				s = BulkMailer.Properties.Resources.OutboxEmpty;
				this.StatusBar1.Panels["Outbox"].ToolTipText = BulkMailer.Properties.Resources.OutboxTTFill;
				this.StatusBar1.Panels["Outbox"].ImageKey = null;
			}
			else
			{
				s = string.Format(BulkMailer.Properties.Resources.OutboxCount, Outbox);
				this.StatusBar1.Panels["Outbox"].ToolTipText = BulkMailer.Properties.Resources.OutboxTTSend;
				this.StatusBar1.Panels["Outbox"].ImageKey = "SendEmail.ico";
			}
			this.mnuSendMail.Enabled = Program.JanusBool(Outbox > 0);
			this.mnuSendMailTimer.Enabled = Program.JanusBool(Outbox > 0);
			this.mnuOutboxDelete.Enabled = Program.JanusBool(Outbox > 0);
			this.mnuOutboxExclude.Enabled = Program.JanusBool(Outbox > 0);
			this.mnuOutboxExport.Enabled = Program.JanusBool(Outbox > 0);
			this.mnuOutboxEdit.Enabled = Program.JanusBool(Outbox > 0);
			this.StatusBar1.Panels["Outbox"].Text = " " + s;
		}

		private void mnuDeleteOutbox_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ShowStatus(BulkMailer.Properties.Resources.StatusCleanOutbox, true);
			this.ucOutbox1.DeleteOutbox();
			this.ShowStatus();
		}

		public bool IsDirty()
		{
			// The editor may be null, and then only the subject's flag counts.
			return this.ucSubject1.Dirty || this.KshtmlEdit1?.Dirty == true;
		}

		public void ResetDataChanged()
		{
			this.ucSubject1.ResetDataChanged();

			if (this.KshtmlEdit1 != null)
			{
				this.KshtmlEdit1.Dirty = false;
			}
			// The save command stays off until a new edit enables it again.
			this.mnuSaveMailing.Enabled = Janus.Windows.UI.InheritableBoolean.False;
		}

		private void mnuNewMailing_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// The first argument picks HTML (true) or plain text (false). The new-email command
			// below makes the same call as the HTML one.
			this.ucMailings1.NewMailing(false, "", true);
		}

		private void mnuNewMailingHtml_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucMailings1.NewMailing(true, "", true);
		}

		private void mnuNewMailingFromWord_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			string filename;
			OpenFileDialog OpenFileDialog1 = new OpenFileDialog();

			// .Load document from regular office file
			OpenFileDialog1.Title = BulkMailer.Properties.Resources.SelectMsWordDocXTitle;
			OpenFileDialog1.Filter = BulkMailer.Properties.Resources.SelectMsWordDocXFilter + " (*.docx)|*.docx";
			OpenFileDialog1.CheckFileExists = true;
			OpenFileDialog1.Multiselect = false;
			OpenFileDialog1.DereferenceLinks = true;
			OpenFileDialog1.FilterIndex = 1;
			if ((OpenFileDialog1.ShowDialog(this) != DialogResult.OK))
			{
				OpenFileDialog1.Dispose();
				return;
			}
			filename = OpenFileDialog1.FileName;
			OpenFileDialog1.Dispose();
			this.Update();
			// The file's existence is checked again after the dialog closes, before it is
			// converted into a new mailing.
			if (HelperFunctions.FileExists(filename))
			{
				this.ucMailings1.NewMailingFromMSWord(filename, true);
			}
		}


		private void mnuNewEmail_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucMailings1.NewMailing(true, "", true);
		}

		private void mnuDeleteMailing_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucMailings1.DeleteMailing();
		}

		private void mnuRenameMailing_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucMailings1.RenameMailing();
		}

		private void mnuRenameFolder_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucMailings1.RenameFolder();
		}

		private void mnuNewFolder_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucMailings1.NewFolder(true);
		}

		private void mnuDeleteFolder_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucMailings1.DeleteFolder();
		}

		private void SendMail()
		{
			// Check settings
			if (!Program.Project.IsGraphAPI)
			{
				if (string.IsNullOrEmpty(Program.Project.optSenderName) || string.IsNullOrEmpty(Program.Project.optSender)
										 || string.IsNullOrEmpty(Program.Project.optSMTPServer))
				{
					Program.ErrMsgBox(BulkMailer.Properties.Resources.M1);
					this.ShowOptions(false);
					return;
				}
			}
			// If Commando then Sendmail, then 
			bool SendImmediate = this.bCommandSend;
			// The command-line send flag is used up here, so only the first send after such a
			// start is immediate.
			this.bCommandSend = false;

			if (!SendImmediate)
			{
				// The warning is shown until the user accepts it once. After that ShowLic is
				// stored as "0" and the warning is skipped. A declined warning cancels the send.
				if ((string)Program.GetMySetting("ShowLic", "1") != "0")
				{

					// Warn the user
					frmSpamWarning frmSpamWarning = new frmSpamWarning();
					this.VisualStyleManager1.AddControl(frmSpamWarning, true);
					frmSpamWarning.ShowDialog(this);
					bool bOK = frmSpamWarning.bOK;
					frmSpamWarning.Dispose();
					if (!bOK)
					{
						return;
					}

					Program.SaveMySetting("ShowLic", "0");
				}
			}

			// Check PIN
			if (!Program.Project.IsGraphAPI && !new clsPinValidate().ValidatePin(Program.Project.optSender, Program.Project.optPIN, this))
			{
				return;
			}


			if (!SendImmediate)
			{
				// Update current exclude data
				this.ucExclude1.UpdateData();

			}

			// Call Send dialog window
			frmSendMail frmSendMail = new frmSendMail();
			this.VisualStyleManager1.AddControl(frmSendMail, true);
			frmSendMail.SendImmediate = SendImmediate;
			frmSendMail.ShowDialog(this);
			frmSendMail.Dispose();

			// After the send dialog the outbox grid is requeried, the send log view cleared and
			// the outbox counters updated.
			this.Update();
			this.SelectTab(enuTabPages.Outbox);
			this.ucOutbox1.grdOutbox.Requery();
			this.ucSendLog1.Clear();
			this.StatusPostausgang();
			this.ShowStatus();
		}


		private void mnuSendMail_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.SendMail();
		}


		private void mnuExternDBAccess_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Each external source follows the same pattern: BeforeExternDB, then open.
			// AfterExternalOpen runs only when opening succeeds.
			this.ucAdressen1.BeforeExternDB();
			if (Program.UDB.OpenAccess())
			{
				this.ucAdressen1.AfterExternalOpen();
			}
		}



		private void mnuExternDBExcel_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.BeforeExternDB();
			if (Program.UDB.OpenExcel())
			{
				this.ucAdressen1.AfterExternalOpen();
			}
		}


		private void mnuExternDBMSSqlServer_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.BeforeExternDB();
			if (Program.UDB.OpenSQLServer())
			{
				this.ucAdressen1.AfterExternalOpen();
			}
		}


		private void mnuExternDBText_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.BeforeExternDB();
			if (Program.UDB.OpenCSV())
			{
				this.ucAdressen1.AfterExternalOpen();
			}
		}


		private void mnuExternDBDatenlink_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)

		{
			this.ucAdressen1.BeforeExternDB();
			if (Program.UDB.OpenDotNetDatalink())
			{
				this.ucAdressen1.AfterExternalOpen();
			}
		}

		private void mnuExternDBOutlook_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.BeforeExternDB();
			if (Program.UDB.OpenOutlook())
			{
				this.Update();

				// These sources map the address fields to fixed column names. The loaded data is
				// saved as unnamed.bmx in the profile folder, which then becomes the address path.
				Program.DBEFields.EMail = "Email";
				Program.DBEFields.Title = "Title";
				Program.DBEFields.FirstName = "FirstName";
				Program.DBEFields.LastName = "LastName";
				Program.DBEFields.Company = "CompanyName";
				Program.DBEFields.DisplayName = "DisplayName";

				this.ucAdressen1.AfterExternalOpen2();
				this.SelectTab(enuTabPages.Addresses);

				Program.Project.dbAdressenPath = Program.Project.ProfileDir + "unnamed.bmx";
				Program.Project.SaveOptions();

				UniversalDBExtender UDBExtender = new UniversalDBExtender(Program.UDB);
				UDBExtender.SafeExternDB(Program.Project.dbAdressenPath);
			}
		}


		private void mnuExternDBSharePoint_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.BeforeExternDB();
			if (Program.UDB.OpenSharePoint())
			{
				this.Update();

				Program.DBEFields.EMail = "Email";
				// SharePoint has no title column, so the title mapping is left empty.
				Program.DBEFields.Title = "";
				Program.DBEFields.FirstName = "FirstName";
				Program.DBEFields.LastName = "LastName";
				Program.DBEFields.Company = "Company";
				Program.DBEFields.DisplayName = "DisplayName";

				this.ucAdressen1.AfterExternalOpen2();
				this.SelectTab(enuTabPages.Addresses);

				Program.Project.dbAdressenPath = Program.Project.ProfileDir + "unnamed.bmx";
				Program.Project.SaveOptions();

				UniversalDBExtender UDBExtender = new UniversalDBExtender(Program.UDB);
				UDBExtender.SafeExternDB(Program.Project.dbAdressenPath);
			}
		}

		private void mnuExternDBWindowsContacts_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.BeforeExternDB();
			if (Program.UDB.OpenWindowsContacts())
			{
				this.Update();
				Program.DBEFields.EMail = "Email";
				Program.DBEFields.Title = "Title";
				Program.DBEFields.FirstName = "FirstName";
				Program.DBEFields.LastName = "LastName";
				Program.DBEFields.Company = "CompanyName";
				Program.DBEFields.DisplayName = "DisplayName";

				this.ucAdressen1.AfterExternalOpen2();
				this.SelectTab(enuTabPages.Addresses);

				Program.Project.dbAdressenPath = Program.Project.ProfileDir + "unnamed.bmx";
				Program.Project.SaveOptions();

				UniversalDBExtender UDBExtender = new UniversalDBExtender(Program.UDB);
				UDBExtender.SafeExternDB(Program.Project.dbAdressenPath);
			}
		}


		private void mnuExternDBsaved_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.ucAdressen1.BeforeExternDB();
			UniversalDBExtender UDBExtender = new UniversalDBExtender(Program.UDB);
			// The address path and options change only when a saved external database loads. The
			// Addresses tab is shown either way.
			if (UDBExtender.LoadExternDB(""))
			{
				this.ucAdressen1.AfterExternalOpen2();
				Program.Project.dbAdressenPath = Program.UDB.UDBFileName.SafeString();
				Program.Project.SaveOptions();
			}
			this.SelectTab(enuTabPages.Addresses);
		}

		private void mnuSaveExternDB_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			UniversalDBExtender UDBExtender = new UniversalDBExtender(Program.UDB);
			// The empty name leaves the file choice to the extender, and the path it actually used
			// is then read back from UDBFileName.
			UDBExtender.SafeExternDB("");
			Program.Project.dbAdressenPath = Program.UDB.UDBFileName.SafeString();
			Program.Project.SaveOptions();
		}


		public void SelectTab(enuTabPages Page)
		{
			try
			{
				// The enum value is used as the tab index. The switch happens only when the tab
				// differs, and Update with DoEvents draws it before the caller's long work.
				// Exceptions are ignored.
				if (this.TabMain.SelectedIndex != (int)Page)
				{
					this.TabMain.SelectedIndex = (int)Page;
					this.TabMain.Update();
					BulkMailerHelpers.DoEvents();
				}
			}
			catch (System.Exception ex)
			{
			}
		}

		public void ShowProgress(int PercentDone)
		{
			// DoEvents runs on every call, even a repeated value, so the UI keeps responding
			// during long loops.
			BulkMailerHelpers.DoEvents();
			if (PercentDone == this.LastProgressValue)
			{
				return;
			}
			this.LastProgressValue = PercentDone;
			Janus.Windows.UI.StatusBar.UIStatusBarPanel progressPanel = this.StatusBar1.Panels["Progress"];
			// At 100 the bar hides and the GUI is re-enabled, while any other value disables the
			// GUI and shows the bar. For 0, 0, 40, 100: the first 0 shows an empty bar, the second
			// returns early, 40 moves the bar and 100 hides it.
			if (PercentDone == 100)
			{
				progressPanel.Visible = false;
				this.EnableGUI(true);
			}
			else
			{
				this.EnableGUI(false);
				progressPanel.Visible = true;
				progressPanel.ProgressBarValue = PercentDone;
			}
		}

		private void UDB_ProgressChange(int PercentDone)
		{
			this.ShowProgress(PercentDone);
		}

		private void mnuEditGruppen_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Groups can be edited only with the internal address database. Otherwise the command
			// does nothing.
			if (!Program.bDBIntern)
			{
				return;
			}

			this.ucGroups1.EditList();
		}
	}
}
