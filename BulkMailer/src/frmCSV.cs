/*
 * Lets the user pick how a delimited text file is read and previews it. The form's first
 * activation starts a one-shot timer; its tick has the reader detect the file's delimiter, text
 * marker, header flag and ASCII flag, copies them into the combos and check boxes, and calls
 * UpdateData to show a 50-row preview. The test button and OK both work from the current control
 * values. Callers read the chosen settings through the read-only properties and check bOK.
 */
namespace BulkMailer
{
    using System;
    using System.Data;
    using Janus.Windows.GridEX;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.CSharp;
    using System.Windows.Forms;
    using Strings = KS.Common.Strings;

    public partial class frmCSV : Form
    {
        /// <summary>
        /// PercentDone is passed on unchanged from the reader by CSV_ProgressChange.
        /// </summary>
        public delegate void ProgressChangeEventHandler(int PercentDone);

        // Fields
        public bool bOK;
        /// <summary>
        /// Reset to false in Load; it makes the timer-driven detection run on the first activation
        /// only.
        /// </summary>
        private bool bActivated;
        /// <summary>
        /// Set from the reader's detected value in Timer1_Tick and from the combo or text box in
        /// UpdateData; an empty string means none was found or entered.
        /// </summary>
        public string strDelimiter;
        /// <summary>
        /// Created in Load, so GetDataset and UpdateData work only after the form has loaded.
        /// </summary>
        private clsCSVReader CSVReader;
        private string m_Filename;

        public string Filename
        {
            get
            {
                return this.m_Filename;
            }
            set
            {
                this.m_Filename = value;
            }
        }

        /// <summary>
        /// Returns the stored value, not the live combo selection, so a new choice shows up here
        /// only after UpdateData has run.
        /// </summary>
        public string Delimiter
        {
            get 
            {
                return this.strDelimiter;
            }
        }

        public string TextMarker
        {
            get
            {
                return this.GetTextMarker();
            }
        }

        /// <summary>
        /// Index 0 gives ".", index 1 gives ",", and any other index, including -1 for no
        /// selection, gives "".
        /// </summary>
        public string DezimalMarker
        {
            get
            {
                return this.GetDezimalMarker();
            }
        }

        public bool ConvertFromAscii
        {
            get
            {
                return this.chkASCII.Checked;
            }
        }

        public bool ColumnHeaders
        {
            get
            {
                return this.chkSkipFirstLine.Checked;
            }
        }

        // Methods
        private void frmCSV_Load(object sender, EventArgs e)
        {
            this.bOK = false;
            this.bActivated = false;
            this.CSVReader = new clsCSVReader();
            this.cboDelimiter.Items.Clear();
            this.cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVKomma"));
            this.cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVSemikolon"));
            this.cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVTabulator"));
            this.cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVPipe"));
            this.cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVOther"));
            // Index 1 is the semicolon entry; Timer1_Tick replaces this default with the detected
            // delimiter.
            this.cboDelimiter.SelectedIndex = 1;
            this.cboTextMarker.Items.Clear();
            this.cboTextMarker.Items.Add(modGlobal.RM.GetString("CSVNone"));
            // The spaces are only for display; GetTextMarker maps by index, so the item order must
            // match it.
            this.cboTextMarker.Items.Add(" \" ");
            this.cboTextMarker.Items.Add(" ' ");
            this.cboTextMarker.SelectedIndex = 1;
            this.cboDezimalMarker.Items.Clear();
            this.cboDezimalMarker.Items.Add(modGlobal.RM.GetString("CSVDot"));
            this.cboDezimalMarker.Items.Add(modGlobal.RM.GetString("CSVKomma"));
            this.cboDezimalMarker.SelectedIndex = 0;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Only this path sets bOK; closing through Cancel or the window leaves it false.
            this.bOK = true;
            base.Close();
        }

        private void frmCSV_Activated(object sender, EventArgs e)
        {
            if (!this.bActivated)
            {
                this.bActivated = true;
                this.Timer1.Enabled = true;
            }
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Turning the timer off first makes each arming produce a single tick.
            this.Timer1.Enabled = false;
            modGlobal.CursorWait();
            // After Open, the reader's Delimiter, TextMarker, ColumnHeaders and ConvertFromAscii
            // are read back into the controls below.
            this.CSVReader.Open(this.m_Filename, true, null);
            this.strDelimiter = this.CSVReader.Delimiter;
            // On this path the controls keep their Load defaults and no preview is loaded.
            if (this.strDelimiter == "")
            {
                modGlobal.CursorDefault();
                modGlobal.InfoMsgBox(modGlobal.RM.GetString("CSVDelimiterError"));
                return;
            }
            this.SetDelimiter();
            this.EnableDisabletxtDelimiter();
            this.SetTextMarker(Strings.GetSafeString(this.CSVReader.TextMarker));
            this.chkSkipFirstLine.Checked = this.CSVReader.ColumnHeaders;
            this.chkASCII.Checked = this.CSVReader.ConvertFromAscii;
            this.UpdateData();
            modGlobal.CursorDefault();
        }

        private void EnableDisabletxtDelimiter()
        {
            // Index 4 is the "other" entry, whose character comes from txtDelimiter.
            this.txtDelimiter.Enabled = this.cboDelimiter.SelectedIndex == 4;
        }

        private void SetTextMarker(string TM)
        {
            switch (TM)
            {
                // A marker matching none of these cases leaves the current selection unchanged.
                case "":
                    this.cboTextMarker.SelectedIndex = 0;
                    break;
                case "\"":
                    this.cboTextMarker.SelectedIndex = 1;
                    break;
                case "'":
                    this.cboTextMarker.SelectedIndex = 2;
                    break;
            }
        }

        private void SetDelimiter()
        {
            // With no filename, the selection is cleared to -1, so the EnableDisabletxtDelimiter
            // call also disables the text box.
            if (this.m_Filename == "")
            {
                this.cboDelimiter.SelectedIndex = -1;
                this.txtDelimiter.Text = "";
                this.cboDelimiter.Enabled = false;
                this.cmdTestDelimiter.Enabled = false;
                this.EnableDisabletxtDelimiter();
                return;
            }
            this.cboDelimiter.Enabled = true;
            this.cmdTestDelimiter.Enabled = true;
            switch (this.strDelimiter)
            {
                case ",":
                    this.cboDelimiter.SelectedIndex = 0;
                    break;
                case ";":
                    this.cboDelimiter.SelectedIndex = 1;
                    break;
                case "\t":
                    this.cboDelimiter.SelectedIndex = 2;
                    break;
                case "|":
                    this.cboDelimiter.SelectedIndex = 3;
                    break;
                // For example, a detected "#" selects index 4 and puts "#" into txtDelimiter;
                // UpdateData later takes only its first character.
                default:
                    this.cboDelimiter.SelectedIndex = 4;
                    this.txtDelimiter.Text = this.strDelimiter;
                    break;
            }
            this.EnableDisabletxtDelimiter();
        }

        public void SetGRDDataset(ref DataSet NewDS )
        {
            if (NewDS == null)
            {

                return;
            }

            // The grid is unbound and its columns are cleared first, so RetrieveStructure builds
            // the columns only from the new table.
            this.GRD.DataSource = null;
            if (this.GRD.RootTable != null)
            {
                this.GRD.RootTable.Columns.Clear();
            }
            // Only the first table of the dataset is shown.
            this.GRD.DataSource = NewDS.Tables[0].DefaultView;
            this.GRD.RetrieveStructure(false);
            this.GRD.Refetch();

            if (this.GRD.Tables.Count == 0)
            {
                return;
            }

            // Every column is made selectable one cell at a time.
            foreach (GridEXColumn c in GRD.RootTable.Columns)
            {
                var _obj = c;
                _obj.Selectable = true;
                _obj.SelectableCells = SelectableCells.SingleCell;
            }
        }

        private void cmdTestDelimiter_Click(object sender, EventArgs e)
        {
            this.UpdateData();
        }

        private void cboDelimiter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.EnableDisabletxtDelimiter();
        }

        /// <summary>
        /// Passes the reader's progress on to this form's ProgressChange subscribers. GetDataset
        /// subscribes it only when MaxRecords is 0 or less, so 50-row previews raise no progress.
        /// </summary>
        private void CSV_ProgressChange(int PercentDone)
        {
            if (this.ProgressChangeEvent != null)
            {
                this.ProgressChangeEvent(PercentDone);
            }
        }
    }
}
