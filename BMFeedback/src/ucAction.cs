/*
 * A WinForms user control edits one reply rule: how a message is matched and which action follows.
 * Each public property reads or writes a child control. The three radio buttons choose the match
 * type, and EnableSuchArt enables only the inputs that type uses. The combo's item order from
 * FillAktionen fixes the index mapping used by Action and RefreshAktion. RefreshAktion moves the
 * email or program panel into PanelParams. Every change handler sets the public Dirty flag, so a
 * host loads values first and then resets Dirty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace BMFeedback
{
    /// <summary>
    /// Settings panel for one reply rule: how a message is matched (bounce, search term or regular
    /// expression) and which action follows. Every edit sets Dirty; changes of match type or action
    /// also raise ActionChanged.
    /// </summary>
    public class ucAction : KS.VisualStyles.VistaControl
    {
        internal Janus.Windows.EditControls.UIGroupBox UiGroupBox3;
        internal Janus.Windows.EditControls.UICheckBox chkNoFurtherActions;
        internal Janus.Windows.EditControls.UICheckBox chkDeleteMessage;
        internal Janus.Windows.EditControls.UIGroupBox UiGroupBox2;
        /// <summary>
        /// Its item indexes 0 to 5 carry the selected action; FillAktionen defines them and Action
        /// translates them.
        /// </summary>
        internal Janus.Windows.EditControls.UIComboBox cboAktion;
        internal Janus.Windows.EditControls.UIGroupBox UiGroupBox1;
        internal Janus.Windows.EditControls.UIButton cmdTestSyntax;
        internal Janus.Windows.GridEX.EditControls.EditBox txtTestRegExp;
        internal System.Windows.Forms.Label lblTesten;
        internal Janus.Windows.EditControls.UICheckBox chkSuchBody;
        internal Janus.Windows.EditControls.UICheckBox chkSuchSubject;
        internal Janus.Windows.EditControls.UICheckBox chkSuchAbsender;
        internal Janus.Windows.GridEX.EditControls.EditBox txtSuch;
        internal Janus.Windows.EditControls.UIRadioButton radRegExp;
        internal Janus.Windows.EditControls.UIRadioButton radSearch;
        /// <summary>
        /// Checked in InitializeComponent, so a new control starts in bounce mode.
        /// </summary>
        internal Janus.Windows.EditControls.UIRadioButton radBounce;
        internal System.Windows.Forms.Panel PanelProgram;
        internal System.Windows.Forms.Label lblParam2;
        internal System.Windows.Forms.Label lblParam1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Panel PanelEmail;
        internal Janus.Windows.GridEX.EditControls.EditBox txtEmail;
        internal System.Windows.Forms.Label Label4;
        internal Janus.Windows.GridEX.EditControls.EditBox txtParameter;
        internal Janus.Windows.GridEX.EditControls.EditBox txtRun;
        internal Janus.Windows.GridEX.EditControls.EditBox txtURL;
        internal System.Windows.Forms.Panel PanelURL;
        /// <summary>
        /// Host for the email or program panel; RefreshAktion re-parents the chosen panel into it.
        /// </summary>
        internal System.Windows.Forms.Panel PanelParams;
        /// <summary>
        /// Raised only when the match type or the action changes, not on text or checkbox edits.
        /// </summary>
        public event EventHandler ActionChanged;
        /// <summary>
        /// Passes this control as sender and EventArgs.Empty; with no subscriber attached nothing
        /// happens.
        /// </summary>
        private void RaiseActionChanged()
        {
            if (this.ActionChanged != null)
            {
                this.ActionChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Maps the three radio buttons to SearchOptions and back. Checking a radio that was not
        /// already checked runs its CheckedChanged handler, which also sets Dirty and raises
        /// ActionChanged. The explicit EnableSuchArt call keeps the enabled states right when the
        /// radio was already checked and no event fires.
        /// </summary>
        public SearchOptions SearchOption
        {
            get
            {
                // If no radio button is checked, this falls through to saRegExp.
                if (this.radBounce.Checked)
                {
                    return SearchOptions.saBounce;
                }
                else if (this.radSearch.Checked)
                {
                    return SearchOptions.saBegriff;
                }
                else
                {
                    return SearchOptions.saRegExp;
                }
            }

            set
            {
                // A value outside the three cases leaves the radios as they are, but EnableSuchArt
                // still runs and sets Dirty.
                switch (value)
                {
                    case SearchOptions.saBounce:
                        this.radBounce.Checked = true;
                        break;
                    case SearchOptions.saBegriff:
                        this.radSearch.Checked = true;
                        break;
                    case SearchOptions.saRegExp:
                        this.radRegExp.Checked = true;
                        break;
                }
                this.EnableSuchArt();
            }
        }

        /// <summary>
        /// Holds the search term or the regex pattern, depending on SearchOption;
        /// cmdTestSyntax_Click reads it as the pattern.
        /// </summary>
        public string SearchWord
        {
            get
            {
                return this.txtSuch.Text;
            }

            set
            {
                // Assigning a new value runs txtSuch_TextChanged, so loading a value marks the
                // control dirty; the same holds for the checkbox and text box setters that follow.
                this.txtSuch.Text = value;
            }
        }

        public bool SearchSender
        {
            get
            {
                return this.chkSuchAbsender.Checked;
            }

            set
            {
                this.chkSuchAbsender.Checked = value;
            }
        }

        public bool SearchSubject
        {
            get
            {
                return this.chkSuchSubject.Checked;
            }

            set
            {
                this.chkSuchSubject.Checked = value;
            }
        }

        public bool SearchBody
        {
            get
            {
                return this.chkSuchBody.Checked;
            }

            set
            {
                this.chkSuchBody.Checked = value;
            }
        }

        public bool DeleteMessage
        {
            get
            {
                return this.chkDeleteMessage.Checked;
            }

            set
            {
                this.chkDeleteMessage.Checked = value;
            }
        }

        public bool NoFurtherActions
        {
            get
            {
                return this.chkNoFurtherActions.Checked;
            }

            set
            {
                this.chkNoFurtherActions.Checked = value;
            }
        }

        /// <summary>
        /// Combo index and enum value part ways from index 3 on: index 3 yields akRedirect, whose
        /// numeric value is 4, because akForward has no entry. Casting SelectedIndex straight to
        /// Actions would therefore give the wrong action.
        /// </summary>
        public Actions Action
        {
            get
            {
                // In the designer the combo has no items yet, so a fixed value is returned instead
                // of reading SelectedIndex.
                if (this.DesignMode)
                {
                    return Actions.akNone;
                }
                else
                {
                    // Indexes follow the order in which FillAktionen adds the items. Reordering
                    // the items there means changing this mapping and the setter together.
                    switch (this.cboAktion.SelectedIndex)
                    {
                        case 0:
                            return Actions.akNone;
                        case 1:
                            return Actions.akExclude;
                        case 2:
                            return Actions.akSubscribe;
                        case 3:
                            return Actions.akRedirect;
                        case 4:
                            return Actions.akExecute;
                        case 5:
                            return Actions.akFormParser;
                        // Also covers SelectedIndex -1, when nothing is selected.
                        default:
                            return Actions.akNone;
                    }
                }
            }

            // Setting a different index runs cboAktion_SelectedIndexChanged, which updates the
            // parameter panel, sets Dirty and raises ActionChanged.
            set
            {
                // Setting an action before the combo is filled would throw on SelectedIndex, so
                // the value is dropped.
                if (this.cboAktion.Items.Count == 0)
                {
                    return;
                }
                // Enum values with no case here leave the current selection unchanged.
                switch (value)
                {
                    case Actions.akNone:
                        this.cboAktion.SelectedIndex = 0;
                        break;
                    case Actions.akExclude:
                        this.cboAktion.SelectedIndex = 1;
                        break;
                    case Actions.akSubscribe:
                        this.cboAktion.SelectedIndex = 2;
                        break;
                    case Actions.akRedirect:
                        this.cboAktion.SelectedIndex = 3;
                        break;
                    case Actions.akExecute:
                        this.cboAktion.SelectedIndex = 4;
                        break;
                    case Actions.akFormParser:
                        this.cboAktion.SelectedIndex = 5;
                        break;
                }
            }
        }

        /// <summary>
        /// Backed by txtURL in PanelURL; its TextChanged handler sets Dirty like the other text
        /// fields.
        /// </summary>
        public string URL
        {
            get
            {
                return this.txtURL.Text;
            }

            set
            {
                this.txtURL.Text = value;
            }
        }

        /// <summary>
        /// Text of txtRun in PanelProgram; txtRun_ButtonClick can fill it from a file dialog.
        /// </summary>
        public string RunProgram
        {
            get
            {
                return this.txtRun.Text;
            }

            set
            {
                this.txtRun.Text = value;
            }
        }

        /// <summary>
        /// Text of txtParameter; its ellipsis button opens the legend window and does not edit the
        /// value.
        /// </summary>
        public string RunParameter
        {
            get
            {
                return this.txtParameter.Text;
            }

            set
            {
                this.txtParameter.Text = value;
            }
        }

        /// <summary>
        /// Text of txtEmail, which sits in PanelEmail, the panel RefreshAktion shows for index 3
        /// (akRedirect).
        /// </summary>
        public string EMail
        {
            get
            {
                return this.txtEmail.Text;
            }

            set
            {
                this.txtEmail.Text = value;
            }
        }

        /// <summary>
        /// Nine values, of which the combo offers six; akForward, akHTTPGet and akHTTPPost have no
        /// entry, so the Action getter never returns them and its setter ignores them.
        /// </summary>
        public enum Actions
        {
            akNone,
            akExclude,
            akSubscribe,
            akForward,
            akRedirect,
            akExecute,
            akFormParser,
            akHTTPGet,
            akHTTPPost
        }

        /// <summary>
        /// Declaration order makes saBegriff the value 0, so default(SearchOptions) means term
        /// search, although a new control starts on bounce.
        /// </summary>
        public enum SearchOptions
        {
            saBegriff,
            saRegExp,
            saBounce
        }

        /// <summary>
        /// Set by every edit handler and by EnableSuchArt and RefreshAktion. Callers reset it after
        /// loading values, as Clear and ucAction_Load do.
        /// </summary>
        public bool Dirty;
        /// <summary>
        /// Gate for RefreshAktion; the constructor sets it false and then true, and nothing else in
        /// this class changes it.
        /// </summary>
        private bool bEnableDropdown;

        /// <summary>
        /// Builds the child controls, fills and selects the action combo, then applies defaults.
        /// The selection and the checkbox change both run handlers that set Dirty, so the control
        /// stays dirty after construction until ucAction_Load resets the flag.
        /// </summary>
        public ucAction()
            : base()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            this.InitializeComponent();

            // Initialisierungen werden nach dem Aufruf von InitializeComponent() hinzugefügt
            this.bEnableDropdown = false;
            // The items must exist before an index is selected.
            this.FillAktionen();
            // bEnableDropdown is still false here, so the RefreshAktion run by
            // SelectedIndexChanged, and this direct call, return without touching the panels.
            this.cboAktion.SelectedIndex = 0;
            this.RefreshAktion();
            // From here on, selecting an action shows its parameter panel.
            this.bEnableDropdown = true;
            // The default is set here rather than in ucAction_Load, so a value set before the
            // control is shown stays.
            this.chkSuchSubject.Checked = true;
        }

        /// <summary>
        /// True only while EnableSuchArt runs; the three radio handlers test it to skip re-entry.
        /// </summary>
        private bool bEnableSuchart;
        /// <summary>
        /// Latest window opened by txtParameter_ButtonClick, or null; Dispose and the finalizer
        /// close it.
        /// </summary>
        private frmLegende DlgLegende;

        //Das Formular überschreibt dispose zum Bereinigen der Komponentenliste.
        protected override void Dispose(bool disposing)
        {
            // Managed children are released only on explicit disposal; base.Dispose runs either
            // way.
            if (disposing)
            {
                if (this.DlgLegende != null)
                {
                    this.DlgLegende.Dispose();
                    this.DlgLegende = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Für Windows Form-Designer erforderlich
        private System.ComponentModel.Container components;

        // WICHTIG: Die folgende Deklaration ist für den Windows Form-Designer erforderlich.
        // Sie kann mit dem Windows Form-Designer modifiziert werden.
        // Verwenden Sie nicht den Code-Editor zur Bearbeitung.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAction));
            this.UiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
            this.chkNoFurtherActions = new Janus.Windows.EditControls.UICheckBox();
            this.chkDeleteMessage = new Janus.Windows.EditControls.UICheckBox();
            this.UiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.PanelParams = new System.Windows.Forms.Panel();
            this.cboAktion = new Janus.Windows.EditControls.UIComboBox();
            this.UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.cmdTestSyntax = new Janus.Windows.EditControls.UIButton();
            this.txtTestRegExp = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chkSuchBody = new Janus.Windows.EditControls.UICheckBox();
            this.chkSuchSubject = new Janus.Windows.EditControls.UICheckBox();
            this.chkSuchAbsender = new Janus.Windows.EditControls.UICheckBox();
            this.txtSuch = new Janus.Windows.GridEX.EditControls.EditBox();
            this.radRegExp = new Janus.Windows.EditControls.UIRadioButton();
            this.radSearch = new Janus.Windows.EditControls.UIRadioButton();
            this.radBounce = new Janus.Windows.EditControls.UIRadioButton();
            this.lblTesten = new System.Windows.Forms.Label();
            this.PanelProgram = new System.Windows.Forms.Panel();
            this.txtParameter = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtRun = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblParam2 = new System.Windows.Forms.Label();
            this.lblParam1 = new System.Windows.Forms.Label();
            this.PanelURL = new System.Windows.Forms.Panel();
            this.txtURL = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.PanelEmail = new System.Windows.Forms.Panel();
            this.txtEmail = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox3)).BeginInit();
            this.UiGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox2)).BeginInit();
            this.UiGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).BeginInit();
            this.UiGroupBox1.SuspendLayout();
            this.PanelProgram.SuspendLayout();
            this.PanelURL.SuspendLayout();
            this.PanelEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // UiGroupBox3
            // 
            this.UiGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.UiGroupBox3.Controls.Add(this.chkNoFurtherActions);
            this.UiGroupBox3.Controls.Add(this.chkDeleteMessage);
            resources.ApplyResources(this.UiGroupBox3, "UiGroupBox3");
            this.UiGroupBox3.Name = "UiGroupBox3";
            this.UiGroupBox3.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // chkNoFurtherActions
            // 
            resources.ApplyResources(this.chkNoFurtherActions, "chkNoFurtherActions");
            this.chkNoFurtherActions.Name = "chkNoFurtherActions";
            this.chkNoFurtherActions.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkNoFurtherActions.CheckedChanged += new System.EventHandler(this.chkNoFurtherActions_CheckedChanged);
            // 
            // chkDeleteMessage
            // 
            resources.ApplyResources(this.chkDeleteMessage, "chkDeleteMessage");
            this.chkDeleteMessage.Name = "chkDeleteMessage";
            this.chkDeleteMessage.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkDeleteMessage.CheckedChanged += new System.EventHandler(this.chkDeleteMessage_CheckedChanged);
            // 
            // UiGroupBox2
            // 
            this.UiGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.UiGroupBox2.Controls.Add(this.PanelParams);
            this.UiGroupBox2.Controls.Add(this.cboAktion);
            resources.ApplyResources(this.UiGroupBox2, "UiGroupBox2");
            this.UiGroupBox2.Name = "UiGroupBox2";
            this.UiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // PanelParams
            // 
            resources.ApplyResources(this.PanelParams, "PanelParams");
            this.PanelParams.Name = "PanelParams";
            // 
            // cboAktion
            // 
            this.cboAktion.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            resources.ApplyResources(this.cboAktion, "cboAktion");
            this.cboAktion.Name = "cboAktion";
            this.cboAktion.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cboAktion.SelectedIndexChanged += new System.EventHandler(this.cboAktion_SelectedIndexChanged);
            // 
            // UiGroupBox1
            // 
            this.UiGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.UiGroupBox1.Controls.Add(this.cmdTestSyntax);
            this.UiGroupBox1.Controls.Add(this.txtTestRegExp);
            this.UiGroupBox1.Controls.Add(this.chkSuchBody);
            this.UiGroupBox1.Controls.Add(this.chkSuchSubject);
            this.UiGroupBox1.Controls.Add(this.chkSuchAbsender);
            this.UiGroupBox1.Controls.Add(this.txtSuch);
            this.UiGroupBox1.Controls.Add(this.radRegExp);
            this.UiGroupBox1.Controls.Add(this.radSearch);
            this.UiGroupBox1.Controls.Add(this.radBounce);
            this.UiGroupBox1.Controls.Add(this.lblTesten);
            resources.ApplyResources(this.UiGroupBox1, "UiGroupBox1");
            this.UiGroupBox1.Name = "UiGroupBox1";
            this.UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // cmdTestSyntax
            // 
            resources.ApplyResources(this.cmdTestSyntax, "cmdTestSyntax");
            this.cmdTestSyntax.Name = "cmdTestSyntax";
            this.cmdTestSyntax.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdTestSyntax.Click += new System.EventHandler(this.cmdTestSyntax_Click);
            // 
            // txtTestRegExp
            // 
            resources.ApplyResources(this.txtTestRegExp, "txtTestRegExp");
            this.txtTestRegExp.Name = "txtTestRegExp";
            this.txtTestRegExp.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtTestRegExp.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // chkSuchBody
            // 
            resources.ApplyResources(this.chkSuchBody, "chkSuchBody");
            this.chkSuchBody.Name = "chkSuchBody";
            this.chkSuchBody.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkSuchBody.CheckedChanged += new System.EventHandler(this.chkSuchBody_CheckedChanged);
            // 
            // chkSuchSubject
            // 
            resources.ApplyResources(this.chkSuchSubject, "chkSuchSubject");
            this.chkSuchSubject.Name = "chkSuchSubject";
            this.chkSuchSubject.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkSuchSubject.CheckedChanged += new System.EventHandler(this.chkSuchSubject_CheckedChanged);
            // 
            // chkSuchAbsender
            // 
            resources.ApplyResources(this.chkSuchAbsender, "chkSuchAbsender");
            this.chkSuchAbsender.Name = "chkSuchAbsender";
            this.chkSuchAbsender.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkSuchAbsender.CheckedChanged += new System.EventHandler(this.chkSuchAbsender_CheckedChanged);
            // 
            // txtSuch
            // 
            resources.ApplyResources(this.txtSuch, "txtSuch");
            this.txtSuch.Name = "txtSuch";
            this.txtSuch.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtSuch.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txtSuch.TextChanged += new System.EventHandler(this.txtSuch_TextChanged);
            // 
            // radRegExp
            // 
            resources.ApplyResources(this.radRegExp, "radRegExp");
            this.radRegExp.Name = "radRegExp";
            this.radRegExp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.radRegExp.CheckedChanged += new System.EventHandler(this.radRegExp_CheckedChanged);
            // 
            // radSearch
            // 
            resources.ApplyResources(this.radSearch, "radSearch");
            this.radSearch.Name = "radSearch";
            this.radSearch.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.radSearch.CheckedChanged += new System.EventHandler(this.radSearch_CheckedChanged);
            // 
            // radBounce
            // 
            resources.ApplyResources(this.radBounce, "radBounce");
            this.radBounce.Checked = true;
            this.radBounce.Name = "radBounce";
            this.radBounce.TabStop = true;
            this.radBounce.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.radBounce.CheckedChanged += new System.EventHandler(this.radBounce_CheckedChanged);
            // 
            // lblTesten
            // 
            resources.ApplyResources(this.lblTesten, "lblTesten");
            this.lblTesten.Name = "lblTesten";
            // 
            // PanelProgram
            // 
            this.PanelProgram.Controls.Add(this.txtParameter);
            this.PanelProgram.Controls.Add(this.txtRun);
            this.PanelProgram.Controls.Add(this.lblParam2);
            this.PanelProgram.Controls.Add(this.lblParam1);
            resources.ApplyResources(this.PanelProgram, "PanelProgram");
            this.PanelProgram.Name = "PanelProgram";
            // 
            // txtParameter
            // 
            this.txtParameter.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
            resources.ApplyResources(this.txtParameter, "txtParameter");
            this.txtParameter.Name = "txtParameter";
            this.txtParameter.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtParameter.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txtParameter.ButtonClick += new System.EventHandler(this.txtParameter_ButtonClick);
            this.txtParameter.TextChanged += new System.EventHandler(this.txtParameter_TextChanged);
            // 
            // txtRun
            // 
            this.txtRun.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Browse;
            resources.ApplyResources(this.txtRun, "txtRun");
            this.txtRun.Name = "txtRun";
            this.txtRun.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtRun.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txtRun.ButtonClick += new System.EventHandler(this.txtRun_ButtonClick);
            this.txtRun.TextChanged += new System.EventHandler(this.txtRun_TextChanged);
            // 
            // lblParam2
            // 
            resources.ApplyResources(this.lblParam2, "lblParam2");
            this.lblParam2.Name = "lblParam2";
            // 
            // lblParam1
            // 
            resources.ApplyResources(this.lblParam1, "lblParam1");
            this.lblParam1.Name = "lblParam1";
            // 
            // PanelURL
            // 
            this.PanelURL.Controls.Add(this.txtURL);
            this.PanelURL.Controls.Add(this.Label2);
            resources.ApplyResources(this.PanelURL, "PanelURL");
            this.PanelURL.Name = "PanelURL";
            // 
            // txtURL
            // 
            resources.ApplyResources(this.txtURL, "txtURL");
            this.txtURL.Name = "txtURL";
            this.txtURL.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtURL.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txtURL.TextChanged += new System.EventHandler(this.txtURL_TextChanged);
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // PanelEmail
            // 
            this.PanelEmail.Controls.Add(this.txtEmail);
            this.PanelEmail.Controls.Add(this.Label4);
            resources.ApplyResources(this.PanelEmail, "PanelEmail");
            this.PanelEmail.Name = "PanelEmail";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtEmail.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            // 
            // ucAction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PanelEmail);
            this.Controls.Add(this.PanelURL);
            this.Controls.Add(this.PanelProgram);
            this.Controls.Add(this.UiGroupBox3);
            this.Controls.Add(this.UiGroupBox2);
            this.Controls.Add(this.UiGroupBox1);
            this.Name = "ucAction";
            this.Load += new System.EventHandler(this.ucAction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox3)).EndInit();
            this.UiGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox2)).EndInit();
            this.UiGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).EndInit();
            this.UiGroupBox1.ResumeLayout(false);
            this.UiGroupBox1.PerformLayout();
            this.PanelProgram.ResumeLayout(false);
            this.PanelProgram.PerformLayout();
            this.PanelURL.ResumeLayout(false);
            this.PanelURL.PerformLayout();
            this.PanelEmail.ResumeLayout(false);
            this.PanelEmail.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// EnableSuchArt sets Dirty, so the reset must come after it.
        /// </summary>
        private void ucAction_Load(object sender, System.EventArgs e)
        {
            // Applies the enabled states for whichever radio is checked by now, including one
            // chosen through SearchOption before the control loaded.
            this.EnableSuchArt();
            this.Dirty = false;
        }

        ~ucAction()
        {
            if (this.DlgLegende != null)
            {
                this.DlgLegende.Dispose();
                this.DlgLegende = null;
            }
        }

        /// <summary>
        /// Checkbox and text box handlers only set Dirty and leave the enabled states and panels
        /// alone.
        /// </summary>
        private void chkDeleteMessage_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        private void chkNoFurtherActions_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        private void chkSuchAbsender_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        private void chkSuchSubject_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        private void chkSuchBody_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        private void radBounce_CheckedChanged(object sender, System.EventArgs e)
        {
            // EnableSuchArt sets this flag while it runs, so CheckedChanged events raised during
            // it are ignored.
            if (this.bEnableSuchart)
            {
                return;
            }
            // Reads all three radios, so it does not matter which radio's event triggered the
            // call.
            this.EnableSuchArt();
            this.Dirty = true;
            // Raised last, so listeners that read SearchOption or the enabled states see the
            // updated control.
            this.RaiseActionChanged();
        }

        /// <summary>
        /// Same sequence as radBounce_CheckedChanged: recompute enabled states, mark dirty, notify.
        /// </summary>
        private void radSearch_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.bEnableSuchart)
            {
                return;
            }
            this.EnableSuchArt();
            this.Dirty = true;
            this.RaiseActionChanged();
        }

        /// <summary>
        /// Same guard and sequence as the other two radio handlers.
        /// </summary>
        private void radRegExp_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.bEnableSuchart)
            {
                return;
            }
            this.EnableSuchArt();
            this.Dirty = true;
            this.RaiseActionChanged();
        }

        /// <summary>
        /// Resets every input to empty or unchecked and the action to index 0, leaving the control
        /// clean for new values.
        /// </summary>
        public void Clear()
        {
            // Checking radBounce can raise radBounce_CheckedChanged, which also raises
            // ActionChanged.
            this.radBounce.Checked = true;
            this.txtSuch.Text = "";
            this.chkSuchAbsender.Checked = false;
            // Unchecked here, whereas the constructor checks it, so a cleared control differs from
            // a newly built one.
            this.chkSuchSubject.Checked = false;
            this.chkSuchBody.Checked = false;
            this.chkDeleteMessage.Checked = false;
            this.chkNoFurtherActions.Checked = false;
            // bEnableDropdown is already true here, so selecting index 0 hides the parameter
            // panels.
            this.cboAktion.SelectedIndex = 0;
            this.txtURL.Text = "";
            this.txtRun.Text = "";
            this.txtParameter.Text = "";
            this.txtEmail.Text = "";
            // Called explicitly because the radio may already have been checked, in which case no
            // CheckedChanged event fires.
            this.EnableSuchArt();
            // Must stay last, because the assignments above all set Dirty through their handlers.
            this.Dirty = false;
        }

        /// <summary>
        /// Search text and field choices apply only to term and regex matching. The regex test
        /// controls apply only to regex matching.
        /// </summary>
        private void EnableSuchArt()
        {
            // The radio handlers return early while this is true.
            this.bEnableSuchart = true;
            // Bounce matching uses none of the search inputs, so these four follow the inverse of
            // radBounce. For example, with radSearch checked, txtSuch and the three field
            // checkboxes are enabled while the regex test controls stay disabled.
            this.txtSuch.Enabled = !this.radBounce.Checked;
            this.chkSuchAbsender.Enabled = !this.radBounce.Checked;
            this.chkSuchSubject.Enabled = !this.radBounce.Checked;
            this.chkSuchBody.Enabled = !this.radBounce.Checked;
            this.cmdTestSyntax.Enabled = this.radRegExp.Checked;
            this.txtTestRegExp.Enabled = this.radRegExp.Checked;
            this.lblTesten.Enabled = this.radRegExp.Checked;
            // Callers that want a clean state must reset Dirty after this call.
            this.Dirty = true;
            this.bEnableSuchart = false;
        }

        private void txtRun_ButtonClick(object sender, System.EventArgs e)
        {
            // Lets the user pick one existing file. On OK its path replaces the text of txtRun,
            // whose TextChanged sets Dirty; on cancel the text stays as it was.
            var f = new OpenFileDialog();

            f.Title = Properties.Resources.A1;
            f.Filter = Properties.Resources.A2;
            f.CheckFileExists = true;
            f.Multiselect = false;
            // Picking a shortcut returns the path of its target, not of the shortcut file.
            f.DereferenceLinks = true;
            // FilterIndex is 1-based, so this selects the first filter pair in the filter string.
            f.FilterIndex = 1;
            f.FileName = "";

            // The dialog is disposed on both the cancel path and the OK path.
            if (f.ShowDialog(this) != DialogResult.OK)
            {
                f.Dispose();
                return;
            }
            this.txtRun.Text = f.FileName;
            f.Dispose();
        }

        /// <summary>
        /// The item order defines the indexes used by the Action property and by RefreshAktion.
        /// </summary>
        private void FillAktionen()
        {
            // Cleared first so that a repeated call does not append a second set of entries.
            this.cboAktion.Items.Clear();
            // The six resources become indexes 0 to 5 in the order added.
            this.cboAktion.Items.Add(Properties.Resources.A3);
            this.cboAktion.Items.Add(Properties.Resources.A4);
            this.cboAktion.Items.Add(Properties.Resources.A5);
            this.cboAktion.Items.Add(Properties.Resources.A6);
            this.cboAktion.Items.Add(Properties.Resources.A7);
            this.cboAktion.Items.Add(Properties.Resources.A8);
        }

        /// <summary>
        /// Order matters here: RefreshAktion sets Dirty itself, and the event is raised after the
        /// panels are updated.
        /// </summary>
        private void cboAktion_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.RefreshAktion();
            this.Dirty = true;
            this.RaiseActionChanged();
        }

        /// <summary>
        /// Hides the three parameter panels, then shows inside PanelParams the one that belongs to
        /// the selected action. For example, with index 4 selected, PanelProgram is moved into
        /// PanelParams at (0, 0) and made visible, while PanelEmail and PanelURL stay hidden.
        /// </summary>
        public void RefreshAktion()
        {
            // False only during construction, before the items and the first selection are in
            // place.
            if (!this.bEnableDropdown)
            {
                return;
            }
            // All panels are hidden first, so at most one is visible afterwards.
            this.PanelProgram.Visible = false;
            this.PanelEmail.Visible = false;
            this.PanelURL.Visible = false;

            Panel Panel = null;

            // Only redirect (3) and execute (4) have extra fields. The other actions show no
            // panel, and PanelURL is never shown from here.
            switch (this.cboAktion.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    Panel = this.PanelEmail;
                    break;
                case 4:
                    Panel = this.PanelProgram;
                    break;
                case 5:
                    break;
            }

            if (Panel != null)
            {
                // The panel is moved into PanelParams and placed at its top-left, so it appears
                // inside the action group.
                Panel.Parent = this.PanelParams;
                Panel.Left = 0;
                Panel.Top = 0;
                Panel.Visible = true;
            }
            // Set even when no panel changed, so a refresh with index 0 still marks the control
            // dirty.
            this.Dirty = true;
        }

        /// <summary>
        /// Tests the pattern against the sample text only; nothing is stored and Dirty is left
        /// unchanged.
        /// </summary>
        private void cmdTestSyntax_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The search box holds the pattern and the test box holds the sample text.
                // Matching ignores case, so "ABC" matches the pattern "abc".
                bool bMatched = Regex.IsMatch(this.txtTestRegExp.Text, this.txtSuch.Text, RegexOptions.IgnoreCase);

                if (bMatched)
                {
                    modGlobal.InfoMsgBox(Properties.Resources.A10);
                }
                else
                {
                    modGlobal.InfoMsgBox(Properties.Resources.A11);
                }
            }
            catch (System.Exception)
            {
                // An invalid pattern throws when parsed and ends up here, so a syntax error is
                // reported instead of a match result.
                modGlobal.ErrMsgBox(Properties.Resources.A9);
            }
        }

        /// <summary>
        /// Runs when the ellipsis button of txtParameter is clicked.
        /// </summary>
        private void txtParameter_ButtonClick(object sender, System.EventArgs e)
        {
            // The legend window is modeless. The last one opened is kept so that Dispose can close
            // it.
            this.DlgLegende = new frmLegende();
            this.VisualStyleManager1.AddControl(this.DlgLegende, true);
            this.DlgLegende.Show();
        }

        private void txtSuch_TextChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        private void txtEmail_TextChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        private void txtRun_TextChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        private void txtParameter_TextChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }

        private void txtURL_TextChanged(object sender, System.EventArgs e)
        {
            this.Dirty = true;
        }
    }

}
