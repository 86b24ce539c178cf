/*
 * Implements a POP3 mail client over a TcpClient, with optional implicit TLS or STLS upgrade. Each
 * public command (STAT, LIST, RETR, DELE, RSET, QUIT) writes lines through SendText and reads the
 * reply through GetResponse, which together update the shared last-response fields, the message
 * buffer and the cancel flag. Connect must come first and store the greeting, then LogIn, then the
 * commands. Progress, error and idle events are raised during transfers, and every exchanged line
 * can be written to an optional trace log.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using KS.Common;

namespace VALSANO.Email
{
   public class POP3
   {
      //===== Declaration ==================================================

      public delegate void DoEventHandler ();
      /// <summary>
      /// Multicast delegate invoked once per loop pass while GetResponse waits or reads, so a host
      /// can keep its UI responsive during blocking transfers.
      /// </summary>
      private     DoEventHandler  DoEvent;
      public event DoEventHandler  DoEvents
      { 
        add    { DoEvent = (DoEventHandler) System.Delegate.Combine (DoEvent, value); } 
        remove { DoEvent = (DoEventHandler) System.Delegate.Remove  (DoEvent, value); } 
      }   
   
      /// <summary>
      /// Receives 0 to 100; SendText raises it when asked to and GetResponse raises it for RETR.
      /// </summary>
      public delegate void ProgressEventHandler (int Percent);
      private     ProgressEventHandler  ProgressEvent;
      public event ProgressEventHandler  Progress
      { 
        add    { ProgressEvent = (ProgressEventHandler) System.Delegate.Combine (ProgressEvent, value); } 
        remove { ProgressEvent = (ProgressEventHandler) System.Delegate.Remove  (ProgressEvent, value); } 
      }   
   
      /// <summary>
      /// Raised with an exception message on socket or stream failures, with POP3ErrorText on a
      /// -ERR reply, and with the save error in RETR(int, string).
      /// </summary>
      public delegate void MyErrorEventHandler (string ErrDescription);
      private     MyErrorEventHandler  MyErrorEvent;
      public event MyErrorEventHandler  MyError
      { 
        add    { MyErrorEvent = (MyErrorEventHandler) System.Delegate.Combine (MyErrorEvent, value); } 
        remove { MyErrorEvent = (MyErrorEventHandler) System.Delegate.Remove  (MyErrorEvent, value); } 
      }   

      /// <summary>
      /// None uses plain TCP, SSL wraps the stream at Connect, and STARTTLS upgrades it inside
      /// LogIn; Reset sets it back to None but Disconnect keeps it.
      /// </summary>
      private EncryptionMethods m_Encryption;
      public EncryptionMethods Encryption
      {
        get { return m_Encryption; }
        set { m_Encryption = value; }
      }

      /// <summary>
      /// Chosen before Connect: true selects code page 1252 for the reader and writer, false
      /// selects ASCII; StartTLS applies the same choice.
      /// </summary>
      public bool b8BitMime;

      /// <summary>
      /// Called on every Connect; a failure here is only traced and does not stop the connection
      /// attempt.
      /// </summary>
      private void SetTlsAll()
      {
         try
         {
            try
            {
               // Sets the combined protocol value in one assignment; if the runtime rejects it
               // with NotSupportedException, the fallback below sets the enum flags instead.
               ServicePointManager.SecurityProtocol = (SecurityProtocolType)(192 | 768 | 3072 | 12288); // TLS 1.0–1.3
               WriteTrace("Client", "TLS 1.0–1.3 enabled.");
            }
            catch (NotSupportedException)
            {
               ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                      SecurityProtocolType.Tls11 |
                                                      SecurityProtocolType.Tls12;
               WriteTrace("Client", "TLS 1.3 not supported, enabled TLS 1.0–1.2.");
            }
         }
         catch (Exception ex)
         {
            WriteTrace("Client", "Unable to set SecurityProtocol: " + ex.Message);
         }
      }


      #region Properties

      public string Message
      {
        get { return m_Message; }
      }

      public POP3ListColl POP3List
      {
        get { return m_POP3List; }
      }

      /// <summary>
      /// Stays -1 until STAT succeeds; StatBytes follows the same rule.
      /// </summary>
      public int StatMails
      {
        get { return m_StatMails; }
      }

      public int StatBytes
      {
        get { return m_StatBytes; }
      }

      /// <summary>
      /// Derived on each read from the current code and last reply, so it changes after every
      /// command.
      /// </summary>
      public string LastErrorText
      {
        get
        {
          return POP3ErrorText(m_LastResponseCode);
        }
      }

      /// <summary>
      /// 0 after a +OK reply, -1 after a timeout or before any reply, -2 after -ERR, a closed
      /// connection, a cancel inside GetResponse, or a connect failure.
      /// </summary>
      public int LastResponseCode
      {
        get { return m_LastResponseCode; }
      }

      public string LastResponse
      {
        get { return m_LastResponse; }
      }

      public bool Connected
      {
         get { return (tcpClient != null && tcpClient.Connected); }
      }

      /// <summary>
      /// In seconds: GetResponse compares its millisecond counter with Timeout * 1000, and Connect
      /// uses the same product for socket send and receive timeouts; the default 30 gives 30000 ms.
      /// </summary>
      public int Timeout
      {
        get { return m_iTimeOut; }
        set { m_iTimeOut = value; }
      }

      #endregion Properties
         
      #region Private Variables
      
      /// <summary>
      /// Set by Cancel from another context; SendText clears it when it stops, GetResponse leaves
      /// it set, and Connect clears it.
      /// </summary>
      private bool                    m_Cancel;
      private int                     m_LastResponseCode;
      private string                  m_LastResponse;

      private int                     m_iTimeOut;
      
      private TcpClient           tcpClient;
      private Stream              networkStream;
      private StreamReader        reader;
      private StreamWriter        writer;
      
      /// <summary>
      /// Greeting line kept from Connect; LogIn searches it for the APOP timestamp.
      /// </summary>
      private string              m_ConnectResponse;
      private int                 m_StatMails;
      private int                 m_StatBytes;
      private POP3ListColl        m_POP3List;
      /// <summary>
      /// Maps message number to size from the last LIST, keeping only the first size per number;
      /// RETR reads it to compute progress.
      /// </summary>
      private Hashtable           m_ListHash;
      private string              m_Message;
      private string              m_Server = "";

      #region For Tracing Connection
      
      /// <summary>
      /// An empty string turns tracing off; it is read only when Connect calls OpenTrace.
      /// </summary>
      public string               TraceFilename;
      private LogFile             cTraceLog;
      private bool                bTraceFlag;

      #endregion
      
      #endregion Private Variables

      //===== Contructor ===================================================

      public POP3 ()
      {
        b8BitMime   = false;
        m_POP3List  = new POP3ListColl ();
        m_ListHash  = new Hashtable ();
        
        TraceFilename = "";
        // Reset also closes any connection and trace, which is harmless here since none exist yet.
        Init ();
      }

      private void Init ()
      {
        Reset ();
      }

      /// <summary>
      /// Closes the socket without sending QUIT and without closing the trace log.
      /// </summary>
      public void Dispose()
      {
          CloseConnection();
      }

      #region Common Methods

      /// <summary>
      /// Unlike Disconnect, this also returns Encryption and Timeout to their defaults and drops
      /// the connection without QUIT.
      /// </summary>
      public void Reset ()
      {
        m_Encryption       = EncryptionMethods.None;
        m_iTimeOut         = 30;
              
        m_ConnectResponse  = "";
        m_LastResponseCode = -1;
        m_StatMails        = -1;
        m_StatBytes        = -1;

        m_Server           = "";
        m_Encryption       = EncryptionMethods.None;

        m_POP3List.Clear ();
        m_ListHash.Clear();
       
        m_Message = "";
      
        CloseConnection ();
        CloseTrace ();
      }

      /// <summary>
      /// Writes strMsg line by line and flushes once at the end. With EndOfMessageLine false, a
      /// leading dot is doubled so the server cannot read it as a terminator. Returns false if not
      /// connected, on a write or flush error, or when cancelled after a line.
      /// </summary>
      private bool SendText (string strMsg, bool SendProgress, bool EndOfMessageLine)
      {
         if (tcpClient == null || !tcpClient.Connected)
         {
            WriteTrace("Send Error", "Connection closed");
            return(false);
         }

         int    BytesSent  = 0;
         string strMsgO;
         int    nMsgL      = strMsg.Length;
         // nMsgL is the length of the whole text; it grows by one for each added dot so the
         // progress denominator matches what is sent.
         string[] arrStr   = Strings.SplitLines(strMsg);
         
         if ((SendProgress) && (ProgressEvent != null))  ProgressEvent(0);
      
         foreach (string s in arrStr)
         {
            strMsgO = s;

            if ((!EndOfMessageLine) && (Strings.StrLeft(strMsgO,1) == "."))
            {
               strMsgO = "." + strMsgO;
               nMsgL++;
            }

            WriteTrace ("Client", strMsgO);
            
            try  { writer.WriteLine(strMsgO); }
            catch (Exception ex)
            {
               WriteTrace("Send Error", ex.Message);
               if (MyErrorEvent != null) MyErrorEvent(ex.Message);
               return (false);
            }

            if (SendProgress)
            {
               // Each line counts with two extra characters for the line break. For "abc\r\ndef"
               // (length 8) the first line gives 5 * 100 / 8 = 62, which is handed to
               // SafeProgressValue with bounds 0 and 100.
               BytesSent += strMsgO.Length + 2;
               if (ProgressEvent != null)
                   ProgressEvent(HelperFunctions.SafeProgressValue(Convert.ToInt32(BytesSent * 100 / nMsgL), 0, 100));
            }

            // Cancellation is checked only after a whole line is written, and the flag is cleared
            // so the next command can run.
            if (m_Cancel)
            {
               WriteTrace("User  ", "Canceled");
               m_Cancel = false;
               return (false);
            }
         }
                
         // WriteLine only buffers; nothing is guaranteed on the wire until this flush.
         try  { writer.Flush (); }
         catch (Exception ex)
         {
            WriteTrace("Send Error", ex.Message);
            if (MyErrorEvent != null) MyErrorEvent(ex.Message);
            return (false);
         }

         if ((SendProgress) && (ProgressEvent != null)) ProgressEvent(100);

         return (true);
      }

      /// <summary>
      /// Reads a status line and, when bMultiLine is true, the dot-terminated body into m_Message.
      /// TotalSize is the expected body size for progress; 0 disables intermediate progress.
      /// Returns true only after a +OK line (and a complete body when multi-line).
      /// </summary>
      private bool GetResponse(bool bMultiLine, bool ShowProgress, int TotalSize)
      {
         var responseBuilder = new StringBuilder();
         // Preset so that every early return without a +OK leaves code -2 unless a timeout sets
         // -1.
         m_LastResponseCode = (-2);

         if (tcpClient == null || !tcpClient.Connected)
         {
            WriteTrace("Receive Error", "Connection closed");
            return (false);
         }

         if (ShowProgress) ProgressEvent?.Invoke(0);

         // --- Main loop für 1st response line ---
         m_LastResponse = "";
         int Counter = 0;

         try
         {
            while (!m_Cancel)
            {
               // CanRead is normally true on an open stream, so this branch usually runs and
               // ReadLine waits for data under the socket receive timeout.
               if ((tcpClient.Available > 0) || ((networkStream != null) && (networkStream.CanRead)))
               {
                  // Prefer StreamReader.ReadLine() — but trim line endings manually
                  string line = reader.ReadLine()?.TrimEnd('\r', '\n') ?? "";
                  // End of stream (null) and blank lines both become empty here and count 50 ms
                  // toward the timeout.
                  if (line.Length == 0)
                  {
                     HelperFunctions.Sleep(50);
                     Counter += 50;
                     continue;
                  }

                  m_LastResponse = line;
                  WriteTrace("Server", m_LastResponse);

                  // Lines starting with neither +OK nor -ERR are traced and skipped; they do not
                  // add to the counter.
                  if (m_LastResponse.StartsWith("+OK", StringComparison.OrdinalIgnoreCase))
                  {
                     m_LastResponseCode = 0;
                     break;
                  }
                  else if (m_LastResponse.StartsWith("-ERR", StringComparison.OrdinalIgnoreCase))
                  {
                     // A -ERR reply makes the method return false, so callers' checks of the code
                     // after a false return are never reached in that case.
                     m_LastResponseCode = -2;
                     MyErrorEvent?.Invoke(POP3ErrorText(m_LastResponseCode));
                     return false;
                  }
               }
               else
               {
                  HelperFunctions.Sleep(50);
                  Counter += 50;
               }

               // Example with Timeout 30: 600 idle passes of 50 ms exceed 30000 ms and end the
               // wait with code -1.
               if (Counter > Timeout * 1000)
               {
                  m_LastResponseCode = -1;
                  m_LastResponse = "TIMEOUT!";
                  WriteTrace("Receive Error", m_LastResponse);
                  return false;
               }

               // The cancel check after DoEvent lets a handler call Cancel and stop the wait at
               // once.
               DoEvent?.Invoke();
               if (m_Cancel)
               {
                  WriteTrace("User", "Canceled");
                  return false;
               }
            }
         }
         catch (Exception ex)
         {
            WriteTrace("Receive Error", ex.Message);
            MyErrorEvent?.Invoke(ex.Message);
            return false;
         }

         // --- Multi-line response ---
         if (bMultiLine)
         {
            // Body lines are collected with CRLF endings in responseBuilder until the lone "."
            // terminator.
            bool EndOfMessage = false;
            Counter = 0;

            try
            {
               while (!EndOfMessage && !m_Cancel)
               {
                  if ((tcpClient.Available > 0) || ((networkStream != null) && (networkStream.CanRead)))
                  {
                     string line = reader.ReadLine()?.TrimEnd('\r', '\n');
                     if (line == null)
                     {
                        HelperFunctions.Sleep(50);
                        Counter += 50;
                        continue;
                     }

                     WriteTrace("Server", line);

                     // A single dot ends the body and is not stored.
                     if (line == ".")
                     {
                        EndOfMessage = true;
                     }
                     else
                     {
                        // Undoes dot-stuffing: a line sent as "..x" is stored as ".x".
                        if (line.StartsWith("."))
                           line = line.Substring(1);

                        responseBuilder.Append(line).Append("\r\n");

                        if (ShowProgress && TotalSize > 0)
                        {
                           // Uses a long product so large bodies do not overflow. Example: 1500
                           // collected characters of a 3000-byte message give 50.
                           int i = HelperFunctions.SafeProgressValue((int)(responseBuilder.Length * 100L / TotalSize), 0, 100);
                           ProgressEvent?.Invoke(i);

                        }
                     }
                     // The counter is reset after each line, so here the timeout
                     // measures silence since the last line, not the whole transfer.
                     Counter = 0;
                  }
                  else
                  {
                     HelperFunctions.Sleep(50);
                     Counter += 50;
                  }

                  // Counter restarts on each received line, so only a silence longer than Timeout
                  // seconds fails a long download.
                  if (Counter > Timeout * 1000)
                  {
                     m_LastResponseCode = -1;
                     m_LastResponse = "TIMEOUT!";
                     WriteTrace("Receive Error", m_LastResponse);
                     return false;
                  }

                  DoEvent?.Invoke();
               }

               if (m_Cancel)
               {
                  WriteTrace("User", "Canceled");
                  return false;
               }
            }
            catch (Exception ex)
            {
               WriteTrace("Receive Error", ex.Message);
               MyErrorEvent?.Invoke(ex.Message);
               return false;
            }
         }

         if (ShowProgress) ProgressEvent?.Invoke(100);

         // m_Message is replaced only after a full multi-line reply; a single-line reply leaves
         // the previous body in place.
         if (bMultiLine)
         {
            m_Message = responseBuilder.ToString();
         }

         return true;
      }

      /// <summary>
      /// Closes the stream first, then the client, and nulls both so Connected reports false;
      /// errors during closing are swallowed or only traced.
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
               catch { }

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
            WriteTrace("POP3", "CloseConnection error: " + ex.Message);
         }
      }

      #endregion Common Methods
     
      #region POP3 Methods
     
      /// <summary>
      /// Leaves m_Cancel set after QUIT, which Connect clears on the next connection.
      /// </summary>
      public void Disconnect ()
      {
         // QUIT failures are ignored so the socket is always closed and the state cleared.
         // Encryption, Timeout and b8BitMime are kept.
         // The cancel flag is set after QUIT, or SendText would return before QUIT is flushed.
         try { QUIT (); m_Cancel = true; } catch {}
         
         CloseConnection ();
         
         m_ConnectResponse = "";
         m_StatMails       = -1;
         m_StatBytes       = -1;
        
         m_POP3List.Clear ();
         m_ListHash.Clear ();
     
         m_Message = "";

         CloseTrace ();
      }
      
      /// <summary>
      /// Only sets the flag; the running SendText or GetResponse notices it at its next check.
      /// </summary>
      public void Cancel ()
      {
        m_Cancel = true;
      }
         
      /// <summary>
      /// Opens the socket, applies implicit TLS when Encryption is SSL, builds the reader and
      /// writer, and waits for the greeting. Returns false with code -2 and a resource text on bad
      /// arguments or any exception during connect or handshake.
      /// </summary>
      public bool Connect (string Server, int Port)
      {
         m_Server = Server;
         m_Cancel = false;
         OpenTrace();
         m_LastResponseCode = -1;

         // Port 0 passes this check; only negative ports are rejected here.
         if (string.IsNullOrEmpty(Server) || Port < 0)
         {
            m_LastResponseCode = -2;
            m_LastResponse = VALSANO.Email.Properties.Resources.POP2;
            return (false);
         }
        
         SetTlsAll();

         tcpClient = new TcpClient();
         // Timeout is in seconds, the socket timeouts in milliseconds; 30 gives 30000.
         tcpClient.SendTimeout = Timeout * 1000;
         tcpClient.ReceiveTimeout = Timeout * 1000;
         
         try
         {
            // Connect to the POP3-Host (Port 110 usually)
            tcpClient.Connect(Server, Port); 
            
            // Server is passed as the host name the certificate must match, and
            // CheckTlsCertificate decides whether the handshake succeeds.
            if (m_Encryption == EncryptionMethods.SSL)
            {
               networkStream = new SslStream(tcpClient.GetStream(), false, CheckTlsCertificate);
               ((SslStream)networkStream).AuthenticateAsClient(Server, null,
                  SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13, false);
            }
            else
            {
               networkStream = tcpClient.GetStream();
            }
            
            // Encoding must be chosen here because reader and writer are created once per
            // connection (and again after STLS).
            if (b8BitMime)
            {
               reader = new StreamReader(networkStream, Encoding.GetEncoding(1252));
               writer = new StreamWriter(networkStream, Encoding.GetEncoding(1252));
            }   
            else      
            {
               reader = new StreamReader(networkStream, Encoding.ASCII);
               writer = new StreamWriter(networkStream, Encoding.ASCII);
            }
         }
         catch (Exception)
         {
            m_LastResponseCode = -2;
            m_LastResponse = VALSANO.Email.Properties.Resources.POP3;
            MyErrorEvent?.Invoke(m_LastResponse);
            return (false);
         }

         // A greeting must start with +OK; -ERR or a timeout ends Connect with false.
         if (!GetResponse (false, false, 0)) return (false);
         if (m_LastResponseCode != 0)
         {
            CloseConnection();
            return (false);
         }
         // Saved for LogIn, which needs the APOP timestamp from the greeting.
         m_ConnectResponse = m_LastResponse;
         return (true);
      }

      /// <summary>
      /// With STARTTLS, upgrades the stream first and returns false if the server refuses STLS.
      /// Tries APOP when requested and the greeting has a timestamp, otherwise or on APOP failure
      /// sends USER then PASS, each needing +OK.
      /// </summary>
      public bool LogIn (string User, string Password, bool APOP)
      {
        // A failed certificate check inside StartTLS throws from AuthenticateAsClient, and that
        // exception is not caught here, so it reaches the caller.
        if (m_Encryption == EncryptionMethods.STARTTLS && !StartTLS())
            return false;

        if (APOP)
        {
           //Test for timestamp: the digest is taken over the bracketed part of the greeting
           int StampStart = m_ConnectResponse.IndexOf('<');
           // Takes the text from the first '<' to the next '>' inclusive; a greeting like "+OK
           // ready <1.2>" yields "<1.2>", and no brackets yield an empty string.
           int StampEnd = StampStart < 0 ? -1 : m_ConnectResponse.IndexOf('>', StampStart);
           string TimeStamp = StampEnd > StampStart ? m_ConnectResponse.Substring(StampStart, StampEnd - StampStart + 1) : "";
           TimeStamp = Strings.SplitLines(TimeStamp)[0];

           // If the greeting has no timestamp, APOP is skipped. If sending APOP fails or the server
           // answers -ERR, the code falls through to USER/PASS below.
           if (!string.IsNullOrEmpty(TimeStamp.Trim()))
           {
              //1. Calculate MD5
              HMACMD5 MD5Class = new HMACMD5 ();
              // The digest covers the timestamp followed by the password and is sent as hex text.
              string MD5Tmp = MD5Class.MD5_HEX(TimeStamp + Password);

              //2. Send APOP
              if (SendText ("APOP " + User + " " + MD5Tmp ,false,false))
                 if (GetResponse (false, false, 0)) return m_LastResponseCode == 0;

              //3.  Try normal login after APOP fails!!
           }
        }
 
        // Plain login; a -ERR reply to USER stops before the password is sent.
        if (!SendText ("USER " + User, false, false)) return (false);
        if (!GetResponse (false, false, 0)) return (false);
        if (m_LastResponseCode != 0) return (false);

        if (!SendText ("PASS " + Password, false, false)) return (false);
        if (!GetResponse (false, false, 0)) return (false);
        if (m_LastResponseCode != 0) return (false);

        return (true);
      }
      
      /// <summary>
      /// Sends STLS and, on +OK, wraps the existing socket stream in an SslStream and rebuilds
      /// reader and writer so later commands go through TLS.
      /// </summary>
      private bool StartTLS()
      {
         // The send result is not checked; if sending failed, GetResponse finds no reply and the
         // method returns false.
         SendText("STLS", false, false);

         if (GetResponse(false, false, 0))
         {
            if (m_LastResponseCode == 0)
            {
               // Uses the server name stored by Connect as the target host for certificate
               // matching.
               networkStream = new SslStream(tcpClient.GetStream(), false, CheckTlsCertificate);
               ((SslStream)networkStream).AuthenticateAsClient(m_Server, null,
                  SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13, false);

               // Same encoding rule as Connect, so b8BitMime keeps its effect after the upgrade.
               Encoding enc = b8BitMime ? Encoding.GetEncoding(1252) : Encoding.ASCII;
               reader = new StreamReader(networkStream, enc);
               writer = new StreamWriter(networkStream, enc);

               return true;
            }
            else
               return false;
         }
         else
            return false;
      }

      /// <summary>
      /// Accepts a certificate only when there are no policy errors; otherwise the errors are
      /// traced and false makes AuthenticateAsClient throw an AuthenticationException.
      /// </summary>
      private bool CheckTlsCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
      {
         if (sslPolicyErrors == SslPolicyErrors.None)
            return true;

         WriteTrace("TLS", "Certificate validation error: " + sslPolicyErrors);
         return false;
      }


      /// <summary>
      /// Result is not reported; callers can read LastResponseCode afterwards.
      /// </summary>
      public void QUIT ()
      {
         if (!SendText ("QUIT",false,false)) return ;
         if (!GetResponse (false, false, 0)) return;
      }   
      
      /// <summary>
      /// Parses the reply "+OK n size" into StatMails and StatBytes. Example: "+OK 2 320" yields 2
      /// mails and 320 bytes.
      /// </summary>
      public bool STAT ()
      {
        if (!SendText ("STAT",false,false)) return (false);
        if (!GetResponse (false, false, 0)) return (false);
        if (m_LastResponseCode != 0) return (false);
        
        //+OK 2 320
        string s = Strings.StrMid (m_LastResponse,5);//Cut the +OK, now 2 320
        string[] arrStr = Strings.SplitLines(s);  // Cut the rest after "2 320"
        s = arrStr[0];

        // s = "2 320"
        if (string.IsNullOrEmpty(s.Trim())) return (false);

        // Exactly two numeric fields are required; "+OK 2 320 extra" or a missing size returns
        // false and leaves the counts unchanged.
        string[] arrParams = s.Split(' ');
        if (arrParams.Length != 2) return (false);
        if (!arrParams[0].IsNumeric()) return (false);
        if (!arrParams[1].IsNumeric()) return (false);
          
        m_StatMails = Convert.ToInt32(arrParams[0]);
        m_StatBytes = Convert.ToInt32(arrParams[1]);
        
        return (true);
      }
      
      /// <summary>
      /// Clears the previous list first, so a failed LIST leaves both collections empty.
      /// </summary>
      public bool LIST ()
      {
        m_POP3List.Clear ();
        m_ListHash.Clear();

        if (!SendText ("LIST",false,false)) return (false);
        if (!GetResponse (true, false, 0)) return (false);
        if (m_LastResponseCode != 0) return (false);

        string[] arrStr = Strings.SplitLines(m_Message);
        foreach (string s in arrStr)
        {
            string[] arrParams = s.Split(' ');
            // Lines that are not two numbers, such as blank lines, are ignored.
            if ((arrParams.Length == 2) && (arrParams[0].IsNumeric()) && (arrParams[1].IsNumeric()))
            {
               int iTmpID = arrParams[0].SafeInt();
               int iTmpL  = arrParams[1].SafeInt();
               m_POP3List.Add (iTmpID, iTmpL);

               // Duplicate message numbers are all kept in POP3List, but the hash keeps the first
               // size.
               if (!m_ListHash.Contains(iTmpID))
               {
                  m_ListHash.Add (iTmpID, iTmpL);
               }
            }
        }
      
        // The listing body is cleared so Message does not keep LIST output.
        m_Message = "";
        return (true);
      }

      /// <summary>
      /// Retrieves message ID into Message, one CRLF after each line and dot-stuffing removed.
      /// </summary>
      public bool RETR (int ID)
      {
        int TotalSize = 0;
        if (m_ListHash.Contains(ID))
        {
            // Without a prior LIST the size stays 0 and only progress 0 and 100 are raised.
            TotalSize = Convert.ToInt32(m_ListHash[ID]);
        }
        if (!SendText ("RETR " + ID.ToString(), false,false)) return (false);
        if (!GetResponse (true, true, TotalSize)) return (false);
        if (m_LastResponseCode != 0) return (false);
      
        return (true);
      }
      
      /// <summary>
      /// Retrieves the message and writes it to FName; returns false if either the retrieval or the
      /// save fails.
      /// </summary>
      public bool RETR (int ID, string FName)
      {
          if (RETR (ID) == false) return false;
          // The message is written using code page 1252. A failed save is reported through
          // MyError and returns false, so the caller does not delete the mail on the server.
          if (TextFile.SaveTextFile(FName, m_Message, false, Encoding.GetEncoding(1252)) == false)
          {
             if (MyErrorEvent != null) MyErrorEvent(TextFile.TextFileLastErrorDescription);
             return false;
          }

          return true;
      }
      
      /// <summary>
      /// The deletion takes effect only when the session ends with QUIT; RSET can still undo it.
      /// </summary>
      public bool DELE (int ID)
      {
        if (!SendText ("DELE " + ID.ToString(),false,false)) return (false);
        if (!GetResponse (false, false, 0 )) return (false);
        if (m_LastResponseCode != 0) return (false);
      
        return (true);
      }
      
      /// <summary>
      /// Undoes DELE marks made in this session.
      /// </summary>
      public bool RSET ()
      {
        if (!SendText ("RSET",false,false)) return (false);
        if (!GetResponse (false, false, 0)) return (false);
        if (m_LastResponseCode != 0) return (false);
      
        return (true);
      }
   
      /// <summary>
      /// Maps 0 and -1 to fixed texts; any other code returns the start of the last reply, or a
      /// resource text if there is none.
      /// </summary>
      private string POP3ErrorText (int Code)
      {
         switch (Code)
         {
            case  0 : return "OK";
            case  -1 : return "Timeout";
            default :
               if (string.IsNullOrEmpty(m_LastResponse)) return VALSANO.Email.Properties.Resources.POP4;
               return Strings.Split(m_LastResponse,"r\n")[0];
         }
      }
          
      #endregion POP3 Methods
    
      #region Trace Helper Functions
   
      /// <summary>
      /// Uses the current culture's default date and time format.
      /// </summary>
      private string TraceTimeStamp ()
      {
        return DateTime.Now.ToString();
      } 
      
      /// <summary>
      /// Does nothing unless OpenTrace enabled tracing; each line is written as prefix, timestamp
      /// in brackets, then the text.
      /// </summary>
      private void WriteTrace (string Praefix, string S)
      {
         if (bTraceFlag) cTraceLog.AddLogLine (Praefix + " [" + TraceTimeStamp() + "]: " + S);
      }
      
      /// <summary>
      /// Called by Connect; opens the log file named by TraceFilename and turns tracing on.
      /// </summary>
      private void OpenTrace ()
      {
        if (TraceFilename != "")
        {
	        cTraceLog = new LogFile ();
	        cTraceLog.FileName = TraceFilename;
	        cTraceLog.OpenLogFile (true);
	        bTraceFlag = true;
        }
      }
      
      /// <summary>
      /// Called by Disconnect and Reset; closes the log only if it is open.
      /// </summary>
      private void CloseTrace ()
      {
       if (bTraceFlag)
       {
          cTraceLog.CloseLogFile ();
          bTraceFlag = false;
       }
      }
      
      #endregion
   }

   /// <summary>
   /// Hands out one Random per thread, created on the first access from that thread.
   /// </summary>
   public static class RandomHelper
   {
      /// <summary>
      /// ThreadStatic gives each thread its own field, so threads never share one Random instance.
      /// </summary>
      [ThreadStatic]
      private static Random rng;
      /// <summary>
      /// Interlocked.Increment gives each new per-thread Random a different seed, even when threads
      /// start at the same moment.
      /// </summary>
      private static int seedCounter = new Random().Next();

      public static Random Instance
      {
         get
         {
            if (rng == null)
               rng = new Random(Interlocked.Increment(ref seedCounter));
            return rng;
         }
      }
   }

}
