/*
 * Modal confirmation dialog that shows a read-only text file from the application folder and lets
 * the user continue only after ticking a check box. bOK becomes true only through the OK button
 * with the box ticked; Cancel leaves it false.
 */
namespace BulkMailer;

public class frmSpamWarning : KS.VisualStyles.VistaWindow {
    public bool bOK;

    private System.ComponentModel.Container components;
    internal Janus.Windows.GridEX.EditControls.EditBox txtLizenz;
    internal Janus.Windows.EditControls.UICheckBox chkOK;
    internal Janus.Windows.EditControls.UIButton cmdOK;
    internal Janus.Windows.EditControls.UIButton cmdCancel;

    public frmSpamWarning() {
    //Dieser Aufruf ist für den Windows Form-Designer erforderlich.
        InitializeComponent();
    }

    //Die Bereinigung der verwendeten Ressourcen

    protected override void Dispose(bool disposing)
    {
        if (disposing) {
            RemoveStyles();
            if (!(components == null)) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent() {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpamWarning));
        this.txtLizenz = new Janus.Windows.GridEX.EditControls.EditBox();
        this.chkOK = new Janus.Windows.EditControls.UICheckBox();
        this.cmdOK = new Janus.Windows.EditControls.UIButton();
        this.cmdCancel = new Janus.Windows.EditControls.UIButton();
        this.SuspendLayout();
        //
        //txtLizenz
        //
        resources.ApplyResources(this.txtLizenz, "txtLizenz");
        this.txtLizenz.Multiline = true;
        this.txtLizenz.Name = "txtLizenz";
        this.txtLizenz.ReadOnly = true;
        this.txtLizenz.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtLizenz.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
        this.txtLizenz.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
        //
        //chkOK
        //
        resources.ApplyResources(this.chkOK, "chkOK");
        this.chkOK.Name = "chkOK";
        this.chkOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
        //
        //cmdOK
        //
        resources.ApplyResources(this.cmdOK, "cmdOK");
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
        this.cmdOK.Click += new System.EventHandler(cmdOK_Click);
        //
        //cmdCancel
        //
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.cmdCancel, "cmdCancel");
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
        //
        //frmSpamWarning
        //
        this.AcceptButton = this.cmdOK;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cmdCancel;
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.chkOK);
        this.Controls.Add(this.txtLizenz);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmSpamWarning";
        this.ShowInTaskbar = false;
        this.Load += new System.EventHandler(frmSpamWarning_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    void frmSpamWarning_Load(object sender, System.EventArgs e) {
        this.txtLizenz.Text = KS.Common.TextFile.LoadTextFile(KS.Common.Strings.ApplicationPath(true) + Properties.Resources.SWS1);
    }

    void cmdOK_Click(object sender, System.EventArgs e) {
        // Without the tick, an error message appears and the dialog stays open.
        if (!chkOK.Checked) {
            Program.ErrMsgBox(Properties.Resources.SWS2);
            return;
        }

        bOK = true;
        this.Close();
    }
}
