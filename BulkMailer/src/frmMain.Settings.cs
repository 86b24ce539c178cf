/*
 * Runs the main window's settings-related behaviour: which side panels each tab shows, which Edit
 * menu commands are enabled, moving the data directory, storing the visual style, and the shutdown
 * sequence. These handlers share state kept in Program, namely the Project options, the per-user
 * settings store and the four databases. Changing the data directory and closing the window both
 * save pending mailing edits through ucMailings1 before they continue. Closing cancels the first
 * close request and calls Close again only after every save has finished.
 */
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Tab;
using KS.Common;
using KS.DBImport;
using KS.ErrorHandler;
using KS.VisualStyles;
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BulkMailer
{
    public partial class frmMain : VistaWindow, IVisualStyleMenuHandler
    {
        /// <summary>
        /// Closes all seven panels first, then reopens only those for the selected page. The case
        /// numbers follow enuTabPages, for example 2 is Exclude. An index outside 0–4 leaves every
        /// panel closed. UpdateEditMenu(null) then disables the Edit commands until an editable
        /// control reports its state again.
        /// </summary>
        private void TabMain_SelectedTabChanged(object sender, TabEventArgs e)
        {
            KshtmlEdit1?.CloseSearchForm();
            uiPanelMailings.Closed = true;
            uiPanelFields.Closed = true;
            uiPanelGroups.Closed = true;
            uiPanelDistributions.Closed = true;
            uiPanelInterests.Closed = true;
            uiPanelBCC.Closed = true;
            uiPanelExclude.Closed = true;
            switch (e.Page.Index)
            {
                case 0:
                    uiPanelMailings.Closed = false;
                    uiPanelFields.Closed = false;
                    break;
                case 1:
                    uiPanelGroups.Closed = false;
                    uiPanelDistributions.Closed = false;
                    uiPanelInterests.Closed = false;
                    break;
                case 2:
                    uiPanelExclude.Closed = false;
                    break;
                case 3:
                    uiPanelBCC.Closed = false;
                    break;
                case 4:
                    uiPanelMailings.Closed = false;
                    ucMailings1.ShowSendLog();
                    break;
            }
            UpdateEditMenu(null);
        }

        private void Grid_StatusChange(string Status, bool WaitCursor)
        {
            ShowStatus(Status, WaitCursor);
        }

        /// <summary>
        /// A null sender disables every Edit command. Otherwise each command mirrors the matching
        /// Can flag, converted by Program.JanusBool.
        /// </summary>
        private void UpdateEditMenu(ISupportsEdit sender)
        {
            if (sender == null)
            {
                mnuEditCopy.Enabled = InheritableBoolean.False;
                mnuEditCut.Enabled = InheritableBoolean.False;
                mnuEditPaste.Enabled = InheritableBoolean.False;
                mnuEditUndo.Enabled = InheritableBoolean.False;
                mnuEditRedo.Enabled = InheritableBoolean.False;
                mnuEditSelectAll.Enabled = InheritableBoolean.False;
                mnuEditInvertSelection.Enabled = InheritableBoolean.False;
            }
            else
            {
                mnuEditCopy.Enabled = Program.JanusBool(sender.CanCopy);
                mnuEditCut.Enabled = Program.JanusBool(sender.CanCut);
                mnuEditPaste.Enabled = Program.JanusBool(sender.CanPaste);
                mnuEditUndo.Enabled = Program.JanusBool(sender.CanUndo);
                mnuEditRedo.Enabled = Program.JanusBool(sender.CanRedo);
                mnuEditSelectAll.Enabled = Program.JanusBool(sender.CanSelectAll);
                mnuEditInvertSelection.Enabled = Program.JanusBool(sender.CanInvertSelection);
                // The sender must also be a Control, or this cast throws. The Save Mailing state
                // changes only for the HTML editor and the subject control; for any other control
                // it keeps its previous value.
                string name = ((Control)sender).Name;
                if (name == "KshtmlEdit1" || name == "ucSubject1")
                {
                    mnuSaveMailing.Enabled = Program.JanusBool(KshtmlEdit1.Dirty || ucSubject1.Dirty);
                }
            }
            // Stored even when null, so LastEditControl always matches the state the menu
            // reflects.
            LastEditControl = sender;
        }

        private async void mnuDataDir_Click(object sender, CommandEventArgs e)
        {
            // If a save is needed and SaveChanges returns false, the dialog never opens.
            if (IsDirty())
            {
                if (!await ucMailings1.SaveChanges(true))
                {
                    return;
                }
            }
            frmDataDir frm = new frmDataDir();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            // Runs whether or not the dialog was confirmed.
            ResetDataChanged();
            if (frm.bOK)
            {
                ShowStatus(BulkMailer.Properties.Resources.ChangingDataDirectory, true);
                // The current mailing ID is saved before the databases are disconnected.
                Program.Project.LastMailingID = ucMailings1.CurrentTVID();
                Program.Project.SaveOptions();
                // All four databases are disconnected before MoveDir copies or moves their files.
                // They are then reopened at the paths that Project reports afterwards.
                Program.AddressDB.Disconnect();
                Program.ExcludeDB.Disconnect();
                Program.OutboxDB.Disconnect();
                Program.MailingsDB.Disconnect();
                ucSendLog1.Clear();
                Program.Project.MoveDir(frm.SourceDir, frm.TargetDir, frm.CopyFiles, frm.MoveFiles);
                ucAdressen1.OpenAddressDB(Program.Project.dbAdressenPath);
                ucExclude1.OpenExcludeDB(Program.Project.dbExcludePath);
                ucMailings1.OpenMailingsDB(Program.Project.dbMailingsPath);
                ucOutbox1.OpenOutboxDB(Program.Project.dbOutboxPath);
                // The send log was cleared above, so it is reloaded only when the Monitoring page
                // is visible.
                if (TabMain.SelectedTab.Index == (int)enuTabPages.Monitoring)
                {
                    ucMailings1.ShowSendLog();
                }
                ShowStatus();
            }
            frm.Dispose();
            frm = null;
        }

        public object GetRegValue(string regkey, object defaultValue)
        {
            return Program.GetMySetting(regkey, defaultValue);
        }

        public void SaveRegValue(string regkey, object value)
        {
            Program.SaveMySetting(regkey, value);
        }

        /// <summary>
        /// On first use the Version7run flag reads "0", so the default style is saved to GUIStyleV7
        /// and the flag is set to "1". Later calls read GUIStyleV7, falling back to the same
        /// default.
        /// </summary>
        public string GetCurrentGUIStyle()
        {
            if (!Program.GetMySetting("Version7run", "0").SafeBool())
            {
                SetCurrentGUIStyle("Studio2010");
                Program.SaveMySetting("Version7run", "1");
            }
            else
            {
                Program.CurrentGUIStyle = Program.GetMySetting("GUIStyleV7", "Studio2010").SafeString();
            }
            return Program.CurrentGUIStyle;
        }

        public void SetCurrentGUIStyle(string style)
        {
            Program.CurrentGUIStyle = style;
            Program.SaveMySetting("GUIStyleV7", Program.CurrentGUIStyle);
        }

        /// <summary>
        /// Because the handler is async, the close is always cancelled at once. The window closes
        /// only at the end, after every await has completed.
        /// </summary>
        private async void frmMain_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            bEscPressed = true;
            EnableGUI(true);
            bool canClose = true;
            if (IsDirty())
            {
                canClose = await ucMailings1.SaveChanges(true);
            }
            if (!canClose)
            {
                return;
            }
            // Asked once per user (since 9.0.4): a profile that sends over SMTP may switch to
            // Microsoft 365; on Yes the window stays open with the options dialog, and the
            // question is settled only when the options are saved (or on No).
            if (!Program.Project.IsGraphAPI && !Program.GetMySetting("IsUpdated904", false).SafeBool())
            {
                bool bYes = Program.QuestionMsgBox(BulkMailer.Properties.Resources.UpgradeProjectFromSettingsToGraphAPI) == DialogResult.Yes;
                // Answering No marks the question as settled and closing continues. Answering Yes
                // opens the options, and the question is settled only when ShowOptions returns
                // true.
                if (!bYes || ShowOptions(false))
                {
                    Program.SaveMySetting("IsUpdated904", true);
                    Program.InfoMsgBox(BulkMailer.Properties.Resources.M2);
                }
                // After Yes the window stays open whatever ShowOptions returned.
                if (bYes)
                {
                    return;
                }
            }
            Program.Project.LastMailingID = ucMailings1.CurrentTVID();
            Program.Project.LastTabPage = TabMain.SelectedIndex;
            Program.Project.SaveOptions();
            // Position and size are saved only in the normal state, so the maximized or minimized
            // bounds never overwrite the restored size. The maximized flag is saved separately.
            if (WindowState != FormWindowState.Minimized && WindowState != FormWindowState.Maximized)
            {
                Program.SaveMySetting("MainLeft", Left);
                Program.SaveMySetting("MainTop", Top);
                Program.SaveMySetting("MainWidth", Width);
                Program.SaveMySetting("MainHeight", Height);
            }
            Program.SaveMySetting("NavigatorWidth", uiNavigator.Width);
            Program.SaveMySetting("MainMaximized", WindowState == FormWindowState.Maximized ? 1 : 0);
            ucAdressen1.grdAdressen.WriteINI();
            ucExclude1.grdExclude.WriteINI();
            ucOutbox1.grdOutbox.WriteINI();
            ucSendLog1.WriteINI();
            // Unsubscribed before hiding so that progress events no longer reach the closing form.
            Program.UDB.ProgressChange -= UDB_ProgressChange;
            Hide();
            // Removing this handler first stops Close from cancelling itself again and re-running
            // the whole sequence.
            Closing -= frmMain_Closing;
            Close();
        }

        /// <summary>
        /// Index values match TabMain page order; Monitoring is the send log page.
        /// </summary>
        public enum enuTabPages : int
        {
            Message = 0,
            Addresses = 1,
            Exclude = 2,
            Outbox = 3,
            Monitoring = 4
        }
    }
}
