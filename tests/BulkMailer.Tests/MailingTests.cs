/*
 * Drives the running BulkMailer main window, shared by all tests through App.Main and
 * Program.fMainForm, by invoking its private menu handlers by reflection on the UI thread and
 * answering the dialogs they open. Results are read back from the editor Ed, the mailings tree and
 * the Projekte table of Program.MailingsDB, every read marshalled through App.Ui. Because the
 * window and database persist from test to test, a test that needs a fresh mailing calls NewHtml,
 * which first waits in Settle until the tree has finished loading. Steps that complete
 * asynchronously are awaited with App.Wait rather than asserted at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using KS.VisualStyles;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace BulkMailer.Tests
{
    // Mailings and the message editor, driven through frmMain's commands.
    public class MailingTests
    {
        /// <summary>
        /// Created once for the type under App.Home; every file these tests write goes here.
        /// </summary>
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(App.Home, "mailingtests")).FullName;
        static frmMain M => Program.fMainForm;
        /// <summary>
        /// Evaluated only so App.Main's getter runs before each test; the value is discarded.
        /// </summary>
        public MailingTests() => _ = App.Main;
        // Inlined into the lambdas run on the UI thread, this getter crashes Mono's JIT (arm64).
        static KSHTMLEdit Ed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => M.KshtmlEdit1; }
        /// <summary>
        /// The editor's view control is cast to a TextBox holding the document source, which Input
        /// and the drag test write into directly.
        /// </summary>
        static TextBox Area => (TextBox)Ed.WebviewControl;

        /// <summary>
        /// Runs a frmMain handler on the UI thread; by default any opened dialog is closed and
        /// message boxes answer Yes. The returned list holds the message texts shown, which tests
        /// check with Single and Contains.
        /// </summary>
        static List<string> Cmd(string handler, Action<Form> answer = null, DialogResult msg = DialogResult.Yes) =>
            App.Ui(() => Call(M, handler), answer ?? (f => f.Close()), msg);

        /// <summary>
        /// Without arguments it passes (null, null) as a click handler's sender and event args;
        /// only private instance methods are found.
        /// </summary>
        static void Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args.Length > 0 ? args : new object[] { null, null });

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>Answers a file dialog with the given path.</summary>
        static Action<Form> File(string path) => f =>
        {
            // A file dialog is answered by typing the path into its editable combo and pressing
            // Open or Save, whichever it has.
            All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
        };

        static string Html => App.Ui(() => Ed.GetDocHTML().Result);
        static int EdId => App.Ui(() => Ed.ID);
        static int Id => App.Ui(() => M.ucMailings1.CurrentTVID());
        static TreeNode Node => App.Ui(() => M.ucMailings1.tvMailings.SelectedNode);
        static bool View(KSHTMLEdit.HTMLEditViews v) => App.Ui(() => Ed.EditView == v);
        /// <summary>
        /// ExecuteScalar gives null when no row matches, which tests use to see that a mailing or
        /// folder is gone.
        /// </summary>
        static object Db(string sql) => App.Ui(() => Program.MailingsDB.ExecuteScalar(sql));
        /// <summary>
        /// Reads one column of one Projekte row; the id is concatenated into the SQL.
        /// </summary>
        static object Col(string col, int id) => Db("SELECT " + col + " FROM Projekte WHERE ID=" + id);

        /// <summary>Waits until the tree has loaded its selection (as a user waits for the editor).</summary>
        static void Settle() => App.Wait(() => App.Ui(() => !M.ucMailings1.Timer_NodeClick.Enabled && M.ucMailings1.EnableMove));

        /// <summary>A new HTML mailing, loaded in the editor.</summary>
        static int NewHtml()
        {
            // Settling first keeps the handler from racing a tree load still in progress.
            Settle();
            int before = EdId;
            Cmd("mnuNewMailingHtml_Click");
            // Waits until the editor shows another mailing and the tree's selection is that same
            // mailing, i.e. the new one is created and loaded.
            App.Wait(() => EdId != before && Id == EdId);
            return Id;
        }

        /// <summary>
        /// SelectedText replaces the selection or inserts at the caret, so text lands where the
        /// caret is.
        /// </summary>
        static void Input(string text) => M.Invoke((Action)(() => { Area.Focus(); Area.SelectedText = text; }));

        [Fact]
        public void NewTextAndHtmlMailing()
        {
            // A text mailing is Type 0, shows TextOnly, and its text begins with "[" (the greeting
            // placeholder).
            Cmd("mnuNewMailing_Click");
            App.Wait(() => View(KSHTMLEdit.HTMLEditViews.TextOnly));
            int text = Id;
            Assert.Equal(0, Convert.ToInt32(Col("Type", text)));
            Assert.StartsWith("[", Html);
            // An HTML mailing is Type 1 and opens in Design view.
            int html = NewHtml();
            Assert.Equal(1, Convert.ToInt32(Col("Type", html)));
            Assert.True(View(KSHTMLEdit.HTMLEditViews.Design));
            Assert.Contains("<BODY>", Html);
        }

        // The toolbar's "New mailing" has sub-commands; its face makes a new HTML mailing itself.
        [Fact]
        public void ToolbarNewMailingFaceMakesHtmlMailing()
        {
            Settle();
            int before = EdId;
            // PerformButtonClick clicks the split button's face, not its drop-down.
            M.Invoke((Action)(() => M.Toolbar1.Items.OfType<ToolStripSplitButton>().Single().PerformButtonClick()));
            App.Wait(() => EdId != before && Id == EdId);
            Assert.Equal(1, Convert.ToInt32(Col("Type", Id)));
        }

        [Fact]
        public void NewMailingFromWord()
        {
            // The underscore in the file name becomes a space in the mailing's title, as the end
            // of this test checks.
            string docx = Path.Combine(Dir, "Spring_Offer.docx");
            using (var doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var main = doc.AddMainDocumentPart();
                // Numbering 1 is bulleted, 2 numbered; 0 is none.
                main.AddNewPart<NumberingDefinitionsPart>().Numbering = new W.Numbering(
                    new W.AbstractNum(new W.Level(new W.NumberingFormat { Val = W.NumberFormatValues.Bullet }) { LevelIndex = 0 }) { AbstractNumberId = 1 },
                    new W.AbstractNum(new W.Level(new W.NumberingFormat { Val = W.NumberFormatValues.Decimal }) { LevelIndex = 0 }) { AbstractNumberId = 2 },
                    new W.NumberingInstance(new W.AbstractNumId { Val = 1 }) { NumberID = 1 },
                    new W.NumberingInstance(new W.AbstractNumId { Val = 2 }) { NumberID = 2 });
                // Every paragraph carries numbering properties at level 0; list selects the
                // numbering instance.
                W.Paragraph Para(string text, int list = 0) => new W.Paragraph(new W.ParagraphProperties(new W.NumberingProperties(new W.NumberingLevelReference { Val = 0 }, new W.NumberingId { Val = list })), new W.Run(new W.Text(text)));
                // A plain paragraph, two bulleted, two numbered, then another plain one.
                main.Document = new W.Document(new W.Body(Para("Twenty percent off"), Para("Shoes", 1), Para("Hats", 1), Para("Order", 2), Para("Pay", 2), Para("Ends soon")));
            }
            Cmd("mnuNewMailingFromWord_Click", File(docx));
            App.Wait(() => Html.Contains("<p>Twenty percent off</p>"));
            // Whitespace is stripped so only structure counts: consecutive items of one list merge
            // into one ul or ol.
            Assert.Contains("<ul><li>Shoes</li><li>Hats</li></ul><ol><li>Order</li><li>Pay</li></ol>", System.Text.RegularExpressions.Regex.Replace(Html, @"\s", ""));
            // The plain-text part ends the list before the next paragraph.
            Assert.Contains("Pay\r\n\r\nEnds soon", App.Ui(() => Ed.GetPlainTextAsync().Result));
            Assert.Equal("Spring Offer", Node.Text);
            Assert.Equal("Spring Offer", Col("Titel", Id));
        }

        [Fact]
        public void NewMailingFromTemplate()
        {
            string file = Path.Combine(Dir, "Newsletter.htm");
            // An HTML template with a field placeholder that must reach the editor unchanged.
            System.IO.File.WriteAllText(file, "<html><body><p>Template [Email]</p></body></html>");
            NewHtml();
            Cmd("mnuLoadTemplate_Click", File(file));
            // The tree title is the file name without extension; the body is stored before the
            // wait ends.
            App.Wait(() => Node.Text == "Newsletter" && Convert.ToString(Col("Nachricht", Id)).Contains("Template [Email]"));
            Assert.Contains("Template [Email]", Html);
            // A loaded template leaves nothing unsaved.
            Assert.False(App.Ui(() => M.IsDirty()));

            // Eine Textvorlage wird unverändert ein Text-Mailing.
            file = Path.Combine(Dir, "Rundbrief.txt");
            // The & and < must not be escaped in a text mailing; TrimEnd below drops the trailing
            // line break before comparing.
            System.IO.File.WriteAllText(file, "Hallo [Email] & <Gruss>\r\n");
            Cmd("mnuLoadTemplate_Click", File(file));
            App.Wait(() => Node.Text == "Rundbrief" && Convert.ToString(Col("Nachricht", Id)) != "");
            Assert.Equal("Hallo [Email] & <Gruss>", Convert.ToString(Col("Nachricht", Id)).TrimEnd());
            Assert.True(View(KSHTMLEdit.HTMLEditViews.TextOnly));
        }

        [Fact]
        public void LoadHtmlFileEmbedsLocalImages()
        {
            string file = Path.Combine(Dir, "page.html");
            // The bytes written here reappear, base64 encoded, inside the image's data URI below.
            System.IO.File.WriteAllBytes(Path.Combine(Dir, "dot.gif"), Convert.FromBase64String("R0lGODlhAQABAAAAACw="));
            System.IO.File.WriteAllText(file, "<html><body><p>Page</p><img src=\"dot.gif\"></body></html>");
            NewHtml();
            Cmd("mnuLoadHTMLTemplateFile_Click", File(file));
            App.Wait(() => Html.Contains("<p>Page</p>"));
            Assert.Contains("src=\"data:image/gif;base64,R0lGODlhAQABAAAAACw=\"", Html);
            // Unlike a template, a loaded HTML file leaves the mailing dirty.
            Assert.True(App.Ui(() => Ed.Dirty));
        }

        [Fact]
        public void LoadWebPageByUrl()
        {
            // Next's upper bound is exclusive, so the port lies in 20000 to 39999.
            int port = new Random().Next(20000, 40000);
            System.IO.File.WriteAllText(Path.Combine(Dir, "web.html"), "<html><body><p>From the web</p><a href=\"more.html\">more</a><a href=\"/top.html\">top</a><img src=\"//127.0.0.1:" + port + "/dot.gif\"></body></html>");
            // python3's http.server serves Dir on that port; its stderr is redirected away from
            // the test output.
            using (var server = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("python3", "-m http.server --bind 127.0.0.1 " + port) { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardError = true }))
            {
                // Gives the server time to start listening before the page is requested.
                System.Threading.Thread.Sleep(1500);
                NewHtml();
                Cmd("mnuLoadHTMLTemplate_Click", f => { var u = (frmOpenURL)f; u.URL = "127.0.0.1:" + port + "/web.html"; u.cmdOK.PerformClick(); });
                App.Wait(() => Html.Contains("From the web"));
                // With CSS cleanup, absolute stylesheets of an HTML text are embedded, also one that mentions emoji.
                System.IO.File.WriteAllText(Path.Combine(Dir, "a.css"), "p { color: red }");
                System.IO.File.WriteAllText(Path.Combine(Dir, "b.css"), "img.emoji { width: 1em }");
                // The loader's result is awaited with Result; both stylesheets' text must appear
                // in it.
                string css = new OpenHtmlSharp2().LoadHtmlAsync("<html><head><link rel=\"stylesheet\" href=\"http://127.0.0.1:" + port + "/a.css\"><link rel=\"stylesheet\" href=\"http://127.0.0.1:" + port + "/b.css\"></head><body></body></html>", false, false, false, true, 10).Result;
                Assert.Contains("p { color: red }", css);
                Assert.Contains("img.emoji { width: 1em }", css);
                // The server is stopped here; the assertions after the block read only the
                // editor's copy.
                server.Kill();
            }
            Assert.Contains("href=\"http://127.0.0.1:" + port + "/more.html\"", Html);
            Assert.Contains("href=\"http://127.0.0.1:" + port + "/top.html\"", Html);
            Assert.Contains("src=\"http://127.0.0.1:" + port + "/dot.gif\"", Html);
            // Loaded, the page can be saved.
            App.Wait(() => On(M.mnuSaveMailing));
        }

        [Fact]
        public void SaveMailingWritesBodyAndSubject()
        {
            int id = NewHtml();
            Input("<p>Saved text</p>");
            M.Invoke((Action)(() => M.ucSubject1.Subject = "Our news"));
            Assert.True(App.Ui(() => M.IsDirty()));
            // Saving writes the body to Nachricht and the subject to Betreff, and clears the dirty
            // state.
            Cmd("mnuSaveMailing_Click");
            Assert.Contains("<p>Saved text</p>", Convert.ToString(Col("Nachricht", id)));
            Assert.Equal("Our news", Col("Betreff", id));
            Assert.False(App.Ui(() => M.IsDirty()));
        }

        [Fact]
        public void SaveAsTemplateWritesHtmlFile()
        {
            NewHtml();
            string file = Path.Combine(Dir, "tpl");
            // The name is given without extension; the file is written with ".html" added and
            // equals the editor's HTML.
            Cmd("mnuSaveTemplate_Click", File(file));
            Assert.Equal(Html, System.IO.File.ReadAllText(file + ".html"));
        }

        /// <summary>Edits the label that the rename command opened.</summary>
        static void EditLabel(string text) => App.Wait(() => App.Ui(() =>
        {
            TreeNode n = M.ucMailings1.tvMailings.SelectedNode;
            // Returning false until label editing has begun makes App.Wait try again.
            if (!n.IsEditing) return false;
            // The tree's edit box is taken from the first private TreeView field of a TextBox
            // type.
            var box = typeof(TreeView).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).First(f => typeof(TextBox).IsAssignableFrom(f.FieldType));
            ((TextBox)box.GetValue(M.ucMailings1.tvMailings)).Text = text;
            // EndEdit(false) commits the label rather than cancelling it.
            n.EndEdit(false);
            return true;
        }));

        [Fact]
        public void RenameAndDeleteMailing()
        {
            int id = NewHtml();
            Settle();
            Cmd("mnuRenameMailing_Click");
            EditLabel("Renamed");
            App.Wait(() => "Renamed".Equals(Col("Titel", id)));
            // Deletion asks once, naming the mailing; the default Yes removes the row and moves
            // the selection elsewhere.
            List<string> msg = Cmd("mnuDeleteMailing_Click");
            Assert.Contains("Renamed", msg.Single());
            Assert.Null(Col("ID", id));
            Assert.NotEqual(id, Id);
        }

        static TreeNode Root => App.Ui(() => M.ucMailings1.tvMailings.Nodes[0]);
        /// <summary>
        /// Selecting a node starts the tree's loading, which is why later steps wait on Id or EdId.
        /// </summary>
        static void Select(TreeNode n) => M.Invoke((Action)(() => M.ucMailings1.tvMailings.SelectedNode = n));

        [Fact]
        public void FoldersNewRenameMoveSortDelete()
        {
            Select(Root);
            // A new folder under the root is marked by FolderFlag.
            Cmd("mnuNewFolder_Click");
            int folder = Id;
            Assert.True(Convert.ToBoolean(Col("FolderFlag", folder)));
            Settle();
            Cmd("mnuRenameFolder_Click");
            EditLabel("Archive");
            App.Wait(() => "Archive".Equals(Col("Titel", folder)));
            TreeNode folderNode = Node;

            // Eine Nachricht unter der Wurzel wird auf den Ordner gezogen.
            Select(Root);
            int mail = NewHtml();
            TreeNode mailNode = Node;
            List<string> msg = App.Ui(() =>
            {
                var tv = M.ucMailings1.tvMailings;
                // DragNode is set as if a drag had begun; the drop handler is then called directly
                // at a screen point inside the folder node.
                typeof(ucMailings).GetField("DragNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(M.ucMailings1, mailNode);
                var p = tv.PointToScreen(new System.Drawing.Point(folderNode.Bounds.X + 5, folderNode.Bounds.Y + 5));
                Call(M.ucMailings1, "tvMailings_DragDrop", tv, new DragEventArgs(null, 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
            }, f => f.Close());
            Assert.Contains("Archive", msg.Single());
            Assert.Equal(folder, Convert.ToInt32(Col("ParentID", mail)));
            Assert.Same(folderNode, App.Ui(() => mailNode.Parent));

            // Sortiert: Ordner zuerst, dann nach Titel.
            M.Invoke((Action)(() => ((Janus.Windows.EditControls.UICheckBox)typeof(ucMailings).GetField("chkSorted", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(M.ucMailings1)).Checked = true));
            TreeNode[] nodes = App.Ui(() => Root.Nodes.Cast<TreeNode>().ToArray());
            // OrderBy on !bFolder puts folders (false) before mailings (true), then orders by
            // title in the current culture.
            Assert.Equal(nodes.OrderBy(n => !((MailingsTVItem)n.Tag).bFolder).ThenBy(n => n.Text, StringComparer.CurrentCulture), nodes);

            // Über seinem eigenen Unterordner lässt sich ein gezogener Ordner nicht ablegen.
            Select(folderNode);
            App.Wait(() => Id == folder);
            Cmd("mnuNewFolder_Click");
            TreeNode sub = Node;
            Settle();
            DragEventArgs over = App.Ui(() =>
            {
                var tv = M.ucMailings1.tvMailings;
                typeof(ucMailings).GetField("DragNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(M.ucMailings1, folderNode);
                var p = tv.PointToScreen(new System.Drawing.Point(sub.Bounds.X + 5, sub.Bounds.Y + 5));
                // Effect starts as None, so the handler must raise it to Move for the test to
                // fail.
                var e = new DragEventArgs(new DataObject(new System.Drawing.Bitmap(8, 8)), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.None);
                Call(M.ucMailings1, "tvMailings_DragOver", tv, e);
                return e;
            });
            Assert.Equal(DragDropEffects.None, over.Effect);
            Select(sub);
            // The empty subfolder is deleted so the folder holds only the mailing.
            Cmd("mnuDeleteFolder_Click");

            // Ein Ordner mit Inhalt bleibt; leer wird er gelöscht.
            Select(folderNode);
            App.Wait(() => Id == folder);
            // A folder with content shows one message and its row stays; once the mailing is
            // deleted, the same command removes it.
            Assert.Single(Cmd("mnuDeleteFolder_Click"));
            Assert.NotNull(Col("ID", folder));
            Select(mailNode);
            App.Wait(() => EdId == mail);
            Cmd("mnuDeleteMailing_Click");
            Select(folderNode);
            App.Wait(() => Id == folder);
            Cmd("mnuDeleteFolder_Click");
            Assert.Null(Col("ID", folder));
        }

        [Fact]
        public void OpenMailingFromTreeSavesOrAsks()
        {
            // B is edited, then A selected: B is saved without asking, as the next check shows.
            int a = NewHtml();
            TreeNode nodeA = Node;
            int b = NewHtml();
            TreeNode nodeB = Node;
            Input("EditB");
            Select(nodeA);
            App.Wait(() => EdId == a);
            Assert.Contains("EditB", Convert.ToString(Col("Nachricht", b)));

            // Eine schon versandte Nachricht fragt vor dem Speichern; Nein verwirft die Änderung.
            M.Invoke((Action)(() =>
            {
                // Setting LogDBPath marks A as already sent; the positional ? parameters are added
                // in order, value then ID.
                var cmd = Program.MailingsDB.DBConn.CreateCommand();
                cmd.CommandText = "UPDATE Projekte SET LogDBPath=? WHERE ID=?";
                foreach (object v in new object[] { "sent.db", a })
                {
                    var p = cmd.CreateParameter();
                    p.Value = v;
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
            }));
            Input("EditA");
            // Leaving A now shows one message; No discards EditA, and the editor loads B with its
            // saved EditB.
            Assert.Single(App.Ui(() => Select(nodeB), f => f.Close(), DialogResult.No));
            App.Wait(() => EdId == b);
            Assert.DoesNotContain("EditA", Convert.ToString(Col("Nachricht", a)));
            Assert.Contains("EditB", Html);
        }

        [Fact]
        public void SwitchHtmlAndText()
        {
            NewHtml();
            // Switching to text asks once, answered Yes, and leaves only the greeting placeholder.
            Assert.Single(Cmd("mnuEMailFormatText_Click"));
            Assert.True(View(KSHTMLEdit.HTMLEditViews.TextOnly));
            Assert.Equal("[Salutation],", Html.Trim());
            Cmd("mnuEMailFormatHTML_Click");
            Assert.True(View(KSHTMLEdit.HTMLEditViews.Design));
            // Switching back wraps the text in an empty head and a body.
            Assert.StartsWith("<html><head></head><body>[Salutation],", Html);
        }

        [Fact]
        public void AttachFilesAreSavedWithTheMailing()
        {
            int id = NewHtml();
            foreach (string name in new[] { "a.pdf", "b.txt" })
            {
                System.IO.File.WriteAllText(Path.Combine(Dir, name), name);
                Cmd("mnuEMailAttachment_Click", File(Path.Combine(Dir, name)));
            }
            // Attachments lists the files in the order added, joined by ";"; saving stores one
            // Attachments row for each.
            Assert.Equal(Path.Combine(Dir, "a.pdf") + ";" + Path.Combine(Dir, "b.txt"), App.Ui(() => M.ucSubject1.Attachments));
            Cmd("mnuSaveMailing_Click");
            Assert.Equal(2, Convert.ToInt32(Db("SELECT COUNT(*) FROM Attachments WHERE ProjektID=" + id)));
        }

        [Fact]
        public void FieldsGoIntoTheMessageTextByDragAndDoubleClick()
        {
            NewHtml();
            ListBox lv = M.UcFields1.lvFields;
            // Converts a point in a control to screen coordinates, 2 px right and half a text line
            // down, so the mouse lands inside the item or character.
            System.Drawing.Point At(Control c, System.Drawing.Point p) => App.Ui(() => c.PointToScreen(new System.Drawing.Point(p.X + 2, p.Y + c.Font.Height / 2)));
            // Activates the window and selects the tab page holding the field list, so the list is
            // on screen for the mouse.
            M.Invoke((Action)(() => { M.Activate(); var page = (TabPage)M.uiPanelFields.Parent; ((TabControl)page.Parent).SelectedTab = page; }));
            // Dragged onto the "&" of "<DIV>&nbsp;</DIV>", the field goes in front of it.
            string dragged = App.Ui(() => lv.Items[2].ToString()), clicked = App.Ui(() => lv.Items[1].ToString());
            App.Drag(At(lv, App.Ui(() => lv.GetItemRectangle(2).Location)), At(Area, App.Ui(() => Area.GetPositionFromCharIndex(Area.Text.IndexOf("&nbsp;")))));
            // In the HTML the field name's spaces become &nbsp;.
            App.Wait(() => Html.Contains("<DIV>[" + dragged.Replace(" ", "&nbsp;") + "]&nbsp;</DIV>"), 5);
            // Double-clicked, it goes to the caret.
            M.Invoke((Action)(() => Area.Select(Area.Text.IndexOf("</BODY>"), 0)));
            App.Mouse(At(lv, App.Ui(() => lv.GetItemRectangle(1).Location)), true, false, true, false);
            App.Wait(() => Html.Contains("[" + clicked + "]</BODY>"), 5);
        }

        [Fact]
        public void EditMenuCommands()
        {
            NewHtml();
            string html = Html;
            // The clipboard is cleared so Paste starts disabled; focusing the text area enables
            // Select All.
            M.Invoke((Action)(() => { Clipboard.Clear(); Area.Focus(); }));
            App.Wait(() => On(M.mnuEditSelectAll));
            // Each command leaves the menu as the editor now is.
            Cmd("mnuEditSelectAll_Click");
            Assert.True(On(M.mnuEditCut) && On(M.mnuEditCopy) && !On(M.mnuEditPaste));
            Cmd("mnuEditCopy_Click");
            // After Select All, Copy puts the whole document on the clipboard.
            Assert.Equal(html, App.Ui(() => Clipboard.GetText()));
            Assert.True(On(M.mnuEditPaste));
            Cmd("mnuEditCut_Click");
            // Cut empties the document; Undo brings it back, Redo empties it again, and Paste
            // restores it from the clipboard.
            Assert.Equal("", Html);
            Cmd("mnuEditUndo_Click");
            Assert.Equal(html, Html);
            Assert.True(On(M.mnuEditRedo));
            Cmd("mnuEditRedo_Click");
            Assert.Equal("", Html);
            Cmd("mnuEditPaste_Click");
            Assert.Equal(html, Html);
        }

        /// <summary>
        /// Janus commands report Enabled as an InheritableBoolean, so only an explicit True counts
        /// as on.
        /// </summary>
        static bool On(Janus.Windows.UI.CommandBars.UICommand c) => App.Ui(() => c.Enabled == Janus.Windows.UI.InheritableBoolean.True);
    }
}
