/*
 * Adds or edits one row of an exclusion list held in Program.ExcludeDB, working through the
 * Exclude business object. A caller runs Edit with an ID, which sets bNew, fills both boxes and
 * clears their Modified flags, and then shows the form. OK runs IsValid, which rejects an empty
 * trimmed address and, for a new row, an address that FindDupe finds with a parameterized lookup.
 * SaveData then inserts or updates only when IsDirty reports a change. Edit, SaveData and the ID
 * property share pID.
 */
using System;
using BulkMailer.BL;
using KS.Common;
using System.Data.OleDb;
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;
using System.ComponentModel;

namespace BulkMailer
{
    /// <summary>
    /// Add-or-edit dialog for one excluded address. Call Edit before showing it; bOK becomes true
    /// only after validation passes and any needed save succeeds.
    /// </summary>
    public class frmExcludeMaske : KS.VisualStyles.VistaWindow
    {
        private System.ComponentModel.Container components = null;

        internal Janus.Windows.EditControls.UIButton cmdHelp;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Label Label1;
        internal Label Label2;
        internal Label Label3;
        internal Label Label4;
        internal Label Label5;
        internal EditBox txtEmail;
        internal EditBox txtReason;
        /// <summary>
        /// Set by Edit from whether the ID is 0; it picks insert over update in SaveData and turns
        /// on the duplicate check in IsValid.
        /// </summary>
        public bool bNew;
        public bool bOK;
        /// <summary>
        /// Holds the ID passed to Edit; after a successful insert the value returned by
        /// InsertExclude replaces it.
        /// </summary>
        private int pID;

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

        #region "System Generated Code"
        /// <summary>
        /// Layout and captions come from resources. cmdOK is the accept button but carries no
        /// DialogResult, cmdCancel carries Cancel, and both text boxes take at most 255 characters.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmExcludeMaske));
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.Label1 = new Label();
            this.Label2 = new Label();
            this.txtEmail = new EditBox();
            this.txtReason = new EditBox();
            this.Label3 = new Label();
            this.Label4 = new Label();
            this.Label5 = new Label();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdHelp.Click += this.cmdHelp_Click;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += this.cmdOK_Click;
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.MaxLength = 255;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtEmail.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtReason
            // 
            resources.ApplyResources(this.txtReason, "txtReason");
            this.txtReason.MaxLength = 255;
            this.txtReason.Name = "txtReason";
            this.txtReason.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtReason.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            this.Label3.UseMnemonic = false;
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            this.Label4.UseMnemonic = false;
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Name = "Label5";
            this.Label5.UseMnemonic = false;
            // 
            // frmExcludeMaske
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExcludeMaske";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Stays 0 for a new record unless SaveData has inserted it.
        /// </summary>
        public int ID
        {
            get
            {
                return pID;
            }
        }

        public frmExcludeMaske()
        {
            this.InitializeComponent();
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // On failure the dialog stays open; IsValid has already shown the message and moved
            // focus to the address box.
            if (!IsValid())
                return;

            // If neither box was changed, nothing is written, but the dialog still closes with bOK
            // true.
            if (IsDirty())
            {
                // A failed save keeps the dialog open with bOK false; SaveData has already
                // reported the error.
                if (!SaveData())
                    return;
            }

            bOK = true;
            // cmdOK carries no DialogResult, so ShowDialog reports Cancel here too; callers read
            // bOK instead.
            this.Close();
        }

        private bool SaveData()
        {
            // The wait cursor covers the whole database write.
            Program.CursorWait();

            BulkMailer.BL.Exclude ex = null;

            try
            {
                ex = new BulkMailer.BL.Exclude(Program.ExcludeDB);
                // Both values are stored trimmed.
                ex.Email = txtEmail.Text.Trim();
                ex.Reason = txtReason.Text.Trim();

                if (bNew)
                {
                    // The new row's ID from InsertExclude replaces the 0 held in pID.
                    pID = ex.InsertExclude();
                }
                else
                {
                    // The update targets the ID that was given to Edit.
                    ex.UpdateExclude(pID);
                }
            }
            catch (Exception ex1)
            {
                // Restore the cursor before the message box; on success it is restored after the
                // finally block instead.
                Program.CursorDefault();
                Program.ErrMsgBox(ex1.Message);
                return false;
            }
            finally
            {
                // The Exclude object is disposed on both the success and the failure path.
                if (ex != null)
                    ex.Dispose();
            }

            Program.CursorDefault();

            return true;
        }

        public void ResetDataChanged()
        {
            txtEmail.Modified = false;
            txtReason.Modified = false;
        }

        public bool IsDirty()
        {
            // Edit clears both flags after loading, so only changes made after that point count.
            return txtEmail.Modified || txtReason.Modified;
        }

        public bool Edit(int ID)
        {
            pID = ID;
            // An ID of 0 means a new record; any other value loads that record, or fails if it is
            // not found.
            bNew = (pID == 0);
            // One Exclude object serves two purposes: it loads an existing row, and for a new row
            // it supplies the default box contents.
            var exc = new BulkMailer.BL.Exclude(Program.ExcludeDB);

            if (bNew)
            {
                this.Text = Properties.Resources.EXMS1;
            }
            else
            {
                this.Text = Properties.Resources.EXMS2;
                // If the lookup fails, the title is already set but the boxes are not filled, and
                // the false result tells the caller not to go on.
                if (!exc.GetExclude(ID))
                {
                    Program.ErrMsgBox(BulkMailer.Properties.Resources.RecordNotFound);
                    return false;
                }
            }

            // For a new record these take whatever a fresh Exclude holds.
            txtEmail.Text = exc.Email;
            txtReason.Text = exc.Reason;

            // Clear the Modified flags after loading so that filling the boxes does not count as a
            // user change.
            ResetDataChanged();
            return true;

        }

        private bool IsValid()
        {

            // Trimmed, so an address of only spaces counts as empty.
            if (txtEmail.Text.Trim() == "")
            {
                txtEmail.Focus();
                Program.ErrMsgBox(Properties.Resources.EXMS3);
                return false;
            }

            // Duplicates are checked only when adding.
            if (bNew)
            {
                if (FindDupe())
                {
                    txtEmail.Focus();
                    Program.ErrMsgBox(Properties.Resources.EXMS4);
                    return false;
                }
            }

            return true;
        }

        private bool FindDupe()
        {
            // Blank input skips the query.
            if (txtEmail.Text.Trim() == "")
                return false;

            string Q = "Select ID FROM Exclude WHERE Email=?";
            try
            {
                using (var cmd = new OleDbCommand(Q, Program.ExcludeDB.DBConn))
                {
                    // OLE DB binds parameters by position to the ? marker, so the name is only a
                    // label.
                    cmd.Parameters.AddWithValue("@Email", txtEmail.Text);
                    // ExecuteScalar gives the first column of the first matching row, or null when
                    // no row matches; IsNumeric on that value is the duplicate test.
                    return cmd.ExecuteScalar().IsNumeric();
                }
            }
            catch (Exception)
            {
                // A failed query counts as no duplicate, so validation lets the save proceed.
                return false;
            }

        }

        private void cmdHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the help topic for the exclusion dialog.
            modHelp.ShowHelp(BulkMailer.modHelp.HelpKeys.CTX_Exclude);
        }
    }
}
