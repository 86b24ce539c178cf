using System;
using System.IO;
using System.Reflection;
using KS.Common;
using Xunit;

namespace BulkMailer.Tests
{
    // Extras › Repair compacts a database with CompactDb.exe and the program goes on with it.
    public class MaintenanceTests
    {
        static frmMain M => App.Main;

        // Deleted rows leave their pages in the file until it is compacted; one short row stays.
        static void Bloat(BL.clsAccessDatabse db)
        {
            db.ExecuteUpdateSQL("CREATE TABLE Ballast (T TEXT)");
            for (int i = 0; i <= 20; i++) db.ExecuteUpdateSQL("INSERT INTO Ballast (T) VALUES ('" + new string('x', i * 5000) + "')");
            db.ExecuteUpdateSQL("DELETE FROM Ballast WHERE T<>''");
        }

        [Theory]
        [InlineData("mnuMaintainAdressDB")]
        [InlineData("mnuMaintainMailDB")]
        [InlineData("mnuMaintainExclude")]
        [InlineData("mnuMaintainOutbox")]
        [InlineData("mnuMaintainSendLog")]
        public void Repair_CompactsTheDatabase_AndTheProgramReopensIt(string command)
        {
            _ = M;
            // As a user waits until the selected mailing has loaded.
            App.Wait(() => App.Ui(() => !M.ucMailings1.Timer_NodeClick.Enabled && M.ucMailings1.EnableMove));
            BL.clsAccessDatabse db = App.Ui(() =>
                command == "mnuMaintainAdressDB" ? Program.AddressDB : command == "mnuMaintainMailDB" ? Program.MailingsDB
                : command == "mnuMaintainExclude" ? Program.ExcludeDB : command == "mnuMaintainOutbox" ? Program.OutboxDB : null);
            if (db == null)
            {
                // The log of the selected mailing, as a send writes it (clsLogDB) and the send-log tab shows it.
                string name = Guid.NewGuid() + ".mdb", file = HelperFunctions.LocalPath(Program.Project.ProfileDir + "LogFiles/" + name);
                App.Ui(() =>
                {
                    var log = new clsLogDB();
                    Assert.True(log.Open(file));
                    log.AddLogLine("a@example.org", "OK", true);
                    log.Dispose();
                    Program.MailingsDB.ExecuteUpdateSQL("UPDATE Projekte SET LogDBPath='" + name + "' WHERE ID=" + M.ucMailings1.CurrentTVID());
                });
                db = new BL.clsAccessDatabse { Filename = file };
                App.Ui(() => { db.Connect(); Bloat(db); db.Disconnect(); });
                // The switch waits until the mailing tree allows it.
                App.Wait(() => App.Ui(() => { M.SelectTab(frmMain.enuTabPages.Monitoring); return M.TabMain.SelectedIndex == (int)frmMain.enuTabPages.Monitoring; }));
            }
            else App.Ui(() => Bloat(db));
            // The rows as the program reads them: the send-log grid, else over the program's connection.
            Func<int> rows = () => App.Ui(() => command == "mnuMaintainSendLog" ? M.ucSendLog1.grdHistory.GRD.RowCount : Convert.ToInt32(db.ExecuteScalar("select Count(*) from Ballast")));
            Assert.Equal(1, rows());
            string path = HelperFunctions.LocalPath(db.Filename);
            long before = new FileInfo(path).Length;

            var texts = App.Ui(() => typeof(frmMain).GetMethod(command + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(M, new object[] { null, null }), f => f.Close());

            Assert.Equal(new[] { Properties.Resources.CompactDBSuccess }, texts);
            Assert.True(new FileInfo(path).Length < before / 4);
            Assert.False(File.Exists(Path.ChangeExtension(path, "$$$")));
            Assert.Equal(1, rows());
        }
    }
}
