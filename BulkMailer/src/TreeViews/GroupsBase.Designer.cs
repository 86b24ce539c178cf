using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BulkMailer.TreeViews
{
    public partial class GroupsBase : global::KS.VisualStyles.VistaControl
    {

        // UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private UICommandManager uiCommandManager1;
        private UIRebar BottomRebar1;
        private UICommandBar ToolBar;
        private UICommand cmdAll1;
        private UICommand cmdNone1;
        private UICommand cmdEdit1;
        private UICommand cmdAll;
        private UICommand cmdNone;
        private UICommand cmdEdit;
        private UIRebar LeftRebar1;
        private UIRebar RightRebar1;
        private UIRebar TopRebar1;
        private ImageList imageList1;
        internal Janus.Windows.GridEX.GridEX GRD;
        private UICommand Separator1;
        private void InitializeComponent()
        {
            components = new Container();
            GridEXLayout GRD_DesignTimeLayout = new GridEXLayout();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupsBase));
            uiCommandManager1 = new UICommandManager(components);
            BottomRebar1 = new UIRebar();
            ToolBar = new UICommandBar();
            cmdAll1 = new UICommand("cmdAll");
            cmdNone1 = new UICommand("cmdNone");
            Separator1 = new UICommand("Separator");
            cmdEdit1 = new UICommand("cmdEdit");
            cmdAll = new UICommand("cmdAll");
            cmdNone = new UICommand("cmdNone");
            cmdEdit = new UICommand("cmdEdit");
            imageList1 = new ImageList(components);
            LeftRebar1 = new UIRebar();
            RightRebar1 = new UIRebar();
            TopRebar1 = new UIRebar();
            GRD = new Janus.Windows.GridEX.GridEX();
            ((ISupportInitialize)uiCommandManager1).BeginInit();
            ((ISupportInitialize)BottomRebar1).BeginInit();
            BottomRebar1.SuspendLayout();
            ((ISupportInitialize)ToolBar).BeginInit();
            ((ISupportInitialize)LeftRebar1).BeginInit();
            ((ISupportInitialize)RightRebar1).BeginInit();
            ((ISupportInitialize)TopRebar1).BeginInit();
            ((ISupportInitialize)GRD).BeginInit();
            SuspendLayout();
            // 
            // uiCommandManager1
            // 
            uiCommandManager1.BottomRebar = BottomRebar1;
            uiCommandManager1.CommandBars.AddRange(new UICommandBar[] { ToolBar });
            uiCommandManager1.Commands.AddRange(new UICommand[] { cmdAll, cmdNone, cmdEdit });
            uiCommandManager1.ContainerControl = this;
            uiCommandManager1.Id = new Guid("7da7eb57-572f-4a53-8948-1d6f6d37fa4f");
            uiCommandManager1.ImageList = imageList1;
            uiCommandManager1.LeftRebar = LeftRebar1;
            uiCommandManager1.RightRebar = RightRebar1;
            uiCommandManager1.TopRebar = TopRebar1;
            // 
            // BottomRebar1
            // 
            BottomRebar1.CommandBars.AddRange(new UICommandBar[] { ToolBar });
            BottomRebar1.CommandManager = uiCommandManager1;
            BottomRebar1.Controls.Add(ToolBar);
            BottomRebar1.Dock = DockStyle.Bottom;
            BottomRebar1.Location = new Point(0, 298);
            BottomRebar1.Name = "BottomRebar1";
            BottomRebar1.Size = new Size(246, 28);
            // 
            // ToolBar
            // 
            ToolBar.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
            ToolBar.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            ToolBar.CommandManager = uiCommandManager1;
            ToolBar.Commands.AddRange(new UICommand[] { cmdAll1, cmdNone1, Separator1, cmdEdit1 });
            ToolBar.CommandsStyle = CommandStyle.ImageAndText;
            ToolBar.DockStyle = BarsDockStyle.Top;
            ToolBar.FullRow = true;
            ToolBar.Key = "ToolBar";
            ToolBar.Location = new Point(0, 0);
            ToolBar.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
            ToolBar.Name = "ToolBar";
            ToolBar.RowIndex = 0;
            ToolBar.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            ToolBar.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            ToolBar.Size = new Size(246, 28);
            ToolBar.Text = "ToolBar";
            // 
            // cmdAll1
            // 
            cmdAll1.Key = "cmdAll";
            cmdAll1.Name = "cmdAll1";
            // 
            // cmdNone1
            // 
            cmdNone1.Key = "cmdNone";
            cmdNone1.Name = "cmdNone1";
            // 
            // Separator1
            // 
            Separator1.CommandType = CommandType.Separator;
            Separator1.Key = "Separator";
            Separator1.Name = "Separator1";
            // 
            // cmdEdit1
            // 
            cmdEdit1.Key = "cmdEdit";
            cmdEdit1.Name = "cmdEdit1";
            // 
            // cmdAll
            // 
            cmdAll.ImageIndex = 0;
            cmdAll.Key = "cmdAll";
            cmdAll.Name = "cmdAll";
            cmdAll.Text = "Alle";
            cmdAll.ToolTipText = "Alle";
            cmdAll.Click += new CommandEventHandler(cmdAll_Click);
            // 
            // cmdNone
            // 
            cmdNone.ImageIndex = 1;
            cmdNone.Key = "cmdNone";
            cmdNone.Name = "cmdNone";
            cmdNone.Text = "Keine";
            cmdNone.ToolTipText = "Keine";
            cmdNone.Click += new CommandEventHandler(cmdNone_Click);
            // 
            // cmdEdit
            // 
            cmdEdit.ImageIndex = 2;
            cmdEdit.Key = "cmdEdit";
            cmdEdit.Name = "cmdEdit";
            cmdEdit.Text = "Bearbeiten...";
            cmdEdit.ToolTipText = "Bearbeiten";
            cmdEdit.Click += new CommandEventHandler(cmdEdit_Click);
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "Plus.ico");
            imageList1.Images.SetKeyName(1, "Minus.ico");
            imageList1.Images.SetKeyName(2, "Pen16.ico");
            imageList1.Images.SetKeyName(3, "plus.ico");
            imageList1.Images.SetKeyName(4, "minus.ico");
            // 
            // LeftRebar1
            // 
            LeftRebar1.CommandManager = uiCommandManager1;
            LeftRebar1.Dock = DockStyle.Left;
            LeftRebar1.Location = new Point(0, 0);
            LeftRebar1.Name = "LeftRebar1";
            LeftRebar1.Size = new Size(0, 298);
            // 
            // RightRebar1
            // 
            RightRebar1.CommandManager = uiCommandManager1;
            RightRebar1.Dock = DockStyle.Right;
            RightRebar1.Location = new Point(246, 0);
            RightRebar1.Name = "RightRebar1";
            RightRebar1.Size = new Size(0, 298);
            // 
            // TopRebar1
            // 
            TopRebar1.CommandManager = uiCommandManager1;
            TopRebar1.Dock = DockStyle.Top;
            TopRebar1.Location = new Point(0, 0);
            TopRebar1.Name = "TopRebar1";
            TopRebar1.Size = new Size(246, 0);
            // 
            // GRD
            // 
            GRD.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            GRD.ColumnAutoResize = true;
            GRD.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            GRD_DesignTimeLayout.LayoutString = resources.GetString("GRD_DesignTimeLayout.LayoutString");
            GRD.DesignTimeLayout = GRD_DesignTimeLayout;
            GRD.Dock = DockStyle.Fill;
            GRD.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            GRD.GridLines = GridLines.Horizontal;
            GRD.GroupByBoxVisible = false;
            GRD.Location = new Point(0, 0);
            GRD.Name = "GRD";
            GRD.Size = new Size(246, 298);
            GRD.TabIndex = 4;
            GRD.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            GRD.CellValueChanged += new ColumnActionEventHandler(GRD_CellValueChanged);

            // 
            // GroupsBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(GRD);
            Controls.Add(TopRebar1);
            Controls.Add(LeftRebar1);
            Controls.Add(RightRebar1);
            Controls.Add(BottomRebar1);
            Name = "GroupsBase";
            Size = new Size(246, 326);
            ((ISupportInitialize)uiCommandManager1).EndInit();
            ((ISupportInitialize)BottomRebar1).EndInit();
            BottomRebar1.ResumeLayout(false);
            ((ISupportInitialize)ToolBar).EndInit();
            ((ISupportInitialize)LeftRebar1).EndInit();
            ((ISupportInitialize)RightRebar1).EndInit();
            ((ISupportInitialize)TopRebar1).EndInit();
            ((ISupportInitialize)GRD).EndInit();
            ResumeLayout(false);
        }

    }
}
