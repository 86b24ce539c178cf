/*
 * Parses a raw mail message into a header dictionary and a list of MIME parts, and decodes RFC
 * 2047 encoded words in header values. Setting Message or calling LoadFromFile runs Parse, which
 * reads the top-level headers and either splits the body on the multipart boundary, handing each
 * piece to AddPart, or stores the whole body as a single decoded part. AddPart reads a part's own
 * headers, decodes text parts and recurses into any nested boundary not yet seen, using
 * htBoundaries to expand each boundary once. The From, To and Subject accessors read the stored
 * headers and decode them on each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using KS.Common;

namespace VALSANO.Email
{
    /// <summary>
    /// Dient zum Parsen von Emailnachrichten
    /// </summary>
    public class MailMessageParser
    {

        /// <summary>
        /// Raw message text; every boundary search in AddPart runs over this whole string, not just
        /// the current part.
        /// </summary>
        private string pMessage;
        /// <summary>
        /// Komplette Nachricht
        /// </summary>
        public string Message
        {
            get { return pMessage; }
            set
            {
                pMessage = value;
                // Each assignment, null included, clears Headers and Parts and rebuilds them; a
                // null or empty message leaves both empty.
                Parse();
            }
        }
        /// <summary>
        /// Gibt zurück, ob im Message-Part nur Text-Parts aufgelistet werden sollen
        /// </summary>
        public Boolean AddTextPartsOnly = false;

        /// <summary>
        /// Informations-Zeilen mit Tag (bspw. From, TO, Subject)
        /// </summary>
        public Dictionary<string, string> Headers;
        /// <summary>
        /// Auflistung aller Mime-Parts der Email
        /// <see cref="MimepartCollection"/>
        /// </summary>
        public MimepartCollection Parts;
        /// <summary>
        /// Boundaries already expanded in the current parse, so a boundary met again in a nested
        /// part is not split a second time; only the keys are used.
        /// </summary>
        private Dictionary<string, bool> htBoundaries;

        /// <summary>
        /// Liefert den Wert für einen bestimmten Header
        /// </summary>
        /// <param name="HeaderName">Name des Headers für das der Wert gewünscht wird</param>
        /// <returns>Wert des Headers</returns>
        public string HeaderValue(string HeaderName)
        {
            // Header names are stored upper-case, so lookup ignores case; a missing header gives
            // "" and a found value is passed through ConvertHeaderCharSet.
            if (Headers.ContainsKey(HeaderName.ToUpper()))
            {
                return this.ConvertHeaderCharSet(Headers[HeaderName.ToUpper()].ToString());
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Liefert die Email-Adresse des Absenders
        /// </summary>
        public string FromAddress
        {
            get
            {
                // With no '<' the whole trimmed value is taken as the address, otherwise the text
                // between '<' and '>'.
                string sTemp = HeaderValue("FROM");
                if (string.IsNullOrEmpty(sTemp))
                {
                    return sTemp;
                }

                int iPos = Strings.InStr(sTemp, "<");
                if (iPos == 0)
                {
                    return sTemp.Trim();
                }
                else
                {
                    return Strings.FindBlock(sTemp, "<", ">").Trim();
                }
            }
        }
        /// <summary>
        /// Liefert den Namen des Absenders
        /// </summary>
        public string FromName
        {
            get
            {
                // The name is the text before the first '<', passed through ConvertHeaderCharSet
                // and trimmed; a value without '<' has no name and yields "".
                string sTemp = HeaderValue("FROM");
                if (string.IsNullOrEmpty(sTemp))
                {
                    return sTemp;
                }

                if (Strings.InStr(sTemp, "<") == 0)
                {
                    return "";
                }
                else
                {
                    return this.ConvertHeaderCharSet(Strings.StrLeft(sTemp, Strings.InStr(sTemp, "<") - 1)).Trim();
                }
            }
        }
        /// <summary>
        /// Liefert die Email-Adresse des Empfängers
        /// </summary>
        public string ToAddress
        {
            get
            {
                // Same rules as FromAddress, applied to the stored To header, which is the first
                // To line of the message.
                string sTemp = HeaderValue("TO");
                if (string.IsNullOrEmpty(sTemp))
                {
                    return sTemp;
                }

                int iPos = Strings.InStr(sTemp, "<");
                if (iPos == 0)
                {
                    return sTemp.Trim();
                }
                else
                {
                    return Strings.FindBlock(sTemp, "<", ">").Trim();
                }
            }
        }
        /// <summary>
        /// Liefert den Namen des Empfängers
        /// </summary>
        public string ToName
        {
            get
            {
                // Same rules as FromName, applied to the To header.
                string sTemp = HeaderValue("TO");
                if (string.IsNullOrEmpty(sTemp))
                {
                    return sTemp;
                }

                if (Strings.InStr(sTemp, "<") == 0)
                {
                    return "";
                }
                else
                {
                    return this.ConvertHeaderCharSet(Strings.StrLeft(sTemp, Strings.InStr(sTemp, "<") - 1)).Trim();
                }
            }
        }

        /// <summary>
        /// Liefert den Betreff der Email
        /// </summary>
        public string Subject
        {
            get
            {
                // HeaderValue has already decoded the value; this second pass leaves text without
                // "=?" as it is.
                return this.ConvertHeaderCharSet(HeaderValue("SUBJECT"));
            }
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse MailMessageParser.
        /// </summary>
        public MailMessageParser()
        {
            Headers = new Dictionary<string, string>();
            Parts = new MimepartCollection();
            htBoundaries = new Dictionary<string, bool>();

        }
        /// <summary>
        /// Importiert eine Emailnachricht als Datei
        /// </summary>
        /// <param name="FName">Dateiname</param>
        /// <returns>True wenn erfolgreich, sonst false</returns>
        public bool LoadFromFile(string FName)
        {
            // A read error leaves an empty message and returns false without clearing the previous
            // Headers and Parts; on success Parse rebuilds them.
            pMessage = TextFile.LoadTextFile(FName);
            if (TextFile.TextFileLastError != 0)
            {
                pMessage = "";
                return false;
            }

            htBoundaries.Clear();
            Parse();
            return true;
        }

        /// <summary>
        /// Analysiert den Header und gewinnt auf diese Weise die Header-Informationen
        /// sowie die Parts der Email
        /// </summary>
        public void Parse()
        {
            // All three collections are cleared first, so one parse never mixes in results from an
            // earlier message.
            Headers.Clear();
            Parts.Clear();
            htBoundaries.Clear();

            if (string.IsNullOrEmpty(pMessage)) return;

            string[] arrTemp = Strings.SplitLines(pMessage);
            string n;
            string AddNext;
            int i = 0;
            string ThisHeaderField = "";
            string MPType = "";
            string CharSet = "";
            string TransferEncoding = "";
            string ContentType;

            ContentType = "text/plain";
            // Headers end at the first empty line. A line followed by lines starting with a space
            // or tab is joined with them, leading whitespace kept: "Subject: a" then " b" becomes
            // "Subject: a b".
            for (i = 0; i < arrTemp.Length; i++)
            {
                n = arrTemp[i];
                if (string.IsNullOrEmpty(n)) break; // End of Headers
                do
                {
                    if (i >= arrTemp.Length - 1) break;
                    AddNext = Strings.StrLeft(arrTemp[i + 1].ToString(), 1);
                    if (AddNext == " " | AddNext == "\t")
                    {
                        i++;
                        n += arrTemp[i];
                    }

                } while (AddNext == " " | AddNext == "\t");

                // Splitting on the first colon only keeps colons inside values such as times; a
                // line without any colon is skipped.
                string[] arrSplit = Strings.Split(n, ":", 2);
                if (arrSplit.Length == 2)
                {
                    ThisHeaderField = arrSplit[0].ToUpper();
                    // Only the first occurrence of a header name is stored, so for a repeated
                    // header the earliest line wins.
                    if (!Headers.ContainsKey(ThisHeaderField))
                    {
                        Headers.Add(ThisHeaderField, arrSplit[1].Trim());
                        switch (ThisHeaderField)
                        {
                            case "CONTENT-TYPE":
                                // With parameters present the media type is the text from a space
                                // up to the ';'. Charset and boundary are read with a ';' appended
                                // so the last parameter also has a terminator, and quotes are
                                // trimmed: ' multipart/mixed; boundary="b1"' gives type
                                // multipart/mixed and boundary b1.
                                if (Strings.InStr(arrSplit[1], ";") > 0)
                                {
                                    ContentType = Strings.FindBlock(arrSplit[1], " ", ";").Trim();
                                }
                                else
                                {
                                    ContentType = arrSplit[1].Trim();
                                }
                                CharSet = Strings.FindBlock(arrSplit[1] + ";", "charset=", ";").Trim().Trim('"');
                                MPType = Strings.FindBlock(arrSplit[1] + ";", "boundary=", ";").Trim().Trim('"');
                                break;
                            case "CONTENT-TRANSFER-ENCODING":
                                TransferEncoding = arrSplit[1].Trim();
                                break;
                        }
                    }
                }
            }

            // A boundary b makes the message multipart: the text between the first "--b" and the
            // closing "--b--" is split on "--b", and each piece, headers and body, goes to
            // AddPart. Text before the first delimiter and after the closing one is not parsed.
            if (MPType != "")
            {
                htBoundaries.Add(MPType, true);

                foreach (string S in Strings.Split(Strings.FindBlock(pMessage, "--" + MPType, "--" + MPType + "--"), "--" + MPType))
                {
                    AddPart(S);
                }
            }
            else
            {
                // Without a boundary the body after the first blank line becomes the only part; a
                // message without a blank line gets an empty body.
                VALSANO.Email.MimePart m = new VALSANO.Email.MimePart();
                i = Strings.InStr(pMessage, "\r\n\r\n");
                if (i == 0)
                {
                    m.Text = "";
                }
                else
                {
                    m.Text = Strings.StrMid(pMessage, i + 4);
                }

                m.ContentType = ContentType;

                System.Text.Encoding Enc;
                // An empty or unknown charset makes GetEncoding throw, so Encoding.Default is used
                // instead.
                try
                {
                    Enc = System.Text.Encoding.GetEncoding(CharSet);
                }
                catch
                {
                    Enc = System.Text.Encoding.Default;
                }
                // Only quoted-printable and Base64 are decoded; any other transfer encoding, such
                // as 7bit or 8bit, leaves the text as read.
                switch (TransferEncoding.ToUpper())
                {
                    case "QUOTED-PRINTABLE":
                        m.Text = this.DecodeQP(m.Text, Enc);
                        break;
                    case "BASE64":
                        m.Text = this.DecodeBase64(m.Text, Enc);
                        break;
                }

                Parts.Add(m);

            }

        }

        private String DecodeQP(string S, System.Text.Encoding Enc)
        {
            // Soft line breaks "=\r\n" are removed first, so text split across lines is rejoined
            // before the escapes are decoded.
            return MimeEncode.QPDecode(S.Replace("=\r\n", ""), Enc);
        }
        private String DecodeBase64(string S, System.Text.Encoding Enc)
        {
            // Line breaks are removed before decoding; '=' padding at a line end stays.
            return MimeEncode.Base64Decode(S.Replace("\r\n", ""), Enc);
        }

        /// <summary>
        /// Decodes RFC 2047 encoded words of the form =?charset?Q or B?text?= one at a time, left
        /// to right, after removing tabs. A malformed word stops decoding and returns the header as
        /// decoded so far, and an exception does the same.
        /// </summary>
        public string ConvertHeaderCharSet(string strHeader)
        {
            strHeader = strHeader.Replace("\t", "");
            int i;
            try
            {
                i = Strings.InStr(strHeader, "=?");
                while (i > 0)
                {
                    if (i == 0)
                    {
                        return strHeader;
                    }
                    // j is the '?' after the charset; the method letter must sit at j+1 with
                    // another '?' at j+2, and k is the closing "?=" after that. For
                    // "=?ISO-8859-1?Q?x?=" found at 1, j is 13, k is 17, cs is "ISO-8859-1" and S2
                    // is "x".
                    int j = Strings.InStr(i + 2, strHeader, "?");
                    if (j == 0)
                    {
                        return strHeader;
                    }
                    if (Strings.StrMid(strHeader, j + 2, 1) != "?")
                    {
                        return strHeader;
                    }
                    int k = Strings.InStr(j + 3, strHeader, "?=");
                    if (k == 0)
                    {
                        return strHeader;
                    }

                    string cs = Strings.StrMid(strHeader, i + 2, j - i - 2);
                    string mt = Strings.StrMid(strHeader, j + 1, 1).ToUpper();
                    // tmp is the seam between two adjacent words with the same charset and method;
                    // removing it merges them, so "=?UTF-8?Q?a?==?UTF-8?Q?b?=" becomes
                    // "=?UTF-8?Q?ab?=" and the loop runs again with the same i. Words with a space
                    // between them do not contain the seam and stay separate.
                    string tmp = "?==?" + cs + "?" + mt + "?";
                    string S1;
                    string S2;
                    string S3;
                    System.Text.Encoding Enc;
                    // A Base64 word that ends in '=' padding is decoded on its own, as joined
                    // text with padding inside would not decode.
                    if (Strings.InStr(strHeader.ToUpper(), tmp.ToUpper()) > 0 && !(mt == "B" && Strings.InStr(strHeader.ToUpper(), "=" + tmp.ToUpper()) > 0))
                    {
                        strHeader = Strings.ReplaceNoCase(strHeader, tmp, "");
                    }
                    else
                    {

                        S1 = Strings.StrLeft(strHeader, i - 1);
                        S2 = Strings.StrMid(strHeader, j + 3, k - j - 3);
                        S3 = Strings.StrMid(strHeader, k + 2);

                        try
                        {
                            Enc = System.Text.Encoding.GetEncoding(cs);
                        }
                        catch
                        {
                            Enc = System.Text.Encoding.Default;
                        }
                        switch (mt)
                        {
                            case "Q":
                                // In Q encoding '_' stands for a space and is turned back before
                                // the escapes are decoded.
                                S2 = S2.Replace("_", " ");
                                S2 = this.DecodeQP(S2, Enc);
                                break;
                            case "B":
                                S2 = this.DecodeBase64(S2, Enc);
                                break;
                        }

                        // The search restarts at the beginning of the rebuilt header, so decoded
                        // text that itself contains "=?" is examined again.
                        strHeader = S1 + S2 + S3;
                        i = Strings.InStr(strHeader, "=?");
                    }

                }
            }
            catch (Exception ex)
            {
                return strHeader;
            }
            return strHeader;

        }

        /// <summary>
        /// PartBody is the text between two delimiters, beginning with the rest of the delimiter
        /// line; its body is everything after the first blank line and stays raw unless the part
        /// counts as text.
        /// </summary>
        private void AddPart(string PartBody)
        {
            string[] arrTemp = Strings.SplitLines(PartBody);
            string n;
            string AddNext;
            int l = 0;
            int i;
            string ThisHeaderField = "";
            string Boundary = "";
            var Part = new MimePart();

            i = Strings.InStr(PartBody, "\r\n\r\n");
            if (i == 0)
            {
                Part.Text = "";
            }
            else
            {
                Part.Text = Strings.StrMid(PartBody, i + 4);
            }

            // entferne leading empty strings
            for (l = 0; l < arrTemp.Length; l++)
            {
                if (!string.IsNullOrEmpty(arrTemp[l]))
                {
                    break;
                }
            }

            // Folding and first-colon splitting follow Parse, but here a repeated header
            // overwrites the earlier value, and Content-Disposition also yields the quoted
            // filename.
            for (i = l; i < arrTemp.Length; i++)
            {
                n = arrTemp[i];
                if (string.IsNullOrEmpty(n)) break; // End of Headers
                do
                {
                    if (i >= arrTemp.Length - 1) break;
                    AddNext = Strings.StrLeft(arrTemp[i + 1], 1);
                    if (AddNext == " " | AddNext == "\t")
                    {
                        i++;
                        n += arrTemp[i];
                    }

                } while (AddNext == " " | AddNext == "\t");

                string[] arrSplit = Strings.Split(n, ":", 2);
                if (arrSplit.Length == 2)
                {
                    ThisHeaderField = arrSplit[0].ToUpper();
                    switch (ThisHeaderField)
                    {
                        case "CONTENT-TYPE":
                            if (Strings.InStr(arrSplit[1], ";") > 0)
                            {
                                Part.ContentType = Strings.FindBlock(arrSplit[1], " ", ";").Trim();
                            }
                            else
                            {
                                Part.ContentType = arrSplit[1].Trim();
                            }
                            Part.CharSet = Strings.FindBlock(arrSplit[1] + ";", "charset=", ";").Trim().Trim('"');
                            Boundary = Strings.FindBlock(arrSplit[1] + ";", "boundary=", ";").Trim().Trim('"');
                            break;
                        case "CONTENT-TRANSFER-ENCODING":
                            Part.Encoding = arrSplit[1].Trim();
                            break;
                        case "CONTENT-DISPOSITION":
                            Part.ContentDisposition = Strings.FindBlock(arrSplit[1], " ", ";");
                            Part.AttachFileName = Strings.FindBlock(arrSplit[1], "filename=\"", "\"");
                            break;
                    }
                }
            }

            bool bIsTextPart = false;
            // Attachment and inline parts are not text; any other part is text when its type is
            // empty, text/plain, text/html or message/delivery-status. Only text parts are
            // decoded, so other bodies stay in their transfer encoding, such as Base64.
            switch (Part?.ContentDisposition.ToLower())
            {
                case "attachment":
                case "inline":
                    break;

                default:
                    switch (Part?.ContentType.ToLower())
                    {
                        case "":
                        case "message/delivery-status":
                        case "text/plain":
                        case "text/html":
                            bIsTextPart = true;
                            break;
                    }
                    break;
            }

            System.Text.Encoding Enc;
            // The charset is resolved even for parts that are not decoded; Encoding.Default covers
            // empty or unknown names.
            try
            {
                Enc = System.Text.Encoding.GetEncoding(Part.CharSet);
            }
            catch
            {
                Enc = System.Text.Encoding.Default;
            }
            if (bIsTextPart)
            {
                switch (Part.Encoding.ToUpper())
                {
                    case "QUOTED-PRINTABLE":
                        Part.Text = this.DecodeQP(Part.Text, Enc);
                        break;
                    case "BASE64":
                        Part.Text = this.DecodeBase64(Part.Text, Enc);
                        break;
                }
            }
            // Add only ContentParts in anyway, otherwise 
            // settings as to what to add with AddTextPartsOnly was obsolete...
            if (bIsTextPart)
            {
                // Text parts are always kept; other parts only while AddTextPartsOnly is false,
                // which is its default.
                Parts.Add(Part);
            }
            else if (!(AddTextPartsOnly))
            {
                Parts.Add(Part);
            }

            // A part that declares its own boundary is expanded by searching the whole message for
            // it, and its sub-parts are added after the container itself, so Parts lists
            // containers before their children.
            if (!string.IsNullOrEmpty(Boundary))
            {
                if (!htBoundaries.ContainsKey(Boundary))
                {
                    htBoundaries.Add(Boundary, true);
                    foreach (string s in Strings.Split(Strings.FindBlock(pMessage, "--" + Boundary, "--" + Boundary + "--"), "--" + Boundary))
                    {
                        AddPart(s);
                    }
                }
            }


        }
    }


}
