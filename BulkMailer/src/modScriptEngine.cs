/*
 * Holds the mail scripting layer. clsScriptEngine wraps one clsScriptingEmail, exposes its
 * subject, message type and attachment list, and resets it between mails. clsScriptingEmail is the
 * object that scripts call: it collects output text, attachments, a cancel flag and the message
 * type, and wraps URL, HTML and MD5 helpers that rethrow failures as ScriptingException.
 * FindScriptBlock and FixContent find a tagged block in a text and turn plain text into a Textout
 * call in VBScript syntax.
 */
using System;
using System.Data;
using KS.Common;
using System.Windows.Forms;
using BulkMailer.BL;
using System.Collections.Generic;
using System.Text;

namespace BulkMailer
{
    public class clsScriptEngine
    {
        public bool bCancel;
        public bool bError;
        private clsScriptingEmail cEmail;


        /// <summary>
        /// Returns the email object's own list rather than a copy, so changes made through it show
        /// up in the email object.
        /// </summary>
        public List<string> Attachments
        {
            get
            {
                return cEmail.HiddenAttachments;
            }
        }

        public string Subject
        {
            set
            {
                cEmail.Subject = value;
            }
            get
            {
                return cEmail.Subject;
            }
        }

        /// <summary>
        /// Values other than 1 or 2 read back as 0. The setter writes the field directly, so the
        /// 1-or-2 check in clsScriptingEmail.MessageType does not apply here.
        /// </summary>
        public int MessageType
        {
            get
            {
                if (cEmail.pMessageType == 1 | cEmail.pMessageType == 2)
                {
                    return cEmail.pMessageType;
                }
                else
                {
                    //Unknown
                    return 0;
                }
            }
            set
            {
                cEmail.pMessageType = value;
            }
        }

        public clsScriptEngine()
        {
            cEmail = new clsScriptingEmail();
            bCancel = false;
            bError = false;
        }

        /// <summary>
        /// Clears both flags and the email object's output, cancel flag, attachments and message
        /// type, so one instance can be reused for each mail. Subject is not cleared.
        /// </summary>
        public void Reset()
        {
            bCancel = false;
            bError = false;
            cEmail.HiddenReset();
        }

        /// <summary>
        /// Finds scripting block within a string expression
        /// </summary>
        /// <param name="S">String to parse</param>
        /// <param name="S1">Starting tag</param>
        /// <param name="S2">Ending tag</param>
        /// <param name="StartPos">Starting index for parsing</param>
        /// <param name="EndPos">Found ending index</param>
        /// <returns>Content of script block</returns>
        private string FindScriptBlock(string S, string S1, string S2, ref int StartPos, ref int EndPos)
        {
            // Positions are 1-based, and 0 means not found. The search ignores case because both
            // the text and the tags are upper-cased first.
            int iStartPos;
            int iEndPos;
            string strRetVal;

            try
            {
                //check Position parameters
                if ((StartPos < 1))
                {
                    StartPos = 1;
                }

                // A StartPos past the end of the text sets StartPos to 0 and returns empty.
                if ((StartPos > S.Length))
                {
                    StartPos = 0;
                    return string.Empty;
                }

                // StartPos is overwritten with the position of the opening tag, or 0 if there is
                // none; in that case EndPos is left unchanged.
                iStartPos = KS.Common.ObjectExtensions.SafeInt(KS.Common.Strings.InStr(StartPos, S.ToUpper(), S1.ToUpper()));
                //Block found startposition
                StartPos = iStartPos;

                if (iStartPos == 0)
                {
                    return string.Empty;
                }

                //found start block, but where ends it?
                iStartPos = iStartPos + S1.Length;
                iEndPos = KS.Common.ObjectExtensions.SafeInt(KS.Common.Strings.InStr(iStartPos, S.ToUpper(), S2.ToUpper()));

                if ((iEndPos == 0))
                {
                    EndPos = 0;
                    return string.Empty;
                }

                // Example: S = "a<%x%>b", S1 = "<%", S2 = "%>", StartPos 1. The opening tag is at
                // 2, so StartPos becomes 2 and the content starts at 4. The closing tag is at 5,
                // so EndPos becomes 7 and the content ends at 4, giving the trimmed block "x". An
                // empty block such as "<%%>" makes iEndPos smaller than iStartPos and returns
                // empty.
                EndPos = iEndPos + S2.Length;
                iEndPos = iEndPos - 1;

                if (iEndPos < iStartPos)
                {
                    return string.Empty;
                }
                else
                {
                    strRetVal = Strings.StrMid(S, iStartPos, iEndPos - iStartPos + 1).Trim();
                    return strRetVal;
                }
            }
            catch (Exception)
            {
                // Any exception returns empty and leaves StartPos and EndPos as they were already
                // set.
                return string.Empty;
            }
        }

        /// <summary>
        /// Replaces incompatible charaters for vbsript
        /// </summary>
        /// <param name="S">string to modifiy</param>
        /// <returns>Modified string</returns>
        private string FixContent(string S)
        {
            //Double quotes and new lines are prohibited
            S = S.Replace("\"", "\"\"");
            // Quotes are doubled before LF is replaced, because that replacement adds quotes that
            // must not be doubled. For example, say "hi", CRLF, bye becomes: Email.Textout "say
            // ""hi""" & vbLf & "bye".
            S = S.Replace("\r", "");
            S = S.Replace("\n", "\" & vbLf & \"");
            return "Email.Textout \"" + S + "\"";
        }

        public string ProcessScript(string strText, ref DataRow dr)
        {
            return strText;
        }
    }

    /// <summary>
    /// Thrown by clsScriptingEmail when a script call fails; it carries only the message text.
    /// </summary>
    public class ScriptingException : Exception
    {
        public ScriptingException(string Message) : base(Message)
        {
        }
    }

    public class clsScriptingEmail
    {
        /// <summary>
        /// strS collects all output; only HiddenReset empties it.
        /// </summary>
        string strS;
        public bool bCancel;
        public string Subject;
        public List<string> HiddenAttachments;
        internal int pMessageType;

        public clsScriptingEmail()
        {
            strS = "";
            bCancel = false;
            HiddenAttachments = new List<string>();
        }

        /// <summary>
        /// The setter appends the assigned text instead of replacing it, so assigning works like
        /// Textout.
        /// </summary>
        public string HiddenOutput
        {
            get
            {
                return strS;
            }
            set
            {
                strS = strS + value;
            }
        }

        /// <summary>
        /// writes a text to output stream
        /// </summary>
        /// <param name="S"></param>
        public void Textout(string S)
        {
            strS = strS + S;
        }

        /// <summary>
        /// Opens a text file and appends its content to the output stream
        /// </summary>
        /// <param name="FileName">Filename to load</param>
        public void LoadTextFile(string FileName)
        {
            string S;

            // The shared error code is cleared first so that an error left over from an earlier
            // load does not raise here; after a failed load nothing is appended.
            TextFile.TextFileLastError = 0;
            S = TextFile.LoadTextFile(FileName);

            if (TextFile.TextFileLastError != 0)
            {
                throw new ScriptingException(TextFile.TextFileLastErrorDescription);
            }

            strS = strS + S;
        }

        /// <summary>
        /// Attaches a file
        /// </summary>
        /// <param name="FileName">Filename of attachment</param>
        public void AttachFile(string FileName)
        {
            // Only the path is stored, after an existence check; a missing file throws
            // ScriptingException with the path in the message.
            if ((HelperFunctions.FileExists(FileName) == true))
            {
                HiddenAttachments.Add(FileName);
            }
            else
            {
                throw new ScriptingException("Attachment file not found:\r\n" + FileName);
            }
        }

        public int MessageType
        {
            get
            {
                return pMessageType;
            }
            set
            {
                // Only 1 (text) and 2 (HTML) are accepted here; HiddenReset sets the field back to
                // 0.
                if ((value != 1 && value != 2))
                {
                    throw new ScriptingException("Invalid MessageType set.\r\nAllowed values: 1=Text, 2=HTML");
                }
                else
                {
                    pMessageType = value;
                }
            }
        }

        /// <summary>
        /// Wrapper for HttpUtility.UrlEncode
        /// </summary>
        public string URLEncode(string S, string CodePage)
        {
            // An empty code page means UTF-8. An unknown name makes GetEncoding throw, and that is
            // rethrown as ScriptingException.
            if ((CodePage == string.Empty))
            {
                CodePage = "UTF-8";
            }

            try
            {
                return VALSANO.HtmlHelpers.HttpUtility.UrlEncode(S, System.Text.Encoding.GetEncoding(CodePage));
            }
            catch (Exception ex)
            {
                throw new ScriptingException(ex.Message);
            }
        }

        /// <summary>
        /// Wrapper for HttpUtility.UrlDecode
        /// </summary>
        public string URLDecode(string S, string CodePage)
        {
            if ((CodePage == string.Empty))
            {
                CodePage = "UTF-8";
            }

            try
            {
                return VALSANO.HtmlHelpers.HttpUtility.UrlDecode(S, System.Text.Encoding.GetEncoding(CodePage));
            }
            catch (Exception ex)
            {
                throw new ScriptingException(ex.Message);
            }
        }

        /// <summary>
        /// Wrapper for HttpUtility.HtmlEncode
        /// </summary>
        public string HTMLEncode(string S)
        {
            try
            {
                return VALSANO.HtmlHelpers.HttpUtility.HtmlEncode(S);
            }
            catch (Exception ex)
            {
                throw new ScriptingException(ex.Message);
            }
        }

        /// <summary>
        /// Wrapper for HttpUtility.HtmlDecode
        /// </summary>
        public string HTMLDecode(string S)
        {
            try
            {
                return VALSANO.HtmlHelpers.HttpUtility.HtmlDecode(S);
            }
            catch (Exception ex)
            {
                throw new ScriptingException(ex.Message);
            }
        }

        /// <summary>
        /// Generates a MD5 hash
        /// </summary>
        public string MD5(string S, string CodePage)
        {
            try
            {
                // Unlike the URL helpers, this method does not replace an empty CodePage with a
                // default.
                var oMD5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                //get the byte version of the string
                var bytes = System.Text.Encoding.GetEncoding(CodePage).GetBytes(S);

                //compute byte hash from string 
                bytes = oMD5.ComputeHash(bytes);
                string str = "";
                // Each hash byte becomes two lowercase hex digits, so the 16-byte MD5 hash gives a
                // 32-character string; a byte of 10 becomes "0a".
                for (int i = 0; i < bytes.Length; ++i)
                {
                    str += bytes[i].ToString("x2").ToLower();
                }
                return str;
            }
            catch (Exception ex)
            {
                throw new ScriptingException(ex.Message);
            }
        }

        /// <summary>
        /// Cancel email (not send)
        /// </summary>
        public void Cancel()
        {
            // Only sets bCancel; nothing in this class acts on it.
            bCancel = true;
        }

        /// <summary>
        /// Resets hidden properties
        /// </summary>
        public void HiddenReset()
        {
            strS = "";
            bCancel = false;
            HiddenAttachments.Clear();
            pMessageType = 0;
        }
    }
}
