using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using KS.Common;
using KS.VisualStyles;

namespace BulkMailer
{
    public class frmCompileProgress : VistaWindow
    {
        #region DisposeOrphaned
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveStyles();
                if (components is object) components.Dispose();
            }
            if (disposing)
            {
                if (DataReader is not null)
                {
                    DataReader.Dispose();
                    DataReader = null;
                }
                if (cAnrede is not null)
                {
                    cAnrede.Dispose();
                    cAnrede = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region BCCMail
        private class BCCMail
        {
            public bool bSet;
            public List<string> BCCList = new();
            public string Betreff = "";
            public string Nachricht = "";
            public string Plaintext = "";
            public List<string> vAttachments;
            public int MessageType;
        }
        private BCCMail BCCHTML = new();
        private BCCMail BCCText = new();
        #endregion

        private IContainer components;
        internal Label lblETA;
        internal Label lblTitle1;
        internal Label lblTitle2;
        internal UIButton cmdCancel;
        internal UIProgressBar ProgressBar1;
        internal Timer Timer1;
        private TableLayoutPanel tableLayoutPanel1;

        private clsGridRowEnumerator EnuReader;
        private OleDbDataReader DataReader;
        private clsAnrede cAnrede;
        private clsOutbox cOutbox;
        private clsScriptEngine cScripting = new();
        private int LastError;
        private DateTime ETAStartTime;
        private bool bActivated;
        private bool bRunning;
        private bool bCleaningUp;
        private string LastErrorDescription = string.Empty;


        public string Mailing;
        public int MailingID;
        public string Betreff;
        public int MessageType;
        public string Nachricht;
        public string PlainText;
        public bool bCustomPlaintext;
        public List<string> Attachments = new();
        public clsGridRowEnumerator.GridReaderModes RecordSelection;
        public bool NurMarkierung;
        public bool BCC;
        private Dictionary<string, byte> DupeHash;
        private int ValidCount, EmptyCount;
        private int DupeCount;
        public bool bCancel;
        public string TempGUID;
        public string BCCName;
        public bool bEDBRequeried;
        public bool KeineDubletten;
        public bool EnablePreferences;
        public frmCompileProgress()
        {
            InitializeComponent();
            bActivated = false;
            bRunning = false;
            ControlBox = false;
            cOutbox = new clsOutbox();
            cAnrede = new clsAnrede();
            DupeHash = new Dictionary<string, byte>();
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(frmCompileProgress));
            ProgressBar1 = new UIProgressBar();
            lblETA = new Label();
            lblTitle1 = new Label();
            lblTitle2 = new Label();
            cmdCancel = new UIButton();
            Timer1 = new Timer(components);
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ProgressBar1
            // 
            resources.ApplyResources(ProgressBar1, "ProgressBar1");
            tableLayoutPanel1.SetColumnSpan(ProgressBar1, 2);
            ProgressBar1.Name = "ProgressBar1";
            ProgressBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // lblETA
            // 
            resources.ApplyResources(lblETA, "lblETA");
            lblETA.Name = "lblETA";
            lblETA.UseMnemonic = false;
            // 
            // lblTitle1
            // 
            resources.ApplyResources(lblTitle1, "lblTitle1");
            tableLayoutPanel1.SetColumnSpan(lblTitle1, 2);
            lblTitle1.Name = "lblTitle1";
            lblTitle1.UseMnemonic = false;
            // 
            // lblTitle2
            // 
            resources.ApplyResources(lblTitle2, "lblTitle2");
            tableLayoutPanel1.SetColumnSpan(lblTitle2, 2);
            lblTitle2.Name = "lblTitle2";
            lblTitle2.UseMnemonic = false;
            // 
            // cmdCancel
            // 
            resources.ApplyResources(cmdCancel, "cmdCancel");
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Name = "cmdCancel";
            cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // 
            // Timer1
            // 
            Timer1.Tick += new EventHandler(Timer1_Tick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(lblTitle1, 0, 0);
            tableLayoutPanel1.Controls.Add(cmdCancel, 1, 3);
            tableLayoutPanel1.Controls.Add(lblTitle2, 0, 1);
            tableLayoutPanel1.Controls.Add(lblETA, 0, 3);
            tableLayoutPanel1.Controls.Add(ProgressBar1, 0, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // frmCompileProgress
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCompileProgress";
            ShowInTaskbar = false;
            Activated += new EventHandler(frmCompileProgress_Activated);
            Closing += new CancelEventHandler(frmCompileProgress_Closing);
            Load += new EventHandler(frmCompileProgress_Load);
            KeyDown += new KeyEventHandler(frmCompileProgress_KeyDown);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        private void frmCompileProgress_Load(object sender, EventArgs e)
        {
            if (BCC)
            {
                this.Text = BulkMailer.Properties.Resources.CPS1;
            }
            else
            {
                this.Text = BulkMailer.Properties.Resources.CPS2;
            }
        }

        private void frmCompileProgress_Activated(object sender, EventArgs e)
        {
            if (!bActivated)
            {
                bActivated = true;
                Timer1.Interval = 250;
                Timer1.Enabled = true;
            }
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            Timer1.Enabled = false;
            Execute();
        }

        private bool qryUnload()
        {
            return Program.QuestionMsgBox(BulkMailer.Properties.Resources.CPS3) == DialogResult.Yes;
        }


        // Query the next message
        // This function has assumption. The GridEX DataSource (and DataSet) must not be changed
        // otherwise the previous DataRow (EnuReader) will be invalid.
        private DataRow GetNextRow()
        {
            if (EnuReader is object)
            {
                if (!EnuReader.EOF)
                    return EnuReader.Read();
                else
                    return null;
            }
            else if (DataReader is object)
            {
                if (!DataReader.Read())
                    return null;
                var row = Program.fMainForm.ucAdressen1.grdAdressen.DS.Tables[0].NewRow();
                var rowValues = new object[DataReader.FieldCount];
                DataReader.GetValues(rowValues);
                row.ItemArray = rowValues;
                return row;
            }
            else
            {
                return null;
            }
        }

        public void Execute()
        {     //Ausführung des Kompiliervorgangs

            NativeMethods.PreventSleep();

            bRunning = true;
            bCancel = false;
            int i = 0, MaxCount = 0;
            string body, plaintext, strBetreff;
            List<string> vAttachmentsAdv = null;
            var m_Grid = Program.fMainForm.ucAdressen1.grdAdressen;
            int MessageTypeAdv;
            if (Program.bDBIntern)
            {
                switch (RecordSelection)
                {
                    case clsGridRowEnumerator.GridReaderModes.AllRecords:
                        {
                            MaxCount = KS.Common.ObjectExtensions.SafeInt(Program.AddressDB.ExecuteScalar("select count(id) from Adressen"));
                            DataReader = Program.AddressDB.ExecuteSQL("select * from Adressen");
                            break;
                        }
                    case clsGridRowEnumerator.GridReaderModes.VisibleRecords:
                        {
                            MaxCount = KS.Common.ObjectExtensions.SafeInt(Program.AddressDB.ExecuteScalar("select count(id) from Adressen" + Program.fMainForm.ucAdressen1.GetSQLWhere()));
                            DataReader = Program.AddressDB.ExecuteSQL(Program.fMainForm.ucAdressen1.GetSQL(false));
                            break;
                        }
                    case clsGridRowEnumerator.GridReaderModes.SelectedRecords:
                        {
                            EnuReader = new clsGridRowEnumerator();
                            EnuReader.InitRead(m_Grid, RecordSelection);
                            MaxCount = EnuReader.RecordCount;
                            break;
                        }
                }
            }
            else
            {
                EnuReader = new clsGridRowEnumerator();
                EnuReader.InitRead(m_Grid, RecordSelection);
                MaxCount = EnuReader.RecordCount;
            }

            ValidCount = 0;
            EmptyCount = 0;
            DupeCount = 0;

            ProgressBar1.Minimum = 0;
            ProgressBar1.Maximum = MaxCount;
            ProgressBar1.Value = 0;

            cAnrede.SetIntern(Program.bDBIntern);
            InitETA();

            DataRow dr = null;
            string cTitle1Format = BulkMailer.Properties.Resources.CPS4;
            while (!bCancel)
            {
                dr = GetNextRow();
                if (dr is null)
                    break;

                if (dr.RowState != DataRowState.Deleted)
                {
                    i++;
                    lblTitle1.Text = string.Format(cTitle1Format, i.ToString("n0"), MaxCount.ToString("n0"));
                    ProgressBar1.Value = i;
                    ShowETA();
                    cScripting.Reset();
                    cScripting.Subject = Betreff;
                    bool bSend_Internet_Encoding = false;
                    if (Program.bDBIntern & EnablePreferences)
                        bSend_Internet_Encoding = (KS.Common.ObjectExtensions.SafeInt(dr["Send_Internet_Encoding"]) == 1);
                    if (MessageType == 1) // Text only
                    {
                        MessageTypeAdv = 1;
                        cScripting.MessageType = MessageTypeAdv;
                        plaintext = "";
                        body = GetBody(Nachricht, ref dr, BCC);
                        if (cScripting.bCancel)
                            continue;
                        else if (cScripting.bError)
                        {
                            bCancel = true;
                            continue;
                        }

                        if (cScripting.MessageType > 0)
                            MessageTypeAdv = cScripting.MessageType;
                    }

                    // Simple Plaintext
                    //*************************
                    else if (bSend_Internet_Encoding)
                    {
                        MessageTypeAdv = 1;
                        cScripting.MessageType = MessageTypeAdv;
                        plaintext = "";
                        body = GetBody(PlainText, ref dr, BCC);
                        if (cScripting.bCancel)
                            continue;
                        else if (cScripting.bError)
                        {
                            bCancel = true;
                            continue;
                        }

                        if (cScripting.MessageType > 0)
                            MessageTypeAdv = cScripting.MessageType;
                    }

                    // Other MessageTypes  //**********************
                    else
                    {
                        MessageTypeAdv = MessageType;
                        cScripting.MessageType = MessageTypeAdv;
                        body = GetBody(Nachricht, ref dr, BCC);
                        if (cScripting.bCancel)
                            continue;
                        else if (cScripting.bError)
                        {
                            bCancel = true;
                            continue;
                        }

                        if (cScripting.MessageType > 0)
                            MessageTypeAdv = cScripting.MessageType;

                        // ***PLAINTEXT ALTERNATIVE***
                        //**************************
                        if (bCustomPlaintext)
                        {
                            plaintext = GetBody(PlainText, ref dr, BCC);
                            if (cScripting.bCancel)
                                continue;

                            if (cScripting.bError)
                            {
                                bCancel = true;
                                continue;
                            }
                        }
                        else
                            plaintext = "";
                    }

                    vAttachmentsAdv = new List<string>(Attachments);
                    foreach (string strNewAttachment in cScripting.Attachments)
                        vAttachmentsAdv.Add(strNewAttachment);
                    vAttachmentsAdv = GetAttachments(ref vAttachmentsAdv, ref dr, BCC);

                    strBetreff = cScripting.Subject;
                    strBetreff = GetBetreff(strBetreff, ref dr, BCC);

                    if (BCC)
                    {
                        if (MessageTypeAdv == 1)
                        {
                            if (!BCCText.bSet)
                            {
                                BCCText.MessageType = MessageTypeAdv;
                                BCCText.Betreff = strBetreff;
                                BCCText.Nachricht = body;
                                BCCText.Plaintext = plaintext;
                                BCCText.vAttachments = new List<string>(vAttachmentsAdv);
                            }
                        }
                        else if (!BCCHTML.bSet)
                        {
                            BCCHTML.MessageType = MessageTypeAdv;
                            BCCHTML.Betreff = strBetreff;
                            BCCHTML.Nachricht = body;
                            BCCHTML.Plaintext = plaintext;
                            BCCHTML.vAttachments = new List<string>(vAttachmentsAdv);
                        }
                    }

                    // Write the compiled message into the database
                    string strEMail = string.Empty;
                    string strDisplayName = string.Empty;
                    try
                    {
                        strEMail = GetEMail(ref dr);
                        strDisplayName = GetDisplayName(ref dr);
                    }
                    catch (Exception ex)
                    {
                        string sMessage = ex.Message;
                        if (!Program.bDBIntern)
                            sMessage += "\r\n\r\n" + BulkMailer.Properties.Resources.CPS11;
                        Program.ErrMsgBox(sMessage);
                        bCancel = true;
                        continue;
                    }



                    AppendMailToDBTempSQL(strEMail, strDisplayName, strBetreff, body, plaintext, ref vAttachmentsAdv, MessageTypeAdv, BCC);
                    if (LastError != 0)
                    {
                        bCancel = true;
                    }
                    else
                    {
                        BulkMailerHelpers.DoEvents();
                    }
                }
            }

            // Cancel
            if (bCancel)
            {
                DeleteTempRecords();
                bRunning = false;
                Close();
                return;
            }

            if (BCC)
            {
                if (BCCText.BCCList.Count > 0)
                {
                    AppendMailToDBTempSQL(Program.Project.optSender, "", BCCText.Betreff, BCCText.Nachricht, BCCText.Plaintext, ref BCCText.vAttachments, 1, BCC, true);
                }

                if (BCCHTML.BCCList.Count > 0)
                {
                    AppendMailToDBTempSQL(Program.Project.optSender, "", BCCHTML.Betreff, BCCHTML.Nachricht, BCCHTML.Plaintext, ref BCCHTML.vAttachments, BCCHTML.MessageType, BCC, true);
                }
            }

            bRunning = false;
            if (EmptyCount > 0 | DupeCount > 0)
            {
                string msg = ValidCount.ToString("n0") + BulkMailer.Properties.Resources.CPS6 + "\r\n\r\n";
                if (EmptyCount > 0)
                    msg += EmptyCount.ToString("n0") + BulkMailer.Properties.Resources.CPS7 + "\r\n";
                if (DupeCount > 0)
                    msg += DupeCount.ToString("n0") + BulkMailer.Properties.Resources.CPS8 + "\r\n";

                Program.InfoMsgBox(msg);
            }

            Close();
        }

        private void InitETA()
        {
            ETAStartTime = DateTime.Now;
        }

        private void ShowETA()
        {
            try
            {
                if (ProgressBar1.Value % 100 != 0)
                    return;

                double dblElapsedSecs = Strings.SecondsDiff(ETAStartTime, DateTime.Now);
                double dblRemainSecs = dblElapsedSecs * ProgressBar1.Maximum / ProgressBar1.Value - dblElapsedSecs;
                if (dblRemainSecs < 0d)
                    dblRemainSecs = 0d;

                {
                    lblETA.Text = "ETA: " + Strings.FormatSekunden2hms(dblRemainSecs);
                }
            }
            catch (Exception)
            {
            }
        }



        private bool MailExists(string strEmail)
        {
            var arrQuery = "select ID from Mails where (email='" + Strings.DoubleQuotes(strEmail) + "') AND (sent=False) AND ((TempGUID IS NULL) OR (TempGUID='" + Strings.DoubleQuotes(TempGUID) + "'))";
            return KS.Common.ObjectExtensions.SafeInt(Program.OutboxDB.ExecuteScalar(arrQuery)) != 0;
        }

        private string BCCList2String(ref List<string> List)
        {
            var sb = new StringBuilder();
            bool Last = false;
            foreach (string s in List)
            {
                if (Last)
                    sb.Append(";");
                sb.Append(s);
                Last = true;
            }

            return sb.ToString();
        }

        private void AppendMailToDBTempSQL(string strEMail, string strDisplayName,
                                           string strBetreff, string strBody, string strPlaintext,
                                           ref List<string> vAttachments, int MessageType, bool BCC, bool LastBCCMail = false)
        {
            LastError = 0;
            if (strEMail.Trim() == "")
            {
                EmptyCount += 1;
                return;
            }
            if (!LastBCCMail && KeineDubletten)
            {
                if (BCC)
                {
                    if (DupeHash.ContainsKey(strEMail))
                    {
                        DupeCount += 1;
                        return;
                    }
                }
                else if (MailExists(strEMail))
                {
                    DupeCount += 1;
                    return;
                }
            }

            if (strDisplayName.ToUpper() == strEMail.ToUpper())
                strDisplayName = "";
            lblTitle2.Text = strEMail;
            lblTitle2.Update();
            int ID;
            string strStoredBody, strStoredPlaintext;
            bool SaveMail = false;
            List<string> BCCAdv = null;
            if (BCC)
            {
                if (MessageType == 1)
                {
                    BCCAdv = BCCText.BCCList;
                }
                else
                {
                    BCCAdv = BCCHTML.BCCList;
                }

                if (LastBCCMail)
                {
                    SaveMail = true;
                    if (BCCAdv is object && BCCAdv.Count == 0)
                    {
                        return;
                    }
                }
                else
                {
                    ValidCount += 1;
                    BCCAdv.Add(strEMail);
                    if (!DupeHash.ContainsKey(strEMail))
                        DupeHash.Add(strEMail, 1);
                    if (Program.Project.optBCC <= 0)
                    {
                        SaveMail = false;
                    }
                    else
                    {
                        SaveMail = BCCAdv.Count % Program.Project.optBCC == 0;
                    }
                }
            }
            else
            {
                SaveMail = true;
                ValidCount += 1;
            }

            if (SaveMail)
            {
                string Email, DisplayName;
                if (BCC)
                {
                    Email = Program.Project.optSender;
                    DisplayName = BCCName;
                }
                else
                {
                    Email = strEMail;
                    DisplayName = strDisplayName;
                }

                bool HasAttachments = vAttachments.Count > 0;
                strStoredBody = cOutbox.StoreFile(strBody);
                if (cOutbox.LastError != 0)
                {
                    LastError = cOutbox.LastError;
                    LastErrorDescription = cOutbox.LastErrorDescription;
                    return;
                }
                strStoredPlaintext = "";
                if (!string.IsNullOrEmpty(strPlaintext))
                {
                    strStoredPlaintext = cOutbox.StoreFile(strPlaintext);
                    if (cOutbox.LastError != 0)
                    {
                        LastError = cOutbox.LastError;
                        LastErrorDescription = cOutbox.LastErrorDescription;
                        return;
                    }
                }

                var Mail = new BulkMailer.BL.OutboxMail(Program.OutboxDB);
                Mail.Mailing = Mailing;
                Mail.MailingID = MailingID;
                Mail.Email = Email;
                Mail.Name = DisplayName;
                Mail.Betreff = strBetreff;
                Mail.HasAttachments = HasAttachments;
                Mail.MessageType = Convert.ToInt32(MessageType);
                Mail.TempGUID = TempGUID;
                if (BCC)
                {
                    if (BCCAdv.Count > 0)
                    {
                        Mail.BCC = BCCList2String(ref BCCAdv);
                        Mail.BCCCount = BCCAdv.Count;
                        BCCAdv.Clear();
                    }
                }
                else
                {
                    Mail.BCC = "";
                    Mail.BCCCount = 0;
                }

                Mail.LastSent = null;
                Mail.SendCount = 0;
                Mail.LastError = null;
                Mail.EmailDomain = Strings.Email2Domain(Email);
                Mail.BodyFilePath = strStoredBody;
                Mail.PlaintextFilePath = strStoredPlaintext;
                Mail.Sent = false;
                try
                {
                    ID = Mail.InsertMail();
                }
                catch (Exception ex)
                {
                    Program.ErrMsgBox(ex.Message);
                    LastError = -1;
                    return;
                }
                finally
                {
                    Mail.Dispose();
                }

                if (vAttachments.Count > 0)
                {
                    using var Attachment = new BulkMailer.BL.OutboxAttachment(Program.OutboxDB);
                    foreach (string strAttachment in vAttachments)
                    {
                        Attachment.Reset();
                        Attachment.FileName = strAttachment;
                        Attachment.TempName = null;
                        Attachment.MailID = ID;
                        try
                        {
                            Attachment.InsertAttachment();
                        }
                        catch (Exception ex)
                        {
                            Program.ErrMsgBox(ex.Message);
                            LastError = -1;
                            return;
                        }
                    }
                }
            }
        }

        private string GetEMail(ref DataRow dr)
        {
            if (Program.bDBIntern)
            {
                return KS.Common.ObjectExtensions.SafeString(dr["EMail"]).Trim();
            }
            else
            {
                return KS.Common.ObjectExtensions.SafeString(dr[Program.DBEFields.EMail]).Trim();
            }
        }

        private string GetDisplayName(ref DataRow dr)
        {
            string arrResult = "";
            if (Program.bDBIntern)
            {
                arrResult = KS.Common.ObjectExtensions.SafeString(dr["DisplayName"]);
                if (arrResult == "")
                    arrResult = modBulkMailerHelpers.GetDisplayName(KS.Common.ObjectExtensions.SafeString(dr["Title"]), KS.Common.ObjectExtensions.SafeString(dr["FirstName"]), KS.Common.ObjectExtensions.SafeString(dr["SecondName"]), KS.Common.ObjectExtensions.SafeString(dr["LastName"]), KS.Common.ObjectExtensions.SafeString(dr["Business_Company"]));
            }
            else
            {
                if (Program.DBEFields.DisplayName != "")
                    arrResult = KS.Common.ObjectExtensions.SafeString(dr[Program.DBEFields.DisplayName]).Trim();
                if (arrResult == "")
                    arrResult = modBulkMailerHelpers.GetDisplayName(Program.DBEFields.Title != "" ? KS.Common.ObjectExtensions.SafeString(dr[Program.DBEFields.Title]).Trim() : "", Program.DBEFields.FirstName != "" ? KS.Common.ObjectExtensions.SafeString(dr[Program.DBEFields.FirstName]).Trim() : "", "", Program.DBEFields.LastName != "" ? KS.Common.ObjectExtensions.SafeString(dr[Program.DBEFields.LastName]).Trim() : "", Program.DBEFields.Company != "" ? KS.Common.ObjectExtensions.SafeString(dr[Program.DBEFields.Company]).Trim() : "");
            }

            return arrResult;
        }


        private string GetBetreff(string Betreff, ref DataRow dr, bool BCC)
        {
            if (BCC)
                return Betreff;
            if (Program.bDBIntern)
            {
                return cAnrede.GetNachricht(Betreff, KS.Common.ObjectExtensions.SafeInt(dr["Gruppe"], 1), KS.Common.ObjectExtensions.SafeInt(dr["Gender"]), ref dr);
            }
            else
            {
                return cAnrede.GetNachricht(Betreff, 0, 0, ref dr);
            }
        }

        private string GetBody(string Body, ref DataRow dr, bool BCC)
        {
            if (BCC)
                return Body;
            string arrResult = cScripting.ProcessScript(Body, ref dr);
            if (Program.bDBIntern)
            {
                arrResult = cAnrede.GetNachricht(arrResult, KS.Common.ObjectExtensions.SafeInt(dr["Gruppe"], 1), KS.Common.ObjectExtensions.SafeInt(dr["Gender"]), ref dr);
            }
            else
            {
                arrResult = cAnrede.GetNachricht(arrResult, 0, 0, ref dr);
            }

            return arrResult;
        }

        private List<string> GetAttachments(ref List<string> vAttachments, ref DataRow dr, bool BCC)
        {
            int Row;
            string Attachment;
            if (vAttachments.Count == 0)
                return vAttachments;
            if (BCC)
                return vAttachments;
            if (Program.bDBIntern)
            {
                for (Row = 0; Row <= vAttachments.Count - 1; Row++)
                {
                    Attachment = vAttachments[Row];
                    Attachment = cAnrede.GetNachricht(Attachment, KS.Common.ObjectExtensions.SafeInt(dr["Gruppe"], 1), KS.Common.ObjectExtensions.SafeInt(dr["Gender"]), ref dr);
                    vAttachments[Row] = Attachment;
                }
            }
            else
            {
                for (Row = 0; Row <= vAttachments.Count - 1; Row++)
                {
                    Attachment = vAttachments[Row];
                    Attachment = cAnrede.GetNachricht(Attachment, 0, 0, ref dr);
                    vAttachments[Row] = Attachment;
                }
            }
            return vAttachments;
        }

        private void frmCompileProgress_KeyDown(object sender, KeyEventArgs e)
        {
            if (bCleaningUp)
                return;
            if (e.KeyCode == Keys.Escape)
            {
                if (!qryUnload())
                    return;
                bRunning = false;
                bCancel = true;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            bRunning = false;
            bCancel = true;
        }

        private void frmCompileProgress_Closing(object sender, CancelEventArgs e)
        {
            if (bRunning)
            {
                e.Cancel = true;
                if (qryUnload())
                {
                    bCancel = true;
                }
            }

            NativeMethods.AllowSleep();
        }

        private void DeleteTempRecords()
        {
            bCleaningUp = true;

            {
                lblTitle1.Text = BulkMailer.Properties.Resources.CPS9;
                lblTitle1.Update();
                lblTitle2.Text = BulkMailer.Properties.Resources.CPS10;
                lblTitle2.Update();
                lblETA.Text = "";
                lblETA.Update();
                cmdCancel.Enabled = false;
            }

            int CurProgress = ProgressBar1.Value;
            string strSQL = "select BodyFilePath, PlaintextFilePath From Mails WHERE TempGUID='" + Strings.DoubleQuotes(TempGUID) + "';";
            int RowsDeleted = 0;
            int Progress;
            OleDbDataReader dr = null;
            try
            {
                dr = Program.OutboxDB.ExecuteSQL(strSQL);
                while (dr.Read())
                {
                    cOutbox.DeleteBody(KS.Common.ObjectExtensions.SafeString(dr["BodyFilePath"]));
                    cOutbox.DeleteBody(KS.Common.ObjectExtensions.SafeString(dr["PlaintextFilePath"]));
                    RowsDeleted += 1;
                    Progress = CurProgress - RowsDeleted;
                    if (Progress < 0)
                        Progress = 0;
                    ProgressBar1.Value = Progress;
                    if (RowsDeleted % 100 == 0)
                        BulkMailerHelpers.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                if (dr is not null)
                {
                    dr.Close();
                    dr.Dispose();
                }
            }

            try
            {
                cOutbox.CleanOutbox();
                strSQL = "DELETE * From Mails WHERE TempGUID='" + Strings.DoubleQuotes(TempGUID) + "';";
                Program.OutboxDB.ExecuteUpdateSQL(strSQL);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
        }
    }
}
