/*
 * Implements an SMTP client over a single TcpClient connection. Connect opens a plain,
 * implicit-SSL or STARTTLS transport, reads the 220 greeting, sends EHLO or HELO and can
 * authenticate; callers then issue MailFrom, AddRecipient and SendMessage for each mail, and
 * Disconnect sends QUIT. Every command goes through SendText, which writes a CRLF-terminated line
 * in chunks and can report progress. Every reply is collected by GetResponse or
 * GetResponseMultiLine, which poll the stream until a final reply line arrives or the timeout runs
 * out. The result of each exchange is kept in m_LastResponse and m_LastResponseCode, which the
 * protocol methods check after each call and callers read through the public properties;
 * m_InEnvelope and m_MailCount track the mail transaction, and a trace log records traffic when
 * TraceFilename is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using KS.Common;
using Encoding = System.Text.Encoding;
using StringBuilder = System.Text.StringBuilder;

namespace VALSANO.Email
{
/// <summary>
/// One instance drives one server session; the read and send buffers and all response state are
/// instance fields shared by every exchange, so calls are expected one after another.
/// </summary>
public class SMTP : IMailTransport
{
    /// <summary>
    /// Receives a percentage from 0 to 100 while SendText writes a payload with progress enabled,
    /// as SendMessage does for the body.
    /// </summary>
    public delegate void ProgressEventHandler(int Percent);

    /// <summary>
    /// Receives the error text stored in m_LastResponse when Connect, StartTLS, AuthLogin or a
    /// response reader fails on an exception, a bad argument or a refused handshake.
    /// </summary>
    public delegate void MyErrorEventHandler(string ErrDescription);

    private string m_OAuth2AccessToken = "";

    private ProgressEventHandler ProgressEvent;

    private MyErrorEventHandler MyErrorEvent;

    private EncryptionMethods m_Encryption;

    private bool m_8BitMime;

    /// <summary>
    /// Set by Cancel; SendText checks it after each written chunk, clears it and aborts the send.
    /// Connect also clears it.
    /// </summary>
    private bool m_Cancel;

    private bool m_ESMTP;

    /// <summary>
    /// Zero right after a reply buffer is cleared, otherwise the three-digit code of the last
    /// reply; -1 marks a timeout or closed connection and -2 an exception or local refusal, and
    /// SMTPErrorText turns these into LastErrorText.
    /// </summary>
    private int m_LastResponseCode;

    private string m_LastResponse = "";

    /// <summary>
    /// In seconds; Reset sets 30, and Connect and the response readers multiply by 1000 to get
    /// milliseconds.
    /// </summary>
    private int m_iTimeOut;

    private string m_Server = "";

    private TcpClient tcpClient;
    private Stream networkStream;

    /// <summary>
    /// Receives raw reply bytes; each read appends its ASCII decoding to m_LastResponse.
    /// </summary>
    private byte[] m_ReadBuffer = new byte[65535];

    /// <summary>
    /// Holds one chunk of characters in SendText; its length sets the chunk size.
    /// </summary>
    private char[] m_SendBuffer = new char[65535];

    /// <summary>
    /// Converts the domain part of recipient addresses to ASCII form in FixUmlautEmailAddress.
    /// </summary>
    private IdnMapping m_IdnMapping = new IdnMapping();

    /// <summary>
    /// Upper-case AUTH mechanism names parsed by GetAuthCommands from the last successful EHLO
    /// reply; AuthLogin chooses mechanisms by looking them up here.
    /// </summary>
    private List<string> CollAuthMethods;
    /// <summary>
    /// Counts MailFrom calls since the last Connect, greeting or Reset; it rises even when the
    /// command fails.
    /// </summary>
    private int m_MailCount;
    /// <summary>
    /// True from the moment MAIL FROM is sent until DATA, RSET or a new greeting; MailFrom uses it
    /// to reset an unfinished transaction before starting another.
    /// </summary>
    private bool m_InEnvelope;

    /// <summary>
    /// Created by OpenTrace and only used while m_TraceFlag is true.
    /// </summary>
    private LogFile cTraceLog;

    private bool m_TraceFlag;
    private const int BUFFERSIZE = 65535;

    public event ProgressEventHandler Progress
    {
        add
        {
            ProgressEvent = (ProgressEventHandler)Delegate.Combine(ProgressEvent, value);
        }
        remove
        {
            ProgressEvent = (ProgressEventHandler)Delegate.Remove(ProgressEvent, value);
        }
    }

    public event MyErrorEventHandler MyError
    {
        add
        {
            MyErrorEvent = (MyErrorEventHandler)Delegate.Combine(MyErrorEvent, value);
        }
        remove
        {
            MyErrorEvent = (MyErrorEventHandler)Delegate.Remove(MyErrorEvent, value);
        }
    }

    /// <summary>
    /// Read by Connect and AuthLogin; SSL starts TLS on the first byte, STARTTLS upgrades after the
    /// greeting, and None stays plain and blocks password authentication.
    /// </summary>
    public EncryptionMethods Encryption
    {
        get
        {
            return m_Encryption;
        }
        set
        {
            m_Encryption = value;
        }
    }

    /// <summary>
    /// Makes SendText encode outgoing text as Windows-1252 instead of ASCII; the server's EHLO
    /// reply is not consulted for this.
    /// </summary>
    public bool EightBitMime
    {
        get
        {
            return m_8BitMime;
        }
        set
        {
            m_8BitMime = value;
        }
    }

    /// <summary>
    /// Used by AuthLogin only when the server also advertises XOAUTH2.
    /// </summary>
    public string OAuth2AccessToken
    {
        get { return m_OAuth2AccessToken; }
        set { m_OAuth2AccessToken = value; }
    }
    /// <summary>
    /// Read by OpenTrace at each Connect; an empty name disables tracing.
    /// </summary>
    public string TraceFilename { get; set; } 

    public int MailCount
    {
        get
        {
            return m_MailCount;
        }
    }

    /// <summary>
    /// Derived on every read from the stored code and reply, so it changes with every exchange.
    /// </summary>
    public string LastErrorText
    {
        get
        {
            return SMTPErrorText(m_LastResponseCode);
        }
    }

    public int LastResponseCode
    {
        get
        {
            return m_LastResponseCode;
        }
    }

    public string LastResponse
    {
        get
        {
            return m_LastResponse;
        }
    }

    public bool Connected
    {
        get {
            return tcpClient != null && tcpClient.Connected;
        }
    }

    public int Timeout
    {
        get
        {
            return m_iTimeOut;
        }
        set
        {
            m_iTimeOut = value;
        }
    }

    public bool ESMTP
    {
        get
        {
            return m_ESMTP;
        }
    }

    /// <summary>
    /// The constructor ends in Reset, so Encryption and Timeout must be assigned after
    /// construction, and a later Reset call sets them back to their defaults.
    /// </summary>
    public SMTP()
    {
        m_8BitMime = false;
        TraceFilename = "";
        CollAuthMethods = new List<string>();
        Init();
    }

    private void Init()
    {
        Reset();
    }

    /// <summary>
    /// Joins the outer and inner exception messages with ": "; a null exception gives an empty
    /// string.
    /// </summary>
    private string GetErrorMessage(Exception ex)
    {
        if (ex == null)
            return string.Empty;
        string msg = ex.Message;
        if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
            msg += ": " + ex.InnerException.Message;
        return msg;
    }

    /// <summary>
    /// Changes the process-wide ServicePointManager setting, not this connection; the SslStream
    /// handshakes in Connect and StartTLS pass their own protocol list. Any failure is only traced.
    /// </summary>
    private void SetTlsAll()
    {
        try
        {
            try
            {
                ServicePointManager.SecurityProtocol =
                    SecurityProtocolType.Tls |
                    SecurityProtocolType.Tls11 |
                    SecurityProtocolType.Tls12 |
                    SecurityProtocolType.Tls13;

                WriteTrace("Client", "TLS 1.0–1.3 enabled.");
            }
            catch (NotSupportedException)
            {
                // Fallback for .NET Framework < 4.8 or Windows < 10
                ServicePointManager.SecurityProtocol = 
                    SecurityProtocolType.Tls|
                    SecurityProtocolType.Tls11|
                    SecurityProtocolType.Tls12;

                WriteTrace("Client", "TLS 1.3 not supported, enabled TLS 1.0–1.2.");
            }
        }
        catch (Exception ex)
        {
            // Optional: log warning, but never break connection
            WriteTrace("Client", "Unable to set SecurityProtocol: " + ex.Message);
        }
    }

    /// <summary>
    /// Appends CRLF, encodes the text and writes it in chunks of up to 65535 characters, tracing
    /// each chunk under logLabel, or a mask when maskSensitive is set. Returns false on a missing
    /// or disconnected client, on a write exception (code -2) and on cancellation; the response
    /// fields change only in the exception case.
    /// </summary>
    private bool SendText(string strMsg, bool SendProgress, bool maskSensitive = false,
        string logLabel = "Client")
    {
        strMsg += "\r\n";
        int MsgLength = strMsg.Length;
        if (MsgLength == 0)
        {
            return true;
        }

        try
        {
            if (tcpClient == null || !tcpClient.Connected)
            {
                WriteTrace("Send Error", "Connection closed");
                return false;
            }
        }
        catch (Exception ex)
        {
            m_LastResponseCode = -2;
            m_LastResponse = GetErrorMessage(ex);
            WriteTrace("Send Error", m_LastResponse);
            return false;
        }

        if (SendProgress)
        {
            ProgressEvent?.Invoke(0);
        }

        byte[] szMsgBytes = null;
        // Convert the string into requisite bytes
        MemoryStream msgSource = null;
        StreamReader sr = null;
        // Both encodings use one byte per character, which the later Write of msgChars bytes
        // relies on; characters the encoding cannot represent are replaced.
        Encoding enc = m_8BitMime ? Encoding.GetEncoding(1252) : Encoding.ASCII;
        try
        {
            // Convert the string into requisite bytes
            msgSource = new MemoryStream(enc.GetBytes(strMsg));
            // The bytes are read back as characters so the payload can be taken in buffer-sized
            // slices.
            sr = new StreamReader(msgSource, enc);
            int TotalSent = 0;
            // Peek returns -1 once the reader is exhausted, which ends the loop.
            while (networkStream != null && sr.Peek() > 0)
            {
                int msgChars = sr.Read(m_SendBuffer, 0, m_SendBuffer.Length);

                TotalSent += msgChars;

                string bodySend;
                if (maskSensitive)
                    bodySend = "***SENSITIVE DATA***";
                else
                    bodySend = new string(m_SendBuffer, 0, msgChars);
                WriteTrace(logLabel, bodySend);

                // The whole send buffer is encoded, but only the first msgChars bytes, which are
                // the slice just read, are written.
                szMsgBytes = enc.GetBytes(m_SendBuffer);

                networkStream.Write(szMsgBytes, 0, msgChars);
                
                if (SendProgress)
                {
                    // Integer percentage of characters sent so far against the whole line
                    // including CRLF; a 131072-character line reports 49, 99 and then 100 for its
                    // three chunks.
                    var progress = TotalSent * 100 / MsgLength;
                    ProgressEvent?.Invoke(KS.Common.HelperFunctions.SafeProgressValue(progress, 0, 100));

                }

                // Checked only after a chunk has been written, so data already sent stays sent and
                // the method returns false.
                if (m_Cancel)
                {
                    m_Cancel = false;
                    WriteTrace("User", "Canceled");
                    sr?.Dispose();
                    msgSource?.Dispose();
                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            m_LastResponseCode = -2;
            m_LastResponse = GetErrorMessage(ex);
            WriteTrace("Send Error", m_LastResponse);
            return false;
        }
        finally
        {
            sr?.Close();
            sr?.Dispose();
            msgSource?.Close();
            msgSource?.Dispose();
        }

        if (SendProgress)
        {
            ProgressEvent?.Invoke(100);
        }

        return true;
    }

    /// <summary>
    /// Waits for one complete reply by polling every 5 ms and appending each read to
    /// m_LastResponse, and stops once a line starts with three digits followed by whitespace or the
    /// end of the text, which is what separates a final line from a continuation line. On success
    /// the first three characters become m_LastResponseCode, with -2 passed to SafeInt as the
    /// fallback. Returns false on a closed connection, a timeout (-1) or an exception (-2).
    /// </summary>
    private bool GetResponse()
    {
        string strTmp;
        int iRead;
        // For "250-SIZE 1000\r\n250 OK\r\n" the first line fails the pattern because of the
        // hyphen, and "250 OK" matches and ends the loop.
        Regex re = new Regex(@"^\d{3}(?:\s|$)", RegexOptions.Multiline);
        int TotalTime;
        try
        {
            if (tcpClient == null || !tcpClient.Connected)
            {
                m_LastResponseCode = -1;
                m_LastResponse = "Connection closed";
                WriteTrace("Receive Error", m_LastResponse);
                return false;
            }
        }
        catch (Exception ex)
        {
            m_LastResponseCode = -2;
            m_LastResponse = GetErrorMessage(ex);
            WriteTrace("Receive Error", m_LastResponse);
            return false;
        }
        // Clearing here makes m_LastResponse hold only this reply, which the hasData test below
        // relies on.
        m_LastResponseCode = 0;
        m_LastResponse = "";
        TotalTime = 0;
        try
        {
            // Initial sleep to give server some processing time
            Thread.Sleep(10);

            while (true)
            {
                bool hasData = false;
                // SslStream has no DataAvailable, so for SSL and STARTTLS the socket's Available
                // count is checked. That count covers raw encrypted bytes, not decrypted text: once
                // part of the reply is read, the rest may already sit decrypted in the SslStream, so
                // it is read directly (the socket's ReceiveTimeout bounds that read).
                if (networkStream is NetworkStream nStream)
                {
                    hasData = nStream.DataAvailable;
                }
                else
                {
                    hasData = tcpClient.Available > 0 || m_LastResponse != "";
                }

                if (!hasData)
                {
                    // No data available yet, sleep and increment timeout counter
                    Thread.Sleep(5);
                    // Only sleep time is counted, so with the default 30 seconds the loop gives up
                    // after just over 6000 idle polls; time spent inside Read is limited
                    // separately by the socket's ReceiveTimeout.
                    TotalTime += 5;
                    if (TotalTime > Timeout * 1000)
                    {
                        // Timeout occurred - normal timeout scenario
                        m_LastResponseCode = -1;
                        m_LastResponse = "TIMEOUT!";
                        WriteTrace("Receive Error", m_LastResponse);
                        return false;
                    }
                    continue; // Go back to check for data again
                }

                // Data is available, try to read it
                iRead = networkStream.Read(m_ReadBuffer, 0, m_ReadBuffer.Length);
                if (iRead > 0)
                {
                    // Successfully read data from the network stream
                    m_LastResponse += Encoding.ASCII.GetString(m_ReadBuffer, 0, iRead);
                    // Small delay to allow more bytes to arrive
                    Thread.Sleep(2);
                }

                strTmp = m_LastResponse.ToUpper();

                if (re.IsMatch(strTmp))
                {
                    // Complete response received - normal exit from loop
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            // The event is raised and any partial reply is traced before both fields are
            // overwritten with the exception text.
            MyErrorEvent?.Invoke(GetErrorMessage(ex));

            if (!string.IsNullOrEmpty(m_LastResponse))
            {
                WriteTrace("Server", m_LastResponse);
            }
            m_LastResponseCode = -2;
            m_LastResponse = GetErrorMessage(ex);
            WriteTrace("Receive Error", m_LastResponse);
            return false;
        }
        WriteTrace("Server", m_LastResponse);
        // The code comes from the start of the buffer, so in a multi-line reply the first line's
        // code is used.
        strTmp = KS.Common.Strings.StrLeft(m_LastResponse, 3);
        m_LastResponseCode = KS.Common.ObjectExtensions.SafeInt(strTmp, -2);
        return true;
    }

    /// <summary>
    /// Same polling loop as GetResponse, used for the EHLO and HELO replies, except that it stops
    /// only once a line starts with 250 followed by whitespace; any other reply keeps it polling
    /// until the timeout branch returns false.
    /// </summary>
    private bool GetResponseMultiLine()
    {
        string strTmp;
        int iRead;
        Regex re = new Regex(@"^250\s", RegexOptions.Multiline);
        int TotalTime;
        try
        {
            if (tcpClient == null || !tcpClient.Connected)
            {
                m_LastResponseCode = -1;
                m_LastResponse = "Connection closed";
                WriteTrace("Receive Error", m_LastResponse);
                return false;
            }
        }
        catch (Exception ex)
        {
            m_LastResponseCode = -2;
            m_LastResponse = GetErrorMessage(ex);
            WriteTrace("Receive Error", m_LastResponse);
            return false;
        }
        m_LastResponseCode = 0;
        m_LastResponse = "";
        TotalTime = 0;
        try
        {
            // Initial sleep to give server some processing time
            Thread.Sleep(10);
            while (true)
            {
                bool hasData = false;
                if (networkStream is NetworkStream nStream)
                {
                    hasData = nStream.DataAvailable;
                }
                else
                {
                    // Read on once part of the reply is in, as above.
                    hasData = tcpClient.Available > 0 || m_LastResponse != "";
                }

                if (!hasData)
                {
                    // No data available yet, sleep and increment timeout counter
                    Thread.Sleep(5);
                    TotalTime += 5;
                    if (TotalTime > Timeout * 1000)
                    {
                        // Timeout occurred - normal timeout scenario
                        m_LastResponseCode = -1;
                        m_LastResponse = "TIMEOUT!";
                        WriteTrace("Receive Error", m_LastResponse);
                        return false;
                    }
                    continue; // Go back to check for data again
                }

                // Data is available, try to read it
                iRead = networkStream.Read(m_ReadBuffer, 0, m_ReadBuffer.Length);
                if (iRead > 0)
                {
                    // Successfully read data from the network stream
                    m_LastResponse += Encoding.ASCII.GetString(m_ReadBuffer, 0, iRead);
                    // Small delay to allow more bytes to arrive
                    Thread.Sleep(2);
                }

                strTmp = m_LastResponse.ToUpper();

                if (re.IsMatch(strTmp))
                {
                    // Complete response received - normal exit from loop
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            MyErrorEvent?.Invoke(GetErrorMessage(ex));

            if (!string.IsNullOrEmpty(m_LastResponse))
            {
                WriteTrace("Server", m_LastResponse);
            }
            m_LastResponseCode = -2;
            m_LastResponse = GetErrorMessage(ex);
            WriteTrace("Receive Error", m_LastResponse);
            return false;
        }
        WriteTrace("Server", m_LastResponse);
        strTmp = KS.Common.Strings.StrLeft(m_LastResponse, 3);
        m_LastResponseCode = KS.Common.ObjectExtensions.SafeInt(strTmp, -2);
        return true;
    }

    /// <summary>
    /// Disposes the stream, which for the SslStream also closes the wrapped stream, then closes the
    /// client; both fields are nulled so Connected reports false and later sends fail at once.
    /// Errors while closing are swallowed.
    /// </summary>
    private void CloseConnection()
    {
        try
        {
            if (networkStream != null)
            {
                try
                {
                    networkStream.Close();
                    networkStream.Dispose();
                }
                catch { } // ignore errors on close
                networkStream = null;
            }

            if (tcpClient != null)
            {
                try
                {
                    if (tcpClient.Connected)
                        tcpClient.Close();
                }
                catch { }
                tcpClient = null;
            }
        }
        catch (Exception ex)
        {
            WriteTrace("SMTP", "CloseConnection error: " + ex.Message);
        }
    }

    /// <summary>
    /// Ends the connection without sending QUIT; Disconnect sends QUIT first.
    /// </summary>
    public void Dispose()
    {
        CloseConnection();
    }

    private void ClearAuthMethods()
    {
        CollAuthMethods.Clear();
    }

    /// <summary>
    /// Restores defaults (30 s timeout, no encryption) and drops the connection, the parsed AUTH
    /// list and the trace log without sending QUIT. EightBitMime, the OAuth2 token and
    /// TraceFilename are kept.
    /// </summary>
    public void Reset()
    {
        m_iTimeOut = 30;
        m_Encryption = EncryptionMethods.None;
        m_Server = "";
        m_ESMTP = false;
        m_MailCount = 0;
        m_InEnvelope = false;
        CloseConnection();
        ClearAuthMethods();
        CloseTrace();
    }

    /// <summary>
    /// Passes an empty LocalName, which HELO replaces with EmailHelpers.FQDN().
    /// </summary>
    public bool Connect(string Server, int Port, bool bLogIn, string Username, string Password)
    {
        return Connect(Server, Port, bLogIn, Username, Password, "");
    }

/// <summary>
/// Sets up the whole session in order: transport (TLS at once for SSL), the 220 greeting, EHLO or
/// HELO, STARTTLS with a second greeting when requested, and AUTH when bLogIn is true. Any failing
/// stage returns false with m_LastResponse describing it.
/// </summary>
public bool Connect(string Server, int Port, bool bLogIn, string Username, string Password, string LocalName)
{
    m_Server = Server;
    m_Cancel = false;
    m_MailCount = 0;
    m_InEnvelope = false;
    OpenTrace();

    // Validate server/port
    if (string.IsNullOrEmpty(Server) || Port < 0)
    {
        m_LastResponseCode = -2;
        m_LastResponse = VALSANO.Email.Properties.Resources.SMTP1;
        MyErrorEvent?.Invoke(m_LastResponse);
        return false;
    }

    // Set modern TLS versions globally before creating TcpClient
    SetTlsAll();

    // Timeouts are set in milliseconds; with the default 30 seconds both become 30000.
    tcpClient = new TcpClient();
    tcpClient.SendTimeout = Timeout * 1000;
    tcpClient.ReceiveTimeout = Timeout * 1000;
    tcpClient.SendBufferSize = BUFFERSIZE;
    tcpClient.ReceiveBufferSize = BUFFERSIZE;

    try
    {
        tcpClient.Connect(Server, Port);

        if (m_Encryption == EncryptionMethods.SSL)
        {
            // For SSL (like Yahoo port 465)
            networkStream = new SslStream(
                tcpClient.GetStream(),
                false,
                new System.Net.Security.RemoteCertificateValidationCallback(CheckTlsCertificate),
                null
            );

            try
            {
                // The target host is Server, so the certificate must match the name the caller
                // connected with; no client certificates are sent and the last argument turns off
                // revocation checking.
                var sslProtocols = System.Security.Authentication.SslProtocols.Tls |
                                   System.Security.Authentication.SslProtocols.Tls11 |
                                   System.Security.Authentication.SslProtocols.Tls12 | 
                                   System.Security.Authentication.SslProtocols.Tls13;
                ((SslStream) (Stream) networkStream).AuthenticateAsClient(Server, null, sslProtocols,
                    false);
                WriteTrace("Client", "SSL handshake successful, protocol: " +
                                     ((SslStream) networkStream).SslProtocol.ToString());
            }
            catch (Exception ex)
            {
                m_LastResponseCode = -2;
                m_LastResponse = GetErrorMessage(ex);
                MyErrorEvent?.Invoke(m_LastResponse);
                return false;
            }
        }
        else
        {
            // Plain TCP or STARTTLS
            networkStream = tcpClient.GetStream();
        }
    }
    catch (Exception ex)
    {
        m_LastResponseCode = -2;
        m_LastResponse = GetErrorMessage(ex);
        MyErrorEvent?.Invoke(m_LastResponse);
        return false;
    }

    // SMTP protocol negotiation
    try
    {
        // The first reply is the server greeting, and only 220 lets the session continue.
        if (!GetResponse())
            return false;

        if (m_LastResponseCode != 220)
        {
            CloseConnection();
            return false;
        }

        if (!HELO(bLogIn, LocalName))
        {
            CloseConnection();
            return false;
        }

        // After a TLS upgrade the server discards the earlier EHLO, so the greeting runs again
        // over the encrypted stream; this also refreshes CollAuthMethods, since some servers list
        // AUTH only after TLS.
        if (m_Encryption == EncryptionMethods.STARTTLS)
        {
            bool success = StartTLS();
            if (success)
            {
                // Re-issue HELO after STARTTLS
                if (!HELO(bLogIn, LocalName))
                {
                    CloseConnection();
                    return false;
                }
            }
            else
            {
                // STARTTLS failed – do NOT proceed with AUTH
                CloseConnection();
                return false;
            }
        }
    }
    catch (Exception ex)
    {
        m_LastResponseCode = -2;
        m_LastResponse = GetErrorMessage(ex);
        MyErrorEvent?.Invoke(m_LastResponse);
        return false;
    }

    // Authentication
    try
    {
        // AuthLogin runs only when bLogIn is set, and in that case HELO sent EHLO, so m_ESMTP
        // shows whether the server accepted it.
        if (bLogIn && !AuthLogin(Username, Password))
        {
            CloseConnection();
            return false;
        }
    }
    catch (Exception ex)
    {
        m_LastResponseCode = -2;
        m_LastResponse = GetErrorMessage(ex);
        MyErrorEvent?.Invoke(m_LastResponse);
        return false;
    }

    return true;
}




    /// <summary>
    /// Sends STARTTLS and, on a 220 reply, wraps the existing TCP stream in an SslStream and
    /// handshakes against m_Server. The new stream replaces networkStream, so every later send and
    /// read goes through TLS. A non-220 reply, a failed read or a handshake error returns false.
    /// </summary>
    private bool StartTLS()
    {
        try
        {
            SendText("STARTTLS", false);

            if (GetResponse())
            {
                if (m_LastResponseCode == 220)
                {
                    // ✅ Create the SSL stream and perform the TLS handshake
                    networkStream = new SslStream(
                        tcpClient.GetStream(),
                        false,
                        new System.Net.Security.RemoteCertificateValidationCallback(CheckTlsCertificate),
                        null
                    );

                    try
                    {
                        var sslProtocols = System.Security.Authentication.SslProtocols.Tls |
                                           System.Security.Authentication.SslProtocols.Tls11 |
                                           System.Security.Authentication.SslProtocols.Tls12 | 
                                           System.Security.Authentication.SslProtocols.Tls13;
                        ((SslStream) (Stream) networkStream).AuthenticateAsClient(m_Server, null, sslProtocols,
                            false);
                        WriteTrace("Client", "STARTTLS handshake successful, protocol: " +
                                             ((SslStream) networkStream).SslProtocol.ToString());
                        return true;
                    }
                    catch (Exception ex)
                    {
                        m_LastResponseCode = -2;
                        m_LastResponse = "TLS handshake error: " + GetErrorMessage(ex);
                        MyErrorEvent?.Invoke(m_LastResponse);
                        return false;
                    }
                }
                else
                {
                    // Server refused STARTTLS
                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            m_LastResponseCode = -2;
            m_LastResponse = "StartTLS error: " + GetErrorMessage(ex);
            MyErrorEvent?.Invoke(m_LastResponse);
        }

        return false;
    }


    /// <summary>
    /// Accepts a server certificate only when the platform reports no policy errors, so a name
    /// mismatch, an untrusted chain or a missing certificate all fail the handshake.
    /// </summary>
    private bool CheckTlsCertificate(
        object sender,
        System.Security.Cryptography.X509Certificates.X509Certificate certificate,
        System.Security.Cryptography.X509Certificates.X509Chain chain,
        System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {
        if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
            return true;

        WriteTrace("TLS", "Certificate validation error: " + sslPolicyErrors.ToString());
        return false; // Reject untrusted/outdated certificates
    }

    /// <summary>
    /// Sends QUIT only while the socket still reports a connection, then closes it; the AUTH list
    /// and the trace are cleared even if closing throws.
    /// </summary>
    public void Disconnect()
    {
        try
        {
            if (tcpClient != null && tcpClient.Connected)
            {
                try
                {
                    QUIT();
                }
                catch (Exception ex)
                {
                    WriteTrace("SMTP", "QUIT failed: " + ex.Message);
                }
            }
            CloseConnection();
        }
        catch (Exception ex)
        {
            WriteTrace("SMTP", "Disconnect error: " + ex.Message);
        }
        finally
        {
            try { ClearAuthMethods(); } catch { }
            try { CloseTrace(); } catch { }
        }
    }

    /// <summary>
    /// Each call counts as a new mail; if an earlier transaction was not ended by DATA or RSET,
    /// RSET is sent first. The sender address is sent as given, without the domain conversion that
    /// recipients get, and only 250 counts as success.
    /// </summary>
    public bool MailFrom(string strEmailFrom)
    {
        m_MailCount++;
        if (m_InEnvelope && !RSET())
        {
            return false;
        }
        if (!SendText("MAIL FROM:<" + strEmailFrom + ">", false))
        {
            return false;
        }
        // Set right after sending and before the reply is checked, so a rejected MAIL FROM still
        // leads to RSET on the next call.
        m_InEnvelope = true;
        if (!GetResponse())
        {
            return false;
        }
        return m_LastResponseCode == 250;
    }

    private string FixUmlautEmailAddress(string strTo)
    {
        if (string.IsNullOrWhiteSpace(strTo))
            return "";
        string[] strSplitTo = strTo.Trim().Split('@');
        if (strSplitTo.Length != 2)
            return strTo;
        try
        {
            return strSplitTo[0] + "@" + m_IdnMapping.GetAscii(strSplitTo[1]);
        }
        catch (Exception)
        {
            return strTo;
        }
    }

    /// <summary>
    /// 251 is accepted as well as 250; any other code, temporary failures included, returns false.
    /// </summary>
    public bool AddRecipient(string strRcptTo)
    {
        if (!SendText("RCPT TO:<" + FixUmlautEmailAddress(strRcptTo) + ">", false))
        {
            return false;
        }
        if (!GetResponse())
        {
            return false;
        }
        return m_LastResponseCode == 250 || m_LastResponseCode == 251;
    }

    /// <summary>
    /// Runs the DATA phase synchronously despite the async signature, so the returned task is
    /// already complete. A reply other than 354 to DATA closes the connection, and any final code
    /// from 100 to 399 counts as accepted.
    /// </summary>
    public async Task<bool> SendMessage(string strBody)
    {
        // Clearing the flag before DATA means a failure past this point does not trigger RSET in
        // the next MailFrom.
        m_InEnvelope = false;
        if (!SendText("DATA", false))
        {
            return false;
        }
        if (!GetResponse())
        {
            return false;
        }
        if (m_LastResponseCode != 354)
        {
            CloseConnection();
            return false;
        }
        // SendText writes the body unchanged and adds CRLF, so any body line that starts with a
        // dot must already be doubled, or the server may read it as the end of the message.
        if (!SendText(strBody, true))
        {
            return false;
        }
        if (!SendText(".", false))
        {
            return false;
        }
        if (!GetResponse())
        {
            return false;
        }
        return m_LastResponseCode > 99 && m_LastResponseCode < 400;
    }

    /// <summary>
    /// Only sets a flag; it takes effect when SendText next finishes writing a chunk.
    /// </summary>
    public void Cancel()
    {
        m_Cancel = true;
    }

    /// <summary>
    /// m_InEnvelope is cleared once any reply arrives, even when the server refuses RSET; 250 and
    /// 200 count as success.
    /// </summary>
    public bool RSET()
    {
        if (!SendText("RSET", false))
        {
            return false;
        }
        if (!GetResponse())
        {
            return false;
        }
        m_InEnvelope = false;
        return m_LastResponseCode == 250 || m_LastResponseCode == 200;
    }

    /// <summary>
    /// The reply is read but not checked, since Disconnect closes the connection right after.
    /// </summary>
    private void QUIT()
    {
        if (!SendText("QUIT", false))
        {
            return;
        }
        GetResponse();
    }

    /// <summary>
    /// Case-insensitive lookup in CollAuthMethods; the list stays empty until a successful EHLO
    /// reply has been parsed.
    /// </summary>
    private bool IsAuthSupported(string LogInMethod)
    {
        foreach (string next in CollAuthMethods)
        {
            if (next.ToUpper() == LogInMethod.ToUpper())
            {
                return true;
            }
        }
        return false;
    }

/// <summary>
/// Needs a successful EHLO first. When the server advertises XOAUTH2 and OAuth2AccessToken is set,
/// only XOAUTH2 is tried; otherwise encryption is required and CRAM-MD5, LOGIN and PLAIN are tried
/// in that order, each passing on to the next when the server refuses it. Result is false when
/// nothing succeeds.
/// </summary>
public bool AuthLogin(string strUser, string strPassword)
{
    int i = 0;
    // --- 0. Require ESMTP ---
    if (!m_ESMTP)
    {
        Cancel();
        return false;
    }
    if (!IsAuthSupported("XOAUTH2") || !OAuth2AccessToken.IsNotNullOrEmpty())
    {
        // --- 1. Require encryption (TLS or STARTTLS) ---
        if (m_Encryption == EncryptionMethods.None)
        {
            WriteTrace("AUTH", "Attempted authentication without TLS – denied for security.");
            m_LastResponseCode = -2;
            m_LastResponse = "Authentication requires TLS encryption.";
            MyErrorEvent?.Invoke(m_LastResponse);
            return false;
        }
        // --- 2. Prefer CRAM-MD5 if available ---
        if (IsAuthSupported("CRAM-MD5"))
        {
            if (!SendText("AUTH CRAM-MD5", false))
            {
                return false;
            }
            if (!GetResponse())
            {
                return false;
            }
            if (m_LastResponseCode == 334)
            {
                try
                {
                    // The challenge is taken from position 5 of the reply with StrMid, cut at the
                    // first line break, then base64-decoded to ASCII.
                    byte[] challengeBytes = Convert.FromBase64String(
                        KS.Common.Strings.SplitLines(KS.Common.Strings.StrMid(m_LastResponse, 5))[0]);
                    string challenge = Encoding.ASCII.GetString(challengeBytes);
                    HMACMD5 hmac = new HMACMD5();
                    string digest = hmac.HMAC_MD5_HEX(strPassword, challenge);
                    // The client answer is the user name, a space and the hex digest,
                    // base64-encoded as a whole.
                    string response = strUser + " " + digest;
                    if (!SendText(Convert.ToBase64String(Encoding.ASCII.GetBytes(response)), false))
                    {
                        return false;
                    }

                    if (!GetResponse())
                    {
                        return false;
                    }

                    if (m_LastResponseCode == 235)
                    {
                        return true;
                    }
                    // else: server rejects CRAM-MD5 → fallback to LOGIN
                }
                catch (Exception ex)
                {
                    // Any exception here, such as a malformed base64 challenge, sends RSET and
                    // falls through to LOGIN.
                    WriteTrace("AUTH", "CRAM-MD5 failed: " + ex.Message);
                    RSET();
                }
            }
        }

        // --- 3. Fallback to AUTH LOGIN ---
        if (IsAuthSupported("LOGIN"))
        {
            if (!SendText("AUTH LOGIN", false))
            {
                return false;
            }
            // A failed read or any code other than 334 skips the rest of LOGIN and moves on to
            // PLAIN.
            if (GetResponse() && m_LastResponseCode == 334)
            {
                // The user name is traced in clear text under the AUTH label; only the password
                // line is masked.
                if (!SendText(Convert.ToBase64String(Encoding.ASCII.GetBytes(strUser)), false, false, "AUTH"))
                {
                    return false;
                }

                if (GetResponse() && m_LastResponseCode == 334)
                {
                    if (!SendText(Convert.ToBase64String(Encoding.ASCII.GetBytes(strPassword)), false,
                            true, "AUTH"))
                    {
                        return false;
                    }

                    if (GetResponse() && m_LastResponseCode == 235)
                    {
                        return true;
                    }
                }
            }
        }

        // --- 4. Last-resort: AUTH PLAIN ---
        if (IsAuthSupported("PLAIN"))
        {
            if (!SendText("AUTH PLAIN", false))
            {
                return false;
            }

            if (!GetResponse() || m_LastResponseCode != 334)
            {
                return false;
            }

            // The buffer holds NUL, user, NUL, password, with each character cast to one byte,
            // leaving the authorization identity empty; "ab" and "cd" give bytes 0 61 62 0 63 64
            // (hex) and the string "AGFiAGNk".
            byte[] authBytes = new byte[strUser.Length + strPassword.Length + 2];
            i = 0;
            authBytes[i++] = 0;
            foreach (char c in strUser)
            {
                authBytes[i++] = (byte)c;
            }

            authBytes[i++] = 0;
            foreach (char c in strPassword)
            {
                authBytes[i++] = (byte)c;
            }

            string authString = Convert.ToBase64String(authBytes);
            if (!SendText(authString, false, true))
            {
                return false;
            }

            if (!GetResponse() || m_LastResponseCode != 235)
            {
                return false;
            }

            return true;
        }
    }

    // --- 5. Optional: OAUTH2 ---
    if (IsAuthSupported("XOAUTH2") && OAuth2AccessToken.IsNotNullOrEmpty())
    {
        try
        {
            string accessToken = OAuth2AccessToken;
            if (string.IsNullOrEmpty(accessToken))
            {
                m_LastResponse = "OAUTH2 access token missing.";
                MyErrorEvent?.Invoke(m_LastResponse);
                return false;
            }
            // Build XOAUTH2 auth string
            string authString = "user=" + strUser + "\u0001auth=Bearer " + accessToken + "\u0001\u0001";
            string authBase64 = Convert.ToBase64String(Encoding.ASCII.GetBytes(authString));
            if (!SendText("AUTH XOAUTH2 " + authBase64, false, true))
                return false;
            if (!GetResponse())
                return false;
            if (m_LastResponseCode != 235)
                return false;
            WriteTrace("AUTH", "Authenticated using OAUTH2.");
            return true;
        }
        catch (Exception ex)
        {
            m_LastResponseCode = -2;
            m_LastResponse = "OAUTH2 authentication failed: " + GetErrorMessage(ex);
            MyErrorEvent?.Invoke(m_LastResponse);
            return false;
        }
    }

    return false;
}


    /// <summary>
    /// Rebuilds CollAuthMethods from the EHLO reply in m_LastResponse after upper-casing it: LOGIN
    /// is added when "AUTH=LOGIN" appears anywhere, and the block FindBlock returns between the
    /// "AUTH " and CRLF markers is split on spaces, with duplicates skipped.
    /// </summary>
    private void GetAuthCommands()
    {
        ClearAuthMethods();
        string U = m_LastResponse.ToUpperInvariant();

        // Gmail-style (AUTH=LOGIN)
        if (U.Contains("AUTH=LOGIN"))
            CollAuthMethods.Add("LOGIN");

        // Avoid false positives: match only complete AUTH lines
        int index = 1;
        string authLine = KS.Common.Strings.FindBlock(U, "AUTH ", "\r\n", ref index);
        if (!string.IsNullOrEmpty(authLine))
        {
            var methods = authLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string m in methods)
            {
                string clean = m.Trim().ToUpperInvariant();
                if (clean.Length > 0 && !CollAuthMethods.Contains(clean))
                    CollAuthMethods.Add(clean);
            }
        }

        WriteTrace("AUTH", "Supported AUTH methods: " + string.Join(", ", CollAuthMethods));
    }


    /// <summary>
    /// Sends EHLO when bLogIn is set and falls back to HELO if the EHLO reply is not 250; without
    /// bLogIn only HELO is sent. m_ESMTP and the AUTH list are set only after a successful EHLO,
    /// and every greeting resets the mail count and envelope flag.
    /// </summary>
    private bool HELO(bool bLogIn, string LocalName)
    {
        m_MailCount = 0;
        m_InEnvelope = false;
        if (!string.IsNullOrEmpty(LocalName))
        {
            // The ASCII round trip turns non-ASCII characters into '?', which are then removed
            // along with spaces; "Büro PC" becomes "BroPC", and a name that ends up empty falls
            // back to the FQDN.
            LocalName = Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(LocalName));
            LocalName = KS.Common.Strings.Replace(LocalName, "?", "");
            LocalName = KS.Common.Strings.Replace(LocalName, " ", "");
            if (string.IsNullOrEmpty(LocalName))
            {
                LocalName = EmailHelpers.FQDN();
            }
        }
        else
        {
            LocalName = EmailHelpers.FQDN();
        }
        // The leading space separates the verb from the name, as in "EHLO name".
        LocalName = " " + LocalName;
        if (bLogIn)
        {
            if (!SendText("EHLO" + LocalName, false))
            {
                return false;
            }
            if (!GetResponseMultiLine())
            {
                return false;
            }
            if (m_LastResponseCode == 250)
            {
                GetAuthCommands();
                m_ESMTP = true;
                return true;
            }
            m_ESMTP = false;
            if (!SendText("HELO" + LocalName, false))
            {
                return false;
            }
            if (!GetResponseMultiLine())
            {
                return false;
            }
            return m_LastResponseCode == 250;
        }
        m_ESMTP = false;
        if (!SendText("HELO" + LocalName, false))
        {
            return false;
        }
        if (!GetResponseMultiLine())
        {
            return false;
        }
        return m_LastResponseCode == 250;
    }

    /// <summary>
    /// Maps the stored code to text: -1 gives "Timeout", 0 an empty string, and any other code the
    /// first line of the last reply, or a resource text when that reply is empty.
    /// </summary>
    private string SMTPErrorText(int Code)
    {
        if (Code != -1)
        {
            if (Code == 0)
            {
                return "";
            }
        }
        else
        {
            return "Timeout";
        }
        if (string.IsNullOrEmpty(m_LastResponse))
        {
            return VALSANO.Email.Properties.Resources.SMTP3;
        }
        return KS.Common.Strings.SplitLines(m_LastResponse)[0];
    }

    private string TraceTimeStamp()
    {
        // Local time in the current culture's default format.
        return DateTime.Now.ToString();
    }

    /// <summary>
    /// Does nothing unless OpenTrace has set m_TraceFlag for this connection.
    /// </summary>
    private void WriteTrace(string Praefix, string S)
    {
        if (m_TraceFlag)
        {
            cTraceLog.AddLogLine(Praefix + " [" + TraceTimeStamp() + "]: " + S);
        }
    }

    /// <summary>
    /// Opens a log only when TraceFilename is non-empty; Connect calls this before anything else,
    /// so the whole session is recorded.
    /// </summary>
    private void OpenTrace()
    {
        if (TraceFilename != "")
        {
            cTraceLog = new LogFile();
            cTraceLog.FileName = TraceFilename;
            cTraceLog.OpenLogFile(true);
            m_TraceFlag = true;
        }
    }

    /// <summary>
    /// Called from Reset and Disconnect; after it, WriteTrace does nothing until the next Connect
    /// opens a log again.
    /// </summary>
    private void CloseTrace()
    {
        if (m_TraceFlag)
        {
            cTraceLog.CloseLogFile();
            m_TraceFlag = false;
        }
    }
}

}
