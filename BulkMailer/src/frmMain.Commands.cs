/*
 * Handles the main form's command-bar menu clicks and routes each one to the user control or
 * dialog that does the work: address, exclude, mailing, send-log and outbox databases; HTML and
 * text templates loaded into or saved from the editor; switching the message format; and clipboard
 * commands. It also runs the scheduled-send timer, reads command-line switches, and enables or
 * disables commands depending on whether the internal database is in use. Handlers share form
 * state such as Program.Project, Program.bDBIntern, Program.SendTimer, bEscPressed, bCommandSend
 * and LastEditControl. Long operations follow a fixed order: ShowStatus with a message and true,
 * then the work, then the argument-less ShowStatus().
 */
using KS.Common;
using KS.VisualStyles;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BulkMailer
{
    public partial class frmMain : KS.VisualStyles.VistaWindow, KS.VisualStyles.IVisualStyleMenuHandler
    {
        private void mnuEditDistributions_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // EnableControlsInternDB also disables this command when the internal database is off.
            // The check here makes the handler do nothing even if it is invoked anyway.
            if (!Program.bDBIntern)
                return;

            ucDistributions1.EditList();
        }

        private void mnuEditInterests_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Same guard as for distributions: the interests list can only be edited on the
            // internal database.
            if (!Program.bDBIntern)
                return;

            ucInterests1.EditList();
        }

        // Anreden
        private void mnuEditAnreden_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Salutations belong to the internal database, so the dialog is not opened without it.
            if (!Program.bDBIntern)
                return;

            // The using block disposes the modal dialog once it closes. AddControl applies the
            // visual style to it before it is shown.
            using (var frm = new frmSalutations())
            {
                VisualStyleManager1.AddControl(frm, true);
                frm.ShowDialog(this);
            }
        }

        private void mnuAddressImport_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucAdressen1.ImportAdressen();
        }

        private void mnuExportAdressen_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucAdressen1.grdAdressen.CSVExport();
        }

        private void mnuNewAddressDB_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucAdressen1.NewAddressDB();
        }

        private void mnuMaintainAdressDB_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // The repair status stays visible while the synchronous MaintainDB call blocks the UI
            // thread. The argument-less ShowStatus afterwards is its counterpart.
            ShowStatus(BulkMailer.Properties.Resources.StatusRepair, true);
            ucAdressen1.MaintainDB();
            ShowStatus();
        }

        private void mnuMaintainExclude_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ShowStatus(BulkMailer.Properties.Resources.StatusRepair, true);
            ucExclude1.MaintainDB();
            ShowStatus();
        }

        /// <summary>
        /// The handler is async void because it is an event handler. The await keeps the repair
        /// status up until the mailing database maintenance task has finished, not just until it
        /// has started.
        /// </summary>
        private async void mnuMaintainMailDB_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ShowStatus(BulkMailer.Properties.Resources.StatusRepair, true);
            await ucMailings1.MaintainDB();
            ShowStatus();
        }

        private void mnuMaintainSendLog_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ShowStatus(BulkMailer.Properties.Resources.StatusRepair, true);
            ucSendLog1.MaintainDB();
            ShowStatus();
        }

        private void mnuMaintainOutbox_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ShowStatus(BulkMailer.Properties.Resources.StatusRepair, true);
            ucOutbox1.MaintainDB();
            ShowStatus();
        }

        public void EnableControlsInternDB()
        {
            // bUsed is true once the address grid has a root table, that is, once an address
            // source is bound, whether or not it is the internal database.
            bool bUsed = ucAdressen1.grdAdressen.GRD.RootTable is object;
            // Each Janus command's Enabled value goes through Program.JanusBool. Commands that
            // change addresses or lists depend on the internal database.
            mnuAddressImport.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuMaintainAdressDB.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuAddressEdit.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuAddressNew.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuAddressDelete.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuAddressMoveGroup.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuAddressMoveDistribution.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuAddressMoveInterest.Enabled = Program.JanusBool(Program.bDBIntern);
            // The exclude commands and mailing generation depend on bUsed rather than bDBIntern.
            // They stay usable with an external address source as long as the grid has a table.
            mnuAddressAddExclude.Enabled = Program.JanusBool(bUsed);
            mnuAddressDeleteExclude.Enabled = Program.JanusBool(bUsed);
            mnuExcludeAbgleich.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuMailingGenerieren.Enabled = Program.JanusBool(bUsed);
            mnuEditGruppen.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuEditDistributions.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuEditInterests.Enabled = Program.JanusBool(Program.bDBIntern);
            mnuEditAnreden.Enabled = Program.JanusBool(Program.bDBIntern);
            // The docked list controls are ordinary controls and take the plain bool directly.
            ucGroups1.Enabled = Program.bDBIntern;
            ucInterests1.Enabled = Program.bDBIntern;
            ucDistributions1.Enabled = Program.bDBIntern;
        }

        private void mnuAddressMoveGroup_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucAdressen1.MoveGroup();
        }

        private void mnuAddressMoveDistribution_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucAdressen1.MoveDistribution();
        }

        private void mnuAddressMoveInterest_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucAdressen1.MoveInterest();
        }

        private void mnuAddressAddExclude_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucAdressen1.AddExclude();
        }

        private void mnuAddressDeleteExclude_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucAdressen1.DeleteExclude();
        }

        private void mnuExcludeAbgleich_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucAdressen1.ExcludeAbgleich();
        }

        private void mnuExcludeDelete_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // The exclude tab is selected first so the deletion happens on the grid the user can
            // see.
            SelectTab(enuTabPages.Exclude);
            ucExclude1.grdExclude.GRD.Delete();
        }

        private void mnuExcludeExport_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SelectTab(enuTabPages.Exclude);
            ucExclude1.grdExclude.CSVExport();
        }

        private void mnuExcludeImport_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucExclude1.ImportExclude();
        }

        private void mnuNewExcludeDB_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucExclude1.NewExcludeDB();
        }

        private void mnuOpenExcludeDB_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            string strAccessDB;

            // The dialog starts in the profile directory and proposes Exclude.mdb.
            using (var dlgDB = new OpenFileDialog()
            {
                InitialDirectory = Program.Project.ProfileDir,
                Title = BulkMailer.Properties.Resources.S30,
                Filter = BulkMailer.Properties.Resources.S31,
                CheckFileExists = true,
                Multiselect = false,
                DereferenceLinks = true,
                FilterIndex = 1,
                FileName = "Exclude.mdb"
            })
            {
                // Cancelling leaves the current exclude database and the saved options untouched.
                if (dlgDB.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                strAccessDB = dlgDB.FileName;
            }
            // Update repaints the form where the closed dialog was before the potentially slow
            // database open begins.
            Update();

            // Options are saved only after an existing file was handed to OpenExcludeDB. The
            // exclude tab is selected in either case.
            if (HelperFunctions.FileExists(strAccessDB))
            {
                ucExclude1.OpenExcludeDB(strAccessDB);
                Program.Project.SaveOptions();
            }
            SelectTab(enuTabPages.Exclude);
        }

        private void mnuOutboxExport_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SelectTab(enuTabPages.Outbox);
            ucOutbox1.grdOutbox.CSVExport();
        }

        private void mnuOutboxExclude_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucOutbox1.OutboxExclude();
        }

        private void mnuOutboxDelete_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SelectTab(enuTabPages.Outbox);
            ucOutbox1.grdOutbox.GRD.Delete();
        }

        private async void mnuLoadHTMLTemplate_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            string strURL = "";
            bool bDiscardScripts = false;

            // The dialog is not in a using block. Its results are copied into locals before
            // Dispose, and only then is the form repainted.
            var frm = new frmOpenURL();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);

            bool bOK = frm.bOK;
            strURL = frm.URL;
            bDiscardScripts = frm.chkDiscardScripts.Checked;
            frm.Dispose();
            Update();

            // bOK comes from the dialog itself. Anything but a confirmed entry ends the command
            // without loading.
            if (!bOK)
                return;

            // http:// davorsetzen, falls kein anderes Protokoll angegeben wurde
            if (Strings.InStr(1, strURL, "://") == 0)
                strURL = "http://" + strURL;

            await LoadHTML(strURL, bFromURL: true, bDiscardScripts);
        }

        private async void mnuLoadHTMLTemplateFile_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            string FName;

            using (var dlgDef = new OpenFileDialog()
            {
                Title = BulkMailer.Properties.Resources.S34,
                Filter = BulkMailer.Properties.Resources.S35,
                CheckFileExists = true,
                Multiselect = false,
                DereferenceLinks = true,
                FilterIndex = 1,
                FileName = ""
            })
            {
                if (dlgDef.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                FName = dlgDef.FileName;
            }
            Update();

            // HTML / Textfile laden
            string strHTML = TextFile.LoadTextFile(FName);
            // LoadTextFile returns an empty string both for an empty file and on failure. An error
            // box appears only when TextFileLastErrorDescription is filled; an empty file ends the
            // command silently.
            if (strHTML == "")
            {
                // nicht aufgrund vom fehlenden CR/LF im letzten Zeile gescheitert?
                // dann gibt es TextFileLastErrorDescription
                if (TextFile.TextFileLastErrorDescription != "")
                    Program.ErrMsgBox(TextFile.TextFileLastErrorDescription);
                return;
            }

            // evtl. SCRIPT- Anwendungen entfernen?
            bool bDiscardScripts = false;
            // The search for script tags is case-insensitive through ToLower. Yes discards
            // scripts, No keeps them, and Cancel aborts. Any other dialog result leaves
            // bDiscardScripts false.
            if (Strings.InStr(strHTML.ToLower(), "<script") > 0)
            {
                switch (Program.QuestionMsgBox(BulkMailer.Properties.Resources.DiscardScriptsQuestion))
                {
                    case DialogResult.Yes:
                        {
                            bDiscardScripts = true;
                            break;
                        }

                    case DialogResult.No:
                        {
                            bDiscardScripts = false;
                            break;
                        }

                    case DialogResult.Cancel:
                        {
                            // Abbruch
                            ShowStatus();
                            return;
                        }
                }
            }

            // The file is read again from disk inside LoadHTML. The text read above only served
            // the script check.
            await LoadHTML(FName, bFromURL: false, bDiscardScripts);
        }

        /// <summary>
        /// Loads a document from a file path or a URL (chosen by bFromURL) into the editor in
        /// design view. It is shared by both template commands and by mnuLoadTemplate for HTML
        /// templates. On error or an empty result the editor is left unchanged.
        /// </summary>
        private async System.Threading.Tasks.Task LoadHTML(string UNCURL, bool bFromURL, bool DiscardScripts)
        {
            SelectTab(enuTabPages.Message);
            // es kann noch ein HTML Document gestartet sein, wenn der Benutzer
            // die Wartemeldung vom vorletzten Mal weggeklickt hat
            bEscPressed = false;
            ShowStatus(BulkMailer.Properties.Resources.S36, true);
            // The whole form is disabled while the load is awaited so no other command can run in
            // between. Because exceptions are caught below, it is re-enabled on every path.
            Enabled = false;
            string strHTML;
            var Urloadhtml = new OpenHtmlSharp2(null);

            // Images are not loaded and links are not followed during the load.
            bool bLoadImages = false;
            bool bOpenLinks = false;

            // WICHTIG: Timeout für HTTP- Requests höher als bei Massenmailings (90 statt 30)!
            try
            {

                // The last argument is the timeout of 90 that the comment above refers to.
                // Exceptions become an error box and an empty result.
                strHTML = await Urloadhtml.LoadHtmlAsync(UNCURL, bFromURL, DiscardScripts, bLoadImages, bOpenLinks, 90);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                strHTML = "";
            }

            Enabled = true;
            // An empty result is treated like a cancel, and the editor keeps its previous content.
            if (strHTML == "")
            {
                // Abbruch
                ShowStatus();
                return;
            }

            // The wait cursor covers only the transfer into the editor. The network load before it
            // was signalled by the status text.
            Program.CursorWait();

            // Im DesignMode laden
            KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.Design);
            await KshtmlEdit1.SetDocHTMLAsync(strHTML);
            // After the new HTML is set, the plain-text option is set to AutoText and the stored
            // plain text is cleared, so no plain text from the previous content remains.
            KshtmlEdit1.PlainTextOption = KSHTMLEdit.PlainTextOptions.AutoText;
            KshtmlEdit1.SetPlainText("");
            // Dirty marks the editor content as changed, although nothing has been saved yet.
            KshtmlEdit1.Dirty = true;
            Program.CursorDefault();
            ShowStatus();

        }

        private async void mnuSaveTemplate_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SelectTab(enuTabPages.Message);

            // Filter für Speichern anpassen, je nachdem um was es sich handelt...
            string strFilter;
            string strDefaultExt;
            // The filter and default extension follow the current view: text-only content is
            // offered as txt, and any HTML view as html.
            if (KshtmlEdit1.EditView == KSHTMLEdit.HTMLEditViews.TextOnly)
            {
                strFilter = BulkMailer.Properties.Resources.S37;
                strDefaultExt = "txt";
            }
            else
            {
                strFilter = BulkMailer.Properties.Resources.S38;
                strDefaultExt = "html";
            }
            string FName;
            using (var dlgDef = new SaveFileDialog()
            {
                Title = BulkMailer.Properties.Resources.S39,
                InitialDirectory = Program.Project.ProfileDir + "Templates",
                Filter = strFilter,
                DefaultExt = strDefaultExt,
                FilterIndex = 1,
                FileName = ""
            })
            {
                if (dlgDef.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                FName = dlgDef.FileName;

                // Extension anhängen?
                if (Strings.StrRight(FName, dlgDef.DefaultExt.Length).ToUpper() != dlgDef.DefaultExt.ToUpper())
                    FName = FName + "." + dlgDef.DefaultExt;

            }
            // Update repaints the form after the dialog closes. The document is then fetched
            // asynchronously from the editor and written as a text file.
            Update();
            ShowStatus(BulkMailer.Properties.Resources.S40, true);
            string strDoc = await KshtmlEdit1.GetDocHTML();
            TextFile.SaveTextFile(FName, strDoc);
            ShowStatus();
        }

        private async void mnuLoadTemplate_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SelectTab(enuTabPages.Message);

            // ggf. zuerst Änderungen am Mailing speichern
            if (IsDirty())
            {
                // SaveChanges(true) deals with unsaved edits of the current mailing first. A false
                // result aborts the whole template load.
                if (!await ucMailings1.SaveChanges(true))
                    return;
            }

            string filename;

            using (var dlgOpen = new OpenFileDialog()
            {
                InitialDirectory = Program.Project.ProfileDir + "Templates",
                Title = BulkMailer.Properties.Resources.S41,
                Filter = BulkMailer.Properties.Resources.S42,
                CheckFileExists = true,
                Multiselect = false,
                DereferenceLinks = true,
                FileName = ""
            })
            {
                if (dlgOpen.ShowDialog(this) != DialogResult.OK)
                {
                    // The changed-data flag is reset on both the cancel path and the OK path.
                    ResetDataChanged();
                    return;
                }

                ResetDataChanged();
                filename = dlgOpen.FileName;
            }
            Update();
            ShowStatus(BulkMailer.Properties.Resources.S43, true);

            // HTML / Textfile laden
            string strHTML = TextFile.LoadTextFile(filename);
            // This is the same empty-result handling as for HTML template files: an error box
            // appears only when an error description exists.
            if (strHTML == "")
            {
                // nicht aufgrund vom fehlenden CR/LF im letzten Zeile gescheitert?
                // dann gibt es TextFileLastErrorDescription
                if (TextFile.TextFileLastErrorDescription != "")
                    Program.ErrMsgBox(TextFile.TextFileLastErrorDescription);
                return;
            }

            // evtl. SCRIPT- Anwendungen entfernen?
            bool bDiscardScripts = false;
            if (Strings.InStr(strHTML.ToLower(), "<script") > 0)
            {
                switch (Program.QuestionMsgBox(BulkMailer.Properties.Resources.DiscardScriptsQuestion))
                {
                    case DialogResult.Yes:
                        {
                            bDiscardScripts = true;
                            break;
                        }

                    case DialogResult.No:
                        {
                            bDiscardScripts = false;
                            break;
                        }

                    case DialogResult.Cancel:
                        {
                            // Abbruch
                            ShowStatus();
                            return;
                        }
                }
            }

            // neues Mailing generieren
            string strName = Strings.GetFilename(filename);
            // The title is the file name with the length of its extension cut from the end. If
            // GetExtension with true returns ".htm" for "Letter.htm", the mailing is titled
            // "Letter".
            strName = Strings.StrLeft(strName, strName.Length - Strings.GetExtension(strName, true).Length);
            // Any extension containing HTM, such as htm or html, creates an HTML mailing in design
            // view. Every other extension creates a plain-text mailing.
            if (Strings.InStr(Strings.GetExtension(filename, false).ToUpper(), "HTM") > 0)
            {
                // Template im HTML- Format
                ucMailings1.NewMailing(bHTML: true, Titel: strName, bSaveChanges: false);
                KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.Design);
            }
            else
            {
                // Template im reinen Textformat 
                ucMailings1.NewMailing(bHTML: false, Titel: strName, bSaveChanges: false);
                KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.TextOnly);
            }
            // A text template goes in as it is; LoadHTML would load it as HTML in design view.
            if (KshtmlEdit1.EditView == KSHTMLEdit.HTMLEditViews.TextOnly)
                await KshtmlEdit1.SetDocHTMLAsync(strHTML);
            else
                await LoadHTML(filename, bFromURL: false, bDiscardScripts);
            // Dirty is set after either path so the following save writes the loaded content.
            KshtmlEdit1.Dirty = true;

            // Betreffzeile löschen
            ucSubject1.Subject = "";
            ucSubject1.Attachments = "";
            await ucMailings1.SaveChanges(AskSave: false);
            await ucMailings1.ShowMailing();

            ShowStatus();
        }

        private async void mnuEMailFormatText_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Bereits HTML Plaintext?
            if (KshtmlEdit1.EditView == KSHTMLEdit.HTMLEditViews.TextOnly)
                return;

            // The message tab is brought forward before the confirmation question is asked.
            SelectTab(enuTabPages.Message);

            // Sicherheitsfrage...
            if (KshtmlEdit1.EditView != KSHTMLEdit.HTMLEditViews.TextOnly)
            {
                if (Program.QuestionMsgBox(BulkMailer.Properties.Resources.S44) != DialogResult.Yes)
                    return;
            }

            // Aktuellen Inhalt als Plaintext einlesen
            string strPlainText = await KshtmlEdit1.GetPlainTextAsync();

            // in eine Zeile einbetten
            strPlainText = modBulkMailerHelpers.BeautifyPlainText(strPlainText);

            // dann im Textonly- Modus setzen
            KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.TextOnly);
            // In text-only view SetDocHTMLAsync takes the plain text as the document.
            await KshtmlEdit1.SetDocHTMLAsync(strPlainText);
            KshtmlEdit1.Dirty = true;
            // EnableControlsHTML(false) checks the text format command and disables HTML template
            // loading.
            EnableControlsHTML(false);
        }

        private async void mnuEMailFormatHTML_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Bereits HTML ?
            if (KshtmlEdit1.EditView != KSHTMLEdit.HTMLEditViews.TextOnly)
                return;

            SelectTab(enuTabPages.Message);

            // Aktuellen PlainText einlesen
            string strPlainText = await KshtmlEdit1.GetDocHTML();
            // CR characters are removed first and each LF then becomes a br tag, so both CRLF and
            // LF line ends give one break each. For example, "a\r\nb" becomes "a<br>\nb".
            strPlainText = strPlainText.Replace("\r", "");
            strPlainText = strPlainText.Replace("\n", "<br>\n");

            // sicherstellen, dass minimales Document vorhanden ist
            strPlainText = "<html><head></head><body>" + strPlainText + "</body></html>";

            // bei Rückschaltung ins HTML Format im Design Mode starten
            KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.Design);

            // The AutoText option and the cleared plain text are set up the same way as in
            // LoadHTML.
            await KshtmlEdit1.SetDocHTMLAsync(strPlainText);
            KshtmlEdit1.PlainTextOption = KSHTMLEdit.PlainTextOptions.AutoText;
            KshtmlEdit1.SetPlainText("");
            KshtmlEdit1.Dirty = true;
            EnableControlsHTML(true);
        }

        public void EnableControlsHTML(bool bHTML)
        {
            // The two format commands are checked as opposites, and loading an HTML template is
            // possible only in HTML mode.
            mnuEMailFormatText.Checked = Program.JanusBool(bHTML == false);
            mnuEMailFormatHTML.Checked = Program.JanusBool(bHTML);
            mnuLoadHTMLTemplate.Enabled = Program.JanusBool(bHTML);
            mnuLoadHTMLTemplateFile.Enabled = Program.JanusBool(bHTML);
        }

        private async void mnuSaveMailing_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            await ucMailings1.SaveChanges(AskSave: false);
        }

        private void mnuEditCut_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // LastEditControl may be null, for example before any edit control has been used. All
            // clipboard and selection commands then do nothing.
            LastEditControl?.Cut();
        }

        private void mnuEditPaste_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            LastEditControl?.Paste();
        }

        private void mnuEditCopy_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            LastEditControl?.Copy();
        }

        private void mnuEditUndo_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            LastEditControl?.Undo();
        }

        private void mnuEditRedo_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            LastEditControl?.Redo();
        }

        private void mnuEditSelectAll_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            LastEditControl?.SelectAll();
        }

        private void mnuEditInvertSelection_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            LastEditControl?.InvertSelection();
        }

        private async void mnuOutboxEdit_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            await ucOutbox1.EditOutbox();
        }

        /// <summary>
        /// Shows the options dialog and returns whether it was confirmed. TabPIN opens it on the
        /// second tab, index 1. Editor fonts are re-applied only after OK, since only then can the
        /// project options have changed.
        /// </summary>
        public bool ShowOptions(bool TabPIN)
        {
            var frmOptions = new frmOptions();
            VisualStyleManager1.AddControl(frmOptions, true);
            frmOptions.Project = Program.Project;
            if (TabPIN)
                frmOptions.TabMain.SelectedIndex = 1;
            frmOptions.ShowDialog(this);
            bool bOK = frmOptions.bOK;
            if (bOK)
            {
                SetEditorFonts();
            }
            frmOptions.Dispose();
            return bOK;
        }

        private void mnuViewOptions_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ShowOptions(false);
        }

        private async void mnuProfiles_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // A pending mailing change is saved, or the switch is abandoned, before the profile
            // dialog opens.
            if (IsDirty())
            {
                if (!await ucMailings1.SaveChanges(true))
                    return;
            }

            var frmP = new frmProfiles();
            VisualStyleManager1.AddControl(frmP, true);
            frmP.ShowDialog(this);
            bool bOK = frmP.bOK;
            frmP.Dispose();
            ResetDataChanged();
            if (bOK)
            {
                // The current mailing ID is stored in the old project and its options are saved
                // before Program.Project is replaced. Swapping these steps would write the ID into
                // the new profile.
                Program.Project.LastMailingID = ucMailings1.CurrentTVID();
                Program.Project.SaveOptions();
                Program.Project = frmP.Project;
                OpenProfile();
            }
        }

        private async void mnuHelpContents_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_HelpIndex);
        }

        private void mnuHelpSearch_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_HelpIndex);
        }

        private void mnuHelp_License_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_LICENSE);
        }

        private void mnuFeedbackModul_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // The feedback program is looked for in the application directory.
            string strFeedbackExe = Strings.ApplicationPath(true) + "BMFeedback.exe";
            if (HelperFunctions.FileExists(strFeedbackExe))
            {
                // The sender and reply-to address are written to the settings before the feedback
                // program starts.
                Program.SaveMySetting("Sender", Program.Project.optSender);
                Program.SaveMySetting("ReplyTo", Program.Project.optReplyTo);
                // The ini path is quoted so a profile directory containing spaces reaches the
                // program as one argument.
                Process.Start(strFeedbackExe, "\"" + Strings.BackSlash(Program.Project.ProfileDir, bAppendChar: true) + "Feedback.ini\" -CREATEINI");
            }
            else
            {
                Program.ErrMsgBox(BulkMailer.Properties.Resources.S47);
            }
        }

        /// <summary>
        /// Opens the send-timer dialog and applies its result. Cancelling changes nothing. When the
        /// timer is enabled but the outbox is empty, the user must confirm or the timer is switched
        /// off again. The form timer finally follows Program.SendTimer.bEnabled.
        /// </summary>
        private void SendTimerDialog()
        {
            using (var frm = new frmSendTimer())
            {
                VisualStyleManager1.AddControl(frm, true);
                frm.ShowDialog(this);

                if (!frm.bOK)
                {
                    return;
                }
            }
            // Update repaints the form where the dialog was before the outbox is checked.
            Update();
            // ggf. prüfen, ob überhaupt Nachrichten vorhanden sind...
            if (Program.SendTimer.bEnabled)
            {
                // Überprüfen, ob eine Liste besteht
                if (modOutbox.CheckOutbox() == 0L)
                {
                    // Any answer other than Yes disables the schedule, so an empty outbox is never
                    // sent on a timer unless the user agrees.
                    if (Program.QuestionMsgBox(BulkMailer.Properties.Resources.S48) != DialogResult.Yes)
                    {
                        Program.SendTimer.bEnabled = false;
                    }
                }
            }
            else
            {
                // When the timer is enabled, the panel is made visible by the next tick rather
                // than here.
                StatusBar1.Panels["SendTimer"].Visible = false;
            }
            Timer_Sendmail.Enabled = Program.SendTimer.bEnabled;
            ShowStatus();
        }

        private void mnuSendMailTimer_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SendTimerDialog();
        }

        private void StatusBar1_PanelDoubleClick(object sender, Janus.Windows.UI.StatusBar.StatusBarEventArgs e)
        {
            // Double-clicking the countdown panel opens the same dialog as the menu command.
            if (e.Panel.Key == "SendTimer")
            {
                SendTimerDialog();
            }
        }

        private void Timer_Sendmail_Tick(object sender, System.EventArgs e)
        {
            // While a valid date lies in the future, each tick only refreshes the countdown text.
            // A past time, or a value that is not a date, counts as due.
            if (ObjectExtensions.IsDate(Program.SendTimer.dtDate) && Convert.ToDateTime(Program.SendTimer.dtDate) > System.DateTime.Now)
            {
                // SecondsDiff gives the seconds remaining. The status text combines the short date
                // form with those seconds formatted as hours, minutes and seconds.
                double Sek = Strings.SecondsDiff(System.DateTime.Now, Convert.ToDateTime(Program.SendTimer.dtDate));
                string str = string.Format(BulkMailer.Properties.Resources.S49, Strings.FormatDateTimeShort(Convert.ToDateTime(Program.SendTimer.dtDate)), Strings.FormatSekunden2hms(Sek));
                StatusBar1.Panels["SendTimer"].Visible = true;
                StatusBar1.Panels["SendTimer"].Text = " " + str;
            }
            else
            {
                StatusBar1.Panels["SendTimer"].Visible = false;

                // JETZT! Selbstanhalten gegen Exceptions im Tick- Event
                Timer_Sendmail.Enabled = false;
                // Before sending, the timer stops itself and the schedule is cleared. A tick
                // during the send or after an exception therefore cannot start a second send.
                Program.SendTimer.bEnabled = false;
                Program.SendTimer.dtDate = null;
                ShowStatus();

                // Nachrichten prüfen
                if (modOutbox.CheckOutbox() == 0)
                {
                    Program.ErrMsgBox(BulkMailer.Properties.Resources.S50);
                    return;
                }
                // bCommandSend is set before SendMail is called, as it is for the "-send" switch.
                bCommandSend = true;
                SendMail();
            }
        }

        private void CheckCommand()
        {
            // Only bCommandSend is reset here. bCommandLoadKSCRM keeps any earlier value.
            bCommandSend = false;

            // Überprüfen, ob als Parameter "-Send" angegeben wurde...
            try
            {
                foreach (string s in Program.CommandLines)
                {
                    // Arguments are trimmed and compared case-insensitively, so " -send " and
                    // "-SEND" both match. Any exception while reading them is swallowed.
                    string str = s.Trim();
                    if (str.ToUpper() == "-SEND")
                    {
                        bCommandSend = true;
                    }

                    // "-KSCRM"
                    if (str.ToUpper() == "-KSCRM")
                    {
                        bCommandLoadKSCRM = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void mnuTestMails_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Test mails need a sender. An empty or blank sender stops the command before the
            // confirmation question.
            if (Program.Project.optSender.Trim() == "")
            {
                Program.ErrMsgBox(BulkMailer.Properties.Resources.S51);
                return;
            }
            if (Program.QuestionMsgBox(string.Format(BulkMailer.Properties.Resources.S52, Program.Project.optSender)) != DialogResult.Yes)
            {
                return;
            }
            Program.CursorWait();
            var test = new clsTestmails();
            // Ten test records are created, all with the message text from the resources.
            test.NumRecords = 10L;
            test.MsgText = BulkMailer.Properties.Resources.S53;
            test.CreateTestMails();
            Program.CursorDefault();
            // The outbox grid and its status are refreshed so the new test mails show on the
            // outbox tab.
            ucOutbox1.grdOutbox.Requery();
            StatusPostausgang();
            SelectTab(enuTabPages.Outbox);
        }

        private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // bEscPressed is checked elsewhere. Program.UDB is cancelled only when it exists.
                bEscPressed = true;
                Program.UDB?.Cancel();
            }
        }

        private void mnuQuerySimple_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // The address tab is brought forward first so the query result is visible. The other
            // query commands work the same way.
            SelectTab(enuTabPages.Addresses);
            ucAdressen1.SelectRecords();
        }

        private void mnuQueryExtended_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SelectTab(enuTabPages.Addresses);
            ucAdressen1.SelectRecordsExtended();
        }

        private void mnuQueryReset_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            SelectTab(enuTabPages.Addresses);
            ucAdressen1.SelectRecordsAll();
        }

        private void mnuHelpAbout_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            var frm = new frmAbout();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            frm.Dispose();
        }

        private void mnuCheckUpdates_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            string strVersion;

            FileVersionInfo Info = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            strVersion = Info.FileMajorPart + "." + Info.FileMinorPart.ToString() + "." + Info.FileBuildPart.ToString();
            string URL = BulkMailer.Properties.Resources.C_UpdatesUrl + "?product=bulkmailer&version=" + strVersion;
            try
            {
                // Opening the URL goes to the system's default handler, and any failure is shown
                // as an error box.
                Process.Start(URL);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
        }

        private void Import4xSettings(bool RunOnce)
        {
            // importiert Einstellungen aus 4.0x in das Standardverzeichnis für Profildateien

            // Class clsCopy40Profile übernimmt den Löwenanteil der Arbeit...
            var col = new clsCopy40Profile();

            // ggf. die erste Ausführung abfangen
            // dann aber auch prüfen, ob die Version 4.0x vorhanden ist?
            if (RunOnce)
            {
                // With RunOnce, col.RunOnce() decides whether the import runs at all.
                if (!col.RunOnce())
                    return;
            }

            // 4.0x vorhanden?
            if (!col.OldInstallFound())
            {
                // A missing old installation is reported only when the user chose the menu
                // command; on the RunOnce path it stays silent.
                if (!RunOnce)
                {
                    Program.ErrMsgBox(BulkMailer.Properties.Resources.S55);
                }

                return;
            }

            switch (Program.QuestionMsgBox(BulkMailer.Properties.Resources.S56))
            {
                // Yes copies the old profile and then reopens the profile so the copied settings
                // take effect. No writes "2" to the CopyOldSettings setting. Any other answer does
                // nothing.
                case DialogResult.Yes:
                    {
                        Program.CursorWait();
                        col.Copy40Profile();
                        Program.CursorDefault();
                        OpenProfile();
                        break;
                    }

                case DialogResult.No:
                    {
                        Program.SaveMySetting("CopyOldSettings", "2");
                        break;
                    }
            }
        }

        private void mnuImport4xSettings_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            Import4xSettings(false);
        }

        private void SetEditorFonts()
        {
            // Fonts für WebView HTML Editor Ansicht setzen
            try
            {
                // Each font is built in its own try block, so an invalid name or size, such as a
                // size of zero, leaves only that editor font unchanged.
                var ptext = new Font(Program.Project.optPlaintextFontName, (float)Program.Project.optPlaintextFontSize);
                KshtmlEdit1.PlaintextFont = ptext;
            }
            catch (Exception)
            {
            }

            try
            {
                var html = new Font(Program.Project.optHTMLSourceFontName, (float)Program.Project.optHTMLSourceFontSize);
                KshtmlEdit1.HTMLSourceFont = html;
            }
            catch (Exception )
            {
            }
        }

        private      void UcFields1_FieldSelected(DataObject Fieldname)
        {
            // A field is inserted at the editor cursor only when the message tab is selected and
            // the editor is enabled. Otherwise the selection is ignored.
            int T = TabMain.SelectedIndex;
            // Das Feld kommt an den Cursor des Editors, solange eine Nachricht offen ist.
            if (T == (int)enuTabPages.Message && KshtmlEdit1.Enabled)
                KshtmlEdit1.InsertField(Fieldname);
        }
        /// <summary>
        /// Enables or disables the form's direct child controls, whose children follow them.
        /// LastEnableGUI makes a repeated call with the same value return without any work.
        /// </summary>
        public void EnableGUI(bool bEnable)
        {
            // standardmäßig verhindern, dass die eigenen Controls angeklickt werden und
            // dass mit den Symbolleisten evtl. Operationen ausgeführt werden

            if (LastEnableGUI == bEnable)
            {
                // bereits gesetzt?
                return;
            }

            LastEnableGUI = bEnable;

            foreach (Control c in Controls)
            {
                if (c is object)
                {
                    c.Enabled = bEnable;
                }
            }

            // StatusBar ist aber immer aktiv!
            StatusBar1.Enabled = true;
            // After the loop the status bar is switched back on, so its panels, such as the
            // send-timer panel, stay usable, and the form takes the focus.
            Focus();
        }
    }
}
