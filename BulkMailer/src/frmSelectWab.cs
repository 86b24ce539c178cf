/*
 * A dialog that lets the user pick either the standard option or a specific WAB file from disk.
 * The filename box is enabled only while the file option is checked, and it is kept in step on
 * load and on each change of that radio button. OK checks that a path was given and that the file
 * exists, then sets bOK and closes. Callers read bOK after the form closes to learn whether the
 * choice was confirmed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Resources;

namespace BulkMailer
{
    public class frmSelectWab : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true only after OK passes validation; it stays false on Cancel or when the window
        /// is closed any other way.
        /// </summary>
        public bool bOK;
        private System.ComponentModel.Container components = null;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIRadioButton radStandard;
        internal Janus.Windows.EditControls.UIRadioButton radWabFile;
        internal Janus.Windows.GridEX.EditControls.EditBox txtFilename;

        public frmSelectWab()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources =
				new System.Resources.ResourceManager(typeof(frmSelectWab));
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.Load += new System.EventHandler(this.frmSelectWab_Load);
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.radStandard = new Janus.Windows.EditControls.UIRadioButton();
            this.radWabFile = new Janus.Windows.EditControls.UIRadioButton();
            this.radWabFile.CheckedChanged += new System.EventHandler(this.radWabFile_CheckedChanged);
            this.txtFilename = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtFilename.ButtonClick += new System.EventHandler(this.txtFilename_ButtonClick);
            this.SuspendLayout();
            //
            //cmdOK
            //
            this.cmdOK.AccessibleDescription = resources.GetString("cmdOK.AccessibleDescription");
            this.cmdOK.AccessibleName = resources.GetString("cmdOK.AccessibleName");
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdOK.Anchor")));
            this.cmdOK.AssociatedUICommand = resources.GetString("cmdOK.AssociatedUICommand");
            this.cmdOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdOK.BackgroundImage")));
            this.cmdOK.DisabledImageIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.DisabledImageIndex"));
            this.cmdOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdOK.Dock")));
            this.cmdOK.Enabled = System.Convert.ToBoolean(resources.GetObject("cmdOK.Enabled"));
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
            this.cmdOK.UseThemes = System.Convert.ToBoolean(resources.GetObject("cmdOK.UseThemes"));
            this.cmdOK.Visible = System.Convert.ToBoolean(resources.GetObject("cmdOK.Visible"));
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            //
            //cmdCancel
            //
            this.cmdCancel.AccessibleDescription = resources.GetString("cmdCancel.AccessibleDescription");
            this.cmdCancel.AccessibleName = resources.GetString("cmdCancel.AccessibleName");
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdCancel.Anchor")));
            this.cmdCancel.AssociatedUICommand = resources.GetString("cmdCancel.AssociatedUICommand");
            this.cmdCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundImage")));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.DisabledImageIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.DisabledImageIndex"));
            this.cmdCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdCancel.Dock")));
            this.cmdCancel.Enabled = System.Convert.ToBoolean(resources.GetObject("cmdCancel.Enabled"));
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
            this.cmdCancel.UseThemes = System.Convert.ToBoolean(resources.GetObject("cmdCancel.UseThemes"));
            this.cmdCancel.Visible = System.Convert.ToBoolean(resources.GetObject("cmdCancel.Visible"));
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            //
            //radStandard
            //
            this.radStandard.AccessibleDescription = resources.GetString("radStandard.AccessibleDescription");
            this.radStandard.AccessibleName = resources.GetString("radStandard.AccessibleName");
            this.radStandard.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radStandard.Anchor")));
            this.radStandard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radStandard.BackgroundImage")));
            this.radStandard.Checked = true;
            this.radStandard.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radStandard.Dock")));
            this.radStandard.Enabled = System.Convert.ToBoolean(resources.GetObject("radStandard.Enabled"));
            this.radStandard.Font = ((System.Drawing.Font)(resources.GetObject("radStandard.Font")));
            this.radStandard.Icon = ((System.Drawing.Icon)(resources.GetObject("radStandard.Icon")));
            this.radStandard.Image = ((System.Drawing.Image)(resources.GetObject("radStandard.Image")));
            this.radStandard.ImageIndex = System.Convert.ToInt32(resources.GetObject("radStandard.ImageIndex"));
            this.radStandard.ImageSize = ((System.Drawing.Size)(resources.GetObject("radStandard.ImageSize")));
            this.radStandard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radStandard.ImeMode")));
            this.radStandard.Location = ((System.Drawing.Point)(resources.GetObject("radStandard.Location")));
            this.radStandard.Name = "radStandard";
            this.radStandard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radStandard.RightToLeft")));
            this.radStandard.Size = ((System.Drawing.Size)(resources.GetObject("radStandard.Size")));
            this.radStandard.TabIndex = System.Convert.ToInt32(resources.GetObject("radStandard.TabIndex"));
            this.radStandard.TabStop = true;
            this.radStandard.Text = resources.GetString("radStandard.Text");
            this.radStandard.UseThemes = System.Convert.ToBoolean(resources.GetObject("radStandard.UseThemes"));
            this.radStandard.Visible = System.Convert.ToBoolean(resources.GetObject("radStandard.Visible"));
            this.radStandard.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            //
            //radWabFile
            //
            this.radWabFile.AccessibleDescription = resources.GetString("radWabFile.AccessibleDescription");
            this.radWabFile.AccessibleName = resources.GetString("radWabFile.AccessibleName");
            this.radWabFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radWabFile.Anchor")));
            this.radWabFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radWabFile.BackgroundImage")));
            this.radWabFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radWabFile.Dock")));
            this.radWabFile.Enabled = System.Convert.ToBoolean(resources.GetObject("radWabFile.Enabled"));
            this.radWabFile.Font = ((System.Drawing.Font)(resources.GetObject("radWabFile.Font")));
            this.radWabFile.Icon = ((System.Drawing.Icon)(resources.GetObject("radWabFile.Icon")));
            this.radWabFile.Image = ((System.Drawing.Image)(resources.GetObject("radWabFile.Image")));
            this.radWabFile.ImageIndex = System.Convert.ToInt32(resources.GetObject("radWabFile.ImageIndex"));
            this.radWabFile.ImageSize = ((System.Drawing.Size)(resources.GetObject("radWabFile.ImageSize")));
            this.radWabFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radWabFile.ImeMode")));
            this.radWabFile.Location = ((System.Drawing.Point)(resources.GetObject("radWabFile.Location")));
            this.radWabFile.Name = "radWabFile";
            this.radWabFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radWabFile.RightToLeft")));
            this.radWabFile.Size = ((System.Drawing.Size)(resources.GetObject("radWabFile.Size")));
            this.radWabFile.TabIndex = System.Convert.ToInt32(resources.GetObject("radWabFile.TabIndex"));
            this.radWabFile.Text = resources.GetString("radWabFile.Text");
            this.radWabFile.UseThemes = System.Convert.ToBoolean(resources.GetObject("radWabFile.UseThemes"));
            this.radWabFile.Visible = System.Convert.ToBoolean(resources.GetObject("radWabFile.Visible"));
            this.radWabFile.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            //
            //txtFilename
            //
            this.txtFilename.AccessibleDescription = resources.GetString("txtFilename.AccessibleDescription");
            this.txtFilename.AccessibleName = resources.GetString("txtFilename.AccessibleName");
            this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtFilename.Anchor")));
            this.txtFilename.AutoScroll = System.Convert.ToBoolean(resources.GetObject("txtFilename.AutoScroll"));
            this.txtFilename.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("txtFilename.AutoScrollMargin")));
            this.txtFilename.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("txtFilename.AutoScrollMinSize")));
            this.txtFilename.BackgroundImage = (System.Drawing.Image)(resources.GetObject("txtFilename.BackgroundImage"));
            this.txtFilename.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
            this.txtFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtFilename.Dock")));
            this.txtFilename.Enabled = System.Convert.ToBoolean(resources.GetObject("txtFilename.Enabled"));
            this.txtFilename.Font = ((System.Drawing.Font)(resources.GetObject("txtFilename.Font")));
            this.txtFilename.Image = ((System.Drawing.Image)(resources.GetObject("txtFilename.Image")));
            this.txtFilename.ImageIndex = System.Convert.ToInt32(resources.GetObject("txtFilename.ImageIndex"));
            this.txtFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtFilename.ImeMode")));
            this.txtFilename.Location = ((System.Drawing.Point)(resources.GetObject("txtFilename.Location")));
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtFilename.RightToLeft")));
            this.txtFilename.Size = ((System.Drawing.Size)(resources.GetObject("txtFilename.Size")));
            this.txtFilename.TabIndex = System.Convert.ToInt32(resources.GetObject("txtFilename.TabIndex"));
            this.txtFilename.Text = resources.GetString("txtFilename.Text");
            this.txtFilename.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtFilename.Visible = System.Convert.ToBoolean(resources.GetObject("txtFilename.Visible"));
            this.txtFilename.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            //
            //frmSelectWab
            //
            this.AcceptButton = this.cmdOK;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = System.Convert.ToBoolean(resources.GetObject("$this.AutoScroll"));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
            this.CancelButton = this.cmdCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.txtFilename);
            this.Controls.Add(this.radWabFile);
            this.Controls.Add(this.radStandard);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Enabled = System.Convert.ToBoolean(resources.GetObject("$this.Enabled"));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "frmSelectWab";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

        }
        #endregion

        private void frmSelectWab_Load(object sender, System.EventArgs e)
        {
            EnableControls();
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // The standard option needs no further input, so only the file option is validated.
            if (this.radWabFile.Checked)
            {
                // The user is supposed to have specified a WAB file
                if (this.txtFilename.Text == "")
                {
                    modGlobal.ErrMsgBox(modGlobal.RM.GetString("SelectWab1"));
                    // Focus returns to the box and the form stays open so the user can correct the
                    // entry.
                    this.txtFilename.Focus();
                    return;
                }
                // File exists?
                if (modHelperFunctions.FileExists(this.txtFilename.Text) == false)
                {
                    modGlobal.ErrMsgBox(modGlobal.RM.GetString("SelectWab2"));
                    this.txtFilename.Focus();
                    return;
                }
            }
            bOK = true;
            this.Close();
        }

        private void txtFilename_ButtonClick(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            
            dlg.Title = modGlobal.RM.GetString("SelectWab3");
            dlg.Filter = modGlobal.RM.GetString("SelectWab4");
            // The picker rejects missing files, but cmdOK_Click still checks existence because the
            // path can also be typed by hand.
            dlg.CheckFileExists = true;
            dlg.Multiselect = false;
            dlg.DereferenceLinks = true;
            dlg.FilterIndex = 1;
            dlg.FileName = "";
            // Cancelling the picker leaves any earlier text in the box unchanged.
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                dlg.Dispose();
                return;
            }
            this.txtFilename.Text = dlg.FileName;
            dlg.Dispose();
        }

        private void EnableControls()
        {
            // This is also run on Load because the box's initial Enabled value comes from
            // resources, not from radWabFile's state.
            txtFilename.Enabled = radWabFile.Checked;
        }

        private void radWabFile_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableControls();
        }
    }
}
