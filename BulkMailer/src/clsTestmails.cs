using System;
using KS.Common;
using BulkMailer.BL;

namespace BulkMailer
{
    /// <summary>
    /// Legt NumRecords Test-Mails an den eingestellten Absender direkt im Postausgang an (reiner
    /// Text MsgText, Betreff mit laufender Nummer).
    /// </summary>
    public class clsTestmails
    {
        public long NumRecords = 10;
        public string MsgText = "";

        public void CreateTestMails()
        {
            string Email = Program.Project.optSender.Trim();
            clsOutbox cOutbox = new clsOutbox();
            for (long i = 1; i <= NumRecords; i++)
            {
                // Each mail gets its own stored body file. If storing fails, the loop stops before
                // inserting a mail without a body, and mails already inserted stay in the outbox.
                string Body = cOutbox.StoreFile(MsgText);
                if (cOutbox.LastError != 0)
                {
                    Program.ErrMsgBox(cOutbox.LastErrorDescription);
                    return;
                }
                using (OutboxMail Mail = new OutboxMail(Program.OutboxDB))
                {
                    Mail.Mailing = "Test";
                    Mail.Email = Email;
                    Mail.Name = Program.Project.optSenderName;
                    // For example, "Test mail 3 of 10". If NumRecords is 0 or less, the loop runs
                    // no times and nothing is created.
                    Mail.Betreff = "Test mail " + i + " of " + NumRecords;
                    Mail.MessageType = 1;
                    Mail.HasAttachments = false;
                    Mail.BCCCount = 0;
                    Mail.SendCount = 0;
                    Mail.EmailDomain = Strings.Email2Domain(Email);
                    Mail.BodyFilePath = Body;
                    Mail.PlaintextFilePath = "";
                    Mail.Sent = false;
                    try
                    {
                        Mail.InsertMail();
                    }
                    catch (Exception ex)
                    {
                        // An insert failure also ends the whole run, not just this mail.
                        Program.ErrMsgBox(ex.Message);
                        return;
                    }
                }
            }
        }
    }
}
