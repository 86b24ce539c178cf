/*
 * A dialog that connects to a SharePoint server and lists the folders it returns as checked items,
 * so the caller can read back the ones left checked. The server name, user and password go to a
 * clsSharePoint when Get Folders is clicked, and the result fills the checked list. The caller may
 * preload the list with SetFolders, then after closing check bOK and read GetFolders. Two timers
 * each run once per enable: one sets focus after the first activation, and one recomputes button
 * and status state after a check changes. EnableControls ties the Import button, the default
 * button and the status text to the list's counts.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BulkMailer
{
	public class frmSelectSharePointFolder : System.Windows.Forms.Form
	{
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel0;
		private Janus.Windows.UI.Dock.UIPanel uiPanel1;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel1Container;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel2;
		private Janus.Windows.UI.Dock.UIPanel uiPanel3;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel3Container;
		private Janus.Windows.UI.Dock.UIPanel uiPanel4;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel4Container;
		private Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBar1;
		private System.Windows.Forms.Label label1;
		public Janus.Windows.GridEX.EditControls.EditBox txtSPServer;
		public Janus.Windows.GridEX.EditControls.EditBox txtSPUser;
		public Janus.Windows.GridEX.EditControls.EditBox txtSPPassword;
		private Janus.Windows.EditControls.UIButton cmdGetFolders;
		private Janus.Windows.EditControls.UIButton cmdImport;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private System.Windows.Forms.CheckedListBox ListBox1;
		private System.Windows.Forms.Timer timerEnableControls;
		private System.Windows.Forms.Label lblSPPassword;
		private System.Windows.Forms.Label lblSPUser;
		public Janus.Windows.EditControls.UICheckBox chkDefaultCredentials;
		private Janus.Windows.EditControls.UIButton cmdHelp;
		private System.Windows.Forms.Timer timer_activated;
		private Janus.Windows.UI.Dock.UIPanel uiPanel5;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel5Container;
		private Janus.Windows.EditControls.UICheckBox chkSaveSettings;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set true only by the Import click just before Close. A Cancel close leaves it false, so
		/// callers test it before using GetFolders.
		/// </summary>
		public bool bOK = false;
		/// <summary>
		/// Activated fires every time the window regains focus, so this flag limits the deferred
		/// focus step to the first activation.
		/// </summary>
		private bool bActivated = false;
		/// <summary>
		/// Created on the first Get Folders click and reused afterwards; its settings are
		/// overwritten on every click.
		/// </summary>
		private clsSharePoint SP = null;

		public frmSelectSharePointFolder()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSelectSharePointFolder));
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.chkDefaultCredentials = new Janus.Windows.EditControls.UICheckBox();
            this.txtSPPassword = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblSPPassword = new System.Windows.Forms.Label();
            this.txtSPUser = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblSPUser = new System.Windows.Forms.Label();
            this.txtSPServer = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uiPanel2 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanel3 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel3Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.ListBox1 = new System.Windows.Forms.CheckedListBox();
            this.uiPanel4 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel4Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdImport = new Janus.Windows.EditControls.UIButton();
            this.cmdGetFolders = new Janus.Windows.EditControls.UIButton();
            this.uiPanel5 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel5Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.chkSaveSettings = new Janus.Windows.EditControls.UICheckBox();
            this.uiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.timerEnableControls = new System.Windows.Forms.Timer(this.components);
            this.timer_activated = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
            this.uiPanel0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).BeginInit();
            this.uiPanel1.SuspendLayout();
            this.uiPanel1Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).BeginInit();
            this.uiPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).BeginInit();
            this.uiPanel3.SuspendLayout();
            this.uiPanel3Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel4)).BeginInit();
            this.uiPanel4.SuspendLayout();
            this.uiPanel4Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel5)).BeginInit();
            this.uiPanel5.SuspendLayout();
            this.uiPanel5Container.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.BackColorGradientAutoHideStrip = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(245)))), ((int)(((byte)(243)))));
            this.uiPanelManager1.BuiltInTextsData = resources.GetString("uiPanelManager1.BuiltInTextsData");
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible")));
            this.uiPanelManager1.DefaultPanelSettings.BorderCaption = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.BorderCaption")));
            this.uiPanelManager1.DefaultPanelSettings.CaptionHeight = ((int)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionHeight")));
            this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible")));
            this.uiPanelManager1.DefaultPanelSettings.CloseButtonVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CloseButtonVisible")));
            this.uiPanelManager1.DefaultPanelSettings.ImageSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.ImageSize")));
            this.uiPanelManager1.DefaultPanelSettings.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.LargeImageSize")));
            this.uiPanelManager1.DefaultPanelSettings.MaximumSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.MaximumSize")));
            this.uiPanelManager1.DefaultPanelSettings.MinimumSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.MinimumSize")));
            this.uiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle")));
            this.uiPanelManager1.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiPanelManager1.ImageList")));
            this.uiPanelManager1.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiPanelManager1.LargeImageList")));
            this.uiPanelManager1.LayoutStream = ((System.IO.Stream)(resources.GetObject("uiPanelManager1.LayoutStream")));
            this.uiPanelManager1.PanelPadding.Bottom = ((int)(resources.GetObject("uiPanelManager1.PanelPadding.Bottom")));
            this.uiPanelManager1.PanelPadding.Left = ((int)(resources.GetObject("uiPanelManager1.PanelPadding.Left")));
            this.uiPanelManager1.PanelPadding.Right = ((int)(resources.GetObject("uiPanelManager1.PanelPadding.Right")));
            this.uiPanelManager1.PanelPadding.Top = ((int)(resources.GetObject("uiPanelManager1.PanelPadding.Top")));
            this.uiPanelManager1.TabbedMdi = ((bool)(resources.GetObject("uiPanelManager1.TabbedMdi")));
            this.uiPanelManager1.TabbedMdiSettings.AllowDrag = ((bool)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.AllowDrag")));
            this.uiPanelManager1.TabbedMdiSettings.ImageSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.ImageSize")));
            this.uiPanelManager1.TabbedMdiSettings.MaxTabSize = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.MaxTabSize")));
            this.uiPanelManager1.TabbedMdiSettings.ShowCloseButton = ((bool)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.ShowCloseButton")));
            this.uiPanelManager1.TabbedMdiSettings.TabCaptionTrimming = ((System.Drawing.StringTrimming)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.TabCaptionTrimming")));
            this.uiPanelManager1.TabbedMdiSettings.UseFormIcons = ((bool)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.UseFormIcons")));
            this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom")));
            this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Left = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Left")));
            this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Right = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Right")));
            this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Top = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Top")));
            this.uiPanelManager1.UseThemes = ((bool)(resources.GetObject("uiPanelManager1.UseThemes")));
            uiPanel0.Id = new System.Guid("eada5d92-324c-4d31-9646-a99afc7d41b4");
            uiPanel0.StaticGroup = true;
            uiPanel1.Id = new System.Guid("6e4ba784-55a8-4694-a233-f3b2b20d8b48");
            uiPanel0.Panels.Add(uiPanel1);
            uiPanel2.Id = new System.Guid("782ebbd4-618f-4868-8874-e5a08ad55d39");
            uiPanel2.StaticGroup = true;
            uiPanel3.Id = new System.Guid("894d856e-c6f6-4de0-b79d-e49153d43735");
            uiPanel2.Panels.Add(uiPanel3);
            uiPanel4.Id = new System.Guid("96c5405e-0faf-44d4-b773-138600aaa94f");
            uiPanel2.Panels.Add(uiPanel4);
            uiPanel0.Panels.Add(uiPanel2);
            uiPanel5.Id = new System.Guid("1d36c6ea-da98-421d-851e-251015faaf22");
            uiPanel0.Panels.Add(uiPanel5);
            this.uiPanelManager1.Panels.Add(uiPanel0);
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("eada5d92-324c-4d31-9646-a99afc7d41b4"), Janus.Windows.UI.Dock.PanelGroupStyle.Outlook, Janus.Windows.UI.Dock.PanelDockStyle.Right, true, new System.Drawing.Size(298, 319), true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("6e4ba784-55a8-4694-a233-f3b2b20d8b48"), new System.Guid("eada5d92-324c-4d31-9646-a99afc7d41b4"), 128, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("782ebbd4-618f-4868-8874-e5a08ad55d39"), new System.Guid("eada5d92-324c-4d31-9646-a99afc7d41b4"), Janus.Windows.UI.Dock.PanelGroupStyle.TabGroup, true, 135, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("894d856e-c6f6-4de0-b79d-e49153d43735"), new System.Guid("782ebbd4-618f-4868-8874-e5a08ad55d39"), 198, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("96c5405e-0faf-44d4-b773-138600aaa94f"), new System.Guid("782ebbd4-618f-4868-8874-e5a08ad55d39"), 112, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("1d36c6ea-da98-421d-851e-251015faaf22"), new System.Guid("eada5d92-324c-4d31-9646-a99afc7d41b4"), 32, true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("eada5d92-324c-4d31-9646-a99afc7d41b4"), Janus.Windows.UI.Dock.PanelGroupStyle.Outlook, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("6e4ba784-55a8-4694-a233-f3b2b20d8b48"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("782ebbd4-618f-4868-8874-e5a08ad55d39"), Janus.Windows.UI.Dock.PanelGroupStyle.TabGroup, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("894d856e-c6f6-4de0-b79d-e49153d43735"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("96c5405e-0faf-44d4-b773-138600aaa94f"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("1d36c6ea-da98-421d-851e-251015faaf22"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            // 
            // uiPanel0
            // 
            this.uiPanel0.AccessibleDescription = resources.GetString("uiPanel0.AccessibleDescription");
            this.uiPanel0.AccessibleName = resources.GetString("uiPanel0.AccessibleName");
            this.uiPanel0.AllowOutlookButtonsResize = ((bool)(resources.GetObject("uiPanel0.AllowOutlookButtonsResize")));
            this.uiPanel0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel0.Anchor")));
            this.uiPanel0.AutoHide = ((bool)(resources.GetObject("uiPanel0.AutoHide")));
            this.uiPanel0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel0.BackgroundImage")));
            this.uiPanel0.CaptionHeight = ((int)(resources.GetObject("uiPanel0.CaptionHeight")));
            this.uiPanel0.Closed = ((bool)(resources.GetObject("uiPanel0.Closed")));
            this.uiPanel0.Enabled = ((bool)(resources.GetObject("uiPanel0.Enabled")));
            this.uiPanel0.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel0.Font")));
            this.uiPanel0.Icon = ((System.Drawing.Icon)(resources.GetObject("uiPanel0.Icon")));
            this.uiPanel0.Image = ((System.Drawing.Image)(resources.GetObject("uiPanel0.Image")));
            this.uiPanel0.ImageIndex = ((int)(resources.GetObject("uiPanel0.ImageIndex")));
            this.uiPanel0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel0.ImeMode")));
            this.uiPanel0.LargeIcon = ((System.Drawing.Icon)(resources.GetObject("uiPanel0.LargeIcon")));
            this.uiPanel0.LargeImage = ((System.Drawing.Image)(resources.GetObject("uiPanel0.LargeImage")));
            this.uiPanel0.LargeImageIndex = ((int)(resources.GetObject("uiPanel0.LargeImageIndex")));
            this.uiPanel0.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel0.Location")));
            this.uiPanel0.MaximumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel0.MaximumSize")));
            this.uiPanel0.MinimumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel0.MinimumSize")));
            this.uiPanel0.Name = "uiPanel0";
            this.uiPanel0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel0.RightToLeft")));
            this.uiPanel0.ShowOutlookNavigatorConfigureMenu = ((bool)(resources.GetObject("uiPanel0.ShowOutlookNavigatorConfigureMenu")));
            this.uiPanel0.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel0.Size")));
            this.uiPanel0.SplitterSize = ((int)(resources.GetObject("uiPanel0.SplitterSize")));
            this.uiPanel0.TabIndex = ((int)(resources.GetObject("uiPanel0.TabIndex")));
            this.uiPanel0.Text = resources.GetString("uiPanel0.Text");
            this.uiPanel0.Visible = ((bool)(resources.GetObject("uiPanel0.Visible")));
            this.uiPanel0.VisibleOutlookButtons = ((int)(resources.GetObject("uiPanel0.VisibleOutlookButtons")));
            // 
            // uiPanel1
            // 
            this.uiPanel1.AccessibleDescription = resources.GetString("uiPanel1.AccessibleDescription");
            this.uiPanel1.AccessibleName = resources.GetString("uiPanel1.AccessibleName");
            this.uiPanel1.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel1.Anchor")));
            this.uiPanel1.AutoHide = ((bool)(resources.GetObject("uiPanel1.AutoHide")));
            this.uiPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel1.BackgroundImage")));
            this.uiPanel1.CaptionHeight = ((int)(resources.GetObject("uiPanel1.CaptionHeight")));
            this.uiPanel1.Closed = ((bool)(resources.GetObject("uiPanel1.Closed")));
            this.uiPanel1.Enabled = ((bool)(resources.GetObject("uiPanel1.Enabled")));
            this.uiPanel1.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel1.Font")));
            this.uiPanel1.Icon = ((System.Drawing.Icon)(resources.GetObject("uiPanel1.Icon")));
            this.uiPanel1.Image = ((System.Drawing.Image)(resources.GetObject("uiPanel1.Image")));
            this.uiPanel1.ImageIndex = ((int)(resources.GetObject("uiPanel1.ImageIndex")));
            this.uiPanel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel1.ImeMode")));
            this.uiPanel1.InnerContainer = this.uiPanel1Container;
            this.uiPanel1.LargeIcon = ((System.Drawing.Icon)(resources.GetObject("uiPanel1.LargeIcon")));
            this.uiPanel1.LargeImage = ((System.Drawing.Image)(resources.GetObject("uiPanel1.LargeImage")));
            this.uiPanel1.LargeImageIndex = ((int)(resources.GetObject("uiPanel1.LargeImageIndex")));
            this.uiPanel1.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel1.Location")));
            this.uiPanel1.MaximumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel1.MaximumSize")));
            this.uiPanel1.MinimumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel1.MinimumSize")));
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel1.RightToLeft")));
            this.uiPanel1.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel1.Size")));
            this.uiPanel1.TabIndex = ((int)(resources.GetObject("uiPanel1.TabIndex")));
            this.uiPanel1.Text = resources.GetString("uiPanel1.Text");
            this.uiPanel1.Visible = ((bool)(resources.GetObject("uiPanel1.Visible")));
            // 
            // uiPanel1Container
            // 
            this.uiPanel1Container.AccessibleDescription = resources.GetString("uiPanel1Container.AccessibleDescription");
            this.uiPanel1Container.AccessibleName = resources.GetString("uiPanel1Container.AccessibleName");
            this.uiPanel1Container.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel1Container.Anchor")));
            this.uiPanel1Container.AutoScroll = ((bool)(resources.GetObject("uiPanel1Container.AutoScroll")));
            this.uiPanel1Container.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("uiPanel1Container.AutoScrollMargin")));
            this.uiPanel1Container.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("uiPanel1Container.AutoScrollMinSize")));
            this.uiPanel1Container.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel1Container.BackgroundImage")));
            this.uiPanel1Container.Controls.Add(this.chkDefaultCredentials);
            this.uiPanel1Container.Controls.Add(this.txtSPPassword);
            this.uiPanel1Container.Controls.Add(this.lblSPPassword);
            this.uiPanel1Container.Controls.Add(this.txtSPUser);
            this.uiPanel1Container.Controls.Add(this.lblSPUser);
            this.uiPanel1Container.Controls.Add(this.txtSPServer);
            this.uiPanel1Container.Controls.Add(this.label1);
            this.uiPanel1Container.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("uiPanel1Container.Dock")));
            this.uiPanel1Container.Enabled = ((bool)(resources.GetObject("uiPanel1Container.Enabled")));
            this.uiPanel1Container.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel1Container.Font")));
            this.uiPanel1Container.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel1Container.ImeMode")));
            this.uiPanel1Container.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel1Container.Location")));
            this.uiPanel1Container.Name = "uiPanel1Container";
            this.uiPanel1Container.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel1Container.RightToLeft")));
            this.uiPanel1Container.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel1Container.Size")));
            this.uiPanel1Container.TabIndex = ((int)(resources.GetObject("uiPanel1Container.TabIndex")));
            this.uiPanel1Container.Text = resources.GetString("uiPanel1Container.Text");
            this.uiPanel1Container.Visible = ((bool)(resources.GetObject("uiPanel1Container.Visible")));
            // 
            // chkDefaultCredentials
            // 
            this.chkDefaultCredentials.AccessibleDescription = resources.GetString("chkDefaultCredentials.AccessibleDescription");
            this.chkDefaultCredentials.AccessibleName = resources.GetString("chkDefaultCredentials.AccessibleName");
            this.chkDefaultCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDefaultCredentials.Anchor")));
            this.chkDefaultCredentials.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDefaultCredentials.BackgroundImage")));
            this.chkDefaultCredentials.Checked = true;
            this.chkDefaultCredentials.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDefaultCredentials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDefaultCredentials.Dock")));
            this.chkDefaultCredentials.Enabled = ((bool)(resources.GetObject("chkDefaultCredentials.Enabled")));
            this.chkDefaultCredentials.Font = ((System.Drawing.Font)(resources.GetObject("chkDefaultCredentials.Font")));
            this.chkDefaultCredentials.Icon = ((System.Drawing.Icon)(resources.GetObject("chkDefaultCredentials.Icon")));
            this.chkDefaultCredentials.Image = ((System.Drawing.Image)(resources.GetObject("chkDefaultCredentials.Image")));
            this.chkDefaultCredentials.ImageIndex = ((int)(resources.GetObject("chkDefaultCredentials.ImageIndex")));
            this.chkDefaultCredentials.ImageSize = ((System.Drawing.Size)(resources.GetObject("chkDefaultCredentials.ImageSize")));
            this.chkDefaultCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDefaultCredentials.ImeMode")));
            this.chkDefaultCredentials.Location = ((System.Drawing.Point)(resources.GetObject("chkDefaultCredentials.Location")));
            this.chkDefaultCredentials.Name = "chkDefaultCredentials";
            this.chkDefaultCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDefaultCredentials.RightToLeft")));
            this.chkDefaultCredentials.Size = ((System.Drawing.Size)(resources.GetObject("chkDefaultCredentials.Size")));
            this.chkDefaultCredentials.TabIndex = ((int)(resources.GetObject("chkDefaultCredentials.TabIndex")));
            this.chkDefaultCredentials.Text = resources.GetString("chkDefaultCredentials.Text");
            this.chkDefaultCredentials.UseThemes = ((bool)(resources.GetObject("chkDefaultCredentials.UseThemes")));
            this.chkDefaultCredentials.Visible = ((bool)(resources.GetObject("chkDefaultCredentials.Visible")));
            this.chkDefaultCredentials.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.chkDefaultCredentials.CheckedChanged += new System.EventHandler(this.chkDefaultCredentials_CheckedChanged);
            // 
            // txtSPPassword
            // 
            this.txtSPPassword.AccessibleDescription = resources.GetString("txtSPPassword.AccessibleDescription");
            this.txtSPPassword.AccessibleName = resources.GetString("txtSPPassword.AccessibleName");
            this.txtSPPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSPPassword.Anchor")));
            this.txtSPPassword.AutoScroll = ((bool)(resources.GetObject("txtSPPassword.AutoScroll")));
            this.txtSPPassword.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("txtSPPassword.AutoScrollMargin")));
            this.txtSPPassword.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("txtSPPassword.AutoScrollMinSize")));
            this.txtSPPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSPPassword.BackgroundImage")));
            this.txtSPPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSPPassword.Dock")));
            this.txtSPPassword.Enabled = ((bool)(resources.GetObject("txtSPPassword.Enabled")));
            this.txtSPPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtSPPassword.Font")));
            this.txtSPPassword.Image = ((System.Drawing.Image)(resources.GetObject("txtSPPassword.Image")));
            this.txtSPPassword.ImageIndex = ((int)(resources.GetObject("txtSPPassword.ImageIndex")));
            this.txtSPPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSPPassword.ImeMode")));
            this.txtSPPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtSPPassword.Location")));
            this.txtSPPassword.Name = "txtSPPassword";
            this.txtSPPassword.PasswordChar = '*';
            this.txtSPPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSPPassword.RightToLeft")));
            this.txtSPPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtSPPassword.Size")));
            this.txtSPPassword.TabIndex = ((int)(resources.GetObject("txtSPPassword.TabIndex")));
            this.txtSPPassword.Text = resources.GetString("txtSPPassword.Text");
            this.txtSPPassword.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txtSPPassword.Visible = ((bool)(resources.GetObject("txtSPPassword.Visible")));
            this.txtSPPassword.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // lblSPPassword
            // 
            this.lblSPPassword.AccessibleDescription = resources.GetString("lblSPPassword.AccessibleDescription");
            this.lblSPPassword.AccessibleName = resources.GetString("lblSPPassword.AccessibleName");
            this.lblSPPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSPPassword.Anchor")));
            this.lblSPPassword.AutoSize = ((bool)(resources.GetObject("lblSPPassword.AutoSize")));
            this.lblSPPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSPPassword.Dock")));
            this.lblSPPassword.Enabled = ((bool)(resources.GetObject("lblSPPassword.Enabled")));
            this.lblSPPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblSPPassword.Font")));
            this.lblSPPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblSPPassword.Image")));
            this.lblSPPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSPPassword.ImageAlign")));
            this.lblSPPassword.ImageIndex = ((int)(resources.GetObject("lblSPPassword.ImageIndex")));
            this.lblSPPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSPPassword.ImeMode")));
            this.lblSPPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblSPPassword.Location")));
            this.lblSPPassword.Name = "lblSPPassword";
            this.lblSPPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSPPassword.RightToLeft")));
            this.lblSPPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblSPPassword.Size")));
            this.lblSPPassword.TabIndex = ((int)(resources.GetObject("lblSPPassword.TabIndex")));
            this.lblSPPassword.Text = resources.GetString("lblSPPassword.Text");
            this.lblSPPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSPPassword.TextAlign")));
            this.lblSPPassword.Visible = ((bool)(resources.GetObject("lblSPPassword.Visible")));
            // 
            // txtSPUser
            // 
            this.txtSPUser.AccessibleDescription = resources.GetString("txtSPUser.AccessibleDescription");
            this.txtSPUser.AccessibleName = resources.GetString("txtSPUser.AccessibleName");
            this.txtSPUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSPUser.Anchor")));
            this.txtSPUser.AutoScroll = ((bool)(resources.GetObject("txtSPUser.AutoScroll")));
            this.txtSPUser.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("txtSPUser.AutoScrollMargin")));
            this.txtSPUser.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("txtSPUser.AutoScrollMinSize")));
            this.txtSPUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSPUser.BackgroundImage")));
            this.txtSPUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSPUser.Dock")));
            this.txtSPUser.Enabled = ((bool)(resources.GetObject("txtSPUser.Enabled")));
            this.txtSPUser.Font = ((System.Drawing.Font)(resources.GetObject("txtSPUser.Font")));
            this.txtSPUser.Image = ((System.Drawing.Image)(resources.GetObject("txtSPUser.Image")));
            this.txtSPUser.ImageIndex = ((int)(resources.GetObject("txtSPUser.ImageIndex")));
            this.txtSPUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSPUser.ImeMode")));
            this.txtSPUser.Location = ((System.Drawing.Point)(resources.GetObject("txtSPUser.Location")));
            this.txtSPUser.Name = "txtSPUser";
            this.txtSPUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSPUser.RightToLeft")));
            this.txtSPUser.Size = ((System.Drawing.Size)(resources.GetObject("txtSPUser.Size")));
            this.txtSPUser.TabIndex = ((int)(resources.GetObject("txtSPUser.TabIndex")));
            this.txtSPUser.Text = resources.GetString("txtSPUser.Text");
            this.txtSPUser.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txtSPUser.Visible = ((bool)(resources.GetObject("txtSPUser.Visible")));
            this.txtSPUser.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // lblSPUser
            // 
            this.lblSPUser.AccessibleDescription = resources.GetString("lblSPUser.AccessibleDescription");
            this.lblSPUser.AccessibleName = resources.GetString("lblSPUser.AccessibleName");
            this.lblSPUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSPUser.Anchor")));
            this.lblSPUser.AutoSize = ((bool)(resources.GetObject("lblSPUser.AutoSize")));
            this.lblSPUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSPUser.Dock")));
            this.lblSPUser.Enabled = ((bool)(resources.GetObject("lblSPUser.Enabled")));
            this.lblSPUser.Font = ((System.Drawing.Font)(resources.GetObject("lblSPUser.Font")));
            this.lblSPUser.Image = ((System.Drawing.Image)(resources.GetObject("lblSPUser.Image")));
            this.lblSPUser.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSPUser.ImageAlign")));
            this.lblSPUser.ImageIndex = ((int)(resources.GetObject("lblSPUser.ImageIndex")));
            this.lblSPUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSPUser.ImeMode")));
            this.lblSPUser.Location = ((System.Drawing.Point)(resources.GetObject("lblSPUser.Location")));
            this.lblSPUser.Name = "lblSPUser";
            this.lblSPUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSPUser.RightToLeft")));
            this.lblSPUser.Size = ((System.Drawing.Size)(resources.GetObject("lblSPUser.Size")));
            this.lblSPUser.TabIndex = ((int)(resources.GetObject("lblSPUser.TabIndex")));
            this.lblSPUser.Text = resources.GetString("lblSPUser.Text");
            this.lblSPUser.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSPUser.TextAlign")));
            this.lblSPUser.Visible = ((bool)(resources.GetObject("lblSPUser.Visible")));
            // 
            // txtSPServer
            // 
            this.txtSPServer.AccessibleDescription = resources.GetString("txtSPServer.AccessibleDescription");
            this.txtSPServer.AccessibleName = resources.GetString("txtSPServer.AccessibleName");
            this.txtSPServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSPServer.Anchor")));
            this.txtSPServer.AutoScroll = ((bool)(resources.GetObject("txtSPServer.AutoScroll")));
            this.txtSPServer.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("txtSPServer.AutoScrollMargin")));
            this.txtSPServer.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("txtSPServer.AutoScrollMinSize")));
            this.txtSPServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSPServer.BackgroundImage")));
            this.txtSPServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSPServer.Dock")));
            this.txtSPServer.Enabled = ((bool)(resources.GetObject("txtSPServer.Enabled")));
            this.txtSPServer.Font = ((System.Drawing.Font)(resources.GetObject("txtSPServer.Font")));
            this.txtSPServer.Image = ((System.Drawing.Image)(resources.GetObject("txtSPServer.Image")));
            this.txtSPServer.ImageIndex = ((int)(resources.GetObject("txtSPServer.ImageIndex")));
            this.txtSPServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSPServer.ImeMode")));
            this.txtSPServer.Location = ((System.Drawing.Point)(resources.GetObject("txtSPServer.Location")));
            this.txtSPServer.Name = "txtSPServer";
            this.txtSPServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSPServer.RightToLeft")));
            this.txtSPServer.Size = ((System.Drawing.Size)(resources.GetObject("txtSPServer.Size")));
            this.txtSPServer.TabIndex = ((int)(resources.GetObject("txtSPServer.TabIndex")));
            this.txtSPServer.Text = resources.GetString("txtSPServer.Text");
            this.txtSPServer.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txtSPServer.Visible = ((bool)(resources.GetObject("txtSPServer.Visible")));
            this.txtSPServer.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // uiPanel2
            // 
            this.uiPanel2.AccessibleDescription = resources.GetString("uiPanel2.AccessibleDescription");
            this.uiPanel2.AccessibleName = resources.GetString("uiPanel2.AccessibleName");
            this.uiPanel2.AllowOutlookButtonsResize = ((bool)(resources.GetObject("uiPanel2.AllowOutlookButtonsResize")));
            this.uiPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel2.Anchor")));
            this.uiPanel2.AutoHide = ((bool)(resources.GetObject("uiPanel2.AutoHide")));
            this.uiPanel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel2.BackgroundImage")));
            this.uiPanel2.CaptionHeight = ((int)(resources.GetObject("uiPanel2.CaptionHeight")));
            this.uiPanel2.Closed = ((bool)(resources.GetObject("uiPanel2.Closed")));
            this.uiPanel2.Enabled = ((bool)(resources.GetObject("uiPanel2.Enabled")));
            this.uiPanel2.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel2.Font")));
            this.uiPanel2.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.TabGroup;
            this.uiPanel2.Icon = ((System.Drawing.Icon)(resources.GetObject("uiPanel2.Icon")));
            this.uiPanel2.Image = ((System.Drawing.Image)(resources.GetObject("uiPanel2.Image")));
            this.uiPanel2.ImageIndex = ((int)(resources.GetObject("uiPanel2.ImageIndex")));
            this.uiPanel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel2.ImeMode")));
            this.uiPanel2.LargeIcon = ((System.Drawing.Icon)(resources.GetObject("uiPanel2.LargeIcon")));
            this.uiPanel2.LargeImage = ((System.Drawing.Image)(resources.GetObject("uiPanel2.LargeImage")));
            this.uiPanel2.LargeImageIndex = ((int)(resources.GetObject("uiPanel2.LargeImageIndex")));
            this.uiPanel2.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel2.Location")));
            this.uiPanel2.MaximumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel2.MaximumSize")));
            this.uiPanel2.MinimumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel2.MinimumSize")));
            this.uiPanel2.Name = "uiPanel2";
            this.uiPanel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel2.RightToLeft")));
            this.uiPanel2.ShowOutlookNavigatorConfigureMenu = ((bool)(resources.GetObject("uiPanel2.ShowOutlookNavigatorConfigureMenu")));
            this.uiPanel2.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel2.Size")));
            this.uiPanel2.SplitterSize = ((int)(resources.GetObject("uiPanel2.SplitterSize")));
            this.uiPanel2.TabIndex = ((int)(resources.GetObject("uiPanel2.TabIndex")));
            this.uiPanel2.Text = resources.GetString("uiPanel2.Text");
            this.uiPanel2.Visible = ((bool)(resources.GetObject("uiPanel2.Visible")));
            this.uiPanel2.VisibleOutlookButtons = ((int)(resources.GetObject("uiPanel2.VisibleOutlookButtons")));
            // 
            // uiPanel3
            // 
            this.uiPanel3.AccessibleDescription = resources.GetString("uiPanel3.AccessibleDescription");
            this.uiPanel3.AccessibleName = resources.GetString("uiPanel3.AccessibleName");
            this.uiPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel3.Anchor")));
            this.uiPanel3.AutoHide = ((bool)(resources.GetObject("uiPanel3.AutoHide")));
            this.uiPanel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel3.BackgroundImage")));
            this.uiPanel3.CaptionHeight = ((int)(resources.GetObject("uiPanel3.CaptionHeight")));
            this.uiPanel3.Closed = ((bool)(resources.GetObject("uiPanel3.Closed")));
            this.uiPanel3.Enabled = ((bool)(resources.GetObject("uiPanel3.Enabled")));
            this.uiPanel3.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel3.Font")));
            this.uiPanel3.Icon = ((System.Drawing.Icon)(resources.GetObject("uiPanel3.Icon")));
            this.uiPanel3.Image = ((System.Drawing.Image)(resources.GetObject("uiPanel3.Image")));
            this.uiPanel3.ImageIndex = ((int)(resources.GetObject("uiPanel3.ImageIndex")));
            this.uiPanel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel3.ImeMode")));
            this.uiPanel3.InnerContainer = this.uiPanel3Container;
            this.uiPanel3.LargeIcon = ((System.Drawing.Icon)(resources.GetObject("uiPanel3.LargeIcon")));
            this.uiPanel3.LargeImage = ((System.Drawing.Image)(resources.GetObject("uiPanel3.LargeImage")));
            this.uiPanel3.LargeImageIndex = ((int)(resources.GetObject("uiPanel3.LargeImageIndex")));
            this.uiPanel3.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel3.Location")));
            this.uiPanel3.MaximumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel3.MaximumSize")));
            this.uiPanel3.MinimumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel3.MinimumSize")));
            this.uiPanel3.Name = "uiPanel3";
            this.uiPanel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel3.RightToLeft")));
            this.uiPanel3.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel3.Size")));
            this.uiPanel3.TabIndex = ((int)(resources.GetObject("uiPanel3.TabIndex")));
            this.uiPanel3.Text = resources.GetString("uiPanel3.Text");
            this.uiPanel3.Visible = ((bool)(resources.GetObject("uiPanel3.Visible")));
            // 
            // uiPanel3Container
            // 
            this.uiPanel3Container.AccessibleDescription = resources.GetString("uiPanel3Container.AccessibleDescription");
            this.uiPanel3Container.AccessibleName = resources.GetString("uiPanel3Container.AccessibleName");
            this.uiPanel3Container.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel3Container.Anchor")));
            this.uiPanel3Container.AutoScroll = ((bool)(resources.GetObject("uiPanel3Container.AutoScroll")));
            this.uiPanel3Container.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("uiPanel3Container.AutoScrollMargin")));
            this.uiPanel3Container.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("uiPanel3Container.AutoScrollMinSize")));
            this.uiPanel3Container.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel3Container.BackgroundImage")));
            this.uiPanel3Container.Controls.Add(this.ListBox1);
            this.uiPanel3Container.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("uiPanel3Container.Dock")));
            this.uiPanel3Container.Enabled = ((bool)(resources.GetObject("uiPanel3Container.Enabled")));
            this.uiPanel3Container.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel3Container.Font")));
            this.uiPanel3Container.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel3Container.ImeMode")));
            this.uiPanel3Container.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel3Container.Location")));
            this.uiPanel3Container.Name = "uiPanel3Container";
            this.uiPanel3Container.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel3Container.RightToLeft")));
            this.uiPanel3Container.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel3Container.Size")));
            this.uiPanel3Container.TabIndex = ((int)(resources.GetObject("uiPanel3Container.TabIndex")));
            this.uiPanel3Container.Text = resources.GetString("uiPanel3Container.Text");
            this.uiPanel3Container.Visible = ((bool)(resources.GetObject("uiPanel3Container.Visible")));
            // 
            // ListBox1
            // 
            this.ListBox1.AccessibleDescription = resources.GetString("ListBox1.AccessibleDescription");
            this.ListBox1.AccessibleName = resources.GetString("ListBox1.AccessibleName");
            this.ListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ListBox1.Anchor")));
            this.ListBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ListBox1.BackgroundImage")));
            this.ListBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListBox1.ColumnWidth = ((int)(resources.GetObject("ListBox1.ColumnWidth")));
            this.ListBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ListBox1.Dock")));
            this.ListBox1.Enabled = ((bool)(resources.GetObject("ListBox1.Enabled")));
            this.ListBox1.Font = ((System.Drawing.Font)(resources.GetObject("ListBox1.Font")));
            this.ListBox1.HorizontalExtent = ((int)(resources.GetObject("ListBox1.HorizontalExtent")));
            this.ListBox1.HorizontalScrollbar = ((bool)(resources.GetObject("ListBox1.HorizontalScrollbar")));
            this.ListBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ListBox1.ImeMode")));
            this.ListBox1.IntegralHeight = ((bool)(resources.GetObject("ListBox1.IntegralHeight")));
            this.ListBox1.Location = ((System.Drawing.Point)(resources.GetObject("ListBox1.Location")));
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ListBox1.RightToLeft")));
            this.ListBox1.ScrollAlwaysVisible = ((bool)(resources.GetObject("ListBox1.ScrollAlwaysVisible")));
            this.ListBox1.Size = ((System.Drawing.Size)(resources.GetObject("ListBox1.Size")));
            this.ListBox1.TabIndex = ((int)(resources.GetObject("ListBox1.TabIndex")));
            this.ListBox1.Visible = ((bool)(resources.GetObject("ListBox1.Visible")));
            this.ListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListBox1_ItemCheck);
            // 
            // uiPanel4
            // 
            this.uiPanel4.AccessibleDescription = resources.GetString("uiPanel4.AccessibleDescription");
            this.uiPanel4.AccessibleName = resources.GetString("uiPanel4.AccessibleName");
            this.uiPanel4.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel4.Anchor")));
            this.uiPanel4.AutoHide = ((bool)(resources.GetObject("uiPanel4.AutoHide")));
            this.uiPanel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel4.BackgroundImage")));
            this.uiPanel4.CaptionHeight = ((int)(resources.GetObject("uiPanel4.CaptionHeight")));
            this.uiPanel4.Closed = ((bool)(resources.GetObject("uiPanel4.Closed")));
            this.uiPanel4.Enabled = ((bool)(resources.GetObject("uiPanel4.Enabled")));
            this.uiPanel4.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel4.Font")));
            this.uiPanel4.Icon = ((System.Drawing.Icon)(resources.GetObject("uiPanel4.Icon")));
            this.uiPanel4.Image = ((System.Drawing.Image)(resources.GetObject("uiPanel4.Image")));
            this.uiPanel4.ImageIndex = ((int)(resources.GetObject("uiPanel4.ImageIndex")));
            this.uiPanel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel4.ImeMode")));
            this.uiPanel4.InnerContainer = this.uiPanel4Container;
            this.uiPanel4.LargeIcon = ((System.Drawing.Icon)(resources.GetObject("uiPanel4.LargeIcon")));
            this.uiPanel4.LargeImage = ((System.Drawing.Image)(resources.GetObject("uiPanel4.LargeImage")));
            this.uiPanel4.LargeImageIndex = ((int)(resources.GetObject("uiPanel4.LargeImageIndex")));
            this.uiPanel4.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel4.Location")));
            this.uiPanel4.MaximumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel4.MaximumSize")));
            this.uiPanel4.MinimumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel4.MinimumSize")));
            this.uiPanel4.Name = "uiPanel4";
            this.uiPanel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel4.RightToLeft")));
            this.uiPanel4.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel4.Size")));
            this.uiPanel4.TabIndex = ((int)(resources.GetObject("uiPanel4.TabIndex")));
            this.uiPanel4.Text = resources.GetString("uiPanel4.Text");
            this.uiPanel4.Visible = ((bool)(resources.GetObject("uiPanel4.Visible")));
            // 
            // uiPanel4Container
            // 
            this.uiPanel4Container.AccessibleDescription = resources.GetString("uiPanel4Container.AccessibleDescription");
            this.uiPanel4Container.AccessibleName = resources.GetString("uiPanel4Container.AccessibleName");
            this.uiPanel4Container.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel4Container.Anchor")));
            this.uiPanel4Container.AutoScroll = ((bool)(resources.GetObject("uiPanel4Container.AutoScroll")));
            this.uiPanel4Container.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("uiPanel4Container.AutoScrollMargin")));
            this.uiPanel4Container.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("uiPanel4Container.AutoScrollMinSize")));
            this.uiPanel4Container.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel4Container.BackgroundImage")));
            this.uiPanel4Container.Controls.Add(this.cmdHelp);
            this.uiPanel4Container.Controls.Add(this.cmdCancel);
            this.uiPanel4Container.Controls.Add(this.cmdImport);
            this.uiPanel4Container.Controls.Add(this.cmdGetFolders);
            this.uiPanel4Container.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("uiPanel4Container.Dock")));
            this.uiPanel4Container.Enabled = ((bool)(resources.GetObject("uiPanel4Container.Enabled")));
            this.uiPanel4Container.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel4Container.Font")));
            this.uiPanel4Container.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel4Container.ImeMode")));
            this.uiPanel4Container.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel4Container.Location")));
            this.uiPanel4Container.Name = "uiPanel4Container";
            this.uiPanel4Container.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel4Container.RightToLeft")));
            this.uiPanel4Container.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel4Container.Size")));
            this.uiPanel4Container.TabIndex = ((int)(resources.GetObject("uiPanel4Container.TabIndex")));
            this.uiPanel4Container.Text = resources.GetString("uiPanel4Container.Text");
            this.uiPanel4Container.Visible = ((bool)(resources.GetObject("uiPanel4Container.Visible")));
            // 
            // cmdHelp
            // 
            this.cmdHelp.AccessibleDescription = resources.GetString("cmdHelp.AccessibleDescription");
            this.cmdHelp.AccessibleName = resources.GetString("cmdHelp.AccessibleName");
            this.cmdHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdHelp.Anchor")));
            this.cmdHelp.AssociatedUICommand = resources.GetString("cmdHelp.AssociatedUICommand");
            this.cmdHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdHelp.BackgroundImage")));
            this.cmdHelp.DisabledImageIndex = ((int)(resources.GetObject("cmdHelp.DisabledImageIndex")));
            this.cmdHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdHelp.Dock")));
            this.cmdHelp.Enabled = ((bool)(resources.GetObject("cmdHelp.Enabled")));
            this.cmdHelp.Font = ((System.Drawing.Font)(resources.GetObject("cmdHelp.Font")));
            this.cmdHelp.HotImageIndex = ((int)(resources.GetObject("cmdHelp.HotImageIndex")));
            this.cmdHelp.ImageIndex = ((int)(resources.GetObject("cmdHelp.ImageIndex")));
            this.cmdHelp.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdHelp.ImageSize")));
            this.cmdHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdHelp.ImeMode")));
            this.cmdHelp.Location = ((System.Drawing.Point)(resources.GetObject("cmdHelp.Location")));
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.PressedImageIndex = ((int)(resources.GetObject("cmdHelp.PressedImageIndex")));
            this.cmdHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdHelp.RightToLeft")));
            this.cmdHelp.Size = ((System.Drawing.Size)(resources.GetObject("cmdHelp.Size")));
            this.cmdHelp.TabIndex = ((int)(resources.GetObject("cmdHelp.TabIndex")));
            this.cmdHelp.Text = resources.GetString("cmdHelp.Text");
            this.cmdHelp.ToolTipText = resources.GetString("cmdHelp.ToolTipText");
            this.cmdHelp.UseThemes = ((bool)(resources.GetObject("cmdHelp.UseThemes")));
            this.cmdHelp.Visible = ((bool)(resources.GetObject("cmdHelp.Visible")));
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.AccessibleDescription = resources.GetString("cmdCancel.AccessibleDescription");
            this.cmdCancel.AccessibleName = resources.GetString("cmdCancel.AccessibleName");
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdCancel.Anchor")));
            this.cmdCancel.AssociatedUICommand = resources.GetString("cmdCancel.AssociatedUICommand");
            this.cmdCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundImage")));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.DisabledImageIndex = ((int)(resources.GetObject("cmdCancel.DisabledImageIndex")));
            this.cmdCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdCancel.Dock")));
            this.cmdCancel.Enabled = ((bool)(resources.GetObject("cmdCancel.Enabled")));
            this.cmdCancel.Font = ((System.Drawing.Font)(resources.GetObject("cmdCancel.Font")));
            this.cmdCancel.HotImageIndex = ((int)(resources.GetObject("cmdCancel.HotImageIndex")));
            this.cmdCancel.ImageIndex = ((int)(resources.GetObject("cmdCancel.ImageIndex")));
            this.cmdCancel.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdCancel.ImageSize")));
            this.cmdCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdCancel.ImeMode")));
            this.cmdCancel.Location = ((System.Drawing.Point)(resources.GetObject("cmdCancel.Location")));
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.PressedImageIndex = ((int)(resources.GetObject("cmdCancel.PressedImageIndex")));
            this.cmdCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdCancel.RightToLeft")));
            this.cmdCancel.Size = ((System.Drawing.Size)(resources.GetObject("cmdCancel.Size")));
            this.cmdCancel.TabIndex = ((int)(resources.GetObject("cmdCancel.TabIndex")));
            this.cmdCancel.Text = resources.GetString("cmdCancel.Text");
            this.cmdCancel.ToolTipText = resources.GetString("cmdCancel.ToolTipText");
            this.cmdCancel.UseThemes = ((bool)(resources.GetObject("cmdCancel.UseThemes")));
            this.cmdCancel.Visible = ((bool)(resources.GetObject("cmdCancel.Visible")));
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdImport
            // 
            this.cmdImport.AccessibleDescription = resources.GetString("cmdImport.AccessibleDescription");
            this.cmdImport.AccessibleName = resources.GetString("cmdImport.AccessibleName");
            this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdImport.Anchor")));
            this.cmdImport.AssociatedUICommand = resources.GetString("cmdImport.AssociatedUICommand");
            this.cmdImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdImport.BackgroundImage")));
            this.cmdImport.DisabledImageIndex = ((int)(resources.GetObject("cmdImport.DisabledImageIndex")));
            this.cmdImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdImport.Dock")));
            this.cmdImport.Enabled = ((bool)(resources.GetObject("cmdImport.Enabled")));
            this.cmdImport.Font = ((System.Drawing.Font)(resources.GetObject("cmdImport.Font")));
            this.cmdImport.HotImageIndex = ((int)(resources.GetObject("cmdImport.HotImageIndex")));
            this.cmdImport.ImageIndex = ((int)(resources.GetObject("cmdImport.ImageIndex")));
            this.cmdImport.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdImport.ImageSize")));
            this.cmdImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdImport.ImeMode")));
            this.cmdImport.Location = ((System.Drawing.Point)(resources.GetObject("cmdImport.Location")));
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.PressedImageIndex = ((int)(resources.GetObject("cmdImport.PressedImageIndex")));
            this.cmdImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdImport.RightToLeft")));
            this.cmdImport.Size = ((System.Drawing.Size)(resources.GetObject("cmdImport.Size")));
            this.cmdImport.TabIndex = ((int)(resources.GetObject("cmdImport.TabIndex")));
            this.cmdImport.Text = resources.GetString("cmdImport.Text");
            this.cmdImport.ToolTipText = resources.GetString("cmdImport.ToolTipText");
            this.cmdImport.UseThemes = ((bool)(resources.GetObject("cmdImport.UseThemes")));
            this.cmdImport.Visible = ((bool)(resources.GetObject("cmdImport.Visible")));
            this.cmdImport.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdGetFolders
            // 
            this.cmdGetFolders.AccessibleDescription = resources.GetString("cmdGetFolders.AccessibleDescription");
            this.cmdGetFolders.AccessibleName = resources.GetString("cmdGetFolders.AccessibleName");
            this.cmdGetFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdGetFolders.Anchor")));
            this.cmdGetFolders.AssociatedUICommand = resources.GetString("cmdGetFolders.AssociatedUICommand");
            this.cmdGetFolders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdGetFolders.BackgroundImage")));
            this.cmdGetFolders.DisabledImageIndex = ((int)(resources.GetObject("cmdGetFolders.DisabledImageIndex")));
            this.cmdGetFolders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdGetFolders.Dock")));
            this.cmdGetFolders.Enabled = ((bool)(resources.GetObject("cmdGetFolders.Enabled")));
            this.cmdGetFolders.Font = ((System.Drawing.Font)(resources.GetObject("cmdGetFolders.Font")));
            this.cmdGetFolders.HotImageIndex = ((int)(resources.GetObject("cmdGetFolders.HotImageIndex")));
            this.cmdGetFolders.ImageIndex = ((int)(resources.GetObject("cmdGetFolders.ImageIndex")));
            this.cmdGetFolders.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdGetFolders.ImageSize")));
            this.cmdGetFolders.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdGetFolders.ImeMode")));
            this.cmdGetFolders.Location = ((System.Drawing.Point)(resources.GetObject("cmdGetFolders.Location")));
            this.cmdGetFolders.Name = "cmdGetFolders";
            this.cmdGetFolders.PressedImageIndex = ((int)(resources.GetObject("cmdGetFolders.PressedImageIndex")));
            this.cmdGetFolders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdGetFolders.RightToLeft")));
            this.cmdGetFolders.Size = ((System.Drawing.Size)(resources.GetObject("cmdGetFolders.Size")));
            this.cmdGetFolders.TabIndex = ((int)(resources.GetObject("cmdGetFolders.TabIndex")));
            this.cmdGetFolders.Text = resources.GetString("cmdGetFolders.Text");
            this.cmdGetFolders.ToolTipText = resources.GetString("cmdGetFolders.ToolTipText");
            this.cmdGetFolders.UseThemes = ((bool)(resources.GetObject("cmdGetFolders.UseThemes")));
            this.cmdGetFolders.Visible = ((bool)(resources.GetObject("cmdGetFolders.Visible")));
            this.cmdGetFolders.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmdGetFolders.Click += new System.EventHandler(this.cmdGetFolders_Click);
            // 
            // uiPanel5
            // 
            this.uiPanel5.AccessibleDescription = resources.GetString("uiPanel5.AccessibleDescription");
            this.uiPanel5.AccessibleName = resources.GetString("uiPanel5.AccessibleName");
            this.uiPanel5.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel5.Anchor")));
            this.uiPanel5.AutoHide = ((bool)(resources.GetObject("uiPanel5.AutoHide")));
            this.uiPanel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel5.BackgroundImage")));
            this.uiPanel5.CaptionHeight = ((int)(resources.GetObject("uiPanel5.CaptionHeight")));
            this.uiPanel5.Closed = ((bool)(resources.GetObject("uiPanel5.Closed")));
            this.uiPanel5.Enabled = ((bool)(resources.GetObject("uiPanel5.Enabled")));
            this.uiPanel5.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel5.Font")));
            this.uiPanel5.Icon = ((System.Drawing.Icon)(resources.GetObject("uiPanel5.Icon")));
            this.uiPanel5.Image = ((System.Drawing.Image)(resources.GetObject("uiPanel5.Image")));
            this.uiPanel5.ImageIndex = ((int)(resources.GetObject("uiPanel5.ImageIndex")));
            this.uiPanel5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel5.ImeMode")));
            this.uiPanel5.InnerContainer = this.uiPanel5Container;
            this.uiPanel5.LargeIcon = ((System.Drawing.Icon)(resources.GetObject("uiPanel5.LargeIcon")));
            this.uiPanel5.LargeImage = ((System.Drawing.Image)(resources.GetObject("uiPanel5.LargeImage")));
            this.uiPanel5.LargeImageIndex = ((int)(resources.GetObject("uiPanel5.LargeImageIndex")));
            this.uiPanel5.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel5.Location")));
            this.uiPanel5.MaximumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel5.MaximumSize")));
            this.uiPanel5.MinimumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel5.MinimumSize")));
            this.uiPanel5.Name = "uiPanel5";
            this.uiPanel5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel5.RightToLeft")));
            this.uiPanel5.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel5.Size")));
            this.uiPanel5.TabIndex = ((int)(resources.GetObject("uiPanel5.TabIndex")));
            this.uiPanel5.Text = resources.GetString("uiPanel5.Text");
            this.uiPanel5.Visible = ((bool)(resources.GetObject("uiPanel5.Visible")));
            // 
            // uiPanel5Container
            // 
            this.uiPanel5Container.AccessibleDescription = resources.GetString("uiPanel5Container.AccessibleDescription");
            this.uiPanel5Container.AccessibleName = resources.GetString("uiPanel5Container.AccessibleName");
            this.uiPanel5Container.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel5Container.Anchor")));
            this.uiPanel5Container.AutoScroll = ((bool)(resources.GetObject("uiPanel5Container.AutoScroll")));
            this.uiPanel5Container.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("uiPanel5Container.AutoScrollMargin")));
            this.uiPanel5Container.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("uiPanel5Container.AutoScrollMinSize")));
            this.uiPanel5Container.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel5Container.BackgroundImage")));
            this.uiPanel5Container.Controls.Add(this.chkSaveSettings);
            this.uiPanel5Container.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("uiPanel5Container.Dock")));
            this.uiPanel5Container.Enabled = ((bool)(resources.GetObject("uiPanel5Container.Enabled")));
            this.uiPanel5Container.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel5Container.Font")));
            this.uiPanel5Container.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel5Container.ImeMode")));
            this.uiPanel5Container.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel5Container.Location")));
            this.uiPanel5Container.Name = "uiPanel5Container";
            this.uiPanel5Container.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel5Container.RightToLeft")));
            this.uiPanel5Container.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel5Container.Size")));
            this.uiPanel5Container.TabIndex = ((int)(resources.GetObject("uiPanel5Container.TabIndex")));
            this.uiPanel5Container.Text = resources.GetString("uiPanel5Container.Text");
            this.uiPanel5Container.Visible = ((bool)(resources.GetObject("uiPanel5Container.Visible")));
            // 
            // chkSaveSettings
            // 
            this.chkSaveSettings.AccessibleDescription = resources.GetString("chkSaveSettings.AccessibleDescription");
            this.chkSaveSettings.AccessibleName = resources.GetString("chkSaveSettings.AccessibleName");
            this.chkSaveSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSaveSettings.Anchor")));
            this.chkSaveSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSaveSettings.BackgroundImage")));
            this.chkSaveSettings.Checked = true;
            this.chkSaveSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaveSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSaveSettings.Dock")));
            this.chkSaveSettings.Enabled = ((bool)(resources.GetObject("chkSaveSettings.Enabled")));
            this.chkSaveSettings.Font = ((System.Drawing.Font)(resources.GetObject("chkSaveSettings.Font")));
            this.chkSaveSettings.Icon = ((System.Drawing.Icon)(resources.GetObject("chkSaveSettings.Icon")));
            this.chkSaveSettings.Image = ((System.Drawing.Image)(resources.GetObject("chkSaveSettings.Image")));
            this.chkSaveSettings.ImageIndex = ((int)(resources.GetObject("chkSaveSettings.ImageIndex")));
            this.chkSaveSettings.ImageSize = ((System.Drawing.Size)(resources.GetObject("chkSaveSettings.ImageSize")));
            this.chkSaveSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSaveSettings.ImeMode")));
            this.chkSaveSettings.Location = ((System.Drawing.Point)(resources.GetObject("chkSaveSettings.Location")));
            this.chkSaveSettings.Name = "chkSaveSettings";
            this.chkSaveSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSaveSettings.RightToLeft")));
            this.chkSaveSettings.Size = ((System.Drawing.Size)(resources.GetObject("chkSaveSettings.Size")));
            this.chkSaveSettings.TabIndex = ((int)(resources.GetObject("chkSaveSettings.TabIndex")));
            this.chkSaveSettings.Text = resources.GetString("chkSaveSettings.Text");
            this.chkSaveSettings.UseThemes = ((bool)(resources.GetObject("chkSaveSettings.UseThemes")));
            this.chkSaveSettings.Visible = ((bool)(resources.GetObject("chkSaveSettings.Visible")));
            this.chkSaveSettings.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // uiStatusBar1
            // 
            this.uiStatusBar1.AccessibleDescription = resources.GetString("uiStatusBar1.AccessibleDescription");
            this.uiStatusBar1.AccessibleName = resources.GetString("uiStatusBar1.AccessibleName");
            this.uiStatusBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiStatusBar1.Anchor")));
            this.uiStatusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiStatusBar1.BackgroundImage")));
            this.uiStatusBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("uiStatusBar1.Dock")));
            this.uiStatusBar1.Enabled = ((bool)(resources.GetObject("uiStatusBar1.Enabled")));
            this.uiStatusBar1.Font = ((System.Drawing.Font)(resources.GetObject("uiStatusBar1.Font")));
            this.uiStatusBar1.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiStatusBar1.ImageList")));
            this.uiStatusBar1.ImageSize = ((System.Drawing.Size)(resources.GetObject("uiStatusBar1.ImageSize")));
            this.uiStatusBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiStatusBar1.ImeMode")));
            this.uiStatusBar1.Location = ((System.Drawing.Point)(resources.GetObject("uiStatusBar1.Location")));
            this.uiStatusBar1.Name = "uiStatusBar1";
            uiStatusBarPanel1.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("uiStatusBarPanel1.Alignment")));
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.DrawBorder = ((bool)(resources.GetObject("uiStatusBarPanel1.DrawBorder")));
            uiStatusBarPanel1.Icon = ((System.Drawing.Icon)(resources.GetObject("uiStatusBarPanel1.Icon")));
            uiStatusBarPanel1.Image = ((System.Drawing.Image)(resources.GetObject("uiStatusBarPanel1.Image")));
            uiStatusBarPanel1.ImageIndex = ((int)(resources.GetObject("uiStatusBarPanel1.ImageIndex")));
            uiStatusBarPanel1.Key = "Status";
            uiStatusBarPanel1.MinWidth = ((int)(resources.GetObject("uiStatusBarPanel1.MinWidth")));
            uiStatusBarPanel1.ProgressBarMaxValue = ((int)(resources.GetObject("uiStatusBarPanel1.ProgressBarMaxValue")));
            uiStatusBarPanel1.ProgressBarMinValue = ((int)(resources.GetObject("uiStatusBarPanel1.ProgressBarMinValue")));
            uiStatusBarPanel1.ProgressBarValue = ((int)(resources.GetObject("uiStatusBarPanel1.ProgressBarValue")));
            uiStatusBarPanel1.Text = resources.GetString("uiStatusBarPanel1.Text");
            uiStatusBarPanel1.ToolTipText = resources.GetString("uiStatusBarPanel1.ToolTipText");
            uiStatusBarPanel1.Visible = ((bool)(resources.GetObject("uiStatusBarPanel1.Visible")));
            uiStatusBarPanel1.Width = ((int)(resources.GetObject("uiStatusBarPanel1.Width")));
            this.uiStatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
            this.uiStatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            this.uiStatusBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiStatusBar1.RightToLeft")));
            this.uiStatusBar1.ShowToolTips = ((bool)(resources.GetObject("uiStatusBar1.ShowToolTips")));
            this.uiStatusBar1.Size = ((System.Drawing.Size)(resources.GetObject("uiStatusBar1.Size")));
            this.uiStatusBar1.TabIndex = ((int)(resources.GetObject("uiStatusBar1.TabIndex")));
            this.uiStatusBar1.Text = resources.GetString("uiStatusBar1.Text");
            this.uiStatusBar1.UseThemes = ((bool)(resources.GetObject("uiStatusBar1.UseThemes")));
            this.uiStatusBar1.Visible = ((bool)(resources.GetObject("uiStatusBar1.Visible")));
            // 
            // timerEnableControls
            // 
            this.timerEnableControls.Tick += new System.EventHandler(this.timerEnableControls_Tick);
            // 
            // timer_activated
            // 
            this.timer_activated.Tick += new System.EventHandler(this.timer_activated_Tick);
            // 
            // frmSelectSharePointFolder
            // 
            this.AcceptButton = this.cmdGetFolders;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.cmdCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.uiPanel0);
            this.Controls.Add(this.uiStatusBar1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "frmSelectSharePointFolder";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.frmSelectSharePointFolder_Load);
            this.Activated += new System.EventHandler(this.frmSelectSharePointFolder_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).EndInit();
            this.uiPanel1.ResumeLayout(false);
            this.uiPanel1Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).EndInit();
            this.uiPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).EndInit();
            this.uiPanel3.ResumeLayout(false);
            this.uiPanel3Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel4)).EndInit();
            this.uiPanel4.ResumeLayout(false);
            this.uiPanel4Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel5)).EndInit();
            this.uiPanel5.ResumeLayout(false);
            this.uiPanel5Container.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void frmSelectSharePointFolder_Activated(object sender, System.EventArgs e)
        {
            if (bActivated == false)
            {
                bActivated = true;
                // The focus work runs on a later timer tick rather than inside the Activated
                // handler.
                timer_activated.Enabled = true;
            }
        }

        private void timer_activated_Tick(object sender, System.EventArgs e)
        {
            // Disabling the timer first makes each tick run once.
            timer_activated.Enabled = false;

            // Any exception from Focus is swallowed, so EnableControls below still runs.
            try
            {
                // Focus moves only when a server is filled in and explicit credentials are used.
                // For example, with user "x" and defaults unchecked, the password box gets focus.
                if (txtSPServer.Text != "" && !chkDefaultCredentials.Checked)
                {
                    if (txtSPUser.Text == "")
                    {
                        txtSPUser.Focus();
                    }
                    else
                    {
                        txtSPPassword.Focus();
                    }
                }
            }
            catch
            {
            }

            EnableControls();
        }

        private void cmdGetFolders_Click(object sender, System.EventArgs e)
        {
            if (SP == null)
            {
                SP = new clsSharePoint();
            }
            // Values are copied on each click, so edits made between clicks take effect. The
            // password is not trimmed, unlike server and user.
            SP.SPServer = txtSPServer.Text.Trim();
            SP.SPUser = txtSPUser.Text.Trim();
            SP.SPPassword = txtSPPassword.Text;
            SP.bDefaultCredentials = chkDefaultCredentials.Checked;
            SP.ResetWebService();

            // The list is cleared first, so a null result leaves it empty and EnableControls then
            // shows the connect prompt.
            ListBox1.Items.Clear();

            modGlobal.CursorWait();
            uiStatusBar1.Panels["Status"].Text = modGlobal.RM.GetString("ImportPortalServerConnecting");
            uiStatusBar1.Update();

            // The result may be null. Each returned object is added already checked, so all
            // folders start selected.
            ArrayList AR = SP.CreateListNodes("105");

            if (AR != null)
            {
                foreach (Object OBJ in AR)
                {
                    ListBox1.Items.Add(OBJ, true);
                }
                if (ListBox1.Items.Count > 0)
                {
                    ListBox1.SelectedIndex = 0;
                }
                ListBox1.Focus();
            }

            // Runs whether or not the lookup returned anything, replacing the connecting message
            // with a status that matches the list.
            EnableControls();
            modGlobal.CursorDefault();
            this.Update();
        }

        private void cmdImport_Click(object sender, System.EventArgs e)
        {
            // Saving stores server, user and the default-credential flag; unchecking resets them
            // to blank and true. The password is stored in neither case, and SaveOptions runs
            // either way.
            if (chkSaveSettings.Checked)
            {
                modGlobal.Project.optSPServer = txtSPServer.Text.Trim();
                modGlobal.Project.optSPUser = txtSPUser.Text.Trim();
                modGlobal.Project.optSPDefaultCredentials = chkDefaultCredentials.Checked;
            }
            else
            {
                modGlobal.Project.optSPServer = "";
                modGlobal.Project.optSPUser = "";
                modGlobal.Project.optSPDefaultCredentials = true;
            }
            modGlobal.Project.SaveOptions();

            bOK = true;
            Close();
        }
        /// <summary>
        /// Returns the text of each checked item in list order, or an empty list when nothing is
        /// checked.
        /// </summary>
        public ArrayList GetFolders()
        {
            ArrayList AR = new ArrayList();
            foreach (object Itm in ListBox1.CheckedItems)
            {
                AR.Add(Itm.ToString());
            }
            return AR;
        }

        /// <summary>
        /// Replaces the list with the given entries as checked strings; a null argument just
        /// empties it.
        /// </summary>
        public void SetFolders(ArrayList AR)
        {
            ListBox1.Items.Clear();
            if (AR != null)
            {
                foreach (object OBJ in AR)
                {
                    ListBox1.Items.Add(OBJ.ToString(), true);
                }
                if (ListBox1.Items.Count > 0)
                {
                    ListBox1.SelectedIndex = 0;
                }
            }
            EnableControls();
        }

        /// <summary>
        /// Saved project options are loaded only when the server box is empty, so a server the
        /// caller placed in the public field before showing is kept.
        /// </summary>
        private void frmSelectSharePointFolder_Load(object sender, System.EventArgs e)
        {
            if (txtSPServer.Text == "")
            {
                txtSPServer.Text = modGlobal.Project.optSPServer;
                txtSPUser.Text = modGlobal.Project.optSPUser;
                chkDefaultCredentials.Checked = modGlobal.Project.optSPDefaultCredentials;
            }
            // Called directly because setting Checked to its current value raises no event, and
            // the user and password fields must still match it.
            chkDefaultCredentials_CheckedChanged(null, null);
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so CheckedItems still holds the old
        /// count here. The timer defers EnableControls until after the change.
        /// </summary>
        private void ListBox1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            timerEnableControls.Enabled = true;
        }

        private void timerEnableControls_Tick(object sender, System.EventArgs e)
        {
            timerEnableControls.Enabled = false;
            EnableControls();
        }

        /// <summary>
        /// With no checked items, Import is disabled and Enter triggers Get Folders. For example, 3
        /// items with 0 checked gives the select-folders status, while 0 items gives the connect
        /// status.
        /// </summary>
        private void EnableControls()
        {
            if (ListBox1.CheckedItems.Count == 0)
            {
                cmdImport.Enabled = false;
                this.AcceptButton = cmdGetFolders;
            }
            else
            {
                cmdImport.Enabled = true;
                this.AcceptButton = cmdImport;
            }

            String sStatus;
            if (ListBox1.Items.Count == 0)
            {
                sStatus = modGlobal.RM.GetString("ImportPortalServerConnect");
            }
            else if (ListBox1.CheckedItems.Count == 0)
            {
                sStatus = modGlobal.RM.GetString("ImportPortalServerSelectFolders");                
            }
            else
            {
                sStatus = modGlobal.RM.GetString("ImportPortalServerOpen");
            }
            uiStatusBar1.Panels["Status"].Text = sStatus;
            uiStatusBar1.Update();
        }

        /// <summary>
        /// The sender and event arguments are unused, which lets Load call this with nulls.
        /// </summary>
        private void chkDefaultCredentials_CheckedChanged(object sender, System.EventArgs e)
        {
            bool bChecked = chkDefaultCredentials.Checked;
            txtSPUser.Enabled = !bChecked;
            lblSPUser.Enabled = !bChecked;
            txtSPPassword.Enabled = !bChecked;
            lblSPPassword.Enabled = !bChecked;
        }

        private void cmdHelp_Click(object sender, System.EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_SharePoint);
        }
	}
}
