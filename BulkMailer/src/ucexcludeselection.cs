/*
 * A user control with five radio buttons chooses how to filter rows by their Reason column and
 * turns the choice into a SQL condition fragment. Each button's CheckedChanged restarts a 200 ms
 * timer, so a burst of toggles raises this control's CheckedChanged only once, after the selection
 * settles. Callers read GetSQL to build their query. ResetSearch restores the all choice and
 * cancels any pending notification.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;

namespace BulkMailer
{
	public class ucExcludeSelection : KS.VisualStyles.VistaControl
    {
		private System.ComponentModel.IContainer components;
        private Janus.Windows.EditControls.UIRadioButton radSelectAll;
        private Janus.Windows.EditControls.UIRadioButton radSelectBounce;
        private Janus.Windows.EditControls.UIRadioButton radSelectUnsubscribe;
        private Janus.Windows.EditControls.UIRadioButton radSelectOther;
        private System.Windows.Forms.Timer timer1;
        private Janus.Windows.EditControls.UIRadioButton radSelectWithoutReason;
        public event EventHandler CheckedChanged;
        public ucExcludeSelection()
        { 
            InitializeComponent();
            radSelectAll.CheckedChanged+=new EventHandler(rad_CheckedChanged);
            radSelectBounce.CheckedChanged+=new EventHandler(rad_CheckedChanged);
            radSelectOther.CheckedChanged+=new EventHandler(rad_CheckedChanged);
            radSelectUnsubscribe.CheckedChanged+=new EventHandler(rad_CheckedChanged);
            radSelectWithoutReason.CheckedChanged+=new EventHandler(rad_CheckedChanged);
        }
        private void rad_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling before enabling restarts the countdown, so each further toggle in a burst
            // pushes the event back another interval.
            timer1.Enabled=false;
            timer1.Enabled=true;
        }
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Stopping first makes each tick one-shot, so the event fires once per settled
            // selection.
            timer1.Enabled=false;
            if(CheckedChanged!=null)
            {
                CheckedChanged(this,EventArgs.Empty);
            }
        }
        public void ResetSearch()
        {
            this.radSelectAll.Checked=true;
            // Checking radSelectAll can fire rad_CheckedChanged and start the timer, so stopping
            // it afterwards keeps the reset from raising CheckedChanged.
            timer1.Enabled=false;
        }
        public string GetSQL()
        {
            string SQL="";
            if(radSelectAll.Checked)
            {
                // An empty string means no Reason condition at all.
                SQL="";
            }
            else if(radSelectBounce.Checked)
            {
                SQL="(Reason='Bouncemail')";
            }
            else if(radSelectUnsubscribe.Checked)
            {
                SQL="(Reason='Unsubscribe')";
            }
            else if(radSelectOther.Checked)
            {
                // Rows with a null Reason fail both comparisons under SQL null logic, so this
                // choice leaves them out.
                SQL="((Reason <> 'Bouncemail') AND (Reason <> 'Unsubscribe'))";
            }
            else     
            {
                // Reached when radSelectWithoutReason is checked, or when no button is checked.
                SQL="(Reason Is Null)";
            }

            return SQL;
        }
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucExcludeSelection));
            this.radSelectAll = new Janus.Windows.EditControls.UIRadioButton();
            this.radSelectBounce = new Janus.Windows.EditControls.UIRadioButton();
            this.radSelectUnsubscribe = new Janus.Windows.EditControls.UIRadioButton();
            this.radSelectOther = new Janus.Windows.EditControls.UIRadioButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.radSelectWithoutReason = new Janus.Windows.EditControls.UIRadioButton();
            this.SuspendLayout();
            // 
            // radSelectAll
            // 
            resources.ApplyResources(this.radSelectAll, "radSelectAll");
            this.radSelectAll.Checked = true;
            this.radSelectAll.Name = "radSelectAll";
            this.radSelectAll.TabStop = true;
            // 
            // radSelectBounce
            // 
            resources.ApplyResources(this.radSelectBounce, "radSelectBounce");
            this.radSelectBounce.Name = "radSelectBounce";
            // 
            // radSelectUnsubscribe
            // 
            resources.ApplyResources(this.radSelectUnsubscribe, "radSelectUnsubscribe");
            this.radSelectUnsubscribe.Name = "radSelectUnsubscribe";
            // 
            // radSelectOther
            // 
            resources.ApplyResources(this.radSelectOther, "radSelectOther");
            this.radSelectOther.Name = "radSelectOther";
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // radSelectWithoutReason
            // 
            resources.ApplyResources(this.radSelectWithoutReason, "radSelectWithoutReason");
            this.radSelectWithoutReason.Name = "radSelectWithoutReason";
            // 
            // ucExcludeSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.radSelectWithoutReason);
            this.Controls.Add(this.radSelectOther);
            this.Controls.Add(this.radSelectUnsubscribe);
            this.Controls.Add(this.radSelectBounce);
            this.Controls.Add(this.radSelectAll);
            this.Name = "ucExcludeSelection";
            this.ResumeLayout(false);

        }
		#endregion

	}
}
