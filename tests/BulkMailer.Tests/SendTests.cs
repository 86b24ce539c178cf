using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BulkMailer.Tests
{
    // Compile, send and the send log, driven through frmMain's commands; mails go to aiosmtpd on 127.0.0.1.
    public class SendTests
    {
        /// <summary>
        /// Controls and handlers of the forms are mostly non-public fields and methods.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// The server writes each mail it receives here as an .eml file.
        /// </summary>
        static readonly string Received = Path.Combine(App.Home, "smtp");
        /// <summary>
        /// Started once and shared by all tests; killed when the process exits.
        /// </summary>
        static Process server;

        /// <summary>
        /// Touching App.Main makes sure the main window exists before any test step.
        /// </summary>
        public SendTests() { _ = App.Main; }

        /// <summary>
        /// Calls an event handler of frmMain by name with a null sender and null arguments; until
        /// bounds the wait.
        /// </summary>
        static System.Collections.Generic.List<string> Cmd(string handler, Action<Form> answer, Func<bool> until = null) =>
            App.Ui(() => typeof(frmMain).GetMethod(handler, Any).Invoke(App.Main, new object[] { null, null }), answer, until: until);

        static T Ctl<T>(object f, string name) => (T)f.GetType().GetField(name, Any).GetValue(f);

        /// <summary>
        /// PerformClick runs on the control's UI thread through Invoke.
        /// </summary>
        static void Click(Form f, string button) => Ctl<Control>(f, button).Invoke((Action)(() => ((IButtonControl)Ctl<Control>(f, button)).PerformClick()));

        static int Count(BL.clsAccessDatabse db, string sql, params object[] values) => Convert.ToInt32(App.Sql(db, sql, values));

        // Empties the outbox and the address table, then adds one address per mail (first name from the part before '@').
        static void Addresses(params string[] mails)
        {
            App.Sql(Program.OutboxDB, "DELETE FROM Mails");
            App.Sql(Program.AddressDB, "DELETE FROM Adressen");
            // No selection is left behind, so the compile takes all addresses.
            App.Ui(() => App.Main.ucAdressen1.grdAdressen.GRD.SelectedItems.Clear());
            // A non-empty mail must have '@' after its first character. "anna@x" gives "Anna", and
            // "fritz@@x" gives "Fritz". An empty mail gets first name "Ohne".
            foreach (string mail in mails)
                App.Sql(Program.AddressDB, "INSERT INTO Adressen (FirstName, LastName, EMail, Gruppe, Auswahl, Status, Gender) SELECT ?, 'Muster', ?, MIN(ID), 0, 0, 1 FROM Gruppen",
                    mail == "" ? "Ohne" : char.ToUpper(mail[0]) + mail.Substring(1, mail.IndexOf('@') - 1), mail);
        }

        // Compiles the current mailing into the outbox as a user does it (compile dialog, progress, preview, "to the outbox"),
        // once the preview shows the first mail.
        static System.Collections.Generic.List<string> Compile(string subject, Action<frmCompileMailing> options = null)
        {
            frmMain main = App.Main;
            // Requery makes the grid show the addresses inserted just before.
            App.Ui(() => { main.ucAdressen1.Requery(); main.ucSubject1.txtSubject.Text = subject; });
            bool done = false;
            return Cmd("mnuMailingGenerieren_Click", f =>
            {
                if (f is frmCompileMailing c) { options?.Invoke(c); Click(f, "cmdOK"); }
                else if (f is frmCompilePreview && Ctl<ucSubject>(f, "ucSubject1").Subject != "") { Click(f, "cmdSendMail"); done = true; }
            }, () => done);
        }

        // The SMTP server of the options: aiosmtpd on a free port of 127.0.0.1 (STARTTLS offered, no login).
        static void Server()
        {
            if (server == null)
            {
                // Port 0 lets the system pick a free port; the listener is closed again so the
                // server can bind it.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                int port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                Directory.CreateDirectory(Received);
                string cert = Path.Combine(App.Home, "cert.pem"), key = Path.Combine(App.Home, "key.pem");
                // A self-signed certificate valid for one day, for STARTTLS.
                Process.Start("openssl", $"req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=localhost -keyout {key} -out {cert}").WaitForExit();
                server = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"{Here()}/smtpserver.py {port} {Received} {cert} {key} test geheim") { UseShellExecute = false });
                // Waits until the server accepts connections before the options point at it.
                App.Wait(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill();
                App.Ui(() =>
                {
                    Program.Project.optSMTPServer = "127.0.0.1";
                    Program.Project.optSMTPPort = port.ToString();
                    Program.Project.optSMTPAuth = false;
                    Program.Project.optSmtpEncryption = KS.Common.EncryptionMethods.None;
                    Program.Project.optSmtpTimeout = 10;
                    Program.Project.optSender = "absender@example.org";
                    Program.Project.optSenderName = "Absender";
                });
            }
        }

        /// <summary>
        /// CallerFilePath gives this source file's folder, where smtpserver.py lies.
        /// </summary>
        static string Here([System.Runtime.CompilerServices.CallerFilePath] string file = "") => Path.GetDirectoryName(file);

        // Sends the outbox with frmSendMail as frmMain.SendMail does once the PIN check has passed; returns the received mails.
        static string[] Send(bool immediate = false)
        {
            frmMain main = App.Main;
            // Clears earlier mails so only this send is counted.
            foreach (string f in Directory.GetFiles(Received)) File.Delete(f);
            bool started = false, ran = false;
            App.Ui(() =>
            {
                // frmSendMail sends the outbox grid's selection: the user selects all mails.
                main.ucOutbox1.grdOutbox.Requery();
                main.ucOutbox1.grdOutbox.SelectAll();
                main.ucExclude1.UpdateData();
                using (var f = new frmSendMail { SendImmediate = immediate }) f.ShowDialog(main);
            }, f =>
            {
                if (!(f is frmSendMail s)) return;
                // Without immediate, the first visit clicks Start. With immediate, the dialog
                // starts by itself and ran is set only once m_Running is seen.
                if (!started) { started = true; if (!immediate) { Click(s, "cmdStart"); ran = true; } }
                else if (Ctl<bool>(s, "m_Running")) ran = true;
                else if (ran && Ctl<Control>(s, "cmdClose").Enabled) Click(s, "cmdClose");
            });
            return Directory.GetFiles(Received, "*.eml").Select(File.ReadAllText).ToArray();
        }

        [Fact]
        public void CompileMailing_PutsOnePersonalisedMailPerAddressIntoTheOutbox()
        {
            // Four addresses: one duplicate and one without mail, so two mails remain.
            Addresses("anna@example.org", "bert@example.org", "anna@example.org", "");
            // Eine Klammer ohne Gegenstück bleibt stehen.
            var texts = Compile("Hallo [First name] [");
            Assert.Equal(2, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails WHERE TempGUID IS NULL"));
            Assert.Contains(texts, t => t.Contains("1 addresses had no e-mail address") && t.Contains("1 duplicate addresses were left out"));
            // The unmatched "[" stays in the subject: "Hallo Bert [".
            string body = (string)App.Sql(Program.OutboxDB, "SELECT BodyFilePath FROM Mails WHERE EMail=? AND Betreff=?", "bert@example.org", "Hallo Bert [");
            // Gender 1 and last name Muster give this salutation.
            Assert.Contains("Dear Ms. Muster", App.Ui(() => new clsOutbox().GetBody(body)));
        }

        // A field with a space, double-clicked in the Fields panel into the HTML mailing, goes in as [First&nbsp;name] and is filled.
        [Fact]
        public void FieldFromTheFieldsPanelIsFilledInTheHtmlMail()
        {
            Addresses("bert@example.org");
            frmMain main = App.Main;
            var area = App.Ui(() => (TextBox)main.KshtmlEdit1.WebviewControl);
            ListBox lv = main.UcFields1.lvFields;
            var at = App.Ui(() =>
            {
                main.SelectTab(frmMain.enuTabPages.Message);
                main.Activate();
                var page = (TabPage)main.uiPanelFields.Parent;
                ((TabControl)page.Parent).SelectedTab = page;
                // Puts the caret just before </BODY>, where the field is inserted.
                area.Select(area.Text.IndexOf("</BODY>", StringComparison.OrdinalIgnoreCase), 0);
                var r = lv.GetItemRectangle(lv.FindStringExact("First name"));
                // A point inside the item's row, two pixels from its left edge.
                return lv.PointToScreen(new System.Drawing.Point(r.X + 2, r.Y + r.Height / 2));
            });
            App.Mouse(at, true, false, true, false);
            App.Wait(() => App.Ui(() => area.Text.Contains("[First&nbsp;name]")), 5);
            Compile("Felder");
            string body = App.Ui(() => new clsOutbox().GetBody((string)App.Sql(Program.OutboxDB, "SELECT BodyFilePath FROM Mails WHERE EMail=?", "bert@example.org")));
            Assert.Contains("Bert", body);
            Assert.DoesNotContain("[First", body);
        }

        [Fact]
        public void CompileWithPreferencesSendsPlainTextToWhoAskedForIt()
        {
            Addresses("anna@example.org", "bert@example.org");
            App.Sql(Program.AddressDB, "UPDATE Adressen SET Send_Internet_Encoding=1 WHERE EMail=?", "bert@example.org");
            Compile("Vorlieben", c => c.chkPreferences.Checked = true);
            Assert.Equal(2, Convert.ToInt32(App.Sql(Program.OutboxDB, "SELECT MessageType FROM Mails WHERE EMail=?", "anna@example.org")));
            // Send_Internet_Encoding=1 gives MessageType 1; anna, without it, gets 2.
            Assert.Equal(1, Convert.ToInt32(App.Sql(Program.OutboxDB, "SELECT MessageType FROM Mails WHERE EMail=?", "bert@example.org")));
        }

        [Fact]
        public void CompileTakesTheSelectedAddressesOnly()
        {
            Addresses("anna@example.org", "bert@example.org", "carl@example.org");
            // Rows 0 and 2 are anna and carl; the compile dialog must preselect "selected".
            App.Ui(() => { var g = App.Main.ucAdressen1.grdAdressen; g.Requery(); g.GRD.SelectedItems.Clear(); g.GRD.SelectedItems.Add(0); g.GRD.SelectedItems.Add(2); });
            Compile("Auswahl", c => Assert.True(c.radSelected.Checked));
            Assert.Equal(2, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails"));
            Assert.Equal(0, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails WHERE EMail=?", "bert@example.org"));
        }

        [Fact]
        public void CompileAsBccPutsTheRecipientsIntoBatchesToTheSenderWithoutDuplicates()
        {
            App.Ui(() => Program.Project.optBCC = 2);
            Addresses("anna@example.org", "bert@example.org", "carl@example.org", "anna@example.org");
            Compile("Rundbrief", c => c.chkBCC.Checked = true);
            // Three unique recipients in batches of 2 give two mails to the sender, 2 + 1 = 3 BCC
            // recipients.
            Assert.Equal(2, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails WHERE EMail=?", Program.Project.optSender));
            Assert.Equal(3, Convert.ToInt32(App.Sql(Program.OutboxDB, "SELECT SUM(BCCCount) FROM Mails")));
            Assert.Equal(1, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails WHERE BCC LIKE ?", "%anna@example.org%"));
        }

        [Fact]
        public void SendDeliversThePersonalisedMailsWithTheAttachmentAndEmptiesTheOutbox()
        {
            Server();
            string file = Path.Combine(App.Home, "Preisliste.txt");
            File.WriteAllText(file, "Preise");
            App.Ui(() => App.Main.ucSubject1.Attachments = file);
            Addresses("anna@send.example", "bert@send.example");
            Compile("Hallo [First name]");
            // Cleared after compiling so later compiles carry no attachment.
            App.Ui(() => App.Main.ucSubject1.Attachments = "");
            string[] mails = Send();
            Assert.Equal(2, mails.Length);
            string bert = mails.Single(m => m.Contains("X-To: bert@send.example"));
            Assert.Contains("Subject: Hallo Bert", bert);
            Assert.Contains("Muster", bert);
            Assert.Contains("Preisliste.txt", bert);
            Assert.Equal(0, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails"));
        }

        [Fact]
        public void SendSkipsExcludedAndAlreadySentAddressesAndKeepsFailedMails()
        {
            Server();
            foreach (var (mail, reason, bounces) in new[] { ("bert@exclude.example", "Unsubscribe", 0), ("*@blocked.example", "", 0), ("!DORA*", "", 0), ("emil@exclude.example", "Bouncemail", 2) })
                App.Sql(Program.ExcludeDB, "INSERT INTO Exclude (EMail, Reason, BounceCount) VALUES (?, ?, ?)", mail, reason, bounces);
            // Only anna passes the exclusions; fritz@@ fails on sending and stays in the outbox.
            Addresses("anna@exclude.example", "bert@exclude.example", "carl@blocked.example", "dora@exclude.example", "emil@exclude.example", "fritz@@exclude.example");
            Compile("Ausschluss");
            // The second line of each received mail is its X-To header.
            Assert.Equal(new[] { "X-To: anna@exclude.example" }, Send().Select(m => m.Split(new[] { "\r\n" }, 0)[1]));
            Assert.Equal(1, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails WHERE EMail=? AND SendCount=1 AND LastError IS NOT NULL", "fritz@@exclude.example"));
            // Second run of the same mailing: the send log excludes anna.
            Compile("Ausschluss");
            Assert.Empty(Send());
            Assert.Equal(0, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails WHERE EMail=?", "anna@exclude.example"));
        }

        [Fact]
        public void BccMailGoesToTheBatchButNotToExcludedRecipients()
        {
            Server();
            App.Ui(() => Program.Project.optBCC = 3);
            App.Sql(Program.ExcludeDB, "INSERT INTO Exclude (EMail, Reason) VALUES (?, ?)", "bert@bcc.example", "Unsubscribe");
            Addresses("anna@bcc.example", "bert@bcc.example", "carl@bcc.example");
            Compile("Rundbrief", c => c.chkBCC.Checked = true);
            // optBCC 3 puts all three in one batch; bert is dropped when sending.
            Assert.Contains("X-To: anna@bcc.example,carl@bcc.example\r\n", Assert.Single(Send()));
        }

        [Fact]
        public void DemoLicenceKeepsMailsWithAttachmentsUnsent()
        {
            Server();
            // Demo licence and attachment are restored in finally so later tests send normally.
            App.Ui(() => { App.Main.ucSubject1.Attachments = Path.Combine(App.Home, "Preisliste.txt"); Program.License = Program.enuLicense.Demo; });
            File.WriteAllText(Path.Combine(App.Home, "Preisliste.txt"), "Preise");
            try
            {
                Addresses("anna@demo.example");
                Compile("Demo");
                Assert.Empty(Send());
                Assert.Equal(1, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails WHERE LastError IS NOT NULL"));
            }
            finally { App.Ui(() => { App.Main.ucSubject1.Attachments = ""; Program.License = Program.enuLicense.Full; }); }
        }

        [Fact]
        public void SendingIsRefusedWithoutAValidPin()
        {
            Server();
            Addresses("anna@pin.example");
            Compile("PIN");
            var seen = new System.Collections.Generic.List<string>();
            Action<Form> answer = f =>
            {
                seen.Add(f.GetType().Name);
                if (f is frmSpamWarning w) { w.chkOK.Checked = true; Click(f, "cmdOK"); }
                else f.Close();
            };
            // With no PIN, sending is refused.
            Cmd("mnuSendMail_Click", answer);
            try
            {
                // A PIN that is too short: the options open on the PIN.
                App.Ui(() => Program.Project.optPIN = "1234");
                Cmd("mnuSendMail_Click", answer);
                Assert.Contains("frmOptions", seen);
                // A PIN of the right length is asked at the licence server, which can't be reached here.
                App.Ui(() => Program.Project.optPIN = "1234-5678-9012-3456");
                Cmd("mnuSendMail_Click", answer, () => seen.Contains("frmPinValidate"));
                // Waits up to 60 seconds for the PIN check to give up and close its window.
                App.Wait(() => App.Ui(() => !Application.OpenForms.OfType<frmPinValidate>().Any()), 60);
            }
            finally { App.Ui(() => Program.Project.optPIN = ""); }
            Assert.DoesNotContain("frmSendMail", seen);
            // The spam warning comes only once over all three attempts.
            Assert.Equal(1, seen.Count(n => n == "frmSpamWarning"));
            Assert.Equal(1, Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails"));
        }

        [Fact]
        public void TimedSendStartsTheSendAtItsTimeAndSendsWithoutAClick()
        {
            Server();
            Addresses("anna@timer.example");
            Compile("Zeitversand");
            var seen = new System.Collections.Generic.List<string>();
            Cmd("mnuSendMailTimer_Click", f => { seen.Add(f.GetType().Name); if (f is frmSendTimer) Click(f, "cmdGo"); else f.Close(); });
            Assert.True(Program.SendTimer.bEnabled);
            // The time has come: the send starts, but the PIN check (no PIN) refuses it.
            App.Ui(() => Program.SendTimer.dtDate = DateTime.Now.AddSeconds(-1));
            App.Wait(() => !Program.SendTimer.bEnabled);
            // Gives a refused send time to open any window before checking.
            Thread.Sleep(1000);
            Assert.DoesNotContain("frmSendMail", seen);
            // Behind the check the send dialog sends at once.
            Assert.Single(Send(immediate: true));
        }

        [Fact]
        public void SendLogTabShowsTheLogOfTheSelectedMailing()
        {
            Server();
            Addresses("anna@log.example");
            Compile("Protokoll");
            Send();
            var grid = App.Ui(() => { App.Main.SelectTab(frmMain.enuTabPages.Monitoring); return App.Main.ucSendLog1.grdHistory.GRD; });
            // The log loads after the tab is shown, so the test waits for anna's row.
            App.Wait(() => App.Ui(() => grid.GetRows().Any(r => Convert.ToString(r.Cells["EMail"].Value) == "anna@log.example")));
        }
    }
}
