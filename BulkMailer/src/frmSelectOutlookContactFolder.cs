/*
 * Connects to Outlook through COM, logs on to the MAPI namespace and walks every folder tree,
 * adding each contact folder to a checkable tree whose node Tags hold the folder objects. Load
 * starts Timer1, and its tick runs the scan. Checking nodes updates a contact count in the status
 * bar, with Timer2 muting per-node updates during bulk checks. OK reads every checked folder into
 * a new DataTable exposed through DataSet, while FoldersColl receives the EntryIDs of the folders
 * read. BlindSetFolders uses such an EntryID list to check nodes and import without any user
 * action, once the tree has been filled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.StatusBar;
using KS.Common;


namespace BulkMailer
{
	public class frmSelectOutlookContactFolder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set and used only inside SelectContactFolder, and set back to null at its end.
		/// </summary>
		private Outlook.Application mobjOutlook;
		private Outlook.NameSpace mobjNamespace;
		/// <summary>
		/// Created on the first GetDataset call, so DataSet returns null after Cancel or after OK
		/// on an empty tree.
		/// </summary>
		private DataSet pDS;
		/// <summary>
		/// Created in the constructor and never replaced, so FoldersColl is never null; it holds
		/// EntryID strings written by AddDatarows.
		/// </summary>
		private ArrayList pFoldersColl;
		public DataSet DataSet
		{
			get
			{
				return pDS;
			}
		}
		public ArrayList FoldersColl
		{
			get
			{
				return pFoldersColl;
			}
		}
		/// <summary>
		/// Written only by cmdOK_Click; stays false when the dialog closes through Cancel, so it is
		/// the flag to read for the outcome.
		/// </summary>
		public bool bOK;
		/// <summary>
		/// Reset by GetDataset so that AddData repaints only once per import.
		/// </summary>
		private bool RefreshFlag;
		public frmSelectOutlookContactFolder()
		{
			pFoldersColl = new ArrayList();
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (!(components == null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;
		internal Janus.Windows.UI.Dock.UIPanelManager UiPanelManager1;
		internal Janus.Windows.UI.Dock.UIPanel uiPanel0;
		internal Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		internal Janus.Windows.UI.Dock.UIPanel uiPanel1;
		internal Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel1Container;
		internal Janus.Windows.EditControls.UIButton cmdOK;
		internal Janus.Windows.EditControls.UIButton cmdCancel;
		/// <summary>
		/// Enabled in Load with no interval set here, so it fires after the Timer default of 100
		/// ms.
		/// </summary>
		internal System.Windows.Forms.Timer Timer1;
		/// <summary>
		/// CheckBoxes is on; every node added by AddFolders carries an Outlook.MAPIFolder in its
		/// Tag.
		/// </summary>
		internal System.Windows.Forms.TreeView TV;
		internal Janus.Windows.EditControls.UIButton cmdCheckNone;
		internal Janus.Windows.EditControls.UIButton cmdCheckAll;
		/// <summary>
		/// Its three panels are looked up by the keys "Status", "Progress" and "ContactCount" set
		/// below; renaming a key breaks those lookups.
		/// </summary>
		internal Janus.Windows.UI.StatusBar.UIStatusBar StatusBar1;
		/// <summary>
		/// Its Enabled flag, not its tick work, is what matters: it marks a 250 ms window in which
		/// TV_AfterCheck does nothing.
		/// </summary>
		internal System.Windows.Forms.Timer Timer2;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Load += new System.EventHandler(this.frmSelectOutlookContactFolder_Load);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSelectOutlookContactFolder));
			Janus.Windows.UI.StatusBar.UIStatusBarPanel UiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel UiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel UiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			this.UiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.cmdCheckNone = new Janus.Windows.EditControls.UIButton();
			this.cmdCheckNone.Click += new System.EventHandler(this.cmdCheckNone_Click);
			this.cmdCheckAll = new Janus.Windows.EditControls.UIButton();
			this.cmdCheckAll.Click += new System.EventHandler(this.cmdCheckAll_Click);
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.TV = new System.Windows.Forms.TreeView();
			this.TV.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.TV_BeforeCollapse);
			this.TV.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TV_AfterCheck);
			this.StatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.Timer1 = new System.Windows.Forms.Timer(this.components);
			this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			this.Timer2 = new System.Windows.Forms.Timer(this.components);
			this.Timer2.Tick += new System.EventHandler(this.Timer2_Tick);
			((System.ComponentModel.ISupportInitialize)this.UiPanelManager1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.uiPanel1).BeginInit();
			this.uiPanel1.SuspendLayout();
			this.uiPanel1Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.uiPanel0).BeginInit();
			this.uiPanel0.SuspendLayout();
			this.uiPanel0Container.SuspendLayout();
			this.SuspendLayout();
			// 
			// UiPanelManager1
			//
			this.UiPanelManager1.BuiltInTextsData = resources.GetString("UiPanelManager1.BuiltInTextsData");
			this.UiPanelManager1.ContainerControl = this;
			this.UiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible = Convert.ToBoolean(resources.GetObject("UiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible"));
			this.UiPanelManager1.DefaultPanelSettings.BorderCaption = Convert.ToBoolean(resources.GetObject("UiPanelManager1.DefaultPanelSettings.BorderCaption"));
			this.UiPanelManager1.DefaultPanelSettings.CaptionHeight = Convert.ToInt32(resources.GetObject("UiPanelManager1.DefaultPanelSettings.CaptionHeight"));
			this.UiPanelManager1.DefaultPanelSettings.CaptionVisible = Convert.ToBoolean(resources.GetObject("UiPanelManager1.DefaultPanelSettings.CaptionVisible"));
			this.UiPanelManager1.DefaultPanelSettings.CloseButtonVisible = Convert.ToBoolean(resources.GetObject("UiPanelManager1.DefaultPanelSettings.CloseButtonVisible"));
			this.UiPanelManager1.DefaultPanelSettings.ImageSize = (System.Drawing.Size)resources.GetObject("UiPanelManager1.DefaultPanelSettings.ImageSize");
			this.UiPanelManager1.DefaultPanelSettings.LargeImageSize = (System.Drawing.Size)resources.GetObject("UiPanelManager1.DefaultPanelSettings.LargeImageSize");
			this.UiPanelManager1.DefaultPanelSettings.MaximumSize = (System.Drawing.Size)resources.GetObject("UiPanelManager1.DefaultPanelSettings.MaximumSize");
			this.UiPanelManager1.DefaultPanelSettings.MinimumSize = (System.Drawing.Size)resources.GetObject("UiPanelManager1.DefaultPanelSettings.MinimumSize");
			this.UiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle = Convert.ToBoolean(resources.GetObject("UiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle"));
			this.UiPanelManager1.ImageList = (System.Windows.Forms.ImageList)resources.GetObject("UiPanelManager1.ImageList");
			this.UiPanelManager1.LargeImageList = (System.Windows.Forms.ImageList)resources.GetObject("UiPanelManager1.LargeImageList");
			this.UiPanelManager1.LayoutStream = (System.IO.Stream)resources.GetObject("UiPanelManager1.LayoutStream");
			this.UiPanelManager1.PanelPadding.Bottom = Convert.ToInt32(resources.GetObject("UiPanelManager1.PanelPadding.Bottom"));
			this.UiPanelManager1.PanelPadding.Left = Convert.ToInt32(resources.GetObject("UiPanelManager1.PanelPadding.Left"));
			this.UiPanelManager1.PanelPadding.Right = Convert.ToInt32(resources.GetObject("UiPanelManager1.PanelPadding.Right"));
			this.UiPanelManager1.PanelPadding.Top = Convert.ToInt32(resources.GetObject("UiPanelManager1.PanelPadding.Top"));
			this.UiPanelManager1.TabbedMdi = Convert.ToBoolean(resources.GetObject("UiPanelManager1.TabbedMdi"));
			this.UiPanelManager1.TabbedMdiSettings.AllowDrag = Convert.ToBoolean(resources.GetObject("UiPanelManager1.TabbedMdiSettings.AllowDrag"));
			this.UiPanelManager1.TabbedMdiSettings.ImageSize = (System.Drawing.Size)resources.GetObject("UiPanelManager1.TabbedMdiSettings.ImageSize");
			this.UiPanelManager1.TabbedMdiSettings.MaxTabSize = Convert.ToInt32(resources.GetObject("UiPanelManager1.TabbedMdiSettings.MaxTabSize"));
			this.UiPanelManager1.TabbedMdiSettings.ShowCloseButton = Convert.ToBoolean(resources.GetObject("UiPanelManager1.TabbedMdiSettings.ShowCloseButton"));
			this.UiPanelManager1.TabbedMdiSettings.TabCaptionTrimming = (System.Drawing.StringTrimming)resources.GetObject("UiPanelManager1.TabbedMdiSettings.TabCaptionTrimming");
			this.UiPanelManager1.TabbedMdiSettings.UseFormIcons = Convert.ToBoolean(resources.GetObject("UiPanelManager1.TabbedMdiSettings.UseFormIcons"));
			this.UiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom = Convert.ToInt32(resources.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom"));
			this.UiPanelManager1.TabbedMdiSettings.WindowPadding.Left = Convert.ToInt32(resources.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Left"));
			this.UiPanelManager1.TabbedMdiSettings.WindowPadding.Right = Convert.ToInt32(resources.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Right"));
			this.UiPanelManager1.TabbedMdiSettings.WindowPadding.Top = Convert.ToInt32(resources.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Top"));
			this.UiPanelManager1.UseThemes = Convert.ToBoolean(resources.GetObject("UiPanelManager1.UseThemes"));
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanel1)).Id = new System.Guid("93c690e4-2131-4a22-ad90-30f865140e3c");
			this.UiPanelManager1.Panels.Add((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanel1));
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanel0)).Id = new System.Guid("11e2b612-4739-4787-99de-32e2b3ce64fe");
			this.UiPanelManager1.Panels.Add((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanel0));
			this.UiPanelManager1.BeginPanelInfo();
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("11e2b612-4739-4787-99de-32e2b3ce64fe"), Janus.Windows.UI.Dock.PanelDockStyle.Bottom, new System.Drawing.Size(188, 207), true);
			this.UiPanelManager1.AddDockPanelInfo(new System.Guid("93c690e4-2131-4a22-ad90-30f865140e3c"), Janus.Windows.UI.Dock.PanelDockStyle.Right, new System.Drawing.Size(110, 207), true);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("93c690e4-2131-4a22-ad90-30f865140e3c"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.AddFloatingPanelInfo(new System.Guid("11e2b612-4739-4787-99de-32e2b3ce64fe"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.UiPanelManager1.EndPanelInfo();
			// 
			// uiPanel1
			// 
			this.uiPanel1.AccessibleDescription = resources.GetString("uiPanel1.AccessibleDescription");
			this.uiPanel1.AccessibleName = resources.GetString("uiPanel1.AccessibleName");
			this.uiPanel1.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel1.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel1.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel1.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("uiPanel1.Anchor");
			this.uiPanel1.AutoHide = Convert.ToBoolean(resources.GetObject("uiPanel1.AutoHide"));
			this.uiPanel1.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel1.BackgroundImage");
			this.uiPanel1.CaptionHeight = Convert.ToInt32(resources.GetObject("uiPanel1.CaptionHeight"));
			this.uiPanel1.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel1.Closed = Convert.ToBoolean(resources.GetObject("uiPanel1.Closed"));
			this.uiPanel1.Enabled = Convert.ToBoolean(resources.GetObject("uiPanel1.Enabled"));
			this.uiPanel1.Font = (System.Drawing.Font)resources.GetObject("uiPanel1.Font");
			this.uiPanel1.Icon = (System.Drawing.Icon)resources.GetObject("uiPanel1.Icon");
			this.uiPanel1.Image = (System.Drawing.Image)resources.GetObject("uiPanel1.Image");
			this.uiPanel1.ImageIndex = Convert.ToInt32(resources.GetObject("uiPanel1.ImageIndex"));
			this.uiPanel1.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("uiPanel1.ImeMode");
			this.uiPanel1.InnerContainer = this.uiPanel1Container;
			this.uiPanel1.LargeIcon = (System.Drawing.Icon)resources.GetObject("uiPanel1.LargeIcon");
			this.uiPanel1.LargeImage = (System.Drawing.Image)resources.GetObject("uiPanel1.LargeImage");
			this.uiPanel1.LargeImageIndex = Convert.ToInt32(resources.GetObject("uiPanel1.LargeImageIndex"));
			this.uiPanel1.Location = (System.Drawing.Point)resources.GetObject("uiPanel1.Location");
			this.uiPanel1.MaximumSize = (System.Drawing.Size)resources.GetObject("uiPanel1.MaximumSize");
			this.uiPanel1.MinimumSize = (System.Drawing.Size)resources.GetObject("uiPanel1.MinimumSize");
			this.uiPanel1.Name = "uiPanel1";
			this.uiPanel1.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("uiPanel1.RightToLeft");
			this.uiPanel1.Size = (System.Drawing.Size)resources.GetObject("uiPanel1.Size");
			this.uiPanel1.TabIndex = Convert.ToInt32(resources.GetObject("uiPanel1.TabIndex"));
			this.uiPanel1.Text = resources.GetString("uiPanel1.Text");
			this.uiPanel1.Visible = Convert.ToBoolean(resources.GetObject("uiPanel1.Visible"));
			// 
			// uiPanel1Container
			// 
			this.uiPanel1Container.AccessibleDescription = resources.GetString("uiPanel1Container.AccessibleDescription");
			this.uiPanel1Container.AccessibleName = resources.GetString("uiPanel1Container.AccessibleName");
			this.uiPanel1Container.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("uiPanel1Container.Anchor");
			this.uiPanel1Container.AutoScroll = Convert.ToBoolean(resources.GetObject("uiPanel1Container.AutoScroll"));
			this.uiPanel1Container.AutoScrollMargin = (System.Drawing.Size)resources.GetObject("uiPanel1Container.AutoScrollMargin");
			this.uiPanel1Container.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject("uiPanel1Container.AutoScrollMinSize");
			this.uiPanel1Container.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel1Container.BackgroundImage");
			this.uiPanel1Container.Controls.Add(this.cmdCheckNone);
			this.uiPanel1Container.Controls.Add(this.cmdCheckAll);
			this.uiPanel1Container.Controls.Add(this.cmdOK);
			this.uiPanel1Container.Controls.Add(this.cmdCancel);
			this.uiPanel1Container.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("uiPanel1Container.Dock");
			this.uiPanel1Container.Enabled = Convert.ToBoolean(resources.GetObject("uiPanel1Container.Enabled"));
			this.uiPanel1Container.Font = (System.Drawing.Font)resources.GetObject("uiPanel1Container.Font");
			this.uiPanel1Container.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("uiPanel1Container.ImeMode");
			this.uiPanel1Container.Location = (System.Drawing.Point)resources.GetObject("uiPanel1Container.Location");
			this.uiPanel1Container.Name = "uiPanel1Container";
			this.uiPanel1Container.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("uiPanel1Container.RightToLeft");
			this.uiPanel1Container.Size = (System.Drawing.Size)resources.GetObject("uiPanel1Container.Size");
			this.uiPanel1Container.TabIndex = Convert.ToInt32(resources.GetObject("uiPanel1Container.TabIndex"));
			this.uiPanel1Container.Text = resources.GetString("uiPanel1Container.Text");
			this.uiPanel1Container.Visible = Convert.ToBoolean(resources.GetObject("uiPanel1Container.Visible"));
			// 
			// cmdCheckNone
			// 
			this.cmdCheckNone.AccessibleDescription = resources.GetString("cmdCheckNone.AccessibleDescription");
			this.cmdCheckNone.AccessibleName = resources.GetString("cmdCheckNone.AccessibleName");
			this.cmdCheckNone.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("cmdCheckNone.Anchor");
			this.cmdCheckNone.AssociatedUICommand = resources.GetString("cmdCheckNone.AssociatedUICommand");
			this.cmdCheckNone.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdCheckNone.BackgroundImage");
			this.cmdCheckNone.DisabledImageIndex = Convert.ToInt32(resources.GetObject("cmdCheckNone.DisabledImageIndex"));
			this.cmdCheckNone.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("cmdCheckNone.Dock");
			this.cmdCheckNone.Enabled = Convert.ToBoolean(resources.GetObject("cmdCheckNone.Enabled"));
			this.cmdCheckNone.Font = (System.Drawing.Font)resources.GetObject("cmdCheckNone.Font");
			this.cmdCheckNone.HotImageIndex = Convert.ToInt32(resources.GetObject("cmdCheckNone.HotImageIndex"));
			this.cmdCheckNone.ImageIndex = Convert.ToInt32(resources.GetObject("cmdCheckNone.ImageIndex"));
			this.cmdCheckNone.ImageSize = (System.Drawing.Size)resources.GetObject("cmdCheckNone.ImageSize");
			this.cmdCheckNone.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("cmdCheckNone.ImeMode");
			this.cmdCheckNone.Location = (System.Drawing.Point)resources.GetObject("cmdCheckNone.Location");
			this.cmdCheckNone.Name = "cmdCheckNone";
			this.cmdCheckNone.PressedImageIndex = Convert.ToInt32(resources.GetObject("cmdCheckNone.PressedImageIndex"));
			this.cmdCheckNone.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("cmdCheckNone.RightToLeft");
			this.cmdCheckNone.Size = (System.Drawing.Size)resources.GetObject("cmdCheckNone.Size");
			this.cmdCheckNone.TabIndex = Convert.ToInt32(resources.GetObject("cmdCheckNone.TabIndex"));
			this.cmdCheckNone.Text = resources.GetString("cmdCheckNone.Text");
			this.cmdCheckNone.ToolTipText = resources.GetString("cmdCheckNone.ToolTipText");
			this.cmdCheckNone.UseThemes = Convert.ToBoolean(resources.GetObject("cmdCheckNone.UseThemes"));
			this.cmdCheckNone.Visible = Convert.ToBoolean(resources.GetObject("cmdCheckNone.Visible"));
			this.cmdCheckNone.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// cmdCheckAll
			// 
			this.cmdCheckAll.AccessibleDescription = resources.GetString("cmdCheckAll.AccessibleDescription");
			this.cmdCheckAll.AccessibleName = resources.GetString("cmdCheckAll.AccessibleName");
			this.cmdCheckAll.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("cmdCheckAll.Anchor");
			this.cmdCheckAll.AssociatedUICommand = resources.GetString("cmdCheckAll.AssociatedUICommand");
			this.cmdCheckAll.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdCheckAll.BackgroundImage");
			this.cmdCheckAll.DisabledImageIndex = Convert.ToInt32(resources.GetObject("cmdCheckAll.DisabledImageIndex"));
			this.cmdCheckAll.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("cmdCheckAll.Dock");
			this.cmdCheckAll.Enabled = Convert.ToBoolean(resources.GetObject("cmdCheckAll.Enabled"));
			this.cmdCheckAll.Font = (System.Drawing.Font)resources.GetObject("cmdCheckAll.Font");
			this.cmdCheckAll.HotImageIndex = Convert.ToInt32(resources.GetObject("cmdCheckAll.HotImageIndex"));
			this.cmdCheckAll.ImageIndex = Convert.ToInt32(resources.GetObject("cmdCheckAll.ImageIndex"));
			this.cmdCheckAll.ImageSize = (System.Drawing.Size)resources.GetObject("cmdCheckAll.ImageSize");
			this.cmdCheckAll.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("cmdCheckAll.ImeMode");
			this.cmdCheckAll.Location = (System.Drawing.Point)resources.GetObject("cmdCheckAll.Location");
			this.cmdCheckAll.Name = "cmdCheckAll";
			this.cmdCheckAll.PressedImageIndex = Convert.ToInt32(resources.GetObject("cmdCheckAll.PressedImageIndex"));
			this.cmdCheckAll.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("cmdCheckAll.RightToLeft");
			this.cmdCheckAll.Size = (System.Drawing.Size)resources.GetObject("cmdCheckAll.Size");
			this.cmdCheckAll.TabIndex = Convert.ToInt32(resources.GetObject("cmdCheckAll.TabIndex"));
			this.cmdCheckAll.Text = resources.GetString("cmdCheckAll.Text");
			this.cmdCheckAll.ToolTipText = resources.GetString("cmdCheckAll.ToolTipText");
			this.cmdCheckAll.UseThemes = Convert.ToBoolean(resources.GetObject("cmdCheckAll.UseThemes"));
			this.cmdCheckAll.Visible = Convert.ToBoolean(resources.GetObject("cmdCheckAll.Visible"));
			this.cmdCheckAll.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// cmdOK
			// 
			this.cmdOK.AccessibleDescription = resources.GetString("cmdOK.AccessibleDescription");
			this.cmdOK.AccessibleName = resources.GetString("cmdOK.AccessibleName");
			this.cmdOK.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("cmdOK.Anchor");
			this.cmdOK.AssociatedUICommand = resources.GetString("cmdOK.AssociatedUICommand");
			this.cmdOK.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdOK.BackgroundImage");
			this.cmdOK.DisabledImageIndex = Convert.ToInt32(resources.GetObject("cmdOK.DisabledImageIndex"));
			this.cmdOK.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("cmdOK.Dock");
			this.cmdOK.Enabled = Convert.ToBoolean(resources.GetObject("cmdOK.Enabled"));
			this.cmdOK.Font = (System.Drawing.Font)resources.GetObject("cmdOK.Font");
			this.cmdOK.HotImageIndex = Convert.ToInt32(resources.GetObject("cmdOK.HotImageIndex"));
			this.cmdOK.ImageIndex = Convert.ToInt32(resources.GetObject("cmdOK.ImageIndex"));
			this.cmdOK.ImageSize = (System.Drawing.Size)resources.GetObject("cmdOK.ImageSize");
			this.cmdOK.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("cmdOK.ImeMode");
			this.cmdOK.Location = (System.Drawing.Point)resources.GetObject("cmdOK.Location");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.PressedImageIndex = Convert.ToInt32(resources.GetObject("cmdOK.PressedImageIndex"));
			this.cmdOK.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("cmdOK.RightToLeft");
			this.cmdOK.Size = (System.Drawing.Size)resources.GetObject("cmdOK.Size");
			this.cmdOK.TabIndex = Convert.ToInt32(resources.GetObject("cmdOK.TabIndex"));
			this.cmdOK.Text = resources.GetString("cmdOK.Text");
			this.cmdOK.ToolTipText = resources.GetString("cmdOK.ToolTipText");
			this.cmdOK.UseThemes = Convert.ToBoolean(resources.GetObject("cmdOK.UseThemes"));
			this.cmdOK.Visible = Convert.ToBoolean(resources.GetObject("cmdOK.Visible"));
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// cmdCancel
			// 
			this.cmdCancel.AccessibleDescription = resources.GetString("cmdCancel.AccessibleDescription");
			this.cmdCancel.AccessibleName = resources.GetString("cmdCancel.AccessibleName");
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("cmdCancel.Anchor");
			this.cmdCancel.AssociatedUICommand = resources.GetString("cmdCancel.AssociatedUICommand");
			this.cmdCancel.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdCancel.BackgroundImage");
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.DisabledImageIndex = Convert.ToInt32(resources.GetObject("cmdCancel.DisabledImageIndex"));
			this.cmdCancel.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("cmdCancel.Dock");
			this.cmdCancel.Enabled = Convert.ToBoolean(resources.GetObject("cmdCancel.Enabled"));
			this.cmdCancel.Font = (System.Drawing.Font)resources.GetObject("cmdCancel.Font");
			this.cmdCancel.HotImageIndex = Convert.ToInt32(resources.GetObject("cmdCancel.HotImageIndex"));
			this.cmdCancel.ImageIndex = Convert.ToInt32(resources.GetObject("cmdCancel.ImageIndex"));
			this.cmdCancel.ImageSize = (System.Drawing.Size)resources.GetObject("cmdCancel.ImageSize");
			this.cmdCancel.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("cmdCancel.ImeMode");
			this.cmdCancel.Location = (System.Drawing.Point)resources.GetObject("cmdCancel.Location");
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.PressedImageIndex = Convert.ToInt32(resources.GetObject("cmdCancel.PressedImageIndex"));
			this.cmdCancel.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("cmdCancel.RightToLeft");
			this.cmdCancel.Size = (System.Drawing.Size)resources.GetObject("cmdCancel.Size");
			this.cmdCancel.TabIndex = Convert.ToInt32(resources.GetObject("cmdCancel.TabIndex"));
			this.cmdCancel.Text = resources.GetString("cmdCancel.Text");
			this.cmdCancel.ToolTipText = resources.GetString("cmdCancel.ToolTipText");
			this.cmdCancel.UseThemes = Convert.ToBoolean(resources.GetObject("cmdCancel.UseThemes"));
			this.cmdCancel.Visible = Convert.ToBoolean(resources.GetObject("cmdCancel.Visible"));
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// uiPanel0
			// 
			this.uiPanel0.AccessibleDescription = resources.GetString("uiPanel0.AccessibleDescription");
			this.uiPanel0.AccessibleName = resources.GetString("uiPanel0.AccessibleName");
			this.uiPanel0.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel0.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel0.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel0.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("uiPanel0.Anchor");
			this.uiPanel0.AutoHide = Convert.ToBoolean(resources.GetObject("uiPanel0.AutoHide"));
			this.uiPanel0.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel0.BackgroundImage");
			this.uiPanel0.CaptionHeight = Convert.ToInt32(resources.GetObject("uiPanel0.CaptionHeight"));
			this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel0.Closed = Convert.ToBoolean(resources.GetObject("uiPanel0.Closed"));
			this.uiPanel0.Enabled = Convert.ToBoolean(resources.GetObject("uiPanel0.Enabled"));
			this.uiPanel0.Font = (System.Drawing.Font)resources.GetObject("uiPanel0.Font");
			this.uiPanel0.Icon = (System.Drawing.Icon)resources.GetObject("uiPanel0.Icon");
			this.uiPanel0.Image = (System.Drawing.Image)resources.GetObject("uiPanel0.Image");
			this.uiPanel0.ImageIndex = Convert.ToInt32(resources.GetObject("uiPanel0.ImageIndex"));
			this.uiPanel0.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("uiPanel0.ImeMode");
			this.uiPanel0.InnerContainer = this.uiPanel0Container;
			this.uiPanel0.LargeIcon = (System.Drawing.Icon)resources.GetObject("uiPanel0.LargeIcon");
			this.uiPanel0.LargeImage = (System.Drawing.Image)resources.GetObject("uiPanel0.LargeImage");
			this.uiPanel0.LargeImageIndex = Convert.ToInt32(resources.GetObject("uiPanel0.LargeImageIndex"));
			this.uiPanel0.Location = (System.Drawing.Point)resources.GetObject("uiPanel0.Location");
			this.uiPanel0.MaximumSize = (System.Drawing.Size)resources.GetObject("uiPanel0.MaximumSize");
			this.uiPanel0.MinimumSize = (System.Drawing.Size)resources.GetObject("uiPanel0.MinimumSize");
			this.uiPanel0.Name = "uiPanel0";
			this.uiPanel0.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("uiPanel0.RightToLeft");
			this.uiPanel0.Size = (System.Drawing.Size)resources.GetObject("uiPanel0.Size");
			this.uiPanel0.TabIndex = Convert.ToInt32(resources.GetObject("uiPanel0.TabIndex"));
			this.uiPanel0.Text = resources.GetString("uiPanel0.Text");
			this.uiPanel0.Visible = Convert.ToBoolean(resources.GetObject("uiPanel0.Visible"));
			// 
			// uiPanel0Container
			// 
			this.uiPanel0Container.AccessibleDescription = resources.GetString("uiPanel0Container.AccessibleDescription");
			this.uiPanel0Container.AccessibleName = resources.GetString("uiPanel0Container.AccessibleName");
			this.uiPanel0Container.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("uiPanel0Container.Anchor");
			this.uiPanel0Container.AutoScroll = Convert.ToBoolean(resources.GetObject("uiPanel0Container.AutoScroll"));
			this.uiPanel0Container.AutoScrollMargin = (System.Drawing.Size)resources.GetObject("uiPanel0Container.AutoScrollMargin");
			this.uiPanel0Container.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject("uiPanel0Container.AutoScrollMinSize");
			this.uiPanel0Container.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel0Container.BackgroundImage");
			this.uiPanel0Container.Controls.Add(this.TV);
			this.uiPanel0Container.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("uiPanel0Container.Dock");
			this.uiPanel0Container.Enabled = Convert.ToBoolean(resources.GetObject("uiPanel0Container.Enabled"));
			this.uiPanel0Container.Font = (System.Drawing.Font)resources.GetObject("uiPanel0Container.Font");
			this.uiPanel0Container.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("uiPanel0Container.ImeMode");
			this.uiPanel0Container.Location = (System.Drawing.Point)resources.GetObject("uiPanel0Container.Location");
			this.uiPanel0Container.Name = "uiPanel0Container";
			this.uiPanel0Container.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("uiPanel0Container.RightToLeft");
			this.uiPanel0Container.Size = (System.Drawing.Size)resources.GetObject("uiPanel0Container.Size");
			this.uiPanel0Container.TabIndex = Convert.ToInt32(resources.GetObject("uiPanel0Container.TabIndex"));
			this.uiPanel0Container.Text = resources.GetString("uiPanel0Container.Text");
			this.uiPanel0Container.Visible = Convert.ToBoolean(resources.GetObject("uiPanel0Container.Visible"));
			// 
			// TV
			// 
			this.TV.AccessibleDescription = resources.GetString("TV.AccessibleDescription");
			this.TV.AccessibleName = resources.GetString("TV.AccessibleName");
			this.TV.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("TV.Anchor");
			this.TV.BackgroundImage = (System.Drawing.Image)resources.GetObject("TV.BackgroundImage");
			this.TV.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TV.CheckBoxes = true;
			this.TV.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("TV.Dock");
			this.TV.Enabled = Convert.ToBoolean(resources.GetObject("TV.Enabled"));
			this.TV.Font = (System.Drawing.Font)resources.GetObject("TV.Font");
			this.TV.FullRowSelect = true;
			this.TV.HideSelection = false;
			this.TV.ImageIndex = Convert.ToInt32(resources.GetObject("TV.ImageIndex"));
			this.TV.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("TV.ImeMode");
			this.TV.Indent = Convert.ToInt32(resources.GetObject("TV.Indent"));
			this.TV.ItemHeight = Convert.ToInt32(resources.GetObject("TV.ItemHeight"));
			this.TV.Location = (System.Drawing.Point)resources.GetObject("TV.Location");
			this.TV.Name = "TV";
			this.TV.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("TV.RightToLeft");
			this.TV.SelectedImageIndex = Convert.ToInt32(resources.GetObject("TV.SelectedImageIndex"));
			this.TV.Size = (System.Drawing.Size)resources.GetObject("TV.Size");
			this.TV.TabIndex = Convert.ToInt32(resources.GetObject("TV.TabIndex"));
			this.TV.Text = resources.GetString("TV.Text");
			this.TV.Visible = Convert.ToBoolean(resources.GetObject("TV.Visible"));
			// 
			// StatusBar1
			// 
			this.StatusBar1.AccessibleDescription = resources.GetString("StatusBar1.AccessibleDescription");
			this.StatusBar1.AccessibleName = resources.GetString("StatusBar1.AccessibleName");
			this.StatusBar1.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("StatusBar1.Anchor");
			this.StatusBar1.BackgroundImage = (System.Drawing.Image)resources.GetObject("StatusBar1.BackgroundImage");
			this.StatusBar1.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("StatusBar1.Dock");
			this.StatusBar1.Enabled = Convert.ToBoolean(resources.GetObject("StatusBar1.Enabled"));
			this.StatusBar1.Font = (System.Drawing.Font)resources.GetObject("StatusBar1.Font");
			this.StatusBar1.ImageList = (System.Windows.Forms.ImageList)resources.GetObject("StatusBar1.ImageList");
			this.StatusBar1.ImageSize = (System.Drawing.Size)resources.GetObject("StatusBar1.ImageSize");
			this.StatusBar1.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("StatusBar1.ImeMode");
			this.StatusBar1.Location = (System.Drawing.Point)resources.GetObject("StatusBar1.Location");
			this.StatusBar1.Name = "StatusBar1";
			UiStatusBarPanel1.Alignment = (System.Windows.Forms.HorizontalAlignment)resources.GetObject("UiStatusBarPanel1.Alignment");
			UiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			UiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
			UiStatusBarPanel1.DrawBorder = Convert.ToBoolean(resources.GetObject("UiStatusBarPanel1.DrawBorder"));
			UiStatusBarPanel1.Icon = (System.Drawing.Icon)resources.GetObject("UiStatusBarPanel1.Icon");
			UiStatusBarPanel1.Image = (System.Drawing.Image)resources.GetObject("UiStatusBarPanel1.Image");
			UiStatusBarPanel1.ImageIndex = Convert.ToInt32(resources.GetObject("UiStatusBarPanel1.ImageIndex"));
			UiStatusBarPanel1.Key = "Status";
			UiStatusBarPanel1.MinWidth = Convert.ToInt32(resources.GetObject("UiStatusBarPanel1.MinWidth"));
			UiStatusBarPanel1.ProgressBarMaxValue = Convert.ToInt32(resources.GetObject("UiStatusBarPanel1.ProgressBarMaxValue"));
			UiStatusBarPanel1.ProgressBarMinValue = Convert.ToInt32(resources.GetObject("UiStatusBarPanel1.ProgressBarMinValue"));
			UiStatusBarPanel1.ProgressBarValue = Convert.ToInt32(resources.GetObject("UiStatusBarPanel1.ProgressBarValue"));
			UiStatusBarPanel1.Text = resources.GetString("UiStatusBarPanel1.Text");
			UiStatusBarPanel1.ToolTipText = resources.GetString("UiStatusBarPanel1.ToolTipText");
			UiStatusBarPanel1.Visible = Convert.ToBoolean(resources.GetObject("UiStatusBarPanel1.Visible"));
			UiStatusBarPanel1.Width = Convert.ToInt32(resources.GetObject("UiStatusBarPanel1.Width"));
			UiStatusBarPanel2.Alignment = (System.Windows.Forms.HorizontalAlignment)resources.GetObject("UiStatusBarPanel2.Alignment");
			UiStatusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			UiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
			UiStatusBarPanel2.DrawBorder = Convert.ToBoolean(resources.GetObject("UiStatusBarPanel2.DrawBorder"));
			UiStatusBarPanel2.Icon = (System.Drawing.Icon)resources.GetObject("UiStatusBarPanel2.Icon");
			UiStatusBarPanel2.Image = (System.Drawing.Image)resources.GetObject("UiStatusBarPanel2.Image");
			UiStatusBarPanel2.ImageIndex = Convert.ToInt32(resources.GetObject("UiStatusBarPanel2.ImageIndex"));
			UiStatusBarPanel2.Key = "Progress";
			UiStatusBarPanel2.MinWidth = Convert.ToInt32(resources.GetObject("UiStatusBarPanel2.MinWidth"));
			UiStatusBarPanel2.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
			UiStatusBarPanel2.ProgressBarMaxValue = Convert.ToInt32(resources.GetObject("UiStatusBarPanel2.ProgressBarMaxValue"));
			UiStatusBarPanel2.ProgressBarMinValue = Convert.ToInt32(resources.GetObject("UiStatusBarPanel2.ProgressBarMinValue"));
			UiStatusBarPanel2.ProgressBarValue = Convert.ToInt32(resources.GetObject("UiStatusBarPanel2.ProgressBarValue"));
			UiStatusBarPanel2.Text = resources.GetString("UiStatusBarPanel2.Text");
			UiStatusBarPanel2.ToolTipText = resources.GetString("UiStatusBarPanel2.ToolTipText");
			UiStatusBarPanel2.Visible = Convert.ToBoolean(resources.GetObject("UiStatusBarPanel2.Visible"));
			UiStatusBarPanel2.Width = Convert.ToInt32(resources.GetObject("UiStatusBarPanel2.Width"));
			UiStatusBarPanel3.Alignment = (System.Windows.Forms.HorizontalAlignment)resources.GetObject("UiStatusBarPanel3.Alignment");
			UiStatusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			UiStatusBarPanel3.BorderColor = System.Drawing.Color.Empty;
			UiStatusBarPanel3.DrawBorder = Convert.ToBoolean(resources.GetObject("UiStatusBarPanel3.DrawBorder"));
			UiStatusBarPanel3.Icon = (System.Drawing.Icon)resources.GetObject("UiStatusBarPanel3.Icon");
			UiStatusBarPanel3.Image = (System.Drawing.Image)resources.GetObject("UiStatusBarPanel3.Image");
			UiStatusBarPanel3.ImageIndex = Convert.ToInt32(resources.GetObject("UiStatusBarPanel3.ImageIndex"));
			UiStatusBarPanel3.Key = "ContactCount";
			UiStatusBarPanel3.MinWidth = Convert.ToInt32(resources.GetObject("UiStatusBarPanel3.MinWidth"));
			UiStatusBarPanel3.ProgressBarMaxValue = Convert.ToInt32(resources.GetObject("UiStatusBarPanel3.ProgressBarMaxValue"));
			UiStatusBarPanel3.ProgressBarMinValue = Convert.ToInt32(resources.GetObject("UiStatusBarPanel3.ProgressBarMinValue"));
			UiStatusBarPanel3.ProgressBarValue = Convert.ToInt32(resources.GetObject("UiStatusBarPanel3.ProgressBarValue"));
			UiStatusBarPanel3.Text = resources.GetString("UiStatusBarPanel3.Text");
			UiStatusBarPanel3.ToolTipText = resources.GetString("UiStatusBarPanel3.ToolTipText");
			UiStatusBarPanel3.Visible = Convert.ToBoolean(resources.GetObject("UiStatusBarPanel3.Visible"));
			UiStatusBarPanel3.Width = Convert.ToInt32(resources.GetObject("UiStatusBarPanel3.Width"));
			this.StatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] { UiStatusBarPanel1, UiStatusBarPanel2, UiStatusBarPanel3 });
			this.StatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
			this.StatusBar1.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("StatusBar1.RightToLeft");
			this.StatusBar1.ShowToolTips = Convert.ToBoolean(resources.GetObject("StatusBar1.ShowToolTips"));
			this.StatusBar1.Size = (System.Drawing.Size)resources.GetObject("StatusBar1.Size");
			this.StatusBar1.TabIndex = Convert.ToInt32(resources.GetObject("StatusBar1.TabIndex"));
			this.StatusBar1.Text = resources.GetString("StatusBar1.Text");
			this.StatusBar1.UseThemes = Convert.ToBoolean(resources.GetObject("StatusBar1.UseThemes"));
			this.StatusBar1.Visible = Convert.ToBoolean(resources.GetObject("StatusBar1.Visible"));
			// 
			// Timer2
			// 
			this.Timer2.Interval = 250;
			// 
			// frmSelectOutlookContactFolder
			// 
			this.AcceptButton = this.cmdOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = (System.Drawing.Size)resources.GetObject("$this.AutoScaleBaseSize");
			this.AutoScroll = Convert.ToBoolean(resources.GetObject("$this.AutoScroll"));
			this.AutoScrollMargin = (System.Drawing.Size)resources.GetObject("$this.AutoScrollMargin");
			this.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject("$this.AutoScrollMinSize");
			this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
			this.CancelButton = this.cmdCancel;
			this.ClientSize = (System.Drawing.Size)resources.GetObject("$this.ClientSize");
			this.Controls.Add(this.uiPanel0);
			this.Controls.Add(this.uiPanel1);
			this.Controls.Add(this.StatusBar1);
			this.Enabled = Convert.ToBoolean(resources.GetObject("$this.Enabled"));
			this.Font = (System.Drawing.Font)resources.GetObject("$this.Font");
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("$this.ImeMode");
			this.Location = (System.Drawing.Point)resources.GetObject("$this.Location");
			this.MaximizeBox = false;
			this.MaximumSize = (System.Drawing.Size)resources.GetObject("$this.MaximumSize");
			this.MinimizeBox = false;
			this.MinimumSize = (System.Drawing.Size)resources.GetObject("$this.MinimumSize");
			this.Name = "frmSelectOutlookContactFolder";
			this.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("$this.RightToLeft");
			this.ShowInTaskbar = false;
			this.StartPosition = (System.Windows.Forms.FormStartPosition)resources.GetObject("$this.StartPosition");
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)this.UiPanelManager1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.uiPanel1).EndInit();
			this.uiPanel1.ResumeLayout(false);
			this.uiPanel1Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.uiPanel0).EndInit();
			this.uiPanel0.ResumeLayout(false);
			this.uiPanel0Container.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Returns without touching Outlook; the COM work waits for Timer1 so the form is not held
		/// up while loading.
		/// </summary>
		private void frmSelectOutlookContactFolder_Load(object sender, System.EventArgs e)
		{
			StatusBar1.Panels["Status"].Text = (string) modGlobal.RM.GetString("ImpOutlook1");
			// The progress panel is not used by this form.
			StatusBar1.Panels["Progress"].Visible = false;
			Timer1.Enabled = true;
		}
		
		/// <summary>
		/// Close is called without setting DialogResult, so the result of the dialog does not show
		/// whether OK was pressed; bOK does.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Counts root nodes only; with an empty tree bOK stays false and no dataset is built,
			// even when the dialog closes through OK.
			bOK = TV.GetNodeCount(false) > 0;
			if (bOK)
			{
				// Runs even when nothing is checked, giving an empty table.
				GetDataset();
			}
			// GetDataset has already finished here, so DataSet and FoldersColl are filled before
			// the dialog returns.
			Close();
		}
		
		/// <summary>
		/// Turned off first so the Outlook scan runs once, after the form has been shown.
		/// </summary>
		private void Timer1_Tick(object sender, System.EventArgs e)
		{
			Timer1.Enabled = false;
			// The returned flag is ignored; failures reach the user through SetError instead.
			SelectContactFolder();
		}
		
		/// <summary>
		/// Only contact folders get a node, but every subfolder is searched, so contact folders
		/// below other folders are still found.
		/// </summary>
		private void AddFolders(ref Outlook.MAPIFolder objFolder, ref System.Windows.Forms.TreeNode nodParent)
		{
			// Outlook collections are 1-based, so the loop runs i from 1 to Count inclusive,
			// reading Count again on every pass.
			int i;
			Outlook.MAPIFolder objSubFolder = null;
			System.Windows.Forms.TreeNode nodNew = null;
			try
			{
				//Loop through the Folders collection of the current folder
				for (i = 1; i <= objFolder.Folders.Count; i++)
				{
					//Get reference to the folder
					try
					{
						// A folder that cannot be opened is skipped instead of ending the walk.
						objSubFolder = objFolder.Folders.Item(i);
					}
					catch (System.Exception excep)
					{

						objSubFolder = null;
					}

					if (!(objSubFolder == null))
					{
						//Add child nodes based on subfolders
						try
						{
							// Only here does a node get created; its Tag keeps the COM folder
							// object so later counting and importing need no new lookup.
							if (objSubFolder.DefaultItemType == Outlook.OlItemType.olContactItem)
							{
								if (nodParent == null)
								{
									nodNew = TV.Nodes.Add(objSubFolder.Name);
								}
								else
								{
									nodNew = nodParent.Nodes.Add(objSubFolder.Name);
								}

								nodNew.Tag = objSubFolder;
							}
						}
						catch (System.Exception excep)
						{
						}
						try
						{

							// nodNew is the parent for the children; a failure on one subfolder is
							// swallowed so its siblings are still added.
							if (objSubFolder.Folders.Count > 0)
							{
								// Recursion depth follows the Outlook folder depth.
								AddFolders(ref objSubFolder, ref nodNew);
							}
						}
						catch (System.Exception excep)
						{
						}
					}
				}
			}
			catch (System.Exception excep)
			{

			}
		}
		
		/// <summary>
		/// Turns the dialog into a message display: OK gets the text of resource ImpOutlook2 and
		/// Cancel is hidden, so the dialog can still be closed.
		/// </summary>
		private void SetError(string strMessage)
		{
			modGlobal.ErrMsgBox(strMessage);
			StatusBar1.Panels["Status"].Text = strMessage;
			((System.Windows.Forms.Control)cmdOK).Text = modGlobal.RM.GetString("ImpOutlook2");
			((System.Windows.Forms.Control)cmdCancel).Visible = false;
			// After an error OK is the only button left, so Escape also closes through it.
			CancelButton = cmdOK;
			((System.Windows.Forms.Control)cmdCheckAll).Enabled = TV.GetNodeCount(false) > 0;
			((System.Windows.Forms.Control)cmdCheckNone).Enabled = TV.GetNodeCount(false) > 0;
		}
		/// <summary>
		/// Returns false only when Outlook cannot be created or the logon fails; an empty result
		/// still returns true after SetError has shown message ImpOutlook5.
		/// </summary>
		public bool SelectContactFolder()
		{
			try
			{
				// Creating the COM object fails when Outlook cannot be started, and that exception
				// is turned into message ImpOutlook3.
				mobjOutlook = new Outlook.ApplicationClass();
			}
			catch (System.Exception excep)
			{
				SetError((string) modGlobal.RM.GetString("ImpOutlook3"));
				return false;
			}
			if (mobjOutlook == null)
			{
				SetError((string) modGlobal.RM.GetString("ImpOutlook3"));
				return false;
			}
			try
			{

				mobjNamespace = mobjOutlook.GetNamespace("MAPI");
				// Null arguments log on with the default profile and session.
				mobjNamespace.Logon(null, null, null, null);
			}
			catch (System.Exception excep)
			{

				SetError((string) modGlobal.RM.GetString("ImpOutlook4"));
				return false;
			}
			// The wait cursor stays on until the walk and the expanding of nodes are done.
			modGlobal.CursorWait();
			int i;
			string s;
			Outlook.MAPIFolder objFolders;
			System.Windows.Forms.TreeNode objParent = null;
			try
			{
				// The top-level folders themselves never get a node, because AddFolders adds only
				// their subfolders.
				for (i = 1; i <= mobjNamespace.Folders.Count; i++)
				{
					try
					{
						objFolders = mobjNamespace.Folders.Item(i);
					}
					catch (System.Exception excep)
					{

						objFolders = null;
					}
					// A null parent makes contact folders found directly under each top-level
					// folder root nodes of TV.
					objParent = null;
					if (!(objFolders == null))
					{
						//Recursively add the nodes
						AddFolders(ref objFolders, ref objParent);
					}
				}
			}
			catch
			{
			}
			//Expand all nodes
			System.Windows.Forms.TreeNode nodX;
			if (TV.GetNodeCount(false) > 0)
			{
				// Expanded so every contact folder is visible without clicking.
				foreach (System.Windows.Forms.TreeNode nodX_0 in TV.Nodes)
				{
					nodX = nodX_0;
					nodX.ExpandAll();
				}
			}
			modGlobal.CursorDefault();
			try
			{
				// A failing Logoff is ignored; the tree is already filled at this point.
				mobjNamespace.Logoff();
			}
			catch (System.Exception excep)
			{
			}
			
			
			// The node Tags still hold the MAPIFolder objects after Logoff; CountContacts,
			// AddDatarows and BlindCheckNodes read them later through those references.
			mobjNamespace = null;
			mobjOutlook = null;
			((System.Windows.Forms.Control)cmdCheckAll).Enabled = TV.GetNodeCount(false) > 0;
			((System.Windows.Forms.Control)cmdCheckNone).Enabled = TV.GetNodeCount(false) > 0;
			// An empty tree reports ImpOutlook5, while a filled tree shows the node total in
			// ImpOutlook6.
			if (TV.GetNodeCount(false) == 0)
			{
				SetError((string) modGlobal.RM.GetString("ImpOutlook5"));
			}
			else
			{
				// GetNodeCount(true) counts nodes at every level, not just roots.
				s = string.Format((string) modGlobal.RM.GetString("ImpOutlook6"), TV.GetNodeCount(true));
				StatusBar1.Panels["Status"].Text = s;
			}
			// Only shown when the form is on screen; a direct call before the dialog opens skips
			// the count.
			if (Visible)
			{
				ShowContactCount();
			}
			return true;
		}
		
		/// <summary>
		/// A null ParentNode starts at the roots; because it is passed by ref, that branch
		/// overwrites the caller's variable with the last root, so callers pass a throwaway local.
		/// </summary>
		private void CheckNodes(bool bCheck, ref System.Windows.Forms.TreeNode ParentNode)
		{
			System.Windows.Forms.TreeNode nodX;
			if (ParentNode == null)
			{
				foreach (System.Windows.Forms.TreeNode nodX_0 in TV.Nodes)
				{
					ParentNode = nodX_0;
					ParentNode.Checked = bCheck;
					// Checking cascades only here; a single user click changes just that node.
					CheckNodes(bCheck, ref ParentNode);
				}
			}
			else
			{

				foreach (System.Windows.Forms.TreeNode nodX_1 in ParentNode.Nodes)
				{
					nodX = nodX_1;
					// Each assignment here raises TV_AfterCheck, which is why the buttons start
					// Timer2 first.
					nodX.Checked = bCheck;
					CheckNodes(bCheck, ref nodX);
				}
			}
		}
		
		private void cmdCheckAll_Click(object sender, System.EventArgs e)
		{
			if (TV.GetNodeCount(false) > 0)
			{
				// Started before the checks change so that TV_AfterCheck skips every node; the
				// count is then shown once below.
				Timer2.Enabled = true;
				System.Windows.Forms.TreeNode nd = null;
				CheckNodes(true, ref nd);
				// Only the first root node is expanded.
				TV.Nodes[0].ExpandAll();
				ShowContactCount();
			}
		}
		
		/// <summary>
		/// Works like cmdCheckAll_Click with false, so all boxes are cleared and the count then
		/// shows 0 folders' worth of items.
		/// </summary>
		private void cmdCheckNone_Click(object sender, System.EventArgs e)
		{
			if (TV.GetNodeCount(false) > 0)
			{
				Timer2.Enabled = true;
				System.Windows.Forms.TreeNode nd = null;
				CheckNodes(false, ref nd);
				TV.Nodes[0].ExpandAll();
				ShowContactCount();
			}
		}
		/// <summary>
		/// Adds each checked folder's item count to the ref accumulator; folders that throw add
		/// nothing and the walk goes on. Example: root A checked with 10 items, child B unchecked
		/// with 5, child C checked with 3, gives 13.
		/// </summary>
		private void CountContacts(ref int Count, ref System.Windows.Forms.TreeNode ParentNode)
		{
			Outlook.MAPIFolder fldX;
			System.Windows.Forms.TreeNode nodX;
			if (ParentNode == null)
			{
				foreach (System.Windows.Forms.TreeNode nodX_0 in TV.Nodes)
				{
					ParentNode = nodX_0;
					if (ParentNode.Checked)
					{
						try
						{
							fldX = (Outlook.MAPIFolder) ParentNode.Tag;
							if (!(fldX == null))
							{
								// Items.Count counts every item in the folder, while AddDatarows
								// drops items that fail the ContactItem cast, so the table can
								// hold fewer rows than the count shows.
								Count = Count + fldX.Items.Count;
							}
						}
						catch
						{
						}
					}
					// Children are visited whether or not the parent is checked; each checked node
					// adds only its own folder.
					CountContacts(ref Count, ref ParentNode);
				}
			}
			else
			{

				foreach (System.Windows.Forms.TreeNode nodX_1 in ParentNode.Nodes)
				{
					nodX = nodX_1;
					if (nodX.Checked)
					{
						try
						{
							fldX = (Outlook.MAPIFolder) nodX.Tag;
							if (!(fldX == null))
							{
								Count = Count + fldX.Items.Count;
							}
						}
						catch
						{
						}
					}
					// Recursion takes the same depth-first order as CheckNodes and AddDatarows.
					CountContacts(ref Count, ref nodX);
				}
			}
		}
		/// <summary>
		/// Starts from zero on each call, so the count always reflects the current checks rather
		/// than a running total.
		/// </summary>
		private int GetContactCount()
		{
			if (TV.GetNodeCount(false) == 0)
			{
				// An empty tree gives 0 without walking it.
				return 0;
			}
			int iCount = 0;
			System.Windows.Forms.TreeNode nd = null;
			CountContacts(ref iCount, ref nd);
			return iCount;
		}
		
		/// <summary>
		/// Leaves e.Cancel untouched, so nodes collapse normally.
		/// </summary>
		private void TV_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
		}
		
		/// <summary>
		/// Each call walks all checked folders and reads Items.Count through COM, so it is kept out
		/// of the per-node path during bulk checks.
		/// </summary>
		private void ShowContactCount()
		{
			StatusBar1.Panels["ContactCount"].Text = string.Format((string) modGlobal.RM.GetString("ImpOutlook7"), GetContactCount());
		}
		
		private void TV_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// While Timer2 runs (250 ms after Check All or Check None), each per-node check event
			// is ignored so the count is taken once rather than once per node.
			if (Timer2.Enabled)
			{
				return;
			}
			ShowContactCount();
		}
		
		/// <summary>
		/// One-shot: it turns itself off on its first tick, ending the muting window for
		/// TV_AfterCheck.
		/// </summary>
		private void Timer2_Tick(object sender, System.EventArgs e)
		{
			Timer2.Enabled = false;
		}
		/// <summary>
		/// Builds one row per contact; the row is added to DT only after every column is set, so a
		/// throwing property read leaves DT without a partial row.
		/// </summary>
		private void AddData(string Folder, ref System.Data.DataTable DT, ref Outlook.ContactItem CI)
		{
			System.Data.DataRow myRow = DT.NewRow();
			string strX;
			strX = Strings.GetSafeString(CI.Email1DisplayName);
			// Strips the " (E-Mail)" suffix in any casing, e.g. "A B (E-Mail)" becomes "A B".
			if (Strings.InStr(strX.ToUpper(), " (E-Mail)".ToUpper()) > 0)
			{
				strX = Strings.ReplaceNoCase(strX, " (E-Mail)", "").Trim();
			}
			// The folder name, not its EntryID, is stored, so two folders with the same name
			// cannot be told apart here.
			myRow["Folder"] = Folder;
			myRow["Email"] = CI.Email1Address;
			myRow["DisplayName"] = Strings.ConvertNull(strX);
			myRow["FirstName"] = CI.FirstName;
			myRow["MiddleName"] = CI.MiddleName;
			myRow["LastName"] = CI.LastName;
			myRow["NickName"] = CI.NickName;
			myRow["CompanyName"] = CI.CompanyName;
			string strTitle;
			strTitle = Strings.GetSafeString(CI.Title);
			myRow["Title"] = strTitle;
			// Outlook's OlGender values are 0 unspecified, 1 female, 2 male.
			switch ((int) CI.Gender)
			{
				// With gender 1 or 2 the title is kept unchanged, so a contact marked female with
				// Title "Frau" keeps "Frau" in Title.
				case 1:
					myRow["Gender"] = modGlobal.Constants.C_STR_Frau;
					break;
				case 2:
					myRow["Gender"] = modGlobal.Constants.C_STR_Herr;
					break;
				// With no gender set, the title decides it; pure salutations are cleared, academic
				// titles are shortened. The match is exact and case-sensitive, so "mr." falls to
				// default.
				case 0:
					// Example: Gender 0 with Title "Doctor" gives Gender DBNull and Title "Dr.";
					// Title "Mr." gives the male constant and an empty Title.
					switch (strTitle)
					{
						case "Bürgermeister":
							myRow["Gender"] = System.DBNull.Value;
							break;
						case "Doktor":
						case "Doctor":
							myRow["Gender"] = System.DBNull.Value;
							myRow["Title"] = "Dr.";
							break;
						case "Familie":
						case "Family":
							myRow["Gender"] = System.DBNull.Value;
							myRow["Title"] = "";
							break;
						case "Frau":
						case "Mrs":
						case "Mrs.":
							myRow["Gender"] = modGlobal.Constants.C_STR_Frau;
							myRow["Title"] = "";
							break;
						case "Herr":
						case "Mr":
						case "Mr.":
							myRow["Gender"] = modGlobal.Constants.C_STR_Herr;
							myRow["Title"] = "";
							break;
						case "Pfarrer":
							myRow["Gender"] = System.DBNull.Value;
							break;
						case "Professor":
							myRow["Gender"] = System.DBNull.Value;
							myRow["Title"] = "Prof.";
							break;
						default:
							myRow["Gender"] = System.DBNull.Value;
							break;
					}
					break;
				default:
					myRow["Gender"] = System.DBNull.Value;
					break;
			}
			myRow["HomeAddressCountry"] = CI.HomeAddressCountry;
			myRow["HomeAddressState"] = CI.HomeAddressState;
			myRow["HomeAddressPostalCode"] = CI.HomeAddressPostalCode;
			myRow["HomeAddressCity"] = CI.HomeAddressCity;
			myRow["HomeAddressStreet"] = CI.HomeAddressStreet;
			myRow["HomeTelephoneNumber"] = CI.HomeTelephoneNumber;
			myRow["HomeFaxNumber"] = CI.HomeFaxNumber;
			myRow["MobileTelephoneNumber"] = CI.MobileTelephoneNumber;
			myRow["PersonalHomePage"] = CI.PersonalHomePage;
			myRow["JobTitle"] = CI.JobTitle;
			myRow["Department"] = CI.Department;
			myRow["OfficeLocation"] = CI.OfficeLocation;
			myRow["BusinessAddressCountry"] = CI.BusinessAddressCountry;
			myRow["BusinessAddressState"] = CI.BusinessAddressState;
			myRow["BusinessAddressPostalCode"] = CI.BusinessAddressPostalCode;
			myRow["BusinessAddressCity"] = CI.BusinessAddressCity;
			myRow["BusinessAddressStreet"] = CI.BusinessAddressStreet;
			myRow["BusinessTelephoneNumber"] = CI.BusinessTelephoneNumber;
			myRow["BusinessFaxNumber"] = CI.BusinessFaxNumber;
			myRow["PagerNumber"] = CI.PagerNumber;
			myRow["BusinessHomePage"] = CI.BusinessHomePage;
			if (Strings.IsDate(CI.Birthday))
			{
				// Outlook returns a date in the year 4501 for an unset date; such values leave the
				// column as DBNull.
				if (CI.Birthday.Year != 4501)
				{
					myRow["Birthday"] = CI.Birthday;
				}
			}
			if (Strings.IsDate(CI.Anniversary))
			{
				if (CI.Anniversary.Year != 4501)
				{
					myRow["Anniversary"] = CI.Anniversary;
				}
			}
			myRow["User1"] = CI.User1;
			myRow["User2"] = CI.User2;
			myRow["User3"] = CI.User3;
			myRow["User4"] = CI.User4;
			// Rows go into the table passed in by reference, which GetDataset later attaches to
			// pDS.
			DT.Rows.Add(myRow);
			// Only on the first row are both forms repainted, and the wait cursor is set again
			// after the repaint.
			if (!RefreshFlag)
			{
				// Set before repainting so the repaint happens only once per GetDataset call.
				RefreshFlag = true;
				modGlobal.fMainForm.Update();
				Update();
				modGlobal.CursorWait();
			}
		}
		/// <summary>
		/// Uses the same walk as CountContacts, but copies the items instead of counting them; the
		/// folder's display name goes into the Folder column of each row.
		/// </summary>
		private void AddDatarows(ref System.Data.DataTable DT, ref System.Windows.Forms.TreeNode ParentNode)
		{
			Outlook.MAPIFolder fldX;
			Outlook.ContactItem ciX;
			int iX;
			System.Windows.Forms.TreeNode nodX;
			if (ParentNode == null)
			{
				foreach (System.Windows.Forms.TreeNode nodX_0 in TV.Nodes)
				{
					ParentNode = nodX_0;
					if (ParentNode.Checked)
					{
						try
						{
							fldX = (Outlook.MAPIFolder) ParentNode.Tag;
							if (!(fldX == null))
							{
								// Recorded before the items are read, so a folder whose items fail
								// still appears in FoldersColl.
								pFoldersColl.Add(fldX.EntryID);
								// Items.Count is read again through COM on each pass, and items
								// are fetched by 1-based index.
								for (iX = 1; iX <= fldX.Items.Count; iX++)
								{
									try
									{
										// Items that are not ContactItem throw on the cast and are
										// skipped one by one.
										ciX = (Outlook.ContactItem) fldX.Items.Item(iX);
										AddData(fldX.Name, ref DT, ref ciX);
									}
									catch (System.Exception excep)
									{

									}
								}
							}
						}
						catch (System.Exception excep)
						{

						}
					}
					// Descends whether or not this node is checked, so checked children of
					// unchecked parents are still imported.
					AddDatarows(ref DT, ref ParentNode);
				}
			}
			else
			{

				foreach (System.Windows.Forms.TreeNode nodX_1 in ParentNode.Nodes)
				{
					nodX = nodX_1;
					if (nodX.Checked)
					{
						try
						{
							fldX = (Outlook.MAPIFolder) nodX.Tag;
							if (!(fldX == null))
							{
                                pFoldersColl.Add(fldX.EntryID);
								for (iX = 1; iX <= fldX.Items.Count; iX++)
								{
									try
									{
										ciX = (Outlook.ContactItem) fldX.Items.Item(iX);
										AddData(fldX.Name, ref DT, ref ciX);
									}
									catch (System.Exception excep)
									{

									}
								}
							}
						}
						catch (System.Exception excep)
						{

						}
					}
					// Children are visited after the node's own items, so rows come out in
					// depth-first folder order.
					AddDatarows(ref DT, ref nodX);
				}
			}
		}
		/// <summary>
		/// Builds a fresh table schema, resets the per-import state, fills rows from the checked
		/// nodes and attaches the table to pDS.
		/// </summary>
		private void GetDataset()
		{
			System.Data.DataTable DT = new System.Data.DataTable();
			modGlobal.CursorWait();
			// Column names must match the keys written in AddData, or the row assignment throws.
			DT.Columns.Add("Folder", System.Type.GetType("System.String"));
			// All columns are strings except Birthday and Anniversary, which are DateTime so
			// AddData can store the dates directly.
			DT.Columns.Add("Email", System.Type.GetType("System.String"));
			DT.Columns.Add("DisplayName", System.Type.GetType("System.String"));
			DT.Columns.Add("Title", System.Type.GetType("System.String"));
			DT.Columns.Add("FirstName", System.Type.GetType("System.String"));
			DT.Columns.Add("MiddleName", System.Type.GetType("System.String"));
			DT.Columns.Add("LastName", System.Type.GetType("System.String"));
			DT.Columns.Add("NickName", System.Type.GetType("System.String"));
			DT.Columns.Add("CompanyName", System.Type.GetType("System.String"));
			DT.Columns.Add("Gender", System.Type.GetType("System.String"));
			DT.Columns.Add("HomeAddressCountry", System.Type.GetType("System.String"));
			DT.Columns.Add("HomeAddressState", System.Type.GetType("System.String"));
			DT.Columns.Add("HomeAddressPostalCode", System.Type.GetType("System.String"));
			DT.Columns.Add("HomeAddressCity", System.Type.GetType("System.String"));
			DT.Columns.Add("HomeAddressStreet", System.Type.GetType("System.String"));
			DT.Columns.Add("HomeTelephoneNumber", System.Type.GetType("System.String"));
			DT.Columns.Add("HomeFaxNumber", System.Type.GetType("System.String"));
			DT.Columns.Add("MobileTelephoneNumber", System.Type.GetType("System.String"));
			DT.Columns.Add("PersonalHomePage", System.Type.GetType("System.String"));
			DT.Columns.Add("JobTitle", System.Type.GetType("System.String"));
			DT.Columns.Add("Department", System.Type.GetType("System.String"));
			DT.Columns.Add("OfficeLocation", System.Type.GetType("System.String"));
			DT.Columns.Add("BusinessAddressCountry", System.Type.GetType("System.String"));
			DT.Columns.Add("BusinessAddressState", System.Type.GetType("System.String"));
			DT.Columns.Add("BusinessAddressPostalCode", System.Type.GetType("System.String"));
			DT.Columns.Add("BusinessAddressCity", System.Type.GetType("System.String"));
			DT.Columns.Add("BusinessAddressStreet", System.Type.GetType("System.String"));
			DT.Columns.Add("BusinessTelephoneNumber", System.Type.GetType("System.String"));
			DT.Columns.Add("BusinessFaxNumber", System.Type.GetType("System.String"));
			DT.Columns.Add("PagerNumber", System.Type.GetType("System.String"));
			DT.Columns.Add("BusinessHomePage", System.Type.GetType("System.String"));
			// Left DBNull for contacts whose date is unset, because AddData then skips the
			// assignment.
			DT.Columns.Add("Birthday", System.Type.GetType("System.DateTime"));
			DT.Columns.Add("Anniversary", System.Type.GetType("System.DateTime"));
			DT.Columns.Add("User1", System.Type.GetType("System.String"));
			DT.Columns.Add("User2", System.Type.GetType("System.String"));
			DT.Columns.Add("User3", System.Type.GetType("System.String"));
			DT.Columns.Add("User4", System.Type.GetType("System.String"));
			RefreshFlag = false;
			// Refilled with the EntryIDs of the checked folders on every import, so FoldersColl
			// can later be passed to BlindSetFolders.
			pFoldersColl.Clear();
			System.Windows.Forms.TreeNode nd = null;
			// The ref argument is a throwaway local, as the root branch of AddDatarows overwrites
			// it.
			AddDatarows(ref DT, ref nd);
			if (pDS == null)
			{
				pDS = new System.Data.DataSet();
			}
			// Clear empties rows of tables already held but keeps them, so each call adds one more
			// table and the newest is last.
			pDS.Clear();
			// DT stays owned by pDS from here on; a later call builds a new table rather than
			// reusing this one.
			pDS.Tables.Add(DT);
			modGlobal.CursorDefault();
		}
		
		/// <summary>
		/// Returns true on the first match; an empty list gives false, so BlindCheckNodes then
		/// unchecks every folder node.
		/// </summary>
		private bool FindFolderInList(ref System.Collections.ArrayList Folders, string FolderName)
		{
			bool result_Renamed = false;
			// Exact, case-sensitive match; every entry must be a string or the foreach cast
			// throws.
			foreach (string sFolder in Folders)
			{
				if (sFolder == FolderName)
				{
					result_Renamed = true;
					break;
				}
			}
			return result_Renamed;
		}
		/// <summary>
		/// Folders is expected to hold EntryID strings in the form written to FoldersColl; it sets
		/// the check state of each node from that list.
		/// </summary>
		private void BlindCheckNodes(ref System.Collections.ArrayList Folders, ref System.Windows.Forms.TreeNode ParentNode)
		{
			Outlook.MAPIFolder fldX;
			System.Windows.Forms.TreeNode nodX;
			if (ParentNode == null)
			{
				foreach (System.Windows.Forms.TreeNode nodX_0 in TV.Nodes)
				{
					ParentNode = nodX_0;
					fldX = (Outlook.MAPIFolder) ParentNode.Tag;
					if (!(fldX == null))
					{
						// Every node with a folder is set, so folders missing from the list are
						// unchecked. Timer2 is not started here, so each assignment fires
						// TV_AfterCheck and a full recount.
						ParentNode.Checked = FindFolderInList(ref Folders, fldX.EntryID);
					}
					BlindCheckNodes(ref Folders, ref ParentNode);
				}
			}
			else
			{

				foreach (System.Windows.Forms.TreeNode nodX_1 in ParentNode.Nodes)
				{
					nodX = nodX_1;
					fldX = (Outlook.MAPIFolder) nodX.Tag;
					if (!(fldX == null))
					{
						nodX.Checked = FindFolderInList(ref Folders, fldX.EntryID);
					}
					BlindCheckNodes(ref Folders, ref nodX);
				}
			}
		}
		
		/// <summary>
		/// Works on the nodes already in the tree, so SelectContactFolder must have filled it
		/// first; then imports straight away without showing the dialog.
		/// </summary>
		public void BlindSetFolders(ref System.Collections.ArrayList Folders)
		{
			System.Windows.Forms.TreeNode nd = null;
			// Checking follows the EntryIDs, not the names, so a renamed folder is still matched.
			BlindCheckNodes(ref Folders, ref nd);
			// Runs whether or not any node matched; with no matches the DataSet gets an empty
			// table and FoldersColl ends up empty.
			GetDataset();
		}
	}
}
