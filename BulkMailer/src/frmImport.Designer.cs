#pragma warning disable 1591
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.StatusBar;
namespace BulkMailer {
    public partial class frmImport : Form
    {
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImport));
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            UiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
            uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            lblInfo2 = new System.Windows.Forms.Label();
            lblInfo1 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            cmdOpenTable = new Janus.Windows.EditControls.UIButton();
            cmdOpenDatabase = new Janus.Windows.EditControls.UIButton();
            cmdOpenDatabase.Click += new System.EventHandler(cmdOpenDatabase_Click);
            Label1 = new System.Windows.Forms.Label();
            cboDBMS = new Janus.Windows.EditControls.UIComboBox();
            cboDBMS.KeyDown += new System.Windows.Forms.KeyEventHandler(cboDBMS_KeyDown);
            uiPanel2 = new Janus.Windows.UI.Dock.UIPanel();
            uiPanel2Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            Panel1 = new System.Windows.Forms.Panel();
            cmdHelp = new Janus.Windows.EditControls.UIButton();
            cmdHelp.Click += new System.EventHandler(cmdHelp_Click);
            cmdCancel = new Janus.Windows.EditControls.UIButton();
            cmdOK = new Janus.Windows.EditControls.UIButton();
            cmdOK.Click += new System.EventHandler(cmdOK_Click);
            uiPanel1 = new Janus.Windows.UI.Dock.UIPanel();
            uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            PanelFields = new System.Windows.Forms.Panel();
            Panel4 = new System.Windows.Forms.Panel();
            Panel5 = new System.Windows.Forms.Panel();
            cmdSaveMapping = new Janus.Windows.EditControls.UIButton();
            cmdSaveMapping.Click += new System.EventHandler(cmdSaveMapping_Click);
            cmdLoadMapping = new Janus.Windows.EditControls.UIButton();
            cmdLoadMapping.Click += new System.EventHandler(cmdLoadMapping_Click);
            lblRecordCount = new System.Windows.Forms.Label();
            Panel2 = new System.Windows.Forms.Panel();
            Panel3 = new System.Windows.Forms.Panel();
            cmdLastRecord = new Janus.Windows.EditControls.UIButton();
            cmdLastRecord.Click += new System.EventHandler(cmdLastRecord_Click);
            cmdNextRecord = new Janus.Windows.EditControls.UIButton();
            cmdNextRecord.Click += new System.EventHandler(cmdNextRecord_Click);
            cmdPreviousRecord = new Janus.Windows.EditControls.UIButton();
            cmdPreviousRecord.Click += new System.EventHandler(cmdPreviousRecord_Click);
            cmdFirstRecord = new Janus.Windows.EditControls.UIButton();
            cmdFirstRecord.Click += new System.EventHandler(cmdFirstRecord_Click);
            Label5 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            StatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
            ((System.ComponentModel.ISupportInitialize)UiPanelManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)uiPanel0).BeginInit();
            uiPanel0.SuspendLayout();
            uiPanel0Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)uiPanel2).BeginInit();
            uiPanel2.SuspendLayout();
            uiPanel2Container.SuspendLayout();
            Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)uiPanel1).BeginInit();
            uiPanel1.SuspendLayout();
            uiPanel1Container.SuspendLayout();
            Panel4.SuspendLayout();
            Panel5.SuspendLayout();
            Panel2.SuspendLayout();
            Panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // UiPanelManager1
            // 
            UiPanelManager1.BackColorGradientAutoHideStrip = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(245)))), ((int)(((byte)(243)))));
            UiPanelManager1.BuiltInTextsData = (string)resources.GetObject("UiPanelManager1.BuiltInTextsData");
            UiPanelManager1.ContainerControl = this;
            UiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible = (bool)resources.GetObject("UiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible");
            UiPanelManager1.DefaultPanelSettings.BorderCaption = (bool)resources.GetObject("UiPanelManager1.DefaultPanelSettings.BorderCaption");
            UiPanelManager1.DefaultPanelSettings.CaptionHeight = (int)resources.GetObject("UiPanelManager1.DefaultPanelSettings.CaptionHeight");
            UiPanelManager1.DefaultPanelSettings.CaptionVisible = (bool)resources.GetObject("UiPanelManager1.DefaultPanelSettings.CaptionVisible");
            UiPanelManager1.DefaultPanelSettings.CloseButtonVisible = (bool)resources.GetObject("UiPanelManager1.DefaultPanelSettings.CloseButtonVisible");
            UiPanelManager1.DefaultPanelSettings.ImageSize = (Size)resources.GetObject("UiPanelManager1.DefaultPanelSettings.ImageSize");
            UiPanelManager1.DefaultPanelSettings.LargeImageSize = (Size)resources.GetObject("UiPanelManager1.DefaultPanelSettings.LargeImageSize");
            UiPanelManager1.DefaultPanelSettings.MaximumSize = (Size)resources.GetObject("UiPanelManager1.DefaultPanelSettings.MaximumSize");
            UiPanelManager1.DefaultPanelSettings.MinimumSize = (Size)resources.GetObject("UiPanelManager1.DefaultPanelSettings.MinimumSize");
            UiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle = (bool)resources.GetObject("UiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle");
            UiPanelManager1.ImageList = (ImageList)resources.GetObject("UiPanelManager1.ImageList");
            UiPanelManager1.LargeImageList = (ImageList)resources.GetObject("UiPanelManager1.LargeImageList");
            UiPanelManager1.LayoutStream = (Stream)resources.GetObject("UiPanelManager1.LayoutStream");
            UiPanelManager1.PanelPadding.Bottom = (int)resources.GetObject("UiPanelManager1.PanelPadding.Bottom");
            UiPanelManager1.PanelPadding.Left = (int)resources.GetObject("UiPanelManager1.PanelPadding.Left");
            UiPanelManager1.PanelPadding.Right = (int)resources.GetObject("UiPanelManager1.PanelPadding.Right");
            UiPanelManager1.PanelPadding.Top = (int)resources.GetObject("UiPanelManager1.PanelPadding.Top");
            UiPanelManager1.TabbedMdi = (bool)resources.GetObject("UiPanelManager1.TabbedMdi");
            UiPanelManager1.TabbedMdiSettings.AllowDrag = (bool)resources.GetObject("UiPanelManager1.TabbedMdiSettings.AllowDrag");
            UiPanelManager1.TabbedMdiSettings.ImageSize = (Size)resources.GetObject("UiPanelManager1.TabbedMdiSettings.ImageSize");
            UiPanelManager1.TabbedMdiSettings.MaxTabSize = (int)resources.GetObject("UiPanelManager1.TabbedMdiSettings.MaxTabSize");
            UiPanelManager1.TabbedMdiSettings.ShowCloseButton = (bool)resources.GetObject("UiPanelManager1.TabbedMdiSettings.ShowCloseButton");
            UiPanelManager1.TabbedMdiSettings.TabCaptionTrimming = (StringTrimming)resources.GetObject("UiPanelManager1.TabbedMdiSettings.TabCaptionTrimming");
            UiPanelManager1.TabbedMdiSettings.UseFormIcons = (bool)resources.GetObject("UiPanelManager1.TabbedMdiSettings.UseFormIcons");
            UiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom = (int)resources.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom");
            UiPanelManager1.TabbedMdiSettings.WindowPadding.Left = (int)resources.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Left");
            UiPanelManager1.TabbedMdiSettings.WindowPadding.Right = (int)resources.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Right");
            UiPanelManager1.TabbedMdiSettings.WindowPadding.Top = (int)resources.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Top");
            UiPanelManager1.UseThemes = (bool)resources.GetObject("UiPanelManager1.UseThemes");
            //
            //uiPanel0
            //
            uiPanel0.Id = new System.Guid("b4bcd938-6958-45c8-94d6-07e294993515");
            UiPanelManager1.Panels.Add(uiPanel0);
            //
            //uiPanel2
            //
            uiPanel2.Id = new System.Guid("e5b23a73-83ef-4b35-862e-923b00f15df4");
            UiPanelManager1.Panels.Add(uiPanel2);
            //
            //uiPanel1
            //
            uiPanel1.Id = new System.Guid("ff41619c-0e90-41fd-bc39-ec1c394f415c");
            UiPanelManager1.Panels.Add(uiPanel1);
            UiPanelManager1.BeginPanelInfo();
            UiPanelManager1.AddDockPanelInfo(new System.Guid("b4bcd938-6958-45c8-94d6-07e294993515"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(200, 110), true);
            UiPanelManager1.AddDockPanelInfo(new System.Guid("ff41619c-0e90-41fd-bc39-ec1c394f415c"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(458, 250), true);
            UiPanelManager1.AddDockPanelInfo(new System.Guid("e5b23a73-83ef-4b35-862e-923b00f15df4"), Janus.Windows.UI.Dock.PanelDockStyle.Bottom, new System.Drawing.Size(458, 47), true);
            UiPanelManager1.AddFloatingPanelInfo(new System.Guid("b4bcd938-6958-45c8-94d6-07e294993515"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            UiPanelManager1.AddFloatingPanelInfo(new System.Guid("e5b23a73-83ef-4b35-862e-923b00f15df4"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            UiPanelManager1.AddFloatingPanelInfo(new System.Guid("ff41619c-0e90-41fd-bc39-ec1c394f415c"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            UiPanelManager1.EndPanelInfo();
            // 
            // uiPanel0
            // 
            this.uiPanel0.AccessibleDescription = (string)resources.GetObject("uiPanel0.AccessibleDescription");
            this.uiPanel0.AccessibleName = (string)resources.GetObject("uiPanel0.AccessibleName");
            this.uiPanel0.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.Anchor = (AnchorStyles)resources.GetObject("uiPanel0.Anchor");
            this.uiPanel0.AutoHide = (bool)resources.GetObject("uiPanel0.AutoHide");
            this.uiPanel0.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel0.BackgroundImage");
            this.uiPanel0.CaptionHeight = (int)resources.GetObject("uiPanel0.CaptionHeight");
            this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.Closed = (bool)resources.GetObject("uiPanel0.Closed");
            this.uiPanel0.Enabled = (bool)resources.GetObject("uiPanel0.Enabled");
            this.uiPanel0.FloatingLocation = new System.Drawing.Point(0, 0);
            this.uiPanel0.FloatingSize = new System.Drawing.Size(396, 364);
            this.uiPanel0.Font = (Font)resources.GetObject("uiPanel0.Font");
            this.uiPanel0.Icon = (Icon)resources.GetObject("uiPanel0.Icon");
            this.uiPanel0.Image = (System.Drawing.Image)resources.GetObject("uiPanel0.Image");
            this.uiPanel0.ImageIndex = (int)resources.GetObject("uiPanel0.ImageIndex");
            this.uiPanel0.ImeMode = (ImeMode)resources.GetObject("uiPanel0.ImeMode");
            this.uiPanel0.InnerContainer = this.uiPanel0Container;
            this.uiPanel0.LargeIcon = (Icon)resources.GetObject("uiPanel0.LargeIcon");
            this.uiPanel0.LargeImage = (System.Drawing.Image)resources.GetObject("uiPanel0.LargeImage");
            this.uiPanel0.LargeImageIndex = (int)resources.GetObject("uiPanel0.LargeImageIndex");
            this.uiPanel0.Location = (Point)resources.GetObject("uiPanel0.Location");
            this.uiPanel0.MaximumSize = (Size)resources.GetObject("uiPanel0.MaximumSize");
            this.uiPanel0.MinimumSize = (Size)resources.GetObject("uiPanel0.MinimumSize");
            this.uiPanel0.Name = "uiPanel0";
            this.uiPanel0.RightToLeft = (RightToLeft)resources.GetObject("uiPanel0.RightToLeft");
            this.uiPanel0.Size = (Size)resources.GetObject("uiPanel0.Size");
            this.uiPanel0.TabIndex = (int)resources.GetObject("uiPanel0.TabIndex");
            this.uiPanel0.Text = (string)resources.GetObject("uiPanel0.Text");
            this.uiPanel0.Visible = (bool)resources.GetObject("uiPanel0.Visible");
            // 
            // uiPanel0Container
            // 
            this.uiPanel0Container.AccessibleDescription = (string)resources.GetObject("uiPanel0Container.AccessibleDescription");
            this.uiPanel0Container.AccessibleName = (string)resources.GetObject("uiPanel0Container.AccessibleName");
            this.uiPanel0Container.Anchor = (AnchorStyles)resources.GetObject("uiPanel0Container.Anchor");
            this.uiPanel0Container.AutoScroll = (bool)resources.GetObject("uiPanel0Container.AutoScroll");
            this.uiPanel0Container.AutoScrollMargin = (Size)resources.GetObject("uiPanel0Container.AutoScrollMargin");
            this.uiPanel0Container.AutoScrollMinSize = (Size)resources.GetObject("uiPanel0Container.AutoScrollMinSize");
            this.uiPanel0Container.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel0Container.BackgroundImage");
            this.uiPanel0Container.Controls.Add(this.lblInfo2);
            this.uiPanel0Container.Controls.Add(this.lblInfo1);
            this.uiPanel0Container.Controls.Add(this.Label3);
            this.uiPanel0Container.Controls.Add(this.Label2);
            this.uiPanel0Container.Controls.Add(this.cmdOpenTable);
            this.uiPanel0Container.Controls.Add(this.cmdOpenDatabase);
            this.uiPanel0Container.Controls.Add(this.Label1);
            this.uiPanel0Container.Controls.Add(this.cboDBMS);
            this.uiPanel0Container.Dock = (DockStyle)resources.GetObject("uiPanel0Container.Dock");
            this.uiPanel0Container.Enabled = (bool)resources.GetObject("uiPanel0Container.Enabled");
            this.uiPanel0Container.Font = (Font)resources.GetObject("uiPanel0Container.Font");
            this.uiPanel0Container.ImeMode = (ImeMode)resources.GetObject("uiPanel0Container.ImeMode");
            this.uiPanel0Container.Location = (Point)resources.GetObject("uiPanel0Container.Location");
            this.uiPanel0Container.Name = "uiPanel0Container";
            this.uiPanel0Container.RightToLeft = (RightToLeft)resources.GetObject("uiPanel0Container.RightToLeft");
            this.uiPanel0Container.Size = (Size)resources.GetObject("uiPanel0Container.Size");
            this.uiPanel0Container.TabIndex = (int)resources.GetObject("uiPanel0Container.TabIndex");
            this.uiPanel0Container.Text = (string)resources.GetObject("uiPanel0Container.Text");
            this.uiPanel0Container.Visible = (bool)resources.GetObject("uiPanel0Container.Visible");
            // 
            // lblInfo2
            // 
            this.lblInfo2.AccessibleDescription = (string)resources.GetObject("lblInfo2.AccessibleDescription");
            this.lblInfo2.AccessibleName = (string)resources.GetObject("lblInfo2.AccessibleName");
            this.lblInfo2.Anchor = (AnchorStyles)resources.GetObject("lblInfo2.Anchor");
            this.lblInfo2.AutoSize = (bool)resources.GetObject("lblInfo2.AutoSize");
            this.lblInfo2.Dock = (DockStyle)resources.GetObject("lblInfo2.Dock");
            this.lblInfo2.Enabled = (bool)resources.GetObject("lblInfo2.Enabled");
            this.lblInfo2.Font = (Font)resources.GetObject("lblInfo2.Font");
            this.lblInfo2.Image = (System.Drawing.Image)resources.GetObject("lblInfo2.Image");
            this.lblInfo2.ImageAlign = (ContentAlignment)resources.GetObject("lblInfo2.ImageAlign");
            this.lblInfo2.ImageIndex = (int)resources.GetObject("lblInfo2.ImageIndex");
            this.lblInfo2.ImeMode = (ImeMode)resources.GetObject("lblInfo2.ImeMode");
            this.lblInfo2.Location = (Point)resources.GetObject("lblInfo2.Location");
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.RightToLeft = (RightToLeft)resources.GetObject("lblInfo2.RightToLeft");
            this.lblInfo2.Size = (Size)resources.GetObject("lblInfo2.Size");
            this.lblInfo2.TabIndex = (int)resources.GetObject("lblInfo2.TabIndex");
            this.lblInfo2.Text = (string)resources.GetObject("lblInfo2.Text");
            this.lblInfo2.TextAlign = (ContentAlignment)resources.GetObject("lblInfo2.TextAlign");
            this.lblInfo2.UseMnemonic = false;
            this.lblInfo2.Visible = (bool)resources.GetObject("lblInfo2.Visible");
            // 
            // lblInfo1
            // 
            this.lblInfo1.AccessibleDescription = (string)resources.GetObject("lblInfo1.AccessibleDescription");
            this.lblInfo1.AccessibleName = (string)resources.GetObject("lblInfo1.AccessibleName");
            this.lblInfo1.Anchor = (AnchorStyles)resources.GetObject("lblInfo1.Anchor");
            this.lblInfo1.AutoSize = (bool)resources.GetObject("lblInfo1.AutoSize");
            this.lblInfo1.Dock = (DockStyle)resources.GetObject("lblInfo1.Dock");
            this.lblInfo1.Enabled = (bool)resources.GetObject("lblInfo1.Enabled");
            this.lblInfo1.Font = (Font)resources.GetObject("lblInfo1.Font");
            this.lblInfo1.Image = (System.Drawing.Image)resources.GetObject("lblInfo1.Image");
            this.lblInfo1.ImageAlign = (ContentAlignment)resources.GetObject("lblInfo1.ImageAlign");
            this.lblInfo1.ImageIndex = (int)resources.GetObject("lblInfo1.ImageIndex");
            this.lblInfo1.ImeMode = (ImeMode)resources.GetObject("lblInfo1.ImeMode");
            this.lblInfo1.Location = (Point)resources.GetObject("lblInfo1.Location");
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.RightToLeft = (RightToLeft)resources.GetObject("lblInfo1.RightToLeft");
            this.lblInfo1.Size = (Size)resources.GetObject("lblInfo1.Size");
            this.lblInfo1.TabIndex = (int)resources.GetObject("lblInfo1.TabIndex");
            this.lblInfo1.Text = (string)resources.GetObject("lblInfo1.Text");
            this.lblInfo1.TextAlign = (ContentAlignment)resources.GetObject("lblInfo1.TextAlign");
            this.lblInfo1.UseMnemonic = false;
            this.lblInfo1.Visible = (bool)resources.GetObject("lblInfo1.Visible");
            // 
            // Label3
            // 
            this.Label3.AccessibleDescription = (string)resources.GetObject("Label3.AccessibleDescription");
            this.Label3.AccessibleName = (string)resources.GetObject("Label3.AccessibleName");
            this.Label3.Anchor = (AnchorStyles)resources.GetObject("Label3.Anchor");
            this.Label3.AutoSize = (bool)resources.GetObject("Label3.AutoSize");
            this.Label3.Dock = (DockStyle)resources.GetObject("Label3.Dock");
            this.Label3.Enabled = (bool)resources.GetObject("Label3.Enabled");
            this.Label3.Font = (Font)resources.GetObject("Label3.Font");
            this.Label3.Image = (System.Drawing.Image)resources.GetObject("Label3.Image");
            this.Label3.ImageAlign = (ContentAlignment)resources.GetObject("Label3.ImageAlign");
            this.Label3.ImageIndex = (int)resources.GetObject("Label3.ImageIndex");
            this.Label3.ImeMode = (ImeMode)resources.GetObject("Label3.ImeMode");
            this.Label3.Location = (Point)resources.GetObject("Label3.Location");
            this.Label3.Name = "Label3";
            this.Label3.RightToLeft = (RightToLeft)resources.GetObject("Label3.RightToLeft");
            this.Label3.Size = (Size)resources.GetObject("Label3.Size");
            this.Label3.TabIndex = (int)resources.GetObject("Label3.TabIndex");
            this.Label3.Text = (string)resources.GetObject("Label3.Text");
            this.Label3.TextAlign = (ContentAlignment)resources.GetObject("Label3.TextAlign");
            this.Label3.UseMnemonic = false;
            this.Label3.Visible = (bool)resources.GetObject("Label3.Visible");
            // 
            // Label2
            // 
            this.Label2.AccessibleDescription = (string)resources.GetObject("Label2.AccessibleDescription");
            this.Label2.AccessibleName = (string)resources.GetObject("Label2.AccessibleName");
            this.Label2.Anchor = (AnchorStyles)resources.GetObject("Label2.Anchor");
            this.Label2.AutoSize = (bool)resources.GetObject("Label2.AutoSize");
            this.Label2.Dock = (DockStyle)resources.GetObject("Label2.Dock");
            this.Label2.Enabled = (bool)resources.GetObject("Label2.Enabled");
            this.Label2.Font = (Font)resources.GetObject("Label2.Font");
            this.Label2.Image = (System.Drawing.Image)resources.GetObject("Label2.Image");
            this.Label2.ImageAlign = (ContentAlignment)resources.GetObject("Label2.ImageAlign");
            this.Label2.ImageIndex = (int)resources.GetObject("Label2.ImageIndex");
            this.Label2.ImeMode = (ImeMode)resources.GetObject("Label2.ImeMode");
            this.Label2.Location = (Point)resources.GetObject("Label2.Location");
            this.Label2.Name = "Label2";
            this.Label2.RightToLeft = (RightToLeft)resources.GetObject("Label2.RightToLeft");
            this.Label2.Size = (Size)resources.GetObject("Label2.Size");
            this.Label2.TabIndex = (int)resources.GetObject("Label2.TabIndex");
            this.Label2.Text = (string)resources.GetObject("Label2.Text");
            this.Label2.TextAlign = (ContentAlignment)resources.GetObject("Label2.TextAlign");
            this.Label2.UseMnemonic = false;
            this.Label2.Visible = (bool)resources.GetObject("Label2.Visible");
            // 
            // cmdOpenTable
            // 
            this.cmdOpenTable.AccessibleDescription = (string)resources.GetObject("cmdOpenTable.AccessibleDescription");
            this.cmdOpenTable.AccessibleName = (string)resources.GetObject("cmdOpenTable.AccessibleName");
            this.cmdOpenTable.Anchor = (AnchorStyles)resources.GetObject("cmdOpenTable.Anchor");
            this.cmdOpenTable.AssociatedUICommand = (string)resources.GetObject("cmdOpenTable.AssociatedUICommand");
            this.cmdOpenTable.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdOpenTable.BackgroundImage");
            this.cmdOpenTable.DisabledImageIndex = (int)resources.GetObject("cmdOpenTable.DisabledImageIndex");
            this.cmdOpenTable.Dock = (DockStyle)resources.GetObject("cmdOpenTable.Dock");
            this.cmdOpenTable.Enabled = (bool)resources.GetObject("cmdOpenTable.Enabled");
            this.cmdOpenTable.Font = (Font)resources.GetObject("cmdOpenTable.Font");
            this.cmdOpenTable.HotImageIndex = (int)resources.GetObject("cmdOpenTable.HotImageIndex");
            this.cmdOpenTable.ImageIndex = (int)resources.GetObject("cmdOpenTable.ImageIndex");
            this.cmdOpenTable.ImageSize = (Size)resources.GetObject("cmdOpenTable.ImageSize");
            this.cmdOpenTable.ImeMode = (ImeMode)resources.GetObject("cmdOpenTable.ImeMode");
            this.cmdOpenTable.Location = (Point)resources.GetObject("cmdOpenTable.Location");
            this.cmdOpenTable.Name = "cmdOpenTable";
            this.cmdOpenTable.PressedImageIndex = (int)resources.GetObject("cmdOpenTable.PressedImageIndex");
            this.cmdOpenTable.RightToLeft = (RightToLeft)resources.GetObject("cmdOpenTable.RightToLeft");
            this.cmdOpenTable.Size = (Size)resources.GetObject("cmdOpenTable.Size");
            this.cmdOpenTable.TabIndex = (int)resources.GetObject("cmdOpenTable.TabIndex");
            this.cmdOpenTable.Text = (string)resources.GetObject("cmdOpenTable.Text");
            this.cmdOpenTable.ToolTipText = (string)resources.GetObject("cmdOpenTable.ToolTipText");
            this.cmdOpenTable.UseThemes = (bool)resources.GetObject("cmdOpenTable.UseThemes");
            this.cmdOpenTable.Visible = (bool)resources.GetObject("cmdOpenTable.Visible");
            this.cmdOpenTable.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdOpenDatabase
            // 
            this.cmdOpenDatabase.AccessibleDescription = (string)resources.GetObject("cmdOpenDatabase.AccessibleDescription");
            this.cmdOpenDatabase.AccessibleName = (string)resources.GetObject("cmdOpenDatabase.AccessibleName");
            this.cmdOpenDatabase.Anchor = (AnchorStyles)resources.GetObject("cmdOpenDatabase.Anchor");
            this.cmdOpenDatabase.AssociatedUICommand = (string)resources.GetObject("cmdOpenDatabase.AssociatedUICommand");
            this.cmdOpenDatabase.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdOpenDatabase.BackgroundImage");
            this.cmdOpenDatabase.DisabledImageIndex = (int)resources.GetObject("cmdOpenDatabase.DisabledImageIndex");
            this.cmdOpenDatabase.Dock = (DockStyle)resources.GetObject("cmdOpenDatabase.Dock");
            this.cmdOpenDatabase.Enabled = (bool)resources.GetObject("cmdOpenDatabase.Enabled");
            this.cmdOpenDatabase.Font = (Font)resources.GetObject("cmdOpenDatabase.Font");
            this.cmdOpenDatabase.HotImageIndex = (int)resources.GetObject("cmdOpenDatabase.HotImageIndex");
            this.cmdOpenDatabase.ImageIndex = (int)resources.GetObject("cmdOpenDatabase.ImageIndex");
            this.cmdOpenDatabase.ImageSize = (Size)resources.GetObject("cmdOpenDatabase.ImageSize");
            this.cmdOpenDatabase.ImeMode = (ImeMode)resources.GetObject("cmdOpenDatabase.ImeMode");
            this.cmdOpenDatabase.Location = (Point)resources.GetObject("cmdOpenDatabase.Location");
            this.cmdOpenDatabase.Name = "cmdOpenDatabase";
            this.cmdOpenDatabase.PressedImageIndex = (int)resources.GetObject("cmdOpenDatabase.PressedImageIndex");
            this.cmdOpenDatabase.RightToLeft = (RightToLeft)resources.GetObject("cmdOpenDatabase.RightToLeft");
            this.cmdOpenDatabase.Size = (Size)resources.GetObject("cmdOpenDatabase.Size");
            this.cmdOpenDatabase.TabIndex = (int)resources.GetObject("cmdOpenDatabase.TabIndex");
            this.cmdOpenDatabase.Text = (string)resources.GetObject("cmdOpenDatabase.Text");
            this.cmdOpenDatabase.ToolTipText = (string)resources.GetObject("cmdOpenDatabase.ToolTipText");
            this.cmdOpenDatabase.UseThemes = (bool)resources.GetObject("cmdOpenDatabase.UseThemes");
            this.cmdOpenDatabase.Visible = (bool)resources.GetObject("cmdOpenDatabase.Visible");
            this.cmdOpenDatabase.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // Label1
            // 
            this.Label1.AccessibleDescription = (string)resources.GetObject("Label1.AccessibleDescription");
            this.Label1.AccessibleName = (string)resources.GetObject("Label1.AccessibleName");
            this.Label1.Anchor = (AnchorStyles)resources.GetObject("Label1.Anchor");
            this.Label1.AutoSize = (bool)resources.GetObject("Label1.AutoSize");
            this.Label1.Dock = (DockStyle)resources.GetObject("Label1.Dock");
            this.Label1.Enabled = (bool)resources.GetObject("Label1.Enabled");
            this.Label1.Font = (Font)resources.GetObject("Label1.Font");
            this.Label1.Image = (System.Drawing.Image)resources.GetObject("Label1.Image");
            this.Label1.ImageAlign = (ContentAlignment)resources.GetObject("Label1.ImageAlign");
            this.Label1.ImageIndex = (int)resources.GetObject("Label1.ImageIndex");
            this.Label1.ImeMode = (ImeMode)resources.GetObject("Label1.ImeMode");
            this.Label1.Location = (Point)resources.GetObject("Label1.Location");
            this.Label1.Name = "Label1";
            this.Label1.RightToLeft = (RightToLeft)resources.GetObject("Label1.RightToLeft");
            this.Label1.Size = (Size)resources.GetObject("Label1.Size");
            this.Label1.TabIndex = (int)resources.GetObject("Label1.TabIndex");
            this.Label1.Text = (string)resources.GetObject("Label1.Text");
            this.Label1.TextAlign = (ContentAlignment)resources.GetObject("Label1.TextAlign");
            this.Label1.Visible = (bool)resources.GetObject("Label1.Visible");
            // 
            // cboDBMS
            // 
            this.cboDBMS.AccessibleDescription = (string)resources.GetObject("cboDBMS.AccessibleDescription");
            this.cboDBMS.AccessibleName = (string)resources.GetObject("cboDBMS.AccessibleName");
            this.cboDBMS.Anchor = (AnchorStyles)resources.GetObject("cboDBMS.Anchor");
            this.cboDBMS.AutoSize = (bool)resources.GetObject("cboDBMS.AutoSize");
            this.cboDBMS.BackgroundImage = (System.Drawing.Image)resources.GetObject("cboDBMS.BackgroundImage");
            this.cboDBMS.CharacterCasing = (CharacterCasing)resources.GetObject("cboDBMS.CharacterCasing");
            this.cboDBMS.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cboDBMS.Dock = (DockStyle)resources.GetObject("cboDBMS.Dock");
            this.cboDBMS.DropListFont = (Font)resources.GetObject("cboDBMS.DropListFont");
            this.cboDBMS.Enabled = (bool)resources.GetObject("cboDBMS.Enabled");
            this.cboDBMS.Font = (Font)resources.GetObject("cboDBMS.Font");
            this.cboDBMS.HasImage = (bool)resources.GetObject("cboDBMS.HasImage");
            this.cboDBMS.HasText = (bool)resources.GetObject("cboDBMS.HasText");
            this.cboDBMS.ImageList = (ImageList)resources.GetObject("cboDBMS.ImageList");
            this.cboDBMS.ImeMode = (ImeMode)resources.GetObject("cboDBMS.ImeMode");
            this.cboDBMS.IncludeLiterals = (bool)resources.GetObject("cboDBMS.IncludeLiterals");
            this.cboDBMS.Location = (Point)resources.GetObject("cboDBMS.Location");
            this.cboDBMS.MaxDropDownItems = 10;
            this.cboDBMS.Name = "cboDBMS";
            this.cboDBMS.RightToLeft = (RightToLeft)resources.GetObject("cboDBMS.RightToLeft");
            this.cboDBMS.Size = (Size)resources.GetObject("cboDBMS.Size");
            this.cboDBMS.TabIndex = (int)resources.GetObject("cboDBMS.TabIndex");
            this.cboDBMS.Text = (string)resources.GetObject("cboDBMS.Text");
            this.cboDBMS.UseThemes = (bool)resources.GetObject("cboDBMS.UseThemes");
            this.cboDBMS.Visible = (bool)resources.GetObject("cboDBMS.Visible");
            this.cboDBMS.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // uiPanel2
            // 
            this.uiPanel2.AccessibleDescription = (string)resources.GetObject("uiPanel2.AccessibleDescription");
            this.uiPanel2.AccessibleName = (string)resources.GetObject("uiPanel2.AccessibleName");
            this.uiPanel2.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.Anchor = (AnchorStyles)resources.GetObject("uiPanel2.Anchor");
            this.uiPanel2.AutoHide = (bool)resources.GetObject("uiPanel2.AutoHide");
            this.uiPanel2.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel2.BackgroundImage");
            this.uiPanel2.CaptionHeight = (int)resources.GetObject("uiPanel2.CaptionHeight");
            this.uiPanel2.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.Closed = (bool)resources.GetObject("uiPanel2.Closed");
            this.uiPanel2.Enabled = (bool)resources.GetObject("uiPanel2.Enabled");
            this.uiPanel2.FloatingLocation = new System.Drawing.Point(78, 388);
            this.uiPanel2.FloatingSize = new System.Drawing.Size(426, 47);
            this.uiPanel2.Font = (Font)resources.GetObject("uiPanel2.Font");
            this.uiPanel2.Icon = (Icon)resources.GetObject("uiPanel2.Icon");
            this.uiPanel2.Image = (System.Drawing.Image)resources.GetObject("uiPanel2.Image");
            this.uiPanel2.ImageIndex = (int)resources.GetObject("uiPanel2.ImageIndex");
            this.uiPanel2.ImeMode = (ImeMode)resources.GetObject("uiPanel2.ImeMode");
            this.uiPanel2.InnerContainer = this.uiPanel2Container;
            this.uiPanel2.LargeIcon = (Icon)resources.GetObject("uiPanel2.LargeIcon");
            this.uiPanel2.LargeImage = (System.Drawing.Image)resources.GetObject("uiPanel2.LargeImage");
            this.uiPanel2.LargeImageIndex = (int)resources.GetObject("uiPanel2.LargeImageIndex");
            this.uiPanel2.Location = (Point)resources.GetObject("uiPanel2.Location");
            this.uiPanel2.MaximumSize = (Size)resources.GetObject("uiPanel2.MaximumSize");
            this.uiPanel2.MinimumSize = (Size)resources.GetObject("uiPanel2.MinimumSize");
            this.uiPanel2.Name = "uiPanel2";
            this.uiPanel2.RightToLeft = (RightToLeft)resources.GetObject("uiPanel2.RightToLeft");
            this.uiPanel2.Size = (Size)resources.GetObject("uiPanel2.Size");
            this.uiPanel2.TabIndex = (int)resources.GetObject("uiPanel2.TabIndex");
            this.uiPanel2.Text = (string)resources.GetObject("uiPanel2.Text");
            this.uiPanel2.Visible = (bool)resources.GetObject("uiPanel2.Visible");
            // 
            // uiPanel2Container
            // 
            this.uiPanel2Container.AccessibleDescription = (string)resources.GetObject("uiPanel2Container.AccessibleDescription");
            this.uiPanel2Container.AccessibleName = (string)resources.GetObject("uiPanel2Container.AccessibleName");
            this.uiPanel2Container.Anchor = (AnchorStyles)resources.GetObject("uiPanel2Container.Anchor");
            this.uiPanel2Container.AutoScroll = (bool)resources.GetObject("uiPanel2Container.AutoScroll");
            this.uiPanel2Container.AutoScrollMargin = (Size)resources.GetObject("uiPanel2Container.AutoScrollMargin");
            this.uiPanel2Container.AutoScrollMinSize = (Size)resources.GetObject("uiPanel2Container.AutoScrollMinSize");
            this.uiPanel2Container.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel2Container.BackgroundImage");
            this.uiPanel2Container.Controls.Add(this.Panel1);
            this.uiPanel2Container.Dock = (DockStyle)resources.GetObject("uiPanel2Container.Dock");
            this.uiPanel2Container.Enabled = (bool)resources.GetObject("uiPanel2Container.Enabled");
            this.uiPanel2Container.Font = (Font)resources.GetObject("uiPanel2Container.Font");
            this.uiPanel2Container.ImeMode = (ImeMode)resources.GetObject("uiPanel2Container.ImeMode");
            this.uiPanel2Container.Location = (Point)resources.GetObject("uiPanel2Container.Location");
            this.uiPanel2Container.Name = "uiPanel2Container";
            this.uiPanel2Container.RightToLeft = (RightToLeft)resources.GetObject("uiPanel2Container.RightToLeft");
            this.uiPanel2Container.Size = (Size)resources.GetObject("uiPanel2Container.Size");
            this.uiPanel2Container.TabIndex = (int)resources.GetObject("uiPanel2Container.TabIndex");
            this.uiPanel2Container.Text = (string)resources.GetObject("uiPanel2Container.Text");
            this.uiPanel2Container.Visible = (bool)resources.GetObject("uiPanel2Container.Visible");
            // 
            // Panel1
            // 
            this.Panel1.AccessibleDescription = (string)resources.GetObject("Panel1.AccessibleDescription");
            this.Panel1.AccessibleName = (string)resources.GetObject("Panel1.AccessibleName");
            this.Panel1.Anchor = (AnchorStyles)resources.GetObject("Panel1.Anchor");
            this.Panel1.AutoScroll = (bool)resources.GetObject("Panel1.AutoScroll");
            this.Panel1.AutoScrollMargin = (Size)resources.GetObject("Panel1.AutoScrollMargin");
            this.Panel1.AutoScrollMinSize = (Size)resources.GetObject("Panel1.AutoScrollMinSize");
            this.Panel1.BackgroundImage = (System.Drawing.Image)resources.GetObject("Panel1.BackgroundImage");
            this.Panel1.Controls.Add(this.cmdHelp);
            this.Panel1.Controls.Add(this.cmdCancel);
            this.Panel1.Controls.Add(this.cmdOK);
            this.Panel1.Dock = (DockStyle)resources.GetObject("Panel1.Dock");
            this.Panel1.Enabled = (bool)resources.GetObject("Panel1.Enabled");
            this.Panel1.Font = (Font)resources.GetObject("Panel1.Font");
            this.Panel1.ImeMode = (ImeMode)resources.GetObject("Panel1.ImeMode");
            this.Panel1.Location = (Point)resources.GetObject("Panel1.Location");
            this.Panel1.Name = "Panel1";
            this.Panel1.RightToLeft = (RightToLeft)resources.GetObject("Panel1.RightToLeft");
            this.Panel1.Size = (Size)resources.GetObject("Panel1.Size");
            this.Panel1.TabIndex = (int)resources.GetObject("Panel1.TabIndex");
            this.Panel1.Text = (string)resources.GetObject("Panel1.Text");
            this.Panel1.Visible = (bool)resources.GetObject("Panel1.Visible");
            // 
            // cmdHelp
            // 
            this.cmdHelp.AccessibleDescription = (string)resources.GetObject("cmdHelp.AccessibleDescription");
            this.cmdHelp.AccessibleName = (string)resources.GetObject("cmdHelp.AccessibleName");
            this.cmdHelp.Anchor = (AnchorStyles)resources.GetObject("cmdHelp.Anchor");
            this.cmdHelp.AssociatedUICommand = (string)resources.GetObject("cmdHelp.AssociatedUICommand");
            this.cmdHelp.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdHelp.BackgroundImage");
            this.cmdHelp.DisabledImageIndex = (int)resources.GetObject("cmdHelp.DisabledImageIndex");
            this.cmdHelp.Dock = (DockStyle)resources.GetObject("cmdHelp.Dock");
            this.cmdHelp.Enabled = (bool)resources.GetObject("cmdHelp.Enabled");
            this.cmdHelp.Font = (Font)resources.GetObject("cmdHelp.Font");
            this.cmdHelp.HotImageIndex = (int)resources.GetObject("cmdHelp.HotImageIndex");
            this.cmdHelp.ImageIndex = (int)resources.GetObject("cmdHelp.ImageIndex");
            this.cmdHelp.ImageSize = (Size)resources.GetObject("cmdHelp.ImageSize");
            this.cmdHelp.ImeMode = (ImeMode)resources.GetObject("cmdHelp.ImeMode");
            this.cmdHelp.Location = (Point)resources.GetObject("cmdHelp.Location");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.PressedImageIndex = (int)resources.GetObject("cmdHelp.PressedImageIndex");
            this.cmdHelp.RightToLeft = (RightToLeft)resources.GetObject("cmdHelp.RightToLeft");
            this.cmdHelp.Size = (Size)resources.GetObject("cmdHelp.Size");
            this.cmdHelp.TabIndex = (int)resources.GetObject("cmdHelp.TabIndex");
            this.cmdHelp.Text = (string)resources.GetObject("cmdHelp.Text");
            this.cmdHelp.ToolTipText = (string)resources.GetObject("cmdHelp.ToolTipText");
            this.cmdHelp.UseThemes = (bool)resources.GetObject("cmdHelp.UseThemes");
            this.cmdHelp.Visible = (bool)resources.GetObject("cmdHelp.Visible");
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdCancel
            // 
            this.cmdCancel.AccessibleDescription = (string)resources.GetObject("cmdCancel.AccessibleDescription");
            this.cmdCancel.AccessibleName = (string)resources.GetObject("cmdCancel.AccessibleName");
            this.cmdCancel.Anchor = (AnchorStyles)resources.GetObject("cmdCancel.Anchor");
            this.cmdCancel.AssociatedUICommand = (string)resources.GetObject("cmdCancel.AssociatedUICommand");
            this.cmdCancel.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdCancel.BackgroundImage");
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.DisabledImageIndex = (int)resources.GetObject("cmdCancel.DisabledImageIndex");
            this.cmdCancel.Dock = (DockStyle)resources.GetObject("cmdCancel.Dock");
            this.cmdCancel.Enabled = (bool)resources.GetObject("cmdCancel.Enabled");
            this.cmdCancel.Font = (Font)resources.GetObject("cmdCancel.Font");
            this.cmdCancel.HotImageIndex = (int)resources.GetObject("cmdCancel.HotImageIndex");
            this.cmdCancel.ImageIndex = (int)resources.GetObject("cmdCancel.ImageIndex");
            this.cmdCancel.ImageSize = (Size)resources.GetObject("cmdCancel.ImageSize");
            this.cmdCancel.ImeMode = (ImeMode)resources.GetObject("cmdCancel.ImeMode");
            this.cmdCancel.Location = (Point)resources.GetObject("cmdCancel.Location");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.PressedImageIndex = (int)resources.GetObject("cmdCancel.PressedImageIndex");
            this.cmdCancel.RightToLeft = (RightToLeft)resources.GetObject("cmdCancel.RightToLeft");
            this.cmdCancel.Size = (Size)resources.GetObject("cmdCancel.Size");
            this.cmdCancel.TabIndex = (int)resources.GetObject("cmdCancel.TabIndex");
            this.cmdCancel.Text = (string)resources.GetObject("cmdCancel.Text");
            this.cmdCancel.ToolTipText = (string)resources.GetObject("cmdCancel.ToolTipText");
            this.cmdCancel.UseThemes = (bool)resources.GetObject("cmdCancel.UseThemes");
            this.cmdCancel.Visible = (bool)resources.GetObject("cmdCancel.Visible");
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdOK
            // 
            this.cmdOK.AccessibleDescription = (string)resources.GetObject("cmdOK.AccessibleDescription");
            this.cmdOK.AccessibleName = (string)resources.GetObject("cmdOK.AccessibleName");
            this.cmdOK.Anchor = (AnchorStyles)resources.GetObject("cmdOK.Anchor");
            this.cmdOK.AssociatedUICommand = (string)resources.GetObject("cmdOK.AssociatedUICommand");
            this.cmdOK.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdOK.BackgroundImage");
            this.cmdOK.DisabledImageIndex = (int)resources.GetObject("cmdOK.DisabledImageIndex");
            this.cmdOK.Dock = (DockStyle)resources.GetObject("cmdOK.Dock");
            this.cmdOK.Enabled = (bool)resources.GetObject("cmdOK.Enabled");
            this.cmdOK.Font = (Font)resources.GetObject("cmdOK.Font");
            this.cmdOK.HotImageIndex = (int)resources.GetObject("cmdOK.HotImageIndex");
            this.cmdOK.ImageIndex = (int)resources.GetObject("cmdOK.ImageIndex");
            this.cmdOK.ImageSize = (Size)resources.GetObject("cmdOK.ImageSize");
            this.cmdOK.ImeMode = (ImeMode)resources.GetObject("cmdOK.ImeMode");
            this.cmdOK.Location = (Point)resources.GetObject("cmdOK.Location");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.PressedImageIndex = (int)resources.GetObject("cmdOK.PressedImageIndex");
            this.cmdOK.RightToLeft = (RightToLeft)resources.GetObject("cmdOK.RightToLeft");
            this.cmdOK.Size = (Size)resources.GetObject("cmdOK.Size");
            this.cmdOK.TabIndex = (int)resources.GetObject("cmdOK.TabIndex");
            this.cmdOK.Text = (string)resources.GetObject("cmdOK.Text");
            this.cmdOK.ToolTipText = (string)resources.GetObject("cmdOK.ToolTipText");
            this.cmdOK.UseThemes = (bool)resources.GetObject("cmdOK.UseThemes");
            this.cmdOK.Visible = (bool)resources.GetObject("cmdOK.Visible");
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // uiPanel1
            // 
            this.uiPanel1.AccessibleDescription = (string)resources.GetObject("uiPanel1.AccessibleDescription");
            this.uiPanel1.AccessibleName = (string)resources.GetObject("uiPanel1.AccessibleName");
            this.uiPanel1.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.Anchor = (AnchorStyles)resources.GetObject("uiPanel1.Anchor");
            this.uiPanel1.AutoHide = (bool)resources.GetObject("uiPanel1.AutoHide");
            this.uiPanel1.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel1.BackgroundImage");
            this.uiPanel1.CaptionHeight = (int)resources.GetObject("uiPanel1.CaptionHeight");
            this.uiPanel1.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.Closed = (bool)resources.GetObject("uiPanel1.Closed");
            this.uiPanel1.Enabled = (bool)resources.GetObject("uiPanel1.Enabled");
            this.uiPanel1.FloatingLocation = new System.Drawing.Point(781, 38);
            this.uiPanel1.FloatingSize = new System.Drawing.Size(396, 364);
            this.uiPanel1.Font = (Font)resources.GetObject("uiPanel1.Font");
            this.uiPanel1.Icon = (Icon)resources.GetObject("uiPanel1.Icon");
            this.uiPanel1.Image = (System.Drawing.Image)resources.GetObject("uiPanel1.Image");
            this.uiPanel1.ImageIndex = (int)resources.GetObject("uiPanel1.ImageIndex");
            this.uiPanel1.ImeMode = (ImeMode)resources.GetObject("uiPanel1.ImeMode");
            this.uiPanel1.InnerContainer = this.uiPanel1Container;
            this.uiPanel1.LargeIcon = (Icon)resources.GetObject("uiPanel1.LargeIcon");
            this.uiPanel1.LargeImage = (System.Drawing.Image)resources.GetObject("uiPanel1.LargeImage");
            this.uiPanel1.LargeImageIndex = (int)resources.GetObject("uiPanel1.LargeImageIndex");
            this.uiPanel1.Location = (Point)resources.GetObject("uiPanel1.Location");
            this.uiPanel1.MaximumSize = (Size)resources.GetObject("uiPanel1.MaximumSize");
            this.uiPanel1.MinimumSize = (Size)resources.GetObject("uiPanel1.MinimumSize");
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.RightToLeft = (RightToLeft)resources.GetObject("uiPanel1.RightToLeft");
            this.uiPanel1.Size = (Size)resources.GetObject("uiPanel1.Size");
            this.uiPanel1.TabIndex = (int)resources.GetObject("uiPanel1.TabIndex");
            this.uiPanel1.Text = (string)resources.GetObject("uiPanel1.Text");
            this.uiPanel1.Visible = (bool)resources.GetObject("uiPanel1.Visible");
            // 
            // uiPanel1Container
            // 
            this.uiPanel1Container.AccessibleDescription = (string)resources.GetObject("uiPanel1Container.AccessibleDescription");
            this.uiPanel1Container.AccessibleName = (string)resources.GetObject("uiPanel1Container.AccessibleName");
            this.uiPanel1Container.Anchor = (AnchorStyles)resources.GetObject("uiPanel1Container.Anchor");
            this.uiPanel1Container.AutoScroll = (bool)resources.GetObject("uiPanel1Container.AutoScroll");
            this.uiPanel1Container.AutoScrollMargin = (Size)resources.GetObject("uiPanel1Container.AutoScrollMargin");
            this.uiPanel1Container.AutoScrollMinSize = (Size)resources.GetObject("uiPanel1Container.AutoScrollMinSize");
            this.uiPanel1Container.BackgroundImage = (System.Drawing.Image)resources.GetObject("uiPanel1Container.BackgroundImage");
            this.uiPanel1Container.Controls.Add(this.PanelFields);
            this.uiPanel1Container.Controls.Add(this.Panel4);
            this.uiPanel1Container.Controls.Add(this.Panel2);
            this.uiPanel1Container.Dock = (DockStyle)resources.GetObject("uiPanel1Container.Dock");
            this.uiPanel1Container.Enabled = (bool)resources.GetObject("uiPanel1Container.Enabled");
            this.uiPanel1Container.Font = (Font)resources.GetObject("uiPanel1Container.Font");
            this.uiPanel1Container.ImeMode = (ImeMode)resources.GetObject("uiPanel1Container.ImeMode");
            this.uiPanel1Container.Location = (Point)resources.GetObject("uiPanel1Container.Location");
            this.uiPanel1Container.Name = "uiPanel1Container";
            this.uiPanel1Container.RightToLeft = (RightToLeft)resources.GetObject("uiPanel1Container.RightToLeft");
            this.uiPanel1Container.Size = (Size)resources.GetObject("uiPanel1Container.Size");
            this.uiPanel1Container.TabIndex = (int)resources.GetObject("uiPanel1Container.TabIndex");
            this.uiPanel1Container.Text = (string)resources.GetObject("uiPanel1Container.Text");
            this.uiPanel1Container.Visible = (bool)resources.GetObject("uiPanel1Container.Visible");
            // 
            // PanelFields
            // 
            this.PanelFields.AccessibleDescription = (string)resources.GetObject("PanelFields.AccessibleDescription");
            this.PanelFields.AccessibleName = (string)resources.GetObject("PanelFields.AccessibleName");
            this.PanelFields.Anchor = (AnchorStyles)resources.GetObject("PanelFields.Anchor");
            this.PanelFields.AutoScroll = (bool)resources.GetObject("PanelFields.AutoScroll");
            this.PanelFields.AutoScrollMargin = (Size)resources.GetObject("PanelFields.AutoScrollMargin");
            this.PanelFields.AutoScrollMinSize = (Size)resources.GetObject("PanelFields.AutoScrollMinSize");
            this.PanelFields.BackColor = System.Drawing.SystemColors.Window;
            this.PanelFields.BackgroundImage = (System.Drawing.Image)resources.GetObject("PanelFields.BackgroundImage");
            this.PanelFields.Dock = (DockStyle)resources.GetObject("PanelFields.Dock");
            this.PanelFields.Enabled = (bool)resources.GetObject("PanelFields.Enabled");
            this.PanelFields.Font = (Font)resources.GetObject("PanelFields.Font");
            this.PanelFields.ImeMode = (ImeMode)resources.GetObject("PanelFields.ImeMode");
            this.PanelFields.Location = (Point)resources.GetObject("PanelFields.Location");
            this.PanelFields.Name = "PanelFields";
            this.PanelFields.RightToLeft = (RightToLeft)resources.GetObject("PanelFields.RightToLeft");
            this.PanelFields.Size = (Size)resources.GetObject("PanelFields.Size");
            this.PanelFields.TabIndex = (int)resources.GetObject("PanelFields.TabIndex");
            this.PanelFields.TabStop = true;
            this.PanelFields.Text = (string)resources.GetObject("PanelFields.Text");
            this.PanelFields.Visible = (bool)resources.GetObject("PanelFields.Visible");
            // 
            // Panel4
            // 
            this.Panel4.AccessibleDescription = (string)resources.GetObject("Panel4.AccessibleDescription");
            this.Panel4.AccessibleName = (string)resources.GetObject("Panel4.AccessibleName");
            this.Panel4.Anchor = (AnchorStyles)resources.GetObject("Panel4.Anchor");
            this.Panel4.AutoScroll = (bool)resources.GetObject("Panel4.AutoScroll");
            this.Panel4.AutoScrollMargin = (Size)resources.GetObject("Panel4.AutoScrollMargin");
            this.Panel4.AutoScrollMinSize = (Size)resources.GetObject("Panel4.AutoScrollMinSize");
            this.Panel4.BackgroundImage = (System.Drawing.Image)resources.GetObject("Panel4.BackgroundImage");
            this.Panel4.Controls.Add(this.Panel5);
            this.Panel4.Controls.Add(this.lblRecordCount);
            this.Panel4.Dock = (DockStyle)resources.GetObject("Panel4.Dock");
            this.Panel4.Enabled = (bool)resources.GetObject("Panel4.Enabled");
            this.Panel4.Font = (Font)resources.GetObject("Panel4.Font");
            this.Panel4.ImeMode = (ImeMode)resources.GetObject("Panel4.ImeMode");
            this.Panel4.Location = (Point)resources.GetObject("Panel4.Location");
            this.Panel4.Name = "Panel4";
            this.Panel4.RightToLeft = (RightToLeft)resources.GetObject("Panel4.RightToLeft");
            this.Panel4.Size = (Size)resources.GetObject("Panel4.Size");
            this.Panel4.TabIndex = (int)resources.GetObject("Panel4.TabIndex");
            this.Panel4.Text = (string)resources.GetObject("Panel4.Text");
            this.Panel4.Visible = (bool)resources.GetObject("Panel4.Visible");
            // 
            // Panel5
            // 
            this.Panel5.AccessibleDescription = (string)resources.GetObject("Panel5.AccessibleDescription");
            this.Panel5.AccessibleName = (string)resources.GetObject("Panel5.AccessibleName");
            this.Panel5.Anchor = (AnchorStyles)resources.GetObject("Panel5.Anchor");
            this.Panel5.AutoScroll = (bool)resources.GetObject("Panel5.AutoScroll");
            this.Panel5.AutoScrollMargin = (Size)resources.GetObject("Panel5.AutoScrollMargin");
            this.Panel5.AutoScrollMinSize = (Size)resources.GetObject("Panel5.AutoScrollMinSize");
            this.Panel5.BackgroundImage = (System.Drawing.Image)resources.GetObject("Panel5.BackgroundImage");
            this.Panel5.Controls.Add(this.cmdSaveMapping);
            this.Panel5.Controls.Add(this.cmdLoadMapping);
            this.Panel5.Dock = (DockStyle)resources.GetObject("Panel5.Dock");
            this.Panel5.Enabled = (bool)resources.GetObject("Panel5.Enabled");
            this.Panel5.Font = (Font)resources.GetObject("Panel5.Font");
            this.Panel5.ImeMode = (ImeMode)resources.GetObject("Panel5.ImeMode");
            this.Panel5.Location = (Point)resources.GetObject("Panel5.Location");
            this.Panel5.Name = "Panel5";
            this.Panel5.RightToLeft = (RightToLeft)resources.GetObject("Panel5.RightToLeft");
            this.Panel5.Size = (Size)resources.GetObject("Panel5.Size");
            this.Panel5.TabIndex = (int)resources.GetObject("Panel5.TabIndex");
            this.Panel5.Text = (string)resources.GetObject("Panel5.Text");
            this.Panel5.Visible = (bool)resources.GetObject("Panel5.Visible");
            // 
            // cmdSaveMapping
            // 
            this.cmdSaveMapping.AccessibleDescription = (string)resources.GetObject("cmdSaveMapping.AccessibleDescription");
            this.cmdSaveMapping.AccessibleName = (string)resources.GetObject("cmdSaveMapping.AccessibleName");
            this.cmdSaveMapping.Anchor = (AnchorStyles)resources.GetObject("cmdSaveMapping.Anchor");
            this.cmdSaveMapping.AssociatedUICommand = (string)resources.GetObject("cmdSaveMapping.AssociatedUICommand");
            this.cmdSaveMapping.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdSaveMapping.BackgroundImage");
            this.cmdSaveMapping.DisabledImageIndex = (int)resources.GetObject("cmdSaveMapping.DisabledImageIndex");
            this.cmdSaveMapping.Dock = (DockStyle)resources.GetObject("cmdSaveMapping.Dock");
            this.cmdSaveMapping.Enabled = (bool)resources.GetObject("cmdSaveMapping.Enabled");
            this.cmdSaveMapping.Font = (Font)resources.GetObject("cmdSaveMapping.Font");
            this.cmdSaveMapping.HotImageIndex = (int)resources.GetObject("cmdSaveMapping.HotImageIndex");
            this.cmdSaveMapping.Icon = (Icon)resources.GetObject("cmdSaveMapping.Icon");
            this.cmdSaveMapping.ImageIndex = (int)resources.GetObject("cmdSaveMapping.ImageIndex");
            this.cmdSaveMapping.ImageSize = (Size)resources.GetObject("cmdSaveMapping.ImageSize");
            this.cmdSaveMapping.ImeMode = (ImeMode)resources.GetObject("cmdSaveMapping.ImeMode");
            this.cmdSaveMapping.Location = (Point)resources.GetObject("cmdSaveMapping.Location");
            this.cmdSaveMapping.Name = "cmdSaveMapping";
            this.cmdSaveMapping.PressedImageIndex = (int)resources.GetObject("cmdSaveMapping.PressedImageIndex");
            this.cmdSaveMapping.RightToLeft = (RightToLeft)resources.GetObject("cmdSaveMapping.RightToLeft");
            this.cmdSaveMapping.Size = (Size)resources.GetObject("cmdSaveMapping.Size");
            this.cmdSaveMapping.TabIndex = (int)resources.GetObject("cmdSaveMapping.TabIndex");
            this.cmdSaveMapping.Text = (string)resources.GetObject("cmdSaveMapping.Text");
            this.cmdSaveMapping.ToolTipText = (string)resources.GetObject("cmdSaveMapping.ToolTipText");
            this.cmdSaveMapping.UseThemes = (bool)resources.GetObject("cmdSaveMapping.UseThemes");
            this.cmdSaveMapping.Visible = (bool)resources.GetObject("cmdSaveMapping.Visible");
            this.cmdSaveMapping.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdLoadMapping
            // 
            this.cmdLoadMapping.AccessibleDescription = (string)resources.GetObject("cmdLoadMapping.AccessibleDescription");
            this.cmdLoadMapping.AccessibleName = (string)resources.GetObject("cmdLoadMapping.AccessibleName");
            this.cmdLoadMapping.Anchor = (AnchorStyles)resources.GetObject("cmdLoadMapping.Anchor");
            this.cmdLoadMapping.AssociatedUICommand = (string)resources.GetObject("cmdLoadMapping.AssociatedUICommand");
            this.cmdLoadMapping.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdLoadMapping.BackgroundImage");
            this.cmdLoadMapping.DisabledImageIndex = (int)resources.GetObject("cmdLoadMapping.DisabledImageIndex");
            this.cmdLoadMapping.Dock = (DockStyle)resources.GetObject("cmdLoadMapping.Dock");
            this.cmdLoadMapping.Enabled = (bool)resources.GetObject("cmdLoadMapping.Enabled");
            this.cmdLoadMapping.Font = (Font)resources.GetObject("cmdLoadMapping.Font");
            this.cmdLoadMapping.HotImageIndex = (int)resources.GetObject("cmdLoadMapping.HotImageIndex");
            this.cmdLoadMapping.Icon = (Icon)resources.GetObject("cmdLoadMapping.Icon");
            this.cmdLoadMapping.ImageIndex = (int)resources.GetObject("cmdLoadMapping.ImageIndex");
            this.cmdLoadMapping.ImageSize = (Size)resources.GetObject("cmdLoadMapping.ImageSize");
            this.cmdLoadMapping.ImeMode = (ImeMode)resources.GetObject("cmdLoadMapping.ImeMode");
            this.cmdLoadMapping.Location = (Point)resources.GetObject("cmdLoadMapping.Location");
            this.cmdLoadMapping.Name = "cmdLoadMapping";
            this.cmdLoadMapping.PressedImageIndex = (int)resources.GetObject("cmdLoadMapping.PressedImageIndex");
            this.cmdLoadMapping.RightToLeft = (RightToLeft)resources.GetObject("cmdLoadMapping.RightToLeft");
            this.cmdLoadMapping.Size = (Size)resources.GetObject("cmdLoadMapping.Size");
            this.cmdLoadMapping.TabIndex = (int)resources.GetObject("cmdLoadMapping.TabIndex");
            this.cmdLoadMapping.Text = (string)resources.GetObject("cmdLoadMapping.Text");
            this.cmdLoadMapping.ToolTipText = (string)resources.GetObject("cmdLoadMapping.ToolTipText");
            this.cmdLoadMapping.UseThemes = (bool)resources.GetObject("cmdLoadMapping.UseThemes");
            this.cmdLoadMapping.Visible = (bool)resources.GetObject("cmdLoadMapping.Visible");
            this.cmdLoadMapping.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // lblRecordCount
            // 
            this.lblRecordCount.AccessibleDescription = (string)resources.GetObject("lblRecordCount.AccessibleDescription");
            this.lblRecordCount.AccessibleName = (string)resources.GetObject("lblRecordCount.AccessibleName");
            this.lblRecordCount.Anchor = (AnchorStyles)resources.GetObject("lblRecordCount.Anchor");
            this.lblRecordCount.AutoSize = (bool)resources.GetObject("lblRecordCount.AutoSize");
            this.lblRecordCount.Dock = (DockStyle)resources.GetObject("lblRecordCount.Dock");
            this.lblRecordCount.Enabled = (bool)resources.GetObject("lblRecordCount.Enabled");
            this.lblRecordCount.Font = (Font)resources.GetObject("lblRecordCount.Font");
            this.lblRecordCount.Image = (System.Drawing.Image)resources.GetObject("lblRecordCount.Image");
            this.lblRecordCount.ImageAlign = (ContentAlignment)resources.GetObject("lblRecordCount.ImageAlign");
            this.lblRecordCount.ImageIndex = (int)resources.GetObject("lblRecordCount.ImageIndex");
            this.lblRecordCount.ImeMode = (ImeMode)resources.GetObject("lblRecordCount.ImeMode");
            this.lblRecordCount.Location = (Point)resources.GetObject("lblRecordCount.Location");
            this.lblRecordCount.Name = "lblRecordCount";
            this.lblRecordCount.RightToLeft = (RightToLeft)resources.GetObject("lblRecordCount.RightToLeft");
            this.lblRecordCount.Size = (Size)resources.GetObject("lblRecordCount.Size");
            this.lblRecordCount.TabIndex = (int)resources.GetObject("lblRecordCount.TabIndex");
            this.lblRecordCount.Text = (string)resources.GetObject("lblRecordCount.Text");
            this.lblRecordCount.TextAlign = (ContentAlignment)resources.GetObject("lblRecordCount.TextAlign");
            this.lblRecordCount.UseMnemonic = false;
            this.lblRecordCount.Visible = (bool)resources.GetObject("lblRecordCount.Visible");
            // 
            // Panel2
            // 
            this.Panel2.AccessibleDescription = (string)resources.GetObject("Panel2.AccessibleDescription");
            this.Panel2.AccessibleName = (string)resources.GetObject("Panel2.AccessibleName");
            this.Panel2.Anchor = (AnchorStyles)resources.GetObject("Panel2.Anchor");
            this.Panel2.AutoScroll = (bool)resources.GetObject("Panel2.AutoScroll");
            this.Panel2.AutoScrollMargin = (Size)resources.GetObject("Panel2.AutoScrollMargin");
            this.Panel2.AutoScrollMinSize = (Size)resources.GetObject("Panel2.AutoScrollMinSize");
            this.Panel2.BackgroundImage = (System.Drawing.Image)resources.GetObject("Panel2.BackgroundImage");
            this.Panel2.Controls.Add(this.Panel3);
            this.Panel2.Controls.Add(this.Label5);
            this.Panel2.Controls.Add(this.Label4);
            this.Panel2.Dock = (DockStyle)resources.GetObject("Panel2.Dock");
            this.Panel2.Enabled = (bool)resources.GetObject("Panel2.Enabled");
            this.Panel2.Font = (Font)resources.GetObject("Panel2.Font");
            this.Panel2.ImeMode = (ImeMode)resources.GetObject("Panel2.ImeMode");
            this.Panel2.Location = (Point)resources.GetObject("Panel2.Location");
            this.Panel2.Name = "Panel2";
            this.Panel2.RightToLeft = (RightToLeft)resources.GetObject("Panel2.RightToLeft");
            this.Panel2.Size = (Size)resources.GetObject("Panel2.Size");
            this.Panel2.TabIndex = (int)resources.GetObject("Panel2.TabIndex");
            this.Panel2.Text = (string)resources.GetObject("Panel2.Text");
            this.Panel2.Visible = (bool)resources.GetObject("Panel2.Visible");
            // 
            // Panel3
            // 
            this.Panel3.AccessibleDescription = (string)resources.GetObject("Panel3.AccessibleDescription");
            this.Panel3.AccessibleName = (string)resources.GetObject("Panel3.AccessibleName");
            this.Panel3.Anchor = (AnchorStyles)resources.GetObject("Panel3.Anchor");
            this.Panel3.AutoScroll = (bool)resources.GetObject("Panel3.AutoScroll");
            this.Panel3.AutoScrollMargin = (Size)resources.GetObject("Panel3.AutoScrollMargin");
            this.Panel3.AutoScrollMinSize = (Size)resources.GetObject("Panel3.AutoScrollMinSize");
            this.Panel3.BackgroundImage = (System.Drawing.Image)resources.GetObject("Panel3.BackgroundImage");
            this.Panel3.Controls.Add(this.cmdLastRecord);
            this.Panel3.Controls.Add(this.cmdNextRecord);
            this.Panel3.Controls.Add(this.cmdPreviousRecord);
            this.Panel3.Controls.Add(this.cmdFirstRecord);
            this.Panel3.Dock = (DockStyle)resources.GetObject("Panel3.Dock");
            this.Panel3.Enabled = (bool)resources.GetObject("Panel3.Enabled");
            this.Panel3.Font = (Font)resources.GetObject("Panel3.Font");
            this.Panel3.ImeMode = (ImeMode)resources.GetObject("Panel3.ImeMode");
            this.Panel3.Location = (Point)resources.GetObject("Panel3.Location");
            this.Panel3.Name = "Panel3";
            this.Panel3.RightToLeft = (RightToLeft)resources.GetObject("Panel3.RightToLeft");
            this.Panel3.Size = (Size)resources.GetObject("Panel3.Size");
            this.Panel3.TabIndex = (int)resources.GetObject("Panel3.TabIndex");
            this.Panel3.Text = (string)resources.GetObject("Panel3.Text");
            this.Panel3.Visible = (bool)resources.GetObject("Panel3.Visible");
            // 
            // cmdLastRecord
            // 
            this.cmdLastRecord.AccessibleDescription = (string)resources.GetObject("cmdLastRecord.AccessibleDescription");
            this.cmdLastRecord.AccessibleName = (string)resources.GetObject("cmdLastRecord.AccessibleName");
            this.cmdLastRecord.Anchor = (AnchorStyles)resources.GetObject("cmdLastRecord.Anchor");
            this.cmdLastRecord.AssociatedUICommand = (string)resources.GetObject("cmdLastRecord.AssociatedUICommand");
            this.cmdLastRecord.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdLastRecord.BackgroundImage");
            this.cmdLastRecord.DisabledImageIndex = (int)resources.GetObject("cmdLastRecord.DisabledImageIndex");
            this.cmdLastRecord.Dock = (DockStyle)resources.GetObject("cmdLastRecord.Dock");
            this.cmdLastRecord.Enabled = (bool)resources.GetObject("cmdLastRecord.Enabled");
            this.cmdLastRecord.Font = (Font)resources.GetObject("cmdLastRecord.Font");
            this.cmdLastRecord.HotImageIndex = (int)resources.GetObject("cmdLastRecord.HotImageIndex");
            this.cmdLastRecord.Icon = (Icon)resources.GetObject("cmdLastRecord.Icon");
            this.cmdLastRecord.ImageIndex = (int)resources.GetObject("cmdLastRecord.ImageIndex");
            this.cmdLastRecord.ImageSize = (Size)resources.GetObject("cmdLastRecord.ImageSize");
            this.cmdLastRecord.ImeMode = (ImeMode)resources.GetObject("cmdLastRecord.ImeMode");
            this.cmdLastRecord.Location = (Point)resources.GetObject("cmdLastRecord.Location");
            this.cmdLastRecord.Name = "cmdLastRecord";
            this.cmdLastRecord.PressedImageIndex = (int)resources.GetObject("cmdLastRecord.PressedImageIndex");
            this.cmdLastRecord.RightToLeft = (RightToLeft)resources.GetObject("cmdLastRecord.RightToLeft");
            this.cmdLastRecord.Size = (Size)resources.GetObject("cmdLastRecord.Size");
            this.cmdLastRecord.TabIndex = (int)resources.GetObject("cmdLastRecord.TabIndex");
            this.cmdLastRecord.Text = (string)resources.GetObject("cmdLastRecord.Text");
            this.cmdLastRecord.ToolTipText = (string)resources.GetObject("cmdLastRecord.ToolTipText");
            this.cmdLastRecord.UseThemes = (bool)resources.GetObject("cmdLastRecord.UseThemes");
            this.cmdLastRecord.Visible = (bool)resources.GetObject("cmdLastRecord.Visible");
            this.cmdLastRecord.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdNextRecord
            // 
            this.cmdNextRecord.AccessibleDescription = (string)resources.GetObject("cmdNextRecord.AccessibleDescription");
            this.cmdNextRecord.AccessibleName = (string)resources.GetObject("cmdNextRecord.AccessibleName");
            this.cmdNextRecord.Anchor = (AnchorStyles)resources.GetObject("cmdNextRecord.Anchor");
            this.cmdNextRecord.AssociatedUICommand = (string)resources.GetObject("cmdNextRecord.AssociatedUICommand");
            this.cmdNextRecord.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdNextRecord.BackgroundImage");
            this.cmdNextRecord.DisabledImageIndex = (int)resources.GetObject("cmdNextRecord.DisabledImageIndex");
            this.cmdNextRecord.Dock = (DockStyle)resources.GetObject("cmdNextRecord.Dock");
            this.cmdNextRecord.Enabled = (bool)resources.GetObject("cmdNextRecord.Enabled");
            this.cmdNextRecord.Font = (Font)resources.GetObject("cmdNextRecord.Font");
            this.cmdNextRecord.HotImageIndex = (int)resources.GetObject("cmdNextRecord.HotImageIndex");
            this.cmdNextRecord.Icon = (Icon)resources.GetObject("cmdNextRecord.Icon");
            this.cmdNextRecord.ImageIndex = (int)resources.GetObject("cmdNextRecord.ImageIndex");
            this.cmdNextRecord.ImageSize = (Size)resources.GetObject("cmdNextRecord.ImageSize");
            this.cmdNextRecord.ImeMode = (ImeMode)resources.GetObject("cmdNextRecord.ImeMode");
            this.cmdNextRecord.Location = (Point)resources.GetObject("cmdNextRecord.Location");
            this.cmdNextRecord.Name = "cmdNextRecord";
            this.cmdNextRecord.PressedImageIndex = (int)resources.GetObject("cmdNextRecord.PressedImageIndex");
            this.cmdNextRecord.RightToLeft = (RightToLeft)resources.GetObject("cmdNextRecord.RightToLeft");
            this.cmdNextRecord.Size = (Size)resources.GetObject("cmdNextRecord.Size");
            this.cmdNextRecord.TabIndex = (int)resources.GetObject("cmdNextRecord.TabIndex");
            this.cmdNextRecord.Text = (string)resources.GetObject("cmdNextRecord.Text");
            this.cmdNextRecord.ToolTipText = (string)resources.GetObject("cmdNextRecord.ToolTipText");
            this.cmdNextRecord.UseThemes = (bool)resources.GetObject("cmdNextRecord.UseThemes");
            this.cmdNextRecord.Visible = (bool)resources.GetObject("cmdNextRecord.Visible");
            this.cmdNextRecord.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdPreviousRecord
            // 
            this.cmdPreviousRecord.AccessibleDescription = (string)resources.GetObject("cmdPreviousRecord.AccessibleDescription");
            this.cmdPreviousRecord.AccessibleName = (string)resources.GetObject("cmdPreviousRecord.AccessibleName");
            this.cmdPreviousRecord.Anchor = (AnchorStyles)resources.GetObject("cmdPreviousRecord.Anchor");
            this.cmdPreviousRecord.AssociatedUICommand = (string)resources.GetObject("cmdPreviousRecord.AssociatedUICommand");
            this.cmdPreviousRecord.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdPreviousRecord.BackgroundImage");
            this.cmdPreviousRecord.DisabledImageIndex = (int)resources.GetObject("cmdPreviousRecord.DisabledImageIndex");
            this.cmdPreviousRecord.Dock = (DockStyle)resources.GetObject("cmdPreviousRecord.Dock");
            this.cmdPreviousRecord.Enabled = (bool)resources.GetObject("cmdPreviousRecord.Enabled");
            this.cmdPreviousRecord.Font = (Font)resources.GetObject("cmdPreviousRecord.Font");
            this.cmdPreviousRecord.HotImageIndex = (int)resources.GetObject("cmdPreviousRecord.HotImageIndex");
            this.cmdPreviousRecord.Icon = (Icon)resources.GetObject("cmdPreviousRecord.Icon");
            this.cmdPreviousRecord.ImageIndex = (int)resources.GetObject("cmdPreviousRecord.ImageIndex");
            this.cmdPreviousRecord.ImageSize = (Size)resources.GetObject("cmdPreviousRecord.ImageSize");
            this.cmdPreviousRecord.ImeMode = (ImeMode)resources.GetObject("cmdPreviousRecord.ImeMode");
            this.cmdPreviousRecord.Location = (Point)resources.GetObject("cmdPreviousRecord.Location");
            this.cmdPreviousRecord.Name = "cmdPreviousRecord";
            this.cmdPreviousRecord.PressedImageIndex = (int)resources.GetObject("cmdPreviousRecord.PressedImageIndex");
            this.cmdPreviousRecord.RightToLeft = (RightToLeft)resources.GetObject("cmdPreviousRecord.RightToLeft");
            this.cmdPreviousRecord.Size = (Size)resources.GetObject("cmdPreviousRecord.Size");
            this.cmdPreviousRecord.TabIndex = (int)resources.GetObject("cmdPreviousRecord.TabIndex");
            this.cmdPreviousRecord.Text = (string)resources.GetObject("cmdPreviousRecord.Text");
            this.cmdPreviousRecord.ToolTipText = (string)resources.GetObject("cmdPreviousRecord.ToolTipText");
            this.cmdPreviousRecord.UseThemes = (bool)resources.GetObject("cmdPreviousRecord.UseThemes");
            this.cmdPreviousRecord.Visible = (bool)resources.GetObject("cmdPreviousRecord.Visible");
            this.cmdPreviousRecord.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdFirstRecord
            // 
            this.cmdFirstRecord.AccessibleDescription = (string)resources.GetObject("cmdFirstRecord.AccessibleDescription");
            this.cmdFirstRecord.AccessibleName = (string)resources.GetObject("cmdFirstRecord.AccessibleName");
            this.cmdFirstRecord.Anchor = (AnchorStyles)resources.GetObject("cmdFirstRecord.Anchor");
            this.cmdFirstRecord.AssociatedUICommand = (string)resources.GetObject("cmdFirstRecord.AssociatedUICommand");
            this.cmdFirstRecord.BackgroundImage = (System.Drawing.Image)resources.GetObject("cmdFirstRecord.BackgroundImage");
            this.cmdFirstRecord.DisabledImageIndex = (int)resources.GetObject("cmdFirstRecord.DisabledImageIndex");
            this.cmdFirstRecord.Dock = (DockStyle)resources.GetObject("cmdFirstRecord.Dock");
            this.cmdFirstRecord.Enabled = (bool)resources.GetObject("cmdFirstRecord.Enabled");
            this.cmdFirstRecord.Font = (Font)resources.GetObject("cmdFirstRecord.Font");
            this.cmdFirstRecord.HotImageIndex = (int)resources.GetObject("cmdFirstRecord.HotImageIndex");
            this.cmdFirstRecord.Icon = (Icon)resources.GetObject("cmdFirstRecord.Icon");
            this.cmdFirstRecord.ImageIndex = (int)resources.GetObject("cmdFirstRecord.ImageIndex");
            this.cmdFirstRecord.ImageSize = (Size)resources.GetObject("cmdFirstRecord.ImageSize");
            this.cmdFirstRecord.ImeMode = (ImeMode)resources.GetObject("cmdFirstRecord.ImeMode");
            this.cmdFirstRecord.Location = (Point)resources.GetObject("cmdFirstRecord.Location");
            this.cmdFirstRecord.Name = "cmdFirstRecord";
            this.cmdFirstRecord.PressedImageIndex = (int)resources.GetObject("cmdFirstRecord.PressedImageIndex");
            this.cmdFirstRecord.RightToLeft = (RightToLeft)resources.GetObject("cmdFirstRecord.RightToLeft");
            this.cmdFirstRecord.Size = (Size)resources.GetObject("cmdFirstRecord.Size");
            this.cmdFirstRecord.TabIndex = (int)resources.GetObject("cmdFirstRecord.TabIndex");
            this.cmdFirstRecord.Text = (string)resources.GetObject("cmdFirstRecord.Text");
            this.cmdFirstRecord.ToolTipText = (string)resources.GetObject("cmdFirstRecord.ToolTipText");
            this.cmdFirstRecord.UseThemes = (bool)resources.GetObject("cmdFirstRecord.UseThemes");
            this.cmdFirstRecord.Visible = (bool)resources.GetObject("cmdFirstRecord.Visible");
            this.cmdFirstRecord.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // Label5
            // 
            this.Label5.AccessibleDescription = (string)resources.GetObject("Label5.AccessibleDescription");
            this.Label5.AccessibleName = (string)resources.GetObject("Label5.AccessibleName");
            this.Label5.Anchor = (AnchorStyles)resources.GetObject("Label5.Anchor");
            this.Label5.AutoSize = (bool)resources.GetObject("Label5.AutoSize");
            this.Label5.Dock = (DockStyle)resources.GetObject("Label5.Dock");
            this.Label5.Enabled = (bool)resources.GetObject("Label5.Enabled");
            this.Label5.Font = (Font)resources.GetObject("Label5.Font");
            this.Label5.Image = (System.Drawing.Image)resources.GetObject("Label5.Image");
            this.Label5.ImageAlign = (ContentAlignment)resources.GetObject("Label5.ImageAlign");
            this.Label5.ImageIndex = (int)resources.GetObject("Label5.ImageIndex");
            this.Label5.ImeMode = (ImeMode)resources.GetObject("Label5.ImeMode");
            this.Label5.Location = (Point)resources.GetObject("Label5.Location");
            this.Label5.Name = "Label5";
            this.Label5.RightToLeft = (RightToLeft)resources.GetObject("Label5.RightToLeft");
            this.Label5.Size = (Size)resources.GetObject("Label5.Size");
            this.Label5.TabIndex = (int)resources.GetObject("Label5.TabIndex");
            this.Label5.Text = (string)resources.GetObject("Label5.Text");
            this.Label5.TextAlign = (ContentAlignment)resources.GetObject("Label5.TextAlign");
            this.Label5.Visible = (bool)resources.GetObject("Label5.Visible");
            // 
            // Label4
            // 
            this.Label4.AccessibleDescription = (string)resources.GetObject("Label4.AccessibleDescription");
            this.Label4.AccessibleName = (string)resources.GetObject("Label4.AccessibleName");
            this.Label4.Anchor = (AnchorStyles)resources.GetObject("Label4.Anchor");
            this.Label4.AutoSize = (bool)resources.GetObject("Label4.AutoSize");
            this.Label4.Dock = (DockStyle)resources.GetObject("Label4.Dock");
            this.Label4.Enabled = (bool)resources.GetObject("Label4.Enabled");
            this.Label4.Font = (Font)resources.GetObject("Label4.Font");
            this.Label4.Image = (System.Drawing.Image)resources.GetObject("Label4.Image");
            this.Label4.ImageAlign = (ContentAlignment)resources.GetObject("Label4.ImageAlign");
            this.Label4.ImageIndex = (int)resources.GetObject("Label4.ImageIndex");
            this.Label4.ImeMode = (ImeMode)resources.GetObject("Label4.ImeMode");
            this.Label4.Location = (Point)resources.GetObject("Label4.Location");
            this.Label4.Name = "Label4";
            this.Label4.RightToLeft = (RightToLeft)resources.GetObject("Label4.RightToLeft");
            this.Label4.Size = (Size)resources.GetObject("Label4.Size");
            this.Label4.TabIndex = (int)resources.GetObject("Label4.TabIndex");
            this.Label4.Text = (string)resources.GetObject("Label4.Text");
            this.Label4.TextAlign = (ContentAlignment)resources.GetObject("Label4.TextAlign");
            this.Label4.Visible = (bool)resources.GetObject("Label4.Visible");
            // 
            // StatusBar1
            // 
            this.StatusBar1.AccessibleDescription = (string)resources.GetObject("StatusBar1.AccessibleDescription");
            this.StatusBar1.AccessibleName = (string)resources.GetObject("StatusBar1.AccessibleName");
            this.StatusBar1.Anchor = (AnchorStyles)resources.GetObject("StatusBar1.Anchor");
            this.StatusBar1.BackgroundImage = (System.Drawing.Image)resources.GetObject("StatusBar1.BackgroundImage");
            this.StatusBar1.Dock = (DockStyle)resources.GetObject("StatusBar1.Dock");
            this.StatusBar1.Enabled = (bool)resources.GetObject("StatusBar1.Enabled");
            this.StatusBar1.Font = (Font)resources.GetObject("StatusBar1.Font");
            this.StatusBar1.ImageList = (ImageList)resources.GetObject("StatusBar1.ImageList");
            this.StatusBar1.ImageSize = (Size)resources.GetObject("StatusBar1.ImageSize");
            this.StatusBar1.ImeMode = (ImeMode)resources.GetObject("StatusBar1.ImeMode");
            this.StatusBar1.Location = (Point)resources.GetObject("StatusBar1.Location");
            this.StatusBar1.Name = "StatusBar1";
            uiStatusBarPanel1.Alignment = (HorizontalAlignment)resources.GetObject("uiStatusBarPanel1.Alignment");
            uiStatusBarPanel1.AutoSize = StatusBarPanelAutoSize.Contents;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.DrawBorder = (bool)resources.GetObject("uiStatusBarPanel1.DrawBorder");
            uiStatusBarPanel1.Icon = (Icon)resources.GetObject("uiStatusBarPanel1.Icon");
            uiStatusBarPanel1.Image = (System.Drawing.Image)resources.GetObject("uiStatusBarPanel1.Image");
            uiStatusBarPanel1.ImageIndex = (int)resources.GetObject("uiStatusBarPanel1.ImageIndex");
            uiStatusBarPanel1.Key = "Status";
            uiStatusBarPanel1.MinWidth = (int)resources.GetObject("uiStatusBarPanel1.MinWidth");
            uiStatusBarPanel1.ProgressBarMaxValue = (int)resources.GetObject("uiStatusBarPanel1.ProgressBarMaxValue");
            uiStatusBarPanel1.ProgressBarMinValue = (int)resources.GetObject("uiStatusBarPanel1.ProgressBarMinValue");
            uiStatusBarPanel1.ProgressBarValue = (int)resources.GetObject("uiStatusBarPanel1.ProgressBarValue");
            uiStatusBarPanel1.Text = (string)resources.GetObject("uiStatusBarPanel1.Text");
            uiStatusBarPanel1.ToolTipText = (string)resources.GetObject("uiStatusBarPanel1.ToolTipText");
            uiStatusBarPanel1.Visible = (bool)resources.GetObject("uiStatusBarPanel1.Visible");
            uiStatusBarPanel1.Width = (int)resources.GetObject("uiStatusBarPanel1.Width");
            uiStatusBarPanel2.Alignment = (HorizontalAlignment)resources.GetObject("uiStatusBarPanel2.Alignment");
            uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel2.DrawBorder = (bool)resources.GetObject("uiStatusBarPanel2.DrawBorder");
            uiStatusBarPanel2.Icon = (Icon)resources.GetObject("uiStatusBarPanel2.Icon");
            uiStatusBarPanel2.Image = (System.Drawing.Image)resources.GetObject("uiStatusBarPanel2.Image");
            uiStatusBarPanel2.ImageIndex = (int)resources.GetObject("uiStatusBarPanel2.ImageIndex");
            uiStatusBarPanel2.Key = "Progress";
            uiStatusBarPanel2.MinWidth = (int)resources.GetObject("uiStatusBarPanel2.MinWidth");
            uiStatusBarPanel2.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
            uiStatusBarPanel2.ProgressBarMaxValue = (int)resources.GetObject("uiStatusBarPanel2.ProgressBarMaxValue");
            uiStatusBarPanel2.ProgressBarMinValue = (int)resources.GetObject("uiStatusBarPanel2.ProgressBarMinValue");
            uiStatusBarPanel2.ProgressBarValue = (int)resources.GetObject("uiStatusBarPanel2.ProgressBarValue");
            uiStatusBarPanel2.Text = (string)resources.GetObject("uiStatusBarPanel2.Text");
            uiStatusBarPanel2.ToolTipText = (string)resources.GetObject("uiStatusBarPanel2.ToolTipText");
            uiStatusBarPanel2.Visible = (bool)resources.GetObject("uiStatusBarPanel2.Visible");
            uiStatusBarPanel2.Width = (int)resources.GetObject("uiStatusBarPanel2.Width");
            this.StatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[]{
	uiStatusBarPanel1,
	uiStatusBarPanel2
});
            this.StatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            this.StatusBar1.RightToLeft = (RightToLeft)resources.GetObject("StatusBar1.RightToLeft");
            this.StatusBar1.ShowToolTips = (bool)resources.GetObject("StatusBar1.ShowToolTips");
            this.StatusBar1.Size = (Size)resources.GetObject("StatusBar1.Size");
            this.StatusBar1.TabIndex = (int)resources.GetObject("StatusBar1.TabIndex");
            this.StatusBar1.Text = (string)resources.GetObject("StatusBar1.Text");
            this.StatusBar1.UseThemes = (bool)resources.GetObject("StatusBar1.UseThemes");
            this.StatusBar1.Visible = (bool)resources.GetObject("StatusBar1.Visible");
            // 
            // frmImport
            // 
            this.AccessibleDescription = (string)resources.GetObject("$this.AccessibleDescription");
            this.AccessibleName = (string)resources.GetObject("$this.AccessibleName");
            this.AutoScaleBaseSize = (Size)resources.GetObject("$this.AutoScaleBaseSize");
            this.AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
            this.AutoScrollMargin = (Size)resources.GetObject("$this.AutoScrollMargin");
            this.AutoScrollMinSize = (Size)resources.GetObject("$this.AutoScrollMinSize");
            this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            this.CancelButton = cmdCancel;
            this.ClientSize = (Size)resources.GetObject("$this.ClientSize");
            this.Controls.Add(this.uiPanel1);
            this.Controls.Add(this.uiPanel2);
            this.Controls.Add(this.uiPanel0);
            this.Controls.Add(this.StatusBar1);
            this.Enabled = (bool)resources.GetObject("$this.Enabled");
            this.Font = (Font)resources.GetObject("$this.Font");
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
            this.Location = (Point)resources.GetObject("$this.Location");
            this.MaximizeBox = false;
            this.MaximumSize = (Size)resources.GetObject("$this.MaximumSize");
            this.MinimizeBox = false;
            this.MinimumSize = (Size)resources.GetObject("$this.MinimumSize");
            this.Name = "frmImport";
            this.RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
            this.ShowInTaskbar = false;
            this.StartPosition = (FormStartPosition)resources.GetObject("$this.StartPosition");
            this.Text = (string)resources.GetObject("$this.Text");
            this.Load += new System.EventHandler(frmImport_Load);
            this.Activated += new System.EventHandler(frmImport_Activated);
            ((System.ComponentModel.ISupportInitialize)UiPanelManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)uiPanel0).EndInit();
            uiPanel0.ResumeLayout(false);
            uiPanel0Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)uiPanel2).EndInit();
            uiPanel2.ResumeLayout(false);
            uiPanel2Container.ResumeLayout(false);
            Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)uiPanel1).EndInit();
            uiPanel1.ResumeLayout(false);
            uiPanel1Container.ResumeLayout(false);
            Panel4.ResumeLayout(false);
            Panel5.ResumeLayout(false);
            Panel2.ResumeLayout(false);
            Panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal UIPanelManager UiPanelManager1;
        internal UIPanel uiPanel0;
        internal UIPanelInnerContainer uiPanel0Container;
        internal System.Windows.Forms.Label lblInfo2;
        internal System.Windows.Forms.Label lblInfo1;
        internal UIPanel uiPanel2;
        internal UIPanelInnerContainer uiPanel2Container;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal UIButton cmdOpenTable;
        internal UIButton cmdOpenDatabase;
        internal UIComboBox cboDBMS;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Panel Panel1;
        internal UIButton cmdHelp;
        internal UIButton cmdCancel;
        internal UIButton cmdOK;
        internal UIPanel uiPanel1;
        internal UIPanelInnerContainer uiPanel1Container;
        internal System.Windows.Forms.Panel PanelFields;
        internal System.Windows.Forms.Panel Panel4;
        internal System.Windows.Forms.Panel Panel5;
        internal System.Windows.Forms.Label lblRecordCount;
        internal System.Windows.Forms.Panel Panel2;
        internal System.Windows.Forms.Panel Panel3;
        internal UIButton cmdLastRecord;
        internal UIButton cmdNextRecord;
        internal UIButton cmdPreviousRecord;
        internal UIButton cmdFirstRecord;
        internal System.Windows.Forms.Label Label4;
        internal UIButton cmdLoadMapping;
        internal UIButton cmdSaveMapping;
        internal System.Windows.Forms.Label Label5;
        internal UIStatusBar StatusBar1;
    }
}
#pragma warning restore 1591
