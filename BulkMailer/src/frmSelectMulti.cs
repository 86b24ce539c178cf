/*
 * A modal dialog that lets the user mark, for several records at once, which distributions or
 * interests to add and which to remove. LoadData copies one table from the given DataSet into DT,
 * adds a tri-state Check column and binds the grid to it, so every click lands in DT. Once the
 * form closes, bOK tells whether OK was pressed, and GetAddedIDs and GetDeletedIDs each walk DT
 * and sort its rows by their Check value. Before LoadData runs, DT is null and both getters return
 * empty lists.
 */
using Janus.Windows.GridEX;
using KS.Common;
using System;
using System.Data;
using System.Windows.Forms;

namespace BulkMailer {
    public class frmSelectMulti : KS.VisualStyles.VistaWindow {

        /// <summary>
        /// Starts false; only cmdOK_Click sets it.
        /// </summary>
        public bool bOK;
        /// <summary>
        /// Holds the grid's working copy of the chosen table plus the Check column; LoadData
        /// replaces it on each call, which clears any earlier ticks.
        /// </summary>
        private DataTable DT;

        private System.ComponentModel.IContainer components;
        private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
        private Janus.Windows.UI.Dock.UIPanelGroup uiPanel0;
        private Janus.Windows.UI.Dock.UIPanel uiPanelCaption;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel1Container;
        private Janus.Windows.UI.Dock.UIPanelGroup uiPanel2;
        private Janus.Windows.UI.Dock.UIPanel uiPanelGrid;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelGridContainer;
        private Janus.Windows.UI.Dock.UIPanel uiPanelButtons;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel4Container;
        public Label lblCaption;
        private Janus.Windows.EditControls.UIButton cmdCancel;
        public GridEX GRD;
        private Janus.Windows.EditControls.UIButton cmdOK;

        /// <summary>
        /// Picks both the table and the name column LoadData shows: Distributions uses table and
        /// column "Verteiler", Interests uses table "Interessen" and column "Interesse".
        /// </summary>
        public enum SelectMultiModes {
            Distributions = 0,
            Interests = 1
        }

        /// <summary>
        /// Gibt die neu selektierten IDs zurück
        /// </summary>
        public System.Collections.Generic.List<int> GetAddedIDs() {
            var iRes = new System.Collections.Generic.List<int>();
            if (DT == null) {
                return iRes;
            }
            // Example: rows with IDs 3, 5 and 7 whose Check values are true, DBNull and false give
            // [3] here and [7] in GetDeletedIDs, and ID 5 appears in neither.
            foreach (DataRow R in DT.Rows) {
                // The DBNull test comes first, so untouched rows are never read as false or true.
                if (R["Check"] != DBNull.Value && R["Check"].SafeBool()) {
                    iRes.Add(R["ID"].SafeInt());
                }
            }
            return iRes;
        }

        /// <summary>
        /// Gibt die zu entfernenden IDs zurück
        /// </summary>
        public System.Collections.Generic.List<int> GetDeletedIDs() {
            var iRes = new System.Collections.Generic.List<int>();
            if (DT == null) {
                return iRes;
            }
            foreach (DataRow R in DT.Rows) {
                // Only rows set explicitly to false count as removals; rows left in the third
                // state stay DBNull and are skipped by both this and GetAddedIDs, so their
                // existing assignments stay untouched.
                if (R["Check"] != DBNull.Value && !R["Check"].SafeBool()) {
                    iRes.Add(R["ID"].SafeInt());
                }
            }
            return iRes;
        }

        public frmSelectMulti() {
            InitializeComponent();
        }

        /// <summary>
        /// DS must hold the table for Mode, and that table needs an ID column and the name column,
        /// because both are looked up by name below. RecordCount only fills the caption text.
        /// </summary>
        public void LoadData(DataSet DS, SelectMultiModes Mode, int RecordCount) {

            string strTable = "";
            string strCol = "";

            switch (Mode) {
                case SelectMultiModes.Distributions:
                    strTable = "Verteiler";
                    strCol = "Verteiler";
                    uiPanelGrid.Text = Properties.Resources.C_STR_Distribution;
                    lblCaption.Text = string.Format(Properties.Resources.AssignMultiDistribution, RecordCount);
                    break;

                case SelectMultiModes.Interests:
                    strTable = "Interessen";
                    strCol = "Interesse";
                    uiPanelGrid.Text = Properties.Resources.C_STR_Interests;
                    lblCaption.Text = string.Format(Properties.Resources.AssignMultiInterests, RecordCount);
                    break;
            }

            // Clone copies only the schema and Merge fills the rows, so adding the Check column
            // and ticking boxes never alter the caller's table. An unknown Mode leaves strTable
            // empty, and the lookup then fails here.
            DT = DS.Tables[strTable].Clone();
            DT.Merge(DS.Tables[strTable]);
            // The new column starts as DBNull in every row, which the tri-state checkbox shows as
            // undetermined; that is why nothing is added or removed until the user clicks.
            DT.Columns.Add("Check", Type.GetType("System.Boolean"));
            // Binding comes after the column is added so that the grid picks up Check as well.
            GRD.DataSource = DT;
            // RetrieveStructure must run after the data source is set, so that the ID, Check and
            // name columns exist in RootTable before they are configured below.
            GRD.RetrieveStructure();

            // ID stays in DT for the two getters but is hidden from the user.
            GRD.RootTable.Columns["ID"].Visible = false;

            GridEXColumn GRDCheck = GRD.RootTable.Columns["Check"];
            GRDCheck.ColumnType = ColumnType.CheckBox;
            GRDCheck.EditType = EditType.CheckBox;
            GRDCheck.CheckBoxAlignment = Janus.Windows.GridEX.CheckBoxAlignment.NearText;
            // With ActAsSelector off, the box edits the bound Check value rather than selecting
            // grid rows, so GetAddedIDs and GetDeletedIDs see the user's choices.
            GRDCheck.ActAsSelector = false;
            // The third state lets a box return to "no change" after being clicked, which maps
            // back to DBNull.
            GRDCheck.CheckBoxTriState = true;
            GRDCheck.Visible = true;
            GRDCheck.Width = 18;
            GRDCheck.AllowSize = false;
            // Position 0 puts the checkbox to the left of the name column.
            GRDCheck.Position = 0;

            // The name column is read-only and not selectable, so the checkbox is the only thing a
            // user can change.
            GridEXColumn GRDCol = GRD.RootTable.Columns[strCol];
            GRDCol.EditType = EditType.NoEdit;
            GRDCol.Visible = true;
            GRDCol.Selectable = false;
        }

        private void cmdOK_Click(object sender, EventArgs e) {
            // Cancel closes through DialogResult and leaves bOK false; callers should read the ID
            // lists only when bOK is true.
            bOK = true;
            Close();
        }

        /// <summary>
        /// RemoveStyles from the VistaWindow base runs only on explicit disposal, before the
        /// designer components are released.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                RemoveStyles();
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the docked layout: a caption panel above, and below it a group holding the grid
        /// and the button panel. The panel Ids must match the GUIDs in the panel info calls. Cancel
        /// closes through DialogResult.Cancel, while OK is the AcceptButton and is handled by
        /// cmdOK_Click.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            GridEXLayout GRD_DesignTimeLayout = new GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectMulti));
            uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(components);
            uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
            uiPanelCaption = new Janus.Windows.UI.Dock.UIPanel();
            uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            lblCaption = new Label();
            uiPanel2 = new Janus.Windows.UI.Dock.UIPanelGroup();
            uiPanelGrid = new Janus.Windows.UI.Dock.UIPanel();
            uiPanelGridContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            GRD = new GridEX();
            uiPanelButtons = new Janus.Windows.UI.Dock.UIPanel();
            uiPanel4Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            cmdOK = new Janus.Windows.EditControls.UIButton();
            cmdCancel = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)uiPanelManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)uiPanel0).BeginInit();
            uiPanel0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)uiPanelCaption).BeginInit();
            uiPanelCaption.SuspendLayout();
            uiPanel1Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)uiPanel2).BeginInit();
            uiPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)uiPanelGrid).BeginInit();
            uiPanelGrid.SuspendLayout();
            uiPanelGridContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)GRD).BeginInit();
            ((System.ComponentModel.ISupportInitialize)uiPanelButtons).BeginInit();
            uiPanelButtons.SuspendLayout();
            uiPanel4Container.SuspendLayout();
            SuspendLayout();
            // 
            // uiPanelManager1
            // 
            uiPanelManager1.ContainerControl = this;
            uiPanelManager1.DefaultPanelSettings.CaptionVisible = (bool)resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible");
            uiPanel0.Id = new Guid("aee88b3a-4943-4264-953a-8dd5bb9af138");
            uiPanel0.StaticGroup = true;
            uiPanelCaption.Id = new Guid("209761a1-6092-4cf1-8d19-185a614439f0");
            uiPanel0.Panels.Add(uiPanelCaption);
            uiPanel2.Id = new Guid("b12a4d00-9bbc-460b-8b08-361e8b855e3a");
            uiPanel2.StaticGroup = true;
            uiPanelGrid.Id = new Guid("01a70ea4-1be6-4e83-81e5-91745c4c8bcd");
            uiPanel2.Panels.Add(uiPanelGrid);
            uiPanelButtons.Id = new Guid("cff7c6e4-b7d5-4ebd-9360-f93185465ed2");
            uiPanel2.Panels.Add(uiPanelButtons);
            uiPanel0.Panels.Add(uiPanel2);
            uiPanelManager1.Panels.Add(uiPanel0);
            // 
            // Design Time Panel Info
            // 
            uiPanelManager1.BeginPanelInfo();
            uiPanelManager1.AddDockPanelInfo(new Guid("aee88b3a-4943-4264-953a-8dd5bb9af138"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new System.Drawing.Size(316, 260), true);
            uiPanelManager1.AddDockPanelInfo(new Guid("209761a1-6092-4cf1-8d19-185a614439f0"), new Guid("aee88b3a-4943-4264-953a-8dd5bb9af138"), 47, true);
            uiPanelManager1.AddDockPanelInfo(new Guid("b12a4d00-9bbc-460b-8b08-361e8b855e3a"), new Guid("aee88b3a-4943-4264-953a-8dd5bb9af138"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles, true, 209, true);
            uiPanelManager1.AddDockPanelInfo(new Guid("01a70ea4-1be6-4e83-81e5-91745c4c8bcd"), new Guid("b12a4d00-9bbc-460b-8b08-361e8b855e3a"), 204, true);
            uiPanelManager1.AddDockPanelInfo(new Guid("cff7c6e4-b7d5-4ebd-9360-f93185465ed2"), new Guid("b12a4d00-9bbc-460b-8b08-361e8b855e3a"), 108, true);
            uiPanelManager1.AddFloatingPanelInfo(new Guid("aee88b3a-4943-4264-953a-8dd5bb9af138"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            uiPanelManager1.AddFloatingPanelInfo(new Guid("209761a1-6092-4cf1-8d19-185a614439f0"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            uiPanelManager1.AddFloatingPanelInfo(new Guid("b12a4d00-9bbc-460b-8b08-361e8b855e3a"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            uiPanelManager1.AddFloatingPanelInfo(new Guid("01a70ea4-1be6-4e83-81e5-91745c4c8bcd"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            uiPanelManager1.AddFloatingPanelInfo(new Guid("cff7c6e4-b7d5-4ebd-9360-f93185465ed2"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            uiPanelManager1.EndPanelInfo();
            // 
            // uiPanel0
            // 
            resources.ApplyResources(uiPanel0, "uiPanel0");
            uiPanel0.Name = "uiPanel0";
            // 
            // uiPanelCaption
            // 
            uiPanelCaption.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            uiPanelCaption.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.UseFormatStyle;
            uiPanelCaption.InnerContainer = uiPanel1Container;
            uiPanelCaption.InnerContainerFormatStyle.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(uiPanelCaption, "uiPanelCaption");
            uiPanelCaption.Name = "uiPanelCaption";
            // 
            // uiPanel1Container
            // 
            uiPanel1Container.Controls.Add(lblCaption);
            resources.ApplyResources(uiPanel1Container, "uiPanel1Container");
            uiPanel1Container.Name = "uiPanel1Container";
            // 
            // lblCaption
            // 
            lblCaption.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(lblCaption, "lblCaption");
            lblCaption.ForeColor = System.Drawing.SystemColors.ControlText;
            lblCaption.Name = "lblCaption";
            // 
            // uiPanel2
            // 
            uiPanel2.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.VerticalTiles;
            resources.ApplyResources(uiPanel2, "uiPanel2");
            uiPanel2.Name = "uiPanel2";
            // 
            // uiPanelGrid
            // 
            uiPanelGrid.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            uiPanelGrid.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
            uiPanelGrid.InnerContainer = uiPanelGridContainer;
            resources.ApplyResources(uiPanelGrid, "uiPanelGrid");
            uiPanelGrid.Name = "uiPanelGrid";
            // 
            // uiPanelGridContainer
            // 
            uiPanelGridContainer.Controls.Add(GRD);
            resources.ApplyResources(uiPanelGridContainer, "uiPanelGridContainer");
            uiPanelGridContainer.Name = "uiPanelGridContainer";
            // 
            // GRD
            // 
            GRD.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            GRD.ColumnAutoResize = true;
            GRD.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            resources.ApplyResources(GRD_DesignTimeLayout, "GRD_DesignTimeLayout");
            GRD.DesignTimeLayout = GRD_DesignTimeLayout;
            resources.ApplyResources(GRD, "GRD");
            GRD.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            GRD.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
            GRD.GroupByBoxVisible = false;
            GRD.Name = "GRD";
            GRD.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            // 
            // uiPanelButtons
            // 
            uiPanelButtons.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            uiPanelButtons.InnerContainer = uiPanel4Container;
            resources.ApplyResources(uiPanelButtons, "uiPanelButtons");
            uiPanelButtons.Name = "uiPanelButtons";
            // 
            // uiPanel4Container
            // 
            uiPanel4Container.Controls.Add(cmdOK);
            uiPanel4Container.Controls.Add(cmdCancel);
            resources.ApplyResources(uiPanel4Container, "uiPanel4Container");
            uiPanel4Container.Name = "uiPanel4Container";
            // 
            // cmdOK
            // 
            resources.ApplyResources(cmdOK, "cmdOK");
            cmdOK.Name = "cmdOK";
            cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmdOK.Click += new EventHandler(cmdOK_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cmdCancel, "cmdCancel");
            cmdCancel.Name = "cmdCancel";
            cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // frmSelectMulti
            // 
            AcceptButton = cmdOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdCancel;
            Controls.Add(uiPanel0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSelectMulti";
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)uiPanelManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)uiPanel0).EndInit();
            uiPanel0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)uiPanelCaption).EndInit();
            uiPanelCaption.ResumeLayout(false);
            uiPanel1Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)uiPanel2).EndInit();
            uiPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)uiPanelGrid).EndInit();
            uiPanelGrid.ResumeLayout(false);
            uiPanelGridContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)GRD).EndInit();
            ((System.ComponentModel.ISupportInitialize)uiPanelButtons).EndInit();
            uiPanelButtons.ResumeLayout(false);
            uiPanel4Container.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
