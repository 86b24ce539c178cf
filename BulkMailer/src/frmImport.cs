/*
 * Lets the user pick a data source, open it through UniversalDB, and map each column of the first
 * table of its DataSet onto the fields held in pImportFields. Opening a source builds one
 * drop-down and one value label per column in PanelFields, in column order. Every later pass over
 * those controls counts positions to get back to the column index. The record buttons move
 * pPosition between the column captions (-1) and each row, refreshing the labels. Mappings are
 * kept in INI files and reloaded from LastImport.imp on each open, or replaced by fixed column
 * tables for four source types when importing contacts. OK validates, writes the assignments into
 * pImportFields and sets bOK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows;
using Size = System.Drawing.Size;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.StatusBar;
using KS.Common;
using KS.DBImport;
using clsINIFile = KS.Common.INIFile;
namespace BulkMailer
{
    partial class frmImport : Form
    {
        #region Declarations

        /// <summary>
        /// Set to true only by cmdOK_Click after validation (and, for most source types, saving
        /// LastImport.imp) succeeded, just before the form closes.
        /// </summary>
        public bool bOK;
        /// <summary>
        /// When true, Outlook, WAB, BulkMailer3 and SharePoint sources get a fixed column mapping
        /// and the load/save mapping buttons are disabled for them.
        /// </summary>
        public bool bImportContacts;
        /// <summary>
        /// Created in frmImport_Load, so DS, EnableControls and every handler that reads dbType
        /// rely on Load having run first.
        /// </summary>
        protected UniversalDB pUDB;
        private int pRecordCount;
        /// <summary>
        /// -1 means the labels show column captions instead of data; 0 to pRecordCount-1 is a row
        /// index into the first table.
        /// </summary>
        private int pPosition;
        private ImportFieldCollection pImportFields = new ImportFieldCollection();
        /// <summary>
        /// Keys are indices into pImportFields already chosen in some column combo, so
        /// FieldGotFocus can hide them from the other combos; values are unused.
        /// </summary>
        private Hashtable HashSelected = new Hashtable();
        /// <summary>
        /// Set while code changes a combo's selection so FieldSelectedIndexChanged does not rebuild
        /// HashSelected half way through.
        /// </summary>
        private bool SelectingItemFlag;

        #endregion
        #region Construction

        public frmImport(bool ImportContacts)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            bImportContacts = ImportContacts;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Holds the target field list built through ClearDBFields/AddDBField; after OK, each
        /// entry's assignment names the source column chosen for it.
        /// </summary>
        public ImportFieldCollection ImportFields
        {
            get
            {
                return pImportFields;
            }
        }

        /// <summary>
        /// Exposes the DataSet of the opened source; its first table is the one whose columns the
        /// dialog maps.
        /// </summary>
        public DataSet DS
        {
            get
            {
                return pUDB.DS;
            }
        }

        #endregion
        #region Form events

        /// <summary>
        /// Creates the UniversalDB with this form as argument, fills the source list, hooks
        /// progress reporting and resets the browse state to the caption view with no records.
        /// </summary>
        private void frmImport_Load(object sender, System.EventArgs e)
        {
            pUDB = new UniversalDB(this);
            FillDBMS();
            pUDB.ProgressChange += UDB_ProgressChange;
            pPosition = -1;
            pRecordCount = 0;
            cmdOpenTable.Visible = false;
            cmdLoadMapping.Enabled = false;
            cmdSaveMapping.Enabled = false;
            // A non-empty text also switches to the wait cursor in ShowStatus.
            ShowStatus(modGlobal.RM.GetString("Import1"));
            lblRecordCount.Text = "";
            SelectingItemFlag = false;
            EnableControls();
            bActivated = false;
        }

        /// <summary>
        /// Cleared in frmImport_Load so that only the first activation after loading moves focus to
        /// the source combo.
        /// </summary>
        private bool bActivated;
        private void frmImport_Activated(object sender, System.EventArgs e)
        {
            if (!bActivated)
            {
                bActivated = true;
                cboDBMS.Focus();
            }
        }

        #endregion
        #region Control events

        /// <summary>
        /// Fixed-mapping source types only need IsValid; any other type goes through SaveMapping,
        /// which validates too and stores the mapping as LastImport.imp so the next open of a
        /// source restores it.
        /// </summary>
        private void cmdOK_Click(System.Object sender, EventArgs e)
        {
            if (pUDB.dbType == UniversalDB.DBFTypes.DBFTypeWAB)
            {
                if (!IsValid())
                    return;
            }
            else if (pUDB.dbType == UniversalDB.DBFTypes.DBFTypeOutlook)
            {
                if (!IsValid())
                    return;
            }
            else if (pUDB.dbType == UniversalDB.DBFTypes.DBFBulkMailer3)
            {
                if (!IsValid())
                    return;
            }
            else if (pUDB.dbType == UniversalDB.DBFTypes.DBFSharePoint)
            {
                if (!IsValid())
                    return;
            }
            else
            {
                if (!SaveMapping(modGlobal.Project.ProfileDir + "LastImport.imp"))
                    return;
            }
            bOK = true;
            Close();
        }

        /// <summary>
        /// Checks that a source is open and every Required field is chosen in some column combo,
        /// then rebuilds the assignments in pImportFields from the combos; returns false after
        /// showing a message on the first failure.
        /// </summary>
        private bool IsValid()
        {
            // The zero value of the type enum stops validation before any field check.
            if (pUDB.dbType == 0)
            {  // keine DB gewaehlt
                modGlobal.ErrMsgBox(modGlobal.RM.GetString("Import1"));
                cboDBMS.Focus();
                return false;
            }
            int i;
            string f;
            // Pruefen ob alle Felder die Required = True haben zugewiesen sind
            for (i = 0; i <= pImportFields.Count - 1; i++)
            {
                // For each required field, scans all column combos; a combo at index 0 holds the
                // placeholder and counts as empty.
                if (pImportFields[i].Required)
                {
                    f = pImportFields[i].Displayname;
                    bool found = false;
                    for (int j = 0; j <= PanelFields.Controls.Count - 1; j++)
                    {
                        if (PanelFields.Controls[j].GetType().FullName == "Janus.Windows.EditControls.UIComboBox")
                        {
                            UIComboBox cbo = (UIComboBox)PanelFields.Controls[j];
                            string s;
                            if (cbo.SelectedIndex == 0)
                                s = "";
                            else
                                s = cbo.SelectedItem.Text;
                            if (f == s)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    if (!found)
                    {
                        modGlobal.ErrMsgBox(string.Format(modGlobal.RM.GetString("Import3"), f));
                        return false;
                    }
                }
            }
            // Assignments are rebuilt from scratch, so a field no combo selects ends up unassigned
            // even if a loaded mapping had set it.
            pImportFields.ClearAssignments();
            int pos = 0;
            // pos counts combos only, skipping the value labels, so it equals the column index
            // because FillDialog added one combo per column in order.
            for (i = 0; i <= PanelFields.Controls.Count - 1; i++)
            {
                if (PanelFields.Controls[i].GetType().FullName == "Janus.Windows.EditControls.UIComboBox")
                {
                    UIComboBox cbo = (UIComboBox)PanelFields.Controls[i];
                    string s;
                    if (cbo.SelectedIndex == 0)
                        s = "";
                    else
                        s = cbo.SelectedItem.Text;
                    if (s != "")
                    {
                        ImportFieldEntry e = pImportFields.FindDisplayname(s);
                        if (e != null)
                            e.AssignField(pUDB.DS.Tables[0].Columns[pos].ColumnName);
                    }
                    pos += 1;
                }
            }
            return true;
        }

        /// <summary>
        /// The order of these items is the index order switched on in cmdOpenDatabase_Click (0
        /// Access through 8 Other, which opens a data link), so inserting or reordering items
        /// changes which Open method runs.
        /// </summary>
        private void FillDBMS()
        {
            // die DBMSArten einfügen
            cboDBMS.Items.Add(modGlobal.RM.GetString("ImportSource_Access"));
            cboDBMS.Items.Add(modGlobal.RM.GetString("ImportSource_Excel"));
            cboDBMS.Items.Add(modGlobal.RM.GetString("ImportSource_SQL-Server"));
            cboDBMS.Items.Add(modGlobal.RM.GetString("ImportSource_CSV"));
            cboDBMS.Items.Add(modGlobal.RM.GetString("ImportSource_WAB"));
            cboDBMS.Items.Add(modGlobal.RM.GetString("ImportSource_Outlook"));
            cboDBMS.Items.Add(modGlobal.RM.GetString("ImportSource_BulkMailer"));
            cboDBMS.Items.Add(modGlobal.RM.GetString("ImportSource_SharePoint"));
            cboDBMS.Items.Add(modGlobal.RM.GetString("ImportSource_Other"));
            cboDBMS.SelectedItem = cboDBMS.Items[0];
        }

        /// <summary>
        /// Opens the source picked in cboDBMS, rebuilds the mapping area for its first table and
        /// applies a starting mapping.
        /// </summary>
        private void cmdOpenDatabase_Click(object sender, System.EventArgs e)
        {
            bool ret = false;
            Hashtable htFields = null;
            switch (cboDBMS.SelectedIndex)
            {
                case 0:
                    {
                        ret = pUDB.OpenAccess("", ref htFields);
                        break;
                    }

                case 1:
                    {
                        ret = pUDB.OpenExcel("", ref htFields);
                        break;
                    }

                case 2:
                    {
                        ret = pUDB.OpenSQLServer(ref htFields);
                        break;
                    }

                case 3:
                    {
                        ret = pUDB.OpenCSV("", false, ref htFields);
                        break;
                    }

                case 4:
                    {
                        ret = pUDB.OpenWAB(ref htFields);
                        break;
                    }

                case 5:
                    {
                        ret = pUDB.OpenOutlook(ref htFields);
                        break;
                    }

                case 6:
                    {
                        ret = pUDB.OpenBulkMailer3("", ref htFields);
                        break;
                    }

                case 7:
                    {
                        ret = pUDB.OpenSharePoint(ref htFields);
                        break;
                    }

                case 8:
                    {
                        ret = pUDB.OpenDatalink(ref htFields);
                        break;
                    }
            }

            // Called before the failure check so the status text and cursor go back to idle
            // whether or not the open succeeded.
            ShowStatus("");
            if (!ret)
                return;
            lblInfo1.Text = pUDB.dbName;
            lblInfo2.Text = pUDB.Tablename;
            // Repaints the form so the new source name shows before the slower rebuild of the
            // field controls.
            Update();
            var tbl = pUDB.DS.Tables[0];
            pRecordCount = tbl.Rows.Count;
            // Starts in caption view; HashSelected is emptied since no column is mapped in the new
            // controls yet.
            pPosition = -1;
            HashSelected.Clear();
            FillDialog();
            FillData();
            // Fixed mappings replace the saved file for four contact sources and lock the
            // load/save buttons; all other cases try LastImport.imp silently (ShowErrors false),
            // which is skipped when its version or DB type does not match.
            if (bImportContacts)
            {
                switch (pUDB.dbType)
                {
                    case UniversalDB.DBFTypes.DBFTypeOutlook:
                        {
                            LoadOutlookMapping();
                            cmdLoadMapping.Enabled = false;
                            cmdSaveMapping.Enabled = false;
                            break;
                        }

                    case UniversalDB.DBFTypes.DBFTypeWAB:
                        {
                            LoadWabMapping();
                            cmdLoadMapping.Enabled = false;
                            cmdSaveMapping.Enabled = false;
                            break;
                        }

                    case UniversalDB.DBFTypes.DBFBulkMailer3:
                        {
                            LoadBulkMailer3Mapping();
                            cmdLoadMapping.Enabled = false;
                            cmdSaveMapping.Enabled = false;
                            break;
                        }

                    case UniversalDB.DBFTypes.DBFSharePoint:
                        {
                            LoadSharePointMapping();
                            cmdLoadMapping.Enabled = false;
                            cmdSaveMapping.Enabled = false;
                            break;
                        }

                    default:
                        {
                            LoadMapping(modGlobal.Project.ProfileDir + "LastImport.imp", false);
                            cmdLoadMapping.Enabled = true;
                            cmdSaveMapping.Enabled = true;
                            break;
                        }
                }
            }
            else
            {
                LoadMapping(modGlobal.Project.ProfileDir + "LastImport.imp", false);
                cmdLoadMapping.Enabled = true;
                cmdSaveMapping.Enabled = true;
            }

            ShowStatus(modGlobal.RM.GetString("Import2"));
        }

        /// <summary>
        /// Replaces the contents of PanelFields with one combo and one label per column of the
        /// first table, added in that order; IsValid, FillData and SetCombosByImportMap depend on
        /// this interleaved order to find the column index.
        /// </summary>
        private void FillDialog()
        {
            int i;
            var tbl = pUDB.DS.Tables[0];
            // alte Einträge lösen
            for (i = 0; i <= PanelFields.Controls.Count - 1; i++)
            {
                // Handlers are detached before Clear so combos taken out of the panel no longer
                // call into this form.
                if (PanelFields.Controls[i].GetType().FullName == "Janus.Windows.EditControls.UIComboBox")
                {
                    UIComboBox cbo = (UIComboBox)PanelFields.Controls[i];
                    cbo.SelectedIndexChanged -= FieldSelectedIndexChanged;
                    cbo.GotFocus -= FieldGotFocus;
                    cbo.KeyDown -= FieldKeyDown;
                }
            }
            PanelFields.Controls.Clear();

            // neue Einträge einfügen
            for (i = 0; i <= tbl.Columns.Count - 1; i++)
            {
                var cbo = new UIComboBox();
                cbo.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
                cbo.Left = 8;
                // Rows are 30 pixels apart: column 2 gets its combo at top 68 and its label at 71,
                // three pixels lower to line up the text.
                cbo.Top = i * 30 + 8;
                cbo.Name = "cboField" + i;
                cbo.Size = new Size(144, 21);
                cbo.TabIndex = 0;
                cbo.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
                // Each combo starts with only the placeholder item of value -1; FieldGotFocus adds
                // the selectable fields when the combo gains focus.
                cbo.Items.Add(modGlobal.RM.GetString("Import4"), -1);
                cbo.SelectedIndex = 0;
                PanelFields.Controls.Add(cbo);
                cbo.SelectedIndexChanged += FieldSelectedIndexChanged;
                cbo.GotFocus += FieldGotFocus;
                cbo.KeyDown += FieldKeyDown;
                var lbl = new Label();
                lbl.AutoSize = true;
                lbl.Left = 160;
                lbl.Top = i * 30 + 11;
                lbl.Name = "lblValue" + i;
                lbl.Size = new Size(41, 17);
                lbl.TabIndex = 1;
                lbl.Text = "";
                lbl.UseMnemonic = false;
                PanelFields.Controls.Add(lbl);
            }
        }

        /// <summary>
        /// Keeps only the first line of the value and cuts it to 128 characters plus "...": a
        /// 200-character single line becomes 131 characters.
        /// </summary>
        private string FixDataString(string S)
        {
            string[] a = Strings.SplitLines(S);
            S = a[0];
            if (S.Length > 128)
            {
                S = Strings.StrLeft(S, 128) + "...";
            }
            return S;
        }

        /// <summary>
        /// Fills each value label with the column caption in caption view (pPosition &lt; 0) or
        /// with the current row's value, counting labels to get the column index.
        /// </summary>
        private void FillData()
        {
            if (pPosition < 0)
            {
                int j = 0;
                for (int i = 0; i <= PanelFields.Controls.Count - 1; i++)
                {
                    if (PanelFields.Controls[i].GetType().FullName == "System.Windows.Forms.Label")
                    {
                        var lbl = (Label)PanelFields.Controls[i];
                        lbl.Text = Strings.GetSafeString(pUDB.DS.Tables[0].Columns[j].Caption);
                        j += 1;
                    }
                }
            }
            else
            {
                DataRow row = pUDB.DS.Tables[0].Rows[pPosition];
                int j = 0;
                for (int i = 0; i <= PanelFields.Controls.Count - 1; i++)
                {
                    if (PanelFields.Controls[i].GetType().FullName == "System.Windows.Forms.Label")
                    {
                        var lbl = (Label)PanelFields.Controls[i];
                        lbl.Text = FixDataString(Strings.GetSafeString(row[j]));
                        j += 1;
                    }
                }
            }
            EnableControls();
            // The shown position is pPosition + 1, so the caption view reads as record 0 of
            // pRecordCount.
            lblRecordCount.Text = string.Format(modGlobal.RM.GetString("Import5"), (pPosition + 1).ToString(), pRecordCount);
        }

        /// <summary>
        /// An empty text is the idle signal: it is replaced by the default message and restores the
        /// normal cursor, while any other text sets the wait cursor.
        /// </summary>
        public void ShowStatus(string Status)
        {
            if (Status == "")
            {
                Status = modGlobal.RM.GetString("Import6");
                modGlobal.CursorDefault();
            }
            else
            {
                modGlobal.CursorWait();
            }
            StatusBar1.Panels[0].Text = " " + Status;
        }

        /// <summary>
        /// Progress from UniversalDB: 100 hides the progress panel and resets the status; smaller
        /// values show it, set the bar and pump messages so the form repaints during a long load.
        /// </summary>
        private void UDB_ProgressChange(int PercentDone)
        {
            UIStatusBarPanel Pr = StatusBar1.Panels["Progress"];
            if (PercentDone == 100)
            {
                Pr.Visible = false;
                ShowStatus("");
            }
            else
            {
                Pr.Visible = true;
                ShowStatus(modGlobal.RM.GetString("Import7"));
                Pr.ProgressBarValue = PercentDone;
                modHelperFunctions.DoEvents();
            }
        }

        /// <summary>
        /// Rebuilds HashSelected from the value of every column combo; the placeholder adds -1,
        /// which never matches a field index since those start at 0.
        /// </summary>
        private void FieldSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (SelectingItemFlag)
                return;
            HashSelected.Clear();
            for (int i = 0; i <= PanelFields.Controls.Count - 1; i++)
            {
                if (PanelFields.Controls[i].GetType().FullName == "Janus.Windows.EditControls.UIComboBox")
                {
                    UIComboBox cbo = (UIComboBox)PanelFields.Controls[i];
                    int val = (int)cbo.SelectedValue;
                    if (!HashSelected.Contains(val))
                        HashSelected.Add(val, 1);
                }
            }
        }

        /// <summary>
        /// Refills the focused combo with the placeholder plus each field that is either its own
        /// current choice or not chosen in another combo, so one field cannot be mapped to two
        /// columns. With fields 0 to 3, others holding 1 and 3 and this combo holding 2, the list
        /// shows the placeholder, 0 and 2.
        /// </summary>
        private void FieldGotFocus(object sender, EventArgs e)
        {
            UIComboBox cbo = (UIComboBox)sender;
            if (cbo.SelectedIndex < 0)
                return;
            var val = cbo.Items[cbo.SelectedIndex].Value;
            cbo.Items.Clear();
            cbo.Items.Add(modGlobal.RM.GetString("Import4"), -1);
            for (int i = 0; i <= pImportFields.Count - 1; i++)
            {
                if (Convert.ToInt32(val) == i || !HashSelected.Contains(i))
                    cbo.Items.Add(pImportFields[i].Displayname, i);
            }
            // The flag keeps the reselection after the refill from triggering a HashSelected
            // rebuild.
            SelectingItemFlag = true;
            cbo.SelectedItem = cbo.Items[val];
            SelectingItemFlag = false;
        }

        /// <summary>
        /// Enter opens the drop-down instead of being passed on to the form.
        /// </summary>
        private void FieldKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                UIComboBox cbo = (UIComboBox)sender;
                cbo.DroppedDown = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the open-table button by source type; types not listed here leave it as it was.
        /// Then enables the record buttons from pPosition.
        /// </summary>
        private void EnableControls()
        {
            switch (pUDB.dbType)
            {
                case UniversalDB.DBFTypes.DBFTypeUnknown:
                    {
                        cmdOpenTable.Enabled = false;
                        break;
                    }

                case UniversalDB.DBFTypes.DBFTypeAccess:
                    {
                        cmdOpenTable.Enabled = true;
                        break;
                    }

                case UniversalDB.DBFTypes.DBFTypeExcel:
                    {
                        cmdOpenTable.Enabled = true;
                        break;
                    }

                case UniversalDB.DBFTypes.DBFTypeMSSqlServer:
                    {
                        cmdOpenTable.Enabled = true;
                        break;
                    }

                case UniversalDB.DBFTypes.DBFTypeText:
                    {
                        cmdOpenTable.Enabled = false;
                        break;
                    }

                case UniversalDB.DBFTypes.DBFTypeWAB:
                    {
                        cmdOpenTable.Enabled = false;
                        break;
                    }

                case UniversalDB.DBFTypes.DBFTypeOutlook:
                    {
                        cmdOpenTable.Enabled = false;
                        break;
                    }

                case UniversalDB.DBFTypes.DBFTypeDatalink:
                    {
                        cmdOpenTable.Enabled = true;
                        break;
                    }
            }
            // First/previous need a position after the caption view; last/next need one before the
            // last row. With 3 rows at position 2 only first and previous are enabled; with no
            // rows, -1 < -1 fails and all four are disabled.
            cmdFirstRecord.Enabled = pPosition > -1;
            cmdPreviousRecord.Enabled = cmdFirstRecord.Enabled;
            cmdLastRecord.Enabled = pPosition < pRecordCount - 1;
            cmdNextRecord.Enabled = cmdLastRecord.Enabled;
        }

        /// <summary>
        /// Going to the first position means the caption view at -1, not row 0.
        /// </summary>
        private void cmdFirstRecord_Click(System.Object sender, EventArgs e)
        {
            pPosition = -1;
            FillData();
        }

        private void cmdPreviousRecord_Click(System.Object sender, EventArgs e)
        {
            if (pPosition > -1)
            {
                pPosition -= 1;
                FillData();
            }
        }

        private void cmdNextRecord_Click(System.Object sender, EventArgs e)
        {
            if (pPosition < pRecordCount - 1)
            {
                pPosition += 1;
                FillData();
            }
        }

        private void cmdLastRecord_Click(System.Object sender, EventArgs e)
        {
            // With no rows this yields -1, the caption view.
            pPosition = pRecordCount - 1;
            FillData();
        }

        #endregion
        #region public methods

        /// <summary>
        /// pImportFields is read whenever a column combo gains focus and whenever a mapping is
        /// applied, so the field list must be in place before those happen.
        /// </summary>
        public void ClearDBFields()
        {
            pImportFields.Clear();
        }

        public void AddDBField(string Fieldname, string Displayname, bool Required)
        {
            pImportFields.Add(Fieldname, Displayname, Required);
        }

        #endregion

        /// <summary>
        /// Same Enter behaviour as FieldKeyDown, for the source type combo.
        /// </summary>
        private void cboDBMS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cboDBMS.DroppedDown = true;
                e.Handled = true;
            }
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_DBImport);
        }

        private void cmdSaveMapping_Click(System.Object sender, EventArgs e)
        {
            SaveMapping("");
        }

        /// <summary>
        /// Validates first, which also stores the current assignments in pImportFields, then writes
        /// them to an INI file; an empty name asks for one with a save dialog. Returns false on
        /// invalid input, a cancelled dialog or a file that cannot be deleted.
        /// </summary>
        protected bool SaveMapping(string FName)
        {
            if (!IsValid())
                return false;
            if (FName == "")
            {
                var dlg = new SaveFileDialog();
                dlg.Title = modGlobal.RM.GetString("Import8");
                dlg.InitialDirectory = modGlobal.Project.ProfileDir;
                dlg.Filter = modGlobal.RM.GetString("Import9");
                dlg.FilterIndex = 1;
                dlg.DefaultExt = "imp";
                dlg.FileName = "";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    dlg.Dispose();
                    return false;
                }
                FName = dlg.FileName;
                dlg.Dispose();
            }
            // An existing file is removed first so keys of fields no longer assigned are not left
            // over in the Fields section.
            if (modHelperFunctions.FileExists(FName))
            {
                try
                {
                    File.Delete(FName);
                }
                catch (Exception ex)
                {
                    modGlobal.ErrMsgBox(string.Format(modGlobal.RM.GetString("Import10"), FName) + "\r" + "\n" + ex.Message);
                    return false;
                }
            }
            var ini = new clsINIFile();
            ini.Filename = FName;
            // LoadMapping accepts only files whose version is "5", and compares DBType as the
            // enum's string form with the open source.
            ini.INIWrite("Common", "Version", "5");
            ini.INIWrite("Common", "DBType", pUDB.dbType.ToString());
            ini.INIWrite("Common", "DBName", pUDB.dbName);
            ini.INIWrite("Common", "Tablename", pUDB.Tablename);
            ImportFieldEntry i;
            foreach (ImportFieldEntry i_loopVariable in pImportFields)
            {
                i = i_loopVariable;
                if (i.assigned)
                {
                    // Each key is the internal field name and each value the chosen source column
                    // name.
                    ini.INIWrite("Fields", i.Fieldname, i.AssignedField);
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the assignments held in pImportFields in the column combos and rebuilds
        /// HashSelected to match them.
        /// </summary>
        public void SetCombosByImportMap()
        {
            // All combos are first reset to the placeholder alone with the flag set, so no handler
            // runs during the reset.
            SelectingItemFlag = true;

            // alte Werte löschen
            int i;
            for (i = 0; i <= PanelFields.Controls.Count - 1; i++)
            {    // für alle Felder
                if (PanelFields.Controls[i].GetType().FullName == "Janus.Windows.EditControls.UIComboBox")
                {
                    UIComboBox cbo = (UIComboBox)PanelFields.Controls[i];
                    cbo.Items.Clear();
                    cbo.Items.Add(modGlobal.RM.GetString("Import4"), -1);
                    cbo.SelectedItem = cbo.Items[0];
                }
            }
            SelectingItemFlag = false;

            // die Comboboxen der Felder auf die im Profil gespeicherten Felder setzen
            HashSelected.Clear();
            int pos;
            string S;
            for (i = 0; i <= pImportFields.Count - 1; i++)
            {
                var f = pImportFields[i];
                if (f.assigned)
                {
                    try
                    {
                        // An assigned field whose column is not in the first table is skipped, so
                        // it stays unselected although its assignment is kept until IsValid
                        // rebuilds the assignments.
                        if (!pUDB.DS.Tables[0].Columns.Contains(f.AssignedField))
                        {
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }

                pos = 0;
                SelectingItemFlag = true;
                for (int j = 0; j <= PanelFields.Controls.Count - 1; j++)
                {
                    if (PanelFields.Controls[j].GetType().FullName == "Janus.Windows.EditControls.UIComboBox")
                    {
                        UIComboBox cbo = (UIComboBox)PanelFields.Controls[j];
                        try
                        {
                            S = pUDB.DS.Tables[0].Columns[pos].ColumnName;
                        }
                        catch (Exception)
                        {
                            S = "";
                        }
                        // Column names are compared case-insensitively; on a match the field's
                        // display name item (value i) is added if missing and selected, and i is
                        // marked as used.
                        if (S.ToUpper() == f.AssignedField.ToUpper())
                        {
                            UIComboBoxItem item;
                            if (cbo.Items[f.Displayname] == null)
                                item = cbo.Items.Add(f.Displayname, i);
                            else
                                item = cbo.Items[f.Displayname];
                            cbo.SelectedItem = item;
                            HashSelected.Add(i, 1);
                        }
                        pos += 1;
                    }
                }
                SelectingItemFlag = false;
            }
            Update();
        }

        private void cmdLoadMapping_Click(System.Object sender, EventArgs e)
        {
            LoadMapping("", true);
        }

        /// <summary>
        /// Reads a mapping file, named by FName or picked in an open dialog, and returns true only
        /// after it has been applied. The version must be "5" and DBType must equal the open
        /// source's type, or it returns false; messages appear only when ShowErrors is set.
        /// </summary>
        public bool LoadMapping(string FName, bool ShowErrors)
        {
            bool blankFile = FName.Length == 0;
            if (FName == "")
            {
                var dlg = new OpenFileDialog();
                dlg.Title = modGlobal.RM.GetString("Import11");
                dlg.InitialDirectory = modGlobal.Project.ProfileDir;
                dlg.Filter = modGlobal.RM.GetString("Import9");
                dlg.FilterIndex = 1;
                dlg.FileName = "";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    dlg.Dispose();
                    return false;
                }
                FName = dlg.FileName;
                dlg.Dispose();
            }

            var ini = new clsINIFile();
            ini.Filename = FName;
            string S = ini.INIRead("Common", "Version");
            if (S != "5")
            {
                if (ShowErrors)
                {
                    modGlobal.ErrMsgBox(modGlobal.RM.GetString("Import12"));
                }
                return false;
            }
            bool lok = true;
            S = ini.INIRead("Common", "DBType", "");
            if (S != pUDB.dbType.ToString())
                lok = false;
            if (!lok)
            {
                // The type mismatch message also needs a name to have been passed in; a file
                // picked through the dialog fails this check without a message.
                if (ShowErrors && !blankFile)
                {
                    modGlobal.ErrMsgBox(modGlobal.RM.GetString("Import13"));
                }
                return false;
            }
            // Each field takes the column stored under its internal name when that column exists
            // in the first table; missing or empty entries clear the assignment, so a file never
            // leaves an older assignment in place.
            foreach (ImportFieldEntry f in pImportFields)
            {
                S = ini.INIRead("Fields", f.Fieldname, "");
                if (S == "")
                {
                    f.assigned = false;
                    f.AssignedField = "";
                }
                else if (ColumnExists(S))
                {
                    f.assigned = true;
                    f.AssignedField = S;
                }
                else
                {
                    f.assigned = false;
                    f.AssignedField = "";
                }
            }
            SetCombosByImportMap();
            return true;
        }

        /// <summary>
        /// prueft ob in der DB der Tabelle die Spalte existiert
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        private bool ColumnExists(string ColumnName)
        {
            if (ReferenceEquals(pUDB.DS, null))
                return false;
            if (pUDB.DS.Tables.Count == 0)
                return false;
            ColumnName = ColumnName.ToUpper();
            for (int i = 0; i <= pUDB.DS.Tables[0].Columns.Count - 1; i++)
            {
                if (pUDB.DS.Tables[0].Columns[i].ColumnName.ToUpper() == ColumnName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fixed mapping used for Outlook sources: each call pairs an internal field name with a
        /// column name; SetCombosByImportMap then shows only the pairs whose column exists.
        /// </summary>
        private void LoadOutlookMapping()
        {
            pImportFields.AssignField("EMail", "Email");
            pImportFields.AssignField("Title", "Title");
            pImportFields.AssignField("FirstName", "FirstName");
            pImportFields.AssignField("SecondName", "MiddleName");
            pImportFields.AssignField("LastName", "LastName");
            pImportFields.AssignField("NickName", "NickName");
            pImportFields.AssignField("DisplayName", "DisplayName");
            pImportFields.AssignField("Private_Country", "HomeAddressCountry");
            pImportFields.AssignField("Private_State", "HomeAddressState");
            pImportFields.AssignField("Private_PostalCode", "HomeAddressPostalCode");
            pImportFields.AssignField("Private_City", "HomeAddressCity");
            pImportFields.AssignField("Private_Street", "HomeAddressStreet");
            pImportFields.AssignField("Private_Phone", "HomeTelephoneNumber");
            pImportFields.AssignField("Private_Fax", "HomeFaxNumber");
            pImportFields.AssignField("Private_Mobile", "MobileTelephoneNumber");
            pImportFields.AssignField("Private_Homepage", "PersonalHomePage");
            pImportFields.AssignField("Business_Company", "CompanyName");
            pImportFields.AssignField("Business_Title", "JobTitle");
            pImportFields.AssignField("Business_Department", "Department");
            pImportFields.AssignField("Business_Office", "OfficeLocation");
            pImportFields.AssignField("Business_Country", "BusinessAddressCountry");
            pImportFields.AssignField("Business_State", "BusinessAddressState");
            pImportFields.AssignField("Business_PostalCode", "BusinessAddressPostalCode");
            pImportFields.AssignField("Business_City", "BusinessAddressCity");
            pImportFields.AssignField("Business_Street", "BusinessAddressStreet");
            pImportFields.AssignField("Business_Phone", "BusinessTelephoneNumber");
            pImportFields.AssignField("Business_Fax", "BusinessFaxNumber");
            pImportFields.AssignField("Business_Pager", "PagerNumber");
            pImportFields.AssignField("Business_Homepage", "BusinessHomePage");
            pImportFields.AssignField("Birthday", "Birthday");
            pImportFields.AssignField("Wedding_Day", "Anniversary");
            pImportFields.AssignField("User1", "User1");
            pImportFields.AssignField("User2", "User2");
            pImportFields.AssignField("User3", "User3");
            pImportFields.AssignField("User4", "User4");
            pImportFields.AssignField("Gender", "Gender");
            pImportFields.AssignField("Gruppe", "Folder");
            SetCombosByImportMap();
        }

        /// <summary>
        /// Fixed mapping used for WAB sources, applied the same way as the Outlook one.
        /// </summary>
        private void LoadWabMapping()
        {
            pImportFields.AssignField("EMail", "Email");
            pImportFields.AssignField("Title", "Title");
            pImportFields.AssignField("FirstName", "FirstName");
            pImportFields.AssignField("SecondName", "SecondName");
            pImportFields.AssignField("LastName", "LastName");
            pImportFields.AssignField("NickName", "NickName");
            pImportFields.AssignField("DisplayName", "DisplayName");
            pImportFields.AssignField("Private_Country", "PrivateCountry");
            pImportFields.AssignField("Private_State", "PrivateState");
            pImportFields.AssignField("Private_PostalCode", "PrivatePostalCode");
            pImportFields.AssignField("Private_City", "PrivateCity");
            pImportFields.AssignField("Private_Street", "PrivateStreet");
            pImportFields.AssignField("Private_Phone", "PrivatePhone");
            pImportFields.AssignField("Private_Fax", "PrivateFax");
            pImportFields.AssignField("Private_Mobile", "PrivateMobile");
            pImportFields.AssignField("Private_Homepage", "PrivateHomepage");
            pImportFields.AssignField("Business_Company", "CompanyName");
            pImportFields.AssignField("Business_Title", "BusinessTitle");
            pImportFields.AssignField("Business_Department", "BusinessDepartment");
            pImportFields.AssignField("Business_Office", "BusinessOffice");
            pImportFields.AssignField("Business_Country", "BusinessCountry");
            pImportFields.AssignField("Business_State", "BusinessState");
            pImportFields.AssignField("Business_PostalCode", "BusinessPostalCode");
            pImportFields.AssignField("Business_City", "BusinessCity");
            pImportFields.AssignField("Business_Street", "BusinessStreet");
            pImportFields.AssignField("Business_Phone", "BusinessPhone");
            pImportFields.AssignField("Business_Fax", "BusinessFax");
            pImportFields.AssignField("Business_Pager", "BusinessPager");
            pImportFields.AssignField("Business_Homepage", "BusinessHomepage");
            pImportFields.AssignField("Birthday", "Birhday");
            pImportFields.AssignField("Comment", "Comment");
            pImportFields.AssignField("Default_Address_Index", "DefaultAddressIndex");
            pImportFields.AssignField("Gender", "Gender");
            SetCombosByImportMap();
        }

        /// <summary>
        /// Maps each field to a column of the same name, then points Gender and Gruppe at their own
        /// columns.
        /// </summary>
        private void LoadBulkMailer3Mapping()
        {
            ImportFieldEntry f;
            foreach (ImportFieldEntry f_loopVariable in pImportFields)
            {
                f = f_loopVariable;
                pImportFields.AssignField(f.Fieldname, f.Fieldname);
            }
            pImportFields.AssignField("Gender", "Gender");
            pImportFields.AssignField("Gruppe", "GroupStr");
            SetCombosByImportMap();
        }

        /// <summary>
        /// Fixed mapping used for SharePoint sources, applied the same way as the Outlook one.
        /// </summary>
        private void LoadSharePointMapping()
        {
            /*
            * EMail;Folder;FirstName;LastName;DisplayName;Company;JobTitle;WorkPhone;HomePhone;CellPhone;
            * WorkFax;WorkAddress;WorkCity;WorkState;WorkZip;WorkCountry;WebPage;Comments
            */
            pImportFields.AssignField("EMail", "Email");
            pImportFields.AssignField("Gruppe", "List");
            pImportFields.AssignField("FirstName", "FirstName");
            pImportFields.AssignField("LastName", "LastName");
            pImportFields.AssignField("DisplayName", "DisplayName");
            pImportFields.AssignField("Business_Company", "Company");
            pImportFields.AssignField("Business_Title", "JobTitle");
            pImportFields.AssignField("Business_Phone", "WorkPhone");
            pImportFields.AssignField("Private_Phone", "HomePhone");
            pImportFields.AssignField("Private_Mobile", "CellPhone");
            pImportFields.AssignField("Business_Fax", "WorkFax");
            pImportFields.AssignField("Business_Street", "WorkAddress");
            pImportFields.AssignField("Business_City", "WorkCity");
            pImportFields.AssignField("Business_State", "WorkState");
            pImportFields.AssignField("Business_PostalCode", "WorkZip");
            pImportFields.AssignField("Business_Country", "WorkCountry");
            pImportFields.AssignField("Business_Homepage", "WebPage");
            pImportFields.AssignField("Comment", "Comments");
            SetCombosByImportMap();
        }
    }
}
