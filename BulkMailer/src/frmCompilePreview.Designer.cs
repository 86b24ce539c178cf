using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;
using KS.VisualStyles;
using System.ComponentModel;

namespace BulkMailer
{
	public partial class frmCompilePreview : global::KS.VisualStyles.VistaWindow
	{
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.RemoveStyles();
				if (this.KshtmlEdit1 != null)
				{
					this.KshtmlEdit1.Dispose();
					this.KshtmlEdit1 = null;
				}
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private global::System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
		global::Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new global::Janus.Windows.UI.StatusBar.UIStatusBarPanel();
		global::Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new global::Janus.Windows.UI.StatusBar.UIStatusBarPanel();
		global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmCompilePreview));
		this.UiPanelManager1 = new global::Janus.Windows.UI.Dock.UIPanelManager(this.components);
		this.uiPanelGrid = new global::Janus.Windows.UI.Dock.UIPanel();
		this.uiPanelGridContainer = new global::Janus.Windows.UI.Dock.UIPanelInnerContainer();
		this.grdPreview = new global::BulkMailer.KSGridMain();
		this.uiPanelButtons = new global::Janus.Windows.UI.Dock.UIPanel();
		this.uiPanelButtonsContainer = new global::Janus.Windows.UI.Dock.UIPanelInnerContainer();
		this.Panel1 = new global::System.Windows.Forms.Panel();
		this.cmdHelp = new global::Janus.Windows.EditControls.UIButton();
		this.cmdCancel = new global::Janus.Windows.EditControls.UIButton();
		this.cmdSendMail = new global::Janus.Windows.EditControls.UIButton();
		this.lblRecordCount = new global::System.Windows.Forms.Label();
		this.uiPanelHTML = new global::Janus.Windows.UI.Dock.UIPanel();
		this.uiPanelHTMLContainer = new global::Janus.Windows.UI.Dock.UIPanelInnerContainer();
		this.ucSubject1 = new global::BulkMailer.ucSubject();
		this.UiStatusBar1 = new global::Janus.Windows.UI.StatusBar.UIStatusBar();
		this.ImageList1 = new global::System.Windows.Forms.ImageList(this.components);
		this.TimerSeekMailing = new global::System.Windows.Forms.Timer(this.components);
		this.imlToolbar = new global::System.Windows.Forms.ImageList(this.components);
		this.uiCommandManager1 = new global::Janus.Windows.UI.CommandBars.UICommandManager(this.components);
		this.BottomRebar1 = new global::Janus.Windows.UI.CommandBars.UIRebar();
		this.Toolbar1 = new global::Janus.Windows.UI.CommandBars.UICommandBar();
		this.mnuCut1 = new global::Janus.Windows.UI.CommandBars.UICommand("mnuCut");
		this.mnuCopy1 = new global::Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
		this.mnuPaste1 = new global::Janus.Windows.UI.CommandBars.UICommand("mnuPaste");
		this.Separator1 = new global::Janus.Windows.UI.CommandBars.UICommand("Separator");
		this.mnuUndo1 = new global::Janus.Windows.UI.CommandBars.UICommand("mnuUndo");
		this.mnuRedo1 = new global::Janus.Windows.UI.CommandBars.UICommand("mnuRedo");
		this.Separator2 = new global::Janus.Windows.UI.CommandBars.UICommand("Separator");
		this.mnuAttachFile1 = new global::Janus.Windows.UI.CommandBars.UICommand("mnuAttachFile");
		this.mnuCut = new global::Janus.Windows.UI.CommandBars.UICommand("mnuCut");
		this.mnuCopy = new global::Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
		this.mnuPaste = new global::Janus.Windows.UI.CommandBars.UICommand("mnuPaste");
		this.mnuUndo = new global::Janus.Windows.UI.CommandBars.UICommand("mnuUndo");
		this.mnuRedo = new global::Janus.Windows.UI.CommandBars.UICommand("mnuRedo");
		this.mnuAttachFile = new global::Janus.Windows.UI.CommandBars.UICommand("mnuAttachFile");
		this.LeftRebar1 = new global::Janus.Windows.UI.CommandBars.UIRebar();
		this.RightRebar1 = new global::Janus.Windows.UI.CommandBars.UIRebar();
		this.TopRebar1 = new global::Janus.Windows.UI.CommandBars.UIRebar();
		((global::System.ComponentModel.ISupportInitialize)this.UiPanelManager1).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)(this.uiPanelGrid)).BeginInit();
		this.uiPanelGrid.SuspendLayout();
		this.uiPanelGridContainer.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)(this.uiPanelButtons)).BeginInit();
		this.uiPanelButtons.SuspendLayout();
		this.uiPanelButtonsContainer.SuspendLayout();
		this.Panel1.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)(this.uiPanelHTML)).BeginInit();
		this.uiPanelHTML.SuspendLayout();
		this.uiPanelHTMLContainer.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)(this.Toolbar1)).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
		this.TopRebar1.SuspendLayout();
		this.SuspendLayout();
		//
		//UiPanelManager1
		//
		this.UiPanelManager1.ContainerControl = this;
		this.uiPanelGrid.Id = new global::System.Guid("ab79e7a8-e612-4585-b780-b5033bc5a2e4");
		this.UiPanelManager1.Panels.Add(this.uiPanelGrid);
		this.uiPanelButtons.Id = new global::System.Guid("1f0fe451-0fe7-46b3-89a9-f6c4dd552ca1");
		this.UiPanelManager1.Panels.Add(this.uiPanelButtons);
		this.uiPanelHTML.Id = new global::System.Guid("04866a35-21d0-4dc3-8588-131b49c77df1");
		this.UiPanelManager1.Panels.Add(this.uiPanelHTML);
		this.UiPanelManager1.BeginPanelInfo();
		this.UiPanelManager1.AddDockPanelInfo(new global::System.Guid("ab79e7a8-e612-4585-b780-b5033bc5a2e4"), global::Janus.Windows.UI.Dock.PanelDockStyle.Top, new global::System.Drawing.Size(658, 200), true);
		this.UiPanelManager1.AddDockPanelInfo(new global::System.Guid("04866a35-21d0-4dc3-8588-131b49c77df1"), global::Janus.Windows.UI.Dock.PanelDockStyle.Bottom, new global::System.Drawing.Size(658, 243), true);
		this.UiPanelManager1.AddDockPanelInfo(new global::System.Guid("1f0fe451-0fe7-46b3-89a9-f6c4dd552ca1"), global::Janus.Windows.UI.Dock.PanelDockStyle.Left, new global::System.Drawing.Size(658, 46), true);
		this.UiPanelManager1.AddFloatingPanelInfo(new global::System.Guid("ab79e7a8-e612-4585-b780-b5033bc5a2e4"), new global::System.Drawing.Point(-1, -1), new global::System.Drawing.Size(-1, -1), false);
		this.UiPanelManager1.AddFloatingPanelInfo(new global::System.Guid("1f0fe451-0fe7-46b3-89a9-f6c4dd552ca1"), new global::System.Drawing.Point(-1, -1), new global::System.Drawing.Size(-1, -1), false);
		this.UiPanelManager1.AddFloatingPanelInfo(new global::System.Guid("04866a35-21d0-4dc3-8588-131b49c77df1"), new global::System.Drawing.Point(-1, -1), new global::System.Drawing.Size(-1, -1), false);
		this.UiPanelManager1.EndPanelInfo();
		//
		//uiPanelGrid
		//
		this.uiPanelGrid.CaptionVisible = global::Janus.Windows.UI.InheritableBoolean.False;
		this.uiPanelGrid.InnerContainer = this.uiPanelGridContainer;
		resources.ApplyResources(this.uiPanelGrid, "uiPanelGrid");
		this.uiPanelGrid.Name = "uiPanelGrid";
		//
		//uiPanelGridContainer
		//
		this.uiPanelGridContainer.Controls.Add(this.grdPreview);
		resources.ApplyResources(this.uiPanelGridContainer, "uiPanelGridContainer");
		this.uiPanelGridContainer.Name = "uiPanelGridContainer";
		//
		//grdPreview
		//
		this.grdPreview.AllowAddNew = false;
		this.grdPreview.AllowCopy = true;
		this.grdPreview.AllowDelete = true;
		this.grdPreview.AllowEdit = false;
		this.grdPreview.AllowExport = true;
		this.grdPreview.AllowPrint = true;
		this.grdPreview.BackColor = global::System.Drawing.SystemColors.Control;
		resources.ApplyResources(this.grdPreview, "grdPreview");
		this.grdPreview.IniFilename = null;
		this.grdPreview.MaxRecords = 0;
		this.grdPreview.MaxRecordsVisible = false;
		this.grdPreview.Name = "grdPreview";
		this.grdPreview.ODBCConn = null;
		this.grdPreview.OLEDBConn = null;
		this.grdPreview.SelectionToolbarVisible = false;
		this.grdPreview.SQLConn = null;
		this.grdPreview.Title = "";
		this.grdPreview.Title2 = "";
		this.grdPreview.Title3 = "";
		this.grdPreview.TitleVisible = false;
		//
		//uiPanelButtons
		//
		this.uiPanelButtons.AllowResize = global::Janus.Windows.UI.InheritableBoolean.False;
		this.uiPanelButtons.CaptionVisible = global::Janus.Windows.UI.InheritableBoolean.False;
		this.uiPanelButtons.InnerContainer = this.uiPanelButtonsContainer;
		resources.ApplyResources(this.uiPanelButtons, "uiPanelButtons");
		this.uiPanelButtons.Name = "uiPanelButtons";
		//
		//uiPanelButtonsContainer
		//
		this.uiPanelButtonsContainer.Controls.Add(this.Panel1);
		this.uiPanelButtonsContainer.Controls.Add(this.lblRecordCount);
		resources.ApplyResources(this.uiPanelButtonsContainer, "uiPanelButtonsContainer");
		this.uiPanelButtonsContainer.Name = "uiPanelButtonsContainer";
		//
		//Panel1
		//
		this.Panel1.BackColor = global::System.Drawing.Color.Transparent;
		this.Panel1.Controls.Add(this.cmdHelp);
		this.Panel1.Controls.Add(this.cmdCancel);
		this.Panel1.Controls.Add(this.cmdSendMail);
		resources.ApplyResources(this.Panel1, "Panel1");
		this.Panel1.Name = "Panel1";
		//
		//cmdHelp
		//
		resources.ApplyResources(this.cmdHelp, "cmdHelp");
		this.cmdHelp.Name = "cmdHelp";
		this.cmdHelp.VisualStyle = global::Janus.Windows.UI.VisualStyle.Office2010;
		this.cmdHelp.Click += new global::System.EventHandler(this.cmdHelp_Click);
		//
		//cmdCancel
		//
		this.cmdCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
		resources.ApplyResources(this.cmdCancel, "cmdCancel");
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.VisualStyle = global::Janus.Windows.UI.VisualStyle.Office2010;
		this.cmdCancel.Click += new global::System.EventHandler(this.cmdCancel_Click);
		//
		//cmdSendMail
		//
		this.cmdSendMail.Image = (global::System.Drawing.Image)resources.GetObject("cmdSendMail.Image");
		resources.ApplyResources(this.cmdSendMail, "cmdSendMail");
		this.cmdSendMail.Name = "cmdSendMail";
		this.cmdSendMail.VisualStyle = global::Janus.Windows.UI.VisualStyle.Office2010;
		this.cmdSendMail.Click += new global::System.EventHandler(this.cmdSendMail_Click);
		//
		//lblRecordCount
		//
		resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
		this.lblRecordCount.BackColor = global::System.Drawing.Color.Transparent;
		this.lblRecordCount.Name = "lblRecordCount";
		this.lblRecordCount.UseMnemonic = false;
		//
		//uiPanelHTML
		//
		this.uiPanelHTML.CaptionVisible = global::Janus.Windows.UI.InheritableBoolean.False;
		this.uiPanelHTML.InnerContainer = this.uiPanelHTMLContainer;
		resources.ApplyResources(this.uiPanelHTML, "uiPanelHTML");
		this.uiPanelHTML.Name = "uiPanelHTML";
		//
		//uiPanelHTMLContainer
		//
		this.uiPanelHTMLContainer.Controls.Add(this.ucSubject1);
		resources.ApplyResources(this.uiPanelHTMLContainer, "uiPanelHTMLContainer");
		this.uiPanelHTMLContainer.Name = "uiPanelHTMLContainer";
		//
		//ucSubject1
		//
		this.ucSubject1.Attachments = "";
		resources.ApplyResources(this.ucSubject1, "ucSubject1");
		this.ucSubject1.BackColor = global::System.Drawing.Color.Transparent;
		this.ucSubject1.Name = "ucSubject1";
		this.ucSubject1.Subject = "";
		//
		//UiStatusBar1
		//
		resources.ApplyResources(this.UiStatusBar1, "UiStatusBar1");
		this.UiStatusBar1.Name = "UiStatusBar1";
		uiStatusBarPanel1.AutoSize = global::System.Windows.Forms.StatusBarPanelAutoSize.Contents;
		uiStatusBarPanel1.BorderColor = global::System.Drawing.Color.Empty;
		resources.ApplyResources(uiStatusBarPanel1, "uiStatusBarPanel1");
		uiStatusBarPanel1.Key = "Status";
		uiStatusBarPanel2.BorderColor = global::System.Drawing.Color.Empty;
		uiStatusBarPanel2.Key = "Progress";
		uiStatusBarPanel2.PanelType = global::Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
		resources.ApplyResources(uiStatusBarPanel2, "uiStatusBarPanel2");
		this.UiStatusBar1.Panels.AddRange(new global::Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
			uiStatusBarPanel1,
			uiStatusBarPanel2
		});
		this.UiStatusBar1.PanelsBorderColor = global::System.Drawing.SystemColors.ControlDark;
		//
		//ImageList1
		//
		this.ImageList1.ImageStream = (global::System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
		this.ImageList1.TransparentColor = global::System.Drawing.Color.Transparent;
		this.ImageList1.Images.SetKeyName(0, "attachment.ico");
		//
		//TimerSeekMailing
		//
		this.TimerSeekMailing.Interval = 250;
		this.TimerSeekMailing.Tick += new global::System.EventHandler(this.TimerSeekMailing_Tick);
		//
		//imlToolbar
		//
		this.imlToolbar.ImageStream = (global::System.Windows.Forms.ImageListStreamer)resources.GetObject("imlToolbar.ImageStream");
		this.imlToolbar.TransparentColor = global::System.Drawing.Color.Transparent;
		this.imlToolbar.Images.SetKeyName(0, "cut16.ico");
		this.imlToolbar.Images.SetKeyName(1, "copy16.ico");
		this.imlToolbar.Images.SetKeyName(2, "paste16.ico");
		this.imlToolbar.Images.SetKeyName(3, "undo.ico");
		this.imlToolbar.Images.SetKeyName(4, "redo.ico");
		this.imlToolbar.Images.SetKeyName(5, "attach.ico");
		//
		//uiCommandManager1
		//
		this.uiCommandManager1.BottomRebar = this.BottomRebar1;
		this.uiCommandManager1.CommandBars.AddRange(new global::Janus.Windows.UI.CommandBars.UICommandBar[] { this.Toolbar1 });
		this.uiCommandManager1.Commands.AddRange(new global::Janus.Windows.UI.CommandBars.UICommand[] {
			this.mnuCut,
			this.mnuCopy,
			this.mnuPaste,
			this.mnuUndo,
			this.mnuRedo,
			this.mnuAttachFile
		});
		this.uiCommandManager1.ContainerControl = this;
		((global::Janus.Windows.UI.CommandBars.UIContextMenu)this.uiCommandManager1.EditContextMenu).Key = resources.GetString("uiCommandManager1.EditContextMenu.Key");
		this.uiCommandManager1.Id = new global::System.Guid("57d4dd71-c55a-4b6e-b383-0d7f780ecc75");
		this.uiCommandManager1.ImageList = this.imlToolbar;
		this.uiCommandManager1.LeftRebar = this.LeftRebar1;
		this.uiCommandManager1.RightRebar = this.RightRebar1;
		this.uiCommandManager1.TopRebar = this.TopRebar1;
		//
		//BottomRebar1
		//
		this.BottomRebar1.CommandManager = this.uiCommandManager1;
		resources.ApplyResources(this.BottomRebar1, "BottomRebar1");
		this.BottomRebar1.Name = "BottomRebar1";
		//
		//Toolbar1
		//
		this.Toolbar1.AllowClose = global::Janus.Windows.UI.InheritableBoolean.False;
		this.Toolbar1.AllowCustomize = global::Janus.Windows.UI.InheritableBoolean.False;
		this.Toolbar1.CommandManager = this.uiCommandManager1;
		this.Toolbar1.Commands.AddRange(new global::Janus.Windows.UI.CommandBars.UICommand[] {
			this.mnuCut1,
			this.mnuCopy1,
			this.mnuPaste1,
			this.Separator1,
			this.mnuUndo1,
			this.mnuRedo1,
			this.Separator2,
			this.mnuAttachFile1
		});
		this.Toolbar1.CommandsStyle = global::Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
		this.Toolbar1.FullRow = true;
		resources.ApplyResources(this.Toolbar1, "Toolbar1");
		this.Toolbar1.LockCommandBar = global::Janus.Windows.UI.InheritableBoolean.True;
		this.Toolbar1.Name = "Toolbar1";
		this.Toolbar1.ShowAddRemoveButton = global::Janus.Windows.UI.InheritableBoolean.False;
		this.Toolbar1.ShowCustomizeButton = global::Janus.Windows.UI.InheritableBoolean.False;
		//
		//mnuCut1
		//
		resources.ApplyResources(this.mnuCut1, "mnuCut1");
		this.mnuCut1.Name = "mnuCut1";
		//
		//mnuCopy1
		//
		resources.ApplyResources(this.mnuCopy1, "mnuCopy1");
		this.mnuCopy1.Name = "mnuCopy1";
		//
		//mnuPaste1
		//
		resources.ApplyResources(this.mnuPaste1, "mnuPaste1");
		this.mnuPaste1.Name = "mnuPaste1";
		//
		//Separator1
		//
		this.Separator1.CommandType = global::Janus.Windows.UI.CommandBars.CommandType.Separator;
		resources.ApplyResources(this.Separator1, "Separator1");
		this.Separator1.Name = "Separator1";
		//
		//mnuUndo1
		//
		resources.ApplyResources(this.mnuUndo1, "mnuUndo1");
		this.mnuUndo1.Name = "mnuUndo1";
		//
		//mnuRedo1
		//
		resources.ApplyResources(this.mnuRedo1, "mnuRedo1");
		this.mnuRedo1.Name = "mnuRedo1";
		//
		//Separator2
		//
		this.Separator2.CommandType = global::Janus.Windows.UI.CommandBars.CommandType.Separator;
		resources.ApplyResources(this.Separator2, "Separator2");
		this.Separator2.Name = "Separator2";
		//
		//mnuAttachFile1
		//
		resources.ApplyResources(this.mnuAttachFile1, "mnuAttachFile1");
		this.mnuAttachFile1.Name = "mnuAttachFile1";
		//
		//mnuCut
		//
		resources.ApplyResources(this.mnuCut, "mnuCut");
		this.mnuCut.Name = "mnuCut";
        this.mnuCut.Click += mnuCut_Click;
		//
		//mnuCopy
		//
		resources.ApplyResources(this.mnuCopy, "mnuCopy");
		this.mnuCopy.Name = "mnuCopy";
        this.mnuCopy.Click += mnuCopy_Click;
		//
		//mnuPaste
		//
		resources.ApplyResources(this.mnuPaste, "mnuPaste");
		this.mnuPaste.Name = "mnuPaste";
        this.mnuPaste.Click += mnuPaste_Click;
		//
		//mnuUndo
		//
		resources.ApplyResources(this.mnuUndo, "mnuUndo");
		this.mnuUndo.Name = "mnuUndo";
        this.mnuUndo.Click += mnuUndo_Click;
		//
		//mnuRedo
		//
		resources.ApplyResources(this.mnuRedo, "mnuRedo");
		this.mnuRedo.Name = "mnuRedo";
        this.mnuRedo.Click += mnuRedo_Click;
		//
		//mnuAttachFile
		//
		resources.ApplyResources(this.mnuAttachFile, "mnuAttachFile");
		this.mnuAttachFile.Name = "mnuAttachFile";
        this.mnuAttachFile.Click += mnuAttachFile_Click;
		//
		//LeftRebar1
		//
		this.LeftRebar1.CommandManager = this.uiCommandManager1;
		resources.ApplyResources(this.LeftRebar1, "LeftRebar1");
		this.LeftRebar1.Name = "LeftRebar1";
		//
		//RightRebar1
		//
		this.RightRebar1.CommandManager = this.uiCommandManager1;
		resources.ApplyResources(this.RightRebar1, "RightRebar1");
		this.RightRebar1.Name = "RightRebar1";
		//
		//TopRebar1
		//
		this.TopRebar1.CommandBars.AddRange(new global::Janus.Windows.UI.CommandBars.UICommandBar[] { this.Toolbar1 });
		this.TopRebar1.CommandManager = this.uiCommandManager1;
		this.TopRebar1.Controls.Add(this.Toolbar1);
		resources.ApplyResources(this.TopRebar1, "TopRebar1");
		this.TopRebar1.Name = "TopRebar1";
		//
		//frmCompilePreview
		//
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.cmdCancel;
		this.Controls.Add(this.uiPanelHTML);
		this.Controls.Add(this.uiPanelButtons);
		this.Controls.Add(this.uiPanelGrid);
		this.Controls.Add(this.BottomRebar1);
		this.Controls.Add(this.UiStatusBar1);
		this.Controls.Add(this.LeftRebar1);
		this.Controls.Add(this.RightRebar1);
		this.Controls.Add(this.TopRebar1);
		this.MinimizeBox = false;
		this.Name = "frmCompilePreview";
		this.ShowInTaskbar = false;
		this.Closing += new global::System.ComponentModel.CancelEventHandler(this.frmCompilePreview_Closing);
		this.Load += new global::System.EventHandler(this.frmCompilePreview_Load);
		((global::System.ComponentModel.ISupportInitialize)this.UiPanelManager1).EndInit();
		((global::System.ComponentModel.ISupportInitialize)(this.uiPanelGrid)).EndInit();
		this.uiPanelGrid.ResumeLayout(false);
		this.uiPanelGridContainer.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)(this.uiPanelButtons)).EndInit();
		this.uiPanelButtons.ResumeLayout(false);
		this.uiPanelButtonsContainer.ResumeLayout(false);
		this.uiPanelButtonsContainer.PerformLayout();
		this.Panel1.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)(this.uiPanelHTML)).EndInit();
		this.uiPanelHTML.ResumeLayout(false);
		this.uiPanelHTMLContainer.ResumeLayout(false);
		this.uiPanelHTMLContainer.PerformLayout();
		((global::System.ComponentModel.ISupportInitialize)this.uiCommandManager1).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.BottomRebar1).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.Toolbar1).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.LeftRebar1).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.RightRebar1).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.TopRebar1).EndInit();
		this.TopRebar1.ResumeLayout(false);
		this.ResumeLayout(false);
		}
		internal Janus.Windows.UI.Dock.UIPanelManager UiPanelManager1;
		internal Janus.Windows.UI.Dock.UIPanel uiPanelGrid;
		internal Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelGridContainer;
		internal Janus.Windows.UI.Dock.UIPanel uiPanelHTML;
		internal Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelHTMLContainer;
		internal Janus.Windows.UI.Dock.UIPanel uiPanelButtons;
		internal Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelButtonsContainer;
		internal Janus.Windows.UI.StatusBar.UIStatusBar UiStatusBar1;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Label lblRecordCount;
		internal KSHTMLEdit KshtmlEdit1;
		internal KSGridMain grdPreview;
		internal System.Windows.Forms.ImageList ImageList1;
		internal Janus.Windows.EditControls.UIButton cmdSendMail;
		internal Janus.Windows.EditControls.UIButton cmdCancel;
		internal Janus.Windows.EditControls.UIButton cmdHelp;
		internal System.Windows.Forms.Timer TimerSeekMailing;
		private global::BulkMailer.ucSubject ucSubject1;
		private System.Windows.Forms.ImageList imlToolbar;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
		private Janus.Windows.UI.CommandBars.UICommand mnuCut;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UICommandBar Toolbar1;
		private Janus.Windows.UI.CommandBars.UICommand mnuCopy;
		private Janus.Windows.UI.CommandBars.UICommand mnuPaste;
		private Janus.Windows.UI.CommandBars.UICommand mnuUndo;
		private Janus.Windows.UI.CommandBars.UICommand mnuRedo;
		private Janus.Windows.UI.CommandBars.UICommand mnuAttachFile;
		private Janus.Windows.UI.CommandBars.UICommand mnuCut1;
		private Janus.Windows.UI.CommandBars.UICommand mnuCopy1;
		private Janus.Windows.UI.CommandBars.UICommand mnuPaste1;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand mnuUndo1;
		private Janus.Windows.UI.CommandBars.UICommand mnuRedo1;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;
		private Janus.Windows.UI.CommandBars.UICommand mnuAttachFile1;
		}
}
