using System;
using System.IO;
using BulkMailer;
using Xunit;

namespace BulkMailer.Tests
{
    /// <summary>Profiles and options in a data folder of their own; the user's data folder is restored afterwards.</summary>
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// A GUID keeps the folders of parallel or repeated runs apart.
        /// </summary>
        private readonly string tmp = Path.Combine(Path.GetTempPath(), "bmtest" + Guid.NewGuid().ToString("N"));
        private readonly string origDataDir;

        /// <summary>
        /// Each test starts with a data folder of its own under tmp; origDataDir keeps the user's
        /// folder.
        /// </summary>
        public ProjectTests()
        {
            clsProject p = new clsProject();
            origDataDir = p.DataDir;
            p.MoveDir(origDataDir, Path.Combine(tmp, "data"), false, false);
        }

        public void Dispose()
        {
            // The data folder is pointed back to the user's folder before tmp, which holds the
            // current folder, is deleted.
            new clsProject().MoveDir(tmp, origDataDir, false, false);
            Directory.Delete(tmp, true);
        }

        private static clsProject Open(string section)
        {
            clsProject p = new clsProject();
            p.SectionName = section;
            p.LoadOptions(true);
            return p;
        }

        [Fact]
        public void OptionsAreReadBackByASecondInstance()
        {
            clsProject p = Open(new clsProject().LastSectionName());
            p.optSMTPServer = "127.0.0.1";
            p.optSMTPPW = "secret";
            p.optBCC = 7;
            p.optProtocol = "GraphAPI";
            p.SaveOptions();

            clsProject q = Open(new clsProject().LastSectionName());
            Assert.Equal("127.0.0.1", q.optSMTPServer);
            Assert.Equal("secret", q.optSMTPPW);
            Assert.Equal(7, q.optBCC);
            Assert.True(q.IsGraphAPI);
            // The password must not appear in plain text in the configuration file.
            Assert.DoesNotContain("secret", File.ReadAllText(q.DataDir + clsProject.CfgFileName));
        }

        [Fact]
        public void NewProfileGetsItsOwnFolderAndIsListedAfterTheDefault()
        {
            clsProject p = new clsProject();
            // Reset clears the instance before a new section is made.
            p.Reset();
            p.SectionName = p.NewSection();
            p.LoadOptions(false);
            p.Description = "Newsletter";
            p.SaveOptions();

            Assert.StartsWith(p.DataDir, p.ProfileDir);
            Assert.StartsWith(p.ProfileDir, p.dbAdressenPath);
            Assert.StartsWith(p.ProfileDir, p.optOutboxDir);
            var list = new clsProject().EnumerateProjects();
            // The default profile plus the new one; the new one comes second.
            Assert.Equal(2, list.Count);
            Assert.Equal(p.SectionName, list[1].LongName);
            Assert.Equal("Newsletter", list[1].ShortnameString);
            // Once saved, the section is taken, so the next NewSection must give another name.
            Assert.NotEqual(p.SectionName, new clsProject().NewSection());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MoveDirCopiesOrMovesTheDataAndKeepsTheOptions(bool move)
        {
            clsProject p = Open("Default");
            p.optSender = "news@example.org";
            p.SaveOptions();
            // The profile folder has to exist before the database file can be written into it.
            Directory.CreateDirectory(p.ProfileDir);
            File.WriteAllText(p.dbMailingsPath, "x");
            string source = p.DataDir;

            p.MoveDir(source, Path.Combine(tmp, "moved"), true, move);

            Assert.StartsWith(Path.Combine(tmp, "moved"), p.DataDir);
            Assert.True(File.Exists(p.dbMailingsPath));
            Assert.Equal("news@example.org", p.optSender);
            // The source folder remains after a copy and is gone after a move.
            Assert.Equal(!move, Directory.Exists(source));
            // A fresh instance must see the new folder, so the location was saved, not just set in
            // memory.
            Assert.Equal(p.DataDir, new clsProject().DataDir);
        }
    }
}
