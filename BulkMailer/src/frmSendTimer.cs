/*
 * Dialog that starts or stops one scheduled send, kept in the shared Program.SendTimer state. On
 * load it fills the date, hour and minute fields from the stored time. If the timer is already
 * running, it locks all inputs and labels the button STOP; otherwise it loads the exclusion
 * options from saved settings and labels the button START. Clicking the button validates the
 * inputs only when starting. It then writes the time, exclusion flags and bounce count back to
 * Program.SendTimer, flips its enabled flag, sets bOK and closes.
 */
using KS.Common;

namespace BulkMailer;

public class frmSendTimer : KS.VisualStyles.VistaWindow {
    /// <summary>
    /// Reset to false on load and set true only after cmdGo_Click has written the timer state, so
    /// closing through Cancel leaves it false.
    /// </summary>
    public bool bOK;

    private System.ComponentModel.Container components;
    internal Janus.Windows.EditControls.UIButton cmdCancel;
    internal Janus.Windows.EditControls.UIButton cmdGo;
    private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
    private System.Windows.Forms.Label lblBounce;
    private Janus.Windows.GridEX.EditControls.IntegerUpDown txtBounceCount;
    private Janus.Windows.EditControls.UICheckBox chkExcludeBounce;
    internal System.Windows.Forms.Label lblExcludeLocal;
    internal Janus.Windows.EditControls.UICheckBox chkExcludeLocal;
    private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
    internal Janus.Windows.GridEX.EditControls.NumericEditBox txtMinute;
    /// <summary>
    /// Hour field; when starting, its value must lie in 0–23 before it is added to the date.
    /// </summary>
    internal Janus.Windows.GridEX.EditControls.NumericEditBox txtStunde;
    internal Janus.Windows.CalendarCombo.CalendarCombo cboDate;
    internal System.Windows.Forms.Label lblTime;
    internal System.Windows.Forms.Label Label2;
    internal System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label label4;
    internal Janus.Windows.EditControls.UICheckBox chkExcludeGlobal;

    public frmSendTimer () {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
        if (disposing) {
            RemoveStyles();
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSendTimer));
        this.cmdCancel = new Janus.Windows.EditControls.UIButton();
        this.cmdGo = new Janus.Windows.EditControls.UIButton();
        this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
        this.txtBounceCount = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
        this.chkExcludeBounce = new Janus.Windows.EditControls.UICheckBox();
        this.chkExcludeLocal = new Janus.Windows.EditControls.UICheckBox();
        this.chkExcludeGlobal = new Janus.Windows.EditControls.UICheckBox();
        this.lblExcludeLocal = new System.Windows.Forms.Label();
        this.lblBounce = new System.Windows.Forms.Label();
        this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
        this.cboDate = new Janus.Windows.CalendarCombo.CalendarCombo();
        this.txtMinute = new Janus.Windows.GridEX.EditControls.NumericEditBox();
        this.txtStunde = new Janus.Windows.GridEX.EditControls.NumericEditBox();
        this.Label2 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.Label1 = new System.Windows.Forms.Label();
        this.lblTime = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
        this.uiGroupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
        this.uiGroupBox2.SuspendLayout();
        this.SuspendLayout();
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.cmdCancel, "cmdCancel");
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
        // 
        // cmdGo
        // 
        resources.ApplyResources(this.cmdGo, "cmdGo");
        this.cmdGo.Name = "cmdGo";
        this.cmdGo.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
        this.cmdGo.Click += cmdGo_Click;
        // 
        // uiGroupBox1
        // 
        this.uiGroupBox1.Controls.Add(this.txtBounceCount);
        this.uiGroupBox1.Controls.Add(this.chkExcludeBounce);
        this.uiGroupBox1.Controls.Add(this.chkExcludeLocal);
        this.uiGroupBox1.Controls.Add(this.chkExcludeGlobal);
        this.uiGroupBox1.Controls.Add(this.lblExcludeLocal);
        this.uiGroupBox1.Controls.Add(this.lblBounce);
        resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
        this.uiGroupBox1.Name = "uiGroupBox1";
        this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
        // 
        // txtBounceCount
        // 
        resources.ApplyResources(this.txtBounceCount, "txtBounceCount");
        this.txtBounceCount.Maximum = 99;
        this.txtBounceCount.Name = "txtBounceCount";
        this.txtBounceCount.Value = 3;
        this.txtBounceCount.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
        // 
        // chkExcludeBounce
        // 
        resources.ApplyResources(this.chkExcludeBounce, "chkExcludeBounce");
        this.chkExcludeBounce.BackColor = System.Drawing.Color.Transparent;
        this.chkExcludeBounce.Checked = true;
        this.chkExcludeBounce.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkExcludeBounce.Name = "chkExcludeBounce";
        this.chkExcludeBounce.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
        this.chkExcludeBounce.CheckedChanged += chkExcludeBounce_CheckedChanged;
        // 
        // chkExcludeLocal
        // 
        resources.ApplyResources(this.chkExcludeLocal, "chkExcludeLocal");
        this.chkExcludeLocal.BackColor = System.Drawing.Color.Transparent;
        this.chkExcludeLocal.Checked = true;
        this.chkExcludeLocal.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkExcludeLocal.Name = "chkExcludeLocal";
        this.chkExcludeLocal.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
        // 
        // chkExcludeGlobal
        // 
        resources.ApplyResources(this.chkExcludeGlobal, "chkExcludeGlobal");
        this.chkExcludeGlobal.BackColor = System.Drawing.Color.Transparent;
        this.chkExcludeGlobal.Checked = true;
        this.chkExcludeGlobal.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkExcludeGlobal.Name = "chkExcludeGlobal";
        this.chkExcludeGlobal.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
        // 
        // lblExcludeLocal
        // 
        resources.ApplyResources(this.lblExcludeLocal, "lblExcludeLocal");
        this.lblExcludeLocal.BackColor = System.Drawing.Color.Transparent;
        this.lblExcludeLocal.Name = "lblExcludeLocal";
        this.lblExcludeLocal.UseMnemonic = false;
        // 
        // lblBounce
        // 
        resources.ApplyResources(this.lblBounce, "lblBounce");
        this.lblBounce.BackColor = System.Drawing.Color.Transparent;
        this.lblBounce.Name = "lblBounce";
        // 
        // uiGroupBox2
        // 
        this.uiGroupBox2.Controls.Add(this.cboDate);
        this.uiGroupBox2.Controls.Add(this.txtMinute);
        this.uiGroupBox2.Controls.Add(this.txtStunde);
        this.uiGroupBox2.Controls.Add(this.Label2);
        this.uiGroupBox2.Controls.Add(this.label4);
        this.uiGroupBox2.Controls.Add(this.Label1);
        this.uiGroupBox2.Controls.Add(this.lblTime);
        resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
        this.uiGroupBox2.Name = "uiGroupBox2";
        this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
        // 
        // cboDate
        // 
        this.cboDate.DropDownCalendar.HeaderFont = ((System.Drawing.Font)(resources.GetObject("cboDate.DropDownCalendar.HeaderFont")));
        this.cboDate.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
        resources.ApplyResources(this.cboDate, "cboDate");
        this.cboDate.Name = "cboDate";
        this.cboDate.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
        // 
        // txtMinute
        // 
        this.txtMinute.DecimalDigits = 2;
        this.txtMinute.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Integer;
        this.txtMinute.FormatString = "00";
        resources.ApplyResources(this.txtMinute, "txtMinute");
        this.txtMinute.Name = "txtMinute";
        this.txtMinute.NullBehavior = Janus.Windows.GridEX.NumericEditNullBehavior.Zero;
        this.txtMinute.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
        this.txtMinute.Value = 0;
        this.txtMinute.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int64;
        this.txtMinute.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
        // 
        // txtStunde
        // 
        this.txtStunde.DecimalDigits = 2;
        this.txtStunde.FormatMask = Janus.Windows.GridEX.NumericEditFormatMask.Integer;
        this.txtStunde.FormatString = "00";
        resources.ApplyResources(this.txtStunde, "txtStunde");
        this.txtStunde.Name = "txtStunde";
        this.txtStunde.NullBehavior = Janus.Windows.GridEX.NumericEditNullBehavior.Zero;
        this.txtStunde.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
        this.txtStunde.Value = 0;
        this.txtStunde.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int64;
        this.txtStunde.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
        // 
        // Label2
        // 
        resources.ApplyResources(this.Label2, "Label2");
        this.Label2.Name = "Label2";
        // 
        // label4
        // 
        resources.ApplyResources(this.label4, "label4");
        this.label4.BackColor = System.Drawing.Color.Transparent;
        this.label4.Name = "label4";
        // 
        // Label1
        // 
        resources.ApplyResources(this.Label1, "Label1");
        this.Label1.BackColor = System.Drawing.Color.Transparent;
        this.Label1.Name = "Label1";
        // 
        // lblTime
        // 
        resources.ApplyResources(this.lblTime, "lblTime");
        this.lblTime.BackColor = System.Drawing.Color.Transparent;
        this.lblTime.Name = "lblTime";
        // 
        // frmSendTimer
        // 
        this.AcceptButton = this.cmdGo;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cmdCancel;
        this.Controls.Add(this.uiGroupBox2);
        this.Controls.Add(this.uiGroupBox1);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdGo);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmSendTimer";
        this.ShowInTaskbar = false;
        this.Load += frmSendTimer_Load;
        ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
        this.uiGroupBox1.ResumeLayout(false);
        this.uiGroupBox1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
        this.uiGroupBox2.ResumeLayout(false);
        this.uiGroupBox2.PerformLayout();
        this.ResumeLayout(false);
    }

    void frmSendTimer_Load(object sender, System.EventArgs e) {
        bOK = false;

        // A stored time that is not a valid date is replaced by now plus ten minutes, so the
        // fields always show a usable default; at 14:55 they show 15:05.
        if (!Program.SendTimer.dtDate.IsDate())
            Program.SendTimer.dtDate = System.DateTime.Now.AddMinutes(10);

        cboDate.Value = (System.DateTime)Program.SendTimer.dtDate;
        this.txtStunde.Text = ((System.DateTime)Program.SendTimer.dtDate).Hour.ToString().LeadingZero(2);
        this.txtMinute.Text = ((System.DateTime)Program.SendTimer.dtDate).Minute.ToString().LeadingZero(2);

        // While a timer runs, the global and local options show the values it was started with,
        // and the option controls are disabled so they cannot be edited before stopping.
        if (Program.SendTimer.bEnabled == true) {
            this.cmdGo.Text = "&STOP";
            this.chkExcludeGlobal.Checked = Program.SendTimer.bExclude;
            this.chkExcludeLocal.Checked = Program.SendTimer.bProtocoll;
            this.chkExcludeGlobal.Enabled = false;
            this.chkExcludeLocal.Enabled = false;
            this.chkExcludeBounce.Enabled = false;
            this.txtBounceCount.Enabled = false;
            this.lblExcludeLocal.Enabled = false;
            this.lblTime.Enabled = false;
            this.lblBounce.Enabled = false;
        } else {
            this.cmdGo.Text = "&START";
            // Saved settings fill the options only when no timer runs; 1 and 3 are passed as the
            // fallback values for the checks and the bounce count.
            this.chkExcludeGlobal.Checked = Program.GetMySetting("SendMailExcludeGlobal", 1).SafeBool();
            this.chkExcludeLocal.Checked = Program.GetMySetting("SendMailExcludeLocal", 1).SafeBool();

            this.chkExcludeBounce.Checked = Program.GetMySetting("SendMailExcludeBounce", 1).SafeBool();
            this.txtBounceCount.Value = Program.GetMySetting("SendMailExcludeBounceCount", 3).SafeInt(3);
        }

        // Date and time stay editable only when starting; when stopping they just display the
        // scheduled time.
        cboDate.Enabled = !Program.SendTimer.bEnabled;
        this.txtStunde.Enabled = !Program.SendTimer.bEnabled;
        this.txtMinute.Enabled = !Program.SendTimer.bEnabled;
    }

    void cmdGo_Click(object sender, System.EventArgs e) {

        System.DateTime dtSendTimer;

        // Each failed check shows a message, focuses the offending field and returns without
        // changing Program.SendTimer.
        if (Program.SendTimer.bEnabled == false) {
            if (!cboDate.Value.IsDate()) {
                Program.ErrMsgBox(Properties.Resources.TIMERS1);
                cboDate.Focus();
                return;
            }

            if (!txtStunde.Value.IsNumeric()) {
                Program.ErrMsgBox(Properties.Resources.TIMERS2);
                txtStunde.Focus();
                return;
            }

            if (System.Convert.ToInt32(txtStunde.Value) < 0 || System.Convert.ToInt32(txtStunde.Value) > 23) {
                Program.ErrMsgBox(Properties.Resources.TIMERS3);
                txtStunde.Focus();
                return;
            }

            if (!txtMinute.Value.IsNumeric()) {
                Program.ErrMsgBox(Properties.Resources.TIMERS4);
                txtMinute.Focus();
                return;
            }

            if (System.Convert.ToInt32(txtMinute.Value) < 0 || System.Convert.ToInt32(txtMinute.Value) > 59) {
                Program.ErrMsgBox(Properties.Resources.TIMERS5);
                txtMinute.Focus();
                return;
            }

            // The time is the chosen day at midnight plus hours and minutes; a day with hour 9 and
            // minute 5 gives 09:05 on that day.
            var dtTemp = new System.DateTime(cboDate.Value.Year, cboDate.Value.Month, cboDate.Value.Day);
            dtTemp = dtTemp.AddHours(System.Convert.ToInt32(txtStunde.Value));
            dtTemp = dtTemp.AddMinutes(System.Convert.ToInt32(txtMinute.Text));

            // A time already past is refused, so a timer is only started for a moment still ahead.
            if (dtTemp < System.DateTime.Now) {
                Program.ErrMsgBox(Properties.Resources.TIMERS6);
                cboDate.Focus();
                return;
            }

            dtSendTimer = dtTemp;
        } else {
            // When stopping, the same time is rebuilt from the disabled fields and stored without
            // validation.
            var dtTemp = new System.DateTime(cboDate.Value.Year, cboDate.Value.Month, cboDate.Value.Day);
            dtTemp = dtTemp.AddHours(System.Convert.ToInt32(txtStunde.Value));
            dtTemp = dtTemp.AddMinutes(System.Convert.ToInt32(txtMinute.Text));
            dtSendTimer = dtTemp;
        }

        Program.SendTimer.dtDate = dtSendTimer;
        // Toggling the flag lets one button both start and stop; the option values are copied in
        // both cases.
        Program.SendTimer.bEnabled = !Program.SendTimer.bEnabled;
        Program.SendTimer.bExclude = chkExcludeGlobal.Checked;
        Program.SendTimer.bProtocoll = chkExcludeLocal.Checked;
        Program.SendTimer.bBounce = chkExcludeBounce.Checked;
        Program.SendTimer.BounceCount = txtBounceCount.Value;

        bOK = true;
        this.Close();
    }

    /// <summary>
    /// The bounce count can be edited only while bounce exclusion is checked.
    /// </summary>
    void chkExcludeBounce_CheckedChanged(object sender, System.EventArgs e) {
        txtBounceCount.Enabled = chkExcludeBounce.Checked;
    }
}
