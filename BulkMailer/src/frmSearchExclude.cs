/*
 * Collects search text for the exclusion list and turns it into a condition string on the Email
 * and Reason columns. Typing in the all-fields box disables the two per-field boxes through
 * EnableControls, and GetSQL matches this by ignoring those boxes whenever all-fields text is
 * present. The radio buttons choose the match kind that AddSQLField applies to every condition. A
 * caller shows the form, checks bOK, and then calls GetSQL; the result is empty when nothing was
 * entered.
 */
using BulkMailer.BL;
using KS.Common;
using Janus.Windows.GridEX.EditControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BulkMailer
{
    /// <summary>
    /// Builds a bracketed condition on Email and Reason from GetSQL; bOK is true only when the
    /// dialog closes through OK.
    /// </summary>
    public class frmSearchExclude : KS.VisualStyles.VistaWindow
    {
        public bool bOK;
        private IContainer components;

        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        internal Janus.Windows.EditControls.UIRadioButton optSearch2;
        internal Janus.Windows.EditControls.UIRadioButton optSearch1;
        internal Janus.Windows.EditControls.UIRadioButton optSearch0;
        internal Janus.Windows.EditControls.UIGroupBox grpSelect;
        /// <summary>
        /// Its text drives both EnableControls and the OR branch of GetSQL.
        /// </summary>
        private EditBox txtAllFields;

        private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
        internal Janus.Windows.GridEX.EditControls.EditBox txtEmail;
        internal EditBox txtReason;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label3;
        internal Janus.Windows.EditControls.UIButton cmdReset;
        internal Janus.Windows.EditControls.UIButton cmdHelp;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdOK;

        public frmSearchExclude()
        {
            InitializeComponent();
        }

        private void frmSearchExclude_Load(object sender, EventArgs e)
        {
            // bOK starts false on every load; only OK sets it.
            bOK = false;
            // Sets the per-field boxes to match any text already in the all-fields box.
            EnableControls();
        }

        private void frmSearchExclude_Activated(object sender, System.EventArgs e)
        {
            // Each activation puts focus in the all-fields box while it is enabled, selecting any
            // existing text so that typing replaces it.
            if (txtAllFields.Enabled)
            {
                if (txtAllFields.Text != "")
                    txtAllFields.SelectAll();
                txtAllFields.Focus();
            }
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // The button also carries DialogResult.OK, so ShowDialog reports OK as well.
            bOK = true;
            this.Close();
        }

        /// <summary>
        /// An empty val adds nothing, and strBool goes only between conditions. optSearch0 matches
        /// by containment, optSearch1 by prefix, and anything else by exact value.
        /// </summary>
        private void AddSQLField(ref string S, string strBool, string Field, string val)
        {
            // S is built up by ref across calls, so each call appends to what earlier calls
            // produced.
            if (val != "")
            {
                if (S != "")
                {
                    S += strBool;
                }

                // With Field Email and val ab, the three choices give (Email LIKE '%ab%'), (Email
                // LIKE 'ab%') and (Email='ab'), with val first passed through
                // Strings.DoubleQuotes.
                if (optSearch0.Checked)
                    S += "(" + Field + " LIKE " + "'%" + Strings.DoubleQuotes(val) + "%')";
                else if (optSearch1.Checked)
                    S += "(" + Field + " LIKE " + "'" + Strings.DoubleQuotes(val) + "%')";
                else
                    S += "(" + Field + "=" + "'" + Strings.DoubleQuotes(val) + "')";
            }
        }

        public string GetSQL()
        {
            string strBool = "";
            string SQLq = "";

            // All-fields text takes precedence, and the per-field boxes are then ignored. With
            // text x it gives ((Email LIKE '%x%') OR (Reason LIKE '%x%')) after
            // Strings.DoubleQuotes.
            if (txtAllFields.Text != "")
            {
                strBool = " OR ";
                // All Field Search
                AddSQLField(ref SQLq, strBool, "Email", txtAllFields.Text);
                // Both calls use the same text, so any text produces both conditions joined by OR.
                AddSQLField(ref SQLq, strBool, "Reason", txtAllFields.Text);
            }
            else
            {
                // Filled boxes must all match; empty boxes add no condition.
                strBool = " AND ";
                // Field By Field Search
                AddSQLField(ref SQLq, strBool, "Email", txtEmail.Text);
                // With only Reason filled and containment chosen, S is still empty when Reason is
                // reached, so no AND is added and the result is ((Reason LIKE '%r%')) for text r.
                AddSQLField(ref SQLq, strBool, "Reason", txtReason.Text);
            }

            if (SQLq != "")
            {
                // Bracket the whole result so a caller can join it to other clauses; with no input
                // the result stays empty.
                SQLq = "(" + SQLq + ")";
            }

            return SQLq;
        }

        private void cmdReset_Click(object sender, System.EventArgs e)
        {
            txtAllFields.Text = "";
            txtEmail.Text = "";
            txtReason.Text = "";
            // Reset returns to containment, the designer default.
            optSearch0.Checked = true;
            EnableControls();
        }

        private void txtAllFields_TextChanged(object sender, System.EventArgs e)
        {
            // Keeps the per-field boxes in step with each edit of the all-fields text.
            EnableControls();
        }

        /// <summary>
        /// The per-field boxes are disabled while all-fields text is present, matching the
        /// precedence in GetSQL.
        /// </summary>
        private void EnableControls()
        {
            // Only a length of 0 counts as empty, so text made of spaces still disables the boxes
            // and also produces LIKE conditions in GetSQL.
            bool B = (txtAllFields.Text.Length == 0);
            txtEmail.Enabled = B;
            txtReason.Enabled = B;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.RemoveStyles();
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires Load, Activated, the all-fields TextChanged, and the Reset and OK clicks. Layout
        /// and captions come from the form's resources, and only cmdOK carries DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmSearchExclude));
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.optSearch2 = new Janus.Windows.EditControls.UIRadioButton();
            this.optSearch1 = new Janus.Windows.EditControls.UIRadioButton();
            this.optSearch0 = new Janus.Windows.EditControls.UIRadioButton();
            this.grpSelect = new Janus.Windows.EditControls.UIGroupBox();
            this.txtAllFields = new EditBox();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.txtEmail = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtReason = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.cmdReset = new Janus.Windows.EditControls.UIButton();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelect)).BeginInit();
            this.grpSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.optSearch2);
            this.uiGroupBox1.Controls.Add(this.optSearch1);
            this.uiGroupBox1.Controls.Add(this.optSearch0);
            resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // optSearch2
            // 
            resources.ApplyResources(this.optSearch2, "optSearch2");
            this.optSearch2.Name = "optSearch2";
            this.optSearch2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // optSearch1
            // 
            resources.ApplyResources(this.optSearch1, "optSearch1");
            this.optSearch1.Name = "optSearch1";
            this.optSearch1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // optSearch0
            // 
            resources.ApplyResources(this.optSearch0, "optSearch0");
            this.optSearch0.Checked = true;
            this.optSearch0.Name = "optSearch0";
            this.optSearch0.TabStop = true;
            this.optSearch0.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // grpSelect
            // 
            this.grpSelect.Controls.Add(this.txtAllFields);
            this.grpSelect.Controls.Add(this.uiGroupBox2);
            this.grpSelect.Controls.Add(this.txtEmail);
            this.grpSelect.Controls.Add(this.txtReason);
            this.grpSelect.Controls.Add(this.label6);
            this.grpSelect.Controls.Add(this.Label5);
            this.grpSelect.Controls.Add(this.Label3);
            resources.ApplyResources(this.grpSelect, "grpSelect");
            this.grpSelect.Name = "grpSelect";
            this.grpSelect.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // txtAllFields
            // 
            resources.ApplyResources(this.txtAllFields, "txtAllFields");
            this.txtAllFields.Name = "txtAllFields";
            this.txtAllFields.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.txtAllFields.TextChanged += this.txtAllFields_TextChanged;
            // 
            // uiGroupBox2
            // 
            resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
            this.uiGroupBox2.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
            this.uiGroupBox2.Name = "uiGroupBox2";
            this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtEmail.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtReason
            // 
            resources.ApplyResources(this.txtReason, "txtReason");
            this.txtReason.Name = "txtReason";
            this.txtReason.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtReason.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Name = "Label5";
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            // 
            // cmdReset
            // 
            resources.ApplyResources(this.cmdReset, "cmdReset");
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdReset.Click += this.cmdReset_Click;
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += this.cmdOK_Click;
            // 
            // frmSearchExclude
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.grpSelect);
            this.Controls.Add(this.cmdReset);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSearchExclude";
            this.ShowInTaskbar = false;
            this.Activated += this.frmSearchExclude_Activated;
            this.Load += this.frmSearchExclude_Load;
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSelect)).EndInit();
            this.grpSelect.ResumeLayout(false);
            this.grpSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
