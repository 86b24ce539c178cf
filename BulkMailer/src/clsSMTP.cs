/*
 * Implements a blocking SMTP client that writes bytes straight to the NetworkStream and polls it
 * for replies. Connect expects a 220 greeting, then HELO sends EHLO when login is requested, or
 * HELO otherwise, and records the AUTH mechanisms the server advertises. AuthLogin then tries
 * CRAM-MD5, LOGIN and PLAIN in that order. For each mail the caller runs MailFrom, AddRecipient
 * once per address and SendMessage; pInEnvelope records an open transaction so that the next
 * MailFrom sends RSET first. GetResponse stores the raw reply and its three-digit code, which
 * every command checks against the codes it expects.
 */
using System;
using static KS.Common.HelperFunctions;
using static BulkMailer.modGlobal;
using static KS.Common.Strings;

namespace BulkMailer
{
	public class clsSMTP
	{

		public event ProgressEventHandler Progress;
		public delegate void ProgressEventHandler(int Percent);
		public event MyErrorEventHandler MyError;
		public delegate void MyErrorEventHandler(string ErrDescription);
		
		public bool b8BitMime;
		bool bCancel;
		/// <summary>
		/// True only after EHLO is answered with 250; AuthLogin refuses to run without it.
		/// </summary>
		bool bESMTP;
		/// <summary>
		/// Three-digit SMTP reply code, or -1 for a timeout and -2 for a non-numeric reply or a
		/// connection failure.
		/// </summary>
		int pLastResponseCode;
		string pLastResponse;
		int m_iTimeOut;
		System.Net.Sockets.TcpClient tcpClient;
		System.Net.Sockets.NetworkStream networkStream;
		/// <summary>
		/// Mechanism names from the EHLO reply; IsAuthSupported compares them case-insensitively.
		/// </summary>
		System.Collections.ArrayList CollAuthMethods;
		/// <summary>
		/// Counts MailFrom calls since Connect or the greeting, including ones the server later
		/// rejects; Disconnect leaves it readable.
		/// </summary>
		int pMailCount;
		/// <summary>
		/// Set once MAIL FROM has been sent, and cleared by SendMessage and RSET.
		/// </summary>
		bool pInEnvelope = false;
		/// <summary>
		/// One-shot flag: the next SendText masks its trace lines and clears it.
		/// </summary>
		bool bHideNextTrace;
		
		public int MailCount {
			get {
				return pMailCount;
			}
		}
		
		public string LastErrorText {
			get {
				string LastErrorText = SMTPErrorText(pLastResponseCode);
				return LastErrorText;
			}
		}

		public int LastResponseCode {
			get {
				return pLastResponseCode;
			}
		}

		public string LastResponse {
			get {
				return pLastResponse;
			}
		}

		public bool Connected {
			get {
				try {
					return tcpClient.GetStream().CanRead | tcpClient.GetStream().CanWrite;
				} catch (Exception ex) {
					return false;
				}
			}
		}

		public int Timeout {
			get {
				int Timeout = m_iTimeOut;
				return Timeout;
			}
			set {
				m_iTimeOut = value;
			}
		}

		public bool ESMTP {
			get {
				return bESMTP;
			}
		}
		
		private void Init()
		{
			
			//Make sure we have reset all of the variables
			Reset();
		}
				
		/// <summary>
		/// Encodes the whole message and reads it back with ReadLine, which splits on CR, LF or
		/// CRLF, so every line goes out ending in CRLF. Lines starting with "." are dot-stuffed
		/// unless EndOfMessageLine is set. An empty strMsg sends nothing and returns true.
		/// </summary>
		private bool SendText(string strMsg, bool SendProgress, bool EndOfMessageLine)
		{
			//Quoted Printable (RFC 2045) encoding is required in mail messages in line for SMTP
			int CurrPos = 0;
			int TotalLen = strMsg.Length;
			bool HideTrace = bHideNextTrace;
			bHideNextTrace = false;

			if (SendProgress & this.Progress != null)
                Progress(0);

            // Ticks are 100-nanosecond units, so the 5000000 used below is half a second.
            long StartTime = System.DateTime.Now.Ticks;

			System.IO.MemoryStream msgStream;

			if (this.b8BitMime) {
				msgStream = new System.IO.MemoryStream(System.Text.Encoding.GetEncoding(1252).GetBytes(strMsg));
			} else {
				// Encoding.ASCII turns characters above 127 into '?' before sending.
				msgStream = new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes(strMsg));
			}

			System.IO.StreamReader sr = new System.IO.StreamReader(msgStream, this.b8BitMime ? System.Text.Encoding.GetEncoding(1252) : System.Text.Encoding.ASCII);

			while (sr.Peek() >= 0) {
				string SingleLine = sr.ReadLine();
				//Lines starting with dot (".") must have a second dot added
				if (! EndOfMessageLine & (StrLeft(SingleLine, 1) == ".")) {
					SingleLine = "." + SingleLine;
					TotalLen++;
				}

				WriteTrace("C: " + (HideTrace ? "********" : SingleLine));

				byte[] byteStr;

				try {
					if (this.b8BitMime) {
						byteStr = System.Text.Encoding.GetEncoding(1252).GetBytes(SingleLine + "\r\n");
					} else {
						byteStr = System.Text.Encoding.ASCII.GetBytes(SingleLine + "\r\n");
					}
					networkStream.Write(byteStr, 0, byteStr.Length);
				} catch (Exception ex) {
				    if (this.MyError != null)
					    this.MyError(ex.Message);
					return false;
				}

				if (SendProgress) {
					CurrPos += SingleLine.Length + 2;
					//Update Progress Bar every 0.5 Seconds
					if (Math.Abs((System.DateTime.Now.Ticks - StartTime)) > 5000000) {
						if (this.Progress != null)
                            this.Progress(SafeProgressValue(Convert.ToInt32(CurrPos * 100 / TotalLen), 0, 100));
						StartTime = System.DateTime.Now.Ticks;
					}
				}

				// Cancelling clears the flag, closes both readers and leaves the remaining lines
				// unsent.
				if (bCancel) {
					bCancel = false;
					sr.Close();
				    msgStream.Close();
				    return false;
				}
			}
			sr.Close();
		    msgStream.Close();
			if (SendProgress & this.Progress != null)
                this.Progress(100);
			
			return true;
		}

		/// <summary>
		/// Polls DataAvailable every millisecond and pumps Windows messages while waiting, giving
		/// up after m_iTimeOut seconds with code -1 and "TIMEOUT!". Once data arrives it sleeps
		/// SleepMilli, reads every chunk available and decodes them as ASCII. The code is taken
		/// from the first three characters of the reply.
		/// </summary>
		private bool GetResponse(int SleepMilli)
		{
			if (tcpClient == null)
				return false;

            double StartTime = System.DateTime.Now.TimeOfDay.TotalSeconds;
			double Elapsed = 0;

			pLastResponse = "";
			// The buffer is one byte larger than each Read request.
			byte[] bReceiveBytes = new byte[tcpClient.ReceiveBufferSize + 1];
			int BytesRead = 0;

			while (true) {

				if (!networkStream.DataAvailable) {
					Elapsed = System.DateTime.Now.TimeOfDay.TotalSeconds - StartTime;				
					System.Windows.Forms.Application.DoEvents();
					Sleep(1);

					if (Elapsed > m_iTimeOut) {
						pLastResponseCode = -1;
						pLastResponse = "TIMEOUT!";
						WriteTrace(pLastResponse);
						return false;
					}
					continue;
				}
			
				if (networkStream.DataAvailable) {
					Sleep(SleepMilli);
					bool bWaitAgain = false;
					do {
						try {
							BytesRead = networkStream.Read(bReceiveBytes, 0, Convert.ToInt32(tcpClient.ReceiveBufferSize));
						} catch (Exception ex) {
						    if (this.MyError != null)
							    this.MyError(ex.Message);
							return false;
						}
						pLastResponse = pLastResponse + System.Text.Encoding.ASCII.GetString(bReceiveBytes, 0, BytesRead);
						//Repeat until data are read
						if (pLastResponse == "") {
							bWaitAgain = true;
							break;
						}
						// Only a SleepMilli above 100 enters this branch, which only the EHLO call
						// uses; a reply of three lines or fewer is treated as incomplete and
						// polled again, and later chunks are appended to the text already read.
						if (SleepMilli > 100) {
							string[] RespLines = SplitLines(pLastResponse);
							if (RespLines.Length <= 3) {
								bWaitAgain = true;
								break;
							}
						}
					} while (networkStream.DataAvailable);

					if (bWaitAgain)
						continue;

					WriteTrace("S: " + pLastResponse);
					//Parse response code from the response message
					string strResponseCode = StrLeft(pLastResponse, 3);
					if (IsNumeric(strResponseCode)) {
						pLastResponseCode = Convert.ToInt32(strResponseCode);
					} else {
						pLastResponseCode = -2;
					}
				} else {
					pLastResponseCode = -1;
					pLastResponse = "TIMEOUT!";
					return false;
				}
				break;
			}
			return true;
		}
		
		public void CloseConnection()
		{
			// Setting the field to null makes GetResponse return false at once afterwards.
			if (! (tcpClient == null)) {
				tcpClient.Close();
			}
			tcpClient = null;
		}


        /// <summary>
        /// The method list must exist before Init, because Reset clears it.
        /// </summary>
        public clsSMTP() : base()
        {

            b8BitMime = false;

            TraceFilename = "";
            CollAuthMethods = new System.Collections.ArrayList();
            Init();
        }

        public void Dispose()
		{
			CloseConnection();
		}
		
		private void ClearAuthMethods()
		{
			CollAuthMethods.Clear();
		}

		/// <summary>
		/// Restores a 30-second timeout, clears ESMTP, the mail count, the envelope state and the
		/// method list, and closes the socket and the trace log.
		/// </summary>
		public void Reset()
		{
			m_iTimeOut = 30;
			bESMTP = false;
			pMailCount = 0;
			pInEnvelope = false;

			CloseConnection();

			ClearAuthMethods();

			CloseTrace();
		}

		/// <summary>
		/// Connects, checks for the 220 greeting, greets the server and, when bLogIn is set,
		/// authenticates; every failure after the socket opens closes the connection again.
		/// </summary>
		public bool Connect(string Server, int Port, bool bLogIn, string Username, string Password, string LocalName)
		{
			bCancel = false;
			pMailCount = 0;
			pInEnvelope = false;
			
			OpenTrace();

            // An empty server name or a negative port is reported through MyError before any
            // socket is created.
            if (Server == "" | Port < 0)
            {
                pLastResponseCode = -2;
                pLastResponse = RM.GetString("SMTP1");
                if (this.MyError != null)
                    this.MyError(pLastResponse);
                return false;
            }

			tcpClient = new System.Net.Sockets.TcpClient();
			tcpClient.SendTimeout = Timeout * 1000;
			tcpClient.ReceiveTimeout = Timeout * 1000;
			
			try {
				tcpClient.Connect(Server, Port);
				networkStream = tcpClient.GetStream();
			} catch (Exception ex) {
				pLastResponseCode = -2;
				pLastResponse = RM.GetString("SMTP2");
				if (this.MyError != null)
					this.MyError(pLastResponse);
				return false;
			}

			//Get a Response
			if (! GetResponse(1)) {
				return false;
			}
			//RESPONSE: 220
			if (pLastResponseCode != 220) {
				CloseConnection();
				return false;
			}

			//Greet Server
			if (! HELO(bLogIn, LocalName)) {
				CloseConnection();
				return false;
			}

			//Try to log in
			if (bLogIn) {
				if (! AuthLogin(Username, Password)) {
					CloseConnection();
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Sends QUIT and closes the socket, ignoring exceptions; the mail count and the ESMTP flag
		/// keep their values.
		/// </summary>
		public void Disconnect()
		{


			try {
				QUIT();
				CloseConnection();
			} catch(Exception ex) {
				;
			}

			ClearAuthMethods();


			CloseTrace();
		}

		private static bool HasLineBreak(string S)
		{
			// A null value counts as having no line break.
			return S != null && S.IndexOfAny(new char[] { '\r', '\n' }) >= 0;
		}

		public bool MailFrom(string strEmailFrom)
		{
			//Addresses are sent within a single command line
			if (HasLineBreak(strEmailFrom)) {
				return false;
			}

			// Counted before anything is sent, so rejected senders are counted too.
			pMailCount++;
			
			//RSET if already in envelope
			if (pInEnvelope) {
				if (! RSET()) {
					return false;
				}
			}

			//Send Mail
			if (! SendText("MAIL FROM:<" + strEmailFrom + ">", false, false)) {
				return false;
			}
			// Set as soon as the line is sent, even if the server then rejects it, so the next
			// MailFrom sends RSET first.
			pInEnvelope = true;

			//Get Response
			if (! GetResponse(1)) {
				return false;
			}

			//Return True for response code 250
			return (pLastResponseCode == 250);
		}

		public bool AddRecipient(string strRcptTo)
		{
			//Addresses are sent within a single command line
			if (HasLineBreak(strRcptTo)) {
				return false;
			}

			//Add a recipient
			if (! SendText("RCPT TO:<" + strRcptTo + ">", false, false)) {
				return false;
			}

			//Get Response
			if (! GetResponse(1)) {
				return false;
			}

			//Return True for response code 250 or 251
			return (pLastResponseCode == 250) | (pLastResponseCode == 251);
		}
       
		/// <summary>
		/// Sends DATA, then the dot-stuffed body with progress reports, then the terminating ".",
		/// and returns true for any final code from 100 to 399.
		/// </summary>
		public bool SendMessage(string strBody)
		{
			// Cleared before DATA, so the next MailFrom does not send RSET even if this call
			// fails.
			pInEnvelope = false;

			//Send DATA command
			if (! SendText("DATA", false, false)) {
				return false;
			}

			//Get Response
			//RESPONSE: 354
			if (! GetResponse(1)) {
				return false;
			}
			// Any reply other than 354 closes the connection, so the caller has to Connect again.
			if (pLastResponseCode != 354) {
				CloseConnection();
				return false;
			}

			//Write data
			if (! SendText(strBody, true, false)) {
				return false;
			}

			// Send Dot
			if (! SendText(".", false, true)) {
				return false;
			}

			//Get Response
			if (! GetResponse(1)) {
				return false;
			}

			return (pLastResponseCode > 99 & pLastResponseCode < 400);
		}

		public void Cancel()
		{
			bCancel = true;
		}

		public bool RSET()
		{
			if (! SendText("RSET", false, false)) {
				return false;
			}

			if (! GetResponse(1)) {
				return false;
			}

			// Cleared only after a reply has arrived, whatever its code.
			pInEnvelope = false;

			return (pLastResponseCode == 250 | pLastResponseCode == 200);
		}

		private void QUIT()
		{
			if (! SendText("QUIT", false, false)) {
				return;
			}
			GetResponse(1);
		}

		private bool IsAuthSupported(string LogInMethod)
		{
			foreach (string S in CollAuthMethods) {
				if (S.ToUpper() == LogInMethod.ToUpper())
					return true;
			}
			return false;
		}

		/// <summary>
		/// Needs ESMTP and tries each advertised mechanism in turn. A wrong reply code moves on to
		/// the next mechanism, but a failure to send or read returns false at once.
		/// </summary>
		public bool AuthLogin(string strUser, string strPassword)
		{
			int i = 0;
			
			if (bESMTP) {
				//Use Challenge Response => CRAM-MD5
				if (IsAuthSupported("CRAM-MD5")) {
					if (! SendText("AUTH CRAM-MD5", false, false)) {
						return false;
					}
					if (! GetResponse(1)) {
						return false;
					}
					//RESPONSE: 334
					if (pLastResponseCode == 334) {
						try {
							// The challenge follows "334 "; it is base64-decoded, hashed with
							// HMAC-MD5 keyed by the password, and sent back as base64 of "user
							// hexdigest".
							string strChallenge = StrMid(pLastResponse, 5);
							string[] S = SplitLines(strChallenge);
							strChallenge = S[0];
							byte[] bBase64str = Convert.FromBase64String(strChallenge);
							strChallenge = System.Text.Encoding.ASCII.GetString(bBase64str);
							//now we've got the challenge -> do hmac-md5 with our password
							clsHMACMD5 md5 = new clsHMACMD5();
							string strResp = md5.HMAC_MD5_HEX(strPassword, strChallenge);
							//now format the response and put it into base64
							string strBase64Result = strUser + " " + strResp;
							strBase64Result = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(strBase64Result));
							//Send the response message has to send as client line
							if (! SendText(strBase64Result, false, false)) {
								return false;
							}
							//Get the response itself
							if (! GetResponse(1)) {
								return false;
							}
							//RESPONSE 235 if OK 535 if wrong data
							if (pLastResponseCode == 235) {
								return true;
							}
						} catch (Exception ex) {
							//e. g. error while decoding, etc.
							RSET();
						}
					}
				}
				
				//Use simple LOGIN
				if (IsAuthSupported("LOGIN")) {
					//Send authentification command
					if (! SendText("AUTH LOGIN", false, false)) {
						return false;
					}
					//Login
					if (! GetResponse(1)) {
						return false;
					}
					if (pLastResponseCode == 334) {
						//Send User Name
						if (! SendText(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(strUser)), false, false)) {
							return false;
						}
						//Get Response
						if (! GetResponse(1)) {
							return false;
						}
						//RESPONSE: 334
						if (pLastResponseCode == 334) {
							//Send Password
							bHideNextTrace = true;
							if (! SendText(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(strPassword)), false, false)) {
								return false;
							}
							//Get Response
							if (! GetResponse(1)) {
								return false;
							}
							//RESPONSE: 235
							if (pLastResponseCode == 235) {
								return true;
							}
						}
					}
				}

				//Use PLAIN
				if (IsAuthSupported("PLAIN")) {
					byte str = 0;
					// The PLAIN message is NUL, user, NUL, password, for example "ab" and "xy"
					// give the six bytes 0, 'a', 'b', 0, 'x', 'y'.
					byte[] Auth = new byte[strUser.Length + strPassword.Length + 2];
					//Convert user & password
					i = 0;
					Auth[i] = str;
					foreach (char ch in strUser) {
						i++;
						Auth[i] = Convert.ToByte(ch);
					}
					i++;
					Auth[i] = str;
					foreach (char ch in strPassword) {
						i++;
						Auth[i] = Convert.ToByte(ch);
					}
					string Base64Str = Convert.ToBase64String(Auth);

					//Send authentification command
					if (! SendText("AUTH PLAIN", false, false)) {
						return false;
					}
					//LOGIN
					if (! GetResponse(1)) {
						return false;
					}
					if (pLastResponseCode != 334) {
						return false;
					}

					//Send Base64 encoded string
					bHideNextTrace = true;
					if (! SendText(Base64Str, false, false)) {
						return false;
					}
					//LOGIN
					if (! GetResponse(1)) {
						return false;
					}
					// Unlike the other two mechanisms, a failure of PLAIN returns false directly,
					// because it is the last one tried.
					if (pLastResponseCode != 235) {
						return false;
					}

					return true;
				}

				//Currently not supported
				return false;
			
			} else {
				// Without ESMTP, this also sets the cancel flag, which stays set until the next
				// Connect.
				Cancel();
				return false;
			}
		}

		/// <summary>
		/// Rebuilds the method list from the EHLO reply held in pLastResponse.
		/// </summary>
		private void GetAuthCommands()
		{
			string A = "";

			ClearAuthMethods();

			//AUTH is an old unofficial extension that is apparently used by some servers.  
			//Some fail to return the AUTH string.
			//Additionally, there is a known bug with Earthlink's mail servers that causes them to negotiate the 
			//connection, but NOT return anything to the EHLO command.  However, while their servers prefer the old
			//AUTH command, their Authenticated Mail Server supports the new method.
			if (InStr(pLastResponse.ToUpper(), "AUTH=LOGIN") > 0) {
				CollAuthMethods.Add("LOGIN");
			}

			int StartPos = 1;
			// The text after "AUTH " up to the line end is split on spaces, so "250-AUTH LOGIN
			// PLAIN" adds LOGIN and PLAIN.
			A = FindBlock(pLastResponse, "AUTH ", "\r\n", ref StartPos);
			if (A != "") {
				//Seperate using spaces
				string[] myStrings;
				myStrings = A.Split(' ');
				foreach (string myString in myStrings) {
					CollAuthMethods.Add(myString);
				}
			}

		}

		/// <summary>
		/// Resets the per-session counters and sends EHLO or HELO with a cleaned local name;
		/// returns true only for a 250 reply.
		/// </summary>
		private bool HELO(bool bLogIn, string LocalName)
		{
			//Send HELO
			pMailCount = 0;
			pInEnvelope = false;

			//Remove Blanks and invalid Characters
            LocalName = System.Text.Encoding.ASCII.GetString(System.Text.Encoding.ASCII.GetBytes(LocalName));
			LocalName = Replace(LocalName, "?", "");
			LocalName = Replace(LocalName, " ", "");
			if (LocalName.Length == 0)
				LocalName = "localhost";
			LocalName = " " + LocalName;

			//Send EHLO (ESMTP) if AuthLogin is True, else send HELO (RFC 1869)
			if (bLogIn) {
				if (! SendText("EHLO" + LocalName, false, false)) {
					return false;
				}
				// A 1001 ms wait selects the multi-line branch in GetResponse, so the full
				// capability list is collected.
				if (! GetResponse(1001))
					return false;
				if (pLastResponseCode == 250) {
					GetAuthCommands();
					bESMTP = true;
					return true;
					//Else fall to HELO
				}
			}
			// Reached when no login was requested or EHLO was not answered with 250.
			bESMTP = false;
			if (! SendText("HELO" + LocalName, false, false)) {
				return false;
			}
			if (! GetResponse(1))
				return false;
			return (pLastResponseCode == 250);
		}
		
		/// <summary>
		/// 0 gives an empty string and -1 gives "Timeout"; any other code gives the first line of
		/// the reply, or a resource string when there was no reply.
		/// </summary>
		private string SMTPErrorText(int Code)
		{

			string[] vRes;
			switch (Code) {
				case 0:
					return "";
				case -1:
					return "Timeout";
			}

			if (pLastResponse == "")
				return RM.GetString("SMTP3");

            vRes = SplitLines(pLastResponse);
			return vRes[0];
		}

        /// <summary>
        /// Read by OpenTrace in Connect; set it before connecting, because an empty value leaves
        /// tracing off.
        /// </summary>
        public string TraceFilename;
        clsLogFile cTraceLog;
		bool bTraceFlag;
		private void WriteTrace(string S)
		{
			if (bTraceFlag) {
                cTraceLog.AddLogLine(S);
			}
		}

		private void OpenTrace()
		{
			if (TraceFilename != "") {
				cTraceLog = new clsLogFile();
				cTraceLog.FileName = TraceFilename;
				cTraceLog.OpenLogFile(true);
				bTraceFlag = true;
			}
		}

		private void CloseTrace()
		{
			if (bTraceFlag) {
                cTraceLog.CloseLogFile();
				bTraceFlag = false;
			}
		}

	}

}
