/*
 * Shows a tabbed options dialog for one project and copies the project's settings between the
 * controls and a clsProject instance. On Load the combo lists are filled, then SetControls loads
 * the project and fills every control, and EnableControls sets which controls are enabled.
 * EnableControls runs again whenever a checkbox, radio button or PIN box changes. On OK, IsValid
 * checks the fields and fills empty numeric boxes with defaults, SaveOptions writes everything
 * back, and bOK tells the caller that the save happened. The extended header values live in
 * private string fields between load and save and are edited only through a separate headers
 * dialog. PIN request and test, proxy prompts, folder and file pickers and the Microsoft 365 token
 * reset run from their own button handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KS.Common;
using VALSANO.Email;
using KS.ErrorHandler;
using KS.VisualStyles;

namespace BulkMailer
{
	/// <summary>
	/// Options dialog built on VistaWindow. Callers read bOK after the dialog closes to learn
	/// whether the settings were saved.
	/// </summary>
	public class frmOptions : VistaWindow
	{
		/// <summary>
		/// Read by the caller after the form closes. It is set to false in Load and to true only at
		/// the end of cmdOK_Click.
		/// </summary>
		public bool bOK;

		/// <summary>
		/// Created empty by the constructor. Because it is public, a caller can assign its own
		/// instance before the form loads. Load works on whichever instance is here when it runs.
		/// </summary>
		public clsProject Project;

		/// <summary>
		/// This and the five string fields below hold the extended header values. SetControls fills
		/// them, cmdAdvancedHeaders_Click replaces them when its dialog reports OK, and SaveOptions
		/// copies them back into Project.
		/// </summary>
		private string strOrganisation = "";

		private string strReplyTo = "";

		private string strErrorTo = "";

		private string strReturnPath = "";

		private string strFQDN = "";

		private string strUnsubscribeLink = "";

		/// <summary>
		/// Set by txtExcludeDBPath_TextChanged, cleared by ResetDataChanged at the end of
		/// SetControls, and read in cmdOK_Click to decide whether the exclude grid is rebuilt.
		/// </summary>
		private bool ExcludeDBPathChanged;

		internal Janus.Windows.UI.Tab.UITabPage Message;

		private Janus.Windows.EditControls.UIButton cmdAdvancedHeaders;

		private Label label6;

		internal Janus.Windows.GridEX.EditControls.EditBox txtBCCAllMail;

		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;

		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel0;

		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel1;

		private Janus.Windows.UI.Dock.UIPanel uiPanel2;

		private Janus.Windows.UI.Dock.UIPanelInnerContainer PanelButtons;

		private Janus.Windows.UI.Dock.UIPanel uiPanel3;

		private Janus.Windows.UI.Dock.UIPanelInnerContainer PanelProfileName;

		private Janus.Windows.UI.Dock.UIPanel uiPanel4;

		private Janus.Windows.UI.Dock.UIPanelInnerContainer PanelTab;
		/// <summary>
		/// Integer box that starts at 60 in the designer. SetControls writes it through Value
		/// rather than Text, and IsValid requires a value greater than zero.
		/// </summary>
		internal Janus.Windows.GridEX.EditControls.NumericEditBox txtSmtpTimeout;
        internal Label label48;
		private Label lblSmtpEncryption;
		private Janus.Windows.EditControls.UIComboBox cboSmtpEncryption;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private TableLayoutPanel tableLayoutPanel3;
		private TableLayoutPanel tableLayoutPanel4;
		private TableLayoutPanel tableLayoutPanel5;
		private TableLayoutPanel tableLayoutPanel6;
		private TableLayoutPanel tableLayoutPanel7;
		private TableLayoutPanel tableLayoutPanel8;
		/// <summary>
		/// Transport choice. EnableControls enables the SMTP fields in this mode, and SaveOptions
		/// stores "SMTP" unless radMicrosoft365 is checked.
		/// </summary>
		private Janus.Windows.EditControls.UIRadioButton radSMTP;
		private Janus.Windows.EditControls.UIRadioButton radMicrosoft365;
		/// <summary>
		/// Clears the stored Microsoft 365 token. EnableControls enables it only while radSMTP is
		/// unchecked.
		/// </summary>
		private Janus.Windows.EditControls.UIButton cmdResetGraph;
        internal Janus.Windows.UI.Tab.UITabPage DNS;

		/// <summary>
		/// Container disposed in Dispose. uiPanelManager1 is constructed with it in
		/// InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		internal Janus.Windows.EditControls.UIButton cmdHelp;
		internal Janus.Windows.EditControls.UIButton cmdCancel;
		internal Janus.Windows.EditControls.UIButton cmdOK;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage1;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage2;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage3;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage4;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage5;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage6;
        internal Label Label1;
        internal Label Label2;
		internal Janus.Windows.GridEX.EditControls.EditBox txtSMTPServer;
        internal Label Label3;
        internal Label Label4;
        internal Label Label5;
		internal Janus.Windows.GridEX.EditControls.EditBox txtSenderName;
        internal Label Label9;
		internal Janus.Windows.EditControls.UIGroupBox UiGroupBox1;
        internal Label Label13;
        internal Label Label12;
        internal Label Label11;
        internal Label Label10;
        internal Label Label14;
        internal Label Label20;
        internal Label Label21;
        internal Label Label22;
        internal Label Label23;
        internal Label Label24;
        internal Label Label25;
		internal Janus.Windows.EditControls.UICheckBox chkSessionBreak;
		internal Janus.Windows.GridEX.EditControls.NumericEditBox txtPause;
		internal Janus.Windows.GridEX.EditControls.NumericEditBox txtDelay;
		internal Janus.Windows.GridEX.EditControls.NumericEditBox txtSMTPPort;
        internal Label Label26;
        internal Label Label27;
        internal Label Label28;
        internal Label Label29;
        internal Label Label30;
        internal Label Label31;
        internal Label Label32;
        internal Label Label33;
        internal Label Label34;
        internal Label Label35;
		internal Janus.Windows.GridEX.EditControls.EditBox txtEMail;
        /// <summary>
        /// Has two handlers. LinkClicked opens the PIN help topic, and Click has an empty handler.
        /// </summary>
        internal LinkLabel lblPinHelpURL;
		/// <summary>
		/// The four PIN group boxes each accept at most four characters and force upper case. Each
		/// TextChanged calls EnableControls, so the Test button follows PinOK while the user types.
		/// </summary>
		internal Janus.Windows.GridEX.EditControls.EditBox txtPIN4;
		internal Janus.Windows.GridEX.EditControls.EditBox txtPIN3;
		internal Janus.Windows.GridEX.EditControls.EditBox txtPIN2;
		internal Janus.Windows.GridEX.EditControls.EditBox txtPIN1;
		internal Janus.Windows.EditControls.UIButton cmdTestPin;
		internal Janus.Windows.EditControls.UIButton cmdGetPin;
		internal Janus.Windows.EditControls.UICheckBox chkUseProxy;
		internal Janus.Windows.GridEX.EditControls.NumericEditBox txtProxyPort;
		internal Janus.Windows.GridEX.EditControls.EditBox txtProxyHost;
		internal Janus.Windows.GridEX.EditControls.EditBox txtProxyUser;
		internal Janus.Windows.GridEX.EditControls.EditBox txtProxyPW;
		internal Janus.Windows.EditControls.UIButton cmdProxySystem;
		/// <summary>
		/// BCC count. IsValid writes 50 into it when it is empty, and SaveOptions converts it to
		/// int only when the text is numeric.
		/// </summary>
		internal Janus.Windows.GridEX.EditControls.NumericEditBox txtBCC;
        internal Label Label36;
        internal Label Label37;
        internal Label Label38;
		internal Janus.Windows.GridEX.EditControls.EditBox txtOutboxDir;
		internal Janus.Windows.GridEX.EditControls.EditBox txtExcludeDBPath;
		/// <summary>
		/// Tab pages are found by their Key strings ("Verbindung", "PIN", "PopVorSMTP", "BCC",
		/// "Message", "Proxy", "Directories", "DNS"). IsValid, cmdGetPin_Click1 and
		/// TabMain_SelectedTabChanged use these keys.
		/// </summary>
		internal Janus.Windows.UI.Tab.UITab TabMain;
		internal Janus.Windows.EditControls.UICheckBox chkSMTPAuthent;
		internal Janus.Windows.GridEX.EditControls.EditBox txtSMTPUser;
		internal Janus.Windows.GridEX.EditControls.EditBox txtSMTPPW;
        internal Label lblSMTPPW;
        internal Label lblSMTPUser;
		internal Janus.Windows.GridEX.EditControls.EditBox txtSender;
		/// <summary>
		/// Profile name, limited to 255 characters. IsValid rejects it when it is blank after
		/// trimming.
		/// </summary>
		internal Janus.Windows.GridEX.EditControls.EditBox txtProfile;
        internal Label Label8;
        internal Label lblProfile;
        internal Label Label7;
        internal Label Label39;
        internal Label Label40;
        internal Label Label41;
		internal Janus.Windows.GridEX.EditControls.EditBox txtDNS1;
		internal Janus.Windows.GridEX.EditControls.EditBox txtDNS2;
        internal Label Label42;
        internal Label Label43;
		/// <summary>
		/// Each item pairs a display text with a charset name as its value. SaveOptions stores the
		/// value and SetControls selects by it.
		/// </summary>
		internal Janus.Windows.EditControls.UIComboBox cboCodePage;
        internal Label Label44;
		internal Janus.Windows.EditControls.UIFontPicker cboPlaintextFont;
        internal Label Label45;
		internal Janus.Windows.EditControls.UIFontPicker cboHTMLSourceFont;
        internal Label Label46;
        internal Label Label47;
		internal Janus.Windows.EditControls.UIComboBox cboPlaintextFontSize;
		internal Janus.Windows.EditControls.UIComboBox cboHTMLSourceFontSize;

		/// <summary>
		/// Project is created before InitializeComponent, so the field is never null when Load runs
		/// unless a caller sets it to null.
		/// </summary>
		public frmOptions()
		{
			this.Project = new clsProject();
			this.InitializeComponent();
		}

		/// <summary>
		/// Managed cleanup runs only when disposing is true. A call from the finalizer goes
		/// straight to the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Styles are removed before the components are disposed.
				this.RemoveStyles();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Builds the designer layout. ApplyResources supplies texts, positions and sizes from the
        /// form's resources. This method also wires every event handler used below and sets the tab
        /// Key strings that other methods look up by name.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.TabMain = new Janus.Windows.UI.Tab.UITab();
            this.UiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtSenderName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmdAdvancedHeaders = new Janus.Windows.EditControls.UIButton();
            this.txtSender = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.cboSmtpEncryption = new Janus.Windows.EditControls.UIComboBox();
            this.txtSMTPServer = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblSmtpEncryption = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtSmtpTimeout = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.txtSMTPPW = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtSMTPPort = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.txtSMTPUser = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label48 = new System.Windows.Forms.Label();
            this.chkSMTPAuthent = new Janus.Windows.EditControls.UICheckBox();
            this.lblSMTPPW = new System.Windows.Forms.Label();
            this.lblSMTPUser = new System.Windows.Forms.Label();
            this.radSMTP = new Janus.Windows.EditControls.UIRadioButton();
            this.radMicrosoft365 = new Janus.Windows.EditControls.UIRadioButton();
            this.cmdResetGraph = new Janus.Windows.EditControls.UIButton();
            this.Label3 = new System.Windows.Forms.Label();
            this.UiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.Label9 = new System.Windows.Forms.Label();
            this.lblPinHelpURL = new System.Windows.Forms.LinkLabel();
            this.txtEMail = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label14 = new System.Windows.Forms.Label();
            this.UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPIN4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtPIN1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.txtPIN3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.txtPIN2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.cmdGetPin = new Janus.Windows.EditControls.UIButton();
            this.cmdTestPin = new Janus.Windows.EditControls.UIButton();
            this.UiTabPage3 = new Janus.Windows.UI.Tab.UITabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.Label21 = new System.Windows.Forms.Label();
            this.txtPause = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.Label22 = new System.Windows.Forms.Label();
            this.Label24 = new System.Windows.Forms.Label();
            this.Label23 = new System.Windows.Forms.Label();
            this.txtDelay = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.chkSessionBreak = new Janus.Windows.EditControls.UICheckBox();
            this.Label20 = new System.Windows.Forms.Label();
            this.Label25 = new System.Windows.Forms.Label();
            this.UiTabPage4 = new Janus.Windows.UI.Tab.UITabPage();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.Label33 = new System.Windows.Forms.Label();
            this.txtBCCAllMail = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label34 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label35 = new System.Windows.Forms.Label();
            this.txtBCC = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.Message = new Janus.Windows.UI.Tab.UITabPage();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.Label7 = new System.Windows.Forms.Label();
            this.cboHTMLSourceFontSize = new Janus.Windows.EditControls.UIComboBox();
            this.Label42 = new System.Windows.Forms.Label();
            this.cboHTMLSourceFont = new Janus.Windows.EditControls.UIFontPicker();
            this.cboPlaintextFontSize = new Janus.Windows.EditControls.UIComboBox();
            this.Label47 = new System.Windows.Forms.Label();
            this.Label43 = new System.Windows.Forms.Label();
            this.Label45 = new System.Windows.Forms.Label();
            this.cboCodePage = new Janus.Windows.EditControls.UIComboBox();
            this.cboPlaintextFont = new Janus.Windows.EditControls.UIFontPicker();
            this.Label44 = new System.Windows.Forms.Label();
            this.Label46 = new System.Windows.Forms.Label();
            this.UiTabPage5 = new Janus.Windows.UI.Tab.UITabPage();
            this.cmdProxySystem = new Janus.Windows.EditControls.UIButton();
            this.Label32 = new System.Windows.Forms.Label();
            this.Label31 = new System.Windows.Forms.Label();
            this.txtProxyPW = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtProxyUser = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtProxyPort = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.txtProxyHost = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label30 = new System.Windows.Forms.Label();
            this.Label29 = new System.Windows.Forms.Label();
            this.Label28 = new System.Windows.Forms.Label();
            this.Label27 = new System.Windows.Forms.Label();
            this.Label26 = new System.Windows.Forms.Label();
            this.chkUseProxy = new Janus.Windows.EditControls.UICheckBox();
            this.UiTabPage6 = new Janus.Windows.UI.Tab.UITabPage();
            this.txtExcludeDBPath = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtOutboxDir = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label38 = new System.Windows.Forms.Label();
            this.Label37 = new System.Windows.Forms.Label();
            this.Label36 = new System.Windows.Forms.Label();
            this.DNS = new Janus.Windows.UI.Tab.UITabPage();
            this.Label41 = new System.Windows.Forms.Label();
            this.txtDNS2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtDNS1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label40 = new System.Windows.Forms.Label();
            this.Label39 = new System.Windows.Forms.Label();
            this.lblProfile = new System.Windows.Forms.Label();
            this.txtProfile = new Janus.Windows.GridEX.EditControls.EditBox();
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanel3 = new Janus.Windows.UI.Dock.UIPanel();
            this.PanelProfileName = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.uiPanel4 = new Janus.Windows.UI.Dock.UIPanel();
            this.PanelTab = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiPanel2 = new Janus.Windows.UI.Dock.UIPanel();
            this.PanelButtons = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            ((System.ComponentModel.ISupportInitialize)(this.TabMain)).BeginInit();
            this.TabMain.SuspendLayout();
            this.UiTabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.UiTabPage2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).BeginInit();
            this.UiGroupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.UiTabPage3.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.UiTabPage4.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.Message.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.UiTabPage5.SuspendLayout();
            this.UiTabPage6.SuspendLayout();
            this.DNS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
            this.uiPanel0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).BeginInit();
            this.uiPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).BeginInit();
            this.uiPanel3.SuspendLayout();
            this.PanelProfileName.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel4)).BeginInit();
            this.uiPanel4.SuspendLayout();
            this.PanelTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).BeginInit();
            this.uiPanel2.SuspendLayout();
            this.PanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // TabMain
            // 
            resources.ApplyResources(this.TabMain, "TabMain");
            this.TabMain.Name = "TabMain";
            this.TabMain.PageBorder = Janus.Windows.UI.Tab.PageBorder.Etched;
            this.TabMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.UiTabPage1,
            this.UiTabPage2,
            this.UiTabPage3,
            this.UiTabPage4,
            this.Message,
            this.UiTabPage5,
            this.UiTabPage6,
            this.DNS});
            this.TabMain.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2007;
            this.TabMain.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.TabMain_SelectedTabChanged);
            // 
            // UiTabPage1
            // 
            this.UiTabPage1.Controls.Add(this.tableLayoutPanel1);
            this.UiTabPage1.Controls.Add(this.Label3);
            this.UiTabPage1.Key = "Verbindung";
            resources.ApplyResources(this.UiTabPage1, "UiTabPage1");
            this.UiTabPage1.Name = "UiTabPage1";
            this.UiTabPage1.TabStop = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.Label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtSenderName, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.cmdAdvancedHeaders, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtSender, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.Label5, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.cboSmtpEncryption, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtSMTPServer, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblSmtpEncryption, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.Label4, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.Label2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtSmtpTimeout, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtSMTPPW, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtSMTPPort, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtSMTPUser, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label48, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkSMTPAuthent, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblSMTPPW, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblSMTPUser, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.radSMTP, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radMicrosoft365, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdResetGraph, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.Label1, 2);
            this.Label1.Name = "Label1";
            // 
            // txtSenderName
            // 
            resources.ApplyResources(this.txtSenderName, "txtSenderName");
            this.tableLayoutPanel1.SetColumnSpan(this.txtSenderName, 4);
            this.txtSenderName.Name = "txtSenderName";
            this.txtSenderName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtSenderName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // cmdAdvancedHeaders
            // 
            resources.ApplyResources(this.cmdAdvancedHeaders, "cmdAdvancedHeaders");
            this.tableLayoutPanel1.SetColumnSpan(this.cmdAdvancedHeaders, 2);
            this.cmdAdvancedHeaders.Name = "cmdAdvancedHeaders";
            this.cmdAdvancedHeaders.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmdAdvancedHeaders.Click += new System.EventHandler(this.cmdAdvancedHeaders_Click);
            // 
            // txtSender
            // 
            resources.ApplyResources(this.txtSender, "txtSender");
            this.tableLayoutPanel1.SetColumnSpan(this.txtSender, 4);
            this.txtSender.Name = "txtSender";
            this.txtSender.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtSender.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.Label5, 4);
            this.Label5.Name = "Label5";
            // 
            // cboSmtpEncryption
            // 
            resources.ApplyResources(this.cboSmtpEncryption, "cboSmtpEncryption");
            this.tableLayoutPanel1.SetColumnSpan(this.cboSmtpEncryption, 2);
            this.cboSmtpEncryption.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cboSmtpEncryption.Name = "cboSmtpEncryption";
            this.cboSmtpEncryption.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // txtSMTPServer
            // 
            resources.ApplyResources(this.txtSMTPServer, "txtSMTPServer");
            this.tableLayoutPanel1.SetColumnSpan(this.txtSMTPServer, 2);
            this.txtSMTPServer.Name = "txtSMTPServer";
            this.txtSMTPServer.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtSMTPServer.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // lblSmtpEncryption
            // 
            resources.ApplyResources(this.lblSmtpEncryption, "lblSmtpEncryption");
            this.lblSmtpEncryption.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSmtpEncryption, 2);
            this.lblSmtpEncryption.Name = "lblSmtpEncryption";
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.Label4, 4);
            this.Label4.Name = "Label4";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.Name = "Label2";
            // 
            // txtSmtpTimeout
            // 
            resources.ApplyResources(this.txtSmtpTimeout, "txtSmtpTimeout");
            this.txtSmtpTimeout.EditMode = Janus.Windows.GridEX.NumericEditMode.Integer;
            this.txtSmtpTimeout.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Number;
            this.txtSmtpTimeout.Name = "txtSmtpTimeout";
            this.txtSmtpTimeout.NullBehavior = Janus.Windows.GridEX.NumericEditNullBehavior.DBNullValue;
            this.txtSmtpTimeout.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtSmtpTimeout.Value = 60;
            this.txtSmtpTimeout.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
            this.txtSmtpTimeout.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtSMTPPW
            // 
            resources.ApplyResources(this.txtSMTPPW, "txtSMTPPW");
            this.tableLayoutPanel1.SetColumnSpan(this.txtSMTPPW, 2);
            this.txtSMTPPW.Name = "txtSMTPPW";
            this.txtSMTPPW.PasswordChar = '*';
            this.txtSMTPPW.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtSMTPPW.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtSMTPPort
            // 
            resources.ApplyResources(this.txtSMTPPort, "txtSMTPPort");
            this.txtSMTPPort.EditMode = Janus.Windows.GridEX.NumericEditMode.Integer;
            this.txtSMTPPort.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Number;
            this.txtSMTPPort.Name = "txtSMTPPort";
            this.txtSMTPPort.NullBehavior = Janus.Windows.GridEX.NumericEditNullBehavior.DBNullValue;
            this.txtSMTPPort.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtSMTPPort.Value = 0;
            this.txtSMTPPort.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
            this.txtSMTPPort.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtSMTPUser
            // 
            resources.ApplyResources(this.txtSMTPUser, "txtSMTPUser");
            this.tableLayoutPanel1.SetColumnSpan(this.txtSMTPUser, 2);
            this.txtSMTPUser.Name = "txtSMTPUser";
            this.txtSMTPUser.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtSMTPUser.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Name = "label48";
            // 
            // chkSMTPAuthent
            // 
            resources.ApplyResources(this.chkSMTPAuthent, "chkSMTPAuthent");
            this.chkSMTPAuthent.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.chkSMTPAuthent, 4);
            this.chkSMTPAuthent.Name = "chkSMTPAuthent";
            this.chkSMTPAuthent.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.chkSMTPAuthent.CheckedChanged += new System.EventHandler(this.chkSMTPAuthent_CheckedChanged);
            // 
            // lblSMTPPW
            // 
            resources.ApplyResources(this.lblSMTPPW, "lblSMTPPW");
            this.lblSMTPPW.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSMTPPW, 2);
            this.lblSMTPPW.Name = "lblSMTPPW";
            // 
            // lblSMTPUser
            // 
            resources.ApplyResources(this.lblSMTPUser, "lblSMTPUser");
            this.lblSMTPUser.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSMTPUser, 2);
            this.lblSMTPUser.Name = "lblSMTPUser";
            // 
            // radSMTP
            // 
            resources.ApplyResources(this.radSMTP, "radSMTP");
            this.radSMTP.Checked = true;
            this.radSMTP.Name = "radSMTP";
            this.radSMTP.TabStop = true;
            this.radSMTP.CheckedChanged += new System.EventHandler(this.radSMTP_CheckedChanged);
            // 
            // radMicrosoft365
            // 
            resources.ApplyResources(this.radMicrosoft365, "radMicrosoft365");
            this.tableLayoutPanel1.SetColumnSpan(this.radMicrosoft365, 2);
            this.radMicrosoft365.Name = "radMicrosoft365";
            // 
            // cmdResetGraph
            // 
            resources.ApplyResources(this.cmdResetGraph, "cmdResetGraph");
            this.cmdResetGraph.Name = "cmdResetGraph";
            this.cmdResetGraph.Click += new System.EventHandler(this.cmdResetGraph_Click);
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            this.Label3.UseMnemonic = false;
            // 
            // UiTabPage2
            // 
            this.UiTabPage2.Controls.Add(this.tableLayoutPanel4);
            this.UiTabPage2.Key = "PIN";
            resources.ApplyResources(this.UiTabPage2, "UiTabPage2");
            this.UiTabPage2.Name = "UiTabPage2";
            this.UiTabPage2.TabStop = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.Label9, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblPinHelpURL, 0, 6);
            this.tableLayoutPanel4.Controls.Add(this.txtEMail, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.Label14, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.UiGroupBox1, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.Label10, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.cmdGetPin, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.cmdTestPin, 1, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // Label9
            // 
            resources.ApplyResources(this.Label9, "Label9");
            this.Label9.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.SetColumnSpan(this.Label9, 2);
            this.Label9.Name = "Label9";
            // 
            // lblPinHelpURL
            // 
            resources.ApplyResources(this.lblPinHelpURL, "lblPinHelpURL");
            this.lblPinHelpURL.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.SetColumnSpan(this.lblPinHelpURL, 2);
            this.lblPinHelpURL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPinHelpURL.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lblPinHelpURL.Name = "lblPinHelpURL";
            this.lblPinHelpURL.TabStop = true;
            this.lblPinHelpURL.UseCompatibleTextRendering = true;
            this.lblPinHelpURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPinHelpURL_LinkClicked);
            this.lblPinHelpURL.Click += new System.EventHandler(this.lblPinHelpURL_Click);
            // 
            // txtEMail
            // 
            resources.ApplyResources(this.txtEMail, "txtEMail");
            this.txtEMail.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tableLayoutPanel4.SetColumnSpan(this.txtEMail, 2);
            this.txtEMail.Name = "txtEMail";
            this.txtEMail.ReadOnly = true;
            this.txtEMail.TabStop = false;
            this.txtEMail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtEMail.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // Label14
            // 
            resources.ApplyResources(this.Label14, "Label14");
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.SetColumnSpan(this.Label14, 2);
            this.Label14.Name = "Label14";
            this.Label14.UseMnemonic = false;
            // 
            // UiGroupBox1
            // 
            resources.ApplyResources(this.UiGroupBox1, "UiGroupBox1");
            this.UiGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.SetColumnSpan(this.UiGroupBox1, 2);
            this.UiGroupBox1.Controls.Add(this.tableLayoutPanel3);
            this.UiGroupBox1.Name = "UiGroupBox1";
            this.UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.RoundedCorners;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.Controls.Add(this.txtPIN4, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtPIN1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.Label13, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtPIN3, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.Label11, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtPIN2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.Label12, 3, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // txtPIN4
            // 
            resources.ApplyResources(this.txtPIN4, "txtPIN4");
            this.txtPIN4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPIN4.MaxLength = 4;
            this.txtPIN4.Name = "txtPIN4";
            this.txtPIN4.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtPIN4.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.txtPIN4.TextChanged += new System.EventHandler(this.txtPIN4_TextChanged);
            // 
            // txtPIN1
            // 
            resources.ApplyResources(this.txtPIN1, "txtPIN1");
            this.txtPIN1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPIN1.MaxLength = 4;
            this.txtPIN1.Name = "txtPIN1";
            this.txtPIN1.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtPIN1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.txtPIN1.TextChanged += new System.EventHandler(this.txtPIN1_TextChanged);
            // 
            // Label13
            // 
            resources.ApplyResources(this.Label13, "Label13");
            this.Label13.Name = "Label13";
            // 
            // txtPIN3
            // 
            resources.ApplyResources(this.txtPIN3, "txtPIN3");
            this.txtPIN3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPIN3.MaxLength = 4;
            this.txtPIN3.Name = "txtPIN3";
            this.txtPIN3.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtPIN3.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.txtPIN3.TextChanged += new System.EventHandler(this.txtPIN3_TextChanged);
            // 
            // Label11
            // 
            resources.ApplyResources(this.Label11, "Label11");
            this.Label11.Name = "Label11";
            // 
            // txtPIN2
            // 
            resources.ApplyResources(this.txtPIN2, "txtPIN2");
            this.txtPIN2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPIN2.MaxLength = 4;
            this.txtPIN2.Name = "txtPIN2";
            this.txtPIN2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtPIN2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.txtPIN2.TextChanged += new System.EventHandler(this.txtPIN2_TextChanged);
            // 
            // Label12
            // 
            resources.ApplyResources(this.Label12, "Label12");
            this.Label12.Name = "Label12";
            // 
            // Label10
            // 
            resources.ApplyResources(this.Label10, "Label10");
            this.Label10.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.SetColumnSpan(this.Label10, 2);
            this.Label10.Name = "Label10";
            this.Label10.UseMnemonic = false;
            // 
            // cmdGetPin
            // 
            resources.ApplyResources(this.cmdGetPin, "cmdGetPin");
            this.cmdGetPin.Name = "cmdGetPin";
            this.cmdGetPin.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmdGetPin.Click += new System.EventHandler(this.cmdGetPin_Click1);
            // 
            // cmdTestPin
            // 
            resources.ApplyResources(this.cmdTestPin, "cmdTestPin");
            this.cmdTestPin.Name = "cmdTestPin";
            this.cmdTestPin.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmdTestPin.Click += new System.EventHandler(this.cmdTestPin_Click);
            // 
            // UiTabPage3
            // 
            this.UiTabPage3.Controls.Add(this.tableLayoutPanel5);
            this.UiTabPage3.Controls.Add(this.Label25);
            this.UiTabPage3.Key = "PopVorSMTP";
            resources.ApplyResources(this.UiTabPage3, "UiTabPage3");
            this.UiTabPage3.Name = "UiTabPage3";
            this.UiTabPage3.TabStop = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 9);
            this.tableLayoutPanel5.Controls.Add(this.chkSessionBreak, 0, 8);
            this.tableLayoutPanel5.Controls.Add(this.Label20, 0, 7);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel6, 3);
            this.tableLayoutPanel6.Controls.Add(this.Label21, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtPause, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.Label22, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.Label24, 5, 0);
            this.tableLayoutPanel6.Controls.Add(this.Label23, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtDelay, 4, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // Label21
            // 
            this.Label21.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label21, "Label21");
            this.Label21.Name = "Label21";
            // 
            // txtPause
            // 
            this.txtPause.EditMode = Janus.Windows.GridEX.NumericEditMode.Integer;
            this.txtPause.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Number;
            resources.ApplyResources(this.txtPause, "txtPause");
            this.txtPause.Name = "txtPause";
            this.txtPause.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtPause.Value = 50;
            this.txtPause.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
            this.txtPause.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // Label22
            // 
            resources.ApplyResources(this.Label22, "Label22");
            this.Label22.BackColor = System.Drawing.Color.Transparent;
            this.Label22.Name = "Label22";
            // 
            // Label24
            // 
            resources.ApplyResources(this.Label24, "Label24");
            this.Label24.BackColor = System.Drawing.Color.Transparent;
            this.Label24.Name = "Label24";
            // 
            // Label23
            // 
            this.Label23.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label23, "Label23");
            this.Label23.Name = "Label23";
            // 
            // txtDelay
            // 
            this.txtDelay.EditMode = Janus.Windows.GridEX.NumericEditMode.Integer;
            this.txtDelay.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Number;
            resources.ApplyResources(this.txtDelay, "txtDelay");
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtDelay.Value = 3;
            this.txtDelay.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
            this.txtDelay.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // chkSessionBreak
            // 
            resources.ApplyResources(this.chkSessionBreak, "chkSessionBreak");
            this.chkSessionBreak.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.SetColumnSpan(this.chkSessionBreak, 3);
            this.chkSessionBreak.Name = "chkSessionBreak";
            this.chkSessionBreak.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.chkSessionBreak.CheckedChanged += new System.EventHandler(this.chkSessionBreak_CheckedChanged);
            // 
            // Label20
            // 
            resources.ApplyResources(this.Label20, "Label20");
            this.Label20.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.SetColumnSpan(this.Label20, 3);
            this.Label20.Name = "Label20";
            // 
            // Label25
            // 
            this.Label25.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label25, "Label25");
            this.Label25.Name = "Label25";
            // 
            // UiTabPage4
            // 
            this.UiTabPage4.Controls.Add(this.tableLayoutPanel7);
            this.UiTabPage4.Key = "BCC";
            resources.ApplyResources(this.UiTabPage4, "UiTabPage4");
            this.UiTabPage4.Name = "UiTabPage4";
            this.UiTabPage4.TabStop = true;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.Label33, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.txtBCCAllMail, 0, 5);
            this.tableLayoutPanel7.Controls.Add(this.Label34, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.label6, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.Label8, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.Label35, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.txtBCC, 1, 2);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // Label33
            // 
            resources.ApplyResources(this.Label33, "Label33");
            this.Label33.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.SetColumnSpan(this.Label33, 2);
            this.Label33.Name = "Label33";
            // 
            // txtBCCAllMail
            // 
            resources.ApplyResources(this.txtBCCAllMail, "txtBCCAllMail");
            this.tableLayoutPanel7.SetColumnSpan(this.txtBCCAllMail, 2);
            this.txtBCCAllMail.Name = "txtBCCAllMail";
            this.txtBCCAllMail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtBCCAllMail.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // Label34
            // 
            resources.ApplyResources(this.Label34, "Label34");
            this.Label34.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.SetColumnSpan(this.Label34, 2);
            this.Label34.Name = "Label34";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.SetColumnSpan(this.label6, 2);
            this.label6.Name = "label6";
            // 
            // Label8
            // 
            resources.ApplyResources(this.Label8, "Label8");
            this.Label8.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.SetColumnSpan(this.Label8, 2);
            this.Label8.Name = "Label8";
            this.Label8.UseMnemonic = false;
            // 
            // Label35
            // 
            resources.ApplyResources(this.Label35, "Label35");
            this.Label35.BackColor = System.Drawing.Color.Transparent;
            this.Label35.Name = "Label35";
            // 
            // txtBCC
            // 
            this.txtBCC.EditMode = Janus.Windows.GridEX.NumericEditMode.Integer;
            this.txtBCC.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Number;
            resources.ApplyResources(this.txtBCC, "txtBCC");
            this.txtBCC.Name = "txtBCC";
            this.txtBCC.NullBehavior = Janus.Windows.GridEX.NumericEditNullBehavior.DBNullValue;
            this.txtBCC.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtBCC.Value = 0;
            this.txtBCC.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
            this.txtBCC.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // Message
            // 
            this.Message.Controls.Add(this.tableLayoutPanel8);
            this.Message.Key = "Message";
            resources.ApplyResources(this.Message, "Message");
            this.Message.Name = "Message";
            this.Message.TabStop = true;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.Label7, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.cboHTMLSourceFontSize, 1, 7);
            this.tableLayoutPanel8.Controls.Add(this.Label42, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.cboHTMLSourceFont, 0, 7);
            this.tableLayoutPanel8.Controls.Add(this.cboPlaintextFontSize, 1, 5);
            this.tableLayoutPanel8.Controls.Add(this.Label47, 1, 6);
            this.tableLayoutPanel8.Controls.Add(this.Label43, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.Label45, 0, 6);
            this.tableLayoutPanel8.Controls.Add(this.cboCodePage, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.cboPlaintextFont, 0, 5);
            this.tableLayoutPanel8.Controls.Add(this.Label44, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this.Label46, 1, 4);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // Label7
            // 
            resources.ApplyResources(this.Label7, "Label7");
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel8.SetColumnSpan(this.Label7, 2);
            this.Label7.Name = "Label7";
            this.Label7.UseMnemonic = false;
            // 
            // cboHTMLSourceFontSize
            // 
            resources.ApplyResources(this.cboHTMLSourceFontSize, "cboHTMLSourceFontSize");
            this.cboHTMLSourceFontSize.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cboHTMLSourceFontSize.Name = "cboHTMLSourceFontSize";
            this.cboHTMLSourceFontSize.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // Label42
            // 
            resources.ApplyResources(this.Label42, "Label42");
            this.Label42.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel8.SetColumnSpan(this.Label42, 2);
            this.Label42.Name = "Label42";
            this.Label42.UseMnemonic = false;
            // 
            // cboHTMLSourceFont
            // 
            resources.ApplyResources(this.cboHTMLSourceFont, "cboHTMLSourceFont");
            this.cboHTMLSourceFont.Name = "cboHTMLSourceFont";
            this.cboHTMLSourceFont.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // cboPlaintextFontSize
            // 
            resources.ApplyResources(this.cboPlaintextFontSize, "cboPlaintextFontSize");
            this.cboPlaintextFontSize.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cboPlaintextFontSize.Name = "cboPlaintextFontSize";
            this.cboPlaintextFontSize.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // Label47
            // 
            resources.ApplyResources(this.Label47, "Label47");
            this.Label47.BackColor = System.Drawing.Color.Transparent;
            this.Label47.Name = "Label47";
            // 
            // Label43
            // 
            resources.ApplyResources(this.Label43, "Label43");
            this.Label43.BackColor = System.Drawing.Color.Transparent;
            this.Label43.Name = "Label43";
            // 
            // Label45
            // 
            resources.ApplyResources(this.Label45, "Label45");
            this.Label45.BackColor = System.Drawing.Color.Transparent;
            this.Label45.Name = "Label45";
            // 
            // cboCodePage
            // 
            resources.ApplyResources(this.cboCodePage, "cboCodePage");
            this.cboCodePage.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cboCodePage.Name = "cboCodePage";
            this.cboCodePage.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // cboPlaintextFont
            // 
            resources.ApplyResources(this.cboPlaintextFont, "cboPlaintextFont");
            this.cboPlaintextFont.Name = "cboPlaintextFont";
            this.cboPlaintextFont.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // Label44
            // 
            resources.ApplyResources(this.Label44, "Label44");
            this.Label44.BackColor = System.Drawing.Color.Transparent;
            this.Label44.Name = "Label44";
            // 
            // Label46
            // 
            resources.ApplyResources(this.Label46, "Label46");
            this.Label46.BackColor = System.Drawing.Color.Transparent;
            this.Label46.Name = "Label46";
            // 
            // UiTabPage5
            // 
            this.UiTabPage5.Controls.Add(this.cmdProxySystem);
            this.UiTabPage5.Controls.Add(this.Label32);
            this.UiTabPage5.Controls.Add(this.Label31);
            this.UiTabPage5.Controls.Add(this.txtProxyPW);
            this.UiTabPage5.Controls.Add(this.txtProxyUser);
            this.UiTabPage5.Controls.Add(this.txtProxyPort);
            this.UiTabPage5.Controls.Add(this.txtProxyHost);
            this.UiTabPage5.Controls.Add(this.Label30);
            this.UiTabPage5.Controls.Add(this.Label29);
            this.UiTabPage5.Controls.Add(this.Label28);
            this.UiTabPage5.Controls.Add(this.Label27);
            this.UiTabPage5.Controls.Add(this.Label26);
            this.UiTabPage5.Controls.Add(this.chkUseProxy);
            this.UiTabPage5.Key = "Proxy";
            resources.ApplyResources(this.UiTabPage5, "UiTabPage5");
            this.UiTabPage5.Name = "UiTabPage5";
            this.UiTabPage5.TabStop = true;
            // 
            // cmdProxySystem
            // 
            resources.ApplyResources(this.cmdProxySystem, "cmdProxySystem");
            this.cmdProxySystem.Name = "cmdProxySystem";
            this.cmdProxySystem.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmdProxySystem.Click += new System.EventHandler(this.cmdProxySystem_Click);
            // 
            // Label32
            // 
            this.Label32.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label32, "Label32");
            this.Label32.Name = "Label32";
            this.Label32.UseMnemonic = false;
            // 
            // Label31
            // 
            this.Label31.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label31, "Label31");
            this.Label31.Name = "Label31";
            this.Label31.UseMnemonic = false;
            // 
            // txtProxyPW
            // 
            resources.ApplyResources(this.txtProxyPW, "txtProxyPW");
            this.txtProxyPW.Name = "txtProxyPW";
            this.txtProxyPW.PasswordChar = '*';
            this.txtProxyPW.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtProxyPW.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtProxyUser
            // 
            resources.ApplyResources(this.txtProxyUser, "txtProxyUser");
            this.txtProxyUser.Name = "txtProxyUser";
            this.txtProxyUser.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtProxyUser.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.EditMode = Janus.Windows.GridEX.NumericEditMode.Integer;
            this.txtProxyPort.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Number;
            resources.ApplyResources(this.txtProxyPort, "txtProxyPort");
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.NullBehavior = Janus.Windows.GridEX.NumericEditNullBehavior.DBNullValue;
            this.txtProxyPort.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtProxyPort.Value = ((uint)(0u));
            this.txtProxyPort.ValueType = Janus.Windows.GridEX.NumericEditValueType.UInt32;
            this.txtProxyPort.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtProxyHost
            // 
            resources.ApplyResources(this.txtProxyHost, "txtProxyHost");
            this.txtProxyHost.Name = "txtProxyHost";
            this.txtProxyHost.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtProxyHost.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // Label30
            // 
            this.Label30.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label30, "Label30");
            this.Label30.Name = "Label30";
            // 
            // Label29
            // 
            this.Label29.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label29, "Label29");
            this.Label29.Name = "Label29";
            // 
            // Label28
            // 
            this.Label28.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label28, "Label28");
            this.Label28.Name = "Label28";
            // 
            // Label27
            // 
            this.Label27.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label27, "Label27");
            this.Label27.Name = "Label27";
            // 
            // Label26
            // 
            this.Label26.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Label26, "Label26");
            this.Label26.Name = "Label26";
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkUseProxy, "chkUseProxy");
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.chkUseProxy.CheckedChanged += new System.EventHandler(this.chkUseProxy_CheckedChanged);
            // 
            // UiTabPage6
            // 
            this.UiTabPage6.Controls.Add(this.txtExcludeDBPath);
            this.UiTabPage6.Controls.Add(this.txtOutboxDir);
            this.UiTabPage6.Controls.Add(this.Label38);
            this.UiTabPage6.Controls.Add(this.Label37);
            this.UiTabPage6.Controls.Add(this.Label36);
            this.UiTabPage6.Key = "Directories";
            resources.ApplyResources(this.UiTabPage6, "UiTabPage6");
            this.UiTabPage6.Name = "UiTabPage6";
            this.UiTabPage6.TabStop = true;
            // 
            // txtExcludeDBPath
            // 
            this.txtExcludeDBPath.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
            resources.ApplyResources(this.txtExcludeDBPath, "txtExcludeDBPath");
            this.txtExcludeDBPath.Name = "txtExcludeDBPath";
            this.txtExcludeDBPath.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtExcludeDBPath.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.txtExcludeDBPath.ButtonClick += new System.EventHandler(this.txtExcludeDBPath_ButtonClick);
            this.txtExcludeDBPath.TextChanged += new System.EventHandler(this.txtExcludeDBPath_TextChanged);
            // 
            // txtOutboxDir
            // 
            this.txtOutboxDir.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
            resources.ApplyResources(this.txtOutboxDir, "txtOutboxDir");
            this.txtOutboxDir.Name = "txtOutboxDir";
            this.txtOutboxDir.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtOutboxDir.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.txtOutboxDir.ButtonClick += new System.EventHandler(this.txtOutboxDir_ButtonClick);
            // 
            // Label38
            // 
            resources.ApplyResources(this.Label38, "Label38");
            this.Label38.Name = "Label38";
            // 
            // Label37
            // 
            resources.ApplyResources(this.Label37, "Label37");
            this.Label37.Name = "Label37";
            this.Label37.UseMnemonic = false;
            // 
            // Label36
            // 
            resources.ApplyResources(this.Label36, "Label36");
            this.Label36.Name = "Label36";
            // 
            // DNS
            // 
            this.DNS.Controls.Add(this.Label41);
            this.DNS.Controls.Add(this.txtDNS2);
            this.DNS.Controls.Add(this.txtDNS1);
            this.DNS.Controls.Add(this.Label40);
            this.DNS.Controls.Add(this.Label39);
            this.DNS.Key = "DNS";
            resources.ApplyResources(this.DNS, "DNS");
            this.DNS.Name = "DNS";
            this.DNS.TabStop = true;
            // 
            // Label41
            // 
            resources.ApplyResources(this.Label41, "Label41");
            this.Label41.Name = "Label41";
            // 
            // txtDNS2
            // 
            resources.ApplyResources(this.txtDNS2, "txtDNS2");
            this.txtDNS2.Name = "txtDNS2";
            this.txtDNS2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtDNS2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtDNS1
            // 
            resources.ApplyResources(this.txtDNS1, "txtDNS1");
            this.txtDNS1.Name = "txtDNS1";
            this.txtDNS1.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtDNS1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // Label40
            // 
            resources.ApplyResources(this.Label40, "Label40");
            this.Label40.Name = "Label40";
            // 
            // Label39
            // 
            resources.ApplyResources(this.Label39, "Label39");
            this.Label39.Name = "Label39";
            // 
            // lblProfile
            // 
            resources.ApplyResources(this.lblProfile, "lblProfile");
            this.lblProfile.BackColor = System.Drawing.Color.Transparent;
            this.lblProfile.Name = "lblProfile";
            // 
            // txtProfile
            // 
            resources.ApplyResources(this.txtProfile, "txtProfile");
            this.txtProfile.MaxLength = 255;
            this.txtProfile.Name = "txtProfile";
            this.txtProfile.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.txtProfile.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible")));
            this.uiPanel0.Id = new System.Guid("7c327ee2-6672-4f4c-99cd-8b192fbc6b10");
            this.uiPanel0.StaticGroup = true;
            this.uiPanel1.Id = new System.Guid("f26807f1-0b53-4b0e-85de-fe3354f4dfbc");
            this.uiPanel1.StaticGroup = true;
            this.uiPanel3.Id = new System.Guid("6d2de5bb-9d5d-4abe-aa59-bc00ee61cc85");
            this.uiPanel1.Panels.Add(this.uiPanel3);
            this.uiPanel4.Id = new System.Guid("cc2fa3e8-a605-479e-996f-50522a0d4f35");
            this.uiPanel1.Panels.Add(this.uiPanel4);
            this.uiPanel0.Panels.Add(this.uiPanel1);
            this.uiPanel2.Id = new System.Guid("54dd4f6b-5406-4233-8eb9-da1db9980fe9");
            this.uiPanel0.Panels.Add(this.uiPanel2);
            this.uiPanelManager1.Panels.Add(this.uiPanel0);
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("7c327ee2-6672-4f4c-99cd-8b192fbc6b10"), Janus.Windows.UI.Dock.PanelGroupStyle.Tab, Janus.Windows.UI.Dock.PanelDockStyle.Top, true, new System.Drawing.Size(515, 397), true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("f26807f1-0b53-4b0e-85de-fe3354f4dfbc"), new System.Guid("7c327ee2-6672-4f4c-99cd-8b192fbc6b10"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalSplit, true, 404, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("6d2de5bb-9d5d-4abe-aa59-bc00ee61cc85"), new System.Guid("f26807f1-0b53-4b0e-85de-fe3354f4dfbc"), 59, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("cc2fa3e8-a605-479e-996f-50522a0d4f35"), new System.Guid("f26807f1-0b53-4b0e-85de-fe3354f4dfbc"), 305, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("54dd4f6b-5406-4233-8eb9-da1db9980fe9"), new System.Guid("7c327ee2-6672-4f4c-99cd-8b192fbc6b10"), 107, true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("7c327ee2-6672-4f4c-99cd-8b192fbc6b10"), Janus.Windows.UI.Dock.PanelGroupStyle.Tab, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("f26807f1-0b53-4b0e-85de-fe3354f4dfbc"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalSplit, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("6d2de5bb-9d5d-4abe-aa59-bc00ee61cc85"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("cc2fa3e8-a605-479e-996f-50522a0d4f35"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("54dd4f6b-5406-4233-8eb9-da1db9980fe9"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            this.uiPanel0.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.Tab;
            resources.ApplyResources(this.uiPanel0, "uiPanel0");
            this.uiPanel0.Name = "uiPanel0";
            resources.ApplyResources(this.uiPanel1, "uiPanel1");
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel3.InnerContainer = this.PanelProfileName;
            resources.ApplyResources(this.uiPanel3, "uiPanel3");
            this.uiPanel3.Name = "uiPanel3";
            this.PanelProfileName.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.PanelProfileName, "PanelProfileName");
            this.PanelProfileName.Name = "PanelProfileName";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblProfile, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtProfile, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.uiPanel4.InnerContainer = this.PanelTab;
            resources.ApplyResources(this.uiPanel4, "uiPanel4");
            this.uiPanel4.Name = "uiPanel4";
            this.PanelTab.Controls.Add(this.TabMain);
            resources.ApplyResources(this.PanelTab, "PanelTab");
            this.PanelTab.Name = "PanelTab";
            this.uiPanel2.InnerContainer = this.PanelButtons;
            resources.ApplyResources(this.uiPanel2, "uiPanel2");
            this.uiPanel2.Name = "uiPanel2";
            this.PanelButtons.Controls.Add(this.cmdHelp);
            this.PanelButtons.Controls.Add(this.cmdCancel);
            this.PanelButtons.Controls.Add(this.cmdOK);
            resources.ApplyResources(this.PanelButtons, "PanelButtons");
            this.PanelButtons.Name = "PanelButtons";
            // 
            // frmOptions
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.uiPanel0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TabMain)).EndInit();
            this.TabMain.ResumeLayout(false);
            this.UiTabPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.UiTabPage2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).EndInit();
            this.UiGroupBox1.ResumeLayout(false);
            this.UiGroupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.UiTabPage3.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.UiTabPage4.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.Message.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.UiTabPage5.ResumeLayout(false);
            this.UiTabPage5.PerformLayout();
            this.UiTabPage6.ResumeLayout(false);
            this.UiTabPage6.PerformLayout();
            this.DNS.ResumeLayout(false);
            this.DNS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).EndInit();
            this.uiPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).EndInit();
            this.uiPanel3.ResumeLayout(false);
            this.PanelProfileName.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel4)).EndInit();
            this.uiPanel4.ResumeLayout(false);
            this.PanelTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).EndInit();
            this.uiPanel2.ResumeLayout(false);
            this.PanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// base.OnShown runs first, so any Shown subscribers see the panels before they are locked.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Resizing is switched off only after the form is shown, once the panel layout from
			// InitializeComponent is in place.
			this.uiPanel3.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel1.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel2.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
		}

		/// <summary>
		/// Wired to the form's Load event in InitializeComponent. The order is: fill the lists,
		/// load and show values, compute enabled states, then pick the title.
		/// </summary>
		private void frmOptions_Load(object sender, EventArgs e)
		{
			this.FillEncryptions();
			this.FillCodepages();
			this.FillFontSizes();
			// SetControls selects values among the combo items, so the Fill methods must run
			// first.
			this.SetControls();
			// SetControls already ends with EnableControls, so this call recomputes the same
			// states from the loaded values.
			this.EnableControls();
			// bOK stays false unless cmdOK_Click completes validation and the save.
			this.bOK = false;
			// An empty SectionName selects the first title. Any other value selects the second.
			if (this.Project.SectionName == "")
			{
				// OPTS1 and OPTS2 are resource strings. The choice depends only on whether
				// SectionName is the empty string.
				this.Text = Properties.Resources.OPTS1;
			}
			else
			{
				this.Text = Properties.Resources.OPTS2;
			}
		}

		/// <summary>
		/// Items are boxed ints. That lets SetControls select by an int value and lets SaveOptions
		/// cast SelectedValue back to int.
		/// </summary>
		private void FillFontSizes()
		{
			// Both size lists offer 6 to 24 inclusive, which is 19 entries each.
			for (int i = 6; i <= 24; i++)
			{
				this.cboPlaintextFontSize.Items.Add(i);
			}
			for (int i = 6; i <= 24; i++)
			{
				this.cboHTMLSourceFontSize.Items.Add(i);
			}
		}

		/// <summary>
		/// Clearing first keeps repeated calls from duplicating entries. String.Split always
		/// returns at least one element, even for an empty resource string, so SelectedIndex 0 is
		/// always a valid index here.
		/// </summary>
		private void FillEncryptions()
		{
			// The encryption names come from one pipe-separated resource string. The first entry
			// is selected as the default.
			string[] args = Properties.Resources.Enum_EncryptionMethods.Split('|');
			this.cboSmtpEncryption.Items.Clear();
			string[] array = args;
			foreach (string arg in array)
			{
				this.cboSmtpEncryption.Items.Add(arg);
			}
			this.cboSmtpEncryption.SelectedIndex = 0;
		}

		/// <summary>
		/// Adds 24 entries, each with a resource display text and a charset name as its value, such
		/// as "UTF-8" or "Shift_JIS".
		/// </summary>
		private void FillCodepages()
		{
			// The first entry, iso-8859-1, is the initial selection. SetControls then replaces it
			// with the stored charset.
			this.cboCodePage.Items.Add(Properties.Resources.CP2, "iso-8859-1");
			this.cboCodePage.Items.Add(Properties.Resources.CP1, "UTF-8");
			this.cboCodePage.Items.Add(Properties.Resources.CP3, "iso-8859-2");
			this.cboCodePage.Items.Add(Properties.Resources.CP4, "iso-8859-3");
			this.cboCodePage.Items.Add(Properties.Resources.CP5, "iso-8859-4");
			this.cboCodePage.Items.Add(Properties.Resources.CP6, "iso-8859-5");
			this.cboCodePage.Items.Add(Properties.Resources.CP7, "iso-8859-6");
			this.cboCodePage.Items.Add(Properties.Resources.CP8, "iso-8859-7");
			this.cboCodePage.Items.Add(Properties.Resources.CP9, "iso-8859-8");
			this.cboCodePage.Items.Add(Properties.Resources.CP9a, "iso-8859-8-i");
			this.cboCodePage.Items.Add(Properties.Resources.CP9b, "windows-1255");
			this.cboCodePage.Items.Add(Properties.Resources.CP10, "iso-8859-9");
			this.cboCodePage.Items.Add(Properties.Resources.CP11, "iso-8859-10");
			this.cboCodePage.Items.Add(Properties.Resources.CP12, "iso-8859-11");
			this.cboCodePage.Items.Add(Properties.Resources.CP13, "iso-8859-13");
			this.cboCodePage.Items.Add(Properties.Resources.CP14, "iso-8859-14");
			this.cboCodePage.Items.Add(Properties.Resources.CP15, "iso-8859-15");
			this.cboCodePage.Items.Add(Properties.Resources.CP16, "iso-8859-16");
			this.cboCodePage.Items.Add(Properties.Resources.CP17, "KOI8-R");
			this.cboCodePage.Items.Add(Properties.Resources.CP18, "BIG5");
			this.cboCodePage.Items.Add(Properties.Resources.CP19, "GB2312");
			this.cboCodePage.Items.Add(Properties.Resources.CP20, "Shift_JIS");
			this.cboCodePage.Items.Add(Properties.Resources.CP21, "EUC-JP");
			this.cboCodePage.Items.Add(Properties.Resources.CP22, "iso-2022-kr");
			this.cboCodePage.SelectedIndex = 0;
		}

		/// <summary>
		/// Whitespace-only boxes count as empty. The result is true only when all four boxes are
		/// blank after trimming.
		/// </summary>
		private bool EmptyPin()
		{
			return this.txtPIN1.Text.Trim() == ""
				&& this.txtPIN2.Text.Trim() == ""
				&& this.txtPIN3.Text.Trim() == "" && this.txtPIN4.Text.Trim() == "";
		}

		/// <summary>
		/// Gates the Test PIN button through EnableControls. For example, "AB1" in any box makes it
		/// false.
		/// </summary>
		private bool PinOK()
		{
			// A PIN is complete only when each of the four groups holds exactly four characters
			// after trimming. The boxes allow at most four characters and force upper case.
			return this.txtPIN1.Text.Trim().Length == 4
				&& this.txtPIN2.Text.Trim().Length == 4
				&& this.txtPIN3.Text.Trim().Length == 4
				&& this.txtPIN4.Text.Trim().Length == 4;
		}

		/// <summary>
		/// With all four boxes empty this returns "---". SaveOptions stores that, and ParsePin
		/// later splits it into four empty parts, so an empty PIN is restored as four empty boxes.
		/// </summary>
		private string GetPin()
		{
			// This produces four groups joined by hyphens, for example "AB12-CD34-EF56-GH78",
			// which is 19 characters. ParsePin splits this same format.
			return this.txtPIN1.Text.Trim() + "-" + this.txtPIN2.Text.Trim() + "-" + this.txtPIN3.Text.Trim() + "-" + this.txtPIN4.Text.Trim();
		}

		private void ParsePin()
		{
			// A null optPIN makes Split throw, and the catch clears the boxes the same way as a
			// wrong part count.
			try
			{
				// For example, "AB12-CD34-EF56-GH78" gives four parts and fills the boxes, while
				// "AB12-CD34" gives two parts and clears them.
				string[] Pins = this.Project.optPIN.Split('-');
				// Only a value with exactly four hyphen-separated parts fills the boxes. Anything
				// else, including an empty PIN, clears all four.
				if (Pins.Length == 4)
				{
					this.txtPIN1.Text = Pins[0];
					this.txtPIN2.Text = Pins[1];
					this.txtPIN3.Text = Pins[2];
					this.txtPIN4.Text = Pins[3];
				}
				else
				{
					this.txtPIN1.Text = "";
					this.txtPIN2.Text = "";
					this.txtPIN3.Text = "";
					this.txtPIN4.Text = "";
				}
			}
            catch (Exception)
			{
				this.txtPIN1.Text = "";
				this.txtPIN2.Text = "";
				this.txtPIN3.Text = "";
				this.txtPIN4.Text = "";
			}
		}

		private void EnableControls()
		{
            // Every enabled state is recomputed from current control values and nothing else, so
            // calling this any number of times, in any order, gives the same result.
            bool isSMTP = radSMTP.Checked;

			// Pause and delay are editable only while session break is checked.
			this.txtPause.Enabled = this.chkSessionBreak.Checked;
			this.txtDelay.Enabled = this.chkSessionBreak.Checked;

		    this.cmdGetPin.Enabled = true;
			// Testing needs a complete PIN and a non-empty address. Requesting a PIN is always
			// allowed, and cmdGetPin_Click1 validates the address itself.
			this.cmdTestPin.Enabled = (this.PinOK()) && (this.txtEMail.Text.Length > 0);

			// The four proxy fields follow the Use Proxy checkbox.
			this.txtProxyHost.Enabled = this.chkUseProxy.Checked;
			this.txtProxyPort.Enabled = this.chkUseProxy.Checked;
			this.txtProxyUser.Enabled = this.chkUseProxy.Checked;
			this.txtProxyPW.Enabled = this.chkUseProxy.Checked;

			// With Microsoft 365 selected, all SMTP server, login and sender fields are disabled.
			// The token reset button is enabled only in that mode.
			this.chkSMTPAuthent.Enabled = isSMTP;
			// The user and password fields need both SMTP mode and the authentication box.
			this.txtSMTPUser.Enabled = (this.chkSMTPAuthent.Checked && isSMTP);
			this.txtSMTPPW.Enabled = (this.chkSMTPAuthent.Checked && isSMTP);
			this.txtSMTPServer.Enabled = isSMTP;
			this.txtSMTPPort.Enabled = isSMTP;
            this.txtSmtpTimeout.Enabled = isSMTP;
            this.cboSmtpEncryption.Enabled = isSMTP;
            this.txtSender.Enabled = isSMTP;
            this.txtSenderName.Enabled = isSMTP;

            this.cmdResetGraph.Enabled = !isSMTP;
		}

		/// <summary>
		/// The numeric fields are checked in a fixed order: pause, delay, BCC, proxy port, SMTP
		/// port, timeout. The first bad field gets its tab selected, gets focus and an error
		/// message, and the check stops. Any exception returns false with no message.
		/// </summary>
		private bool IsValid()
		{
			bool result;
			try
			{
				// The profile name is checked before any numeric field, so a blank name is
				// reported first and focus goes to the name box.
				if (this.txtProfile.Text.Trim() == "")
				{
					Program.ErrMsgBox(Properties.Resources.OPTS3);
					this.txtProfile.Focus();
					result = false;
					return result;
				}
				// An empty field is filled with its default and skips the numeric check. The
				// defaults are pause 0, delay 0, BCC 50, proxy port 80, SMTP port 25 and timeout
				// 60.
				string text = this.txtPause.Text.Trim();
				if (text == "")
				{
					this.txtPause.Text = "0";
				}
				bool flag = false;
				if (text != "")
				{
                    if (!text.IsNumeric())
					{
						flag = false;
					}
					else
					{
                        // The upper bound excludes int.MaxValue itself. For example, 2147483646
                        // passes, and 2147483647 fails with OPTS4 and a focus on the pause box.
                        flag = (Convert.ToInt32(text) >= 0 && Convert.ToInt32(text) < int.MaxValue);
					}
					if (!flag)
					{
						// Tab pages are looked up by the Key strings set in InitializeComponent
						// ("PopVorSMTP", "BCC", "Proxy", "Verbindung"). Renaming a key makes this
						// lookup fail, and the catch below then turns that failure into a plain
						// false.
						this.TabMain.SelectedIndex = this.TabMain.TabPages["PopVorSMTP"].Index;
						// A disabled control cannot take focus, so the field is enabled before
						// Focus. A session-break field may have been disabled by EnableControls.
						this.txtPause.Enabled = true;
						this.txtPause.Focus();
						Program.ErrMsgBox(Properties.Resources.OPTS4);
						result = false;
						return result;
					}
				}
				text = this.txtDelay.Text.Trim();
				if (text == "")
				{
					this.txtDelay.Text = "0";
				}
				flag = false;
				if (text != "")
				{
                    if (!text.IsNumeric())
					{
						flag = false;
					}
					else
					{
                        flag = (Convert.ToInt32(text) >= 0 && Convert.ToInt32(text) < int.MaxValue);
					}
					if (!flag)
					{
						this.TabMain.SelectedIndex = this.TabMain.TabPages["PopVorSMTP"].Index;
						this.txtDelay.Enabled = true;
						this.txtDelay.Focus();
						Program.ErrMsgBox(Properties.Resources.OPTS5);
						result = false;
						return result;
					}
				}
				text = this.txtBCC.Text.Trim();
				if (text == "")
				{
					this.txtBCC.Text = "50";
				}
				flag = false;
				if (text != "")
				{
                    if (!text.IsNumeric())
					{
						flag = false;
					}
					else
					{
                        flag = (Convert.ToInt32(text) >= 0 && Convert.ToInt32(text) < int.MaxValue);
					}
					if (!flag)
					{
						this.TabMain.SelectedIndex = this.TabMain.TabPages["BCC"].Index;
						this.txtBCC.Enabled = true;
						this.txtBCC.Focus();
						Program.ErrMsgBox(Properties.Resources.OPTS6);
						result = false;
						return result;
					}
				}
				text = this.txtProxyPort.Text.Trim();
				if (text == "")
				{
					this.txtProxyPort.Text = "80";
				}
				flag = false;
				if (text != "")
				{
                    if (!text.IsNumeric())
					{
						flag = false;
					}
					else
					{
                        // Ports only need to be zero or more. No upper port limit is applied in
                        // this method.
                        flag = (Convert.ToInt32(text) >= 0);
					}
					if (!flag)
					{
						this.TabMain.SelectedIndex = this.TabMain.TabPages["Proxy"].Index;
						this.txtProxyPort.Enabled = true;
						this.txtProxyPort.Focus();
						Program.ErrMsgBox(Properties.Resources.OPTS7);
						result = false;
						return result;
					}
				}
				text = this.txtSMTPPort.Text.Trim();
				if (text == "")
				{
					this.txtSMTPPort.Text = "25";
				}
				flag = false;
				if (text != "")
				{
                    if (!text.IsNumeric())
					{
						flag = false;
					}
					else
					{
                        flag = (Convert.ToInt32(text) >= 0);
					}
					if (!flag)
					{
						this.TabMain.SelectedIndex = this.TabMain.TabPages["Verbindung"].Index;
						this.txtSMTPPort.Enabled = true;
						this.txtSMTPPort.Focus();
						Program.ErrMsgBox(Properties.Resources.OPTS8);
						result = false;
						return result;
					}
				}

                text = this.txtSmtpTimeout.Text.Trim();
                if (text == "")
                {
                    this.txtSmtpTimeout.Text = "60";
                }
                flag = false;
                if (text != "")
                {
                    if (!text.IsNumeric())
                    {
                        flag = false;
                    }
                    else
                    {
                        // The timeout must be greater than zero, unlike the other counts, which
                        // accept zero.
                        flag = (Convert.ToInt32(text) > 0);
                    }
                    if (!flag)
                    {
                        this.TabMain.SelectedIndex = this.TabMain.TabPages["Verbindung"].Index;
                        this.txtSmtpTimeout.Enabled = true;
                        this.txtSmtpTimeout.Focus();
                        Program.ErrMsgBox(Properties.Resources.OPTS17);
                        result = false;
                        return result;
                    }
                }

				// Any defaults written into empty boxes above stay in those boxes. SaveOptions
				// then stores them, so an empty SMTP port is saved as "25".
				result = true;
				return result;
			}
			catch (Exception)
			{
			}
			result = false;
			return result;
		}

		private void SaveOptions()
		{
			// Called only from cmdOK_Click after IsValid succeeds. Every control is copied into
			// Project, and the final Project.SaveOptions call persists them.
			this.Project.Description = this.txtProfile.Text.Trim();

			// The stored protocol is one of two literal strings, "GraphAPI" or "SMTP". Anything
			// other than the Microsoft 365 choice is saved as SMTP.
			this.Project.optProtocol = this.radMicrosoft365.Checked ? "GraphAPI" : "SMTP";
            // Fields disabled in Microsoft 365 mode are still saved. Switching modes therefore
            // keeps the stored SMTP settings.
            this.Project.optSMTPServer = this.txtSMTPServer.Text.Trim();
            // Both ports are stored as trimmed text. BCC, pause, delay and timeout are converted
            // to int.
            this.Project.optSMTPPort = this.txtSMTPPort.Text.Trim();
            this.Project.optSMTPAuth = this.chkSMTPAuthent.Checked;
            this.Project.optSMTPUser = this.txtSMTPUser.Text.Trim();
            this.Project.optSMTPPW = this.txtSMTPPW.Text.Trim();
            // The combo index is cast straight to EncryptionMethods, so the entries split from
            // Enum_EncryptionMethods must stay in the same order as the enum members.
            this.Project.optSmtpEncryption = (EncryptionMethods)this.cboSmtpEncryption.SelectedIndex;
            this.Project.optSender = this.txtSender.Text.Trim();
            this.Project.optSenderName = this.txtSenderName.Text.Trim();
            // Transfer encoding and line wrap are not editable here. Every save writes
            // quoted-printable and a wrap width of 76.
            this.Project.optCodierung = Codierungen.codQuotedPrintable;
            this.Project.optWrapText = 76;

			// A non-numeric entry leaves the value already in Project unchanged rather than
			// resetting it.
			if (this.txtBCC.Text.Trim().IsNumeric())
			{
                this.Project.optBCC = Convert.ToInt32(this.txtBCC.Text.Trim());
			}
            this.Project.optBCCAllMails = this.txtBCCAllMail.Text.Trim();
			// SelectedValue is the charset name given as the second argument in FillCodepages, for
			// example "UTF-8", not the display text.
			this.Project.optCodepage = (string)this.cboCodePage.SelectedValue;
			this.Project.optSessionBreak = this.chkSessionBreak.Checked;
			// As with BCC, a non-numeric timeout leaves the value already in Project unchanged.
			if (this.txtSmtpTimeout.Text.Trim().IsNumeric())
			{
				this.Project.optSmtpTimeout = Convert.ToInt32(this.txtSmtpTimeout.Text.Trim());
			}
			if (this.txtPause.Text.Trim().IsNumeric())
			{
                this.Project.optPause = Convert.ToInt32(this.txtPause.Text.Trim());
			}
			if (this.txtDelay.Text.Trim().IsNumeric())
			{
                this.Project.optDelay = Convert.ToInt32(this.txtDelay.Text.Trim());
			}
			// The PIN is stored in the hyphenated form produced by GetPin.
			this.Project.optPIN = this.GetPin();
			this.Project.optUseProxy = this.chkUseProxy.Checked;
			this.Project.optProxyHost = this.txtProxyHost.Text.Trim();
            this.Project.optProxyPort = this.txtProxyPort.Text.Trim();
			this.Project.optProxyUser = this.txtProxyUser.Text.Trim();
			this.Project.optProxyPW = this.txtProxyPW.Text.Trim();
			this.Project.optDNS1 = this.txtDNS1.Text.Trim();
			this.Project.optDNS2 = this.txtDNS2.Text.Trim();
			this.Project.optOutboxDir = Strings.BackSlash(this.txtOutboxDir.Text.Trim(), true);
			this.Project.dbExcludePath = this.txtExcludeDBPath.Text.Trim();
            // The picker's SelectedValue is cast to FontFamily and only its Name is stored.
            // SetControls builds a new FontFamily from that name to select it again.
            System.Drawing.FontFamily font = (FontFamily)this.cboPlaintextFont.SelectedValue;
            this.Project.optPlaintextFontName = font.Name;
            // The items are the boxed ints added in FillFontSizes, so this cast needs that item
            // type to stay int.
            this.Project.optPlaintextFontSize = (int)this.cboPlaintextFontSize.SelectedValue;
            font = (FontFamily)this.cboHTMLSourceFont.SelectedValue;
            this.Project.optHTMLSourceFontName = font.Name;
			this.Project.optHTMLSourceFontSize = (int)this.cboHTMLSourceFontSize.SelectedValue;
			// The extended header values are never edited on this form. They are loaded in
			// SetControls, changed only through cmdAdvancedHeaders_Click, and written back
			// unchanged otherwise.
			this.Project.optOrganisation = this.strOrganisation;
			this.Project.optReplyTo = this.strReplyTo;
			this.Project.optErrorTo = this.strErrorTo;
			this.Project.optReturnPath = this.strReturnPath;
			this.Project.optFQDN = this.strFQDN;
			this.Project.optUnsubscribeLink = this.strUnsubscribeLink;
			// Persisting happens last, so every field above is set on Project before it is
			// written.
			this.Project.SaveOptions();
		}

		private void SetControls()
		{
			// Project reloads its stored options first, and every control below is filled from
			// Project afterwards.
			this.Project.LoadOptions(true);
			this.txtProfile.Text = this.Project.Description;

			// Only the Microsoft 365 button is set here. The SMTP button starts checked in the
			// designer and shares its container, so it takes the opposite state.
			this.radMicrosoft365.Checked = this.Project.IsGraphAPI;

            this.txtSMTPServer.Text = this.Project.optSMTPServer;
            this.txtSMTPPort.Text = this.Project.optSMTPPort;
            try
            {
                // This is the reverse of the cast in SaveOptions. If the stored value is outside
                // the list, setting the index throws and the first entry is used instead.
                this.cboSmtpEncryption.SelectedIndex = (int)this.Project.optSmtpEncryption;
            }
            catch (Exception)
            {
                this.cboSmtpEncryption.SelectedIndex = 0;
            }
            // Setting checkboxes and radio buttons here raises their CheckedChanged handlers.
            // Those handlers call EnableControls before all fields are loaded, and the
            // EnableControls call at the end settles the final states.
            this.chkSMTPAuthent.Checked = this.Project.optSMTPAuth;
            this.txtSMTPUser.Text = this.Project.optSMTPUser;
            this.txtSMTPPW.Text = this.Project.optSMTPPW;
            this.txtSender.Text = this.Project.optSender;
            // The read-only PIN address shows the sender address. It is refreshed again whenever
            // the PIN tab is selected.
            this.txtEMail.Text = this.txtSender.Text;
            this.txtSenderName.Text = this.Project.optSenderName;

			this.txtBCC.Text = this.Project.optBCC.ToString();
			this.txtBCCAllMail.Text = this.Project.optBCCAllMails;
			this.chkSessionBreak.Checked = this.Project.optSessionBreak;
			this.txtPause.Text = this.Project.optPause.ToString();
			this.txtDelay.Text = this.Project.optDelay.ToString();
			// ParsePin sets the PIN boxes' text, which raises their TextChanged handlers and so
			// calls EnableControls again.
			this.ParsePin();
			this.chkUseProxy.Checked = this.Project.optUseProxy;
			this.txtProxyHost.Text = this.Project.optProxyHost;
			this.txtProxyPort.Text = this.Project.optProxyPort;
			this.txtProxyUser.Text = this.Project.optProxyUser;
			this.txtProxyPW.Text = this.Project.optProxyPW;
			this.txtDNS1.Text = this.Project.optDNS1;
			this.txtDNS2.Text = this.Project.optDNS2;
			this.txtOutboxDir.Text = this.Project.optOutboxDir;
			// This assignment can raise txtExcludeDBPath_TextChanged and set ExcludeDBPathChanged.
			// That is why ResetDataChanged runs at the end.
			this.txtExcludeDBPath.Text = this.Project.dbExcludePath;
			// Selects the item whose value equals the stored charset name, as added in
			// FillCodepages.
			this.cboCodePage.SelectedValue = this.Project.optCodepage;
			this.txtSmtpTimeout.Value = this.Project.optSmtpTimeout;
            FontFamily ff = new FontFamily(this.Project.optPlaintextFontName);
            this.cboPlaintextFont.SelectedValue = ff;
			this.cboPlaintextFontSize.SelectedValue = this.Project.optPlaintextFontSize;
            ff = new FontFamily(this.Project.optHTMLSourceFontName);
            this.cboHTMLSourceFont.SelectedValue = ff;
			this.cboHTMLSourceFontSize.SelectedValue = this.Project.optHTMLSourceFontSize;
			// Header values go into private fields only, because this form has no controls for
			// them.
			this.strOrganisation = this.Project.optOrganisation;
			this.strReplyTo = this.Project.optReplyTo;
			this.strErrorTo = this.Project.optErrorTo;
			this.strReturnPath = this.Project.optReturnPath;
			this.strFQDN = this.Project.optFQDN;
			this.strUnsubscribeLink = this.Project.optUnsubscribeLink;
			this.EnableControls();
			// This runs after all fields are loaded, so the exclude-path flag only reflects edits
			// the user makes afterwards.
			this.ResetDataChanged();
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// IsValid has already shown a message and moved focus when it fails, so the form just
			// stays open.
			if (!this.IsValid())
			{
				return;
			}
			this.SaveOptions();
			// The exclude grid is rebuilt only when the exclude database path was edited during
			// this session.
			if (this.ExcludeDBPathChanged)
			{
				initGrids.InitGRDExclude();
			}
			// Set only after a successful save, then the form closes itself.
			this.bOK = true;
			// cmdOK has no DialogResult. Callers therefore learn about a successful save from bOK,
			// which is set just before this call.
			base.Close();
		}

		/// <summary>
		/// Fires for programmatic changes too, including the file picker in
		/// txtExcludeDBPath_ButtonClick. That is why SetControls clears the flag after loading.
		/// </summary>
		private void txtExcludeDBPath_TextChanged(object sender, EventArgs e)
		{
			this.ExcludeDBPathChanged = true;
		}

		private void ResetDataChanged()
		{
			this.ExcludeDBPathChanged = false;
		}

		/// <summary>
		/// Each PIN box handler recomputes the enabled states, so the Test button turns on as soon
		/// as all four groups are complete.
		/// </summary>
		private void txtPIN1_TextChanged(object sender, EventArgs e)
		{
			this.EnableControls();
		}

		private void txtPIN2_TextChanged(object sender, EventArgs e)
		{
			this.EnableControls();
		}

		private void txtPIN3_TextChanged(object sender, EventArgs e)
		{
			this.EnableControls();
		}

		private void txtPIN4_TextChanged(object sender, EventArgs e)
		{
			this.EnableControls();
		}

		private void chkPop3_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableControls();
		}

		private void chkSessionBreak_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableControls();
		}

		private void chkUseProxy_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableControls();
		}

		private void chkSMTPAuthent_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableControls();
		}

		/// <summary>
		/// Requests a PIN by sending the sender address, program version and UI language as a query
		/// string. The button is the only entry point, and the sender is checked three times before
		/// any request is made.
		/// </summary>
		private void cmdGetPin_Click1(object sender, EventArgs e)
		{
			// txtSender is disabled in Microsoft 365 mode, so each failing check enables it before
			// Focus so that it can take focus.
			if (this.txtSender.Text.Trim() == "")
			{
				this.TabMain.SelectedIndex = this.TabMain.TabPages["Verbindung"].Index;
				this.txtSender.Enabled = true;
				this.txtSender.Focus();
				Program.ErrMsgBox(Properties.Resources.OPTS10);
				return;
			}
			// An address containing an asterisk is rejected before the general address check runs.
			if (Strings.InStr(this.txtSender.Text, "*") > 0)
			{
				this.TabMain.SelectedIndex = this.TabMain.TabPages["Verbindung"].Index;
				this.txtSender.Enabled = true;
				this.txtSender.Focus();
				Program.ErrMsgBox(Properties.Resources.OPTS15);
				return;
			}
            if (!Strings.IsValidEmail(this.txtSender.Text))
			{
				this.TabMain.SelectedIndex = this.TabMain.TabPages["Verbindung"].Index;
				this.txtSender.Enabled = true;
				this.txtSender.Focus();
				Program.ErrMsgBox(Properties.Resources.OPTS16);
				return;
			}
			// The button stays disabled while the request and any proxy prompts run, and is
			// re-enabled after the message box.
			this.cmdGetPin.Enabled = false;
			Program.CursorWait();
            string strProgVersion;
			// The version comes from the executing assembly's file version information.
			FileVersionInfo vers = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
			// Only three version parts are sent, for example "5.2.1". The revision is dropped.
			strProgVersion = vers.FileMajorPart + "." + vers.FileMinorPart + "." + vers.FileBuildPart;
			// This takes the first two letters of the UI culture name, for example "de" from
			// "de-DE".
			string strLocale = Strings.StrLeft(Thread.CurrentThread.CurrentUICulture.Name, 2);
			string strQ = "email=" + this.ActiveSenderEmail().Trim() + "&version=" + strProgVersion + "&language=" + strLocale;
			// Only spaces are turned into '+'. No other character in the query is escaped.
			strQ = strQ.Replace(" ", "+");
			string strURL = "https://www.pin-service.example/bulkmailer/getdemopin.asp";
			strURL = strURL + "?" + strQ;
			string getstring;
			// An empty response opens the proxy dialog and the request is repeated. The loop ends
			// on the first non-empty response or when that dialog is cancelled.
			while (true)
			{
				Program.CursorWait();
				getstring = modHTTPRequest.GetHtmlPage(strURL);
                getstring = getstring.SafeString();
				if (getstring != "")
				{
					break;
				}
				// The proxy dialog is shown modally, and it is disposed right after its bOK is
				// read.
				frmProxy frmProxy = new frmProxy();
				Program.fMainForm.VisualStyleManager1.AddControl(frmProxy, true);
				frmProxy.ShowDialog(this);
				bool bOK = frmProxy.bOK;
				frmProxy.Dispose();
				if (!bOK)
				{
					break;
				}
				// Repaints the form before the next request, while the wait cursor is set again at
				// the top of the loop.
				this.Update();
			}
			// Reaching this point with an empty response means the proxy dialog was cancelled, so
			// a fixed message is shown instead.
			if (getstring == "")
			{
				getstring = Properties.Resources.OPTS11;
			}
			// The message box shows the server's response text itself, or OPTS11 after a cancelled
			// proxy dialog.
			Program.InfoMsgBox(getstring);
			// The button is re-enabled directly, and EnableControls then recomputes the other
			// states.
			this.cmdGetPin.Enabled = true;
			Program.CursorDefault();
			this.EnableControls();
		}

		/// <summary>
		/// EnableControls enables this button only when PinOK holds and the PIN-tab address is
		/// non-empty. The validation dialog receives the sender address and the PIN in hyphenated
		/// form.
		/// </summary>
		private void cmdTestPin_Click(object sender, EventArgs e)
		{
			frmPinValidate frmPinValidate = new frmPinValidate();
			Program.fMainForm.VisualStyleManager1.AddControl(frmPinValidate, true);
			frmPinValidate.Email = this.ActiveSenderEmail().Trim();
			frmPinValidate.PIN = this.GetPin();
            frmPinValidate.ShowDialog(this);
			int pinOK = frmPinValidate.iPinOK;
			frmPinValidate.Dispose();
		}

		private void lblPinHelpURL_Click(object sender, EventArgs e)
		{

		}

		private void cmdProxySystem_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Proposes the profile's Outbox folder rather than the current box text. The dialog is
		/// disposed on both the cancel and the OK path.
		/// </summary>
		private void txtOutboxDir_ButtonClick(object sender, EventArgs e)
		{
			FolderBrowserDialog fd = new FolderBrowserDialog();
			fd.Description = Properties.Resources.OPTS12;
			// The path is built by plain concatenation, so ProfileDir must end with a path
			// separator.
			fd.SelectedPath = this.Project.ProfileDir + "Outbox";
			if (fd.ShowDialog(this) != DialogResult.OK)
			{
				fd.Dispose();
				return;
			}
			// A confirmed folder replaces the box text. SaveOptions processes it further when
			// saving.
			this.txtOutboxDir.Text = fd.SelectedPath;
			fd.Dispose();
		}

		/// <summary>
		/// Proposes Exclude.mdb in the profile directory, with the filter from OPTS14. A confirmed
		/// file replaces the box text.
		/// </summary>
		private void txtExcludeDBPath_ButtonClick(object sender, EventArgs e)
		{
			OpenFileDialog fd = new OpenFileDialog();
			fd.Title = Properties.Resources.OPTS13;
			fd.InitialDirectory = this.Project.ProfileDir;
			fd.Filter = Properties.Resources.OPTS14;
			fd.FilterIndex = 1;
			// The dialog opens with this file name proposed in the profile directory.
			fd.FileName = "Exclude.mdb";
			if (fd.ShowDialog(this) != DialogResult.OK)
			{
				fd.Dispose();
				return;
			}
			// Changing the text here raises TextChanged and sets ExcludeDBPathChanged, so a later
			// OK rebuilds the exclude grid.
			this.txtExcludeDBPath.Text = fd.FileName;
			fd.Dispose();
		}

		/// <summary>
		/// Opens the help topic for the options dialog.
		/// </summary>
		private void cmdHelp_Click(object sender, EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_Options);
		}

		/// <summary>
		/// Opens the PIN help topic.
		/// </summary>
		private void lblPinHelpURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_PIN);
		}

		private void cmdAdvancedHeaders_Click(object sender, EventArgs e)
		{
			// The SMTP flag is passed to the headers dialog. The edited values are kept, trimmed,
			// only when that dialog reports OK.
			frmOptionsHeaders frmOptionsHeaders = new frmOptionsHeaders(this.radSMTP.Checked);
			Program.fMainForm.VisualStyleManager1.AddControl(frmOptionsHeaders, true);
			frmOptionsHeaders.txtReplyTo.Text = this.strReplyTo;
			frmOptionsHeaders.txtReturnPath.Text = this.strReturnPath;
			frmOptionsHeaders.txtErrorTo.Text = this.strErrorTo;
			frmOptionsHeaders.txtOrganisation.Text = this.strOrganisation;
			frmOptionsHeaders.txtFQDN.Text = this.strFQDN;
			frmOptionsHeaders.txtUnsubscribeLink.Text = this.strUnsubscribeLink;
			frmOptionsHeaders.ShowDialog(this);
			if (frmOptionsHeaders.bOK)
			{
				this.strReplyTo = frmOptionsHeaders.txtReplyTo.Text.Trim();
				this.strReturnPath = frmOptionsHeaders.txtReturnPath.Text.Trim();
				this.strErrorTo = frmOptionsHeaders.txtErrorTo.Text.Trim();
				this.strOrganisation = frmOptionsHeaders.txtOrganisation.Text.Trim();
				this.strFQDN = frmOptionsHeaders.txtFQDN.Text.Trim();
				this.strUnsubscribeLink = frmOptionsHeaders.txtUnsubscribeLink.Text.Trim();
			}
			// Edited headers reach Project only when this options form is later saved with OK.
			// Cancelling the options form discards them.
			frmOptionsHeaders.Dispose();
		}

		/// <summary>
		/// Returns the trimmed sender address from the connection tab. It serves the PIN request,
		/// the PIN test and the PIN tab address.
		/// </summary>
		private string ActiveSenderEmail()
		{
            return this.txtSender.Text.Trim();
		}

		/// <summary>
		/// Wired to TabMain.SelectedTabChanged, and compares the new page's Key with "PIN".
		/// </summary>
		private void TabMain_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
		{
			// Only the PIN tab needs refreshing, because the sender address may have changed on
			// the connection tab.
			if (!(e.Page.Key == "PIN"))
			{
				return;
			}
			this.txtEMail.Text = this.ActiveSenderEmail();
			this.EnableControls();
		}


        /// <summary>
        /// Only radSMTP has a handler. Checking the Microsoft 365 button unchecks radSMTP, which
        /// raises this event, so both directions refresh the field states.
        /// </summary>
        private void radSMTP_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// The token is cleared for Program.Project's profile directory, not for this form's
        /// Project. No message is shown on success.
        /// </summary>
        private async void cmdResetGraph_Click(object sender, EventArgs e)
        {
            // Clearing the stored token needs a Yes from the user. Any failure is shown as a
            // message rather than thrown, since this async void handler has no caller to catch it.
            if(Program.QuestionMsgBox(Properties.Resources.GraphResetQueston) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                await OAuth2Helper.ClearTokenAsync(Program.Project.ProfileDir);
            }
            catch (System.Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
        }
    }
}
