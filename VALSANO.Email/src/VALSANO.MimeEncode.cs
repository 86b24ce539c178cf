/*
 * Encodes and decodes quoted-printable and Base64 text for mail bodies and headers, and strips
 * control characters. QPEncode works byte by byte in the target encoding and inserts soft breaks
 * to keep lines within a width; QPDecode turns uppercase =XX escapes back into bytes and decodes
 * them with the given encoding. The Base64 pair wraps the framework conversion with line splitting
 * and with a fallback that returns the input on bad data.
 */
using System;
using System.Text;
using System.IO;
using KS.Common;

namespace VALSANO.Email
{
    public sealed class MimeEncode
    {
        #region Public Methods

        /// <summary>
        /// Characters below 32 are dropped, or with bSpace a run of them becomes one space: a\r\nb
        /// gives "a b" with bSpace and "ab" without. A null input yields an empty string.
        /// </summary>
        public static string DeleteControlChars(string S, bool bSpace)
        {
            if (S == null) return "";
            var sb = new StringBuilder(S.Length);
            bool bLastWasControl = false;
            foreach (char ch in S)
            {
                if (ch < 32)
                {
                    if (!(bLastWasControl) & bSpace)
                    {
                        sb.Append(" ");
                        bLastWasControl = true;
                    }
                }
                else
                {
                    bLastWasControl = false;
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// MaxWidth covers the prefix, the suffix and the '=' of a soft break: for MaxWidth 76 and
        /// an empty suffix a line takes new bytes while its width is at most 74, so it ends at 76
        /// or less. Input line breaks become LineSuffix plus a hard CRLF, and LinePrefix opens
        /// every output line.
        /// </summary>
        public static string QPEncode(string S, int MaxWidth, bool bHeaderEncoding, string LinePrefix, string LineSuffix, System.Text.Encoding Enc)
        {
            int i;
            S = KS.Common.ObjectExtensions.SafeString(S);
            var res = new System.Text.StringBuilder((S.Length * 2) + 1024);
            int iLineWidth = 0;
            byte ThisByte;
            int BytesPerCodePoint;
            int MaxLineWidthToUse = MaxWidth - 2 - LineSuffix.Length; // -2 is required for the "=\r\n" or similar new line escape chars, which is used on MIME messages.

            bool DoEncodeThisByte = false;

            bool IsFirstLine = true;
            bool IsFirstCharOnLine;

            // The string is round-tripped through UTF-8 so StreamReader can split it on CR, LF or
            // CRLF; a final line break adds no empty line.
            var ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(S));
            var rdr = new System.IO.StreamReader(ms);
            while (rdr.Peek() >= 0)
            {
                string ThisLine = rdr.ReadLine();

                // Have second or additional lines? Then
                // add hard CRLF to the mail message.
                if (!(IsFirstLine))
                {
                    res.Append(LineSuffix + "\r\n");
                    iLineWidth = 0;
                }

                string ThisChar = "";
                foreach (char c in ThisLine)
                {
                    // A surrogate pair (such as an emoji) is encoded as one character.
                    ThisChar = ThisChar.Length == 1 && char.IsHighSurrogate(ThisChar[0]) ? ThisChar + c : c.ToString();
                    if (char.IsHighSurrogate(c))
                        continue;
                    Byte[] ThisCharBytes = Enc.GetBytes(ThisChar);
                    BytesPerCodePoint = ThisCharBytes.Length;
                    // This flag marks the first byte of the current character: the encode decision
                    // is made there and kept for all its bytes, so 'ä' in UTF-8 always becomes
                    // "=C3=A4".
                    IsFirstCharOnLine = true;

                    // Note: Since we're testing whether we need to encode each character,
                    // we could potentially check each byte against whether it needs to be
                    // encoded, which could be more optimal - but probably not that big. 
                    // of a deal alas how we currently do it is good enough for now.
                    // we just do the logic as though each letter were going to be a complete
                    // codepoint and not just a partial codepoint.
                    foreach (Byte ThisByteObj in ThisCharBytes)
                    {
                        ThisByte = ThisByteObj;
                        i = ThisByte;

                        // A soft break is made once the width has passed the limit, before the
                        // next byte, and the fresh line then gets LinePrefix.
                        if (iLineWidth > MaxLineWidthToUse)
                        {
                            res.Append(LineSuffix + "=\r\n");
                            iLineWidth = 0;
                        }
                        if (iLineWidth == 0)
                        {
                            res.Append(LinePrefix);
                            iLineWidth += LinePrefix.Length;
                        }

                        if (IsFirstCharOnLine == true)
                        {
                            // Header mode leaves only letters, digits and ! * + / literal, writes
                            // a space as '_', and escapes every other byte; body mode escapes only
                            // control bytes, '=', bytes above 126 and multi-byte characters.
                            if (bHeaderEncoding == true)
                            {
                                if (BytesPerCodePoint > 1)
                                {
                                    DoEncodeThisByte = true;
                                }
                                else if (i < 32 | i == 61 | i > 126)
                                { // 61 is the = char
                                    DoEncodeThisByte = true;
                                }
                                else if (0 == 0 & (ThisByte >= 65 & ThisByte <= 90 | ThisByte >= 97 & ThisByte <= 122))
                                {   // A-Z und a-z sind erlaubt
                                    DoEncodeThisByte = false;
                                }
                                else if (0 == 0 & (ThisByte >= 48 & ThisByte <= 57))
                                {  // 0-9 sind erlaubt
                                    DoEncodeThisByte = false;
                                }

                                else if (ThisByte == 33)            // RFC 2047 compliancy
                                {
                                    DoEncodeThisByte = false;
                                }
                                else if (ThisByte == 42)            // dito.
                                {
                                    DoEncodeThisByte = false;
                                }
                                else if (ThisByte == 43)            // dito.
                                {
                                    DoEncodeThisByte = false;
                                }
                                else if (ThisByte == 47)            // dito.
                                {
                                    DoEncodeThisByte = false;
                                }
                                else if (ThisByte == 32)
                                {                      // = Leerzeichen, für bessere Darstellung im Internet als "_" codieren
                                    DoEncodeThisByte = false;
                                    ThisByte = 95;                     // = _
                                }
                                else
                                {
                                    //58=  :
                                    //59=  ;
                                    //60=  <
                                    //62=  >
                                    //63=  ?
                                    //64=  @
                                    //91=  [
                                    //92=  \
                                    //93=  ]
                                    //94=  ^
                                    //95=  _
                                    //96=  `
                                    DoEncodeThisByte = true;
                                }
                            }
                            else
                            {
                                DoEncodeThisByte = BytesPerCodePoint > 1 | i < 32 | i == 61 | i > 126; // 61 is the = char
                            }
                        }

                        if (DoEncodeThisByte == true)
                        {
                            // Before the first escape of a character a soft break is made when all
                            // of its escapes would not fit, so an encoded character is kept on one
                            // line.
                            if (IsFirstCharOnLine == true && iLineWidth + (BytesPerCodePoint * 3) > MaxLineWidthToUse)
                            {
                                res.Append(LineSuffix + "=\r\n");
                                iLineWidth = 0;
                                res.Append(LinePrefix);
                                iLineWidth += LinePrefix.Length;
                            }

                            res.AppendFormat("={0}", i.ToString("X2"));
                            iLineWidth += 3;
                        }
                        else
                        {
                            // The literal byte is appended as one character; in header mode a
                            // space arrives here as 95, '_'.
                            res.Append(Strings.Chr(ThisByte));
                            iLineWidth += 1;
                        }

                        IsFirstCharOnLine = false;

                    }
                }
                IsFirstLine = false;
            }
            rdr.Close();
            rdr.Dispose();
            ms.Close();
            ms.Dispose();
            return res.ToString();
        }
        /// <summary>
        /// Each line's text is taken as UTF-8 bytes, escapes are replaced by their byte values,
        /// lines are rejoined with CRLF, and the bytes are decoded with Enc. An '=' not followed by
        /// two uppercase hex digits, one at a line end included, is copied as is: "A=3Db=" decodes
        /// to "A=b=". Soft breaks are not removed here; DecodeQP in the parser strips them first.
        /// </summary>
        public static string QPDecode(string S, Encoding Enc)
        {
            if (S.Length == 0) return S;
            var sb = new System.Text.StringBuilder();
            int i;
            var ms = new System.IO.MemoryStream(S.Length);


            //Hex zahlen werden "=30" als GroßBuchstaben dargestellt

            // ACHTUNG: es wird auch der letzte Zeilenumbruch mit angezogen
            string[] arrTemp = Strings.SplitLines(S);

            byte[] arrBuff;
            string S2;
            bool bIsFirstLine = true;
            foreach (string s in arrTemp)
            {
                if (!bIsFirstLine)
                {
                    ms.WriteByte((byte)Strings.Asc('\r'));
                    ms.WriteByte((byte)Strings.Asc('\n'));
                }
                arrBuff = System.Text.Encoding.UTF8.GetBytes(s);
                for (i = 0; i < arrBuff.Length; i++)
                {
                    if (arrBuff[i] == 61)
                    {
                        try
                        {
                            if (arrBuff[i + 1] == 0)
                            {               // "= Hex" Variante wird "=0" "Hex" angezeigt
                                S2 = Strings.Chr(arrBuff[i + 2]).ToString();       // dann lass nur das Zeichen stehen
                            }
                            else
                            {                                     // "=Hex" Variante wird "Hex" angezeigt
                                S2 = Strings.Chr(arrBuff[i + 1]).ToString() + Strings.Chr(arrBuff[i + 2]).ToString();     //Hex Zahl zusammenbasteln
                            }
                            int ihex = System.Convert.ToInt32(S2, 16);
                            // Only uppercase hex passes this round-trip: "=3D" and "=0A" decode,
                            // "=3d" stays literal.
                            if (S2 == ihex.ToString("X2"))
                            {
                                ms.WriteByte((byte)ihex);
                                i += 2;
                            }
                            else
                            {
                                ms.WriteByte(arrBuff[i]);
                            }
                        }
                        catch
                        {
                            ms.WriteByte(arrBuff[i]);
                        }
                    }
                    else
                    {
                        ms.WriteByte(arrBuff[i]);
                    }
                }
                bIsFirstLine = false;
            }
            // GetBuffer returns the whole backing array, whose unused tail is zeros, so the
            // decoded text is cut at the first NUL to drop that tail.
            var Buff = ms.GetBuffer();

            S2 = Enc.GetString(Buff);
            int nextChar = S2.IndexOf('\0');
            if (nextChar != -1)
            {
                S2 = S2.Substring(0, nextChar);
            }
            return S2;
        }
        /// <summary>
        /// The Base64 text is cut into LineLength-character lines joined by CRLF with none after
        /// the last: 10 characters with LineLength 4 give lines of 4, 4 and 2.
        /// </summary>
        public static string Base64Encode(byte[] BinaryDataToEncode, int LineLength)
        {
            string rawString = Convert.ToBase64String(BinaryDataToEncode);
            var sb = new System.Text.StringBuilder(rawString.Length);
            int slen;

            for (int x = 0; x < rawString.Length; x++)
            {
                if (x > 0)
                {
                    sb.Append("\r\n");
                }
                slen = LineLength;
                if (rawString.Length - (x + slen) < 0)
                {
                    slen = rawString.Length - x;
                }
                if (slen > 0)
                {
                    sb.Append(rawString.Substring(x, slen));
                    // x is moved to the last copied index, so the loop's own increment lands on
                    // the start of the next chunk.
                    x += slen - 1;
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// If S is not valid Base64 the input is returned unchanged, so callers get the raw text
        /// instead of an error.
        /// </summary>
        public static string Base64Decode(string S, System.Text.Encoding Enc)
        {
            try
            {
                Byte[] arrBuff = System.Convert.FromBase64String(S);
                S = Enc.GetString(arrBuff);
                return S;
            }
            catch (Exception ex)
            {
                return S;
            }
        }
        #endregion

    }
}
