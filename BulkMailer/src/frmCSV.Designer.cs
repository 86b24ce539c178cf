namespace BulkMailer
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Janus.Windows.CalendarCombo;
    using Janus.Windows.EditControls;
    using Janus.Windows.GridEX;
    using Janus.Windows.GridEX.EditControls;
    using Janus.Windows.UI;
    using Janus.Windows.UI.Dock;
    using Janus.Windows.UI.StatusBar;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.CSharp;
    using System.Collections.Generic;
    using Strings = KS.Common.Strings;

    public partial class frmCSV : Form
    {
        // Controls
        internal UIPanelManager UiPanelManager1;
        internal UIPanel uiPanel0;
        internal UIPanelInnerContainer uiPanel0Container;
        internal UIPanel uiPanel1;
        internal UIPanelInnerContainer uiPanel1Container;
        internal UIPanel uiPanel2;
        internal UIPanelInnerContainer uiPanel2Container;
        internal UIStatusBar UiStatusBar1;
        internal Panel Panel1;
        internal UIButton cmdCancel;
        internal UIButton cmdOK;
        internal Label Label4;
        internal Label Label3;
        internal Label Label2;
        internal Label Label1;
        internal GridEX GRD;
        internal UIButton cmdTestDelimiter;
        internal UICheckBox chkSkipFirstLine;
        internal UICheckBox chkASCII;
        internal UIComboBox cboDezimalMarker;
        internal UIComboBox cboTextMarker;
        internal EditBox txtDelimiter;
        internal UIComboBox cboDelimiter;
        internal Timer Timer1;

        private Container components = null;

        // Events
        private event ProgressChangeEventHandler ProgressChangeEvent;

        public event ProgressChangeEventHandler ProgressChange
        {
            add
            {
                ProgressChangeEventHandler handler2;
                ProgressChangeEventHandler changeEvent = this.ProgressChangeEvent;
                do
                {
                    handler2 = changeEvent;
                    ProgressChangeEventHandler handler3 = (ProgressChangeEventHandler)Delegate.Combine(handler2, value);
                    changeEvent = System.Threading.Interlocked.CompareExchange<ProgressChangeEventHandler>(ref this.ProgressChangeEvent, handler3, handler2);
                }
                while (changeEvent != handler2);
            }
            remove
            {
                ProgressChangeEventHandler handler2;
                ProgressChangeEventHandler changeEvent = this.ProgressChangeEvent;
                do
                {
                    handler2 = changeEvent;
                    ProgressChangeEventHandler handler3 = (ProgressChangeEventHandler)Delegate.Remove(handler2, value);
                    changeEvent = System.Threading.Interlocked.CompareExchange<ProgressChangeEventHandler>(ref this.ProgressChangeEvent, handler3, handler2);
                }
                while (changeEvent != handler2);
            }
        }

        // Methods
        public frmCSV()
        {
            base.Load += new EventHandler(this.frmCSV_Load);
            base.Activated += new EventHandler(this.frmCSV_Activated);
            this.components = null;
            this.InitializeComponent();
        }

        [DebuggerStepThrough]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public DataSet GetDataset(int MaxRecords)
        {
            if (MaxRecords <= 0)
            {
                this.CSVReader.ProgressChange += new clsCSVReader.ProgressChangeEventHandler(this.CSV_ProgressChange);
            }
            return this.CSVReader.GetDataset(MaxRecords);
        }

        public string GetDezimalMarker()
        {
            string text = "";

            int i = (Conversions.ToInteger(Conversions.ToString(this.cboDezimalMarker.SelectedIndex)));
            if (i == 0) { text = "."; }
            else if (i == 1) { text = ","; }
            else if (i == 2) { text = ""; }
            return text;

        }

        public string GetTextMarker()
        {
            string text;
            int i = (Conversions.ToInteger(Conversions.ToString(this.cboTextMarker.SelectedIndex)));
            if (i == 0) { text = ""; }
            else if (i == 1) { text = "\""; } 
            else if (i == 2) { text = "'"; } 
            else { text = ""; }
                
            return text;

        }
        
        
        
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmCSV));
            this.UiPanelManager1 = new UIPanelManager(this.components);
            this.uiPanel0 = new UIPanel();
            this.uiPanel0Container = new UIPanelInnerContainer();
            this.uiPanel2 = new UIPanel();
            this.uiPanel2Container = new UIPanelInnerContainer();
            this.Panel1 = new Panel();
            this.cmdCancel = new UIButton();
            this.cmdOK = new UIButton();
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            this.uiPanel1 = new UIPanel();
            this.uiPanel1Container = new UIPanelInnerContainer();
            this.GRD = new GridEX();
            this.UiStatusBar1 = new UIStatusBar();
            this.cmdTestDelimiter = new UIButton();
            this.cmdTestDelimiter.Click += new EventHandler(this.cmdTestDelimiter_Click);
            this.chkSkipFirstLine = new UICheckBox();
            this.chkASCII = new UICheckBox();
            this.cboDezimalMarker = new UIComboBox();
            this.cboTextMarker = new UIComboBox();
            this.txtDelimiter = new EditBox();
            this.cboDelimiter = new UIComboBox();
            this.cboDelimiter.SelectedIndexChanged += new EventHandler(this.cboDelimiter_SelectedIndexChanged);
            this.Label4 = new Label();
            this.Label3 = new Label();
            this.Label2 = new Label();
            this.Label1 = new Label();
            this.Timer1 = new Timer(this.components);
            this.Timer1.Tick += new EventHandler(this.Timer1_Tick);
            this.UiPanelManager1.BeginInit();
            this.uiPanel0.BeginInit();
            this.uiPanel0.SuspendLayout();
            this.uiPanel2.BeginInit();
            this.uiPanel2.SuspendLayout();
            this.uiPanel2Container.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.uiPanel1.BeginInit();
            this.uiPanel1.SuspendLayout();
            this.uiPanel1Container.SuspendLayout();
            this.GRD.BeginInit();
            base.SuspendLayout();
            this.UiPanelManager1.BuiltInTextsData = manager.GetString("UiPanelManager1.BuiltInTextsData");
            this.UiPanelManager1.ContainerControl = this;
            this.UiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible")));
            this.UiPanelManager1.DefaultPanelSettings.BorderCaption = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.DefaultPanelSettings.BorderCaption")));
            this.UiPanelManager1.DefaultPanelSettings.CaptionHeight = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.DefaultPanelSettings.CaptionHeight")));
            this.UiPanelManager1.DefaultPanelSettings.CaptionVisible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.DefaultPanelSettings.CaptionVisible")));
            this.UiPanelManager1.DefaultPanelSettings.CloseButtonVisible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.DefaultPanelSettings.CloseButtonVisible")));
            this.UiPanelManager1.DefaultPanelSettings.ImageSize = (System.Drawing.Size)manager.GetObject("UiPanelManager1.DefaultPanelSettings.ImageSize");
            this.UiPanelManager1.DefaultPanelSettings.LargeImageSize = (System.Drawing.Size)manager.GetObject("UiPanelManager1.DefaultPanelSettings.LargeImageSize");
            this.UiPanelManager1.DefaultPanelSettings.MaximumSize = (System.Drawing.Size)manager.GetObject("UiPanelManager1.DefaultPanelSettings.MaximumSize");
            this.UiPanelManager1.DefaultPanelSettings.MinimumSize = (System.Drawing.Size)manager.GetObject("UiPanelManager1.DefaultPanelSettings.MinimumSize");
            this.UiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle")));
            this.UiPanelManager1.ImageList = (System.Windows.Forms.ImageList)manager.GetObject("UiPanelManager1.ImageList");
            this.UiPanelManager1.LargeImageList = (System.Windows.Forms.ImageList)manager.GetObject("UiPanelManager1.LargeImageList");
            this.UiPanelManager1.LayoutStream = (Stream)manager.GetObject("UiPanelManager1.LayoutStream");
            this.UiPanelManager1.PanelPadding.Bottom = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.PanelPadding.Bottom")));
            this.UiPanelManager1.PanelPadding.Left = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.PanelPadding.Left")));
            this.UiPanelManager1.PanelPadding.Right = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.PanelPadding.Right")));
            this.UiPanelManager1.PanelPadding.Top = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.PanelPadding.Top")));
            this.UiPanelManager1.TabbedMdi = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.TabbedMdi")));
            this.UiPanelManager1.TabbedMdiSettings.AllowDrag = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.TabbedMdiSettings.AllowDrag")));
            this.UiPanelManager1.TabbedMdiSettings.ImageSize = (System.Drawing.Size)manager.GetObject("UiPanelManager1.TabbedMdiSettings.ImageSize");
            this.UiPanelManager1.TabbedMdiSettings.MaxTabSize = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.TabbedMdiSettings.MaxTabSize")));
            this.UiPanelManager1.TabbedMdiSettings.ShowCloseButton = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.TabbedMdiSettings.ShowCloseButton")));
            this.UiPanelManager1.TabbedMdiSettings.TabCaptionTrimming = (StringTrimming)manager.GetObject("UiPanelManager1.TabbedMdiSettings.TabCaptionTrimming");
            this.UiPanelManager1.TabbedMdiSettings.UseFormIcons = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.TabbedMdiSettings.UseFormIcons")));
            this.UiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom")));
            this.UiPanelManager1.TabbedMdiSettings.WindowPadding.Left = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Left")));
            this.UiPanelManager1.TabbedMdiSettings.WindowPadding.Right = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Right")));
            this.UiPanelManager1.TabbedMdiSettings.WindowPadding.Top = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.TabbedMdiSettings.WindowPadding.Top")));
            this.UiPanelManager1.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiPanelManager1.UseThemes")));
            this.uiPanel0.Id = new Guid("3dd7a2d1-b174-4c4e-95f2-305c8c7483fb");
            this.UiPanelManager1.Panels.Add(this.uiPanel0);
            this.uiPanel2.Id = new Guid("c4b02813-020a-4f01-afb8-2d7f9b7b25bb");
            this.UiPanelManager1.Panels.Add(this.uiPanel2);
            this.uiPanel1.Id = new Guid("dac062a5-41ba-45a7-ac77-9e5764251f87");
            this.UiPanelManager1.Panels.Add(this.uiPanel1);
            this.UiPanelManager1.BeginPanelInfo();
            this.UiPanelManager1.AddDockPanelInfo(new Guid("3dd7a2d1-b174-4c4e-95f2-305c8c7483fb"), PanelDockStyle.Top, new Size(0x1ba, 0x8e), true);
            this.UiPanelManager1.AddDockPanelInfo(new Guid("dac062a5-41ba-45a7-ac77-9e5764251f87"), PanelDockStyle.Right, new Size(0x1ba, 0xa2), true);
            this.UiPanelManager1.AddDockPanelInfo(new Guid("c4b02813-020a-4f01-afb8-2d7f9b7b25bb"), PanelDockStyle.Bottom, new Size(0x1ba, 0x2f), true);
            this.UiPanelManager1.AddFloatingPanelInfo(new Guid("3dd7a2d1-b174-4c4e-95f2-305c8c7483fb"), new Point(-1, -1), new Size(-1, -1), false);
            this.UiPanelManager1.AddFloatingPanelInfo(new Guid("c4b02813-020a-4f01-afb8-2d7f9b7b25bb"), new Point(-1, -1), new Size(-1, -1), false);
            this.UiPanelManager1.AddFloatingPanelInfo(new Guid("dac062a5-41ba-45a7-ac77-9e5764251f87"), new Point(-1, -1), new Size(-1, -1), false);
            this.UiPanelManager1.EndPanelInfo();
            this.uiPanel0.AccessibleDescription = manager.GetString("uiPanel0.AccessibleDescription");
            this.uiPanel0.AccessibleName = manager.GetString("uiPanel0.AccessibleName");
            this.uiPanel0.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.AllowResize = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanel0.Anchor = (AnchorStyles)manager.GetObject("uiPanel0.Anchor");
            this.uiPanel0.AutoHide = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0.AutoHide")));
            this.uiPanel0.BackgroundImage = (System.Drawing.Image)manager.GetObject("uiPanel0.BackgroundImage");
            this.uiPanel0.CaptionHeight = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0.CaptionHeight")));
            this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.Closed = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0.Closed")));
            this.uiPanel0.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0.Enabled")));
            this.uiPanel0.Font = (System.Drawing.Font)manager.GetObject("uiPanel0.Font");
            this.uiPanel0.Icon = (System.Drawing.Icon)manager.GetObject("uiPanel0.Icon");
            this.uiPanel0.Image = (System.Drawing.Image)manager.GetObject("uiPanel0.Image");
            this.uiPanel0.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0.ImageIndex")));
            this.uiPanel0.ImeMode = (ImeMode)manager.GetObject("uiPanel0.ImeMode");
            this.uiPanel0.InnerContainer = this.uiPanel0Container;
            this.uiPanel0.LargeIcon = (System.Drawing.Icon)manager.GetObject("uiPanel0.LargeIcon");
            this.uiPanel0.LargeImage = (System.Drawing.Image)manager.GetObject("uiPanel0.LargeImage");
            this.uiPanel0.LargeImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0.LargeImageIndex")));
            this.uiPanel0.Location = (System.Drawing.Point)manager.GetObject("uiPanel0.Location");
            this.uiPanel0.MaximumSize = (System.Drawing.Size)manager.GetObject("uiPanel0.MaximumSize");
            this.uiPanel0.MinimumSize = (System.Drawing.Size)manager.GetObject("uiPanel0.MinimumSize");
            this.uiPanel0.Name = "uiPanel0";
            this.uiPanel0.RightToLeft = (RightToLeft)manager.GetObject("uiPanel0.RightToLeft");
            this.uiPanel0.Size = (System.Drawing.Size)manager.GetObject("uiPanel0.Size");
            this.uiPanel0.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0.TabIndex")));
            this.uiPanel0.Text = manager.GetString("uiPanel0.Text");
            this.uiPanel0.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0.Visible")));
            this.uiPanel0Container.AccessibleDescription = manager.GetString("uiPanel0Container.AccessibleDescription");
            this.uiPanel0Container.AccessibleName = manager.GetString("uiPanel0Container.AccessibleName");
            this.uiPanel0Container.Anchor = (AnchorStyles)manager.GetObject("uiPanel0Container.Anchor");
            this.uiPanel0Container.AutoScroll = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0Container.AutoScroll")));
            this.uiPanel0Container.AutoScrollMargin = (System.Drawing.Size)manager.GetObject("uiPanel0Container.AutoScrollMargin");
            this.uiPanel0Container.AutoScrollMinSize = (System.Drawing.Size)manager.GetObject("uiPanel0Container.AutoScrollMinSize");
            this.uiPanel0Container.BackgroundImage = (System.Drawing.Image)manager.GetObject("uiPanel0Container.BackgroundImage");
            this.uiPanel0Container.Dock = (DockStyle)manager.GetObject("uiPanel0Container.Dock");
            this.uiPanel0Container.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0Container.Enabled")));
            this.uiPanel0Container.Font = (System.Drawing.Font)manager.GetObject("uiPanel0Container.Font");
            this.uiPanel0Container.ImeMode = (ImeMode)manager.GetObject("uiPanel0Container.ImeMode");
            this.uiPanel0Container.Location = (System.Drawing.Point)manager.GetObject("uiPanel0Container.Location");
            this.uiPanel0Container.Name = "uiPanel0Container";
            this.uiPanel0Container.RightToLeft = (RightToLeft)manager.GetObject("uiPanel0Container.RightToLeft");
            this.uiPanel0Container.Size = (System.Drawing.Size)manager.GetObject("uiPanel0Container.Size");
            this.uiPanel0Container.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0Container.TabIndex")));
            this.uiPanel0Container.Text = manager.GetString("uiPanel0Container.Text");
            this.uiPanel0Container.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel0Container.Visible")));
            this.uiPanel2.AccessibleDescription = manager.GetString("uiPanel2.AccessibleDescription");
            this.uiPanel2.AccessibleName = manager.GetString("uiPanel2.AccessibleName");
            this.uiPanel2.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.Anchor = (AnchorStyles)manager.GetObject("uiPanel2.Anchor");
            this.uiPanel2.AutoHide = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2.AutoHide")));
            this.uiPanel2.BackgroundImage = (System.Drawing.Image)manager.GetObject("uiPanel2.BackgroundImage");
            this.uiPanel2.CaptionHeight = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2.CaptionHeight")));
            this.uiPanel2.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.Closed = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2.Closed")));
            this.uiPanel2.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2.Enabled")));
            this.uiPanel2.Font = (System.Drawing.Font)manager.GetObject("uiPanel2.Font");
            this.uiPanel2.Icon = (System.Drawing.Icon)manager.GetObject("uiPanel2.Icon");
            this.uiPanel2.Image = (System.Drawing.Image)manager.GetObject("uiPanel2.Image");
            this.uiPanel2.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2.ImageIndex")));
            this.uiPanel2.ImeMode = (ImeMode)manager.GetObject("uiPanel2.ImeMode");
            this.uiPanel2.InnerContainer = this.uiPanel2Container;
            this.uiPanel2.LargeIcon = (System.Drawing.Icon)manager.GetObject("uiPanel2.LargeIcon");
            this.uiPanel2.LargeImage = (System.Drawing.Image)manager.GetObject("uiPanel2.LargeImage");
            this.uiPanel2.LargeImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2.LargeImageIndex")));
            this.uiPanel2.Location = (System.Drawing.Point)manager.GetObject("uiPanel2.Location");
            this.uiPanel2.MaximumSize = (System.Drawing.Size)manager.GetObject("uiPanel2.MaximumSize");
            this.uiPanel2.MinimumSize = (System.Drawing.Size)manager.GetObject("uiPanel2.MinimumSize");
            this.uiPanel2.Name = "uiPanel2";
            this.uiPanel2.RightToLeft = (RightToLeft)manager.GetObject("uiPanel2.RightToLeft");
            this.uiPanel2.Size = (System.Drawing.Size)manager.GetObject("uiPanel2.Size");
            this.uiPanel2.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2.TabIndex")));
            this.uiPanel2.Text = manager.GetString("uiPanel2.Text");
            this.uiPanel2.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2.Visible")));
            this.uiPanel2Container.AccessibleDescription = manager.GetString("uiPanel2Container.AccessibleDescription");
            this.uiPanel2Container.AccessibleName = manager.GetString("uiPanel2Container.AccessibleName");
            this.uiPanel2Container.Anchor = (AnchorStyles)manager.GetObject("uiPanel2Container.Anchor");
            this.uiPanel2Container.AutoScroll = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2Container.AutoScroll")));
            this.uiPanel2Container.AutoScrollMargin = (System.Drawing.Size)manager.GetObject("uiPanel2Container.AutoScrollMargin");
            this.uiPanel2Container.AutoScrollMinSize = (System.Drawing.Size)manager.GetObject("uiPanel2Container.AutoScrollMinSize");
            this.uiPanel2Container.BackgroundImage = (System.Drawing.Image)manager.GetObject("uiPanel2Container.BackgroundImage");
            this.uiPanel2Container.Controls.Add(this.Panel1);
            this.uiPanel2Container.Dock = (DockStyle)manager.GetObject("uiPanel2Container.Dock");
            this.uiPanel2Container.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2Container.Enabled")));
            this.uiPanel2Container.Font = (System.Drawing.Font)manager.GetObject("uiPanel2Container.Font");
            this.uiPanel2Container.ImeMode = (ImeMode)manager.GetObject("uiPanel2Container.ImeMode");
            this.uiPanel2Container.Location = (System.Drawing.Point)manager.GetObject("uiPanel2Container.Location");
            this.uiPanel2Container.Name = "uiPanel2Container";
            this.uiPanel2Container.RightToLeft = (RightToLeft)manager.GetObject("uiPanel2Container.RightToLeft");
            this.uiPanel2Container.Size = (System.Drawing.Size)manager.GetObject("uiPanel2Container.Size");
            this.uiPanel2Container.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2Container.TabIndex")));
            this.uiPanel2Container.Text = manager.GetString("uiPanel2Container.Text");
            this.uiPanel2Container.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel2Container.Visible")));
            this.Panel1.AccessibleDescription = manager.GetString("Panel1.AccessibleDescription");
            this.Panel1.AccessibleName = manager.GetString("Panel1.AccessibleName");
            this.Panel1.Anchor = (AnchorStyles)manager.GetObject("Panel1.Anchor");
            this.Panel1.AutoScroll = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Panel1.AutoScroll")));
            this.Panel1.AutoScrollMargin = (System.Drawing.Size)manager.GetObject("Panel1.AutoScrollMargin");
            this.Panel1.AutoScrollMinSize = (System.Drawing.Size)manager.GetObject("Panel1.AutoScrollMinSize");
            this.Panel1.BackgroundImage = (System.Drawing.Image)manager.GetObject("Panel1.BackgroundImage");
            this.Panel1.Controls.Add(this.cmdCancel);
            this.Panel1.Controls.Add(this.cmdOK);
            this.Panel1.Dock = (DockStyle)manager.GetObject("Panel1.Dock");
            this.Panel1.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Panel1.Enabled")));
            this.Panel1.Font = (System.Drawing.Font)manager.GetObject("Panel1.Font");
            this.Panel1.ImeMode = (ImeMode)manager.GetObject("Panel1.ImeMode");
            this.Panel1.Location = (System.Drawing.Point)manager.GetObject("Panel1.Location");
            this.Panel1.Name = "Panel1";
            this.Panel1.RightToLeft = (RightToLeft)manager.GetObject("Panel1.RightToLeft");
            this.Panel1.Size = (System.Drawing.Size)manager.GetObject("Panel1.Size");
            this.Panel1.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("Panel1.TabIndex")));
            this.Panel1.Text = manager.GetString("Panel1.Text");
            this.Panel1.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Panel1.Visible")));
            this.cmdCancel.AccessibleDescription = manager.GetString("cmdCancel.AccessibleDescription");
            this.cmdCancel.AccessibleName = manager.GetString("cmdCancel.AccessibleName");
            this.cmdCancel.Anchor = (AnchorStyles)manager.GetObject("cmdCancel.Anchor");
            this.cmdCancel.AssociatedUICommand = Conversions.ToString(manager.GetObject("cmdCancel.AssociatedUICommand"));
            this.cmdCancel.BackgroundImage = (System.Drawing.Image)manager.GetObject("cmdCancel.BackgroundImage");
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.DisabledImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdCancel.DisabledImageIndex")));
            this.cmdCancel.Dock = (DockStyle)manager.GetObject("cmdCancel.Dock");
            this.cmdCancel.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdCancel.Enabled")));
            this.cmdCancel.Font = (System.Drawing.Font)manager.GetObject("cmdCancel.Font");
            this.cmdCancel.HotImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdCancel.HotImageIndex")));
            this.cmdCancel.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdCancel.ImageIndex")));
            this.cmdCancel.ImageSize = (System.Drawing.Size)manager.GetObject("cmdCancel.ImageSize");
            this.cmdCancel.ImeMode = (ImeMode)manager.GetObject("cmdCancel.ImeMode");
            this.cmdCancel.Location = (System.Drawing.Point)manager.GetObject("cmdCancel.Location");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.PressedImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdCancel.PressedImageIndex")));
            this.cmdCancel.RightToLeft = (RightToLeft)manager.GetObject("cmdCancel.RightToLeft");
            this.cmdCancel.Size = (System.Drawing.Size)manager.GetObject("cmdCancel.Size");
            this.cmdCancel.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdCancel.TabIndex")));
            this.cmdCancel.Text = manager.GetString("cmdCancel.Text");
            this.cmdCancel.ToolTipText = manager.GetString("cmdCancel.ToolTipText");
            this.cmdCancel.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdCancel.UseThemes")));
            this.cmdCancel.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdCancel.Visible")));
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.AccessibleDescription = manager.GetString("cmdOK.AccessibleDescription");
            this.cmdOK.AccessibleName = manager.GetString("cmdOK.AccessibleName");
            this.cmdOK.Anchor = (AnchorStyles)manager.GetObject("cmdOK.Anchor");
            this.cmdOK.AssociatedUICommand = Conversions.ToString(manager.GetObject("cmdOK.AssociatedUICommand"));
            this.cmdOK.BackgroundImage = (System.Drawing.Image)manager.GetObject("cmdOK.BackgroundImage");
            this.cmdOK.DisabledImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdOK.DisabledImageIndex")));
            this.cmdOK.Dock = (DockStyle)manager.GetObject("cmdOK.Dock");
            this.cmdOK.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdOK.Enabled")));
            this.cmdOK.Font = (System.Drawing.Font)manager.GetObject("cmdOK.Font");
            this.cmdOK.HotImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdOK.HotImageIndex")));
            this.cmdOK.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdOK.ImageIndex")));
            this.cmdOK.ImageSize = (System.Drawing.Size)manager.GetObject("cmdOK.ImageSize");
            this.cmdOK.ImeMode = (ImeMode)manager.GetObject("cmdOK.ImeMode");
            this.cmdOK.Location = (System.Drawing.Point)manager.GetObject("cmdOK.Location");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.PressedImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdOK.PressedImageIndex")));
            this.cmdOK.RightToLeft = (RightToLeft)manager.GetObject("cmdOK.RightToLeft");
            this.cmdOK.Size = (System.Drawing.Size)manager.GetObject("cmdOK.Size");
            this.cmdOK.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdOK.TabIndex")));
            this.cmdOK.Text = manager.GetString("cmdOK.Text");
            this.cmdOK.ToolTipText = manager.GetString("cmdOK.ToolTipText");
            this.cmdOK.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdOK.UseThemes")));
            this.cmdOK.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdOK.Visible")));
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiPanel1.AccessibleDescription = manager.GetString("uiPanel1.AccessibleDescription");
            this.uiPanel1.AccessibleName = manager.GetString("uiPanel1.AccessibleName");
            this.uiPanel1.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.Anchor = (AnchorStyles)manager.GetObject("uiPanel1.Anchor");
            this.uiPanel1.AutoHide = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1.AutoHide")));
            this.uiPanel1.BackgroundImage = (System.Drawing.Image)manager.GetObject("uiPanel1.BackgroundImage");
            this.uiPanel1.CaptionHeight = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1.CaptionHeight")));
            this.uiPanel1.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.Closed = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1.Closed")));
            this.uiPanel1.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1.Enabled")));
            this.uiPanel1.Font = (System.Drawing.Font)manager.GetObject("uiPanel1.Font");
            this.uiPanel1.Icon = (System.Drawing.Icon)manager.GetObject("uiPanel1.Icon");
            this.uiPanel1.Image = (System.Drawing.Image)manager.GetObject("uiPanel1.Image");
            this.uiPanel1.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1.ImageIndex")));
            this.uiPanel1.ImeMode = (ImeMode)manager.GetObject("uiPanel1.ImeMode");
            this.uiPanel1.InnerContainer = this.uiPanel1Container;
            this.uiPanel1.LargeIcon = (System.Drawing.Icon)manager.GetObject("uiPanel1.LargeIcon");
            this.uiPanel1.LargeImage = (System.Drawing.Image)manager.GetObject("uiPanel1.LargeImage");
            this.uiPanel1.LargeImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1.LargeImageIndex")));
            this.uiPanel1.Location = (System.Drawing.Point)manager.GetObject("uiPanel1.Location");
            this.uiPanel1.MaximumSize = (System.Drawing.Size)manager.GetObject("uiPanel1.MaximumSize");
            this.uiPanel1.MinimumSize = (System.Drawing.Size) manager.GetObject("uiPanel1.MinimumSize");
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.RightToLeft = (RightToLeft)manager.GetObject("uiPanel1.RightToLeft");
            this.uiPanel1.Size = (System.Drawing.Size)manager.GetObject("uiPanel1.Size");
            this.uiPanel1.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1.TabIndex")));
            this.uiPanel1.Text = manager.GetString("uiPanel1.Text");
            this.uiPanel1.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1.Visible")));
            this.uiPanel1Container.AccessibleDescription = manager.GetString("uiPanel1Container.AccessibleDescription");
            this.uiPanel1Container.AccessibleName = manager.GetString("uiPanel1Container.AccessibleName");
            this.uiPanel1Container.Anchor = (AnchorStyles)manager.GetObject("uiPanel1Container.Anchor");
            this.uiPanel1Container.AutoScroll = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1Container.AutoScroll")));
            this.uiPanel1Container.AutoScrollMargin = (System.Drawing.Size)manager.GetObject("uiPanel1Container.AutoScrollMargin");
            this.uiPanel1Container.AutoScrollMinSize = (System.Drawing.Size)manager.GetObject("uiPanel1Container.AutoScrollMinSize");
            this.uiPanel1Container.BackgroundImage = (System.Drawing.Image)manager.GetObject("uiPanel1Container.BackgroundImage");
            this.uiPanel1Container.Controls.Add(this.GRD);
            this.uiPanel1Container.Dock = (DockStyle)manager.GetObject("uiPanel1Container.Dock");
            this.uiPanel1Container.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1Container.Enabled")));
            this.uiPanel1Container.Font = (System.Drawing.Font)manager.GetObject("uiPanel1Container.Font");
            this.uiPanel1Container.ImeMode = (ImeMode)manager.GetObject("uiPanel1Container.ImeMode");
            this.uiPanel1Container.Location = (System.Drawing.Point)manager.GetObject("uiPanel1Container.Location");
            this.uiPanel1Container.Name = "uiPanel1Container";
            this.uiPanel1Container.RightToLeft = (RightToLeft)manager.GetObject("uiPanel1Container.RightToLeft");
            this.uiPanel1Container.Size = (System.Drawing.Size)manager.GetObject("uiPanel1Container.Size");
            this.uiPanel1Container.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1Container.TabIndex")));
            this.uiPanel1Container.Text = manager.GetString("uiPanel1Container.Text");
            this.uiPanel1Container.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("uiPanel1Container.Visible")));
            this.GRD.AccessibleDescription = manager.GetString("GRD.AccessibleDescription");
            this.GRD.AccessibleName = manager.GetString("GRD.AccessibleName");
            this.GRD.AllowCardSizing = false;
            this.GRD.AllowColumnDrag = false;
            this.GRD.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.GRD.Anchor = (AnchorStyles)manager.GetObject("GRD.Anchor");
            this.GRD.BackgroundImage = (System.Drawing.Image)manager.GetObject("GRD.BackgroundImage");
            this.GRD.BuiltInTextsData = manager.GetString("GRD.BuiltInTextsData");
            this.GRD.CardCaptionPrefix = manager.GetString("GRD.CardCaptionPrefix");
            this.GRD.Dock = (DockStyle)manager.GetObject("GRD.Dock");
            this.GRD.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("GRD.Enabled")));
            this.GRD.FilterRowInfoText = manager.GetString("GRD.FilterRowInfoText");
            this.GRD.Font = (System.Drawing.Font)manager.GetObject("GRD.Font");
            this.GRD.GroupByBoxVisible = false;
            this.GRD.ImeMode = (ImeMode)manager.GetObject("GRD.ImeMode");
            this.GRD.Location = (System.Drawing.Point)manager.GetObject("GRD.Location");
            this.GRD.Name = "GRD";
            this.GRD.RightToLeft = (RightToLeft)manager.GetObject("GRD.RightToLeft");
            this.GRD.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.GRD.Size = (System.Drawing.Size)manager.GetObject("GRD.Size");
            this.GRD.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("GRD.TabIndex")));
            this.GRD.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("GRD.Visible")));
            this.UiStatusBar1.AccessibleDescription = manager.GetString("UiStatusBar1.AccessibleDescription");
            this.UiStatusBar1.AccessibleName = manager.GetString("UiStatusBar1.AccessibleName");
            this.UiStatusBar1.Anchor = (AnchorStyles)manager.GetObject("UiStatusBar1.Anchor");
            this.UiStatusBar1.BackgroundImage = (System.Drawing.Image)manager.GetObject("UiStatusBar1.BackgroundImage");
            this.UiStatusBar1.Dock = (DockStyle)manager.GetObject("UiStatusBar1.Dock");
            this.UiStatusBar1.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiStatusBar1.Enabled")));
            this.UiStatusBar1.Font = (System.Drawing.Font)manager.GetObject("UiStatusBar1.Font");
            this.UiStatusBar1.ImageList = (System.Windows.Forms.ImageList)manager.GetObject("UiStatusBar1.ImageList");
            this.UiStatusBar1.ImageSize = (System.Drawing.Size)manager.GetObject("UiStatusBar1.ImageSize");
            this.UiStatusBar1.ImeMode = (ImeMode)manager.GetObject("UiStatusBar1.ImeMode");
            this.UiStatusBar1.Location = (System.Drawing.Point)manager.GetObject("UiStatusBar1.Location");
            this.UiStatusBar1.Name = "UiStatusBar1";
            this.UiStatusBar1.PanelsBorderColor = SystemColors.ControlDark;
            this.UiStatusBar1.RightToLeft = (RightToLeft)manager.GetObject("UiStatusBar1.RightToLeft");
            this.UiStatusBar1.ShowToolTips = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiStatusBar1.ShowToolTips")));
            this.UiStatusBar1.Size = (System.Drawing.Size)manager.GetObject("UiStatusBar1.Size");
            this.UiStatusBar1.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("UiStatusBar1.TabIndex")));
            this.UiStatusBar1.Text = manager.GetString("UiStatusBar1.Text");
            this.UiStatusBar1.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiStatusBar1.UseThemes")));
            this.UiStatusBar1.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("UiStatusBar1.Visible")));
            this.cmdTestDelimiter.AccessibleDescription = manager.GetString("cmdTestDelimiter.AccessibleDescription");
            this.cmdTestDelimiter.AccessibleName = manager.GetString("cmdTestDelimiter.AccessibleName");
            this.cmdTestDelimiter.Anchor = (AnchorStyles)manager.GetObject("cmdTestDelimiter.Anchor");
            this.cmdTestDelimiter.AssociatedUICommand = Conversions.ToString(manager.GetObject("cmdTestDelimiter.AssociatedUICommand"));
            this.cmdTestDelimiter.BackgroundImage = (System.Drawing.Image)manager.GetObject("cmdTestDelimiter.BackgroundImage");
            this.cmdTestDelimiter.DisabledImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdTestDelimiter.DisabledImageIndex")));
            this.cmdTestDelimiter.Dock = (DockStyle)manager.GetObject("cmdTestDelimiter.Dock");
            this.cmdTestDelimiter.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdTestDelimiter.Enabled")));
            this.cmdTestDelimiter.Font = (System.Drawing.Font)manager.GetObject("cmdTestDelimiter.Font");
            this.cmdTestDelimiter.HotImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdTestDelimiter.HotImageIndex")));
            this.cmdTestDelimiter.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdTestDelimiter.ImageIndex")));
            this.cmdTestDelimiter.ImageSize = (System.Drawing.Size)manager.GetObject("cmdTestDelimiter.ImageSize");
            this.cmdTestDelimiter.ImeMode = (ImeMode)manager.GetObject("cmdTestDelimiter.ImeMode");
            this.cmdTestDelimiter.Location = (System.Drawing.Point)manager.GetObject("cmdTestDelimiter.Location");
            this.cmdTestDelimiter.Name = "cmdTestDelimiter";
            this.cmdTestDelimiter.PressedImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdTestDelimiter.PressedImageIndex")));
            this.cmdTestDelimiter.RightToLeft = (RightToLeft)manager.GetObject("cmdTestDelimiter.RightToLeft");
            this.cmdTestDelimiter.Size = (System.Drawing.Size)manager.GetObject("cmdTestDelimiter.Size");
            this.cmdTestDelimiter.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdTestDelimiter.TabIndex")));
            this.cmdTestDelimiter.Text = manager.GetString("cmdTestDelimiter.Text");
            this.cmdTestDelimiter.ToolTipText = manager.GetString("cmdTestDelimiter.ToolTipText");
            this.cmdTestDelimiter.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdTestDelimiter.UseThemes")));
            this.cmdTestDelimiter.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cmdTestDelimiter.Visible")));
            this.cmdTestDelimiter.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkSkipFirstLine.AccessibleDescription = manager.GetString("chkSkipFirstLine.AccessibleDescription");
            this.chkSkipFirstLine.AccessibleName = manager.GetString("chkSkipFirstLine.AccessibleName");
            this.chkSkipFirstLine.Anchor = (AnchorStyles)manager.GetObject("chkSkipFirstLine.Anchor");
            this.chkSkipFirstLine.BackgroundImage = (System.Drawing.Image)manager.GetObject("chkSkipFirstLine.BackgroundImage");
            this.chkSkipFirstLine.Dock = (DockStyle)manager.GetObject("chkSkipFirstLine.Dock");
            this.chkSkipFirstLine.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("chkSkipFirstLine.Enabled")));
            this.chkSkipFirstLine.Font = (System.Drawing.Font)manager.GetObject("chkSkipFirstLine.Font");
            this.chkSkipFirstLine.Icon = (System.Drawing.Icon)manager.GetObject("chkSkipFirstLine.Icon");
            this.chkSkipFirstLine.Image = (System.Drawing.Image)manager.GetObject("chkSkipFirstLine.Image");
            this.chkSkipFirstLine.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("chkSkipFirstLine.ImageIndex")));
            this.chkSkipFirstLine.ImageSize = (System.Drawing.Size)manager.GetObject("chkSkipFirstLine.ImageSize");
            this.chkSkipFirstLine.ImeMode = (ImeMode)manager.GetObject("chkSkipFirstLine.ImeMode");
            this.chkSkipFirstLine.Location = (System.Drawing.Point)manager.GetObject("chkSkipFirstLine.Location");
            this.chkSkipFirstLine.Name = "chkSkipFirstLine";
            this.chkSkipFirstLine.RightToLeft = (RightToLeft)manager.GetObject("chkSkipFirstLine.RightToLeft");
            this.chkSkipFirstLine.Size = (System.Drawing.Size)manager.GetObject("chkSkipFirstLine.Size");
            this.chkSkipFirstLine.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("chkSkipFirstLine.TabIndex")));
            this.chkSkipFirstLine.Text = manager.GetString("chkSkipFirstLine.Text");
            this.chkSkipFirstLine.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("chkSkipFirstLine.UseThemes")));
            this.chkSkipFirstLine.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("chkSkipFirstLine.Visible")));
            this.chkSkipFirstLine.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkASCII.AccessibleDescription = manager.GetString("chkASCII.AccessibleDescription");
            this.chkASCII.AccessibleName = manager.GetString("chkASCII.AccessibleName");
            this.chkASCII.Anchor = (AnchorStyles)manager.GetObject("chkASCII.Anchor");
            this.chkASCII.BackgroundImage = (System.Drawing.Image)manager.GetObject("chkASCII.BackgroundImage");
            this.chkASCII.Dock = (DockStyle)manager.GetObject("chkASCII.Dock");
            this.chkASCII.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("chkASCII.Enabled")));
            this.chkASCII.Font = (System.Drawing.Font)manager.GetObject("chkASCII.Font");
            this.chkASCII.Icon = (System.Drawing.Icon)manager.GetObject("chkASCII.Icon");
            this.chkASCII.Image = (System.Drawing.Image)manager.GetObject("chkASCII.Image");
            this.chkASCII.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("chkASCII.ImageIndex")));
            this.chkASCII.ImageSize = (System.Drawing.Size)manager.GetObject("chkASCII.ImageSize");
            this.chkASCII.ImeMode = (ImeMode)manager.GetObject("chkASCII.ImeMode");
            this.chkASCII.Location = (System.Drawing.Point)manager.GetObject("chkASCII.Location");
            this.chkASCII.Name = "chkASCII";
            this.chkASCII.RightToLeft = (RightToLeft)manager.GetObject("chkASCII.RightToLeft");
            this.chkASCII.Size = (System.Drawing.Size)manager.GetObject("chkASCII.Size");
            this.chkASCII.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("chkASCII.TabIndex")));
            this.chkASCII.Text = manager.GetString("chkASCII.Text");
            this.chkASCII.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("chkASCII.UseThemes")));
            this.chkASCII.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("chkASCII.Visible")));
            this.chkASCII.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cboDezimalMarker.AccessibleDescription = manager.GetString("cboDezimalMarker.AccessibleDescription");
            this.cboDezimalMarker.AccessibleName = manager.GetString("cboDezimalMarker.AccessibleName");
            this.cboDezimalMarker.Anchor = (AnchorStyles)manager.GetObject("cboDezimalMarker.Anchor");
            this.cboDezimalMarker.AutoSize = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDezimalMarker.AutoSize")));
            this.cboDezimalMarker.BackgroundImage = (System.Drawing.Image)manager.GetObject("cboDezimalMarker.BackgroundImage");
            this.cboDezimalMarker.CharacterCasing = (CharacterCasing)manager.GetObject("cboDezimalMarker.CharacterCasing");
            this.cboDezimalMarker.ComboStyle = ComboStyle.DropDownList;
            this.cboDezimalMarker.Dock = (DockStyle)manager.GetObject("cboDezimalMarker.Dock");
            this.cboDezimalMarker.DropListFont = (System.Drawing.Font)manager.GetObject("cboDezimalMarker.DropListFont");
            this.cboDezimalMarker.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDezimalMarker.Enabled")));
            this.cboDezimalMarker.Font = (System.Drawing.Font)manager.GetObject("cboDezimalMarker.Font");
            this.cboDezimalMarker.HasImage = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDezimalMarker.HasImage")));
            this.cboDezimalMarker.HasText = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDezimalMarker.HasText")));
            this.cboDezimalMarker.ImageList = (System.Windows.Forms.ImageList)manager.GetObject("cboDezimalMarker.ImageList");
            this.cboDezimalMarker.ImeMode = (ImeMode)manager.GetObject("cboDezimalMarker.ImeMode");
            this.cboDezimalMarker.IncludeLiterals = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDezimalMarker.IncludeLiterals")));
            this.cboDezimalMarker.Location = (System.Drawing.Point)manager.GetObject("cboDezimalMarker.Location");
            this.cboDezimalMarker.Name = "cboDezimalMarker";
            this.cboDezimalMarker.RightToLeft = (RightToLeft)manager.GetObject("cboDezimalMarker.RightToLeft");
            this.cboDezimalMarker.Size = (System.Drawing.Size)manager.GetObject("cboDezimalMarker.Size");
            this.cboDezimalMarker.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDezimalMarker.TabIndex")));
            this.cboDezimalMarker.Text = manager.GetString("cboDezimalMarker.Text");
            this.cboDezimalMarker.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDezimalMarker.UseThemes")));
            this.cboDezimalMarker.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDezimalMarker.Visible")));
            this.cboDezimalMarker.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cboTextMarker.AccessibleDescription = manager.GetString("cboTextMarker.AccessibleDescription");
            this.cboTextMarker.AccessibleName = manager.GetString("cboTextMarker.AccessibleName");
            this.cboTextMarker.Anchor = (AnchorStyles)manager.GetObject("cboTextMarker.Anchor");
            this.cboTextMarker.AutoSize = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboTextMarker.AutoSize")));
            this.cboTextMarker.BackgroundImage = (System.Drawing.Image)manager.GetObject("cboTextMarker.BackgroundImage");
            this.cboTextMarker.CharacterCasing = (CharacterCasing)manager.GetObject("cboTextMarker.CharacterCasing");
            this.cboTextMarker.ComboStyle = ComboStyle.DropDownList;
            this.cboTextMarker.Dock = (DockStyle)manager.GetObject("cboTextMarker.Dock");
            this.cboTextMarker.DropListFont = (System.Drawing.Font)manager.GetObject("cboTextMarker.DropListFont");
            this.cboTextMarker.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboTextMarker.Enabled")));
            this.cboTextMarker.Font = (System.Drawing.Font)manager.GetObject("cboTextMarker.Font");
            this.cboTextMarker.HasImage = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboTextMarker.HasImage")));
            this.cboTextMarker.HasText = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboTextMarker.HasText")));
            this.cboTextMarker.ImageList = (System.Windows.Forms.ImageList)manager.GetObject("cboTextMarker.ImageList");
            this.cboTextMarker.ImeMode = (ImeMode)manager.GetObject("cboTextMarker.ImeMode");
            this.cboTextMarker.IncludeLiterals = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboTextMarker.IncludeLiterals")));
            this.cboTextMarker.Location = (System.Drawing.Point)manager.GetObject("cboTextMarker.Location");
            this.cboTextMarker.Name = "cboTextMarker";
            this.cboTextMarker.RightToLeft = (RightToLeft)manager.GetObject("cboTextMarker.RightToLeft");
            this.cboTextMarker.Size = (System.Drawing.Size)manager.GetObject("cboTextMarker.Size");
            this.cboTextMarker.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cboTextMarker.TabIndex")));
            this.cboTextMarker.Text = manager.GetString("cboTextMarker.Text");
            this.cboTextMarker.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboTextMarker.UseThemes")));
            this.cboTextMarker.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboTextMarker.Visible")));
            this.cboTextMarker.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.txtDelimiter.AccessibleDescription = manager.GetString("txtDelimiter.AccessibleDescription");
            this.txtDelimiter.AccessibleName = manager.GetString("txtDelimiter.AccessibleName");
            this.txtDelimiter.Anchor = (AnchorStyles)manager.GetObject("txtDelimiter.Anchor");
            this.txtDelimiter.AutoScroll = false;
            this.txtDelimiter.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtDelimiter.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtDelimiter.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.txtDelimiter.BackgroundImage = (System.Drawing.Image)manager.GetObject("txtDelimiter.BackgroundImage");
            this.txtDelimiter.Dock = (DockStyle)manager.GetObject("txtDelimiter.Dock");
            this.txtDelimiter.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("txtDelimiter.Enabled")));
            this.txtDelimiter.Font = (System.Drawing.Font)manager.GetObject("txtDelimiter.Font");
            this.txtDelimiter.Image = (System.Drawing.Image)manager.GetObject("txtDelimiter.Image");
            this.txtDelimiter.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("txtDelimiter.ImageIndex")));
            this.txtDelimiter.ImeMode = (ImeMode)manager.GetObject("txtDelimiter.ImeMode");
            this.txtDelimiter.Location = (System.Drawing.Point)manager.GetObject("txtDelimiter.Location");
            this.txtDelimiter.Name = "txtDelimiter";
            this.txtDelimiter.RightToLeft = (RightToLeft)manager.GetObject("txtDelimiter.RightToLeft");
            this.txtDelimiter.Size = (System.Drawing.Size)manager.GetObject("txtDelimiter.Size");
            this.txtDelimiter.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("txtDelimiter.TabIndex")));
            this.txtDelimiter.Text = manager.GetString("txtDelimiter.Text");
            this.txtDelimiter.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtDelimiter.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("txtDelimiter.Visible")));
            this.txtDelimiter.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.cboDelimiter.AccessibleDescription = manager.GetString("cboDelimiter.AccessibleDescription");
            this.cboDelimiter.AccessibleName = manager.GetString("cboDelimiter.AccessibleName");
            this.cboDelimiter.Anchor = (AnchorStyles)manager.GetObject("cboDelimiter.Anchor");
            this.cboDelimiter.AutoSize = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDelimiter.AutoSize")));
            this.cboDelimiter.BackgroundImage = (System.Drawing.Image)manager.GetObject("cboDelimiter.BackgroundImage");
            this.cboDelimiter.CharacterCasing = (CharacterCasing)manager.GetObject("cboDelimiter.CharacterCasing");
            this.cboDelimiter.ComboStyle = ComboStyle.DropDownList;
            this.cboDelimiter.Dock = (DockStyle)manager.GetObject("cboDelimiter.Dock");
            this.cboDelimiter.DropListFont = (System.Drawing.Font)manager.GetObject("cboDelimiter.DropListFont");
            this.cboDelimiter.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDelimiter.Enabled")));
            this.cboDelimiter.Font = (System.Drawing.Font)manager.GetObject("cboDelimiter.Font");
            this.cboDelimiter.HasImage = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDelimiter.HasImage")));
            this.cboDelimiter.HasText = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDelimiter.HasText")));
            this.cboDelimiter.ImageList = (System.Windows.Forms.ImageList)manager.GetObject("cboDelimiter.ImageList");
            this.cboDelimiter.ImeMode = (ImeMode)manager.GetObject("cboDelimiter.ImeMode");
            this.cboDelimiter.IncludeLiterals = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDelimiter.IncludeLiterals")));
            this.cboDelimiter.Location = (System.Drawing.Point)manager.GetObject("cboDelimiter.Location");
            this.cboDelimiter.Name = "cboDelimiter";
            this.cboDelimiter.RightToLeft = (RightToLeft)manager.GetObject("cboDelimiter.RightToLeft");
            this.cboDelimiter.Size = (System.Drawing.Size)manager.GetObject("cboDelimiter.Size");
            this.cboDelimiter.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDelimiter.TabIndex")));
            this.cboDelimiter.Text = manager.GetString("cboDelimiter.Text");
            this.cboDelimiter.UseThemes = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDelimiter.UseThemes")));
            this.cboDelimiter.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("cboDelimiter.Visible")));
            this.cboDelimiter.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.Label4.AccessibleDescription = manager.GetString("Label4.AccessibleDescription");
            this.Label4.AccessibleName = manager.GetString("Label4.AccessibleName");
            this.Label4.Anchor = (AnchorStyles)manager.GetObject("Label4.Anchor");
            this.Label4.AutoSize = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label4.AutoSize")));
            this.Label4.Dock = (DockStyle)manager.GetObject("Label4.Dock");
            this.Label4.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label4.Enabled")));
            this.Label4.Font = (System.Drawing.Font)manager.GetObject("Label4.Font");
            this.Label4.Image = (System.Drawing.Image)manager.GetObject("Label4.Image");
            this.Label4.ImageAlign = (ContentAlignment)manager.GetObject("Label4.ImageAlign");
            this.Label4.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("Label4.ImageIndex")));
            this.Label4.ImeMode = (ImeMode)manager.GetObject("Label4.ImeMode");
            this.Label4.Location = (System.Drawing.Point)manager.GetObject("Label4.Location");
            this.Label4.Name = "Label4";
            this.Label4.RightToLeft = (RightToLeft)manager.GetObject("Label4.RightToLeft");
            this.Label4.Size = (System.Drawing.Size)manager.GetObject("Label4.Size");
            this.Label4.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("Label4.TabIndex")));
            this.Label4.Text = manager.GetString("Label4.Text");
            this.Label4.TextAlign = (ContentAlignment)manager.GetObject("Label4.TextAlign");
            this.Label4.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label4.Visible")));
            this.Label3.AccessibleDescription = manager.GetString("Label3.AccessibleDescription");
            this.Label3.AccessibleName = manager.GetString("Label3.AccessibleName");
            this.Label3.Anchor = (AnchorStyles)manager.GetObject("Label3.Anchor");
            this.Label3.AutoSize = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label3.AutoSize")));
            this.Label3.Dock = (DockStyle)manager.GetObject("Label3.Dock");
            this.Label3.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label3.Enabled")));
            this.Label3.Font = (System.Drawing.Font)manager.GetObject("Label3.Font");
            this.Label3.Image = (System.Drawing.Image)manager.GetObject("Label3.Image");
            this.Label3.ImageAlign = (ContentAlignment)manager.GetObject("Label3.ImageAlign");
            this.Label3.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("Label3.ImageIndex")));
            this.Label3.ImeMode = (ImeMode)manager.GetObject("Label3.ImeMode");
            this.Label3.Location = (System.Drawing.Point)manager.GetObject("Label3.Location");
            this.Label3.Name = "Label3";
            this.Label3.RightToLeft = (RightToLeft)manager.GetObject("Label3.RightToLeft");
            this.Label3.Size = (System.Drawing.Size)manager.GetObject("Label3.Size");
            this.Label3.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("Label3.TabIndex")));
            this.Label3.Text = manager.GetString("Label3.Text");
            this.Label3.TextAlign = (ContentAlignment)manager.GetObject("Label3.TextAlign");
            this.Label3.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label3.Visible")));
            this.Label2.AccessibleDescription = manager.GetString("Label2.AccessibleDescription");
            this.Label2.AccessibleName = manager.GetString("Label2.AccessibleName");
            this.Label2.Anchor = (AnchorStyles)manager.GetObject("Label2.Anchor");
            this.Label2.AutoSize = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label2.AutoSize")));
            this.Label2.Dock = (DockStyle)manager.GetObject("Label2.Dock");
            this.Label2.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label2.Enabled")));
            this.Label2.Font = (System.Drawing.Font)manager.GetObject("Label2.Font");
            this.Label2.Image = (System.Drawing.Image)manager.GetObject("Label2.Image");
            this.Label2.ImageAlign = (ContentAlignment)manager.GetObject("Label2.ImageAlign");
            this.Label2.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("Label2.ImageIndex")));
            this.Label2.ImeMode = (ImeMode)manager.GetObject("Label2.ImeMode");
            this.Label2.Location = (System.Drawing.Point)manager.GetObject("Label2.Location");
            this.Label2.Name = "Label2";
            this.Label2.RightToLeft = (RightToLeft)manager.GetObject("Label2.RightToLeft");
            this.Label2.Size = (System.Drawing.Size)manager.GetObject("Label2.Size");
            this.Label2.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("Label2.TabIndex")));
            this.Label2.Text = manager.GetString("Label2.Text");
            this.Label2.TextAlign = (ContentAlignment)manager.GetObject("Label2.TextAlign");
            this.Label2.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label2.Visible")));
            this.Label1.AccessibleDescription = manager.GetString("Label1.AccessibleDescription");
            this.Label1.AccessibleName = manager.GetString("Label1.AccessibleName");
            this.Label1.Anchor = (AnchorStyles)manager.GetObject("Label1.Anchor");
            this.Label1.AutoSize = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label1.AutoSize")));
            this.Label1.Dock = (DockStyle)manager.GetObject("Label1.Dock");
            this.Label1.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label1.Enabled")));
            this.Label1.Font = (System.Drawing.Font)manager.GetObject("Label1.Font");
            this.Label1.Image = (System.Drawing.Image)manager.GetObject("Label1.Image");
            this.Label1.ImageAlign = (ContentAlignment)manager.GetObject("Label1.ImageAlign");
            this.Label1.ImageIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("Label1.ImageIndex")));
            this.Label1.ImeMode = (ImeMode)manager.GetObject("Label1.ImeMode");
            this.Label1.Location = (System.Drawing.Point)manager.GetObject("Label1.Location");
            this.Label1.Name = "Label1";
            this.Label1.RightToLeft = (RightToLeft)manager.GetObject("Label1.RightToLeft");
            this.Label1.Size = (System.Drawing.Size)manager.GetObject("Label1.Size");
            this.Label1.TabIndex = Conversions.ToInteger(RuntimeHelpers.GetObjectValue(manager.GetObject("Label1.TabIndex")));
            this.Label1.Text = manager.GetString("Label1.Text");
            this.Label1.TextAlign = (ContentAlignment)manager.GetObject("Label1.TextAlign");
            this.Label1.Visible = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("Label1.Visible")));
            base.AcceptButton = this.cmdOK;
            base.AccessibleDescription = manager.GetString("$this.AccessibleDescription");
            base.AccessibleName = manager.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = (System.Drawing.Size)manager.GetObject("$this.AutoScaleBaseSize");
            this.AutoScroll = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("$this.AutoScroll")));
            base.AutoScrollMargin = (System.Drawing.Size)manager.GetObject("$this.AutoScrollMargin");
            base.AutoScrollMinSize = (System.Drawing.Size)manager.GetObject("$this.AutoScrollMinSize");
            this.BackgroundImage = (System.Drawing.Image)manager.GetObject("$this.BackgroundImage");
            base.CancelButton = this.cmdCancel;
            base.ClientSize = (System.Drawing.Size)manager.GetObject("$this.ClientSize");
            base.Controls.Add(this.cmdTestDelimiter);
            base.Controls.Add(this.chkSkipFirstLine);
            base.Controls.Add(this.chkASCII);
            base.Controls.Add(this.Label2);
            base.Controls.Add(this.cboTextMarker);
            base.Controls.Add(this.Label4);
            base.Controls.Add(this.cboDezimalMarker);
            base.Controls.Add(this.txtDelimiter);
            base.Controls.Add(this.Label3);
            base.Controls.Add(this.cboDelimiter);
            base.Controls.Add(this.Label1);
            base.Controls.Add(this.uiPanel1);
            base.Controls.Add(this.uiPanel2);
            base.Controls.Add(this.uiPanel0);
            base.Controls.Add(this.UiStatusBar1);
            base.Enabled = Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(manager.GetObject("$this.Enabled")));
            this.Font = (System.Drawing.Font)manager.GetObject("$this.Font");
            base.Icon = (System.Drawing.Icon)manager.GetObject("$this.Icon");
            base.ImeMode = (ImeMode)manager.GetObject("$this.ImeMode");
            base.Location = (System.Drawing.Point)manager.GetObject("$this.Location");
            base.MaximizeBox = false;
            base.MaximumSize = (System.Drawing.Size)manager.GetObject("$this.MaximumSize");
            base.MinimizeBox = false;
            base.MinimumSize = (System.Drawing.Size)manager.GetObject("$this.MinimumSize");
            base.Name = "frmCSV";
            this.RightToLeft = (RightToLeft)manager.GetObject("$this.RightToLeft");
            base.ShowInTaskbar = false;
            base.StartPosition = (FormStartPosition)manager.GetObject("$this.StartPosition");
            this.Text = manager.GetString("$this.Text");
            this.UiPanelManager1.EndInit();
            this.uiPanel0.EndInit();
            this.uiPanel0.ResumeLayout(false);
            this.uiPanel2.EndInit();
            this.uiPanel2.ResumeLayout(false);
            this.uiPanel2Container.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.uiPanel1.EndInit();
            this.uiPanel1.ResumeLayout(false);
            this.uiPanel1Container.ResumeLayout(false);
            this.GRD.EndInit();
            base.ResumeLayout(false);
        }

        private void UpdateData()
        {
            int i = (Conversions.ToInteger(Conversions.ToString(this.cboDelimiter.SelectedIndex)));
            if (i == 0) { this.strDelimiter = ","; } 
            else if (i == 1) { this.strDelimiter = ";"; } 
            else if (i == 2) { this.strDelimiter = "\t"; } 
            else if (i == 3) { this.strDelimiter = "|"; } 
            else if (i == 4) { this.strDelimiter = Strings.StrLeft(this.txtDelimiter.Text, 1); } 
            if (Operators.CompareString(this.strDelimiter, "", false) == 0)
            {
                modGlobal.ErrMsgBox(modGlobal.RM.GetString("CSVEnterDelimiter"));
                try
                {
                    this.txtDelimiter.Focus();
                }
                catch (Exception exception1)
                {
                    ProjectData.SetProjectError(exception1);
                    ProjectData.ClearProjectError();
                }
            }
            else
            {
                this.CSVReader.Filename = this.Filename;
                this.CSVReader.Delimiter = this.strDelimiter;
                this.CSVReader.ConvertFromAscii = this.chkASCII.Checked;
                this.CSVReader.TextMarker = this.GetTextMarker();
                this.CSVReader.ColumnHeaders = this.chkSkipFirstLine.Checked;
                modGlobal.CursorWait();
                DataSet NewDS = this.CSVReader.GetDataset(50);
                this.SetGRDDataset(ref NewDS);
                modGlobal.CursorDefault();
            }
        }
    }
}
