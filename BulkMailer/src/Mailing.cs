using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace BulkMailer
{
    /// <summary>
    /// What ucMailings needs beside the mailing tree: its image indexes and the Word import.
    /// </summary>
    public static class Mailing
    {
        /// <summary>Indexes into ucMailings.imlTreeview.</summary>
        public enum enuImages
        {
            mailroot = 0,
            mailunread = 1,
            mailread = 2,
            folderclosed = 3,
            folderopen = 4
        }

        /// <summary>
        /// Turns a Word document (.docx) into an HTML page: headings, paragraphs with bold,
        /// italic and underlined runs, line breaks, links, lists and tables. PageTitle is the
        /// document's title property, or "" if it has none.
        /// </summary>
        public class clsWord2Html
        {
            /// <summary>
            /// Set from the document's title property on each call; stays "" when the document has
            /// none.
            /// </summary>
            public string PageTitle { get; private set; } = "";

            /// <summary>
            /// Set by Word2Html and used by the style, numbering and hyperlink lookups, so those
            /// methods only work during a Word2Html call.
            /// </summary>
            private MainDocumentPart mainPart;
            /// <summary>The lists open at the current paragraph, innermost on top ("ul" or "ol").</summary>
            private readonly Stack<string> lists = new Stack<string>();

            public string Word2Html(string Filename, string Title)
            {
                using (var doc = WordprocessingDocument.Open(Filename, false))
                {
                    // A document without a title property yields null here, so the fallback Title
                    // is used for the title tag.
                    PageTitle = doc.PackageProperties.Title ?? "";
                    mainPart = doc.MainDocumentPart;
                    var sb = new StringBuilder("<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\r\n<title>");
                    sb.Append(Encode(PageTitle != "" ? PageTitle : Title)).Append("</title>\r\n</head>\r\n<body>\r\n");
                    // Only paragraphs, tables and block content controls produce output; any other
                    // body child is skipped.
                    foreach (var element in mainPart.Document.Body.ChildElements)
                    {
                        AppendBlock(sb, element);
                    }
                    // Closes lists still open after the last paragraph so every ul/ol tag is
                    // balanced.
                    SetLists(sb, 0, null);
                    return sb.Append("</body>\r\n</html>\r\n").ToString();
                }
            }

            private void AppendBlock(StringBuilder sb, OpenXmlElement element)
            {
                if (element is Paragraph p)
                {
                    string style = p.ParagraphProperties?.ParagraphStyleId?.Val?.Value ?? "";
                    // A list paragraph takes its numbering from its own properties or from its style.
                    NumberingProperties num = p.ParagraphProperties?.NumberingProperties
                        ?? mainPart.StyleDefinitionsPart?.Styles?.Elements<Style>().FirstOrDefault(s => s.StyleId?.Value == style)?.StyleParagraphProperties?.NumberingProperties;
                    // A missing numbering reference or numId 0 means the paragraph is not in a
                    // list.
                    int numId = num?.NumberingId?.Val?.Value ?? 0;
                    // Level is one-based so that 0 can mean "no list": ilvl 0 gives level 1, and
                    // ilvl 2 gives level 3, which is three nested lists.
                    int level = numId > 0 ? (num.NumberingLevelReference?.Val?.Value ?? 0) + 1 : 0;
                    // Must run before the tag is written, so the lists of the previous paragraph
                    // are closed or new ones opened around this item.
                    SetLists(sb, level, level > 0 ? ListTag(numId, level - 1) : null);
                    // Only the style ids "Heading1" to "Heading6" become h1 to h6; "Heading7" or
                    // "Heading10" stay p.
                    string tag = level > 0 ? "li"
                        : style == "Title" ? "h1"
                        : style.StartsWith("Heading") && style.Length == 8 && style[7] >= '1' && style[7] <= '6' ? "h" + style[7]
                        : "p";
                    sb.Append('<').Append(tag).Append('>');
                    AppendInline(sb, p);
                    sb.Append("</").Append(tag).Append(">\r\n");
                }
                else if (element is Table table)
                {
                    // A table ends any open list; lists are never carried into or across a table.
                    SetLists(sb, 0, null);
                    sb.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"4\">\r\n");
                    foreach (var row in table.Elements<TableRow>())
                    {
                        sb.Append("<tr>");
                        foreach (var cell in row.Elements<TableCell>())
                        {
                            sb.Append("<td>");
                            foreach (var child in cell.ChildElements)
                            {
                                AppendBlock(sb, child);
                            }
                            // The list stack is shared, so a list opened inside the cell must be
                            // closed before the cell ends.
                            SetLists(sb, 0, null);
                            sb.Append("</td>");
                        }
                        sb.Append("</tr>\r\n");
                    }
                    sb.Append("</table>\r\n");
                }
                else if (element is SdtBlock sdt && sdt.SdtContentBlock != null)
                {
                    // Content controls are unwrapped, and their blocks render as if they were in
                    // the body.
                    foreach (var child in sdt.SdtContentBlock.ChildElements)
                    {
                        AppendBlock(sb, child);
                    }
                }
            }

            /// <summary>
            /// Closes the lists deeper than level and one of another kind at level, then opens the
            /// missing ones; level 0 closes all.
            /// </summary>
            private void SetLists(StringBuilder sb, int level, string list)
            {
                // Example: the stack holds ul, ol and a level-1 "ul" item follows, so ol is popped
                // and ul is kept; a level-1 "ol" item would pop ul as well and then open ol.
                while (lists.Count > level || (level > 0 && lists.Count == level && lists.Peek() != list))
                {
                    sb.Append("</").Append(lists.Pop()).Append(">\r\n");
                }
                while (lists.Count < level)
                {
                    // Every missing level gets the same tag, so jumping from no list to level 3
                    // opens three lists of one kind.
                    lists.Push(list);
                    sb.Append('<').Append(list).Append(">\r\n");
                }
            }

            /// <summary>"ul" for a bulleted level of the numbering numId, "ol" for a numbered one.</summary>
            private string ListTag(int numId, int level)
            {
                Numbering numbering = mainPart.NumberingDefinitionsPart?.Numbering;
                // Resolves numId to its abstract numbering; if any link is missing, lvl ends up
                // null.
                int? abstractId = numbering?.Elements<NumberingInstance>().FirstOrDefault(n => n.NumberID?.Value == numId)?.AbstractNumId?.Val?.Value;
                Level lvl = numbering?.Elements<AbstractNum>().FirstOrDefault(a => a.AbstractNumberId?.Value == abstractId)?.Elements<Level>().FirstOrDefault(l => l.LevelIndex?.Value == level);
                // A missing level or a level without a format counts as bulleted.
                return lvl?.NumberingFormat?.Val == null || lvl.NumberingFormat.Val.Value == NumberFormatValues.Bullet ? "ul" : "ol";
            }

            private void AppendInline(StringBuilder sb, OpenXmlElement parent)
            {
                foreach (var child in parent.ChildElements)
                {
                    if (child is Run run)
                    {
                        AppendRun(sb, run);
                    }
                    else if (child is Hyperlink link)
                    {
                        // The link target comes from the relationship named by the id; links
                        // without an id get an empty href.
                        string href = link.Id?.Value is string id
                            ? mainPart.HyperlinkRelationships.FirstOrDefault(r => r.Id == id)?.Uri.ToString() ?? ""
                            : "";
                        sb.Append("<a href=\"").Append(Encode(href)).Append("\">");
                        AppendInline(sb, link);
                        sb.Append("</a>");
                    }
                    else if (!(child is ParagraphProperties))
                    {
                        // Other containers are searched for runs so their text is kept; paragraph
                        // properties hold no text.
                        AppendInline(sb, child);
                    }
                }
            }

            private static void AppendRun(StringBuilder sb, Run run)
            {
                var text = new StringBuilder();
                foreach (var part in run.ChildElements)
                {
                    if (part is Text t)
                    {
                        // Only the text is encoded, so the br and nbsp markup added below stays
                        // markup.
                        text.Append(Encode(t.Text));
                    }
                    else if (part is Break)
                    {
                        text.Append("<br>");
                    }
                    else if (part is TabChar)
                    {
                        // Four non-breaking spaces, because HTML would collapse plain spaces.
                        text.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
                    }
                }
                // Runs without text, breaks or tabs produce no empty formatting tags.
                if (text.Length == 0)
                {
                    return;
                }
                var rp = run.RunProperties;
                // Opened in the order b, i, u and closed in reverse, e.g. <b><i>x</i></b>, so the
                // tags nest correctly.
                string[] tags = new[]
                {
                    IsOn(rp?.Bold) ? "b" : null,
                    IsOn(rp?.Italic) ? "i" : null,
                    rp?.Underline?.Val != null && rp.Underline.Val.Value != UnderlineValues.None ? "u" : null
                }.Where(x => x != null).ToArray();
                foreach (string tag in tags)
                {
                    sb.Append('<').Append(tag).Append('>');
                }
                sb.Append(text);
                foreach (string tag in tags.Reverse())
                {
                    sb.Append("</").Append(tag).Append('>');
                }
            }

            /// <summary>
            /// An on/off element without a value means on, e.g. a bare bold element; only an
            /// explicit false turns it off.
            /// </summary>
            private static bool IsOn(OnOffType value) => value != null && (value.Val == null || value.Val.Value);

            private static string Encode(string s) => WebUtility.HtmlEncode(s);
        }
    }
}
