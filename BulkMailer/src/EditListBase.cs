using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace BulkMailer
{
    /// <summary>
    /// Basisformular der Listen-Editoren (Gruppen, Verteiler, Interessen): GRD zeigt DT, das
    /// ReadData mit GetSQL() aus der Adressdatenbank liest. OK speichert DT über UpdateRecord der
    /// abgeleiteten Klasse und setzt bOK.
    /// </summary>
    public class EditListBase : KS.VisualStyles.VistaWindow
    {
        public bool bOK = false;
        protected DataTable DT;

        private System.ComponentModel.IContainer components = null;
        internal GridEX GRD;
        private Panel PanelButtons;
        internal Janus.Windows.EditControls.UIButton cmdHelp;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdOK;

        public EditListBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Derived forms return their query here. With the empty default, ReadData has nothing to
        /// read.
        /// </summary>
        protected virtual string GetSQL()
        {
            return "";
        }

        internal virtual void InitData()
        {
        }

        /// <summary>
        /// Schreibt die Änderungen in DT in die Datenbank; false lässt den Dialog offen.
        /// </summary>
        internal virtual bool UpdateRecord()
        {
            return true;
        }

        internal virtual void cmdHelp_Click(object sender, EventArgs e)
        {
        }

        internal virtual void GRD_DeletingRecords(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Liest GetSQL() neu in DT. Bei einem Fehler wird er gemeldet und false geliefert.
        /// </summary>
        protected bool ReadData()
        {
            try
            {
                // DT is replaced before Fill, so after a failure it holds none of the earlier
                // rows.
                DT = new DataTable();
                using (OleDbDataAdapter da = new OleDbDataAdapter(new OleDbCommand(GetSQL(), Program.AddressDB.DBConn)))
                {
                    da.Fill(DT);
                }
                return true;
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                return false;
            }
        }

        private void EditListBase_Load(object sender, EventArgs e)
        {
            // Reset on every load, so a reopened dialog does not report an earlier OK.
            bOK = false;
            if (!DesignMode)
                InitData();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Eine offene Zelle erst übernehmen, sonst fehlt die letzte Eingabe in DT.
            GRD.UpdateData();
            // With DT null (no data was read), OK does nothing. If UpdateRecord returns false, the
            // dialog stays open and the changes remain pending in DT.
            if (DT == null || !UpdateRecord())
                return;
            // Changes are accepted only after a successful save, so the rows lose their pending
            // state only then.
            DT.AcceptChanges();
            bOK = true;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // bOK stays false from Load, and the edits in DT are not saved.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.GRD = new Janus.Windows.GridEX.GridEX();
            this.PanelButtons = new System.Windows.Forms.Panel();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.GRD)).BeginInit();
            this.PanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // GRD
            // 
            this.GRD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GRD.Name = "GRD";
            this.GRD.TabIndex = 0;
            this.GRD.DeletingRecords += new System.ComponentModel.CancelEventHandler(this.GRD_DeletingRecords);
            // 
            // PanelButtons
            // 
            this.PanelButtons.Controls.Add(this.cmdHelp);
            this.PanelButtons.Controls.Add(this.cmdCancel);
            this.PanelButtons.Controls.Add(this.cmdOK);
            this.PanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelButtons.Size = new System.Drawing.Size(384, 40);
            this.PanelButtons.Name = "PanelButtons";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdOK.Location = new System.Drawing.Point(124, 8);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 24);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdCancel.Location = new System.Drawing.Point(210, 8);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 24);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdHelp.Location = new System.Drawing.Point(296, 8);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(80, 24);
            this.cmdHelp.TabIndex = 3;
            this.cmdHelp.Text = "Help";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // EditListBase
            // 
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(384, 320);
            this.Controls.Add(this.GRD);
            this.Controls.Add(this.PanelButtons);
            this.MinimizeBox = false;
            this.Name = "EditListBase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.EditListBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GRD)).EndInit();
            this.PanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
