using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BulkMailer;

public class frmSplash : Form {
    private System.ComponentModel.IContainer components;

    public frmSplash() {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing) {

        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    internal System.Windows.Forms.Label lblVersion;
    internal System.Windows.Forms.Label lblCopy;

    [System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
        this.lblVersion = new System.Windows.Forms.Label();
        this.lblCopy = new System.Windows.Forms.Label();
        this.SuspendLayout();
        //
        //lblVersion
        //
        this.lblVersion.AutoSize = true;
        this.lblVersion.BackColor = System.Drawing.Color.Transparent;
        this.lblVersion.ForeColor = System.Drawing.Color.PaleTurquoise;
        this.lblVersion.Location = new System.Drawing.Point(300, 192);
        this.lblVersion.Name = "lblVersion";
        this.lblVersion.Size = new System.Drawing.Size(42, 13);
        this.lblVersion.TabIndex = 1;
        this.lblVersion.Text = "Version";
        this.lblVersion.UseMnemonic = false;
        //
        //lblCopy
        //
        this.lblCopy.BackColor = System.Drawing.Color.MidnightBlue;
        this.lblCopy.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.lblCopy.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.lblCopy.ForeColor = System.Drawing.Color.OldLace;
        this.lblCopy.Location = new System.Drawing.Point(0, 262);
        this.lblCopy.Name = "lblCopy";
        this.lblCopy.Size = new System.Drawing.Size(400, 42);
        this.lblCopy.TabIndex = 2;
        this.lblCopy.Text = "Label1";
        this.lblCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblCopy.UseMnemonic = false;
        //
        //frmSplash
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.ClientSize = new System.Drawing.Size(400, 304);
        this.ControlBox = false;
        this.Controls.Add(this.lblCopy);
        this.Controls.Add(this.lblVersion);
        this.DoubleBuffered = true;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "frmSplash";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// The version label uses size 10 in the form's font family.
    /// </summary>
    protected override void OnLoad(EventArgs e) {

        lblVersion.Font = new Font(Font.FontFamily.Name, 10, FontStyle.Regular);
        FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

        if (versionInfo.FileMajorPart > 0 || versionInfo.FileMinorPart > 0 || versionInfo.FileBuildPart > 0) {
            lblVersion.Text = "V " + versionInfo.FileMajorPart + "." + versionInfo.FileMinorPart + "." + versionInfo.FileBuildPart;
        } else {
            lblVersion.Text = "";
        }

        if (versionInfo.FilePrivatePart > 0) {
            lblVersion.Text += " - Revision " + versionInfo.FilePrivatePart;
        }

        string sCopyRight = "This software is provided 'as is' without warranty of any kind.\r\n";
        sCopyRight += "Copyright (c) 1998-2026 by Weltadex-Software, Sampletown. All Rights Reserved.";

        lblCopy.Text = sCopyRight;
    }
}
