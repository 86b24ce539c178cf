/*
 * Tests the mail library in three ways: MIME messages are built and parsed back in memory, an SMTP
 * client talks to a Python aiosmtpd script, and a POP3 client talks to dovecot. Each test instance
 * gets its own temporary folder and loopback port. StartSmtp or StartDovecot must run before the
 * client connects; both use Serve, which returns only once the port accepts connections. Dispose
 * stops whichever server was started, removes the trusted certificate and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using VALSANO.Email;
using Xunit;

namespace BulkMailer.Tests
{
    // VALSANO.Email against real servers on 127.0.0.1: aiosmtpd (smtpserver.py) and dovecot-pop3d.
    public class EmailTests : IDisposable
    {
        /// <summary>
        /// The text has umlauts, a tab, '=', a CRLF, a line longer than the 76-character width
        /// given to EncodeQP, a euro sign and an emoji, so the quoted-printable round trip is
        /// exercised well beyond plain ASCII.
        /// </summary>
        const string Text = "Grüße aus Köln,\tmit Tab und = Zeichen.\r\nLange Zeile: 0123456789 0123456789 0123456789 0123456789 0123456789 0123456789 Ende € 😀";
        const string Html = "<p>Grüße aus <b>Köln</b></p>";
        /// <summary>
        /// These payloads are compared byte for byte with the decoded Base64 text of the parsed
        /// attachment parts.
        /// </summary>
        static readonly byte[] Pdf = { 0x25, 0x50, 0x44, 0x46, 0x00, 0xFF, 0x0A, 0x0D, 0x80 };
        static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder and port.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "EmailTests" + Guid.NewGuid().ToString("N"));
        readonly int port = FreePort();
        Process server;
        /// <summary>
        /// Path of the certificate copy in Mono's trust store; Dispose deletes it so it does not
        /// stay trusted.
        /// </summary>
        string trusted;

        public EmailTests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            // Only StartDovecot writes dovecot.conf, so its presence decides whether dovecot's
            // stop command runs; the server process is then killed only if it has not already
            // exited.
            if (File.Exists(dir + "/dovecot.conf")) Run("/usr/sbin/dovecot", $"-c {dir}/dovecot.conf stop");
            if (server != null && !server.HasExited) server.Kill();
            server?.WaitForExit();
            if (trusted != null) File.Delete(trusted);
            Directory.Delete(dir, true);
        }

        // Built as MimeMessageProducer builds an HTML mail with an attachment and an inline image.
        string BuildMessage()
        {
            var m = new MimeMessage("utf-8");
            m.Reset();
            m.Headers.Add("From", m.EMailHeaderField("", "absender@example.org"));
            m.Headers.Add("Subject", m.SubjectHeaderField("Grüße aus Köln"));
            // The outer multipart/mixed uses boundary 0; its first part opens a
            // multipart/alternative with boundary 1 for the text and HTML parts, and the
            // attachments follow under boundary 0.
            m.Headers.Add("Content-Type", "multipart/mixed;\r\n\tboundary=\"" + m.GetBoundary(0) + "\"");
            var p = m.Parts.Add();
            p.Boundary = m.GetBoundary(0);
            p.ContentType = "multipart/alternative;\r\n\tboundary=\"" + m.GetBoundary(1) + "\"";
            foreach (var (type, body) in new[] { ("text/plain", Text), ("text/html", Html) })
            {
                p = m.Parts.Add();
                p.Boundary = m.GetBoundary(1);
                p.ContentType = type + ";\r\n\tcharset=\"utf-8\"";
                p.Encoding = "Quoted-Printable";
                p.Text = m.EncodeQP(body, 76, false);
            }
            // Set on the HTML part, the last one under boundary 1, so the inner boundary is closed
            // before the attachments.
            p.BoundaryEnd = true;
            // AttachFile reads from disk, so the bytes are written to the test folder first.
            File.WriteAllBytes(Path.Combine(dir, "Preis.pdf"), Pdf);
            m.AttachFile(Path.Combine(dir, "Preis.pdf"), m.GetBoundary(0), "");
            m.AttachData("data:image/png;base64," + Convert.ToBase64String(Png), m.GetBoundary(0), "bild1");
            return m.GetMessage();
        }

        [Fact]
        public void MimeMessage_TextHtmlAndAttachments_ParseBack()
        {
            var parser = new MailMessageParser { Message = BuildMessage() };

            Assert.Equal("Grüße aus Köln", parser.Subject);
            // TrimEnd ignores trailing whitespace that the decoded part text ends with.
            Assert.Equal(Text, parser.Parts.Single(x => x.ContentType == "text/plain").Text.TrimEnd());
            Assert.Equal(Html, parser.Parts.Single(x => x.ContentType == "text/html").Text.TrimEnd());
            var pdf = parser.Parts.Single(x => x.ContentType == "application/pdf");
            Assert.Equal(new[] { "attachment", "Preis.pdf" }, new[] { pdf.ContentDisposition, pdf.AttachFileName });
            // Attachment parts keep their Base64 text, so the test decodes it before comparing.
            Assert.Equal(Pdf, Convert.FromBase64String(pdf.Text));
            Assert.Equal(Png, Convert.FromBase64String(parser.Parts.Single(x => x.ContentType == "image/png").Text));
        }

        [Fact]
        public void MimeMessage_DateHeader_HasZone()
        {
            // The date must end in a numeric offset such as +0200, not a zone name.
            Assert.Matches(@"^\w{3}, \d{1,2} \w{3} \d{4} \d\d:\d\d:\d\d [+-]\d{4}$", new MimeMessage("utf-8").UTCDateString());
        }

        [Fact]
        public void Parser_UnquotedBoundaryAndCharset()
        {
            // An unquoted ISO-8859-1 charset with quoted-printable bytes, used first as the whole
            // body and then nested in mixed and alternative parts with unquoted boundaries.
            const string qp = "Content-Type: text/plain; charset=ISO-8859-1\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\nGr=FC=DFe\r\n";
            var parser = new MailMessageParser { Message = "Subject: x\r\n" + qp };
            Assert.Equal("Grüße", parser.Parts.Single().Text.TrimEnd());

            parser.Message = "Content-Type: multipart/mixed; boundary=aa\r\n\r\n--aa\r\nContent-Type: multipart/alternative;\r\n\tboundary=bb\r\n\r\n"
                + "--bb\r\n" + qp + "--bb--\r\n--aa--\r\n";
            Assert.Equal("Grüße", parser.Parts.Single(x => x.ContentType == "text/plain").Text.TrimEnd());

            // Base64 with padding at the line end; a folded subject of two Base64 words, the first padded.
            parser.Message = "Subject: =?utf-8?B?R3LDvA==?=\r\n\t=?utf-8?B?w59l?=\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\nR3LDvMOfZQ==\r\n";
            Assert.Equal("Grüße", parser.Parts.Single().Text);
            Assert.Equal("Grüße", parser.Subject);
        }

        [Fact]
        public async System.Threading.Tasks.Task Smtp_StartTlsAndCramMd5_ServerReceivesMessage()
        {
            var msg = BuildMessage();
            var smtp = StartSmtp();

            Assert.True(smtp.Connect("localhost", port, true, "test", "geheim", "client.example.org"), smtp.LastErrorText);
            Assert.True(smtp.MailFrom("absender@example.org"));
            Assert.True(smtp.AddRecipient("anna@bücher.example"));
            Assert.True(await smtp.SendMessage(msg), smtp.LastErrorText);
            smtp.Disconnect();

            // The script writes the first received message to 0.eml, prefixed with the auth
            // mechanism and user, and with the recipient's domain in ACE form ("bücher" becomes
            // "xn--bcher-kva").
            Assert.Equal("X-Auth: CRAM-MD5 test\r\nX-To: anna@xn--bcher-kva.example\r\n" + msg + "\r\n", File.ReadAllText(Path.Combine(dir, "out", "0.eml")));
        }

        [Fact]
        public void Smtp_AuthLogin_NeedsTlsAndPassword()
        {
            // The listed mechanisms are not advertised, which leaves LOGIN; one SMTP object is
            // reused across three Connect calls: wrong password, no encryption, then success.
            var smtp = StartSmtp("CRAM-MD5", "PLAIN");

            Assert.False(smtp.Connect("localhost", port, true, "test", "falsch", ""));
            smtp.Encryption = KS.Common.EncryptionMethods.None;
            Assert.False(smtp.Connect("localhost", port, true, "test", "geheim", ""));
            Assert.Equal("Authentication requires TLS encryption.", smtp.LastErrorText);
            smtp.Encryption = KS.Common.EncryptionMethods.STARTTLS;
            Assert.True(smtp.Connect("localhost", port, true, "test", "geheim", ""), smtp.LastErrorText);
            smtp.Disconnect();
        }

        [Fact]
        public void Smtp_AuthPlain()
        {
            // Leaves PLAIN; the failed login surfaces the server's 535 reply as LastErrorText.
            var smtp = StartSmtp("CRAM-MD5", "LOGIN");

            Assert.False(smtp.Connect("localhost", port, true, "test", "falsch", ""));
            Assert.StartsWith("535 ", smtp.LastErrorText);
            Assert.True(smtp.Connect("localhost", port, true, "test", "geheim", ""), smtp.LastErrorText);
            smtp.Disconnect();
        }

        [Fact]
        public void Pop3_ListRetrieveDelete()
        {
            // mail1 has an empty line and a line starting with a dot, so RETR must return the body
            // with POP3 dot-stuffing undone; both mails are ASCII, so string lengths equal the
            // byte sizes LIST reports.
            const string mail1 = "From: a@example.org\r\nSubject: eins\r\n\r\nZeile 1\r\n\r\n.Punkt\r\n", mail2 = "Subject: zwei\r\n\r\nx\r\n";
            StartDovecot(mail1, mail2);
            var pop = new POP3();

            Assert.True(pop.Connect("127.0.0.1", port));
            Assert.True(pop.LogIn("test", "geheim", false), pop.LastErrorText);
            Assert.True(pop.LIST());
            Assert.Equal(new[] { mail1.Length, mail2.Length }, new[] { pop.POP3List[0].SizeBytes, pop.POP3List[1].SizeBytes });
            Assert.True(pop.RETR(1));
            Assert.Equal(mail1, pop.Message);
            Assert.True(pop.DELE(1));
            pop.Disconnect();

            // In the second session STAT counts one mail, which shows that the DELE of the first
            // session was committed when it ended.
            Assert.True(pop.Connect("127.0.0.1", port));
            Assert.True(pop.LogIn("test", "geheim", false));
            Assert.True(pop.STAT());
            Assert.Equal(1, pop.StatMails);
            pop.Disconnect();
            Assert.True(pop.Connect("127.0.0.1", port));
            Assert.False(pop.LogIn("test", "falsch", false));
            pop.Disconnect();
        }

        /// <summary>
        /// Port 0 lets the system choose a free port; the listener is stopped so the server can
        /// bind it.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        static string Run(string exe, string args)
        {
            var p = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string o = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return o.Trim();
        }

        /// <summary>
        /// Tries a TCP connect up to 100 times, sleeping 100 ms after each failure (about 10
        /// seconds in all).
        /// </summary>
        void Serve(string exe, string args)
        {
            server = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false });
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                try { new TcpClient("127.0.0.1", port).Close(); return; } catch (SocketException) { }
            throw new Exception(exe + " did not start");
        }

        /// <summary>
        /// CallerFilePath gives this source file's path at compile time, so smtpserver.py is found
        /// beside the source rather than the build output.
        /// </summary>
        static string Here([CallerFilePath] string file = "") => Path.GetDirectoryName(file);

        // A self-signed certificate for "localhost", trusted for this test in Mono's user store.
        SMTP StartSmtp(params string[] notOffered)
        {
            string cert = Path.Combine(dir, "cert.pem"), key = Path.Combine(dir, "key.pem"), outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);
            // The key is unencrypted (-nodes) so the script needs no passphrase; CN and
            // subjectAltName match the "localhost" host that the tests pass to Connect.
            Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=localhost -addext subjectAltName=DNS:localhost -keyout {key} -out {cert}");
            string trust = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono/new-certs/Trust");
            Directory.CreateDirectory(trust);
            // Mono looks up trusted certificates by OpenSSL subject hash plus ".0";
            // ApplicationData lies under the temporary home that App.FreshHome sets.
            trusted = Path.Combine(trust, Run("openssl", $"x509 -hash -noout -in {cert}") + ".0");
            File.Copy(cert, trusted, true);
            // Arguments: port, output folder, certificate, key, user, password, then the
            // mechanisms not to offer.
            Serve("/usr/bin/python3", $"{Here()}/smtpserver.py {port} {outDir} {cert} {key} test geheim " + string.Join(" ", notOffered));
            var smtp = new SMTP();
            smtp.Encryption = KS.Common.EncryptionMethods.STARTTLS;
            smtp.Timeout = 10;
            return smtp;
        }

        void StartDovecot(params string[] mails)
        {
            foreach (var d in new[] { "", "/new", "/cur", "/tmp" })
                Directory.CreateDirectory(dir + "/Maildir" + d);
            for (int i = 0; i < mails.Length; i++)
                File.WriteAllText($"{dir}/Maildir/new/{i + 1}.eml", mails[i]);
            // The userdb runs mail access as nobody, so the Maildir must be writable by all.
            Run("chmod", $"-R a+rwX {dir}");
            File.WriteAllText(dir + "/passwd", "test:{PLAIN}geheim\n");
            // ssl = no with disable_plaintext_auth = no allows USER/PASS on loopback; base_dir and
            // state_dir inside the test folder keep dovecot out of system paths;
            // auth_failure_delay = 0 makes the rejected login return at once.
            File.WriteAllText(dir + "/dovecot.conf", $@"base_dir = {dir}/run
state_dir = {dir}/state
log_path = {dir}/dovecot.log
protocols = pop3
listen = 127.0.0.1
ssl = no
disable_plaintext_auth = no
auth_failure_delay = 0
mail_location = maildir:{dir}/Maildir
service pop3-login {{
  inet_listener pop3 {{
    port = {port}
  }}
}}
passdb {{
  driver = passwd-file
  args = {dir}/passwd
}}
userdb {{
  driver = static
  args = uid=nobody gid=nogroup home={dir}/Maildir
}}
");
            // -F keeps dovecot in the foreground, so the started process is the server that Serve
            // waits for and Dispose can kill.
            Serve("/usr/sbin/dovecot", $"-F -c {dir}/dovecot.conf");
        }
    }
}
