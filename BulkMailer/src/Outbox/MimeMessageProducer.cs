/*
 * Builds the outgoing mail for one recipient in two forms: a complete MIME message as text, ready
 * for SMTP, and a JSON payload for a Microsoft Graph send request. ComposeEmail resets the shared
 * MimeMessage, adds headers from the project options and runs HtmlMimeImageParser to turn image
 * references into cid: links and collect the inline images. It then picks a MsgTypes layout,
 * builds the nested parts, attaches files, serialises the message and applies dot-stuffing.
 * ComposeEmailGraphJson reuses the same parser but returns inline images and files as base64
 * attachment objects. Both methods share Message1 and FixUmlautEmailAddress.
 */
using KS.Common;
using VALSANO.Email;
using VALSANO.HtmlHelpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace BulkMailer.Outbox
{
    public class MimeMessageProducer
    {
        /// <summary>
        /// One MimeMessage serves every call of this producer. ComposeEmail resets it before and
        /// after use, and ComposeEmailGraphJson hands it to the parser as its source of unique
        /// content IDs, so calls share its state and must not overlap.
        /// </summary>
        private MimeMessage Message1;

        /// <summary>
        /// Selected in ComposeEmail. The plain variants are single-level, _Attachment wraps the
        /// body in multipart/mixed, and _Bilder adds a multipart/related level that carries the
        /// inline images. Only the names are compared; the numeric values are not used.
        /// </summary>
        private enum MsgTypes
        {
            mtUnknown = 0,
            mtText = 1,
            mtText_Attachment = 2,
            mtHTML = 3,
            mtHTML_Attachment = 4,
            mtHTML_Bilder = 5,
            mtHTML_Attachment_Bilder = 6
        }

        /// <summary>
        /// Produces the text/plain alternative when the caller passes no PlainText. HtmlZap strips
        /// the markup, then the result is tidied for display.
        /// </summary>
        private string HTML2ASCII(string strBody)
        {
            return modBulkMailerHelpers.BeautifyPlainText(HtmlZap.Html2PlainText(strBody));
        }

        /// <summary>
        /// A single IdnMapping instance is reused for every address converted by
        /// FixUmlautEmailAddress.
        /// </summary>
        private System.Globalization.IdnMapping m_IdnMapping = new System.Globalization.IdnMapping();

        /// <summary>
        /// The codepage is read once here for construction, but ComposeEmail sets Charset again on
        /// every call, so a later codepage change still reaches the charset. UseCache stays on
        /// until ClearCache empties the cache.
        /// </summary>
        public MimeMessageProducer()
        {
            Message1 = new MimeMessage(Program.Project.optCodepage);
            Message1.UseCache = true;
        }

        public void ClearCache()
        {
            Message1.ClearCache();
        }

        /// <summary>
        /// Ermoeglicht das _korrekte_ Versenden von Mails von umlauthaltigen Mail-Adressen _bedingt_
        /// </summary>
        private string FixUmlautEmailAddress(string strTo)
        {
            if (string.IsNullOrWhiteSpace(strTo))
                return "";
            // Only the domain is converted to Punycode; the local part stays as it is. Input with
            // no "@" or more than one is returned unchanged.
            string[] sa = strTo.Trim().Split('@');
            if (sa.Length != 2)
            {
                // This returns the original string, untrimmed, while a successful conversion is
                // built from the trimmed parts.
                return strTo;
            }
            try
            {
                return sa[0] + "@" + m_IdnMapping.GetAscii(sa[1]);
            }
            catch (Exception)
            {
                // GetAscii throws on domains it cannot map, such as an empty domain from "user@".
                // The address is then passed on unchanged.
                return strTo;
            }
        }

        /// <summary>
        /// Verdoppelt Punkte am Zeilenanfang, damit nichts schief geht
        /// </summary>
        private string DoubleLeadingPoints(string msg)
        {
            // Empty input still yields one line break, so the message always ends with CRLF.
            if (string.IsNullOrEmpty(msg))
                return "\r\n";

            // Capacity allows 20% growth plus the final CRLF; for example, a 1000-char message
            // reserves 1202 chars.
            StringBuilder sb = new StringBuilder((int)(msg.Length * 1.2) + 2);
            // ReadLine accepts CR, LF or CRLF, so every line ending in the output is normalised to
            // CRLF, and a last line without a break gains one.
            var sr = new System.IO.StringReader(msg);
            // Peek returns -1 at the end of input; a NUL character (0) would also stop the loop.
            while (sr.Peek() > 0)
            {
                var strLine = sr.ReadLine();
                // SMTP data ends at a line holding a single dot, so every line starting with a dot
                // gets a second dot.
                if (strLine.Length > 0 && strLine[0] == '.')
                {
                    sb.Append('.');
                }
                sb.Append(strLine).Append("\r\n");
            }
            sr.Dispose();
            return sb.ToString();
        }

        /// <summary>
        /// Entfernt contenteditable= Attribute aus E-Mail- Code
        /// </summary>
        private string RemoveContentEditableAttributes(string html)
        {
            // Removes contenteditable="true", 'true' or an unquoted true, together with the
            // whitespace before it. The backreference makes the closing quote match the opening
            // one. For example, <div contenteditable="true"> becomes <div>, while
            // contenteditable="false" is kept.
            return System.Text.RegularExpressions.Regex.Replace(html, @"\s*contenteditable\s*=\s*(['""]?)true\1", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Decides whether an inline image is embedded data, handled by AttachData, or a file path,
        /// handled by AttachFile.
        /// </summary>
        private bool IsDataUri(string FName)
        {
            if (string.IsNullOrEmpty(FName))
                return false;
            return FName.StartsWith("data:", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Erstellt die komplette MIME- Nachricht für einen Empfänger
        /// </summary>
        public string ComposeEmail(string ToName, string ToEmailAddress, string EmailSubject, string EmailBodyOfMessage, string PlainText, List<string> Attachments, int MessageType, bool bAttachments)
        {
            // The codepage is read once per call and used both for the message charset and for the
            // charset parameter of every text part.
            var codepage = Program.Project.optCodepage;
            var ctCodepage = "charset=\"" + codepage + "\"";
            string body;
            var emailBodyOfMessage = EmailBodyOfMessage;

            // This runs before image parsing and applies to every message type, including plain
            // text.
            emailBodyOfMessage = RemoveContentEditableAttributes(emailBodyOfMessage);

            bool bMessageHasLocalImages = false;
            MsgTypes MessageIs = MsgTypes.mtUnknown;
            VALSANO.Email.MimePart p;

            // The reset at the start clears anything left over from a call that stopped before its
            // own final reset.
            Message1.Reset();
            Message1.Charset = codepage;
            
            // MessageID's des Rechners auch Umlaut-fest machen.. *seufz*
            if (!string.IsNullOrEmpty(Program.Project.optFQDN))
            {
                string _localName = Program.Project.optFQDN;
                // The ASCII round trip turns every non-ASCII character into "?", and those are
                // then removed together with spaces; if nothing remains, the machine name is used.
                _localName = Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(_localName));
                _localName = Strings.Replace(_localName, "?", "");
                _localName = Strings.Replace(_localName, " ", "");
                if (string.IsNullOrEmpty(_localName))
                    _localName = BulkMailerHelpers.LocalName();
                Message1.LocalName = _localName;
            }
            else
            {
                Message1.LocalName = BulkMailerHelpers.LocalName();
            }
            
            // Errors-To gets the IDN-converted address in angle brackets.
            if (Program.Project.optErrorTo != "")
            {
                Message1.Headers.Add("Errors-To", "<" + FixUmlautEmailAddress(Program.Project.optErrorTo) + ">");
            }

            // The Message-ID comes from the same GetUniqueID that the parser uses for image
            // content IDs.
            Message1.Headers.Add("Message-ID", "<" + Message1.GetUniqueID() + ">");
            // EMailHeaderField combines the display name with the converted address. Only the
            // domain of sender and recipient is changed.
            Message1.Headers.Add("From", Message1.EMailHeaderField(Program.Project.optSenderName, FixUmlautEmailAddress(Program.Project.optSender)));
            Message1.Headers.Add("To", Message1.EMailHeaderField(ToName, FixUmlautEmailAddress(ToEmailAddress)));

            if (Program.Project.optReplyTo != "")
            {
                Message1.Headers.Add("Reply-To", Message1.EMailHeaderField("", FixUmlautEmailAddress(Program.Project.optReplyTo)));
            }
            
            Message1.Headers.Add("Subject", Message1.SubjectHeaderField(EmailSubject));
            Message1.Headers.Add("Date", Message1.UTCDateString());

            if (Program.Project.optOrganisation != "")
            {
                Message1.Headers.Add("Organization", Message1.MimeHeaderStr(Program.Project.optOrganisation));
            }

            if (Program.Project.optUnsubscribeLink != "")
            {
                // The unsubscribe option is treated as an email address and wrapped in a mailto
                // URI with a fixed subject. The one-click header is always added along with it.
                Message1.Headers.Add("List-Unsubscribe", "<mailto:" + FixUmlautEmailAddress(Program.Project.optUnsubscribeLink) + "?subject=unsubscribe>");
                Message1.Headers.Add("List-Unsubscribe-Post", "List-Unsubscribe=One-Click");
            }

            Message1.Headers.Add("Mime-Version", "1.0");

            // --> Images finden + aufbereiten
            HtmlMimeImageParser T = new HtmlMimeImageParser(Message1);
            // Only HTML types (2 and 3) are scanned for images; plain text keeps its body
            // untouched.
            if (MessageType > 1)
            {
                // T stays in scope because the two _Bilder layouts later read T.InlineImages to
                // attach the images under the matching content IDs.
                T.AttachAndReplaceImagesZap(emailBodyOfMessage);
                emailBodyOfMessage = T.HtmlBody;
                // HasLocalImages counts every rewritten attribute, so embedded data: images also
                // switch the message to a related layout.
                bMessageHasLocalImages = T.HasLocalImages;
            }

            // --> Cache leeren
            Message1.Parts.Clear();

            // Types 2 and 3 map the same way. For example, type 3 with attachments and images
            // found gives mtHTML_Attachment_Bilder. Any other value leaves mtUnknown, so the
            // second switch adds no body and no parts.
            switch (MessageType)
            { // geprüfte E- Mail oder nicht so wichtig (UserMessage)
                case 1: //Text
                    // Tabs become six spaces, but only in plain-text bodies.
                    emailBodyOfMessage = emailBodyOfMessage.Replace("\t", "      ");
                    if (!bAttachments)
                        MessageIs = MsgTypes.mtText;
                    else
                        MessageIs = MsgTypes.mtText_Attachment;
                    break;

                case 2:
                    if (bAttachments)
                    {
                        if (bMessageHasLocalImages)
                            MessageIs = MsgTypes.mtHTML_Attachment_Bilder;
                        else
                            MessageIs = MsgTypes.mtHTML_Attachment;
                    }
                    else
                    {
                        if (bMessageHasLocalImages)
                            MessageIs = MsgTypes.mtHTML_Bilder;
                        else
                            MessageIs = MsgTypes.mtHTML;
                    }
                    break;

                case 3:
                    if (bAttachments)
                    {
                        if (bMessageHasLocalImages)
                            MessageIs = MsgTypes.mtHTML_Attachment_Bilder;
                        else
                            MessageIs = MsgTypes.mtHTML_Attachment;
                    }
                    else
                    {
                        if (bMessageHasLocalImages)
                            MessageIs = MsgTypes.mtHTML_Bilder;
                        else
                            MessageIs = MsgTypes.mtHTML;
                    }
                    break;
            }

            // This holds the boundary level at which inline images are attached: the related level
            // of whichever layout is built.
            var boundary = "";

            // Each type nests its boundaries outermost first: mixed > related > alternative. A
            // part's Boundary must be the one its parent header declared.
            switch (MessageIs)
            {
                case MsgTypes.mtText:
                    // The body is encoded as Quoted-Printable with lines of at most 76 characters.
                    // The single-part text message puts it directly in Message1.Body, so Parts
                    // stays empty.
                    emailBodyOfMessage = Message1.EncodeQP(emailBodyOfMessage, 76, false);
                    Message1.Body = emailBodyOfMessage;
                    Message1.Headers.Add("Content-Type", "text/plain;\r\n\t" + ctCodepage);
                    Message1.Headers.Add("Content-Transfer-Encoding", "Quoted-Printable");
                    break; // --> Parts bleiben leer
                case MsgTypes.mtText_Attachment:
                    Message1.Headers.Add("Content-Type", "multipart/mixed;\r\n\tboundary=\"" + Message1.GetBoundary() + "\"");

                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary();
                    p.ContentType = "text/plain;\r\n\t" + ctCodepage;

                    emailBodyOfMessage = Message1.EncodeQP(emailBodyOfMessage, 76, false);
                    p.Text = emailBodyOfMessage;
                    p.Encoding = "Quoted-Printable";
                    break;

                case MsgTypes.mtHTML:
                    Message1.Headers.Add("Content-Type", "multipart/alternative;\r\n\tboundary=\"" + Message1.GetBoundary() + "\"");
                    // The plain alternative is the caller's PlainText if given; otherwise it is
                    // generated from the already rewritten HTML.
                    if (string.IsNullOrEmpty(PlainText))
                    {
                        body = HTML2ASCII(emailBodyOfMessage);
                    }
                    else
                    {
                        body = PlainText;
                    }

                    body = Message1.EncodeQP(body, 76, false);
                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary();
                    p.ContentType = "text/plain;\r\n\t" + ctCodepage;
                    p.Encoding = "Quoted-Printable";
                    p.Text = body;

                    // The text/plain part is added before text/html because, in
                    // multipart/alternative, the last part is the preferred one.
                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary();
                    p.ContentType = "text/html;\r\n\t" + ctCodepage;
                    p.Encoding = "Quoted-Printable";
                    // Double spaces are collapsed once before QP encoding, so longer runs of
                    // spaces are only shortened.
                    emailBodyOfMessage = Strings.Replace(emailBodyOfMessage, "  ", " ");
                    emailBodyOfMessage = Message1.EncodeQP(emailBodyOfMessage, 76, false);
                    p.Text = emailBodyOfMessage;
                    break;

                case MsgTypes.mtHTML_Attachment:
                    // Level 0 is mixed and level 1 is alternative. The first part carries no text
                    // and only opens the nested alternative boundary.
                    Message1.Headers.Add("Content-Type", "multipart/mixed;\r\n\tboundary=\"" + Message1.GetBoundary(0) + "\"");

                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(0);
                    p.ContentType = "multipart/alternative;\r\n\tboundary=\"" + Message1.GetBoundary(1) + "\"";
                    if (string.IsNullOrEmpty(PlainText))
                    {
                        body = HTML2ASCII(emailBodyOfMessage);
                    }
                    else
                    {
                        body = PlainText;
                    }

                    body = Message1.EncodeQP(body, 76, false);
                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(1);
                    p.ContentType = "text/plain;\r\n\t" + ctCodepage;
                    p.Encoding = "Quoted-Printable";
                    p.Text = body;

                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(1);
                    p.ContentType = "text/html;\r\n\t" + ctCodepage;
                    p.Encoding = "Quoted-Printable";
                    emailBodyOfMessage = Strings.Replace(emailBodyOfMessage, "  ", " ");
                    emailBodyOfMessage = Message1.EncodeQP(emailBodyOfMessage, 76, false);
                    p.Text = emailBodyOfMessage;
                    p.BoundaryEnd = true;

                    break;

                case MsgTypes.mtHTML_Bilder:
                    // Level 0 is related, and its type parameter names the alternative level 1
                    // nested inside it.
                    Message1.Headers.Add("Content-Type", "multipart/related;\r\n\ttype=\"multipart/alternative\";\r\n\tboundary=\"" + Message1.GetBoundary(0) + "\"");

                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(0);
                    p.ContentType = "multipart/alternative;\r\n\tboundary=\"" + Message1.GetBoundary(1) + "\"";

                    if (string.IsNullOrEmpty(PlainText))
                    {
                        body = HTML2ASCII(emailBodyOfMessage);
                    }
                    else
                    {
                        body = PlainText;
                    }

                    body = Message1.EncodeQP(body, 76, false);
                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(1);
                    p.ContentType = "text/plain;\r\n\t" + ctCodepage;
                    p.Encoding = "Quoted-Printable";
                    p.Text = body;

                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(1);
                    p.ContentType = "text/html;\r\n\t" + ctCodepage;
                    p.Encoding = "Quoted-Printable";

                    // Boundary sammeln, damit wir genau für Inline-Images
                    // dieselbe Boundary wie die bereits im HTML-Body
                    // referenzierten CIDs verwenden
                    boundary = Message1.GetBoundary(0);

                    // Injecting the CIDs with the right names into the message
                    foreach (var il in T.InlineImages)
                    {
                        // Images are attached at the related level, next to the alternative part,
                        // under the CID the parser already wrote into the HTML. p still points at
                        // the HTML part, so its text can be set after the images are added.
                        if (IsDataUri(il.FilePath))
                            Message1.AttachData(il.FilePath, boundary, il.CID);
                        else
                            Message1.AttachFile(il.FilePath, boundary, il.CID);
                    }

                    emailBodyOfMessage = Strings.Replace(emailBodyOfMessage, "  ", " ");
                    emailBodyOfMessage = Message1.EncodeQP(emailBodyOfMessage, 76, false);
                    p.Text = emailBodyOfMessage;
                    p.BoundaryEnd = true;

                    break;

                case MsgTypes.mtHTML_Attachment_Bilder:
                    // Three levels are used here: 0 is mixed, 1 is related and 2 is alternative.
                    // Each part's Boundary is the level its parent declared.
                    Message1.Headers.Add("Content-Type", "multipart/mixed;\r\n\tboundary=\"" + Message1.GetBoundary(0) + "\"");

                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(0);
                    p.ContentType = "multipart/related;\r\n\ttype=\"multipart/alternative\";\r\n\tboundary=\"" + Message1.GetBoundary(1) + "\"";

                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(1);
                    p.ContentType = "multipart/alternative;\r\n\tboundary=\"" + Message1.GetBoundary(2) + "\"";

                    if (string.IsNullOrEmpty(PlainText))
                    {
                        body = HTML2ASCII(emailBodyOfMessage);
                    }
                    else
                    {
                        body = PlainText;
                    }

                    body = Message1.EncodeQP(body, 76, false);
                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(2);
                    p.ContentType = "text/plain;\r\n\t" + ctCodepage;
                    p.Encoding = "Quoted-Printable";
                    p.Text = body;

                    p = Message1.Parts.Add();
                    p.Boundary = Message1.GetBoundary(2);
                    p.ContentType = "text/html;\r\n\t" + ctCodepage;
                    p.Encoding = "Quoted-Printable";

                    // With attachments, related is level 1 inside mixed, so images go under
                    // boundary 1.
                    boundary = Message1.GetBoundary(1);

                    // Injecting the CIDs with the right names into the message
                    foreach (var il in T.InlineImages)
                    {
                        if (IsDataUri(il.FilePath))
                            Message1.AttachData(il.FilePath, boundary, il.CID);
                        else
                            Message1.AttachFile(il.FilePath, boundary, il.CID);
                    }

                    // The end of the "alternative part"
                    Message1.Parts[Message1.Parts.Count - 1].BoundaryEnd = true;

                    emailBodyOfMessage = Strings.Replace(emailBodyOfMessage, "  ", " ");
                    emailBodyOfMessage = Message1.EncodeQP(emailBodyOfMessage, 76, false);
                    p.Text = emailBodyOfMessage;
                    p.BoundaryEnd = true;             // --> End of Multipart Mixed

                    break;
            }

            if (bAttachments)
            {
                // Files are attached in list order, after all body and image parts.
                foreach (var file in Attachments)
                {
                    // External files go on the outermost boundary, which is the mixed level in
                    // both attachment types.
                    Message1.AttachFile(file, Message1.GetBoundary(), "");
                }
            }

            // Only real multipart messages get the preamble text that non-MIME readers show.
            if (Message1.Parts.Count > 1)
            {
                // Plain text has no parts, and text with an empty attachment list has only one, so
                // neither gets the preamble.
                Message1.Body = "This is a multi-part message in MIME format.";
            }

            // GetMessage serialises the headers, the body or preamble, and all parts into one
            // string.
            body = Message1.GetMessage();
            // The message is reset after serialising so no headers or parts carry over to the next
            // recipient.
            Message1.Reset();   // --> alles weg

            // Dot-stuffing is applied to the whole serialised message, headers included, and the
            // result ends with CRLF.
            return DoubleLeadingPoints(body);
        }

        // ---------------------------------------------------------------
        // Graph API alternative
        public string ComposeEmailGraphJson(
            string ToName,
            string ToEmailAddress,
            string EmailSubject,
            string EmailBodyOfMessage,
            string PlainText,
            List<string> Attachments,
            int MessageType,
            bool bAttachments) // external file attachments
        {
            // Types 2 and 3 are sent as HTML with inline images; type 1 is sent as text.
            bool htmlOnly = MessageType > 1;
            // A null body is treated as empty, so the parser and the JSON always receive a string.
            string body = EmailBodyOfMessage ?? "";

            var gattList = new List<object>();

            // Inline images (CID pics)
            if (htmlOnly)
            {
                // Unlike ComposeEmail, the Graph path removes contenteditable attributes only from
                // HTML bodies.
                body = RemoveContentEditableAttributes(body);

                // Find and attach inline images
                var T = new HtmlMimeImageParser(Message1);
                // Only unique IDs and a boundary are taken from Message1 here. No headers or parts
                // are added to it, so it needs no reset.
                T.AttachAndReplaceImagesZap(body);
                body = T.HtmlBody;

                foreach (var il in T.InlineImages)
                {
                    try
                    {
                        string base64; string contentType; string name;

                        // Only data:image/ URIs are decoded inline. Other data URIs fall through
                        // to the file check, fail it and are skipped.
                        if (il.FilePath.StartsWith("data:image/", StringComparison.OrdinalIgnoreCase))
                        {
                            // A data URI without a comma has no payload and is skipped.
                            int idx = il.FilePath.IndexOf(',');
                            if (idx > 0)
                            {
                                var head = il.FilePath.Substring(0, idx);
                                // The subtype is taken from the data URI header; e.g.
                                // "data:image/png;base64" gives "image/png" and the name
                                // "inline_<guid>.png".
                                contentType = "image/" + head.Split(';')[0].Split('/').Last();
                                // The text after the comma is used as the base64 content without
                                // being decoded or checked.
                                base64 = il.FilePath.Substring(idx + 1);
                                name = "inline_" + Guid.NewGuid().ToString("N") + "." + contentType.Split('/').Last();
                            }
                            else continue;
                        }
                        else if (System.IO.File.Exists(il.FilePath))
                        {
                            // Files are read whole. MimeMapping derives the content type from the
                            // extension, e.g. ".png" gives "image/png".
                            base64 = Convert.ToBase64String(System.IO.File.ReadAllBytes(il.FilePath));
                            contentType = System.Web.MimeMapping.GetMimeMapping(il.FilePath);
                            name = Path.GetFileName(il.FilePath);
                        }
                        else continue;

                        gattList.Add(new GraphAttachment
                        {
                            name = name,
                            contentId = il.CID,
                            isInline = true,
                            contentBytes = base64,
                            contentType = contentType
                        });
                    }
                    catch (Exception) { }
                }
            }

            // The recipient object carries only the converted address.
            var recipients = new[] { new { emailAddress = new { address = FixUmlautEmailAddress(ToEmailAddress) } } };

            // External attachments (PDFs, etc.)
            if (bAttachments && Attachments != null)
            {
                foreach (var f in Attachments)
                {
                    // Attachment files that are missing are left out without notice.
                    if (File.Exists(f))
                    {
                        var bytes = File.ReadAllBytes(f);
                        // External attachments get no contentType or contentId. These stay null
                        // and are left out of the JSON.
                        gattList.Add(new GraphAttachment
                        {
                            name = Path.GetFileName(f),
                            isInline = false,
                            contentBytes = Convert.ToBase64String(bytes)
                        });
                    }
                }
            }

            var internetHeaders = new List<object>();
            if (!string.IsNullOrEmpty(Program.Project.optUnsubscribeLink))
            {
                // The unsubscribe link is sent here as X-List-Unsubscribe, with the same mailto
                // form that ComposeEmail uses.
                internetHeaders.Add(new
                {
                    name = "X-List-Unsubscribe",
                    value = "<mailto:" + FixUmlautEmailAddress(Program.Project.optUnsubscribeLink) + "?subject=unsubscribe>"
                });
            }
            if (!string.IsNullOrEmpty(Program.Project.optOrganisation))
            {
                internetHeaders.Add(new { name = "Organization", value = Program.Project.optOrganisation });
            }

            // Without a reply address this is null, and the whole replyTo field disappears from
            // the JSON.
            var replyTo = !string.IsNullOrEmpty(Program.Project.optReplyTo)
                ? new[] { new { emailAddress = new { address = FixUmlautEmailAddress(Program.Project.optReplyTo) } } }
                : null;

            // Anonymous property names are written as they stand, so they must match the Graph
            // field names exactly. A type-1 message sends the body as Text, with no inline images.
            var payload = new
            {
                message = new
                {
                    subject = EmailSubject,
                    body = new
                    {
                        contentType = htmlOnly ? "HTML" : "Text",
                        content = body
                    },
                    toRecipients = recipients,
                    replyTo = replyTo,
                    internetMessageHeaders = (internetHeaders.Count > 0) ? internetHeaders : null,
                    attachments = gattList
                },
                saveToSentItems = true
            };

            // WhenWritingNull drops replyTo, an empty header list and unset attachment fields, so
            // none of these appear as nulls. The output is compact, without indentation.
            var options = new System.Text.Json.JsonSerializerOptions
            {
                DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                WriteIndented = false
            };
            return System.Text.Json.JsonSerializer.Serialize(payload, options);
        }

        /// <summary>
        /// The lower-case property names let the default serializer write the Graph attachment
        /// field names directly, with no renaming attributes except on ODataType.
        /// </summary>
        public class GraphAttachment
        {
            public string name { get; set; }
            public string contentId { get; set; }
            public bool isInline { get; set; }
            public string contentBytes { get; set; }
            public string contentType { get; set; }
            /// <summary>
            /// Gives every attachment the file-attachment type, both inline images and external
            /// files.
            /// </summary>
            [System.Text.Json.Serialization.JsonPropertyName("@odata.type")]
            public string ODataType { get; set; } = "#microsoft.graph.fileAttachment";
        }
    }
}
