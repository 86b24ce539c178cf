/*
 * Builds a MIME e-mail message from a list of headers, a body text and a list of parts, and
 * renders it either as one string with GetMessage or in chunks to a file with ExportToFile.
 * AttachFile records only a file name with its type and transfer encoding; EncodeFile reads and
 * encodes the file when the message is rendered, optionally through a cache of encoded temporary
 * files. Helpers supply boundaries sharing one random tail, unique IDs, encoded header words in
 * Charset and an RFC 2822 style date. Reset starts a new message with a fresh boundary tail. Most
 * failures in attaching, encoding and exporting are reported through MimeError.
 */
using System;
using System.Collections;
using System.Data;
using KS.Common;
using System.Text;
using System.IO;
namespace VALSANO.Email
{
    public class MimeMessage
    {

        /// <summary>
        /// Chooses how EncodeFile reads and encodes a file: None returns the text as loaded, Quoted
        /// runs the text through quoted-printable in Charset, and Base64 reads the raw bytes.
        /// </summary>
        public enum MimeEncodings : int
        {
            None = 0,
            Quoted = 1,
            Base64 = 2
        }

        public delegate void MimeErrorEventHandler(string ErrMsg);
        private MimeErrorEventHandler MimeErrorEvent;
        /// <summary>
        /// Raised from the catch blocks of AttachFile, AttachData, EncodeFile and ExportToFile,
        /// each time only when a handler is attached.
        /// </summary>
        public event MimeErrorEventHandler MimeError
        {
            add
            {
                MimeErrorEvent += value;
            }
            remove
            {
                MimeErrorEvent -= value;
            }
        }

        /// <summary>
        /// Reset sets these back to 0 and an empty string.
        /// </summary>
        public int LastError;
        public string LastErrorDescription;

        private Random rnd;

        public string Body;
        public MimeheaderCollection Headers;
        public MimepartCollection Parts;

        public string MimeTypeFile;
        public string LocalName;

        /// <summary>
        /// When true, EncodeFile stores each encoded file in a temporary file and reuses it for
        /// later requests for the same path.
        /// </summary>
        public bool UseCache = false;
		/// <summary>
		/// Charset names the encoding for quoted-printable text and for encoded header words;
		/// DefaultCharset keeps the constructor value so Reset can restore it.
		/// </summary>
		public string Charset;
		private string DefaultCharset;

        /// <summary>
        /// Random tail shared by every boundary that GetBoundary builds; set by InitBoundary.
        /// </summary>
        private string strBoundary;
        private string TempDir;
        /// <summary>
        /// Maps source file paths to the temporary files that hold their encoded text.
        /// </summary>
        private FileCacheCollection FileCache;

        public MimeMessage(string codepage)
        {
            Headers = new MimeheaderCollection();
            Parts = new MimepartCollection();
            FileCache = new FileCacheCollection();

            // The tick count is cast to int to seed the generator behind boundaries and unique
            // IDs.
            rnd = new Random((int)DateTime.Now.Ticks);
            UseCache = false;
			Charset = DefaultCharset = codepage;
            MimeTypeFile = "";

            try
            {
                // Any exception while finding the temp path is swallowed, and an empty result
                // falls back to the application base directory. EncodeFile puts TempDir directly
                // in front of the cache file name.
                TempDir = Strings.BackSlash(Path.GetTempPath(), true);
                if (TempDir == "")
                {
                    TempDir = AppDomain.CurrentDomain.BaseDirectory;
                }
            }
            catch (Exception ) { }
        }

        /// <summary>
        /// Clears the file cache when the object is finalized; ClearCache swallows exceptions, so
        /// nothing escapes from the finalizer.
        /// </summary>
        ~MimeMessage()
        {
            ClearCache();
        }

        public void ClearCache()
        {
            try
            {
                FileCache.Clear();
            }
            catch (Exception ) { }
        }

        /// <summary>
        /// Prepares for a new message: a fresh boundary tail, no headers or parts, an empty body,
        /// cleared error fields and Charset back to the constructor value.
        /// </summary>
        public void Reset()
        {
            InitBoundary();

            Headers.Clear();
            Parts.Clear();
            Body = "";

            LastError = 0;
            LastErrorDescription = "";

            Charset = DefaultCharset;
        }
        public void InitBoundary()
        {
            // Three random digits, an underscore and two eight-digit random numbers joined by a
            // dot, each padded with leading zeros; for example 7, 123 and 45678 give
            // "007_00000123.00045678".
            strBoundary = Strings.LeadingZero(rnd.Next(0, 999).ToString(), 3) + "_" + Strings.LeadingZero(rnd.Next(0, 99999999).ToString(), 8) + "." + Strings.LeadingZero(rnd.Next(0, 99999999).ToString(), 8);
        }
        public string GetBoundary()
        {
            return GetBoundary(0);
        }
        /// <summary>
        /// Generates the tail first when it is empty. The index is padded to three digits, so
        /// GetBoundary(1) with tail "007_00000123.00045678" gives
        /// "----=_NextPart_001_007_00000123.00045678"; different indexes give distinct boundaries
        /// within one message.
        /// </summary>
        public string GetBoundary(int i)
        {
            if (strBoundary == "")
            {
                InitBoundary();
            }
            return "----=_NextPart_" + Strings.LeadingZero(i.ToString(), 3) + "_" + strBoundary;
        }
        /// <summary>
        /// Builds 24 single random digits, then "@" and LocalName, or localhost when LocalName is
        /// empty.
        /// </summary>
        public string GetUniqueID()
        {
            string GetUniqueIDRet = default(string);
            string Domain = LocalName;
            if (Domain == "")
            {
                Domain = "localhost";
            }

            string RandomNumberString = "";
            for (int i = 0; i <= (24 - 1); i++)
            {
                RandomNumberString = RandomNumberString + rnd.Next(0,9).ToString();
            }

            GetUniqueIDRet = RandomNumberString + "@" + Domain;
            return GetUniqueIDRet;
        }
        /// <summary>
        /// A MIME type string paired with an encoding name ("Base64", "Quoted" or empty), as
        /// AttachFile uses it.
        /// </summary>
        public struct tContentType
        {
            public string TypeString;
            public string Encoding;
        }

        /// <summary>
        /// Matches the extension, without a dot and in any case, against a fixed table; for example
        /// "jpeg" and "JPE" both give image/jpeg. Unknown extensions get application/octet-stream,
        /// and Encoding is "Base64" for every result.
        /// </summary>
        public MimeMessage.tContentType GetMimeType(string Ext)
        {
            tContentType MimeType;

            MimeType.Encoding = "Base64";
            MimeType.TypeString = "application/octet-stream";

            switch (Ext.ToUpper())
            {
                case "TXT":
                    MimeType.TypeString = "text/plain";
                    break;
                case "TAR":
                    MimeType.TypeString = "application/x-tar";
                    break;
                case "PS":
                    MimeType.TypeString = "application/postscript";
                    break;
                case "DOC":
                    MimeType.TypeString = "application/msword";
                    break;
                case "XLS":
                    MimeType.TypeString = "application/vnd.ms-excel";
                    break;
                case "PPT":
                    MimeType.TypeString = "application/vnd.ms-powerpoint";
                    break;
                case "ZIP":
                    MimeType.TypeString = "application/x-zip-compressed";
                    break;
                case "GZ":
                    MimeType.TypeString = "application/x-gzip";
                    break;
                case "PDF":
                    MimeType.TypeString = "application/pdf";
                    break;
                case "JPG":
                    MimeType.TypeString = "image/jpeg";
                    break;
                case "JPE":
                    MimeType.TypeString = "image/jpeg";
                    break;
                case "JPEG":
                    MimeType.TypeString = "image/jpeg";
                    break;
                case "BMP":
                    MimeType.TypeString = "image/bmp";
                    break;
                case "GIF":
                    MimeType.TypeString = "image/gif";
                    break;
                case "TIF":
                    MimeType.TypeString = "image/tiff";
                    break;
                case "TIFF":
                    MimeType.TypeString = "image/tiff";
                    break;
                case "XBM":
                    MimeType.TypeString = "image/x-xbitmap";
                    break;
                case "MPE":
                    MimeType.TypeString = "video/mpeg";
                    break;
                case "MPEG":
                    MimeType.TypeString = "video/mpeg";
                    break;
                case "MPG":
                    MimeType.TypeString = "video/mpeg";
                    break;
                case "AVI":
                    MimeType.TypeString = "video/avi";
                    break;
                case "MOV":
                    MimeType.TypeString = "video/quicktime";
                    break;
                case "QT":
                    MimeType.TypeString = "video/quicktime";
                    break;
                case "AU":
                    MimeType.TypeString = "audio/basic";
                    break;
                case "SND":
                    MimeType.TypeString = "audio/basic";
                    break;
                case "WAV":
                    MimeType.TypeString = "audio/x-wav";
                    break;
                case "HTML":
                    MimeType.TypeString = "text/html";
                    break;
                case "HTM":
                    MimeType.TypeString = "text/html";
                    break;
                case "SHTM":
                    MimeType.TypeString = "text/html";
                    break;
                case "SHTML":
                    MimeType.TypeString = "text/html";
                    break;
                case "ASP":
                    MimeType.TypeString = "text/html";
                    break;
                case "PHP":
                    MimeType.TypeString = "text/html";
                    break;
                case "XML":
                    MimeType.TypeString = "text/xml";
                    break;
                case "EML":
                    MimeType.TypeString = "message/rfc822";
                    break;
                case "MDB":
                    MimeType.TypeString = "application/msaccess";
                    break;
                case "MP3":
                    MimeType.TypeString = "audio/mpeg";
                    break;
                default:
                    MimeType.TypeString = "application/octet-stream";
                    break;
            }

            return MimeType;
        }
        /// <summary>
        /// Adds a part that refers to FName; the content is read and encoded only later, when
        /// GetMessage or ExportToFile renders the part. A non-empty ContentID makes a part
        /// referenced by that ID; otherwise the part gets an attachment disposition with the file
        /// name.
        /// </summary>
        public void AttachFile(string FName, string Boundary, string ContentID)
        {
            try
            {

                string Filename = Strings.GetFilename(FName);
                string Ext = Strings.GetExtension(FName, false).ToUpper();

                KS.Common.INIFile INIFile;

                // Get mimetype and encoding
                MimeMessage.tContentType MyMimeType;
                MyMimeType.Encoding = "";
                MyMimeType.TypeString = "";
                // An INI file at MimeTypeFile takes precedence over the table: the key is the
                // lowercase extension in section MimeTypes, and the value is "type" or
                // "type;encoding". For example "pdf=application/pdf;quoted" gives application/pdf
                // with Quoted; a value without a semicolon or with an unknown encoding word means
                // Base64, and "none" means no encoding.
                if (MimeTypeFile.Length > 0 && HelperFunctions.FileExists(MimeTypeFile))
                {
                    int p;
                    string encoding;

                    INIFile = new KS.Common.INIFile();
                    INIFile.Filename = MimeTypeFile;
                    encoding = INIFile.INIRead("MimeTypes", Ext.ToLower(), "");

                    if (encoding != "")
                    {
                        p = encoding.IndexOf(";");
                        if (p == -1)
                        {
                            MyMimeType.TypeString = encoding.Trim();
                            MyMimeType.Encoding = "Base64";
                        }
                        else
                        {
                            MyMimeType.TypeString = encoding.Substring(0, p).Trim();
                            MyMimeType.Encoding = encoding.Substring((p + 1)).Trim();

                            switch (MyMimeType.Encoding.ToUpper())
                            {
                                case "BASE64":
                                    MyMimeType.Encoding = "Base64";
                                    break;
                                case "QUOTED":
                                    MyMimeType.Encoding = "Quoted";
                                    break;
                                case "NONE":
                                    MyMimeType.Encoding = "";
                                    break;
                                default:
                                    MyMimeType.Encoding = "Base64";
                                    break;
                            }
                        }
                    }
                }

                // With no usable INI entry, the built-in table decides both the type and the
                // encoding.
                if (MyMimeType.TypeString == "")
                {
                    MyMimeType = GetMimeType(Ext);
                }

                MimePart MyMimePart = new MimePart();
                MyMimePart.Boundary = Boundary;

                // The header value is folded: a CRLF and a tab start the name parameter on a
                // continuation line, and file names that are not 7-bit become encoded words
                // through MimeHeaderStr.
                MyMimePart.ContentType = MyMimeType.TypeString + ";\r\n" + '\t' + "name=\"" + MimeHeaderStr(Filename) + "\"";
                if (ContentID != "")
                {
                    // Angle brackets are added unless the ID already starts with "<", so "logo"
                    // becomes "<logo>".
                    if (Strings.StrLeft(ContentID, 1) != "<")
                    {
                        ContentID = "<" + ContentID + ">";
                    }
                    MyMimePart.ContentID = ContentID;
                }
                else
                {
                    MyMimePart.ContentDisposition = "attachment;\r\n" + '\t' + "filename=\"" + MimeHeaderStr(Filename) + "\"";
                }

                if (HelperFunctions.FileExists(FName))
                {
                    // The encoding here is always "Base64", "Quoted" or empty, the only values the
                    // steps above produce, so exactly one case applies and AttachFileName is set.
                    switch (MyMimeType.Encoding)
                    {
                        case "Base64":
                            MyMimePart.Encoding = "base64";
                            MyMimePart.Text = "";
                            MyMimePart.AttachFileName = FName;
                            break;
                        case "Quoted":
                            MyMimePart.Encoding = "Quoted-Printable";
                            MyMimePart.Text = "";
                            MyMimePart.AttachFileName = FName;
                            break;
                        case "":
                            MyMimePart.Encoding = "7bit";
                            MyMimePart.Text = "";
                            MyMimePart.AttachFileName = FName;
                            break;
                    }
                }
                else
                {
                    // A missing file still yields a part, with empty Text, 7bit encoding and no
                    // AttachFileName assigned.
                    MyMimePart.Text = "";
                    MyMimePart.Encoding = "7bit";
                }

                // The part is added even when the file is missing; an exception above skips this
                // line and raises MimeError instead.
                Parts.Add(MyMimePart);
            }
            catch (Exception ex)
            {
                if (MimeErrorEvent != null)
                {
                    MimeErrorEvent("File-Attachment Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Adds an inline part from a data: URI ("data:image/png;base64,..."), always as base64.
        /// </summary>
        public void AttachData(string DataUri, string Boundary, string ContentID)
        {
            try
            {
                // Substring(5, ...) skips the "data:" scheme, and meta is everything up to the
                // first comma. A URI without a comma makes Substring throw, which lands in the
                // catch below.
                int comma = DataUri.IndexOf(',');
                string meta = DataUri.Substring(5, comma - 5);
                string data = DataUri.Substring(comma + 1);
                bool isBase64 = meta.EndsWith(";base64", StringComparison.OrdinalIgnoreCase);
                // Base64 payloads are decoded directly; other payloads are percent-unescaped and
                // taken as UTF-8, so "data:,Hello%20World" yields the 11 bytes of "Hello World".
                byte[] bytes = isBase64 ? Convert.FromBase64String(data) : Encoding.UTF8.GetBytes(Uri.UnescapeDataString(data));

                MimePart MyMimePart = new MimePart();
                MyMimePart.Boundary = Boundary;
                // Only the text before the first semicolon becomes the type, so "image/png;base64"
                // gives image/png and a bare "data:," gives text/plain; parameters such as a
                // charset are not carried over.
                MyMimePart.ContentType = meta.Split(';')[0] == "" ? "text/plain" : meta.Split(';')[0];
                MyMimePart.ContentID = Strings.StrLeft(ContentID, 1) == "<" ? ContentID : "<" + ContentID + ">";
                MyMimePart.Encoding = "base64";
                // The content is encoded now into 76-character lines and kept in Text, so
                // rendering needs no file.
                MyMimePart.Text = MimeEncode.Base64Encode(bytes, 76);
                Parts.Add(MyMimePart);
            }
            catch (Exception ex)
            {
                if (MimeErrorEvent != null)
                {
                    MimeErrorEvent("Data-Attachment Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns empty input as empty and 7-bit text unchanged. Other text goes through EncodeQP
        /// at width 66 with "=?" + Charset + "?Q?" and "?" as line prefix and suffix. "?=" is then
        /// added at the end, and every line after the first is indented by a tab so that the lines
        /// continue one header; Charset utf-8 gives lines starting "=?utf-8?Q?".
        /// </summary>
        public string MimeHeaderStr(string S)
        {
            string MimeHeaderStrRet = default(string);
            string[] Lines;

            if (S == "")
            {
                MimeHeaderStrRet = "";
            }
            else if (Strings.Is7Bit(S))
            {
                MimeHeaderStrRet = S;
            }
            else
            {
                S = EncodeQP(S, 66, true, "=?" + Charset + "?Q?", "?");
                S = S + "?=";
                Lines = Strings.SplitLines(S);

                for (int i = 1; i <= (Lines.Length - 1); i++)
                {
                    Lines[i] = '\t' + Lines[i];
                }

                S = string.Join("\r\n", Lines);
                return S;
            }

            return MimeHeaderStrRet;
        }

        /// <summary>
        /// An empty Name gives just "&lt;" + EMail + "&gt;"; otherwise the name is quoted in front,
        /// encoded by MimeHeaderStr when needed, so Name "Sales" gives "\"Sales\" &lt;" + EMail +
        /// "&gt;".
        /// </summary>
        public string EMailHeaderField( string Name, string EMail)
        {

            if (Name == "")
            {
                return "<" + EMail + ">";
            }
            else
            {
                return "\"" + MimeHeaderStr(Name) + "\" <" + EMail + ">";
            }
        }

        public string SubjectHeaderField(string S)
        {
            return MimeHeaderStr(S);
        }
        /// <summary>
        /// Returns the encoded content of FName, or "" when the file is missing or when reading or
        /// encoding fails; such failures also raise MimeError. With UseCache, a cached copy for
        /// FName is returned first if its temp file still exists, and each new result is stored for
        /// next time.
        /// </summary>
        public string EncodeFile(string FName, MimeMessage.MimeEncodings EncType)
        {
            string EncodeFileRet = default(string);
            string CacheFName;
            byte[] ByteArray = null;
            char[] CharArray = null;

            if (UseCache == true)
            {
                CacheFName = FileCache.Find(FName);

                if (CacheFName != "" && HelperFunctions.FileExists(CacheFName))
                {
                    return TextFile.LoadTextFile(CacheFName);
                }
            }

            if (!HelperFunctions.FileExists(FName))
            {
                return "";
            }

            try
            {
                switch (EncType)
                {
                    case MimeEncodings.None:
                        // None and Quoted read the file as text; Base64 reads the raw bytes, with
                        // the file length cast to int as the byte count.
                        CharArray = TextFile.LoadTextFile(FName).ToCharArray();                        
                        break;
                    case MimeEncodings.Quoted:
                        CharArray = TextFile.LoadTextFile(FName).ToCharArray();
                        break;
                    case MimeEncodings.Base64:
                        FileInfo file = new FileInfo(FName);
                        BinaryReader oFile = new BinaryReader(File.OpenRead(FName));
                        ByteArray = oFile.ReadBytes((int)file.Length);
                        oFile.Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                if (MimeErrorEvent != null)
                {
                    MimeErrorEvent(ex.Message);
                }
                return "";
            }

            string RetStr ="";
            try
            {
                switch (EncType)
                {
                    case MimeEncodings.None:
                        RetStr = new string(CharArray);
                        break;
                    case MimeEncodings.Quoted:
                        // Quoted-printable output is wrapped at 76 characters, with the text
                        // converted through Charset; an unknown Charset name throws inside
                        // Encoding.GetEncoding and lands in the catch.
                        RetStr = MimeEncode.QPEncode(new string(CharArray), 76, false, "", "", Encoding.GetEncoding(Charset));
                        break;
                    case MimeEncodings.Base64:
                        RetStr = MimeEncode.Base64Encode(ByteArray, 76);
                        break;
                }
            }
            catch (Exception ex)
            {
                if (MimeErrorEvent != null)
                {
                    MimeErrorEvent(ex.Message);
                }
                return "";
            }

            if (UseCache == true)
            {
                // The cache file gets a random name with a "~BM" prefix in TempDir and is saved as
                // ASCII, which holds base64 text unchanged; FileCache then maps FName to it.
                CacheFName = TempDir + "~BM" + Path.GetRandomFileName();
                TextFile.SaveTextFile(CacheFName, RetStr, false, Encoding.ASCII);
                FileCache.Add(FName, CacheFName);
            }

            return RetStr;
        
        }


        public string EncodeQP(string S, int MaxWidth, bool bHeaderString)
        {
            return EncodeQP(S, MaxWidth, bHeaderString, "", "");
        }
        /// <summary>
        /// Any exception, for example from Encoding.GetEncoding with an unknown Charset name,
        /// returns S unencoded instead.
        /// </summary>
        public string EncodeQP(string S, int MaxWidth, bool bHeaderString, string LinePrefix, string LineSuffix)
        {
            try
            {
                return MimeEncode.QPEncode(S, MaxWidth, bHeaderString, LinePrefix, LineSuffix, System.Text.Encoding.GetEncoding(Charset));
            }
            catch
            {
                return S;
            }
        }
        /// <summary>
        /// Renders the whole message as one string: each header as "Field: Value", a blank line,
        /// the Body, then for every part a blank line, its "--" boundary line, its non-empty
        /// headers and its content. Attachment files are read and encoded at this point, so each
        /// file's encoded text is held in memory in full.
        /// </summary>
        public string GetMessage()
        {
            int i;

            StringBuilder strMsg = new StringBuilder(16348);
            bool boundaryEndSent = false;

            for (i = 0; i <= Headers.Count - 1; i++)
            {
                strMsg.Append(Headers[i].Field);
                strMsg.Append(": ");
                strMsg.Append(Headers[i].Value);
                strMsg.Append("\r\n");
            }
            strMsg.Append("\r\n");

            strMsg.Append(Body);
            strMsg.Append("\r\n");

            if (Parts.Count > 0)
            {
                // boundaryEndSent is reset for each part, so after the loop it shows only whether
                // the last part wrote its own closing delimiter.
                for (i = 0; i < Parts.Count; i++)
                {
                    boundaryEndSent = false;
                    strMsg.Append("\r\n");
                    //1. append boundary
                    if (Parts[i].Boundary != "")
                    {
                        strMsg.Append("--");
                        strMsg.Append(Parts[i].Boundary);
                        strMsg.Append("\r\n");
                    }
                    //2. Content type
                    if (Parts[i].ContentType != "")
                    {
                        strMsg.Append("Content-Type"); strMsg.Append(": ");
                        strMsg.Append(Parts[i].ContentType);
                        strMsg.Append("\r\n");
                    }
                    //3. Encoding
                    if (Parts[i].Encoding != "")
                    {
                        strMsg.Append("Content-Transfer-Encoding");
                        strMsg.Append(": ");
                        strMsg.Append(Parts[i].Encoding);
                        strMsg.Append("\r\n");
                    }

                    //4. Content disposition
                    if (Parts[i].ContentDisposition != "")
                    {
                        strMsg.Append("Content-Disposition");
                        strMsg.Append(": ");
                        strMsg.Append(Parts[i].ContentDisposition);
                        strMsg.Append("\r\n");
                    }
                    //5. Content ID
                    if (Parts[i].ContentID != "")
                    {
                        strMsg.Append("Content-ID");
                        strMsg.Append(": ");
                        strMsg.Append(Parts[i].ContentID);
                        strMsg.Append("\r\n");
                    }
                    //6. Description
                    if (Parts[i].ContentDescription != "")
                    {
                        strMsg.Append("Content-Description");
                        strMsg.Append(": ");
                        strMsg.Append(Parts[i].ContentDescription);
                        strMsg.Append("\r\n");
                    }
                    //7. Text
                    if (Parts[i].AttachFileName != "")
                    {
                        strMsg.Append("\r\n");


                        // File parts are encoded by their Content-Transfer-Encoding value, and
                        // "base64" content is followed by an extra blank line. Any other value,
                        // such as 7bit, is loaded as plain text and also stored back in
                        // Parts[i].Text.
                        switch (Parts[i].Encoding)
                        {
                            case "base64":
                                strMsg.Append(EncodeFile(Parts[i].AttachFileName, MimeEncodings.Base64));
                                strMsg.Append("\r\n");
                                strMsg.Append("\r\n");
                                break;
                            case "Quoted-Printable":
                                strMsg.Append(EncodeFile(Parts[i].AttachFileName, MimeEncodings.Quoted));
                                strMsg.Append("\r\n");
                                break;
                            default:
                                Parts[i].Text = TextFile.LoadTextFile(Parts[i].AttachFileName);
                                strMsg.Append(Parts[i].Text);
                                strMsg.Append("\r\n");
                                break;
                        }
                    }
                    else if (Parts[i].Text != "")
                    {
                        strMsg.Append("\r\n");
                        // Parts without a file but with Text, such as AttachData parts, get a
                        // blank line and then the text as stored.
                        strMsg.Append(Parts[i].Text);
                        strMsg.Append("\r\n");
                    }

                    // A part with BoundaryEnd and a boundary writes the closing delimiter "--" +
                    // Boundary + "--" after its content.
                    if (Parts[i].BoundaryEnd == true && Parts[i].Boundary != "")
                    {
                        strMsg.Append("--");
                        strMsg.Append(Parts[i].Boundary);
                        strMsg.Append("--");
                        strMsg.Append("\r\n");
                        boundaryEndSent = true;
                    }
                }


                // If the last part has a boundary and did not close it, the closing delimiter for
                // that boundary ends the message. For example, parts A and B both with boundary X
                // and no BoundaryEnd give "--X" before each and one "--X--" at the end. The
                // Parts.Count > 0 check above keeps this index valid.
                if (Parts[Parts.Count - 1].Boundary != "")
                {
                    if (boundaryEndSent == false)
                    {
                        strMsg.Append("--");
                        strMsg.Append(Parts[Parts.Count - 1].Boundary);
                        strMsg.Append("--");
                        strMsg.Append("\r\n");

                        strMsg.Append("\r\n");
                    }
                }
            }

            return strMsg.ToString();
        }

        /// <summary>
        /// Writes the same parts and headers to FName piece by piece rather than building one
        /// string: headers and Body first, then each part as soon as it is done. Failures raise
        /// MimeError and can leave a partly written file.
        /// </summary>
        public void ExportToFile(string FName)
        {
            try
            {
                int i;
                string FileOut = "";
                bool boundaryEndSent = false;
                //Headers
                for (i = 0; i <= Headers.Count - 1; i++)
                {
                    FileOut = FileOut + Headers[i].Field + ": " + Headers[i].Value + "\r\n";
                }
                FileOut = FileOut + "\r\n";
                FileOut = FileOut + Body + "\r\n";

                // The first save passes false and every later one passes true, so this call starts
                // the file and the later calls extend it.
                TextFile.SaveTextFile(FName, FileOut, false, null);
                FileOut = "";

                if (Parts.Count > 0)
                {
                    for (i = 0; i <= (Parts.Count - 1); i++)
                    {
                        boundaryEndSent = false;
                        FileOut = FileOut + "\r\n";

                        if (Parts[i].Boundary != "")
                        {
                            FileOut = FileOut + "--" + Parts[i].Boundary + "\r\n";
                        }
                        if (Parts[i].ContentType != "")
                        {
                            FileOut = FileOut + "Content-Type: " + Parts[i].ContentType + "\r\n";
                        }
                        if (Parts[i].Encoding != "")
                        {
                            FileOut = FileOut + "Content-Transfer-Encoding: " + Parts[i].Encoding + "\r\n";
                        }
                        if (Parts[i].ContentDisposition != "")
                        {
                            FileOut = FileOut + "Content-Disposition: " + Parts[i].ContentDisposition + "\r\n";
                        }
                        if (Parts[i].ContentID != "")
                        {
                            FileOut = FileOut + "Content-ID: " + Parts[i].ContentID + "\r\n";
                        }

                        if (Parts[i].ContentDescription != "")
                        {
                            FileOut = FileOut + "Content-Description: " + Parts[i].ContentDescription + "\r\n";
                        }

                        if (Parts[i].AttachFileName != "")
                        {
                            //Das bedeutet, dass die Datei groß ist. Also in Teilen in
                            //die Datei schreiben, um nicht den Speicher zu killen
                            TextFile.SaveTextFile(FName, FileOut, true, null);
                            // The pending part headers were saved just above, so at most one
                            // attachment's encoded text is in memory at a time.
                            FileOut = "";
                            FileOut = FileOut + "\r\n";

                            switch (Parts[i].Encoding)
                            {
                                case "base64":
                                    FileOut = FileOut + EncodeFile(Parts[i].AttachFileName, MimeEncodings.Base64) + "\r\n";
                                    break;
                                case "Quoted-Printable":
                                    FileOut = FileOut + EncodeFile(Parts[i].AttachFileName, MimeEncodings.Quoted) + "\r\n";
                                    break;
                                default:
                                    Parts[i].Text = TextFile.LoadTextFile(Parts[i].AttachFileName);
                                    FileOut = FileOut + Parts[i].Text + "\r\n";
                                    break;
                            }
                        }
                        else if (Parts[i].Text != "")
                        {
                            FileOut = FileOut + "\r\n";
                            FileOut = FileOut + Parts[i].Text + "\r\n";
                        }

                        if (Parts[i].BoundaryEnd == true && Parts[i].Boundary != "")
                        {
                            FileOut = FileOut + "--" + Parts[i].Boundary + "--\r\n";
                            boundaryEndSent = true;
                        }

                        // Each finished part is written at once and the buffer is emptied.
                        TextFile.SaveTextFile(FName, FileOut, true, null);
                        FileOut = "";
                    }
                    // Only the final closing delimiter can still be in the buffer here; the check
                    // below writes it.
                    if ((Parts[Parts.Count - 1].Boundary != "")
                        && (boundaryEndSent == false))
                    {
                        FileOut = FileOut + "--" + Parts[Parts.Count - 1].Boundary + "--\r\n";
                    }
                }
                if (FileOut != "")
                {
                    TextFile.SaveTextFile(FName, FileOut, true, null);
                }

            }
            catch (Exception ex)
            {
                if (MimeErrorEvent != null)
                {
                    MimeErrorEvent("Error creating file: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Fixed English month abbreviations for the date string, independent of the current
        /// culture; months outside 1 to 12 give an empty string.
        /// </summary>
        private string EnglishMonthName(int Month)
        {
            switch (Month)
            {
                case 1:
                    return "Jan";
                case 2:
                    return "Feb";
                case 3:
                    return "Mar";
                case 4:
                    return "Apr";
                case 5:
                    return "May";
                case 6:
                    return "Jun";
                case 7:
                    return "Jul";
                case 8:
                    return "Aug";
                case 9:
                    return "Sep";
                case 10:
                    return "Oct";
                case 11:
                    return "Nov";
                case 12:
                    return "Dec";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Despite the name, this gives local time with its offset in RFC 2822 form, for example
        /// "Mon, 3 Feb 2014 09:05:07 +0100". The day name comes from the English DayOfWeek enum. An
        /// offset of zero whole hours is written as +0000.
        /// </summary>
        public string UTCDateString()
        {
            DateTime dt = DateTime.Now;
            StringBuilder s = new StringBuilder();

            // DayOfWeek.ToString() gives the English enum name, so Monday becomes "Mon". The day
            // number has no leading zero, while hours, minutes and seconds are padded to two
            // digits.
            s.Append(dt.DayOfWeek.ToString().Substring(0, 3));
            s.Append(", ");
            s.Append(dt.Day);
            s.Append(" ");
            s.Append(EnglishMonthName(dt.Month));
            s.Append(" ");
            s.Append(dt.Year);
            s.Append(" ");
            s.Append( Strings.LeadingZero(dt.Hour.ToString(), 2));
            s.Append(":");
            s.Append(Strings.LeadingZero(dt.Minute.ToString(), 2));
            s.Append(":");
            s.Append(Strings.LeadingZero(dt.Second.ToString(), 2));

            int iTZ;
            // If reading the time zone fails, the string is returned without any offset.
            try
            {
                TimeZone TZ = System.TimeZone.CurrentTimeZone;
                // The offset is taken for dt.Date. Its sign comes from the whole hours, and both
                // parts are written as absolute values, so +05:30 gives " +0530" and -03:30 gives
                // " -0330".
                iTZ = TZ.GetUtcOffset(dt.Date).Hours;
                if (iTZ != 0)
                {
                    if (iTZ > 0)
                    {
                        s.Append(" +");
                    }
                    else
                    {
                        s.Append(" -");
                    }

                    s.Append(Strings.LeadingZero(Math.Abs(iTZ).ToString(), 2));
                    s.Append(Strings.LeadingZero(Math.Abs(TZ.GetUtcOffset(dt.Date).Minutes).ToString(), 2));
                }
                else
                {
                    s.Append(" +0000");
                }
            }
            catch (Exception ) { }

            return s.ToString();
        }
    }
}
