using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BulkMailer.Tests
{
    public class StartTests
    {
        static void Close(Form f) => f.Close();

        [Fact]
        public void FreshStartOpensTheProfileAndASecondStartTheSameData()
        {
            frmMain main = App.Main;
            string[] dbs = { Program.Project.dbAdressenPath, Program.Project.dbExcludePath, Program.Project.dbMailingsPath, Program.Project.dbOutboxPath };
            foreach (string db in dbs)
                Assert.True(File.Exists(db), db);
            Assert.NotNull(App.Ui(() => main.TabMain.SelectedTab));
            // Die erste HTML-Nachricht wird angelegt (auch wenn andere Tests den Editor schon benutzt haben).
            App.Wait(() => App.Ui(() => Program.MailingsDB.ExecuteScalar("select Nachricht from Projekte where ID=1").ToString()).Contains("[Salutation]"));

            // Beenden speichert das Fensterlayout; der zweite Start liest es und dieselben Datenbanken.
            App.Ui(() => { main.WindowState = FormWindowState.Normal; main.Bounds = new System.Drawing.Rectangle(40, 30, 900, 700); });
            main = App.Restart(Close);
            Assert.Equal(dbs, new[] { Program.Project.dbAdressenPath, Program.Project.dbExcludePath, Program.Project.dbMailingsPath, Program.Project.dbOutboxPath });
            Assert.Equal(new System.Drawing.Size(900, 700), App.Ui(() => main.Size));
        }
    }
}
