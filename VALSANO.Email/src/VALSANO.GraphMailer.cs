/*
 * Sends mail through the Microsoft Graph sendMail call behind the IMailTransport interface, using
 * a bearer token fixed at construction. The constructor calls Connect, which builds an HttpClient
 * with the Graph base address and the token, and SendMessage then posts a caller-built JSON body
 * to me/sendMail. The other transport steps are kept for the interface: MailFrom and RSET do
 * nothing, and AddRecipient only fills a list that SendMessage requires to be non-empty.
 * Disconnect, Cancel and Reset dispose the client, so Connect must run again before the next send.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using KS.Common;

namespace VALSANO.Email
{
    public class GraphMailer : IMailTransport
    {
        private HttpClient httpClient;
        /// <summary>
        /// The token placed as the Bearer Authorization header on the client that Connect builds,
        /// and so sent with every request.
        /// </summary>
        private readonly string accessToken;
        public event VALSANO.Email.SMTP.ProgressEventHandler Progress;

        public int LastResponseCode { get; private set; }
        public int MailCount { get; private set; }
        public int Timeout { get; set; } = 60000;
        public bool Connected { get; private set; }
        public string OAuth2AccessToken { get; set; }
        public string LastErrorText { get; private set; } = "";
        public string LastResponse { get; private set; } = "";
        public string TraceFilename { get; set; } = "";
        public string FQDN { get; set; } = "graph.microsoft.com";

        private readonly StringBuilder traceLog = new StringBuilder();
        /// <summary>
        /// Recipients are not sent from this list; it only blocks SendMessage while empty, and no
        /// member of this class clears it, so once filled it passes every later check.
        /// </summary>
        private readonly List<string> recipients = new List<string>();

        public GraphMailer(string accessToken)
        {
            this.accessToken = accessToken;

            Connect(null, 0, false, null, null, null);
        }

        /// <summary>
        /// Server, port and credentials are ignored; there is no session to open. The HttpClient
        /// is made here when there is none, at construction and after Disconnect.
        /// </summary>
        public bool Connect(string Server, int Port, bool bLogIn, string Username, string Password, string LocalName)
        {
            // A call while Connected keeps the existing client, so repeated calls do not replace
            // it.
            if (!Connected)
            {
                this.httpClient = new HttpClient
                {
                    BaseAddress = new Uri("https://graph.microsoft.com/v1.0/")
                };
                this.httpClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", this.accessToken);
            }
            Connected = true;
            return true;
        }

        public void Disconnect()
        {
            Connected = false;
            // The HttpClient is disposed here and only recreated by Connect, so an instance cannot
            // send again after Disconnect, Cancel or Reset until Connect is called.
            httpClient.Dispose();
        }

        public void Cancel()
        {
            Disconnect();
        }
        public void Reset()
        {
            Disconnect();
        }

        public bool RSET()
        {
            return true;
        }

        public bool MailFrom(string strEmailFrom)
        {
            // Graph nutzt absenderindividuelle From-Adresse aus Token
            return true;
        }

        public bool AddRecipient(string strRcptTo)
        {
            if (!string.IsNullOrEmpty(strRcptTo))
                recipients.Add(strRcptTo);
            return true;
        }

        /// <summary>
        /// strJson must be the complete sendMail body, recipients included, as it is posted
        /// unchanged. A non-success reply leaves LastResponseCode as the HTTP status, with 401
        /// given its own message; a thrown exception sets LastResponseCode to -2 and clears
        /// LastResponse. MailCount counts only successful posts.
        /// </summary>
        public async Task<bool> SendMessage(string strJson)
        {
            if (!Connected)
            {
                LastErrorText = "Not connected.";
                WriteTrace("Error", LastErrorText);
                return false;
            }
            if (recipients.Count == 0)
            {
                LastErrorText = "Missing recipients.";
                WriteTrace("Error", LastErrorText);
                return false;
            }

            try
            {
                var content = new StringContent(strJson, Encoding.UTF8, "application/json");
                var response = await httpClient.PostAsync("me/sendMail", content);

                LastResponseCode = (int)response.StatusCode;
                LastResponse = await response.Content.ReadAsStringAsync();
                WriteTrace("RESP", $"{LastResponseCode} {LastResponse}");

                if (response.IsSuccessStatusCode)
                {
                    MailCount++;
                    return true;
                }
                else
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        LastErrorText = "Not authorized (token invalid or expired)";
                    }
                    else
                    {
                        LastErrorText = $"Fehler {LastResponseCode}: {response.ReasonPhrase}";
                    }

                    WriteTrace("Error", LastErrorText);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastErrorText = ex.Message;
                LastResponse = "";
                LastResponseCode = -2;
                WriteTrace("EXCEPTION", ex.Message);
                return false;
            }
        }

        private void WriteTrace(string prefix, string text)
        {
            // With no TraceFilename nothing is kept, so GetTrace stays empty too; a failed file
            // write is ignored and the line still stays in the in-memory log.
            if (string.IsNullOrEmpty(TraceFilename)) return;
            if (string.IsNullOrEmpty(prefix) && string.IsNullOrEmpty(text)) return;

            string line = $"[{DateTime.Now:HH:mm:ss}] {prefix}: {text}";
            traceLog.AppendLine(line);

            if (!string.IsNullOrEmpty(TraceFilename))
            {
                try
                {
                    System.IO.File.AppendAllText(TraceFilename, line + Environment.NewLine);
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns every line written since construction; no member clears the log.
        /// </summary>
        public string GetTrace()
        {
            return traceLog.ToString();
        }
    }
}
