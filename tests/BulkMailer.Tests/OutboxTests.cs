using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Res = BulkMailer.Properties.Resources;
using Xunit;

namespace BulkMailer.Tests
{
    // The outbox, driven through frmMain's commands; test mails fill it.
    public class OutboxTests
    {
        /// <summary>
        /// Handlers and control fields are found whether they are private or public.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        const string Sender = "club@example.org";
        static frmMain M => App.Main;
        static KSGridMain Grid => M.ucOutbox1.grdOutbox;
        public OutboxTests() => _ = App.Main;

        /// <summary>
        /// "_Click" is appended here. until goes to App.Ui with the answer; the edit test uses it
        /// to keep going until the grid shows the edit.
        /// </summary>
        static List<string> Cmd(string handler, Action<Form> answer = null, DialogResult msg = DialogResult.Yes, Func<bool> until = null) =>
            App.Ui(() => typeof(frmMain).GetMethod(handler + "_Click", Any).Invoke(M, new object[] { null, null }), answer ?? (f => f.Close()), msg, until);

        /// <summary>
        /// Buttons are fetched by field name and clicked through IButtonControl.
        /// </summary>
        static void Press(Form f, string button) => ((IButtonControl)f.GetType().GetField(button, Any).GetValue(f)).PerformClick();

        static object Sql(string sql, params object[] values) => App.Sql(Program.OutboxDB, sql, values);

        static int Count(string where = "1=1", params object[] values) => Convert.ToInt32(Sql("SELECT COUNT(*) FROM Mails WHERE " + where, values));

        /// <summary>
        /// BodyFilePath is stored relative to the outbox folder.
        /// </summary>
        static string Body(int id) => Path.Combine(Program.Project.optOutboxDir, (string)Sql("SELECT BodyFilePath FROM Mails WHERE ID=?", id));

        /// <summary>
        /// Only the options form is answered; other forms get nothing.
        /// </summary>
        static void SetSender(string mail) => Cmd("mnuViewOptions", f => { if (f is frmOptions o) { o.txtSender.Text = mail; Press(o, "cmdOK"); } });

        /// <summary>Ten test mails to the sender, as the user creates them; returns their IDs.</summary>
        static int[] TestMails()
        {
            // The options dialog opens only when the sender actually has to change.
            if (Program.Project.optSender != Sender) SetSender(Sender);
            object max = Sql("SELECT MAX(ID) FROM Mails");
            // MAX on an empty table gives DBNull, so 0 is used and every row counts as new.
            int last = max is DBNull ? 0 : Convert.ToInt32(max);
            Assert.Equal(new[] { string.Format(Res.S52, Sender) }, Cmd("mnuTestMails"));
            // New mails are told apart by an ID above the previous maximum, which assumes IDs only
            // grow.
            return App.Ui(() => Grid.GRD.GetRows().Select(r => Convert.ToInt32(r.Cells["ID"].Value)).Where(id => id > last).ToArray());
        }

        /// <summary>Selects the rows of these mails (the first one current).</summary>
        static void Select(params int[] ids) => App.Ui(() =>
        {
            var g = Grid.GRD;
            int[] rows = g.GetRows().Where(r => ids.Contains(Convert.ToInt32(r.Cells["ID"].Value))).Select(r => r.RowIndex).ToArray();
            // This throws if none of the IDs is in the grid.
            g.Row = rows[0];
            g.SelectedItems.Clear();
            foreach (int r in rows) g.SelectedItems.Add(r);
        });

        static string Panel => App.Ui(() => M.StatusBar1.Panels["Outbox"].Text.Trim());

        [Fact]
        public void TestMailsGoToTheSender()
        {
            SetSender("");
            // queued is the outbox count before this test adds anything.
            int before = Count(), queued = App.Ui(() => modOutbox.CheckOutbox());
            // Without a sender, only message S51 is shown and nothing is queued.
            Assert.Equal(new[] { Res.S51 }, Cmd("mnuTestMails"));
            Assert.Equal(before, Count());

            int[] ids = TestMails();
            Assert.Equal(10, ids.Length);
            Assert.Equal(before + 10, Count());
            // ID>=min limits the count to this batch.
            Assert.Equal(10, Count("EMail=? AND Mailing='Test' AND sent=False AND TempGUID IS NULL AND ID>=?", Sender, ids.Min()));
            foreach (int id in ids)
                Assert.Equal(Res.S53, File.ReadAllText(Body(id)));
            Assert.Equal((int)frmMain.enuTabPages.Outbox, App.Ui(() => M.TabMain.SelectedIndex));
            // The panel counts every queued mail: the earlier ones plus these 10.
            Assert.Equal(string.Format(Res.OutboxCount, queued + 10), Panel);
        }

        [Fact]
        public void EditMailChangesRecipientSubjectAndBody()
        {
            int id = TestMails()[3];
            Select(id);
            string loaded = null;
            bool busy = false;
            var msgs = Cmd("mnuOutboxEdit", f =>
            {
                // busy makes a call that comes in while cmdOK is being handled do nothing. The
                // first pass enters a bad address, and the second fixes every field.
                if (busy || !(f is frmEditMail d)) return;
                busy = true;
                var area = (TextBox)d.KshtmlEdit1.WebviewControl;
                if (loaded == null)
                {
                    loaded = d.txtEMail.Text + "|" + area.Text;
                    d.txtEMail.Text = "no address";
                }
                else
                {
                    d.txtEMail.Text = "eva@example.org";
                    d.txtName.Text = "Eva";
                    d.txtBetreff.Text = "Edited";
                    area.SelectAll();
                    area.SelectedText = "New body";
                }
                Press(d, "cmdOK");
                busy = false;
            }, until: () => App.Ui(() => Grid.CurrentValue("Betreff") as string) == "Edited");
            Assert.Equal(Sender + "|" + Res.S53, loaded);
            Assert.Equal(new[] { "Please enter a valid e-mail address." }, msgs);
            Assert.Equal(1, Count("ID=? AND EMail='eva@example.org' AND Name='Eva' AND EmailDomain='example.org'", id));
            Assert.Equal("New body", File.ReadAllText(Body(id)));
        }

        [Fact]
        public void DeleteSelectedMailsRemovesRowsAndBodyFiles()
        {
            int[] ids = TestMails();
            string dir = Path.GetDirectoryName(Body(ids[0]));
            Select(ids);
            // The confirmation gives the number selected, 10; answering No keeps every row.
            Assert.Equal(new[] { string.Format(Res.ResourceManager.GetString("UCG8"), 10) }, Cmd("mnuOutboxDelete", msg: DialogResult.No));
            Assert.Equal(10, Count("ID>=?", ids.Min()));

            Select(ids.Take(2).ToArray());
            string[] files = ids.Take(2).Select(Body).ToArray();
            Cmd("mnuOutboxDelete");
            Assert.Equal(8, Count("ID>=?", ids.Min()));
            Assert.False(files.Any(File.Exists));
            // All ten bodies share one folder, so 8 files remain there.
            Assert.Equal(8, Directory.GetFiles(dir).Length);
            Assert.Equal(8, App.Ui(() => Grid.GRD.GetRows().Count(r => Convert.ToInt32(r.Cells["ID"].Value) >= ids.Min())));

            // Emptied by the delete, the folder goes (clsOutbox.CleanOutbox).
            Select(ids.Skip(2).ToArray());
            Cmd("mnuOutboxDelete");
            Assert.Equal(0, Count("ID>=?", ids.Min()));
            Assert.False(Directory.Exists(dir));
        }

        [Fact]
        public void EmptyOutboxRecreatesTheDatabaseAndClearsTheFolder()
        {
            TestMails();
            int before = Count();
            // Answering No leaves the outbox untouched.
            Assert.Equal(new[] { Res.QEmptyOutbox }, Cmd("mnuDeleteOutbox", msg: DialogResult.No));
            Assert.Equal(before, Count());

            Cmd("mnuDeleteOutbox");
            Assert.Equal(0, Count());
            Assert.Empty(Directory.GetDirectories(Program.Project.optOutboxDir));
            Assert.Equal(0, App.Ui(() => Grid.GRD.RowCount));
            Assert.Equal(Res.OutboxEmpty, Panel);
            // Once recreated, the outbox takes new test mails again.
            Assert.Equal(10, TestMails().Length);
        }

        [Fact]
        public void OutboxRecipientsGoToTheExclusionList()
        {
            TestMails();
            // A row with an invalid address. Requery makes the grid show it.
            Sql("INSERT INTO Mails (EMail, Betreff, HasAttachments, sent) VALUES (?, 'x', False, False)", "no address");
            App.Ui(() => Grid.Requery());
            object Excluded(string where) => App.Ui(() => Program.ExcludeDB.ExecuteScalar("SELECT COUNT(*) FROM Exclude WHERE " + where));
            int before = Convert.ToInt32(Excluded("1=1")), rows = App.Ui(() => Grid.GRD.RowCount);
            var msgs = Cmd("mnuOutboxExclude");
            int added = Convert.ToInt32(Excluded("1=1")) - before;
            // Each valid address once: the repeats of the sender and the invalid one are skipped.
            Assert.Equal(new[] { string.Format(Res.S32, rows), string.Format(Res.S33, added) }, msgs);
            Assert.Equal(1, Convert.ToInt32(Excluded("EMail='" + Sender + "'")));
            Assert.Equal(0, Convert.ToInt32(Excluded("EMail='no address'")));
            // A second run adds nothing, because every address is already excluded.
            Assert.Equal(new[] { string.Format(Res.S32, rows), string.Format(Res.S33, 0) }, Cmd("mnuOutboxExclude"));
        }

        [Fact]
        public void ExportWritesTheOutboxRows()
        {
            TestMails();
            string csv = Path.Combine(App.Home, "outbox.csv");
            int rows = App.Ui(() => Grid.GRD.RowCount);
            Cmd("mnuOutboxExport", f =>
            {
                // The options form comes first with ";" as the delimiter, then the save dialog.
                if (f is frmCSVExportOptions o) { o.Delimiter = ";"; Press(o, "cmdOK"); }
                else
                {
                    // Assigning null first lets the lambda call itself.
                    Func<Control, IEnumerable<Control>> all = null;
                    all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                    all(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = csv;
                    all(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                }
            });
            string[] lines = File.ReadAllLines(csv);
            // One header line plus one line per grid row.
            Assert.Equal(rows + 1, lines.Length);
            Assert.Contains("Betreff", lines[0]);
            Assert.Contains(lines, l => l.Contains(Sender) && l.Contains("Test mail 10 of 10"));
        }

        [Fact]
        public void MailWithoutAttachmentShowsNoImage()
        {
            int id = TestMails()[0];
            Select(id);
            var cell = App.Ui(() => App.CellPixels(Grid.GRD, Grid.GRD.Columns["HasAttachments"].Index, Grid.GRD.Row));
            // No pixel in the cell may be strongly red (R above 150, G and B below 90).
            Assert.DoesNotContain(cell, p => p.R > 150 && p.G < 90 && p.B < 90);
        }

        [Fact]
        public void BccPanelShowsTheBlindCopiesOfTheCurrentMail()
        {
            int test = TestMails()[0];
            // A compiled mail with blind copies goes to the sender and holds the recipients in BCC (frmCompileProgress).
            int id = App.Ui(() =>
            {
                using (var m = new BL.OutboxMail(Program.OutboxDB))
                {
                    m.Mailing = "News"; m.Email = Sender; m.Betreff = "News"; m.MessageType = 1;
                    m.BCC = "bert@example.org;anna@example.org"; m.BCCCount = 2; m.Sent = false;
                    return m.InsertMail();
                }
            });
            // The insert bypassed the UI, so the grid and the status panel are refreshed by hand.
            App.Ui(() => { Grid.Requery(); M.StatusPostausgang(); });
            int mails = Count("BCCCount IS NULL AND sent=False");
            // A mail with blind copies counts as its BCCCount. Single mails count once, so the
            // panel shows mails + 2.
            Assert.Equal(string.Format(Res.OutboxCount, mails + 2), Panel);
            Select(id);
            // The list is sorted: anna comes before bert although the BCC stores bert first.
            Assert.Equal(new[] { "anna@example.org", "bert@example.org" }, App.Ui(() => M.lvBCC.Items.Cast<string>().ToArray()));
            Select(test);
            Assert.Equal(0, App.Ui(() => M.lvBCC.Items.Count));
        }
    }
}
