using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Security.Policy;
using System.Data.Common;


using BulkMailer.BL;
using KS.DBImport;
using KS.ErrorHandler;
using KS.Common;
using KS.VisualStyles;
using System.Data.Odbc;


using Janus.Windows.CalendarCombo;

using Janus.Data;
using Janus.Windows.EditControls;

namespace BulkMailer
{
	/// <summary>
	/// Zusammenfassung für frmMain.
	/// </summary>

	public partial class frmMain : KS.VisualStyles.VistaWindow, KS.VisualStyles.IVisualStyleMenuHandler
	{

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel4 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.UiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiNavigator = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanelMailings = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelMailingsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.ucMailings1 = new BulkMailer.ucMailings();
			this.uiPanelFields = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelFieldsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.UcFields1 = new BulkMailer.ucFields();
			this.uiPanelBCC = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelBCCContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.lvBCC = new System.Windows.Forms.ListBox();
			this.uiPanelGroups = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelGroupsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.ucGroups1 = new BulkMailer.TreeViews.ucGroups();
			this.uiPanelDistributions = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelDistributionsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.ucDistributions1 = new BulkMailer.TreeViews.ucDistributions();
			this.uiPanelInterests = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelInterestsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.ucInterests1 = new BulkMailer.TreeViews.ucInterests();
			this.uiPanelExclude = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelExcludeContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.ucExcludeSelection1 = new BulkMailer.ucExcludeSelection();
			this.uiContent = new Janus.Windows.UI.Dock.UIPanel();
			this.uiContentContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.TabMain = new Janus.Windows.UI.Tab.UITab();
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.ucSubject1 = new BulkMailer.ucSubject();
			this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this.ucAdressen1 = new BulkMailer.ucAdressen();
			this.uiTabPage3 = new Janus.Windows.UI.Tab.UITabPage();
			this.ucExclude1 = new BulkMailer.ucExclude();
			this.uiTabPage4 = new Janus.Windows.UI.Tab.UITabPage();
			this.ucOutbox1 = new BulkMailer.ucOutbox();
			this.uiTabPage5 = new Janus.Windows.UI.Tab.UITabPage();
			this.ucSendLog1 = new BulkMailer.ucSendLog();
			this.uiPanelMain = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelMainContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.StatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.imlToolbar = new System.Windows.Forms.ImageList(this.components);
			this.uiPanelEmail = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelEmailContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.uiPanelAddresses = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelAddressesContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.UiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.Menubar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.mnuFile1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
			this.mnuEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
			this.mnuEMail1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEMail");
			this.mnuAddress1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddress");
			this.mnuMailing1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMailing");
			this.mnuExclude1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExclude");
			this.mnuOutbox1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOutbox");
			this.mnuExtras1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExtras");
			this.mnuHelp1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelp");
			this.Toolbar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.mnuNewEmail1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewEmail");
			this.mnuSaveMailing2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSaveMailing");
			this.mnuDeleteMailing3 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteMailing");
			this.Separator29 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditCut2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCut");
			this.mnuEditCopy2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCopy");
			this.mnuEditPaste2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditPaste");
			this.Separator30 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditUndo2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditUndo");
			this.mnuEditRedo2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditRedo");
			this.mnuSpellCheck2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSpellCheck");
			this.Separator31 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEMailAttachment2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEMailAttachment");
			this.Separator32 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuMailingGenerieren2 = new Janus.Windows.UI.CommandBars.UICommand("mnuMailingGenerieren");
			this.mnuSendMail2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendMail");
			this.Separator33 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFeedbackModul2 = new Janus.Windows.UI.CommandBars.UICommand("mnuFeedbackModul");
			this.mnuViewOptions2 = new Janus.Windows.UI.CommandBars.UICommand("mnuViewOptions");
			this.Separator34 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuHelpContents2 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpContents");
			this.mnuProfiles = new Janus.Windows.UI.CommandBars.UICommand("mnuProfiles");
			this.mnuFile = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
			this.mnuProfiles1 = new Janus.Windows.UI.CommandBars.UICommand("mnuProfiles");
			this.Separator45 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuNewAddressDB1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewAddressDB");
			this.mnuOpenAddressDB1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOpenAddressDB");
			this.mnuExternDB1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDB");
			this.Separator23 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuAddressImport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressImport");
			this.mnuExportAdressen1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExportAdressen");
			this.Separator24 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuQuit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuQuit");
			this.mnuNewAddressDB = new Janus.Windows.UI.CommandBars.UICommand("mnuNewAddressDB");
			this.mnuOpenAddressDB = new Janus.Windows.UI.CommandBars.UICommand("mnuOpenAddressDB");
			this.mnuAddressImport = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressImport");
			this.mnuExportAdressen = new Janus.Windows.UI.CommandBars.UICommand("mnuExportAdressen");
			this.mnuExternDB = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDB");
			this.mnuExternDBAccess1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBAccess");
			this.mnuExternDBExcel1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBExcel");
			this.mnuExternDBMSSqlServer1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBMSSqlServer");
			this.mnuExternDBDatenlink1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBDatenlink");
			this.Separator28 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuExternDBText1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBText");
			this.mnuExternDBWindowsContacts1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBWindowsContacts");
			this.mnuExternDBOutlook1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBOutlook");
			this.mnuExternDBSharePoint1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBSharePoint");
			this.Separator38 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuSaveExternDB1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSaveExternDB");
			this.mnuExternDBsaved1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBsaved");
			this.mnuExternDBAccess = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBAccess");
			this.mnuExternDBExcel = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBExcel");
			this.mnuExternDBMSSqlServer = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBMSSqlServer");
			this.mnuExternDBText = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBText");
			this.mnuExternDBOutlook = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBOutlook");
			this.mnuExternDBSharePoint = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBSharePoint");
			this.mnuExternDBDatenlink = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBDatenlink");
			this.mnuExternDBsaved = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBsaved");
			this.mnuSaveExternDB = new Janus.Windows.UI.CommandBars.UICommand("mnuSaveExternDB");
			this.mnuQuit = new Janus.Windows.UI.CommandBars.UICommand("mnuQuit");
			this.mnuEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
			this.mnuEditUndo1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditUndo");
			this.mnuEditRedo1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditRedo");
			this.Separator21 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditCut1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCut");
			this.mnuEditCopy1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCopy");
			this.mnuEditPaste1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditPaste");
			this.Separator22 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditSelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditSelectAll");
			this.mnuEditInvertSelection1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditInvertSelection");
			this.mnuAddressNew = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressNew");
			this.mnuAddressEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressEdit");
			this.mnuAddressDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressDelete");
			this.mnuAddressAddExclude = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressAddExclude");
			this.mnuAddressDeleteExclude = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressDeleteExclude");
			this.mnuAddressMoveGroup = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressMoveGroup");
			this.mnuEditUndo = new Janus.Windows.UI.CommandBars.UICommand("mnuEditUndo");
			this.mnuEditRedo = new Janus.Windows.UI.CommandBars.UICommand("mnuEditRedo");
			this.mnuEditCut = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCut");
			this.mnuEditCopy = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCopy");
			this.mnuEditPaste = new Janus.Windows.UI.CommandBars.UICommand("mnuEditPaste");
			this.mnuEditSelectAll = new Janus.Windows.UI.CommandBars.UICommand("mnuEditSelectAll");
			this.mnuEditInvertSelection = new Janus.Windows.UI.CommandBars.UICommand("mnuEditInvertSelection");
			this.mnuEMail = new Janus.Windows.UI.CommandBars.UICommand("mnuEMail");
			this.mnuNewMailing1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailing");
			this.mnuNewMailingHtml1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailingHtml");
			this.mnuNewMailingFromWord1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailingFromWord");
			this.Separator14 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuLoadTemplate1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLoadTemplate");
			this.mnuLoadHTMLTemplateFile1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLoadHTMLTemplateFile");
			this.mnuLoadHTMLTemplate1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLoadHTMLTemplate");
			this.Separator16 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuSaveMailing1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSaveMailing");
			this.mnuSaveTemplate1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSaveTemplate");
			this.mnuMailingRename1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameMailing");
			this.mnuDeleteMailing1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteMailing");
			this.Separator18 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEMailAttachment1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEMailAttachment");
			this.Separator19 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEMailFormatText1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEMailFormatText");
			this.mnuEMailFormatHTML1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEMailFormatHTML");
			this.mnuNewEmail = new Janus.Windows.UI.CommandBars.UICommand("mnuNewEmail");
			this.mnuNewMailing4 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailing");
			this.mnuNewMailingHtml2 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailingHtml");
			this.mnuLoadTemplate3 = new Janus.Windows.UI.CommandBars.UICommand("mnuLoadTemplate");
			this.mnuNewMailingFromWord2 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailingFromWord");
			this.mnuNewMailing = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailing");
			this.mnuNewMailingHtml = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailingHtml");
			this.mnuNewMailingFromWord = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailingFromWord");
			this.mnuLoadTemplate = new Janus.Windows.UI.CommandBars.UICommand("mnuLoadTemplate");
			this.mnuLoadHTMLTemplateFile = new Janus.Windows.UI.CommandBars.UICommand("mnuLoadHTMLTemplateFile");
			this.mnuLoadHTMLTemplate = new Janus.Windows.UI.CommandBars.UICommand("mnuLoadHTMLTemplate");
			this.mnuSaveMailing = new Janus.Windows.UI.CommandBars.UICommand("mnuSaveMailing");
			this.mnuSaveTemplate = new Janus.Windows.UI.CommandBars.UICommand("mnuSaveTemplate");
			this.mnuDeleteMailing = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteMailing");
			this.mnuRenameMailing = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameMailing");
			this.mnuEMailAttachment = new Janus.Windows.UI.CommandBars.UICommand("mnuEMailAttachment");
			this.mnuEMailFormatText = new Janus.Windows.UI.CommandBars.UICommand("mnuEMailFormatText");
			this.mnuEMailFormatHTML = new Janus.Windows.UI.CommandBars.UICommand("mnuEMailFormatHTML");
			this.mnuMailing = new Janus.Windows.UI.CommandBars.UICommand("mnuMailing");
			this.mnuMailingGenerieren1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMailingGenerieren");
			this.Separator12 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuSendMail1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendMail");
			this.Separator13 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuSendMailTimer1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendMailTimer");
			this.mnuTestMails1 = new Janus.Windows.UI.CommandBars.UICommand("mnuTestMails");
			this.mnuMailingGenerieren = new Janus.Windows.UI.CommandBars.UICommand("mnuMailingGenerieren");
			this.mnuSendMail = new Janus.Windows.UI.CommandBars.UICommand("mnuSendMail");
			this.mnuSendMailTimer = new Janus.Windows.UI.CommandBars.UICommand("mnuSendMailTimer");
			this.mnuTestMails = new Janus.Windows.UI.CommandBars.UICommand("mnuTestMails");
			this.mnuExclude = new Janus.Windows.UI.CommandBars.UICommand("mnuExclude");
			this.mnuExcludeNew1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeNew");
			this.mnuExcludeEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeEdit");
			this.mnuExcludeDelete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeDelete");
			this.Separator9 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuExcludeImport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeImport");
			this.mnuExcludeExport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeExport");
			this.Separator10 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuExcludeAbgleich1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeAbgleich");
			this.Separator11 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuNewExcludeDB1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewExcludeDB");
			this.mnuOpenExcludeDB1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOpenExcludeDB");
			this.mnuExcludeNew = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeNew");
			this.mnuExcludeEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeEdit");
			this.mnuExcludeDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeDelete");
			this.mnuExcludeImport = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeImport");
			this.mnuExcludeExport = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeExport");
			this.mnuExcludeAbgleich = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeAbgleich");
			this.mnuNewExcludeDB = new Janus.Windows.UI.CommandBars.UICommand("mnuNewExcludeDB");
			this.mnuOpenExcludeDB = new Janus.Windows.UI.CommandBars.UICommand("mnuOpenExcludeDB");
			this.mnuOutbox = new Janus.Windows.UI.CommandBars.UICommand("mnuOutbox");
			this.mnuDeleteOutbox1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteOutbox");
			this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuOutboxEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxEdit");
			this.mnuOutboxDelete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxDelete");
			this.Separator8 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuOutboxExclude1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxExclude");
			this.mnuOutboxExport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxExport");
			this.mnuDeleteOutbox = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteOutbox");
			this.mnuOutboxExport = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxExport");
			this.mnuOutboxEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxEdit");
			this.mnuOutboxDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxDelete");
			this.mnuOutboxExclude = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxExclude");
			this.mnuExtras = new Janus.Windows.UI.CommandBars.UICommand("mnuExtras");
			this.mnuFeedbackModul1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFeedbackModul");
			this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuSpellCheck1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSpellCheck");
			this.mnuVerifyAddresses1 = new Janus.Windows.UI.CommandBars.UICommand("mnuVerifyAddresses");
			this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditGruppen1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditGruppen");
			this.mnuEditDistributions1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditDistributions");
			this.mnuEditInterests1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditInterests");
			this.mnuEditAnreden1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditAnreden");
			this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuRepair1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRepair");
			this.Separator48 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuDataDir1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDataDir");
			this.mnuImport4xSettings1 = new Janus.Windows.UI.CommandBars.UICommand("mnuImport4xSettings");
			this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuLanguage1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLanguage");
			this.mnuGUIStyle1 = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIStyle");
			this.Separator50 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuViewOptions1 = new Janus.Windows.UI.CommandBars.UICommand("mnuViewOptions");
			this.mnuFeedbackModul = new Janus.Windows.UI.CommandBars.UICommand("mnuFeedbackModul");
			this.mnuSpellCheck = new Janus.Windows.UI.CommandBars.UICommand("mnuSpellCheck");
			this.mnuVerifyAddresses = new Janus.Windows.UI.CommandBars.UICommand("mnuVerifyAddresses");
			this.mnuEditGruppen = new Janus.Windows.UI.CommandBars.UICommand("mnuEditGruppen");
			this.mnuEditAnreden = new Janus.Windows.UI.CommandBars.UICommand("mnuEditAnreden");
			this.mnuMaintainAdressDB = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainAdressDB");
			this.mnuMaintainMailDB = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainMailDB");
			this.mnuMaintainOutbox = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainOutbox");
			this.mnuMaintainExclude = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainExclude");
			this.mnuMaintainSendLog = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainSendLog");
			this.mnuViewOptions = new Janus.Windows.UI.CommandBars.UICommand("mnuViewOptions");
			this.mnuHelp = new Janus.Windows.UI.CommandBars.UICommand("mnuHelp");
			this.mnuHelpContents1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpContents");
			this.mnuHelpSearch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpSearch");
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuCheckUpdates1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCheckUpdates");
			this.mnuHelp_License1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelp_License");
			this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuHelpAbout1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpAbout");
			this.mnuHelpContents = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpContents");
			this.mnuHelpSearch = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpSearch");
			this.mnuCheckUpdates = new Janus.Windows.UI.CommandBars.UICommand("mnuCheckUpdates");
			this.mnuHelp_License = new Janus.Windows.UI.CommandBars.UICommand("mnuHelp_License");
			this.mnuHelpAbout = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpAbout");
			this.mnuAddress = new Janus.Windows.UI.CommandBars.UICommand("mnuAddress");
			this.mnuAddressNew2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressNew");
			this.mnuAddressEdit2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressEdit");
			this.mnuAddressDelete2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressDelete");
			this.Separator47 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuAddressAddExclude2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressAddExclude");
			this.mnuAddressDeleteExclude2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressDeleteExclude");
			this.Separator35 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuAddressMoveGroup2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressMoveGroup");
			this.mnuAddressMoveDistribution1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressMoveDistribution");
			this.mnuAddressMoveInterest1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressMoveInterest");
			this.mnuImport4xSettings = new Janus.Windows.UI.CommandBars.UICommand("mnuImport4xSettings");
			this.mnuLanguage = new Janus.Windows.UI.CommandBars.UICommand("mnuLanguage");
			this.mnuNewFolder = new Janus.Windows.UI.CommandBars.UICommand("mnuNewFolder");
			this.mnuDeleteFolder = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteFolder");
			this.mnuRenameFolder = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameFolder");
			this.mnuEditInterests = new Janus.Windows.UI.CommandBars.UICommand("mnuEditInterests");
			this.mnuEditDistributions = new Janus.Windows.UI.CommandBars.UICommand("mnuEditDistributions");
			this.mnuGUIStyle = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIStyle");
			this.mnuAddressMoveDistribution = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressMoveDistribution");
			this.mnuAddressMoveInterest = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressMoveInterest");
			this.mnuDataDir = new Janus.Windows.UI.CommandBars.UICommand("mnuDataDir");
			this.mnuRepair = new Janus.Windows.UI.CommandBars.UICommand("mnuRepair");
			this.mnuMaintainAdressDB1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainAdressDB");
			this.mnuMaintainMailDB1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainMailDB");
			this.mnuMaintainExclude1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainExclude");
			this.mnuMaintainOutbox1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainOutbox");
			this.mnuMaintainSendLog1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMaintainSendLog");
			this.mnuExternDBWindowsContacts = new Janus.Windows.UI.CommandBars.UICommand("mnuExternDBWindowsContacts");
			this.cmAddress = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuAddressNew1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressNew");
			this.mnuAddressEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressEdit");
			this.mnuAddressDelete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressDelete");
			this.Separator20 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuAddressAddExclude1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressAddExclude");
			this.mnuAddressDeleteExclude1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressDeleteExclude");
			this.Separator36 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuAddressMoveGroup1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressMoveGroup");
			this.mnuAddressMoveDistribution2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressMoveDistribution");
			this.mnuAddressMoveInterest2 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddressMoveInterest");
			this.Separator17 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditSelectAll2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditSelectAll");
			this.mnuEditInvertSelection2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditInvertSelection");
			this.cmMailings = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuNewMailingHtml3 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailingHtml");
			this.mnuNewMailing2 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailing");
			this.mnuLoadTemplate4 = new Janus.Windows.UI.CommandBars.UICommand("mnuLoadTemplate");
			this.Separator37 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuRenameMailing1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameMailing");
			this.mnuDeleteMailing2 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteMailing");
			this.Separator49 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuNewFolder1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewFolder");
			this.mnuRenameFolder1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameFolder");
			this.mnuDeleteFolder1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteFolder");
			this.Separator46 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.cmExclude = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuExcludeNew2 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeNew");
			this.mnuExcludeEdit2 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeEdit");
			this.mnuExcludeDelete2 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeDelete");
			this.Separator39 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuExcludeImport2 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeImport");
			this.mnuExcludeExport2 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeExport");
			this.Separator40 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuExcludeAbgleich2 = new Janus.Windows.UI.CommandBars.UICommand("mnuExcludeAbgleich");
			this.Separator41 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuNewExcludeDB2 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewExcludeDB");
			this.mnuOpenExcludeDB2 = new Janus.Windows.UI.CommandBars.UICommand("mnuOpenExcludeDB");
			this.Separator27 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditSelectAll3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditSelectAll");
			this.mnuEditInvertSelection3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditInvertSelection");
			this.cmOutbox = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuOutboxEdit2 = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxEdit");
			this.mnuOutboxDelete2 = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxDelete");
			this.Separator25 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditSelectAll4 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditSelectAll");
			this.mnuEditInvertSelection4 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditInvertSelection");
			this.Separator42 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuOutboxExclude2 = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxExclude");
			this.Separator26 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuDeleteOutbox2 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteOutbox");
			this.mnuOutboxExport2 = new Janus.Windows.UI.CommandBars.UICommand("mnuOutboxExport");
			this.cmNew = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuNewMailingHtml4 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailingHtml");
			this.mnuNewMailing3 = new Janus.Windows.UI.CommandBars.UICommand("mnuNewMailing");
			this.mnuLoadTemplate2 = new Janus.Windows.UI.CommandBars.UICommand("mnuLoadTemplate");
			this.cmEditMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuEditUndo3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditUndo");
			this.mnuEditRedo3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditRedo");
			this.Separator43 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditCut3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCut");
			this.mnuEditCopy3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCopy");
			this.mnuEditPaste3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditPaste");
			this.Separator44 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditSelectAll5 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditSelectAll");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.imlAddressGrid = new System.Windows.Forms.ImageList(this.components);
			this.Timer_Sendmail = new System.Windows.Forms.Timer(this.components);
			this.Timer_Load = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.UiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiNavigator)).BeginInit();
			this.uiNavigator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMailings)).BeginInit();
			this.uiPanelMailings.SuspendLayout();
			this.uiPanelMailingsContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelFields)).BeginInit();
			this.uiPanelFields.SuspendLayout();
			this.uiPanelFieldsContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelBCC)).BeginInit();
			this.uiPanelBCC.SuspendLayout();
			this.uiPanelBCCContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelGroups)).BeginInit();
			this.uiPanelGroups.SuspendLayout();
			this.uiPanelGroupsContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelDistributions)).BeginInit();
			this.uiPanelDistributions.SuspendLayout();
			this.uiPanelDistributionsContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelInterests)).BeginInit();
			this.uiPanelInterests.SuspendLayout();
			this.uiPanelInterestsContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelExclude)).BeginInit();
			this.uiPanelExclude.SuspendLayout();
			this.uiPanelExcludeContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiContent)).BeginInit();
			this.uiContent.SuspendLayout();
			this.uiContentContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TabMain)).BeginInit();
			this.TabMain.SuspendLayout();
			this.uiTabPage1.SuspendLayout();
			this.uiTabPage2.SuspendLayout();
			this.uiTabPage3.SuspendLayout();
			this.uiTabPage4.SuspendLayout();
			this.uiTabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMain)).BeginInit();
			this.uiPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelEmail)).BeginInit();
			this.uiPanelEmail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelAddresses)).BeginInit();
			this.uiPanelAddresses.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UiCommandManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Menubar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Toolbar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmMailings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmExclude)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmOutbox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmNew)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmEditMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.TopRebar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// UiPanelManager1
			// 
			this.UiPanelManager1.BackColorGradientAutoHideStrip = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(245)))), ((int)(((byte)(243)))));
			this.UiPanelManager1.ContainerControl = this;
			this.UiPanelManager1.DefaultPanelSettings.CaptionDisplayMode = Janus.Windows.UI.Dock.PanelCaptionDisplayMode.HotTrackedAndSelectedTab;
			this.UiPanelManager1.DefaultPanelSettings.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.None;
			this.UiPanelManager1.DefaultPanelSettings.CaptionHeight = ((int)(resources.GetObject("UiPanelManager1.DefaultPanelSettings.CaptionHeight")));
			this.UiPanelManager1.DefaultPanelSettings.DarkCaptionFormatStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.UiPanelManager1.DefaultPanelSettings.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("UiPanelManager1.DefaultPanelSettings.LargeImageSize")));
			this.UiPanelManager1.DefaultPanelSettings.TabStateStyles.FormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this.uiNavigator.Id = new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2");
			this.uiNavigator.StaticGroup = true;
			this.uiPanelMailings.Id = new System.Guid("14caa3c4-aea8-49d5-b479-6d2fbbc78b5b");
			this.uiNavigator.Panels.Add(this.uiPanelMailings);
			this.uiPanelFields.Id = new System.Guid("a0fcb0bb-ab2b-48c6-9f70-4fdff45233de");
			this.uiNavigator.Panels.Add(this.uiPanelFields);
			this.uiPanelBCC.Id = new System.Guid("1c18c32f-ead1-4e9e-b7a0-0ad822929af6");
			this.uiNavigator.Panels.Add(this.uiPanelBCC);
			this.uiPanelGroups.Id = new System.Guid("b1d86cdd-cb49-4de1-a190-831fd1480f82");
			this.uiNavigator.Panels.Add(this.uiPanelGroups);
			this.uiPanelDistributions.Id = new System.Guid("8eaec436-40ef-4054-96cb-aca21e55f797");
			this.uiNavigator.Panels.Add(this.uiPanelDistributions);
			this.uiPanelInterests.Id = new System.Guid("506b2a26-bb18-44f7-a459-9d3034fc0742");
			this.uiNavigator.Panels.Add(this.uiPanelInterests);
			this.uiPanelExclude.Id = new System.Guid("7f916497-c003-45ad-9ef6-4e79ccaa4965");
			this.uiNavigator.Panels.Add(this.uiPanelExclude);
			this.UiPanelManager1.Panels.Add(this.uiNavigator);
			this.uiContent.Id = new System.Guid("05df3cf7-0b1f-443c-a7c7-66f45c8bcb76");
			this.UiPanelManager1.Panels.Add(this.uiContent);
			this.UiPanelManager1.BeginPanelInfo();
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2"), Janus.Windows.UI.Dock.PanelGroupStyle.Tabbed, Janus.Windows.UI.Dock.PanelDockStyle.Left, true, new System.Drawing.Size(162, 424), true);
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("14caa3c4-aea8-49d5-b479-6d2fbbc78b5b"), new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2"), 69, true);
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("a0fcb0bb-ab2b-48c6-9f70-4fdff45233de"), new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2"), 70, true);
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("1c18c32f-ead1-4e9e-b7a0-0ad822929af6"), new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2"), 67, true);
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("b1d86cdd-cb49-4de1-a190-831fd1480f82"), new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2"), 67, true);
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("8eaec436-40ef-4054-96cb-aca21e55f797"), new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2"), 66, true);
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("506b2a26-bb18-44f7-a459-9d3034fc0742"), new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2"), 67, true);
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("7f916497-c003-45ad-9ef6-4e79ccaa4965"), new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2"), 67, true);
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("05df3cf7-0b1f-443c-a7c7-66f45c8bcb76"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(569, 424), true);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("ae2a68ee-96e2-4dd0-b72a-aa907d41d73a"), Janus.Windows.UI.Dock.PanelGroupStyle.Tabbed, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("2a280b35-3a47-4c40-b883-15b62b709bf5"), Janus.Windows.UI.Dock.PanelGroupStyle.Tabbed, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("8e52358c-8c8b-44ca-904e-49ece335cc20"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("72fc30ba-3dd2-4fc3-80ca-c47fc803e7a7"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("afa11bd0-9016-4b8e-ab2e-7ea9d43e29a6"), Janus.Windows.UI.Dock.PanelGroupStyle.Tabbed, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("7e2b7977-dc22-49f9-80b2-482826656dcb"), Janus.Windows.UI.Dock.PanelGroupStyle.Tabbed, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("bb84b0cd-7b1d-4cad-861a-99e6677d2089"), Janus.Windows.UI.Dock.PanelGroupStyle.Tabbed, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("e13fea44-987a-48ea-acd8-8bc5952a75e1"), Janus.Windows.UI.Dock.PanelGroupStyle.Tabbed, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("fef88154-4016-4642-a8cf-a964eb3257b3"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("f1ce44ca-26c1-4253-be78-0f7bd05a3dac"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("27735eff-1c8e-4dfe-8646-f10fff7caa3a"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("a85a76c9-defe-4310-a4f8-098c5087bc2e"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("05df3cf7-0b1f-443c-a7c7-66f45c8bcb76"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("7883f655-d8c4-433e-9fdc-21a63130fcc2"), Janus.Windows.UI.Dock.PanelGroupStyle.Tabbed, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("14caa3c4-aea8-49d5-b479-6d2fbbc78b5b"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("a0fcb0bb-ab2b-48c6-9f70-4fdff45233de"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("1c18c32f-ead1-4e9e-b7a0-0ad822929af6"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("b1d86cdd-cb49-4de1-a190-831fd1480f82"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("506b2a26-bb18-44f7-a459-9d3034fc0742"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("8eaec436-40ef-4054-96cb-aca21e55f797"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("7f916497-c003-45ad-9ef6-4e79ccaa4965"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.EndPanelInfo();
			// 
			// uiNavigator
			// 
			this.uiNavigator.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiNavigator.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			resources.ApplyResources(this.uiNavigator, "uiNavigator");
			this.uiNavigator.Name = "uiNavigator";
			// 
			// uiPanelMailings
			// 
			this.uiPanelMailings.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanelMailings.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanelMailings.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.None;
			this.uiPanelMailings.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanelMailings.InnerContainer = this.uiPanelMailingsContainer;
			resources.ApplyResources(this.uiPanelMailings, "uiPanelMailings");
			this.uiPanelMailings.Name = "uiPanelMailings";
			// 
			// uiPanelMailingsContainer
			// 
			this.uiPanelMailingsContainer.Controls.Add(this.ucMailings1);
			resources.ApplyResources(this.uiPanelMailingsContainer, "uiPanelMailingsContainer");
			this.uiPanelMailingsContainer.Name = "uiPanelMailingsContainer";
			// 
			// ucMailings1
			// 
			resources.ApplyResources(this.ucMailings1, "ucMailings1");
			this.ucMailings1.Name = "ucMailings1";
			// 
			// uiPanelFields
			// 
			this.uiPanelFields.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.None;
			this.uiPanelFields.InnerContainer = this.uiPanelFieldsContainer;
			resources.ApplyResources(this.uiPanelFields, "uiPanelFields");
			this.uiPanelFields.Name = "uiPanelFields";
			// 
			// uiPanelFieldsContainer
			// 
			this.uiPanelFieldsContainer.Controls.Add(this.UcFields1);
			resources.ApplyResources(this.uiPanelFieldsContainer, "uiPanelFieldsContainer");
			this.uiPanelFieldsContainer.Name = "uiPanelFieldsContainer";
			// 
			// UcFields1
			// 
			resources.ApplyResources(this.UcFields1, "UcFields1");
			this.UcFields1.Name = "UcFields1";
			this.UcFields1.FieldSelected += new BulkMailer.ucFields.FieldSelectedEventHandler(this.UcFields1_FieldSelected);
			// 
			// uiPanelBCC
			// 
			this.uiPanelBCC.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.None;
			this.uiPanelBCC.InnerContainer = this.uiPanelBCCContainer;
			resources.ApplyResources(this.uiPanelBCC, "uiPanelBCC");
			this.uiPanelBCC.Name = "uiPanelBCC";
			// 
			// uiPanelBCCContainer
			// 
			this.uiPanelBCCContainer.Controls.Add(this.lvBCC);
			resources.ApplyResources(this.uiPanelBCCContainer, "uiPanelBCCContainer");
			this.uiPanelBCCContainer.Name = "uiPanelBCCContainer";
			// 
			// lvBCC
			// 
			this.lvBCC.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.lvBCC, "lvBCC");
			this.lvBCC.Name = "lvBCC";
			// 
			// uiPanelGroups
			// 
			this.uiPanelGroups.InnerContainer = this.uiPanelGroupsContainer;
			resources.ApplyResources(this.uiPanelGroups, "uiPanelGroups");
			this.uiPanelGroups.Name = "uiPanelGroups";
			// 
			// uiPanelGroupsContainer
			// 
			this.uiPanelGroupsContainer.Controls.Add(this.ucGroups1);
			resources.ApplyResources(this.uiPanelGroupsContainer, "uiPanelGroupsContainer");
			this.uiPanelGroupsContainer.Name = "uiPanelGroupsContainer";
			// 
			// ucGroups1
			// 
			resources.ApplyResources(this.ucGroups1, "ucGroups1");
			this.ucGroups1.Name = "ucGroups1";
			// 
			// uiPanelDistributions
			// 
			this.uiPanelDistributions.InnerContainer = this.uiPanelDistributionsContainer;
			resources.ApplyResources(this.uiPanelDistributions, "uiPanelDistributions");
			this.uiPanelDistributions.Name = "uiPanelDistributions";
			// 
			// uiPanelDistributionsContainer
			// 
			this.uiPanelDistributionsContainer.Controls.Add(this.ucDistributions1);
			resources.ApplyResources(this.uiPanelDistributionsContainer, "uiPanelDistributionsContainer");
			this.uiPanelDistributionsContainer.Name = "uiPanelDistributionsContainer";
			// 
			// ucDistributions1
			// 
			resources.ApplyResources(this.ucDistributions1, "ucDistributions1");
			this.ucDistributions1.Name = "ucDistributions1";
			// 
			// uiPanelInterests
			// 
			this.uiPanelInterests.InnerContainer = this.uiPanelInterestsContainer;
			resources.ApplyResources(this.uiPanelInterests, "uiPanelInterests");
			this.uiPanelInterests.Name = "uiPanelInterests";
			// 
			// uiPanelInterestsContainer
			// 
			this.uiPanelInterestsContainer.Controls.Add(this.ucInterests1);
			resources.ApplyResources(this.uiPanelInterestsContainer, "uiPanelInterestsContainer");
			this.uiPanelInterestsContainer.Name = "uiPanelInterestsContainer";
			// 
			// ucInterests1
			// 
			resources.ApplyResources(this.ucInterests1, "ucInterests1");
			this.ucInterests1.Name = "ucInterests1";
			// 
			// uiPanelExclude
			// 
			this.uiPanelExclude.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.ControlContainer;
			this.uiPanelExclude.InnerContainer = this.uiPanelExcludeContainer;
			resources.ApplyResources(this.uiPanelExclude, "uiPanelExclude");
			this.uiPanelExclude.Name = "uiPanelExclude";
			// 
			// uiPanelExcludeContainer
			// 
			this.uiPanelExcludeContainer.Controls.Add(this.ucExcludeSelection1);
			resources.ApplyResources(this.uiPanelExcludeContainer, "uiPanelExcludeContainer");
			this.uiPanelExcludeContainer.Name = "uiPanelExcludeContainer";
			// 
			// ucExcludeSelection1
			// 
			this.ucExcludeSelection1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ucExcludeSelection1, "ucExcludeSelection1");
			this.ucExcludeSelection1.Name = "ucExcludeSelection1";
			// 
			// uiContent
			// 
			this.uiContent.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiContent.InnerContainer = this.uiContentContainer;
			resources.ApplyResources(this.uiContent, "uiContent");
			this.uiContent.Name = "uiContent";
			// 
			// uiContentContainer
			// 
			this.uiContentContainer.Controls.Add(this.TabMain);
			resources.ApplyResources(this.uiContentContainer, "uiContentContainer");
			this.uiContentContainer.Name = "uiContentContainer";
			// 
			// TabMain
			// 
			this.TabMain.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.TabMain, "TabMain");
			this.TabMain.Name = "TabMain";
			this.TabMain.PageBorder = Janus.Windows.UI.Tab.PageBorder.Custom;
			this.TabMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPage1,
            this.uiTabPage2,
            this.uiTabPage3,
            this.uiTabPage4,
            this.uiTabPage5});
			this.TabMain.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2007;
			this.TabMain.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.TabMain_SelectedTabChanged);
			// 
			// uiTabPage1
			// 
			this.uiTabPage1.Controls.Add(this.ucSubject1);
			resources.ApplyResources(this.uiTabPage1, "uiTabPage1");
			this.uiTabPage1.Key = "Message";
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.TabStop = true;
			// 
			// ucSubject1
			// 
			this.ucSubject1.Attachments = "";
			resources.ApplyResources(this.ucSubject1, "ucSubject1");
			this.ucSubject1.BackColor = System.Drawing.Color.Transparent;
			this.ucSubject1.Name = "ucSubject1";
			this.ucSubject1.Subject = "";
			// 
			// uiTabPage2
			// 
			this.uiTabPage2.Controls.Add(this.ucAdressen1);
			resources.ApplyResources(this.uiTabPage2, "uiTabPage2");
			this.uiTabPage2.Key = "Addresses";
			this.uiTabPage2.Name = "uiTabPage2";
			this.uiTabPage2.TabStop = true;
			// 
			// ucAdressen1
			// 
			resources.ApplyResources(this.ucAdressen1, "ucAdressen1");
			this.ucAdressen1.Name = "ucAdressen1";
			// 
			// uiTabPage3
			// 
			this.uiTabPage3.Controls.Add(this.ucExclude1);
			resources.ApplyResources(this.uiTabPage3, "uiTabPage3");
			this.uiTabPage3.Key = "Exclude";
			this.uiTabPage3.Name = "uiTabPage3";
			this.uiTabPage3.TabStop = true;
			// 
			// ucExclude1
			// 
			resources.ApplyResources(this.ucExclude1, "ucExclude1");
			this.ucExclude1.Name = "ucExclude1";
			// 
			// uiTabPage4
			// 
			this.uiTabPage4.Controls.Add(this.ucOutbox1);
			resources.ApplyResources(this.uiTabPage4, "uiTabPage4");
			this.uiTabPage4.Key = "Outbox";
			this.uiTabPage4.Name = "uiTabPage4";
			this.uiTabPage4.TabStop = true;
			// 
			// ucOutbox1
			// 
			resources.ApplyResources(this.ucOutbox1, "ucOutbox1");
			this.ucOutbox1.Name = "ucOutbox1";
			// 
			// uiTabPage5
			// 
			this.uiTabPage5.Controls.Add(this.ucSendLog1);
			resources.ApplyResources(this.uiTabPage5, "uiTabPage5");
			this.uiTabPage5.Key = "SendLog";
			this.uiTabPage5.Name = "uiTabPage5";
			this.uiTabPage5.TabStop = true;
			// 
			// ucSendLog1
			// 
			resources.ApplyResources(this.ucSendLog1, "ucSendLog1");
			this.ucSendLog1.IniFilename = null;
			this.ucSendLog1.Name = "ucSendLog1";
			// 
			// uiPanelMain
			// 
			this.uiPanelMain.BorderPanel = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanelMain.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanelMain.InnerContainer = this.uiPanelMainContainer;
			resources.ApplyResources(this.uiPanelMain, "uiPanelMain");
			this.uiPanelMain.Name = "uiPanelMain";
			// 
			// uiPanelMainContainer
			// 
			resources.ApplyResources(this.uiPanelMainContainer, "uiPanelMainContainer");
			this.uiPanelMainContainer.Name = "uiPanelMainContainer";
			// 
			// StatusBar1
			// 
			this.StatusBar1.ImageList = this.imlToolbar;
			resources.ApplyResources(this.StatusBar1, "StatusBar1");
			this.StatusBar1.Name = "StatusBar1";
			uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel1.Key = "Status";
			resources.ApplyResources(uiStatusBarPanel1, "uiStatusBarPanel1");
			uiStatusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
			resources.ApplyResources(uiStatusBarPanel2, "uiStatusBarPanel2");
			uiStatusBarPanel2.Key = "SendTimer";
			uiStatusBarPanel3.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel3.Key = "Progress";
			uiStatusBarPanel3.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
			resources.ApplyResources(uiStatusBarPanel3, "uiStatusBarPanel3");
			uiStatusBarPanel4.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			uiStatusBarPanel4.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel4.Key = "Outbox";
			resources.ApplyResources(uiStatusBarPanel4, "uiStatusBarPanel4");
			this.StatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1,
            uiStatusBarPanel2,
            uiStatusBarPanel3,
            uiStatusBarPanel4});
			this.StatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
			this.StatusBar1.PanelDoubleClick += new Janus.Windows.UI.StatusBar.StatusBarEventHandler(this.StatusBar1_PanelDoubleClick);
			// 
			// imlToolbar
			// 
			this.imlToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlToolbar.ImageStream")));
			this.imlToolbar.TransparentColor = System.Drawing.Color.Transparent;
			this.imlToolbar.Images.SetKeyName(0, "new_email16.ico");
			this.imlToolbar.Images.SetKeyName(1, "save_16.ico");
			this.imlToolbar.Images.SetKeyName(2, "cut16.ico");
			this.imlToolbar.Images.SetKeyName(3, "copy16.ico");
			this.imlToolbar.Images.SetKeyName(4, "paste16.ico");
			this.imlToolbar.Images.SetKeyName(5, "undo.ico");
			this.imlToolbar.Images.SetKeyName(6, "redo.ico");
			this.imlToolbar.Images.SetKeyName(7, "");
			this.imlToolbar.Images.SetKeyName(8, "");
			this.imlToolbar.Images.SetKeyName(9, "compile16.ico");
			this.imlToolbar.Images.SetKeyName(10, "email_send2.ico");
			this.imlToolbar.Images.SetKeyName(11, "email_directsend.ico");
			this.imlToolbar.Images.SetKeyName(12, "Feedback2.ico");
			this.imlToolbar.Images.SetKeyName(13, "help16.ico");
			this.imlToolbar.Images.SetKeyName(14, "options.ico");
			this.imlToolbar.Images.SetKeyName(15, "email_delete.ico");
			this.imlToolbar.Images.SetKeyName(16, "email_plaintext.ico");
			this.imlToolbar.Images.SetKeyName(17, "email_template.ico");
			this.imlToolbar.Images.SetKeyName(18, "clock16xp.ico");
			this.imlToolbar.Images.SetKeyName(19, "SendEmail.ico");
			this.imlToolbar.Images.SetKeyName(20, "timer.ico");
			this.imlToolbar.Images.SetKeyName(21, "folder_add_16xp.ico");
			this.imlToolbar.Images.SetKeyName(22, "folder_delete_16xp.ico");
			this.imlToolbar.Images.SetKeyName(23, "folder_edit_16xp.ico");
			this.imlToolbar.Images.SetKeyName(24, "word.ico");
			// 
			// uiPanelEmail
			// 
			this.uiPanelEmail.InnerContainer = this.uiPanelEmailContainer;
			resources.ApplyResources(this.uiPanelEmail, "uiPanelEmail");
			this.uiPanelEmail.Name = "uiPanelEmail";
			// 
			// uiPanelEmailContainer
			// 
			resources.ApplyResources(this.uiPanelEmailContainer, "uiPanelEmailContainer");
			this.uiPanelEmailContainer.Name = "uiPanelEmailContainer";
			// 
			// uiPanelAddresses
			// 
			this.uiPanelAddresses.InnerContainer = this.uiPanelAddressesContainer;
			resources.ApplyResources(this.uiPanelAddresses, "uiPanelAddresses");
			this.uiPanelAddresses.Name = "uiPanelAddresses";
			// 
			// uiPanelAddressesContainer
			// 
			resources.ApplyResources(this.uiPanelAddressesContainer, "uiPanelAddressesContainer");
			this.uiPanelAddressesContainer.Name = "uiPanelAddressesContainer";
			// 
			// UiCommandManager1
			// 
			this.UiCommandManager1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.UiCommandManager1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
			this.UiCommandManager1.BottomRebar = this.BottomRebar1;
			this.UiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.Menubar1,
            this.Toolbar1});
			this.UiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuProfiles,
            this.mnuFile,
            this.mnuNewAddressDB,
            this.mnuOpenAddressDB,
            this.mnuAddressImport,
            this.mnuExportAdressen,
            this.mnuExternDB,
            this.mnuExternDBAccess,
            this.mnuExternDBExcel,
            this.mnuExternDBMSSqlServer,
            this.mnuExternDBText,
            this.mnuExternDBOutlook,
            this.mnuExternDBSharePoint,
            this.mnuExternDBDatenlink,
            this.mnuExternDBsaved,
            this.mnuSaveExternDB,
            this.mnuQuit,
            this.mnuEdit,
            this.mnuAddressNew,
            this.mnuAddressEdit,
            this.mnuAddressDelete,
            this.mnuAddressAddExclude,
            this.mnuAddressDeleteExclude,
            this.mnuAddressMoveGroup,
            this.mnuEditUndo,
            this.mnuEditRedo,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.mnuEditSelectAll,
            this.mnuEditInvertSelection,
            this.mnuEMail,
            this.mnuNewEmail,
            this.mnuNewMailing,
            this.mnuNewMailingHtml,
            this.mnuNewMailingFromWord,
            this.mnuLoadTemplate,
            this.mnuLoadHTMLTemplateFile,
            this.mnuLoadHTMLTemplate,
            this.mnuSaveMailing,
            this.mnuSaveTemplate,
            this.mnuDeleteMailing,
            this.mnuRenameMailing,
            this.mnuEMailAttachment,
            this.mnuEMailFormatText,
            this.mnuEMailFormatHTML,
            this.mnuMailing,
            this.mnuMailingGenerieren,
            this.mnuSendMail,
            this.mnuSendMailTimer,
            this.mnuTestMails,
            this.mnuExclude,
            this.mnuExcludeNew,
            this.mnuExcludeEdit,
            this.mnuExcludeDelete,
            this.mnuExcludeImport,
            this.mnuExcludeExport,
            this.mnuExcludeAbgleich,
            this.mnuNewExcludeDB,
            this.mnuOpenExcludeDB,
            this.mnuOutbox,
            this.mnuDeleteOutbox,
            this.mnuOutboxExport,
            this.mnuOutboxEdit,
            this.mnuOutboxDelete,
            this.mnuOutboxExclude,
            this.mnuExtras,
            this.mnuFeedbackModul,
            this.mnuSpellCheck,
            this.mnuVerifyAddresses,
            this.mnuEditGruppen,
            this.mnuEditAnreden,
            this.mnuMaintainAdressDB,
            this.mnuMaintainMailDB,
            this.mnuMaintainOutbox,
            this.mnuMaintainExclude,
            this.mnuMaintainSendLog,
            this.mnuViewOptions,
            this.mnuHelp,
            this.mnuHelpContents,
            this.mnuHelpSearch,
            this.mnuCheckUpdates,
            this.mnuHelp_License,
            this.mnuHelpAbout,
            this.mnuAddress,
            this.mnuImport4xSettings,
            this.mnuLanguage,
            this.mnuNewFolder,
            this.mnuDeleteFolder,
            this.mnuRenameFolder,
            this.mnuEditInterests,
            this.mnuEditDistributions,
            this.mnuGUIStyle,
            this.mnuAddressMoveDistribution,
            this.mnuAddressMoveInterest,
            this.mnuDataDir,
            this.mnuRepair,
            this.mnuExternDBWindowsContacts});
			this.UiCommandManager1.ContainerControl = this;
			this.UiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.cmAddress,
            this.cmMailings,
            this.cmExclude,
            this.cmOutbox,
            this.cmNew,
            this.cmEditMenu});
			this.UiCommandManager1.EditContextMenu.Key = resources.GetString("UiCommandManager1.EditContextMenu.Key");
			this.UiCommandManager1.Id = new System.Guid("bcae1bde-311a-4b71-b90e-fcc5af07eea9");
			this.UiCommandManager1.ImageList = this.imlToolbar;
			this.UiCommandManager1.LargeImageList = this.imlToolbar;
			resources.ApplyResources(this.UiCommandManager1, "UiCommandManager1");
			this.UiCommandManager1.LeftRebar = this.LeftRebar1;
			this.UiCommandManager1.RightRebar = this.RightRebar1;
			this.UiCommandManager1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			this.UiCommandManager1.TopRebar = this.TopRebar1;
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.UiCommandManager1;
			resources.ApplyResources(this.BottomRebar1, "BottomRebar1");
			this.BottomRebar1.Name = "BottomRebar1";
			// 
			// Menubar1
			// 
			this.Menubar1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.Menubar1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
			this.Menubar1.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.Menu;
			this.Menubar1.CommandManager = this.UiCommandManager1;
			this.Menubar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuFile1,
            this.mnuEdit1,
            this.mnuEMail1,
            this.mnuAddress1,
            this.mnuMailing1,
            this.mnuExclude1,
            this.mnuOutbox1,
            this.mnuExtras1,
            this.mnuHelp1});
			resources.ApplyResources(this.Menubar1, "Menubar1");
			this.Menubar1.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
			this.Menubar1.Name = "Menubar1";
			// 
			// mnuFile1
			// 
			resources.ApplyResources(this.mnuFile1, "mnuFile1");
			this.mnuFile1.Name = "mnuFile1";
			// 
			// mnuEdit1
			// 
			resources.ApplyResources(this.mnuEdit1, "mnuEdit1");
			this.mnuEdit1.Name = "mnuEdit1";
			// 
			// mnuEMail1
			// 
			resources.ApplyResources(this.mnuEMail1, "mnuEMail1");
			this.mnuEMail1.Name = "mnuEMail1";
			// 
			// mnuAddress1
			// 
			resources.ApplyResources(this.mnuAddress1, "mnuAddress1");
			this.mnuAddress1.Name = "mnuAddress1";
			// 
			// mnuMailing1
			// 
			resources.ApplyResources(this.mnuMailing1, "mnuMailing1");
			this.mnuMailing1.Name = "mnuMailing1";
			// 
			// mnuExclude1
			// 
			resources.ApplyResources(this.mnuExclude1, "mnuExclude1");
			this.mnuExclude1.Name = "mnuExclude1";
			// 
			// mnuOutbox1
			// 
			resources.ApplyResources(this.mnuOutbox1, "mnuOutbox1");
			this.mnuOutbox1.Name = "mnuOutbox1";
			// 
			// mnuExtras1
			// 
			resources.ApplyResources(this.mnuExtras1, "mnuExtras1");
			this.mnuExtras1.Name = "mnuExtras1";
			// 
			// mnuHelp1
			// 
			resources.ApplyResources(this.mnuHelp1, "mnuHelp1");
			this.mnuHelp1.Name = "mnuHelp1";
			// 
			// Toolbar1
			// 
			this.Toolbar1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.Toolbar1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
			this.Toolbar1.CommandManager = this.UiCommandManager1;
			this.Toolbar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuNewEmail1,
            this.mnuSaveMailing2,
            this.mnuDeleteMailing3,
            this.Separator29,
            this.mnuEditCut2,
            this.mnuEditCopy2,
            this.mnuEditPaste2,
            this.Separator30,
            this.mnuEditUndo2,
            this.mnuEditRedo2,
            this.mnuSpellCheck2,
            this.Separator31,
            this.mnuEMailAttachment2,
            this.Separator32,
            this.mnuMailingGenerieren2,
            this.mnuSendMail2,
            this.Separator33,
            this.mnuFeedbackModul2,
            this.mnuViewOptions2,
            this.Separator34,
            this.mnuHelpContents2});
			this.Toolbar1.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			resources.ApplyResources(this.Toolbar1, "Toolbar1");
			this.Toolbar1.FullRow = true;
			this.Toolbar1.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
			this.Toolbar1.Name = "Toolbar1";
			// 
			// mnuNewEmail1
			// 
			resources.ApplyResources(this.mnuNewEmail1, "mnuNewEmail1");
			this.mnuNewEmail1.Name = "mnuNewEmail1";
			// 
			// mnuSaveMailing2
			// 
			resources.ApplyResources(this.mnuSaveMailing2, "mnuSaveMailing2");
			this.mnuSaveMailing2.Name = "mnuSaveMailing2";
			// 
			// mnuDeleteMailing3
			// 
			resources.ApplyResources(this.mnuDeleteMailing3, "mnuDeleteMailing3");
			this.mnuDeleteMailing3.Name = "mnuDeleteMailing3";
			// 
			// Separator29
			// 
			this.Separator29.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator29, "Separator29");
			this.Separator29.Name = "Separator29";
			// 
			// mnuEditCut2
			// 
			resources.ApplyResources(this.mnuEditCut2, "mnuEditCut2");
			this.mnuEditCut2.Name = "mnuEditCut2";
			// 
			// mnuEditCopy2
			// 
			resources.ApplyResources(this.mnuEditCopy2, "mnuEditCopy2");
			this.mnuEditCopy2.Name = "mnuEditCopy2";
			// 
			// mnuEditPaste2
			// 
			resources.ApplyResources(this.mnuEditPaste2, "mnuEditPaste2");
			this.mnuEditPaste2.Name = "mnuEditPaste2";
			// 
			// Separator30
			// 
			this.Separator30.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator30, "Separator30");
			this.Separator30.Name = "Separator30";
			// 
			// mnuEditUndo2
			// 
			resources.ApplyResources(this.mnuEditUndo2, "mnuEditUndo2");
			this.mnuEditUndo2.Name = "mnuEditUndo2";
			// 
			// mnuEditRedo2
			// 
			resources.ApplyResources(this.mnuEditRedo2, "mnuEditRedo2");
			this.mnuEditRedo2.Name = "mnuEditRedo2";
			// 
			// mnuSpellCheck2
			// 
			resources.ApplyResources(this.mnuSpellCheck2, "mnuSpellCheck2");
			this.mnuSpellCheck2.Name = "mnuSpellCheck2";
			// 
			// Separator31
			// 
			this.Separator31.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator31, "Separator31");
			this.Separator31.Name = "Separator31";
			// 
			// mnuEMailAttachment2
			// 
			resources.ApplyResources(this.mnuEMailAttachment2, "mnuEMailAttachment2");
			this.mnuEMailAttachment2.Name = "mnuEMailAttachment2";
			// 
			// Separator32
			// 
			this.Separator32.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator32, "Separator32");
			this.Separator32.Name = "Separator32";
			// 
			// mnuMailingGenerieren2
			// 
			resources.ApplyResources(this.mnuMailingGenerieren2, "mnuMailingGenerieren2");
			this.mnuMailingGenerieren2.Name = "mnuMailingGenerieren2";
			// 
			// mnuSendMail2
			// 
			resources.ApplyResources(this.mnuSendMail2, "mnuSendMail2");
			this.mnuSendMail2.Name = "mnuSendMail2";
			// 
			// Separator33
			// 
			this.Separator33.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator33, "Separator33");
			this.Separator33.Name = "Separator33";
			// 
			// mnuFeedbackModul2
			// 
			resources.ApplyResources(this.mnuFeedbackModul2, "mnuFeedbackModul2");
			this.mnuFeedbackModul2.Name = "mnuFeedbackModul2";
			// 
			// mnuViewOptions2
			// 
			resources.ApplyResources(this.mnuViewOptions2, "mnuViewOptions2");
			this.mnuViewOptions2.Name = "mnuViewOptions2";
			// 
			// Separator34
			// 
			this.Separator34.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator34, "Separator34");
			this.Separator34.Name = "Separator34";
			// 
			// mnuHelpContents2
			// 
			resources.ApplyResources(this.mnuHelpContents2, "mnuHelpContents2");
			this.mnuHelpContents2.Name = "mnuHelpContents2";
			// 
			// mnuProfiles
			// 
			resources.ApplyResources(this.mnuProfiles, "mnuProfiles");
			this.mnuProfiles.Name = "mnuProfiles";
			this.mnuProfiles.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuProfiles_Click);
			// 
			// mnuFile
			// 
			this.mnuFile.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuProfiles1,
            this.Separator45,
            this.mnuNewAddressDB1,
            this.mnuOpenAddressDB1,
            this.mnuExternDB1,
            this.Separator23,
            this.mnuAddressImport1,
            this.mnuExportAdressen1,
            this.Separator24,
            this.mnuQuit1});
			resources.ApplyResources(this.mnuFile, "mnuFile");
			this.mnuFile.Name = "mnuFile";
			// 
			// mnuProfiles1
			// 
			resources.ApplyResources(this.mnuProfiles1, "mnuProfiles1");
			this.mnuProfiles1.Name = "mnuProfiles1";
			// 
			// Separator45
			// 
			this.Separator45.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator45, "Separator45");
			this.Separator45.Name = "Separator45";
			// 
			// mnuNewAddressDB1
			// 
			resources.ApplyResources(this.mnuNewAddressDB1, "mnuNewAddressDB1");
			this.mnuNewAddressDB1.Name = "mnuNewAddressDB1";
			// 
			// mnuOpenAddressDB1
			// 
			resources.ApplyResources(this.mnuOpenAddressDB1, "mnuOpenAddressDB1");
			this.mnuOpenAddressDB1.Name = "mnuOpenAddressDB1";
			// 
			// mnuExternDB1
			// 
			resources.ApplyResources(this.mnuExternDB1, "mnuExternDB1");
			this.mnuExternDB1.Name = "mnuExternDB1";
			// 
			// Separator23
			// 
			this.Separator23.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator23, "Separator23");
			this.Separator23.Name = "Separator23";
			// 
			// mnuAddressImport1
			// 
			resources.ApplyResources(this.mnuAddressImport1, "mnuAddressImport1");
			this.mnuAddressImport1.Name = "mnuAddressImport1";
			// 
			// mnuExportAdressen1
			// 
			resources.ApplyResources(this.mnuExportAdressen1, "mnuExportAdressen1");
			this.mnuExportAdressen1.Name = "mnuExportAdressen1";
			// 
			// Separator24
			// 
			this.Separator24.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator24, "Separator24");
			this.Separator24.Name = "Separator24";
			// 
			// mnuQuit1
			// 
			resources.ApplyResources(this.mnuQuit1, "mnuQuit1");
			this.mnuQuit1.Name = "mnuQuit1";
			// 
			// mnuNewAddressDB
			// 
			resources.ApplyResources(this.mnuNewAddressDB, "mnuNewAddressDB");
			this.mnuNewAddressDB.Name = "mnuNewAddressDB";
			this.mnuNewAddressDB.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuNewAddressDB_Click);
			// 
			// mnuOpenAddressDB
			// 
			resources.ApplyResources(this.mnuOpenAddressDB, "mnuOpenAddressDB");
			this.mnuOpenAddressDB.Name = "mnuOpenAddressDB";
			this.mnuOpenAddressDB.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuOpenAddressDB_Click);
			// 
			// mnuAddressImport
			// 
			resources.ApplyResources(this.mnuAddressImport, "mnuAddressImport");
			this.mnuAddressImport.Name = "mnuAddressImport";
			this.mnuAddressImport.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddressImport_Click);
			// 
			// mnuExportAdressen
			// 
			resources.ApplyResources(this.mnuExportAdressen, "mnuExportAdressen");
			this.mnuExportAdressen.Name = "mnuExportAdressen";
			this.mnuExportAdressen.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExportAdressen_Click);
			// 
			// mnuExternDB
			// 
			this.mnuExternDB.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuExternDBAccess1,
            this.mnuExternDBExcel1,
            this.mnuExternDBMSSqlServer1,
            this.mnuExternDBDatenlink1,
            this.Separator28,
            this.mnuExternDBText1,
            this.mnuExternDBWindowsContacts1,
            this.mnuExternDBOutlook1,
            this.mnuExternDBSharePoint1,
            this.Separator38,
            this.mnuSaveExternDB1,
            this.mnuExternDBsaved1});
			resources.ApplyResources(this.mnuExternDB, "mnuExternDB");
			this.mnuExternDB.Name = "mnuExternDB";
			// 
			// mnuExternDBAccess1
			// 
			resources.ApplyResources(this.mnuExternDBAccess1, "mnuExternDBAccess1");
			this.mnuExternDBAccess1.Name = "mnuExternDBAccess1";
			// 
			// mnuExternDBExcel1
			// 
			resources.ApplyResources(this.mnuExternDBExcel1, "mnuExternDBExcel1");
			this.mnuExternDBExcel1.Name = "mnuExternDBExcel1";
			// 
			// mnuExternDBMSSqlServer1
			// 
			resources.ApplyResources(this.mnuExternDBMSSqlServer1, "mnuExternDBMSSqlServer1");
			this.mnuExternDBMSSqlServer1.Name = "mnuExternDBMSSqlServer1";
			// 
			// mnuExternDBDatenlink1
			// 
			resources.ApplyResources(this.mnuExternDBDatenlink1, "mnuExternDBDatenlink1");
			this.mnuExternDBDatenlink1.Name = "mnuExternDBDatenlink1";
			// 
			// Separator28
			// 
			this.Separator28.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator28, "Separator28");
			this.Separator28.Name = "Separator28";
			// 
			// mnuExternDBText1
			// 
			resources.ApplyResources(this.mnuExternDBText1, "mnuExternDBText1");
			this.mnuExternDBText1.Name = "mnuExternDBText1";
			// 
			// mnuExternDBWindowsContacts1
			// 
			resources.ApplyResources(this.mnuExternDBWindowsContacts1, "mnuExternDBWindowsContacts1");
			this.mnuExternDBWindowsContacts1.Name = "mnuExternDBWindowsContacts1";
			// 
			// mnuExternDBOutlook1
			// 
			resources.ApplyResources(this.mnuExternDBOutlook1, "mnuExternDBOutlook1");
			this.mnuExternDBOutlook1.Name = "mnuExternDBOutlook1";
			// 
			// mnuExternDBSharePoint1
			// 
			resources.ApplyResources(this.mnuExternDBSharePoint1, "mnuExternDBSharePoint1");
			this.mnuExternDBSharePoint1.Name = "mnuExternDBSharePoint1";
			// 
			// Separator38
			// 
			this.Separator38.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator38, "Separator38");
			this.Separator38.Name = "Separator38";
			// 
			// mnuSaveExternDB1
			// 
			resources.ApplyResources(this.mnuSaveExternDB1, "mnuSaveExternDB1");
			this.mnuSaveExternDB1.Name = "mnuSaveExternDB1";
			// 
			// mnuExternDBsaved1
			// 
			resources.ApplyResources(this.mnuExternDBsaved1, "mnuExternDBsaved1");
			this.mnuExternDBsaved1.Name = "mnuExternDBsaved1";
			// 
			// mnuExternDBAccess
			// 
			resources.ApplyResources(this.mnuExternDBAccess, "mnuExternDBAccess");
			this.mnuExternDBAccess.Name = "mnuExternDBAccess";
			this.mnuExternDBAccess.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExternDBAccess_Click);
			// 
			// mnuExternDBExcel
			// 
			resources.ApplyResources(this.mnuExternDBExcel, "mnuExternDBExcel");
			this.mnuExternDBExcel.Name = "mnuExternDBExcel";
			this.mnuExternDBExcel.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExternDBExcel_Click);
			// 
			// mnuExternDBMSSqlServer
			// 
			resources.ApplyResources(this.mnuExternDBMSSqlServer, "mnuExternDBMSSqlServer");
			this.mnuExternDBMSSqlServer.Name = "mnuExternDBMSSqlServer";
			this.mnuExternDBMSSqlServer.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExternDBMSSqlServer_Click);
			// 
			// mnuExternDBText
			// 
			resources.ApplyResources(this.mnuExternDBText, "mnuExternDBText");
			this.mnuExternDBText.Name = "mnuExternDBText";
			this.mnuExternDBText.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExternDBText_Click);
			// 
			// mnuExternDBOutlook
			// 
			resources.ApplyResources(this.mnuExternDBOutlook, "mnuExternDBOutlook");
			this.mnuExternDBOutlook.Name = "mnuExternDBOutlook";
			this.mnuExternDBOutlook.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExternDBOutlook_Click);
			// 
			// mnuExternDBSharePoint
			// 
			resources.ApplyResources(this.mnuExternDBSharePoint, "mnuExternDBSharePoint");
			this.mnuExternDBSharePoint.Name = "mnuExternDBSharePoint";
			this.mnuExternDBSharePoint.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExternDBSharePoint_Click);
			// 
			// mnuExternDBDatenlink
			// 
			resources.ApplyResources(this.mnuExternDBDatenlink, "mnuExternDBDatenlink");
			this.mnuExternDBDatenlink.Name = "mnuExternDBDatenlink";
			this.mnuExternDBDatenlink.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExternDBDatenlink_Click);
			// 
			// mnuExternDBsaved
			// 
			resources.ApplyResources(this.mnuExternDBsaved, "mnuExternDBsaved");
			this.mnuExternDBsaved.Name = "mnuExternDBsaved";
			this.mnuExternDBsaved.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExternDBsaved_Click);
			// 
			// mnuSaveExternDB
			// 
			resources.ApplyResources(this.mnuSaveExternDB, "mnuSaveExternDB");
			this.mnuSaveExternDB.Name = "mnuSaveExternDB";
			this.mnuSaveExternDB.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuSaveExternDB_Click);
			// 
			// mnuQuit
			// 
			resources.ApplyResources(this.mnuQuit, "mnuQuit");
			this.mnuQuit.Name = "mnuQuit";
			this.mnuQuit.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuQuit_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuEditUndo1,
            this.mnuEditRedo1,
            this.Separator21,
            this.mnuEditCut1,
            this.mnuEditCopy1,
            this.mnuEditPaste1,
            this.Separator22,
            this.mnuEditSelectAll1,
            this.mnuEditInvertSelection1});
			resources.ApplyResources(this.mnuEdit, "mnuEdit");
			this.mnuEdit.Name = "mnuEdit";
			// 
			// mnuEditUndo1
			// 
			resources.ApplyResources(this.mnuEditUndo1, "mnuEditUndo1");
			this.mnuEditUndo1.Name = "mnuEditUndo1";
			// 
			// mnuEditRedo1
			// 
			resources.ApplyResources(this.mnuEditRedo1, "mnuEditRedo1");
			this.mnuEditRedo1.Name = "mnuEditRedo1";
			// 
			// Separator21
			// 
			this.Separator21.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator21, "Separator21");
			this.Separator21.Name = "Separator21";
			// 
			// mnuEditCut1
			// 
			resources.ApplyResources(this.mnuEditCut1, "mnuEditCut1");
			this.mnuEditCut1.Name = "mnuEditCut1";
			// 
			// mnuEditCopy1
			// 
			resources.ApplyResources(this.mnuEditCopy1, "mnuEditCopy1");
			this.mnuEditCopy1.Name = "mnuEditCopy1";
			// 
			// mnuEditPaste1
			// 
			resources.ApplyResources(this.mnuEditPaste1, "mnuEditPaste1");
			this.mnuEditPaste1.Name = "mnuEditPaste1";
			// 
			// Separator22
			// 
			this.Separator22.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator22, "Separator22");
			this.Separator22.Name = "Separator22";
			// 
			// mnuEditSelectAll1
			// 
			resources.ApplyResources(this.mnuEditSelectAll1, "mnuEditSelectAll1");
			this.mnuEditSelectAll1.Name = "mnuEditSelectAll1";
			// 
			// mnuEditInvertSelection1
			// 
			resources.ApplyResources(this.mnuEditInvertSelection1, "mnuEditInvertSelection1");
			this.mnuEditInvertSelection1.Name = "mnuEditInvertSelection1";
			// 
			// mnuAddressNew
			// 
			resources.ApplyResources(this.mnuAddressNew, "mnuAddressNew");
			this.mnuAddressNew.Name = "mnuAddressNew";
			this.mnuAddressNew.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddressNew_Click);
			// 
			// mnuAddressEdit
			// 
			resources.ApplyResources(this.mnuAddressEdit, "mnuAddressEdit");
			this.mnuAddressEdit.Name = "mnuAddressEdit";
			this.mnuAddressEdit.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddressEdit_Click);
			// 
			// mnuAddressDelete
			// 
			resources.ApplyResources(this.mnuAddressDelete, "mnuAddressDelete");
			this.mnuAddressDelete.Name = "mnuAddressDelete";
			this.mnuAddressDelete.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddressDelete_Click);
			// 
			// mnuAddressAddExclude
			// 
			resources.ApplyResources(this.mnuAddressAddExclude, "mnuAddressAddExclude");
			this.mnuAddressAddExclude.Name = "mnuAddressAddExclude";
			this.mnuAddressAddExclude.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddressAddExclude_Click);
			// 
			// mnuAddressDeleteExclude
			// 
			resources.ApplyResources(this.mnuAddressDeleteExclude, "mnuAddressDeleteExclude");
			this.mnuAddressDeleteExclude.Name = "mnuAddressDeleteExclude";
			this.mnuAddressDeleteExclude.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddressDeleteExclude_Click);
			// 
			// mnuAddressMoveGroup
			// 
			resources.ApplyResources(this.mnuAddressMoveGroup, "mnuAddressMoveGroup");
			this.mnuAddressMoveGroup.Name = "mnuAddressMoveGroup";
			this.mnuAddressMoveGroup.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddressMoveGroup_Click);
			// 
			// mnuEditUndo
			// 
			resources.ApplyResources(this.mnuEditUndo, "mnuEditUndo");
			this.mnuEditUndo.Name = "mnuEditUndo";
			this.mnuEditUndo.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditUndo_Click);
			// 
			// mnuEditRedo
			// 
			resources.ApplyResources(this.mnuEditRedo, "mnuEditRedo");
			this.mnuEditRedo.Name = "mnuEditRedo";
			this.mnuEditRedo.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditRedo_Click);
			// 
			// mnuEditCut
			// 
			resources.ApplyResources(this.mnuEditCut, "mnuEditCut");
			this.mnuEditCut.Name = "mnuEditCut";
			this.mnuEditCut.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditCut_Click);
			// 
			// mnuEditCopy
			// 
			resources.ApplyResources(this.mnuEditCopy, "mnuEditCopy");
			this.mnuEditCopy.Name = "mnuEditCopy";
			this.mnuEditCopy.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditCopy_Click);
			// 
			// mnuEditPaste
			// 
			resources.ApplyResources(this.mnuEditPaste, "mnuEditPaste");
			this.mnuEditPaste.Name = "mnuEditPaste";
			this.mnuEditPaste.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditPaste_Click);
			// 
			// mnuEditSelectAll
			// 
			resources.ApplyResources(this.mnuEditSelectAll, "mnuEditSelectAll");
			this.mnuEditSelectAll.Name = "mnuEditSelectAll";
			this.mnuEditSelectAll.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditSelectAll_Click);
			// 
			// mnuEditInvertSelection
			// 
			resources.ApplyResources(this.mnuEditInvertSelection, "mnuEditInvertSelection");
			this.mnuEditInvertSelection.Name = "mnuEditInvertSelection";
			this.mnuEditInvertSelection.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditInvertSelection_Click);
			// 
			// mnuEMail
			// 
			this.mnuEMail.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuNewMailing1,
            this.mnuNewMailingHtml1,
            this.mnuNewMailingFromWord1,
            this.Separator14,
            this.mnuLoadTemplate1,
            this.mnuLoadHTMLTemplateFile1,
            this.mnuLoadHTMLTemplate1,
            this.Separator16,
            this.mnuSaveMailing1,
            this.mnuSaveTemplate1,
            this.mnuMailingRename1,
            this.mnuDeleteMailing1,
            this.Separator18,
            this.mnuEMailAttachment1,
            this.Separator19,
            this.mnuEMailFormatText1,
            this.mnuEMailFormatHTML1});
			resources.ApplyResources(this.mnuEMail, "mnuEMail");
			this.mnuEMail.Name = "mnuEMail";
			// 
			// mnuNewMailing1
			// 
			resources.ApplyResources(this.mnuNewMailing1, "mnuNewMailing1");
			this.mnuNewMailing1.Name = "mnuNewMailing1";
			// 
			// mnuNewMailingHtml1
			// 
			resources.ApplyResources(this.mnuNewMailingHtml1, "mnuNewMailingHtml1");
			this.mnuNewMailingHtml1.Name = "mnuNewMailingHtml1";
			// 
			// mnuNewMailingFromWord1
			// 
			resources.ApplyResources(this.mnuNewMailingFromWord1, "mnuNewMailingFromWord1");
			this.mnuNewMailingFromWord1.Name = "mnuNewMailingFromWord1";
			// 
			// Separator14
			// 
			this.Separator14.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator14, "Separator14");
			this.Separator14.Name = "Separator14";
			// 
			// mnuLoadTemplate1
			// 
			resources.ApplyResources(this.mnuLoadTemplate1, "mnuLoadTemplate1");
			this.mnuLoadTemplate1.Name = "mnuLoadTemplate1";
			// 
			// mnuLoadHTMLTemplateFile1
			// 
			resources.ApplyResources(this.mnuLoadHTMLTemplateFile1, "mnuLoadHTMLTemplateFile1");
			this.mnuLoadHTMLTemplateFile1.Name = "mnuLoadHTMLTemplateFile1";
			// 
			// mnuLoadHTMLTemplate1
			// 
			resources.ApplyResources(this.mnuLoadHTMLTemplate1, "mnuLoadHTMLTemplate1");
			this.mnuLoadHTMLTemplate1.Name = "mnuLoadHTMLTemplate1";
			// 
			// Separator16
			// 
			this.Separator16.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator16, "Separator16");
			this.Separator16.Name = "Separator16";
			// 
			// mnuSaveMailing1
			// 
			resources.ApplyResources(this.mnuSaveMailing1, "mnuSaveMailing1");
			this.mnuSaveMailing1.Name = "mnuSaveMailing1";
			// 
			// mnuSaveTemplate1
			// 
			resources.ApplyResources(this.mnuSaveTemplate1, "mnuSaveTemplate1");
			this.mnuSaveTemplate1.Name = "mnuSaveTemplate1";
			// 
			// mnuMailingRename1
			// 
			resources.ApplyResources(this.mnuMailingRename1, "mnuMailingRename1");
			this.mnuMailingRename1.Name = "mnuMailingRename1";
			// 
			// mnuDeleteMailing1
			// 
			resources.ApplyResources(this.mnuDeleteMailing1, "mnuDeleteMailing1");
			this.mnuDeleteMailing1.Name = "mnuDeleteMailing1";
			// 
			// Separator18
			// 
			this.Separator18.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator18, "Separator18");
			this.Separator18.Name = "Separator18";
			// 
			// mnuEMailAttachment1
			// 
			resources.ApplyResources(this.mnuEMailAttachment1, "mnuEMailAttachment1");
			this.mnuEMailAttachment1.Name = "mnuEMailAttachment1";
			// 
			// Separator19
			// 
			this.Separator19.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator19, "Separator19");
			this.Separator19.Name = "Separator19";
			// 
			// mnuEMailFormatText1
			// 
			resources.ApplyResources(this.mnuEMailFormatText1, "mnuEMailFormatText1");
			this.mnuEMailFormatText1.Name = "mnuEMailFormatText1";
			// 
			// mnuEMailFormatHTML1
			// 
			resources.ApplyResources(this.mnuEMailFormatHTML1, "mnuEMailFormatHTML1");
			this.mnuEMailFormatHTML1.Name = "mnuEMailFormatHTML1";
			// 
			// mnuNewEmail
			// 
			this.mnuNewEmail.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuNewMailing4,
            this.mnuNewMailingHtml2,
            this.mnuLoadTemplate3,
            this.mnuNewMailingFromWord2});
			resources.ApplyResources(this.mnuNewEmail, "mnuNewEmail");
			this.mnuNewEmail.Name = "mnuNewEmail";
			this.mnuNewEmail.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuNewEmail_Click);
			// 
			// mnuNewMailing4
			// 
			resources.ApplyResources(this.mnuNewMailing4, "mnuNewMailing4");
			this.mnuNewMailing4.Name = "mnuNewMailing4";
			// 
			// mnuNewMailingHtml2
			// 
			resources.ApplyResources(this.mnuNewMailingHtml2, "mnuNewMailingHtml2");
			this.mnuNewMailingHtml2.Name = "mnuNewMailingHtml2";
			// 
			// mnuLoadTemplate3
			// 
			resources.ApplyResources(this.mnuLoadTemplate3, "mnuLoadTemplate3");
			this.mnuLoadTemplate3.Name = "mnuLoadTemplate3";
			// 
			// mnuNewMailingFromWord2
			// 
			resources.ApplyResources(this.mnuNewMailingFromWord2, "mnuNewMailingFromWord2");
			this.mnuNewMailingFromWord2.Name = "mnuNewMailingFromWord2";
			// 
			// mnuNewMailing
			// 
			resources.ApplyResources(this.mnuNewMailing, "mnuNewMailing");
			this.mnuNewMailing.Name = "mnuNewMailing";
			this.mnuNewMailing.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuNewMailing_Click);
			// 
			// mnuNewMailingHtml
			// 
			resources.ApplyResources(this.mnuNewMailingHtml, "mnuNewMailingHtml");
			this.mnuNewMailingHtml.Name = "mnuNewMailingHtml";
			this.mnuNewMailingHtml.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuNewMailingHtml_Click);
			// 
			// mnuNewMailingFromWord
			// 
			resources.ApplyResources(this.mnuNewMailingFromWord, "mnuNewMailingFromWord");
			this.mnuNewMailingFromWord.Name = "mnuNewMailingFromWord";
			this.mnuNewMailingFromWord.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuNewMailingFromWord_Click);
			// 
			// mnuLoadTemplate
			// 
			resources.ApplyResources(this.mnuLoadTemplate, "mnuLoadTemplate");
			this.mnuLoadTemplate.Name = "mnuLoadTemplate";
			this.mnuLoadTemplate.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuLoadTemplate_Click);
			// 
			// mnuLoadHTMLTemplateFile
			// 
			resources.ApplyResources(this.mnuLoadHTMLTemplateFile, "mnuLoadHTMLTemplateFile");
			this.mnuLoadHTMLTemplateFile.Name = "mnuLoadHTMLTemplateFile";
			this.mnuLoadHTMLTemplateFile.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuLoadHTMLTemplateFile_Click);
			// 
			// mnuLoadHTMLTemplate
			// 
			resources.ApplyResources(this.mnuLoadHTMLTemplate, "mnuLoadHTMLTemplate");
			this.mnuLoadHTMLTemplate.Name = "mnuLoadHTMLTemplate";
			this.mnuLoadHTMLTemplate.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuLoadHTMLTemplate_Click);
			// 
			// mnuSaveMailing
			// 
			resources.ApplyResources(this.mnuSaveMailing, "mnuSaveMailing");
			this.mnuSaveMailing.Name = "mnuSaveMailing";
			this.mnuSaveMailing.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuSaveMailing_Click);
			// 
			// mnuSaveTemplate
			// 
			resources.ApplyResources(this.mnuSaveTemplate, "mnuSaveTemplate");
			this.mnuSaveTemplate.Name = "mnuSaveTemplate";
			this.mnuSaveTemplate.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuSaveTemplate_Click);
			// 
			// mnuDeleteMailing
			// 
			resources.ApplyResources(this.mnuDeleteMailing, "mnuDeleteMailing");
			this.mnuDeleteMailing.Name = "mnuDeleteMailing";
			this.mnuDeleteMailing.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuDeleteMailing_Click);
			// 
			// mnuRenameMailing
			// 
			resources.ApplyResources(this.mnuRenameMailing, "mnuRenameMailing");
			this.mnuRenameMailing.Name = "mnuRenameMailing";
			this.mnuRenameMailing.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuRenameMailing_Click);
			// 
			// mnuEMailAttachment
			// 
			resources.ApplyResources(this.mnuEMailAttachment, "mnuEMailAttachment");
			this.mnuEMailAttachment.Name = "mnuEMailAttachment";
			this.mnuEMailAttachment.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEMailAttachment_Click);
			// 
			// mnuEMailFormatText
			// 
			resources.ApplyResources(this.mnuEMailFormatText, "mnuEMailFormatText");
			this.mnuEMailFormatText.Name = "mnuEMailFormatText";
			this.mnuEMailFormatText.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEMailFormatText_Click);
			// 
			// mnuEMailFormatHTML
			// 
			resources.ApplyResources(this.mnuEMailFormatHTML, "mnuEMailFormatHTML");
			this.mnuEMailFormatHTML.Name = "mnuEMailFormatHTML";
			this.mnuEMailFormatHTML.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEMailFormatHTML_Click);
			// 
			// mnuMailing
			// 
			this.mnuMailing.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuMailingGenerieren1,
            this.Separator12,
            this.mnuSendMail1,
            this.Separator13,
            this.mnuSendMailTimer1,
            this.mnuTestMails1});
			resources.ApplyResources(this.mnuMailing, "mnuMailing");
			this.mnuMailing.Name = "mnuMailing";
			// 
			// mnuMailingGenerieren1
			// 
			resources.ApplyResources(this.mnuMailingGenerieren1, "mnuMailingGenerieren1");
			this.mnuMailingGenerieren1.Name = "mnuMailingGenerieren1";
			// 
			// Separator12
			// 
			this.Separator12.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator12, "Separator12");
			this.Separator12.Name = "Separator12";
			// 
			// mnuSendMail1
			// 
			resources.ApplyResources(this.mnuSendMail1, "mnuSendMail1");
			this.mnuSendMail1.Name = "mnuSendMail1";
			// 
			// Separator13
			// 
			this.Separator13.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator13, "Separator13");
			this.Separator13.Name = "Separator13";
			// 
			// mnuSendMailTimer1
			// 
			resources.ApplyResources(this.mnuSendMailTimer1, "mnuSendMailTimer1");
			this.mnuSendMailTimer1.Name = "mnuSendMailTimer1";
			// 
			// mnuTestMails1
			// 
			resources.ApplyResources(this.mnuTestMails1, "mnuTestMails1");
			this.mnuTestMails1.Name = "mnuTestMails1";
			// 
			// mnuMailingGenerieren
			// 
			resources.ApplyResources(this.mnuMailingGenerieren, "mnuMailingGenerieren");
			this.mnuMailingGenerieren.Name = "mnuMailingGenerieren";
			this.mnuMailingGenerieren.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuMailingGenerieren_Click);
			// 
			// mnuSendMail
			// 
			resources.ApplyResources(this.mnuSendMail, "mnuSendMail");
			this.mnuSendMail.Name = "mnuSendMail";
			this.mnuSendMail.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuSendMail_Click);
			// 
			// mnuSendMailTimer
			// 
			resources.ApplyResources(this.mnuSendMailTimer, "mnuSendMailTimer");
			this.mnuSendMailTimer.Name = "mnuSendMailTimer";
			this.mnuSendMailTimer.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuSendMailTimer_Click);
			// 
			// mnuTestMails
			// 
			resources.ApplyResources(this.mnuTestMails, "mnuTestMails");
			this.mnuTestMails.Name = "mnuTestMails";
			this.mnuTestMails.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuTestMails_Click);
			// 
			// mnuExclude
			// 
			this.mnuExclude.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuExcludeNew1,
            this.mnuExcludeEdit1,
            this.mnuExcludeDelete1,
            this.Separator9,
            this.mnuExcludeImport1,
            this.mnuExcludeExport1,
            this.Separator10,
            this.mnuExcludeAbgleich1,
            this.Separator11,
            this.mnuNewExcludeDB1,
            this.mnuOpenExcludeDB1});
			resources.ApplyResources(this.mnuExclude, "mnuExclude");
			this.mnuExclude.Name = "mnuExclude";
			// 
			// mnuExcludeNew1
			// 
			resources.ApplyResources(this.mnuExcludeNew1, "mnuExcludeNew1");
			this.mnuExcludeNew1.Name = "mnuExcludeNew1";
			// 
			// mnuExcludeEdit1
			// 
			resources.ApplyResources(this.mnuExcludeEdit1, "mnuExcludeEdit1");
			this.mnuExcludeEdit1.Name = "mnuExcludeEdit1";
			// 
			// mnuExcludeDelete1
			// 
			resources.ApplyResources(this.mnuExcludeDelete1, "mnuExcludeDelete1");
			this.mnuExcludeDelete1.Name = "mnuExcludeDelete1";
			// 
			// Separator9
			// 
			this.Separator9.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator9, "Separator9");
			this.Separator9.Name = "Separator9";
			// 
			// mnuExcludeImport1
			// 
			resources.ApplyResources(this.mnuExcludeImport1, "mnuExcludeImport1");
			this.mnuExcludeImport1.Name = "mnuExcludeImport1";
			// 
			// mnuExcludeExport1
			// 
			resources.ApplyResources(this.mnuExcludeExport1, "mnuExcludeExport1");
			this.mnuExcludeExport1.Name = "mnuExcludeExport1";
			// 
			// Separator10
			// 
			this.Separator10.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator10, "Separator10");
			this.Separator10.Name = "Separator10";
			// 
			// mnuExcludeAbgleich1
			// 
			resources.ApplyResources(this.mnuExcludeAbgleich1, "mnuExcludeAbgleich1");
			this.mnuExcludeAbgleich1.Name = "mnuExcludeAbgleich1";
			// 
			// Separator11
			// 
			this.Separator11.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator11, "Separator11");
			this.Separator11.Name = "Separator11";
			// 
			// mnuNewExcludeDB1
			// 
			resources.ApplyResources(this.mnuNewExcludeDB1, "mnuNewExcludeDB1");
			this.mnuNewExcludeDB1.Name = "mnuNewExcludeDB1";
			// 
			// mnuOpenExcludeDB1
			// 
			resources.ApplyResources(this.mnuOpenExcludeDB1, "mnuOpenExcludeDB1");
			this.mnuOpenExcludeDB1.Name = "mnuOpenExcludeDB1";
			// 
			// mnuExcludeNew
			// 
			resources.ApplyResources(this.mnuExcludeNew, "mnuExcludeNew");
			this.mnuExcludeNew.Name = "mnuExcludeNew";
			this.mnuExcludeNew.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExcludeNew_Click);
			// 
			// mnuExcludeEdit
			// 
			resources.ApplyResources(this.mnuExcludeEdit, "mnuExcludeEdit");
			this.mnuExcludeEdit.Name = "mnuExcludeEdit";
			this.mnuExcludeEdit.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExcludeEdit_Click);
			// 
			// mnuExcludeDelete
			// 
			resources.ApplyResources(this.mnuExcludeDelete, "mnuExcludeDelete");
			this.mnuExcludeDelete.Name = "mnuExcludeDelete";
			this.mnuExcludeDelete.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExcludeDelete_Click);
			// 
			// mnuExcludeImport
			// 
			resources.ApplyResources(this.mnuExcludeImport, "mnuExcludeImport");
			this.mnuExcludeImport.Name = "mnuExcludeImport";
			this.mnuExcludeImport.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExcludeImport_Click);
			// 
			// mnuExcludeExport
			// 
			resources.ApplyResources(this.mnuExcludeExport, "mnuExcludeExport");
			this.mnuExcludeExport.Name = "mnuExcludeExport";
			this.mnuExcludeExport.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExcludeExport_Click);
			// 
			// mnuExcludeAbgleich
			// 
			resources.ApplyResources(this.mnuExcludeAbgleich, "mnuExcludeAbgleich");
			this.mnuExcludeAbgleich.Name = "mnuExcludeAbgleich";
			this.mnuExcludeAbgleich.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExcludeAbgleich_Click);
			// 
			// mnuNewExcludeDB
			// 
			resources.ApplyResources(this.mnuNewExcludeDB, "mnuNewExcludeDB");
			this.mnuNewExcludeDB.Name = "mnuNewExcludeDB";
			this.mnuNewExcludeDB.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuNewExcludeDB_Click);
			// 
			// mnuOpenExcludeDB
			// 
			resources.ApplyResources(this.mnuOpenExcludeDB, "mnuOpenExcludeDB");
			this.mnuOpenExcludeDB.Name = "mnuOpenExcludeDB";
			this.mnuOpenExcludeDB.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuOpenExcludeDB_Click);
			// 
			// mnuOutbox
			// 
			this.mnuOutbox.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuDeleteOutbox1,
            this.Separator7,
            this.mnuOutboxEdit1,
            this.mnuOutboxDelete1,
            this.Separator8,
            this.mnuOutboxExclude1,
            this.mnuOutboxExport1});
			resources.ApplyResources(this.mnuOutbox, "mnuOutbox");
			this.mnuOutbox.Name = "mnuOutbox";
			// 
			// mnuDeleteOutbox1
			// 
			resources.ApplyResources(this.mnuDeleteOutbox1, "mnuDeleteOutbox1");
			this.mnuDeleteOutbox1.Name = "mnuDeleteOutbox1";
			// 
			// Separator7
			// 
			this.Separator7.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator7, "Separator7");
			this.Separator7.Name = "Separator7";
			// 
			// mnuOutboxEdit1
			// 
			resources.ApplyResources(this.mnuOutboxEdit1, "mnuOutboxEdit1");
			this.mnuOutboxEdit1.Name = "mnuOutboxEdit1";
			// 
			// mnuOutboxDelete1
			// 
			resources.ApplyResources(this.mnuOutboxDelete1, "mnuOutboxDelete1");
			this.mnuOutboxDelete1.Name = "mnuOutboxDelete1";
			// 
			// Separator8
			// 
			this.Separator8.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator8, "Separator8");
			this.Separator8.Name = "Separator8";
			// 
			// mnuOutboxExclude1
			// 
			resources.ApplyResources(this.mnuOutboxExclude1, "mnuOutboxExclude1");
			this.mnuOutboxExclude1.Name = "mnuOutboxExclude1";
			// 
			// mnuOutboxExport1
			// 
			resources.ApplyResources(this.mnuOutboxExport1, "mnuOutboxExport1");
			this.mnuOutboxExport1.Name = "mnuOutboxExport1";
			// 
			// mnuDeleteOutbox
			// 
			resources.ApplyResources(this.mnuDeleteOutbox, "mnuDeleteOutbox");
			this.mnuDeleteOutbox.Name = "mnuDeleteOutbox";
			this.mnuDeleteOutbox.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuDeleteOutbox_Click);
			// 
			// mnuOutboxExport
			// 
			resources.ApplyResources(this.mnuOutboxExport, "mnuOutboxExport");
			this.mnuOutboxExport.Name = "mnuOutboxExport";
			this.mnuOutboxExport.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuOutboxExport_Click);
			// 
			// mnuOutboxEdit
			// 
			resources.ApplyResources(this.mnuOutboxEdit, "mnuOutboxEdit");
			this.mnuOutboxEdit.Name = "mnuOutboxEdit";
			this.mnuOutboxEdit.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuOutboxEdit_Click);
			// 
			// mnuOutboxDelete
			// 
			resources.ApplyResources(this.mnuOutboxDelete, "mnuOutboxDelete");
			this.mnuOutboxDelete.Name = "mnuOutboxDelete";
			this.mnuOutboxDelete.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuOutboxDelete_Click);
			// 
			// mnuOutboxExclude
			// 
			resources.ApplyResources(this.mnuOutboxExclude, "mnuOutboxExclude");
			this.mnuOutboxExclude.Name = "mnuOutboxExclude";
			this.mnuOutboxExclude.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuOutboxExclude_Click);
			// 
			// mnuExtras
			// 
			this.mnuExtras.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuFeedbackModul1,
            this.Separator3,
            this.mnuSpellCheck1,
            this.mnuVerifyAddresses1,
            this.Separator4,
            this.mnuEditGruppen1,
            this.mnuEditDistributions1,
            this.mnuEditInterests1,
            this.mnuEditAnreden1,
            this.Separator5,
            this.mnuRepair1,
            this.Separator48,
            this.mnuDataDir1,
            this.mnuImport4xSettings1,
            this.Separator6,
            this.mnuLanguage1,
            this.mnuGUIStyle1,
            this.Separator50,
            this.mnuViewOptions1});
			resources.ApplyResources(this.mnuExtras, "mnuExtras");
			this.mnuExtras.Name = "mnuExtras";
			// 
			// mnuFeedbackModul1
			// 
			resources.ApplyResources(this.mnuFeedbackModul1, "mnuFeedbackModul1");
			this.mnuFeedbackModul1.Name = "mnuFeedbackModul1";
			// 
			// Separator3
			// 
			this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator3, "Separator3");
			this.Separator3.Name = "Separator3";
			// 
			// mnuSpellCheck1
			// 
			resources.ApplyResources(this.mnuSpellCheck1, "mnuSpellCheck1");
			this.mnuSpellCheck1.Name = "mnuSpellCheck1";
			// 
			// mnuVerifyAddresses1
			// 
			resources.ApplyResources(this.mnuVerifyAddresses1, "mnuVerifyAddresses1");
			this.mnuVerifyAddresses1.Name = "mnuVerifyAddresses1";
			// 
			// Separator4
			// 
			this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator4, "Separator4");
			this.Separator4.Name = "Separator4";
			// 
			// mnuEditGruppen1
			// 
			resources.ApplyResources(this.mnuEditGruppen1, "mnuEditGruppen1");
			this.mnuEditGruppen1.Name = "mnuEditGruppen1";
			// 
			// mnuEditDistributions1
			// 
			resources.ApplyResources(this.mnuEditDistributions1, "mnuEditDistributions1");
			this.mnuEditDistributions1.Name = "mnuEditDistributions1";
			// 
			// mnuEditInterests1
			// 
			resources.ApplyResources(this.mnuEditInterests1, "mnuEditInterests1");
			this.mnuEditInterests1.Name = "mnuEditInterests1";
			// 
			// mnuEditAnreden1
			// 
			resources.ApplyResources(this.mnuEditAnreden1, "mnuEditAnreden1");
			this.mnuEditAnreden1.Name = "mnuEditAnreden1";
			// 
			// Separator5
			// 
			this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator5, "Separator5");
			this.Separator5.Name = "Separator5";
			// 
			// mnuRepair1
			// 
			resources.ApplyResources(this.mnuRepair1, "mnuRepair1");
			this.mnuRepair1.Name = "mnuRepair1";
			// 
			// Separator48
			// 
			this.Separator48.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator48, "Separator48");
			this.Separator48.Name = "Separator48";
			// 
			// mnuDataDir1
			// 
			resources.ApplyResources(this.mnuDataDir1, "mnuDataDir1");
			this.mnuDataDir1.Name = "mnuDataDir1";
			// 
			// mnuImport4xSettings1
			// 
			resources.ApplyResources(this.mnuImport4xSettings1, "mnuImport4xSettings1");
			this.mnuImport4xSettings1.Name = "mnuImport4xSettings1";
			// 
			// Separator6
			// 
			this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator6, "Separator6");
			this.Separator6.Name = "Separator6";
			// 
			// mnuLanguage1
			// 
			resources.ApplyResources(this.mnuLanguage1, "mnuLanguage1");
			this.mnuLanguage1.Name = "mnuLanguage1";
			// 
			// mnuGUIStyle1
			// 
			resources.ApplyResources(this.mnuGUIStyle1, "mnuGUIStyle1");
			this.mnuGUIStyle1.Name = "mnuGUIStyle1";
			// 
			// Separator50
			// 
			this.Separator50.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator50, "Separator50");
			this.Separator50.Name = "Separator50";
			// 
			// mnuViewOptions1
			// 
			resources.ApplyResources(this.mnuViewOptions1, "mnuViewOptions1");
			this.mnuViewOptions1.Name = "mnuViewOptions1";
			// 
			// mnuFeedbackModul
			// 
			resources.ApplyResources(this.mnuFeedbackModul, "mnuFeedbackModul");
			this.mnuFeedbackModul.Name = "mnuFeedbackModul";
			this.mnuFeedbackModul.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuFeedbackModul_Click);
			// 
			// mnuSpellCheck
			// 
			resources.ApplyResources(this.mnuSpellCheck, "mnuSpellCheck");
			this.mnuSpellCheck.Name = "mnuSpellCheck";
			this.mnuSpellCheck.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// mnuVerifyAddresses
			// 
			resources.ApplyResources(this.mnuVerifyAddresses, "mnuVerifyAddresses");
			this.mnuVerifyAddresses.Name = "mnuVerifyAddresses";
			this.mnuVerifyAddresses.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// mnuEditGruppen
			// 
			resources.ApplyResources(this.mnuEditGruppen, "mnuEditGruppen");
			this.mnuEditGruppen.Name = "mnuEditGruppen";
			this.mnuEditGruppen.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditGruppen_Click);
			// 
			// mnuEditAnreden
			// 
			resources.ApplyResources(this.mnuEditAnreden, "mnuEditAnreden");
			this.mnuEditAnreden.Name = "mnuEditAnreden";
			this.mnuEditAnreden.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditAnreden_Click);
			// 
			// mnuMaintainAdressDB
			// 
			resources.ApplyResources(this.mnuMaintainAdressDB, "mnuMaintainAdressDB");
			this.mnuMaintainAdressDB.Name = "mnuMaintainAdressDB";
			this.mnuMaintainAdressDB.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuMaintainAdressDB_Click);
			// 
			// mnuMaintainMailDB
			// 
			resources.ApplyResources(this.mnuMaintainMailDB, "mnuMaintainMailDB");
			this.mnuMaintainMailDB.Name = "mnuMaintainMailDB";
			this.mnuMaintainMailDB.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuMaintainMailDB_Click);
			// 
			// mnuMaintainOutbox
			// 
			resources.ApplyResources(this.mnuMaintainOutbox, "mnuMaintainOutbox");
			this.mnuMaintainOutbox.Name = "mnuMaintainOutbox";
			this.mnuMaintainOutbox.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuMaintainOutbox_Click);
			// 
			// mnuMaintainExclude
			// 
			resources.ApplyResources(this.mnuMaintainExclude, "mnuMaintainExclude");
			this.mnuMaintainExclude.Name = "mnuMaintainExclude";
			this.mnuMaintainExclude.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuMaintainExclude_Click);
			// 
			// mnuMaintainSendLog
			// 
			resources.ApplyResources(this.mnuMaintainSendLog, "mnuMaintainSendLog");
			this.mnuMaintainSendLog.Name = "mnuMaintainSendLog";
			this.mnuMaintainSendLog.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuMaintainSendLog_Click);
			// 
			// mnuViewOptions
			// 
			resources.ApplyResources(this.mnuViewOptions, "mnuViewOptions");
			this.mnuViewOptions.Name = "mnuViewOptions";
			this.mnuViewOptions.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuViewOptions_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuHelpContents1,
            this.mnuHelpSearch1,
            this.Separator1,
            this.mnuCheckUpdates1,
            this.mnuHelp_License1,
            this.Separator2,
            this.mnuHelpAbout1});
			resources.ApplyResources(this.mnuHelp, "mnuHelp");
			this.mnuHelp.Name = "mnuHelp";
			// 
			// mnuHelpContents1
			// 
			resources.ApplyResources(this.mnuHelpContents1, "mnuHelpContents1");
			this.mnuHelpContents1.Name = "mnuHelpContents1";
			// 
			// mnuHelpSearch1
			// 
			resources.ApplyResources(this.mnuHelpSearch1, "mnuHelpSearch1");
			this.mnuHelpSearch1.Name = "mnuHelpSearch1";
			// 
			// Separator1
			// 
			this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator1, "Separator1");
			this.Separator1.Name = "Separator1";
			// 
			// mnuCheckUpdates1
			// 
			resources.ApplyResources(this.mnuCheckUpdates1, "mnuCheckUpdates1");
			this.mnuCheckUpdates1.Name = "mnuCheckUpdates1";
			// 
			// mnuHelp_License1
			// 
			resources.ApplyResources(this.mnuHelp_License1, "mnuHelp_License1");
			this.mnuHelp_License1.Name = "mnuHelp_License1";
			// 
			// Separator2
			// 
			this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator2, "Separator2");
			this.Separator2.Name = "Separator2";
			// 
			// mnuHelpAbout1
			// 
			resources.ApplyResources(this.mnuHelpAbout1, "mnuHelpAbout1");
			this.mnuHelpAbout1.Name = "mnuHelpAbout1";
			// 
			// mnuHelpContents
			// 
			resources.ApplyResources(this.mnuHelpContents, "mnuHelpContents");
			this.mnuHelpContents.Name = "mnuHelpContents";
			this.mnuHelpContents.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuHelpContents_Click);
			// 
			// mnuHelpSearch
			// 
			resources.ApplyResources(this.mnuHelpSearch, "mnuHelpSearch");
			this.mnuHelpSearch.Name = "mnuHelpSearch";
			this.mnuHelpSearch.Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuHelpSearch.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuHelpSearch_Click);
			// 
			// mnuCheckUpdates
			// 
			resources.ApplyResources(this.mnuCheckUpdates, "mnuCheckUpdates");
			this.mnuCheckUpdates.Name = "mnuCheckUpdates";
			this.mnuCheckUpdates.Visible = Janus.Windows.UI.InheritableBoolean.True;
			this.mnuCheckUpdates.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuCheckUpdates_Click);
			// 
			// mnuHelp_License
			// 
			resources.ApplyResources(this.mnuHelp_License, "mnuHelp_License");
			this.mnuHelp_License.Name = "mnuHelp_License";
			this.mnuHelp_License.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuHelp_License_Click);
			// 
			// mnuHelpAbout
			// 
			resources.ApplyResources(this.mnuHelpAbout, "mnuHelpAbout");
			this.mnuHelpAbout.Name = "mnuHelpAbout";
			this.mnuHelpAbout.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuHelpAbout_Click);
			// 
			// mnuAddress
			// 
			this.mnuAddress.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddressNew2,
            this.mnuAddressEdit2,
            this.mnuAddressDelete2,
            this.Separator47,
            this.mnuAddressAddExclude2,
            this.mnuAddressDeleteExclude2,
            this.Separator35,
            this.mnuAddressMoveGroup2,
            this.mnuAddressMoveDistribution1,
            this.mnuAddressMoveInterest1});
			resources.ApplyResources(this.mnuAddress, "mnuAddress");
			this.mnuAddress.Name = "mnuAddress";
			// 
			// mnuAddressNew2
			// 
			resources.ApplyResources(this.mnuAddressNew2, "mnuAddressNew2");
			this.mnuAddressNew2.Name = "mnuAddressNew2";
			// 
			// mnuAddressEdit2
			// 
			resources.ApplyResources(this.mnuAddressEdit2, "mnuAddressEdit2");
			this.mnuAddressEdit2.Name = "mnuAddressEdit2";
			// 
			// mnuAddressDelete2
			// 
			resources.ApplyResources(this.mnuAddressDelete2, "mnuAddressDelete2");
			this.mnuAddressDelete2.Name = "mnuAddressDelete2";
			// 
			// Separator47
			// 
			this.Separator47.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator47, "Separator47");
			this.Separator47.Name = "Separator47";
			// 
			// mnuAddressAddExclude2
			// 
			resources.ApplyResources(this.mnuAddressAddExclude2, "mnuAddressAddExclude2");
			this.mnuAddressAddExclude2.Name = "mnuAddressAddExclude2";
			// 
			// mnuAddressDeleteExclude2
			// 
			resources.ApplyResources(this.mnuAddressDeleteExclude2, "mnuAddressDeleteExclude2");
			this.mnuAddressDeleteExclude2.Name = "mnuAddressDeleteExclude2";
			// 
			// Separator35
			// 
			this.Separator35.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator35, "Separator35");
			this.Separator35.Name = "Separator35";
			// 
			// mnuAddressMoveGroup2
			// 
			resources.ApplyResources(this.mnuAddressMoveGroup2, "mnuAddressMoveGroup2");
			this.mnuAddressMoveGroup2.Name = "mnuAddressMoveGroup2";
			// 
			// mnuAddressMoveDistribution1
			// 
			resources.ApplyResources(this.mnuAddressMoveDistribution1, "mnuAddressMoveDistribution1");
			this.mnuAddressMoveDistribution1.Name = "mnuAddressMoveDistribution1";
			// 
			// mnuAddressMoveInterest1
			// 
			resources.ApplyResources(this.mnuAddressMoveInterest1, "mnuAddressMoveInterest1");
			this.mnuAddressMoveInterest1.Name = "mnuAddressMoveInterest1";
			// 
			// mnuImport4xSettings
			// 
			resources.ApplyResources(this.mnuImport4xSettings, "mnuImport4xSettings");
			this.mnuImport4xSettings.Name = "mnuImport4xSettings";
			this.mnuImport4xSettings.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuImport4xSettings_Click);
			// 
			// mnuLanguage
			// 
			resources.ApplyResources(this.mnuLanguage, "mnuLanguage");
			this.mnuLanguage.Name = "mnuLanguage";
			// 
			// mnuNewFolder
			// 
			resources.ApplyResources(this.mnuNewFolder, "mnuNewFolder");
			this.mnuNewFolder.Name = "mnuNewFolder";
			this.mnuNewFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuNewFolder_Click);
			// 
			// mnuDeleteFolder
			// 
			resources.ApplyResources(this.mnuDeleteFolder, "mnuDeleteFolder");
			this.mnuDeleteFolder.Name = "mnuDeleteFolder";
			this.mnuDeleteFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuDeleteFolder_Click);
			// 
			// mnuRenameFolder
			// 
			resources.ApplyResources(this.mnuRenameFolder, "mnuRenameFolder");
			this.mnuRenameFolder.Name = "mnuRenameFolder";
			this.mnuRenameFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuRenameFolder_Click);
			// 
			// mnuEditInterests
			// 
			resources.ApplyResources(this.mnuEditInterests, "mnuEditInterests");
			this.mnuEditInterests.Name = "mnuEditInterests";
			this.mnuEditInterests.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditInterests_Click);
			// 
			// mnuEditDistributions
			// 
			resources.ApplyResources(this.mnuEditDistributions, "mnuEditDistributions");
			this.mnuEditDistributions.Name = "mnuEditDistributions";
			this.mnuEditDistributions.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEditDistributions_Click);
			// 
			// mnuGUIStyle
			// 
			resources.ApplyResources(this.mnuGUIStyle, "mnuGUIStyle");
			this.mnuGUIStyle.Name = "mnuGUIStyle";
			// 
			// mnuAddressMoveDistribution
			// 
			resources.ApplyResources(this.mnuAddressMoveDistribution, "mnuAddressMoveDistribution");
			this.mnuAddressMoveDistribution.Name = "mnuAddressMoveDistribution";
			this.mnuAddressMoveDistribution.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddressMoveDistribution_Click);
			// 
			// mnuAddressMoveInterest
			// 
			resources.ApplyResources(this.mnuAddressMoveInterest, "mnuAddressMoveInterest");
			this.mnuAddressMoveInterest.Name = "mnuAddressMoveInterest";
			this.mnuAddressMoveInterest.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddressMoveInterest_Click);
			// 
			// mnuDataDir
			// 
			resources.ApplyResources(this.mnuDataDir, "mnuDataDir");
			this.mnuDataDir.Name = "mnuDataDir";
			this.mnuDataDir.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuDataDir_Click);
			// 
			// mnuRepair
			// 
			this.mnuRepair.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuMaintainAdressDB1,
            this.mnuMaintainMailDB1,
            this.mnuMaintainExclude1,
            this.mnuMaintainOutbox1,
            this.mnuMaintainSendLog1});
			resources.ApplyResources(this.mnuRepair, "mnuRepair");
			this.mnuRepair.Name = "mnuRepair";
			// 
			// mnuMaintainAdressDB1
			// 
			resources.ApplyResources(this.mnuMaintainAdressDB1, "mnuMaintainAdressDB1");
			this.mnuMaintainAdressDB1.Name = "mnuMaintainAdressDB1";
			// 
			// mnuMaintainMailDB1
			// 
			resources.ApplyResources(this.mnuMaintainMailDB1, "mnuMaintainMailDB1");
			this.mnuMaintainMailDB1.Name = "mnuMaintainMailDB1";
			// 
			// mnuMaintainExclude1
			// 
			resources.ApplyResources(this.mnuMaintainExclude1, "mnuMaintainExclude1");
			this.mnuMaintainExclude1.Name = "mnuMaintainExclude1";
			// 
			// mnuMaintainOutbox1
			// 
			resources.ApplyResources(this.mnuMaintainOutbox1, "mnuMaintainOutbox1");
			this.mnuMaintainOutbox1.Name = "mnuMaintainOutbox1";
			// 
			// mnuMaintainSendLog1
			// 
			resources.ApplyResources(this.mnuMaintainSendLog1, "mnuMaintainSendLog1");
			this.mnuMaintainSendLog1.Name = "mnuMaintainSendLog1";
			// 
			// mnuExternDBWindowsContacts
			// 
			resources.ApplyResources(this.mnuExternDBWindowsContacts, "mnuExternDBWindowsContacts");
			this.mnuExternDBWindowsContacts.Name = "mnuExternDBWindowsContacts";
			this.mnuExternDBWindowsContacts.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuExternDBWindowsContacts_Click);
			// 
			// cmAddress
			// 
			this.cmAddress.CommandManager = this.UiCommandManager1;
			this.cmAddress.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddressNew1,
            this.mnuAddressEdit1,
            this.mnuAddressDelete1,
            this.Separator20,
            this.mnuAddressAddExclude1,
            this.mnuAddressDeleteExclude1,
            this.Separator36,
            this.mnuAddressMoveGroup1,
            this.mnuAddressMoveDistribution2,
            this.mnuAddressMoveInterest2,
            this.Separator17,
            this.mnuEditSelectAll2,
            this.mnuEditInvertSelection2});
			resources.ApplyResources(this.cmAddress, "cmAddress");
			// 
			// mnuAddressNew1
			// 
			resources.ApplyResources(this.mnuAddressNew1, "mnuAddressNew1");
			this.mnuAddressNew1.Name = "mnuAddressNew1";
			// 
			// mnuAddressEdit1
			// 
			resources.ApplyResources(this.mnuAddressEdit1, "mnuAddressEdit1");
			this.mnuAddressEdit1.Name = "mnuAddressEdit1";
			// 
			// mnuAddressDelete1
			// 
			resources.ApplyResources(this.mnuAddressDelete1, "mnuAddressDelete1");
			this.mnuAddressDelete1.Name = "mnuAddressDelete1";
			// 
			// Separator20
			// 
			this.Separator20.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator20, "Separator20");
			this.Separator20.Name = "Separator20";
			// 
			// mnuAddressAddExclude1
			// 
			resources.ApplyResources(this.mnuAddressAddExclude1, "mnuAddressAddExclude1");
			this.mnuAddressAddExclude1.Name = "mnuAddressAddExclude1";
			// 
			// mnuAddressDeleteExclude1
			// 
			resources.ApplyResources(this.mnuAddressDeleteExclude1, "mnuAddressDeleteExclude1");
			this.mnuAddressDeleteExclude1.Name = "mnuAddressDeleteExclude1";
			// 
			// Separator36
			// 
			this.Separator36.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator36, "Separator36");
			this.Separator36.Name = "Separator36";
			// 
			// mnuAddressMoveGroup1
			// 
			resources.ApplyResources(this.mnuAddressMoveGroup1, "mnuAddressMoveGroup1");
			this.mnuAddressMoveGroup1.Name = "mnuAddressMoveGroup1";
			// 
			// mnuAddressMoveDistribution2
			// 
			resources.ApplyResources(this.mnuAddressMoveDistribution2, "mnuAddressMoveDistribution2");
			this.mnuAddressMoveDistribution2.Name = "mnuAddressMoveDistribution2";
			// 
			// mnuAddressMoveInterest2
			// 
			resources.ApplyResources(this.mnuAddressMoveInterest2, "mnuAddressMoveInterest2");
			this.mnuAddressMoveInterest2.Name = "mnuAddressMoveInterest2";
			// 
			// Separator17
			// 
			this.Separator17.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator17, "Separator17");
			this.Separator17.Name = "Separator17";
			// 
			// mnuEditSelectAll2
			// 
			resources.ApplyResources(this.mnuEditSelectAll2, "mnuEditSelectAll2");
			this.mnuEditSelectAll2.Name = "mnuEditSelectAll2";
			// 
			// mnuEditInvertSelection2
			// 
			resources.ApplyResources(this.mnuEditInvertSelection2, "mnuEditInvertSelection2");
			this.mnuEditInvertSelection2.Name = "mnuEditInvertSelection2";
			// 
			// cmMailings
			// 
			this.cmMailings.CommandManager = this.UiCommandManager1;
			this.cmMailings.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuNewMailingHtml3,
            this.mnuNewMailing2,
            this.mnuLoadTemplate4,
            this.Separator37,
            this.mnuRenameMailing1,
            this.mnuDeleteMailing2,
            this.Separator49,
            this.mnuNewFolder1,
            this.mnuRenameFolder1,
            this.mnuDeleteFolder1,
            this.Separator46});
			resources.ApplyResources(this.cmMailings, "cmMailings");
			// 
			// mnuNewMailingHtml3
			// 
			resources.ApplyResources(this.mnuNewMailingHtml3, "mnuNewMailingHtml3");
			this.mnuNewMailingHtml3.Name = "mnuNewMailingHtml3";
			// 
			// mnuNewMailing2
			// 
			resources.ApplyResources(this.mnuNewMailing2, "mnuNewMailing2");
			this.mnuNewMailing2.Name = "mnuNewMailing2";
			// 
			// mnuLoadTemplate4
			// 
			resources.ApplyResources(this.mnuLoadTemplate4, "mnuLoadTemplate4");
			this.mnuLoadTemplate4.Name = "mnuLoadTemplate4";
			// 
			// Separator37
			// 
			this.Separator37.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator37, "Separator37");
			this.Separator37.Name = "Separator37";
			// 
			// mnuRenameMailing1
			// 
			resources.ApplyResources(this.mnuRenameMailing1, "mnuRenameMailing1");
			this.mnuRenameMailing1.Name = "mnuRenameMailing1";
			// 
			// mnuDeleteMailing2
			// 
			resources.ApplyResources(this.mnuDeleteMailing2, "mnuDeleteMailing2");
			this.mnuDeleteMailing2.Name = "mnuDeleteMailing2";
			// 
			// Separator49
			// 
			this.Separator49.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator49, "Separator49");
			this.Separator49.Name = "Separator49";
			// 
			// mnuNewFolder1
			// 
			resources.ApplyResources(this.mnuNewFolder1, "mnuNewFolder1");
			this.mnuNewFolder1.Name = "mnuNewFolder1";
			// 
			// mnuRenameFolder1
			// 
			resources.ApplyResources(this.mnuRenameFolder1, "mnuRenameFolder1");
			this.mnuRenameFolder1.Name = "mnuRenameFolder1";
			// 
			// mnuDeleteFolder1
			// 
			resources.ApplyResources(this.mnuDeleteFolder1, "mnuDeleteFolder1");
			this.mnuDeleteFolder1.Name = "mnuDeleteFolder1";
			// 
			// Separator46
			// 
			this.Separator46.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator46, "Separator46");
			this.Separator46.Name = "Separator46";
			// 
			// cmExclude
			// 
			this.cmExclude.CommandManager = this.UiCommandManager1;
			this.cmExclude.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuExcludeNew2,
            this.mnuExcludeEdit2,
            this.mnuExcludeDelete2,
            this.Separator39,
            this.mnuExcludeImport2,
            this.mnuExcludeExport2,
            this.Separator40,
            this.mnuExcludeAbgleich2,
            this.Separator41,
            this.mnuNewExcludeDB2,
            this.mnuOpenExcludeDB2,
            this.Separator27,
            this.mnuEditSelectAll3,
            this.mnuEditInvertSelection3});
			resources.ApplyResources(this.cmExclude, "cmExclude");
			// 
			// mnuExcludeNew2
			// 
			resources.ApplyResources(this.mnuExcludeNew2, "mnuExcludeNew2");
			this.mnuExcludeNew2.Name = "mnuExcludeNew2";
			// 
			// mnuExcludeEdit2
			// 
			resources.ApplyResources(this.mnuExcludeEdit2, "mnuExcludeEdit2");
			this.mnuExcludeEdit2.Name = "mnuExcludeEdit2";
			// 
			// mnuExcludeDelete2
			// 
			resources.ApplyResources(this.mnuExcludeDelete2, "mnuExcludeDelete2");
			this.mnuExcludeDelete2.Name = "mnuExcludeDelete2";
			// 
			// Separator39
			// 
			this.Separator39.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator39, "Separator39");
			this.Separator39.Name = "Separator39";
			// 
			// mnuExcludeImport2
			// 
			resources.ApplyResources(this.mnuExcludeImport2, "mnuExcludeImport2");
			this.mnuExcludeImport2.Name = "mnuExcludeImport2";
			// 
			// mnuExcludeExport2
			// 
			resources.ApplyResources(this.mnuExcludeExport2, "mnuExcludeExport2");
			this.mnuExcludeExport2.Name = "mnuExcludeExport2";
			// 
			// Separator40
			// 
			this.Separator40.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator40, "Separator40");
			this.Separator40.Name = "Separator40";
			// 
			// mnuExcludeAbgleich2
			// 
			resources.ApplyResources(this.mnuExcludeAbgleich2, "mnuExcludeAbgleich2");
			this.mnuExcludeAbgleich2.Name = "mnuExcludeAbgleich2";
			// 
			// Separator41
			// 
			this.Separator41.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator41, "Separator41");
			this.Separator41.Name = "Separator41";
			// 
			// mnuNewExcludeDB2
			// 
			resources.ApplyResources(this.mnuNewExcludeDB2, "mnuNewExcludeDB2");
			this.mnuNewExcludeDB2.Name = "mnuNewExcludeDB2";
			// 
			// mnuOpenExcludeDB2
			// 
			resources.ApplyResources(this.mnuOpenExcludeDB2, "mnuOpenExcludeDB2");
			this.mnuOpenExcludeDB2.Name = "mnuOpenExcludeDB2";
			// 
			// Separator27
			// 
			this.Separator27.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator27, "Separator27");
			this.Separator27.Name = "Separator27";
			// 
			// mnuEditSelectAll3
			// 
			resources.ApplyResources(this.mnuEditSelectAll3, "mnuEditSelectAll3");
			this.mnuEditSelectAll3.Name = "mnuEditSelectAll3";
			// 
			// mnuEditInvertSelection3
			// 
			resources.ApplyResources(this.mnuEditInvertSelection3, "mnuEditInvertSelection3");
			this.mnuEditInvertSelection3.Name = "mnuEditInvertSelection3";
			// 
			// cmOutbox
			// 
			this.cmOutbox.CommandManager = this.UiCommandManager1;
			this.cmOutbox.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuOutboxEdit2,
            this.mnuOutboxDelete2,
            this.Separator25,
            this.mnuEditSelectAll4,
            this.mnuEditInvertSelection4,
            this.Separator42,
            this.mnuOutboxExclude2,
            this.Separator26,
            this.mnuDeleteOutbox2,
            this.mnuOutboxExport2});
			resources.ApplyResources(this.cmOutbox, "cmOutbox");
			// 
			// mnuOutboxEdit2
			// 
			resources.ApplyResources(this.mnuOutboxEdit2, "mnuOutboxEdit2");
			this.mnuOutboxEdit2.Name = "mnuOutboxEdit2";
			// 
			// mnuOutboxDelete2
			// 
			resources.ApplyResources(this.mnuOutboxDelete2, "mnuOutboxDelete2");
			this.mnuOutboxDelete2.Name = "mnuOutboxDelete2";
			// 
			// Separator25
			// 
			this.Separator25.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator25, "Separator25");
			this.Separator25.Name = "Separator25";
			// 
			// mnuEditSelectAll4
			// 
			resources.ApplyResources(this.mnuEditSelectAll4, "mnuEditSelectAll4");
			this.mnuEditSelectAll4.Name = "mnuEditSelectAll4";
			// 
			// mnuEditInvertSelection4
			// 
			resources.ApplyResources(this.mnuEditInvertSelection4, "mnuEditInvertSelection4");
			this.mnuEditInvertSelection4.Name = "mnuEditInvertSelection4";
			// 
			// Separator42
			// 
			this.Separator42.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator42, "Separator42");
			this.Separator42.Name = "Separator42";
			// 
			// mnuOutboxExclude2
			// 
			resources.ApplyResources(this.mnuOutboxExclude2, "mnuOutboxExclude2");
			this.mnuOutboxExclude2.Name = "mnuOutboxExclude2";
			// 
			// Separator26
			// 
			this.Separator26.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator26, "Separator26");
			this.Separator26.Name = "Separator26";
			// 
			// mnuDeleteOutbox2
			// 
			resources.ApplyResources(this.mnuDeleteOutbox2, "mnuDeleteOutbox2");
			this.mnuDeleteOutbox2.Name = "mnuDeleteOutbox2";
			// 
			// mnuOutboxExport2
			// 
			resources.ApplyResources(this.mnuOutboxExport2, "mnuOutboxExport2");
			this.mnuOutboxExport2.Name = "mnuOutboxExport2";
			// 
			// cmNew
			// 
			this.cmNew.CommandManager = this.UiCommandManager1;
			this.cmNew.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuNewMailingHtml4,
            this.mnuNewMailing3,
            this.mnuLoadTemplate2});
			resources.ApplyResources(this.cmNew, "cmNew");
			// 
			// mnuNewMailingHtml4
			// 
			resources.ApplyResources(this.mnuNewMailingHtml4, "mnuNewMailingHtml4");
			this.mnuNewMailingHtml4.Name = "mnuNewMailingHtml4";
			// 
			// mnuNewMailing3
			// 
			resources.ApplyResources(this.mnuNewMailing3, "mnuNewMailing3");
			this.mnuNewMailing3.Name = "mnuNewMailing3";
			// 
			// mnuLoadTemplate2
			// 
			resources.ApplyResources(this.mnuLoadTemplate2, "mnuLoadTemplate2");
			this.mnuLoadTemplate2.Name = "mnuLoadTemplate2";
			// 
			// cmEditMenu
			// 
			this.cmEditMenu.CommandManager = this.UiCommandManager1;
			this.cmEditMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuEditUndo3,
            this.mnuEditRedo3,
            this.Separator43,
            this.mnuEditCut3,
            this.mnuEditCopy3,
            this.mnuEditPaste3,
            this.Separator44,
            this.mnuEditSelectAll5});
			resources.ApplyResources(this.cmEditMenu, "cmEditMenu");
			// 
			// mnuEditUndo3
			// 
			resources.ApplyResources(this.mnuEditUndo3, "mnuEditUndo3");
			this.mnuEditUndo3.Name = "mnuEditUndo3";
			// 
			// mnuEditRedo3
			// 
			resources.ApplyResources(this.mnuEditRedo3, "mnuEditRedo3");
			this.mnuEditRedo3.Name = "mnuEditRedo3";
			// 
			// Separator43
			// 
			this.Separator43.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator43, "Separator43");
			this.Separator43.Name = "Separator43";
			// 
			// mnuEditCut3
			// 
			resources.ApplyResources(this.mnuEditCut3, "mnuEditCut3");
			this.mnuEditCut3.Name = "mnuEditCut3";
			// 
			// mnuEditCopy3
			// 
			resources.ApplyResources(this.mnuEditCopy3, "mnuEditCopy3");
			this.mnuEditCopy3.Name = "mnuEditCopy3";
			// 
			// mnuEditPaste3
			// 
			resources.ApplyResources(this.mnuEditPaste3, "mnuEditPaste3");
			this.mnuEditPaste3.Name = "mnuEditPaste3";
			// 
			// Separator44
			// 
			this.Separator44.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator44, "Separator44");
			this.Separator44.Name = "Separator44";
			// 
			// mnuEditSelectAll5
			// 
			resources.ApplyResources(this.mnuEditSelectAll5, "mnuEditSelectAll5");
			this.mnuEditSelectAll5.Name = "mnuEditSelectAll5";
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.UiCommandManager1;
			resources.ApplyResources(this.LeftRebar1, "LeftRebar1");
			this.LeftRebar1.Name = "LeftRebar1";
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.UiCommandManager1;
			resources.ApplyResources(this.RightRebar1, "RightRebar1");
			this.RightRebar1.Name = "RightRebar1";
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.Menubar1,
            this.Toolbar1});
			this.TopRebar1.CommandManager = this.UiCommandManager1;
			this.TopRebar1.Controls.Add(this.Menubar1);
			this.TopRebar1.Controls.Add(this.Toolbar1);
			resources.ApplyResources(this.TopRebar1, "TopRebar1");
			this.TopRebar1.Name = "TopRebar1";
			// 
			// imlAddressGrid
			// 
			this.imlAddressGrid.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlAddressGrid.ImageStream")));
			this.imlAddressGrid.TransparentColor = System.Drawing.Color.Transparent;
			this.imlAddressGrid.Images.SetKeyName(0, "");
			this.imlAddressGrid.Images.SetKeyName(1, "user_0.ico");
			this.imlAddressGrid.Images.SetKeyName(2, "user_woman2.ico");
			this.imlAddressGrid.Images.SetKeyName(3, "company.ico");
			// 
			// Timer_Sendmail
			// 
			this.Timer_Sendmail.Interval = 1000;
			this.Timer_Sendmail.Tick += new System.EventHandler(this.Timer_Sendmail_Tick);
			// 
			// Timer_Load
			// 
			this.Timer_Load.Interval = 250;
			this.Timer_Load.Tick += new System.EventHandler(this.Timer_Load_Tick);
			// 
			// frmMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.uiContent);
			this.Controls.Add(this.uiNavigator);
			this.Controls.Add(this.TopRebar1);
			this.Controls.Add(this.StatusBar1);
			this.KeyPreview = true;
			this.Name = "frmMain";
			this.Activated += new System.EventHandler(this.frmMain_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.UiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiNavigator)).EndInit();
			this.uiNavigator.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMailings)).EndInit();
			this.uiPanelMailings.ResumeLayout(false);
			this.uiPanelMailingsContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelFields)).EndInit();
			this.uiPanelFields.ResumeLayout(false);
			this.uiPanelFieldsContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelBCC)).EndInit();
			this.uiPanelBCC.ResumeLayout(false);
			this.uiPanelBCCContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelGroups)).EndInit();
			this.uiPanelGroups.ResumeLayout(false);
			this.uiPanelGroupsContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelDistributions)).EndInit();
			this.uiPanelDistributions.ResumeLayout(false);
			this.uiPanelDistributionsContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelInterests)).EndInit();
			this.uiPanelInterests.ResumeLayout(false);
			this.uiPanelInterestsContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelExclude)).EndInit();
			this.uiPanelExclude.ResumeLayout(false);
			this.uiPanelExcludeContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiContent)).EndInit();
			this.uiContent.ResumeLayout(false);
			this.uiContentContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TabMain)).EndInit();
			this.TabMain.ResumeLayout(false);
			this.uiTabPage1.ResumeLayout(false);
			this.uiTabPage1.PerformLayout();
			this.uiTabPage2.ResumeLayout(false);
			this.uiTabPage3.ResumeLayout(false);
			this.uiTabPage4.ResumeLayout(false);
			this.uiTabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMain)).EndInit();
			this.uiPanelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelEmail)).EndInit();
			this.uiPanelEmail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelAddresses)).EndInit();
			this.uiPanelAddresses.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UiCommandManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Menubar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Toolbar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmMailings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmExclude)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmOutbox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmEditMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.TopRebar1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
