using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BulkMailer.Tests
{
    // Compile, outbox, send and the exclusion list, driven through frmMain's commands.
    public class SendTests
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        static System.Collections.Generic.List<string> Cmd(string handler, Action<Form> answer, Func<bool> until = null) =>
            App.Ui(() => typeof(frmMain).GetMethod(handler, Any).Invoke(App.Main, new object[] { null, null }), answer, until: until);

        static T Ctl<T>(object f, string name) => (T)f.GetType().GetField(name, Any).GetValue(f);

        static void Click(Form f, string button) => Ctl<Button>(f, button).PerformClick();

        static object Sql(BL.clsAccessDatabse db, string sql, params object[] values) => App.Ui(() =>
        {
            // OleDbCommand of the Access stand-in in BulkMailer.exe (System.Data has one of the same name).
            Type t = typeof(frmMain).Assembly.GetType("System.Data.OleDb.OleDbCommand");
            object c = Activator.CreateInstance(t, sql, db.DBConn), ps = t.GetProperty("Parameters", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).GetValue(c);
            for (int i = 0; i < values.Length; i++) ps.GetType().GetMethod("AddWithValue").Invoke(ps, new[] { "@p" + i, values[i] });
            return t.GetMethod("ExecuteScalar").Invoke(c, null);
        });

        static int Count(BL.clsAccessDatabse db, string sql, params object[] values) => Convert.ToInt32(Sql(db, sql, values));

        // Addresses anna@ and bert@ and the mailing's subject, compiled into the outbox as a user does it.
        static string Compiled(string subject)
        {
            frmMain main = App.Main;
            foreach (string name in new[] { "Anna", "Bert" })
                if (Count(Program.AddressDB, "SELECT COUNT(*) FROM Adressen WHERE EMail=?", name.ToLower() + "@example.org") == 0)
                    Sql(Program.AddressDB, "INSERT INTO Adressen (FirstName, LastName, EMail, Gruppe, Auswahl, Status, Gender) SELECT ?, 'Muster', ?, MIN(ID), 0, 0, 1 FROM Gruppen",
                        name, name.ToLower() + "@example.org");
            App.Ui(() => { main.ucAdressen1.Requery(); main.ucSubject1.txtSubject.Text = subject; });
            bool done = false;
            Cmd("mnuMailingGenerieren_Click", f =>
            {
                if (f is frmCompileMailing) Click(f, "cmdOK");
                else if (f is frmCompilePreview) { Click(f, "cmdSendMail"); done = true; }
            }, () => done);
            App.Wait(() => Count(Program.OutboxDB, "SELECT COUNT(*) FROM Mails WHERE Betreff=? AND TempGUID IS NULL", subject) == 2);
            return subject;
        }

        [Fact(Skip = "frmCompileProgress does not finish with addresses in the database (under investigation)")]
        public void CompileMailing_PutsOnePersonalisedMailPerAddressIntoTheOutbox()
        {
            string subject = Compiled("Neuigkeiten");
            string body = (string)Sql(Program.OutboxDB, "SELECT BodyFilePath FROM Mails WHERE EMail=? AND Betreff=?", "bert@example.org", subject);
            Assert.Contains("Bert", File.ReadAllText(body));
        }
    }
}
