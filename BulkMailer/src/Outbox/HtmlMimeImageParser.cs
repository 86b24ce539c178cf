/*
 * Rewrites an HTML body so that local image files and data: URIs are referenced as cid: values,
 * and collects each distinct image as an InlineImage for the message builder.
 * AttachAndReplaceImagesZap walks the HTML slice by slice with HtmlZap and passes each
 * image-bearing attribute to AttachImageAndReplace. That method either hashes a data: URI or
 * resolves a file path through GetAttachImagePath, then reuses or creates a content ID from
 * m_Message. The cache m_CA makes repeated images share one ID and one InlineImage. After the
 * call, HtmlBody, InlineImages and AttachedImageCount hold the results.
 */
using BulkMailer;
using KS.Common;
using VALSANO.Email;
using VALSANO.HtmlHelpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Web;

namespace BulkMailer.Outbox
{
    public class HtmlMimeImageParser
    {
        /// <summary>
        /// Maps a lowercase file path, or the MD5 hex of a data: URI, to the content ID already
        /// given to it.
        /// </summary>
        private FileCacheCollection m_CA;
        protected MimeMessage m_Message;
        /// <summary>
        /// Counts rewritten attribute references, not distinct images: the same picture used three
        /// times counts 3.
        /// </summary>
        private int m_AttachedImageCount;
        /// <summary>
        /// Null until AttachAndReplaceImagesZap has run, which is why HtmlBody can return null.
        /// </summary>
        private StringBuilder SbHtmlBody;

        /// <summary>
        /// Liste der separat anzuhängenden Inline-Bilder.
        /// Wird von MimeMessageProducer genutzt, um die echten
        /// Inline-Attachments zu bauen.
        /// </summary>
        public System.Collections.Generic.List<InlineImage> InlineImages => m_InlineImages;

        /// <summary>
        /// Each entry holds a content ID and either a file path or the full data: URI text.
        /// </summary>
        private System.Collections.Generic.List<InlineImage> m_InlineImages = new System.Collections.Generic.List<InlineImage>();
        /// <summary>
        /// Set from the href of a base tag; relative image paths after it are joined to its
        /// directory when it contains a colon.
        /// </summary>
        protected string m_BaseURL = "";

        public MimeMessage Message
        {
            get { return m_Message; }
        }

        public HtmlMimeImageParser(MimeMessage message)
        {
            m_CA = new FileCacheCollection();
            m_Message = message;
        }

        /// <summary>
        /// Pruefen, ob es sich bei der Textstelle um ein Quote- Zeichen handelt
        /// wird fuer die HTML- Analyse gebraucht
        /// </summary>
        private bool IsQuoteChar(char c)
        {
            // The acute accent is also treated as a quote, so values wrapped in it are unquoted
            // too.
            switch (c)
            {
                case '"':
                case '\'':
                case '´':
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Umschließende Anführungszeichen entfernen
        /// </summary>
        private string UnQuoteString(string S)
        {
            if (S.Length > 1)
            {
                // Strips only when both ends carry the same quote character: "'a.png'" gives
                // a.png, but a value opened with ' and closed with " stays unchanged.
                if (S[0] == S[S.Length - 1] && IsQuoteChar(S[0]))
                {
                    return S.Substring(1, S.Length - 2);
                }
            }
            return S;
        }

        /// <summary>
        /// Wandelt die HTML- Formatierten Pfade in abfragbare Pfade um
        /// </summary>
        private string GetAttachImagePath(string ImgPath, string BasePath)
        {
            // Returns the lowercase path of an existing file, or "" when the value cannot be
            // resolved to one.
            if (string.IsNullOrEmpty(ImgPath))
                return "";

            try
            {
                ImgPath = UnQuoteString(ImgPath);
                string newPath = "";

                // Relativ zum lokalen Pfad
                if (BasePath.Length > 0 &&
                    Strings.InStr(1, BasePath, ":") != 0 &&
                    Strings.InStr(1, ImgPath, ":") == 0)
                {
                    // Joins only when the base has a drive or scheme colon and the image path has
                    // none.
                    ImgPath = Strings.BackSlashURL(Strings.GetPathnameURL(BasePath), true) + ImgPath;
                }

                if (Strings.StrLeft(ImgPath, 8).ToUpper() == "FILE:///")
                {
                    newPath = Strings.StrMid(ImgPath, 9);
                }
                else if (Strings.StrLeft(ImgPath, 7).ToUpper() == "FILE://")
                {
                    newPath = Strings.StrMid(ImgPath, 8);
                }
                else if (Strings.StrMid(ImgPath, 2, 1) == ":")
                {
                    newPath = ImgPath;
                }
                else if (Strings.StrLeft(ImgPath, 2) == "\\\\" || Strings.StrLeft(ImgPath, 2) == "//")
                {
                    // Any form not matched above, such as an http URL or an unresolved relative
                    // path, leaves newPath empty and ends in "".
                    newPath = ImgPath;
                }

                // Escapes '+' as %2B so that the decode step turns it back into '+'.
                newPath = Strings.Replace(newPath, "+", "%2B");

                newPath = modBulkMailerHelpers.URLDecode(newPath);

                if (newPath.Trim().Length > 0)
                {
                    newPath = newPath.Replace("/", "\\");

                    if (HelperFunctions.FileExists(newPath))
                        return newPath.ToLower();

                    // A non-drive path that was not found is retried as a UNC path.
                    if (Strings.StrMid(ImgPath, 2, 1) != ":")
                    {
                        newPath = "\\\\" + newPath;
                        if (HelperFunctions.FileExists(newPath))
                            return newPath.ToLower();
                    }
                }

                return "";
            }
            catch
            {
                // Any exception leaves the attribute unchanged, because the caller skips empty
                // results.
                return "";
            }
        }

        /// <summary>
        /// Liefert Anzahl der angehängten Bilder
        /// </summary>
        public int AttachedImageCount
        {
            get { return m_AttachedImageCount; }
        }

        /// <summary>
        /// Liefert die konvertierte HTMLBody
        /// </summary>
        public string HtmlBody
        {
            get
            {
                if (SbHtmlBody == null) return null;
                return SbHtmlBody.ToString();
            }
        }

        /// <summary>
        /// Liefert true, wenn Bilder im HTML- Quelltext enthalten sind
        /// </summary>
        public bool HasLocalImages
        {
            get
            {
                return m_AttachedImageCount > 0;
            }
        }

        /// <summary>
        /// Produces the 32-character lowercase hex MD5 of the UTF-8 text; it serves only as a cache
        /// key.
        /// </summary>
        private string GetStringHash(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);
                var sb = new System.Text.StringBuilder(32);
                for (int i = 0; i < hashBytes.Length; i++)
                    sb.Append(hashBytes[i].ToString("x2"));
                return sb.ToString();
            }
        }

        private void AttachImageAndReplace(HtmlZap ZAP, string attrName, string Boundary)
        {
            string sImg = ZAP.Tag.AttributeValue(attrName);
            // Empty values and ones that already use cid: are left as they are.
            if (string.IsNullOrEmpty(sImg) || sImg.StartsWith("cid:", System.StringComparison.OrdinalIgnoreCase))
                return;

            string unquoted = UnQuoteString(sImg);

            string boundary = "";
            string cidValue = "";

            if (unquoted.StartsWith("data:", System.StringComparison.OrdinalIgnoreCase))
            {
                // Data URIs over 2000 characters are keyed by their first and last 1000 characters
                // plus their length. A 5000-character URI keys on 2000 characters followed by
                // "5000"; shorter URIs are keyed whole.
                string m5 = unquoted.Length > 2000
                    ? unquoted.Substring(0, 1000) + unquoted.Substring(unquoted.Length - 1000) + unquoted.Length.ToString()
                    : unquoted;
                string hash = GetStringHash(m5);
                boundary = m_CA.Find(hash);
                if (string.IsNullOrEmpty(boundary))
                {
                    boundary = m_Message.GetUniqueID();
                    m_CA.Add(hash, boundary);
                    // The full data: URI is stored in the file-path slot of the InlineImage.
                    m_InlineImages.Add(new InlineImage(boundary, unquoted));
                }

                cidValue = "cid:" + boundary;
                ZAP.Tag.ReplaceAttributeValue(attrName, Strings.QuotedString(cidValue));
                // Counted even when the content ID was reused from the cache.
                m_AttachedImageCount++;
                return;
            }

            string filePath = GetAttachImagePath(unquoted, m_BaseURL);
            // Unresolvable sources such as web URLs keep their original attribute value.
            if (filePath.Length == 0)
                return;

            string key = filePath.ToLower();
            boundary = m_CA.Find(key);
            if (string.IsNullOrEmpty(boundary))
            {
                boundary = m_Message.GetUniqueID();
                m_InlineImages.Add(new InlineImage(boundary, filePath));
                m_CA.Add(key, boundary);
            }

            cidValue = "cid:" + boundary;
            ZAP.Tag.ReplaceAttributeValue(attrName, Strings.QuotedString(cidValue));
            m_AttachedImageCount++;
        }



        /// <summary>
        /// Übergeben wird eine HTML- Quelltext. Alle Referenzen zu Bildern
        /// werden in cid's konvertiert. 
        /// 
        /// Liefert True, wenn Bilder gefunden wurden
        /// </summary>
        public bool AttachAndReplaceImagesZap(string html)
        {
            // State is reset on each call, so a parser can run on more than one body; the
            // content-ID cache m_CA is reset as well.
            SbHtmlBody = new StringBuilder();
            m_CA = new FileCacheCollection();
            m_AttachedImageCount = 0;
            m_InlineImages.Clear();

            HtmlZap ZAP = new HtmlZap();
            // Limits HtmlZap to the tags handled by the switch below, whose attributes can hold an
            // image or stylesheet reference.
            ZAP.SetTagFilter(new string[] { "base", "link", "body", "img", "td", "th", "tr", "table", "input" });
            ZAP.LoadHtml(html);

            // Each slice is either a tag, written after any rewrite, or text, copied verbatim, so
            // the output keeps the input order.
            while (!ZAP.EOF)
            {
                if (ZAP.IsTag)
                {
                    switch (ZAP.Tag.Name)
                    {
                        case "base": //Basis- URL für eventuelle lokale Links lesen
                            m_BaseURL = ZAP.Tag.AttributeValue("href");
                            if (Strings.StrLeft(m_BaseURL, 7).ToLower() == "file://")
                                ZAP.Tag.Reset(); //file:///<Path> löschen
                            break;
                        case "link": //vermisste CSS- Stylesheets dranhängen
                            // A local stylesheet in a link tag goes through the same path, so it
                            // also becomes an inline entry with a cid reference.
                            AttachImageAndReplace(ZAP, "href", m_Message.GetBoundary());
                            break;

                        case "body": //jedes Attribut bearbeiten
                            AttachImageAndReplace(ZAP, "background", m_Message.GetBoundary());
                            AttachImageAndReplace(ZAP, "bgsound", m_Message.GetBoundary());
                            break;

                        case "img":
                            AttachImageAndReplace(ZAP, "src", m_Message.GetBoundary());
                            break;

                        case "td":
                        case "th":
                        case "tr":
                        case "table":
                            AttachImageAndReplace(ZAP, "background", m_Message.GetBoundary());
                            break;

                        case "input":
                            AttachImageAndReplace(ZAP, "src", m_Message.GetBoundary());
                            break;
                    }
                    
                    // Tag.ToString() already contains any attribute rewritten above.
                    SbHtmlBody.Append(ZAP.Tag.ToString()); //Tag drankleben
                }
                else
                {
                    SbHtmlBody.Append(ZAP.CurrentSliceText); //Text drankleben
                }

                ZAP.NextSlice();
            }
            
            // True as soon as at least one reference was rewritten.
            return m_AttachedImageCount > 0;
        }
    }
}
