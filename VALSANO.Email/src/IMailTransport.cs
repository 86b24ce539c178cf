using System.Threading.Tasks;

namespace VALSANO.Email
{
    /// <summary>
    /// Versandweg einer Nachricht: SMTP oder Graph API (frmSendMail ruft nur diese Mitglieder).
    /// </summary>
    public interface IMailTransport
    {
        /// <summary>
        /// Progress uses the delegate type declared in SMTP, so every transport reports progress in
        /// that one shape.
        /// </summary>
        event SMTP.ProgressEventHandler Progress;
        int Timeout { get; set; }
        string TraceFilename { get; set; }
        bool Connected { get; }
        int MailCount { get; }
        string LastErrorText { get; }
        bool Connect(string Server, int Port, bool bLogIn, string Username, string Password, string LocalName);
        void Disconnect();
        void Cancel();
        void Reset();
        bool RSET();
        bool MailFrom(string strEmailFrom);
        bool AddRecipient(string strRcptTo);
        Task<bool> SendMessage(string strBody);
    }
}
