/*
 * A dialog that gathers the options for an exclude matching run: the scope (all entries or only
 * the selection) and a filter (none, one reason, or a bounce count). On load it shows an info
 * text, fills the reason drop-down with the distinct non-blank Reason values from the Exclude
 * table of Program.ExcludeDB, and sets the bounce count from a stored setting. EnableControls
 * keeps only the input that belongs to the chosen filter enabled. After the dialog closes, the
 * caller reads bOK and the result properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using KS.Common;

namespace BulkMailer
{
    /// <summary>
    /// Kleiner Dialog, um vor dem 'Exclude-Abgleich' zu entscheiden, ob der Abgleich auf ALLEN Einträgen oder nur auf der
    /// Auswahl basieren soll - inkl. Options-Filter auf Grund & Bounce-Cnt.
    /// </summary>
    public class frmExcludeAbgleichOptions : KS.VisualStyles.VistaWindow
    {
        /// <summary>
        /// Set only in cmdOK_Click, so it stays false when the dialog is left through the cancel
        /// button or by closing the window.
        /// </summary>
        public bool bOK;

        private IContainer components;

        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        private Panel panel1;
        private Label lblInfoText;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        internal Janus.Windows.EditControls.UIRadioButton radSelected;
        internal Janus.Windows.EditControls.UIRadioButton radAll;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
        private Janus.Windows.EditControls.UIRadioButton radFilterBounce;
        private Janus.Windows.EditControls.UIRadioButton radFilterReason;
        private Janus.Windows.EditControls.UIRadioButton radFilterAll;
        private Janus.Windows.EditControls.UIComboBox cboReason;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown txtBounceCount;
        private Label lblBounces;

        /// <summary>
        /// Ergebnis-Properties, vom Aufrufer nach ShowDialog gelesen
        /// </summary>
        public frmExcludeAbgleich.ExcludeMatchScope Scope =>
            radAll.Checked ? frmExcludeAbgleich.ExcludeMatchScope.scopeAll : frmExcludeAbgleich.ExcludeMatchScope.scopeSelected;

        /// <summary>
        /// radFilterAll is checked first, then radFilterReason, and any other state returns
        /// filterBounce.
        /// </summary>
        public frmExcludeAbgleich.ExcludeMatchFilter Filter
        {
            get
            {
                if (radFilterAll.Checked)
                    return frmExcludeAbgleich.ExcludeMatchFilter.filterAll;
                return radFilterReason.Checked ? frmExcludeAbgleich.ExcludeMatchFilter.filterReason : frmExcludeAbgleich.ExcludeMatchFilter.filterBounce;
            }
        }

        /// <summary>
        /// Empty when the blank first entry that FillReasons adds is selected.
        /// </summary>
        public string FilterReason => cboReason.Text;
        /// <summary>
        /// The designer caps this control at 99 and starts it at 3.
        /// </summary>
        public int FilterBounceCount => txtBounceCount.Value;

        public frmExcludeAbgleichOptions() => InitializeComponent();

        private void frmExcludeAbgleichOptions_Load(object sender, EventArgs e)
        {
            lblInfoText.Text = Properties.Resources.S19a;

            FillReasons();
            // Reads the setting with 3 as its default, overriding the designer value of 3.
            txtBounceCount.Value = Program.GetMySetting("SendMailExcludeBounceCount", 3).SafeInt(3);

            // The designer checks radFilterAll, so this call starts the dialog with both the
            // reason box and the bounce box disabled.
            EnableControls();
        }

        private void FillReasons()
        {
            string sSQL;
            System.Data.OleDb.OleDbDataReader mDataReader = null;
            string sReason;

            sSQL = "select Distinct Reason from Exclude order by Reason";

            try
            {
                cboReason.Items.Clear();

                // The leading blank entry lets index 0 stand for no reason chosen.
                cboReason.Items.Add("");

                mDataReader = Program.ExcludeDB.ExecuteSQL(sSQL);

                while (mDataReader.Read())
                {
                    sReason = mDataReader["Reason"].SafeString();
                    // Blank or whitespace-only reasons are skipped, so the leading entry is the
                    // only empty one.
                    if (sReason.Trim() != "")
                        cboReason.Items.Add(sReason);
                }
            }
            catch (Exception ex)
            {
                // On a database error the message is shown and the dialog still opens with
                // whatever reasons were added before the failure.
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                mDataReader?.Dispose();
            }

            if (cboReason.Items.Count > 0)
                cboReason.SelectedIndex = 0;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Yes sets bOK and closes, No clears bOK and closes, and Cancel returns early, leaving
            // the dialog open to change the options.
            switch (Program.QuestionMsgBox(Properties.Resources.S19b))
            {
                case DialogResult.Yes: bOK = true; break;
                case DialogResult.No: bOK = false; break;
                case DialogResult.Cancel: return;
            }

            Close();
        }

        private void radFilterReason_CheckedChanged(object sender, EventArgs e) => EnableControls();
        private void radFilterBounce_CheckedChanged(object sender, EventArgs e) => EnableControls();
        private void radFilterAll_CheckedChanged(object sender, EventArgs e) => EnableControls();

        /// <summary>
        /// With radFilterAll checked, neither condition holds and both inputs are disabled.
        /// </summary>
        private void EnableControls()
        {
            cboReason.Enabled = radFilterReason.Checked;
            txtBounceCount.Enabled = radFilterBounce.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveStyles();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(frmExcludeAbgleichOptions));
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblInfoText = new System.Windows.Forms.Label();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.radSelected = new Janus.Windows.EditControls.UIRadioButton();
            this.radAll = new Janus.Windows.EditControls.UIRadioButton();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.txtBounceCount = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.lblBounces = new System.Windows.Forms.Label();
            this.cboReason = new Janus.Windows.EditControls.UIComboBox();
            this.radFilterBounce = new Janus.Windows.EditControls.UIRadioButton();
            this.radFilterReason = new Janus.Windows.EditControls.UIRadioButton();
            this.radFilterAll = new Janus.Windows.EditControls.UIRadioButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            this.uiGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.lblInfoText);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblInfoText
            // 
            resources.ApplyResources(this.lblInfoText, "lblInfoText");
            this.lblInfoText.Name = "lblInfoText";
            this.lblInfoText.UseMnemonic = false;
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.radSelected);
            this.uiGroupBox1.Controls.Add(this.radAll);
            resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
            this.uiGroupBox1.Name = "uiGroupBox1";
            // 
            // radSelected
            // 
            resources.ApplyResources(this.radSelected, "radSelected");
            this.radSelected.Name = "radSelected";
            this.radSelected.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // radAll
            // 
            resources.ApplyResources(this.radAll, "radAll");
            this.radAll.Checked = true;
            this.radAll.Name = "radAll";
            this.radAll.TabStop = true;
            this.radAll.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // uiGroupBox2
            // 
            this.uiGroupBox2.Controls.Add(this.txtBounceCount);
            this.uiGroupBox2.Controls.Add(this.lblBounces);
            this.uiGroupBox2.Controls.Add(this.cboReason);
            this.uiGroupBox2.Controls.Add(this.radFilterBounce);
            this.uiGroupBox2.Controls.Add(this.radFilterReason);
            this.uiGroupBox2.Controls.Add(this.radFilterAll);
            resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
            this.uiGroupBox2.Name = "uiGroupBox2";
            // 
            // txtBounceCount
            // 
            resources.ApplyResources(this.txtBounceCount, "txtBounceCount");
            this.txtBounceCount.Maximum = 99;
            this.txtBounceCount.Name = "txtBounceCount";
            this.txtBounceCount.Value = 3;
            this.txtBounceCount.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // lblBounces
            // 
            resources.ApplyResources(this.lblBounces, "lblBounces");
            this.lblBounces.BackColor = System.Drawing.Color.Transparent;
            this.lblBounces.Name = "lblBounces";
            // 
            // cboReason
            // 
            this.cboReason.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            resources.ApplyResources(this.cboReason, "cboReason");
            this.cboReason.Name = "cboReason";
            // 
            // radFilterBounce
            // 
            resources.ApplyResources(this.radFilterBounce, "radFilterBounce");
            this.radFilterBounce.Name = "radFilterBounce";
            this.radFilterBounce.CheckedChanged += new System.EventHandler(this.radFilterBounce_CheckedChanged);
            // 
            // radFilterReason
            // 
            resources.ApplyResources(this.radFilterReason, "radFilterReason");
            this.radFilterReason.Name = "radFilterReason";
            this.radFilterReason.CheckedChanged += new System.EventHandler(this.radFilterReason_CheckedChanged);
            // 
            // radFilterAll
            // 
            resources.ApplyResources(this.radFilterAll, "radFilterAll");
            this.radFilterAll.Checked = true;
            this.radFilterAll.Name = "radFilterAll";
            this.radFilterAll.TabStop = true;
            this.radFilterAll.CheckedChanged += new System.EventHandler(this.radFilterAll_CheckedChanged);
            // 
            // frmExcludeAbgleichOptions
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.uiGroupBox2);
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExcludeAbgleichOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmExcludeAbgleichOptions_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            this.uiGroupBox2.ResumeLayout(false);
            this.uiGroupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
