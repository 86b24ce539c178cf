/*
 * Shows a fixed dialog for grid print options: fit to page and repeat headers start checked, and
 * print all is preselected over print selection. After the form closes, the caller reads the
 * internal option controls and the bOK flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace BulkMailer
{
	public class frmGridPrintOptions : System.Windows.Forms.Form
	{
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UICheckBox optFitToPage;
        internal Janus.Windows.EditControls.UICheckBox optRepeatHeaders;
        internal Janus.Windows.EditControls.UIRadioButton optPrintAll;
        internal Janus.Windows.EditControls.UIRadioButton optPrintSelection;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set true only in cmdOK_Click. It stays false when the user presses Cancel or closes the
        /// window, so callers should test it before using the options.
        /// </summary>
        public bool bOK = false;

        public frmGridPrintOptions()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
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

		#region Windows Form Designer generated code
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmGridPrintOptions));
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.optFitToPage = new Janus.Windows.EditControls.UICheckBox();
            this.optRepeatHeaders = new Janus.Windows.EditControls.UICheckBox();
            this.optPrintAll = new Janus.Windows.EditControls.UIRadioButton();
            this.optPrintSelection = new Janus.Windows.EditControls.UIRadioButton();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.AccessibleDescription = resources.GetString("cmdCancel.AccessibleDescription");
            this.cmdCancel.AccessibleName = resources.GetString("cmdCancel.AccessibleName");
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdCancel.Anchor")));
            this.cmdCancel.AssociatedUICommand = resources.GetString("cmdCancel.AssociatedUICommand");
            this.cmdCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundImage")));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.DisabledImageIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.DisabledImageIndex"));
            this.cmdCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdCancel.Dock")));
            this.cmdCancel.Enabled = ((bool)(resources.GetObject("cmdCancel.Enabled")));
            this.cmdCancel.Font = ((System.Drawing.Font)(resources.GetObject("cmdCancel.Font")));
            this.cmdCancel.HotImageIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.HotImageIndex"));
            this.cmdCancel.ImageIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.ImageIndex"));
            this.cmdCancel.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdCancel.ImageSize")));
            this.cmdCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdCancel.ImeMode")));
            this.cmdCancel.Location = ((System.Drawing.Point)(resources.GetObject("cmdCancel.Location")));
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.PressedImageIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.PressedImageIndex"));
            this.cmdCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdCancel.RightToLeft")));
            this.cmdCancel.Size = ((System.Drawing.Size)(resources.GetObject("cmdCancel.Size")));
            this.cmdCancel.TabIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.TabIndex"));
            this.cmdCancel.Text = resources.GetString("cmdCancel.Text");
            this.cmdCancel.ToolTipText = resources.GetString("cmdCancel.ToolTipText");
            this.cmdCancel.UseThemes = ((bool)(resources.GetObject("cmdCancel.UseThemes")));
            this.cmdCancel.Visible = ((bool)(resources.GetObject("cmdCancel.Visible")));
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdOK
            // 
            this.cmdOK.AccessibleDescription = resources.GetString("cmdOK.AccessibleDescription");
            this.cmdOK.AccessibleName = resources.GetString("cmdOK.AccessibleName");
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdOK.Anchor")));
            this.cmdOK.AssociatedUICommand = resources.GetString("cmdOK.AssociatedUICommand");
            this.cmdOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdOK.BackgroundImage")));
            this.cmdOK.DisabledImageIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.DisabledImageIndex"));
            this.cmdOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdOK.Dock")));
            this.cmdOK.Enabled = ((bool)(resources.GetObject("cmdOK.Enabled")));
            this.cmdOK.Font = ((System.Drawing.Font)(resources.GetObject("cmdOK.Font")));
            this.cmdOK.HotImageIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.HotImageIndex"));
            this.cmdOK.ImageIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.ImageIndex"));
            this.cmdOK.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdOK.ImageSize")));
            this.cmdOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdOK.ImeMode")));
            this.cmdOK.Location = ((System.Drawing.Point)(resources.GetObject("cmdOK.Location")));
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.PressedImageIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.PressedImageIndex"));
            this.cmdOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdOK.RightToLeft")));
            this.cmdOK.Size = ((System.Drawing.Size)(resources.GetObject("cmdOK.Size")));
            this.cmdOK.TabIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.TabIndex"));
            this.cmdOK.Text = resources.GetString("cmdOK.Text");
            this.cmdOK.ToolTipText = resources.GetString("cmdOK.ToolTipText");
            this.cmdOK.UseThemes = ((bool)(resources.GetObject("cmdOK.UseThemes")));
            this.cmdOK.Visible = ((bool)(resources.GetObject("cmdOK.Visible")));
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // optFitToPage
            // 
            this.optFitToPage.AccessibleDescription = resources.GetString("optFitToPage.AccessibleDescription");
            this.optFitToPage.AccessibleName = resources.GetString("optFitToPage.AccessibleName");
            this.optFitToPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optFitToPage.Anchor")));
            this.optFitToPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optFitToPage.BackgroundImage")));
            this.optFitToPage.Checked = true;
            this.optFitToPage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.optFitToPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optFitToPage.Dock")));
            this.optFitToPage.Enabled = ((bool)(resources.GetObject("optFitToPage.Enabled")));
            this.optFitToPage.Font = ((System.Drawing.Font)(resources.GetObject("optFitToPage.Font")));
            this.optFitToPage.Icon = ((System.Drawing.Icon)(resources.GetObject("optFitToPage.Icon")));
            this.optFitToPage.Image = ((System.Drawing.Image)(resources.GetObject("optFitToPage.Image")));
            this.optFitToPage.ImageIndex = System.Convert.ToInt32(resources.GetObject("optFitToPage.ImageIndex"));
            this.optFitToPage.ImageSize = ((System.Drawing.Size)(resources.GetObject("optFitToPage.ImageSize")));
            this.optFitToPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optFitToPage.ImeMode")));
            this.optFitToPage.Location = ((System.Drawing.Point)(resources.GetObject("optFitToPage.Location")));
            this.optFitToPage.Name = "optFitToPage";
            this.optFitToPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optFitToPage.RightToLeft")));
            this.optFitToPage.Size = ((System.Drawing.Size)(resources.GetObject("optFitToPage.Size")));
            this.optFitToPage.TabIndex = System.Convert.ToInt32(resources.GetObject("optFitToPage.TabIndex"));
            this.optFitToPage.Text = resources.GetString("optFitToPage.Text");
            this.optFitToPage.UseThemes = ((bool)(resources.GetObject("optFitToPage.UseThemes")));
            this.optFitToPage.Visible = ((bool)(resources.GetObject("optFitToPage.Visible")));
            this.optFitToPage.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // optRepeatHeaders
            // 
            this.optRepeatHeaders.AccessibleDescription = resources.GetString("optRepeatHeaders.AccessibleDescription");
            this.optRepeatHeaders.AccessibleName = resources.GetString("optRepeatHeaders.AccessibleName");
            this.optRepeatHeaders.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optRepeatHeaders.Anchor")));
            this.optRepeatHeaders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optRepeatHeaders.BackgroundImage")));
            this.optRepeatHeaders.Checked = true;
            this.optRepeatHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.optRepeatHeaders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optRepeatHeaders.Dock")));
            this.optRepeatHeaders.Enabled = ((bool)(resources.GetObject("optRepeatHeaders.Enabled")));
            this.optRepeatHeaders.Font = ((System.Drawing.Font)(resources.GetObject("optRepeatHeaders.Font")));
            this.optRepeatHeaders.Icon = ((System.Drawing.Icon)(resources.GetObject("optRepeatHeaders.Icon")));
            this.optRepeatHeaders.Image = ((System.Drawing.Image)(resources.GetObject("optRepeatHeaders.Image")));
            this.optRepeatHeaders.ImageIndex = System.Convert.ToInt32(resources.GetObject("optRepeatHeaders.ImageIndex"));
            this.optRepeatHeaders.ImageSize = ((System.Drawing.Size)(resources.GetObject("optRepeatHeaders.ImageSize")));
            this.optRepeatHeaders.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optRepeatHeaders.ImeMode")));
            this.optRepeatHeaders.Location = ((System.Drawing.Point)(resources.GetObject("optRepeatHeaders.Location")));
            this.optRepeatHeaders.Name = "optRepeatHeaders";
            this.optRepeatHeaders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optRepeatHeaders.RightToLeft")));
            this.optRepeatHeaders.Size = ((System.Drawing.Size)(resources.GetObject("optRepeatHeaders.Size")));
            this.optRepeatHeaders.TabIndex = System.Convert.ToInt32(resources.GetObject("optRepeatHeaders.TabIndex"));
            this.optRepeatHeaders.Text = resources.GetString("optRepeatHeaders.Text");
            this.optRepeatHeaders.UseThemes = ((bool)(resources.GetObject("optRepeatHeaders.UseThemes")));
            this.optRepeatHeaders.Visible = ((bool)(resources.GetObject("optRepeatHeaders.Visible")));
            this.optRepeatHeaders.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // optPrintAll
            // 
            this.optPrintAll.AccessibleDescription = resources.GetString("optPrintAll.AccessibleDescription");
            this.optPrintAll.AccessibleName = resources.GetString("optPrintAll.AccessibleName");
            this.optPrintAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optPrintAll.Anchor")));
            this.optPrintAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optPrintAll.BackgroundImage")));
            this.optPrintAll.Checked = true;
            this.optPrintAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optPrintAll.Dock")));
            this.optPrintAll.Enabled = ((bool)(resources.GetObject("optPrintAll.Enabled")));
            this.optPrintAll.Font = ((System.Drawing.Font)(resources.GetObject("optPrintAll.Font")));
            this.optPrintAll.Icon = ((System.Drawing.Icon)(resources.GetObject("optPrintAll.Icon")));
            this.optPrintAll.Image = ((System.Drawing.Image)(resources.GetObject("optPrintAll.Image")));
            this.optPrintAll.ImageIndex = System.Convert.ToInt32(resources.GetObject("optPrintAll.ImageIndex"));
            this.optPrintAll.ImageSize = ((System.Drawing.Size)(resources.GetObject("optPrintAll.ImageSize")));
            this.optPrintAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optPrintAll.ImeMode")));
            this.optPrintAll.Location = ((System.Drawing.Point)(resources.GetObject("optPrintAll.Location")));
            this.optPrintAll.Name = "optPrintAll";
            this.optPrintAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optPrintAll.RightToLeft")));
            this.optPrintAll.Size = ((System.Drawing.Size)(resources.GetObject("optPrintAll.Size")));
            this.optPrintAll.TabIndex = System.Convert.ToInt32(resources.GetObject("optPrintAll.TabIndex"));
            this.optPrintAll.TabStop = true;
            this.optPrintAll.Text = resources.GetString("optPrintAll.Text");
            this.optPrintAll.UseThemes = ((bool)(resources.GetObject("optPrintAll.UseThemes")));
            this.optPrintAll.Visible = ((bool)(resources.GetObject("optPrintAll.Visible")));
            this.optPrintAll.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // optPrintSelection
            // 
            this.optPrintSelection.AccessibleDescription = resources.GetString("optPrintSelection.AccessibleDescription");
            this.optPrintSelection.AccessibleName = resources.GetString("optPrintSelection.AccessibleName");
            this.optPrintSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optPrintSelection.Anchor")));
            this.optPrintSelection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optPrintSelection.BackgroundImage")));
            this.optPrintSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optPrintSelection.Dock")));
            this.optPrintSelection.Enabled = ((bool)(resources.GetObject("optPrintSelection.Enabled")));
            this.optPrintSelection.Font = ((System.Drawing.Font)(resources.GetObject("optPrintSelection.Font")));
            this.optPrintSelection.Icon = ((System.Drawing.Icon)(resources.GetObject("optPrintSelection.Icon")));
            this.optPrintSelection.Image = ((System.Drawing.Image)(resources.GetObject("optPrintSelection.Image")));
            this.optPrintSelection.ImageIndex = System.Convert.ToInt32(resources.GetObject("optPrintSelection.ImageIndex"));
            this.optPrintSelection.ImageSize = ((System.Drawing.Size)(resources.GetObject("optPrintSelection.ImageSize")));
            this.optPrintSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optPrintSelection.ImeMode")));
            this.optPrintSelection.Location = ((System.Drawing.Point)(resources.GetObject("optPrintSelection.Location")));
            this.optPrintSelection.Name = "optPrintSelection";
            this.optPrintSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optPrintSelection.RightToLeft")));
            this.optPrintSelection.Size = ((System.Drawing.Size)(resources.GetObject("optPrintSelection.Size")));
            this.optPrintSelection.TabIndex = System.Convert.ToInt32(resources.GetObject("optPrintSelection.TabIndex"));
            this.optPrintSelection.Text = resources.GetString("optPrintSelection.Text");
            this.optPrintSelection.UseThemes = ((bool)(resources.GetObject("optPrintSelection.UseThemes")));
            this.optPrintSelection.Visible = ((bool)(resources.GetObject("optPrintSelection.Visible")));
            this.optPrintSelection.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmGridPrintOptions
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.optPrintSelection);
            this.Controls.Add(this.optPrintAll);
            this.Controls.Add(this.optRepeatHeaders);
            this.Controls.Add(this.optFitToPage);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "frmGridPrintOptions";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);
            }
        #endregion

        private void cmdOK_Click(object sender, System.EventArgs e)
            {
            // The flag is set before Close so it already holds true when the caller resumes.
            bOK = true;
            this.Close();
            }
        }
}
