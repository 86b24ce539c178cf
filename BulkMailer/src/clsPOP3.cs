/*
 * Implements a blocking POP3 client over a TcpClient, wrapping its stream in a text reader and
 * writer that use ASCII, or code page 1252 when b8BitMime is set. Each public command (STAT, LIST,
 * RETR, DELE, RSET, QUIT) sends one line through SendText and then reads the reply through
 * GetResponse. GetResponse stores the status line in pLastResponse and a code in
 * pLastResponseCode: 0 for +OK, otherwise -2. For multi-line replies it also gathers the body into
 * pMessage. Connect must succeed first, and it keeps the greeting for APOP in LogIn; LIST fills a
 * size table that RETR uses to scale progress.
 */
using System;
using static BulkMailer.modHelperFunctions;
using static BulkMailer.modGlobal;
using static BulkMailer.modTextfile;
using static KS.Common.Strings;

namespace BulkMailer
{
	public class clsPOP3
	{

        public event ProgressEventHandler Progress;
		public delegate void ProgressEventHandler(int Percent);
        public event MyErrorEventHandler MyError;
		public delegate void MyErrorEventHandler(string ErrDescription);
		
		/// <summary>
		/// Read by Connect only, so it must be set before connecting to switch the reader and
		/// writer from ASCII to code page 1252.
		/// </summary>
		public bool b8BitMime;
		/// <summary>
		/// Set by Cancel and cleared by Connect or by SendText when it stops; GetResponse returns
		/// false while it is set but leaves it set.
		/// </summary>
		bool bCancel;
		/// <summary>
		/// -1 after Reset or at the start of Connect, 0 after a +OK reply, -2 after -ERR, an
		/// unexpected reply or a failure.
		/// </summary>
		int pLastResponseCode;
		string pLastResponse;
		int m_iTimeOut;
		System.Net.Sockets.TcpClient tcpClient;
		System.Net.Sockets.NetworkStream networkStream;
		System.IO.StreamReader reader;
		System.IO.StreamWriter writer;
		/// <summary>
		/// Greeting line from Connect, kept so LogIn can extract the APOP timestamp from it.
		/// </summary>
		string p_ConnectResponse;
		/// <summary>
		/// Both STAT values stay -1 until STAT parses a reply.
		/// </summary>
		int pStatMails;
		int pStatBytes;
		POP3ListColl pPOP3List;
		/// <summary>
		/// Maps message number to size; when LIST reports a number twice, the first size is kept.
		/// </summary>
		System.Collections.Hashtable pListHash;
		/// <summary>
		/// Body of the last multi-line reply, with CRLF after each line; single-line replies leave
		/// it unchanged.
		/// </summary>
		string pMessage;
		/// <summary>
		/// One-shot flag: the next SendText masks its trace output with asterisks and then clears
		/// it.
		/// </summary>
		bool bHideNextTrace;

		public string Message {
			get {
				string Message = pMessage;
				return Message;
			}
		}

		public POP3ListColl POP3List {
			get {
				POP3ListColl POP3List = pPOP3List;
				return POP3List;
			}
		}

		public int StatMails {
			get {
				int StatMails = pStatMails;
				return StatMails;
			}
		}

		public int StatBytes {
			get {
				int StatBytes = pStatBytes;
				return StatBytes;
			}
		}
		
		public string LastErrorText {
			get {
				string LastErrorText = POP3ErrorText(pLastResponseCode);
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
					// A null or closed client makes GetStream throw, and that is reported as
					// false.
					return tcpClient.GetStream().CanRead | tcpClient.GetStream().CanWrite;
				} catch (Exception ex) {
					return false;
				}
			}
		}

		/// <summary>
		/// Seconds; Connect turns it into the socket timeouts, so a change made while connected has
		/// no effect until the next Connect. Reset sets it back to 30.
		/// </summary>
		public int Timeout {
			get {
				int Timeout = m_iTimeOut;
				return Timeout;
			}
			set {
				m_iTimeOut = value;
			}
		}
		
		private void Init()
		{
			//Make sure we have reset all of the variables
			Reset();
		}
		
		/// <summary>
		/// Writes strMsg line by line through the StreamWriter, dot-stuffing lines that start with
		/// "." unless EndOfMessageLine is set, and flushes once at the end; returns false after
		/// raising MyError on a write error, or when cancelled.
		/// </summary>
		private bool SendText(string strMsg, bool SendProgress, bool EndOfMessageLine)
		{
			//Quoted Printable (RFC 2045) encoding is required in mail messages in line for SMTP
			int CurrPos = 0;
			// Progress is CurrPos against this length, for example "ab\r\ncd" gives TotalLen 6 and
			// CurrPos 4 after the first line, or 66 percent; each stuffed dot adds one.
			int TotalLen = strMsg.Length;
			// Copies and clears the mask flag so that only this one call is hidden in the trace.
			bool HideTrace = bHideNextTrace;
			bHideNextTrace = false;

			string[] vLines = SplitLines(strMsg);

			if (SendProgress & this.Progress != null)
                Progress(0);

			foreach (string LoopLine in vLines) {
				string SingleLine = LoopLine;
				//Lines starting with dot (".") must have a second dot added
				if (! EndOfMessageLine & (StrLeft(SingleLine, 1) == ".")) {
					SingleLine = "." + SingleLine;
					TotalLen = TotalLen + 1;
				}

				WriteTrace("C: " + (HideTrace ? "********" : SingleLine));

				try {
					writer.WriteLine(SingleLine);
				} catch (Exception ex) {
				    if (this.MyError != null)
					    this.MyError(ex.Message);
                    return false;
				}

				if (SendProgress) {
					CurrPos += SingleLine.Length + 2;
					if (this.Progress != null)
                        this.Progress(SafeProgressValue(Convert.ToInt32((CurrPos * 100) / TotalLen), 0, 100));
				}


				// Checked after each written line, so a cancel leaves the remaining lines unsent;
				// the flag is cleared here so the next call runs normally.
				if (bCancel) {
					bCancel = false;
				    return false;
				}
			}
			// The StreamWriter buffers, so without this flush the command may not reach the server
			// before GetResponse starts reading.
			try {
				writer.Flush();
			} catch (Exception ex) {
			    if (this.MyError != null)
				    this.MyError(ex.Message);
			    return false;
			}

			if (SendProgress & this.Progress != null)
                Progress(100);

			return true;
		}
		
		/// <summary>
		/// Reads one status line; "+OK" gives code 0, while "-ERR" or any other text gives -2,
		/// raises MyError and returns false. With bMultiLine it then reads lines up to a lone "."
		/// and puts them in pMessage, and TotalSize scales the progress reports.
		/// </summary>
		private bool GetResponse(bool bMultiLine, bool ShowProgress, int TotalSize)
		{
			string Res = null;
			System.Text.StringBuilder ResBuff = new System.Text.StringBuilder();

			// Preset to a failure code so an early return or an exception leaves -2.
			pLastResponseCode = -2;

			if (tcpClient == null)
				return false;

			if (ShowProgress & this.Progress != null) {
                this.Progress(0);
			}

			try {
				// ReadLine blocks for up to the receive timeout set in Connect; a timeout or a
				// closed stream throws and is handled by the catch below.
				pLastResponse = reader.ReadLine();
				WriteTrace("S: " + pLastResponse);
				if (StrLeft(pLastResponse, 3) == "+OK") {
					pLastResponseCode = 0;
				} else if (StrLeft(pLastResponse, 4) == "-ERR") {
					pLastResponseCode = -2;
					if (this.MyError != null)
						this.MyError(POP3ErrorText(pLastResponseCode));
					return false;
				} else {
					pLastResponseCode = -2;
					if (this.MyError != null)
						this.MyError(RM.GetString("POP1"));
					return false;
				}

				Res = "";
				bool Finished = false;
                if (bMultiLine)
                {
                    do
                    {
                        Res = reader.ReadLine();
                        WriteTrace("S: " + Res);
                        // A lone dot ends the multi-line reply and is not added to the body.
                        if (Res == ".")
                        {
                            Finished = true;
                        }
                        else
                        {
                            // A dot-stuffed line loses its first character before it is stored.
                            if (StrLeft(Res, 1) == ".")
                                Res = StrMid(Res, 2);
                            ResBuff.Append(Res);
                            ResBuff.Append("\r\n");
                        }

                        // Returns with the flag still set, so the next SendText call writes one
                        // line and then stops.
                        if (bCancel)
                            return false;

					// Percent is body length against TotalSize, for example 1800 characters of a
					// 3600-byte message gives 50; a TotalSize of 0 skips this and avoids dividing
					// by zero.
					if (ShowProgress & TotalSize != 0) {
						if (this.Progress != null)
                            this.Progress(SafeProgressValue(Convert.ToInt32((ResBuff.Length * 100) / TotalSize), 0, 100));

						//Allow process to finish
						DoEvents();
					}
				} while (!Finished);
			    }
			} catch (Exception ex) {
			    if (this.MyError != null)
				    this.MyError(ex.Message);
			    return false;
			}

			if (ShowProgress & this.Progress != null) {
                this.Progress(100);
			}

			if (bMultiLine) {
				pMessage = ResBuff.ToString();
			}
			
			return true;
		}
		
		public void CloseConnection()
		{
			// Setting the field to null makes later GetResponse calls return false at once.
			if (! (tcpClient == null)) {
				tcpClient.Close();
			}
			tcpClient = null;
		}

        /// <summary>
        /// The collections must exist before Init, because Reset clears them; an empty
        /// TraceFilename keeps tracing off until it is set.
        /// </summary>
        public clsPOP3() : base()
        {

            b8BitMime = false;
            pPOP3List = new POP3ListColl();
            pListHash = new System.Collections.Hashtable();
            TraceFilename = "";
            Init();

        }

        public void Dispose()
		{
			CloseConnection();
		}

		/// <summary>
		/// Restores the defaults (30-second timeout, STAT values -1), empties the lists and the
		/// message, and closes the socket and the trace log, so a custom Timeout has to be set
		/// again after Reset.
		/// </summary>
		public void Reset()
		{
			m_iTimeOut = 30;
			p_ConnectResponse = "";
			pLastResponseCode = -1;
			pStatMails = -1;
			pStatBytes = -1;
			pPOP3List.Clear();
			pListHash.Clear();
			pMessage = "";

			CloseConnection();
			CloseTrace();
		}
		
		/// <summary>
		/// Opens the trace log, connects, chooses the text encoding and reads the greeting, which
		/// must be +OK.
		/// </summary>
		public bool Connect(string Server, int Port)
		{
			bCancel = false;
			
			OpenTrace();
			
			pLastResponseCode = -1;
			// An empty server name or a negative port fails before any socket is created, and
			// MyError is not raised.
			if (Server == "" | Port < 0) {
				pLastResponseCode = -2;
				pLastResponse = RM.GetString("POP2");
				return false;
			}
			
			tcpClient = new System.Net.Sockets.TcpClient();
			// Seconds become milliseconds here, for example 30 becomes 30000.
			tcpClient.SendTimeout = Timeout * 1000;
			tcpClient.ReceiveTimeout = Timeout * 1000;
			
			try {
				tcpClient.Connect(Server, Port);
				networkStream = tcpClient.GetStream();
				if (b8BitMime) {
					reader = new System.IO.StreamReader(networkStream, System.Text.Encoding.GetEncoding(1252));
					writer = new System.IO.StreamWriter(networkStream, System.Text.Encoding.GetEncoding(1252));
				} else {
					reader = new System.IO.StreamReader(networkStream, System.Text.Encoding.ASCII);
					writer = new System.IO.StreamWriter(networkStream, System.Text.Encoding.ASCII);
				}
			} catch (Exception ex) {
				pLastResponseCode = -2;
				pLastResponse = RM.GetString("POP3");
				if (this.MyError != null)
					this.MyError(pLastResponse);
				return false;
			}
			
			if (! GetResponse(false, false, 0))
				return false;
			if (pLastResponseCode != 0) {
				CloseConnection();
				return false;
			}

			// Kept for LogIn, which needs the timestamp for APOP.
			p_ConnectResponse = pLastResponse;
			
			return true;
		}

		/// <summary>
		/// With APOP and a "&lt;...&gt;" timestamp in the greeting, sends "APOP user digest", where
		/// the digest is the MD5 hex of the timestamp plus the password, and returns that result.
		/// If there is no timestamp, or the APOP line cannot be sent, it falls back to USER and
		/// then PASS.
		/// </summary>
		public bool LogIn(string User, string Password, bool APOP)
		{
			if (APOP) {
				string strPOPTimestamp = null;
				//Divide the timestamp and look good
				int iStampStart = p_ConnectResponse.IndexOf('<');
				// The search for '>' starts at '<', so a "+OK ready <1.2@host>" greeting yields
				// "<1.2@host>" with its brackets.
				int iStampEnd = iStampStart < 0 ? -1 : p_ConnectResponse.IndexOf('>', iStampStart);
				strPOPTimestamp = (iStampEnd > iStampStart) ? p_ConnectResponse.Substring(iStampStart, iStampEnd - iStampStart + 1) : "";
				string[] S = SplitLines(strPOPTimestamp);
				strPOPTimestamp = S[0];
				if (strPOPTimestamp.Trim() != "") {
					//Generate the MD5 Hash
					clsHMACMD5 md5 = new clsHMACMD5();
					string strMD5 = md5.MD5_HEX(strPOPTimestamp + Password);
					//Send Password APOP
					if (SendText("APOP " + User + " " + strMD5, false, false)) {
						if (! GetResponse(false, false, 0)) {
							return false;
						}

						//Log In Ok
						return (pLastResponseCode == 0);
					}
				}
			}
			
			//Send User Name
			if (! SendText("USER " + User, false, false)) {
				return false;
			}

			if (! GetResponse(false, false, 0))
				return false;
			if (pLastResponseCode != 0)
				return false;

			//Send Password
			bHideNextTrace = true;
			if (! SendText("PASS " + Password, false, false)) {
				return false;
			}

			if (! GetResponse(false, false, 0))
				return false;
			if (pLastResponseCode != 0)
				return false;

			return true;
		}

		/// <summary>
		/// Sends QUIT, closes the socket and clears session data; exceptions are ignored. Unlike
		/// Reset, it keeps Timeout.
		/// </summary>
		public void Disconnect()
		{
			try {
				QUIT();
				CloseConnection();
			} catch(Exception ex) {
			}

			p_ConnectResponse = "";
			pStatMails = -1;
			pStatBytes = -1;
			pPOP3List.Clear();
			pListHash.Clear();
			pMessage = "";

			CloseTrace();
		}

		public void Cancel()
		{
			// Takes effect only at the next line boundary checked in SendText or GetResponse.
			bCancel = true;
		}
	
		public void QUIT()
		{
			if (! SendText("QUIT", false, false))
				return;
			// The reply is read but its result is ignored.
			GetResponse(false, false, 0);
		}

		/// <summary>
		/// Asks for the mailbox totals and stores them in StatMails and StatBytes; they keep their
		/// previous values if the reply cannot be parsed.
		/// </summary>
		public bool STAT()
		{
			if (! SendText("STAT", false, false))
				return false;
			if (! GetResponse(false, false, 0))
				return false;
			if (pLastResponseCode != 0)
				return false;

			//+OK 2 320
			string Res = StrMid(pLastResponse, 5);
			string[] S = SplitLines(Res);
			Res = S[0];
			if (Res.Trim() == "") {
				return false;
			}

			//String to array
			string[] aRes = Res.Split(' ');

			//Array should contain 2 elements
			if (aRes.Length != 2) {
				return false;
			}
			if (! IsNumeric(aRes[0])) {
				return false;
			}
			if (! IsNumeric(aRes[1])) {
				return false;
			}

			pStatMails = Convert.ToInt32(aRes[0]);
			pStatBytes = Convert.ToInt32(aRes[1]);
			return true;
		}

		public bool LIST()
		{
			// Cleared before sending, so a failed LIST leaves both lists empty.
			pPOP3List.Clear();
			pListHash.Clear();

			if (! SendText("LIST", false, false))
				return false;
			if (! GetResponse(true, false, 0))
				return false;

			if (pLastResponseCode != 0)
				return false;
			
			// 721 3585
			string strRes = "";
			string[] myStrings;
			myStrings = SplitLines(pMessage);
			foreach (string myString in myStrings) {
				strRes = myString;
				//String to array
				string[] aRes = strRes.Split(' ');
				// Lines that are not exactly two numeric fields are skipped.
				if (aRes.Length == 2) {

					if (IsNumeric(aRes[0]) && IsNumeric(aRes[1])) {
						int ID = GetSafeInteger(aRes[0], 0);
						int Size = GetSafeInteger(aRes[1], 0);

						// The collection receives every parsed line, duplicates included; the
						// hashtable keeps only the first size for each number.
						pPOP3List.Add(ID, Size);

						if (! pListHash.Contains(ID)) {
							pListHash.Add(ID, Size);
						}
					}
				}
			}

			// Cleared so that Message does not return the listing after LIST.
			pMessage = "";

			return true;
		}

		/// <summary>
		/// Retrieves the message into Message. The size for progress comes from the LIST table; if
		/// LIST was not run or the number is missing, Size is 0 and only 0 and 100 percent are
		/// reported.
		/// </summary>
		public bool RETR(int ID)
		{
			int Size = 0;

			if (pListHash.Contains(ID))
				Size = Convert.ToInt32(pListHash[ID]);

			if (! SendText("RETR " + Convert.ToString(ID) + "", false, false))
				return false;
			if (! GetResponse(true, true, Size))
				return false;
			if (pLastResponseCode != 0)
				return false;
			
			return true;
		}

		public bool RETR(int ID, string FName)
		{
			if (! RETR(ID)) {
				return false;
			}

			// Always written as code page 1252, whatever b8BitMime is set to.
			if (! SaveTextFile(FName, pMessage, false, System.Text.Encoding.GetEncoding(1252))) {
                if (this.MyError != null)
				    this.MyError(TextFileLastErrorDescription);
				return false;
			}
			return true;
		}

		/// <summary>
		/// POP3 servers only mark the message here; the deletion happens at QUIT, and RSET clears
		/// the marks.
		/// </summary>
		public bool DELE(int ID)
		{
			if (! SendText("DELE " + Convert.ToString(ID) + "", false, false))
				return false;
			if (! GetResponse(false, false, 0))
				return false;
			if (pLastResponseCode != 0)
				return false;
			
			return true;
		}

		public bool RSET()
		{
			if (! SendText("RSET", false, false))
				return false;
			if (! GetResponse(false, false, 0))
				return false;
			if (pLastResponseCode != 0)
				return false;
			
			return true;
		}

		/// <summary>
		/// 0 gives "OK" and -1 gives "Timeout"; any other code is described by text taken from
		/// pLastResponse, or by a resource string when that is empty.
		/// </summary>
		private string POP3ErrorText(int Code)
		{
			string[] vRes;
			switch (Code) {
				case 0:
					return "OK";
				case -1:
					return "Timeout";
			}

			if (pLastResponse == "")
				return RM.GetString("POP4");

			vRes = Split(pLastResponse, "r\n");
			return vRes[0];
		}

		/// <summary>
		/// Read by OpenTrace in Connect, so it must be set before connecting; an empty value turns
		/// tracing off.
		/// </summary>
		public string TraceFilename;
        clsLogFile cTraceLog;
		bool bTraceFlag;
		private void WriteTrace(string S)
		{
			// Does nothing until OpenTrace has opened a log.
			if (bTraceFlag) {
                cTraceLog.AddLogLine(S);
			}
		}

		private void OpenTrace()
		{
			// Connect calls this on every connection, each time creating a new log object.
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
