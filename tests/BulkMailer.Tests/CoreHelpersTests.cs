using System;
using System.IO;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using BulkMailer;
using VALSANO.HtmlHelpers;
using Xunit;

namespace BulkMailer.Tests
{
    /// <summary>HTML slicing for the mail body; a new mailing from a Word document.</summary>
    public class CoreHelpersTests
    {
        [Fact]
        public void PlainTextLeavesOutHeadAndScriptsAndBreaksAtBlocks()
        {
            string text = HtmlZap.Html2PlainText(
                "<html><head><title>T</title><style>p{}</style></head><body><p>Hallo&nbsp;<b>Welt</b> &amp;\r\n du</p>" +
                "<script>if (a<b) x();</script><table><tr><td>x</td><td>y</td></tr></table></body></html>");
            // Head, style and script text are dropped. &nbsp; and the line break inside the
            // paragraph each become one space. Each table cell starts with a tab.
            Assert.Equal(new[] { "Hallo Welt & du", "\tx\ty" }, text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void ZapGivesTheHtmlBackWithChangedTags()
        {
            var zap = new HtmlZap();
            // Only img and base arrive as tags; other tags, such as p, arrive as slice text.
            zap.SetTagFilter("img", "base");
            // A '>' in paragraph text or inside a quoted attribute value must not end a tag.
            zap.LoadHtml("<base href=\"file:///c:/x/\"><p>a > b</p><img alt='q>' src=\"bild.gif\"><IMG src=cid:1 />");
            var sb = new StringBuilder();
            for (; !zap.EOF; zap.NextSlice())
            {
                if (!zap.IsTag)
                    sb.Append(zap.CurrentSliceText);
                else if (zap.Tag.Name == "base")
                    zap.Tag.Reset();
                else if (!zap.Tag.AttributeValue("src").StartsWith("cid:"))
                    zap.Tag.ReplaceAttributeValue("src", "\"cid:9\"");
                sb.Append(zap.IsTag ? zap.Tag.ToString() : "");
            }
            Assert.Equal("<p>a > b</p><img alt='q>' src=\"cid:9\"><IMG src=cid:1 />", sb.ToString());
        }

        [Fact]
        public void WordDocumentBecomesHtmlPage()
        {
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".docx");
            try
            {
                using (var doc = WordprocessingDocument.Create(f, WordprocessingDocumentType.Document))
                {
                    // The package title becomes PageTitle and the HTML title element.
                    doc.PackageProperties.Title = "Spring";
                    doc.AddMainDocumentPart().Document = new Document(new Body(
                        new Paragraph(new ParagraphProperties(new ParagraphStyleId { Val = "Heading1" }), new Run(new Text("Head"))),
                        new Paragraph(new Run(new RunProperties(new Bold()), new Text("bold")), new Run(new Break()), new Run(new Text("a<b")))));
                }
                var w2h = new Mailing.clsWord2Html();
                string html = w2h.Word2Html(f, "");
                Assert.Equal("Spring", w2h.PageTitle);
                Assert.Contains("<title>Spring</title>", html);
                // Heading1 maps to h1, Bold to b and Break to br, and '<' in the text is escaped.
                Assert.Contains("<h1>Head</h1>\r\n<p><b>bold</b><br>a&lt;b</p>", html);
            }
            finally { File.Delete(f); }
        }
    }
}
