using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using Microsoft.Win32;
using Xunit;
using Res = BulkMailer.Properties.Resources;

namespace BulkMailer.Tests
{
    /// <summary>The program's profile, option and other commands from the main window.</summary>
    public class ProfileTests
    {
        /// <summary>
        /// A GUID in the folder name keeps runs apart; tests create their folders under it as
        /// needed.
        /// </summary>
        static readonly string Tmp = Path.Combine(Path.GetTempPath(), "bmprof" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Clicks a command of the main window. Each window it opens is answered once, the topmost
        /// first, by the step named after the window's class (other windows are closed).
        /// </summary>
        static List<string> Run(UICommand cmd, params (string form, Action<Form> step)[] steps)
        {
            // The callback can see the same form more than once, so each form is answered only on
            // its first visit.
            var done = new HashSet<Form>();
            return App.Ui(() => Invoke(cmd, "PerformClick"), f =>
            {
                // Only the topmost visible modal form is answered, so a dialog opened from another
                // dialog is handled before the one beneath it.
                if (done.Contains(f) || Application.OpenForms.Cast<Form>().Last(x => x.Modal && x.Visible) != f)
                    return;
                done.Add(f);
                // With no matching step, FirstOrDefault gives a default tuple whose step is null,
                // so the window is closed.
                var s = steps.FirstOrDefault(x => x.form == f.GetType().Name);
                if (s.step != null) s.step(f); else f.Close();
            });
        }

        /// <summary>
        /// Looks up a non-public instance method by name, so a renamed or overloaded method breaks
        /// the lookup rather than the call.
        /// </summary>
        static void Invoke(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Calling OnClick raises the Click event directly, without the checks PerformClick makes
        /// on a button.
        /// </summary>
        static void Click(Control c) => Invoke(c, "OnClick", EventArgs.Empty);

        static clsProject Project => Program.Project;

        /// <summary>
        /// For commands that frmMain keeps in non-public fields, found by field name.
        /// </summary>
        static UICommand Cmd(string name) => (UICommand)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(App.Main);

        /// <summary>Opens a profile through the profile dialog.</summary>
        static void OpenProfile(string section) => Run(App.Main.mnuProfiles, ("frmProfiles", f =>
        {
            var p = (frmProfiles)f;
            p.lstProfiles.SelectedIndex = new clsProject().EnumerateProjects().FindIndex(c => c.LongName == section);
            Click(p.cmdOpen);
        }));

        [Fact]
        public void ProfilesAreCreatedEditedOpenedAndDeleted()
        {
            frmMain main = App.Main;
            Run(main.mnuProfiles, ("frmProfiles", f =>
            {
                var p = (frmProfiles)f;
                Click(p.cmdNew);
                // The name was typed with spaces around it; the list must show it trimmed.
                Assert.Equal("Club", p.lstProfiles.Items[p.lstProfiles.SelectedIndex]);
                // Opening the new profile shows its options; the frmOptions step below fills in
                // the sender.
                Click(p.cmdOpen);
            }),
            ("frmNewProfile", f => { ((frmNewProfile)f).txtProfileName.Text = " Club "; Click(((frmNewProfile)f).cmdOK); }),
            ("frmOptions", f => { ((frmOptions)f).txtSender.Text = "club@example.org"; Click(((frmOptions)f).cmdOK); }));

            // Das neue Profil ist mit eigenen Datenbanken geöffnet.
            Assert.Equal("Club", Project.Description);
            Assert.Equal("club@example.org", Project.optSender);
            // The caption is read on the UI thread.
            Assert.EndsWith(" - Club", App.Ui(() => main.Text));
            // After the switch, both databases must come from the new profile, not the previous
            // one.
            Assert.Equal(Project.dbMailingsPath, Program.MailingsDB.Filename);
            Assert.StartsWith(Project.ProfileDir, Program.AddressDB.Filename);
            Assert.True(File.Exists(Project.dbAdressenPath));
            // Kept before switching away, because Project changes when another profile opens.
            string clubDir = Project.ProfileDir, club = Project.SectionName;

            // Eigenschaften des ersten Profils ändern, es wieder öffnen und das neue löschen.
            Run(main.mnuProfiles, ("frmProfiles", f =>
            {
                var p = (frmProfiles)f;
                // Index 0 is the default profile; its properties open frmOptions, where the name
                // becomes "Main".
                p.lstProfiles.SelectedIndex = 0;
                Click(p.cmdProperties);
                // The list must show the new name before the dialog closes.
                Assert.Equal("Main", p.lstProfiles.Items[0]);
                Click(p.cmdOpen);
            }),
            ("frmOptions", f => { ((frmOptions)f).txtProfile.Text = "Main"; Click(((frmOptions)f).cmdOK); }));
            // Renaming changes only the description; the section stays "Default".
            Assert.Equal("Default", Project.SectionName);
            Assert.EndsWith(" - Main", App.Ui(() => main.Text));

            List<string> msgs = Run(main.mnuProfiles, ("frmProfiles", f =>
            {
                var p = (frmProfiles)f;
                p.lstProfiles.SelectedIndex = 0;
                // The first profile can never be deleted.
                Assert.False(p.cmdDelete.Enabled);
                p.lstProfiles.SelectedIndex = 1;
                Click(p.cmdDelete);
                Assert.Equal(1, p.lstProfiles.Items.Count);
                Click(p.cmdClose);
            }));
            // The two messages must come in this order, with the second naming the deleted folder.
            Assert.Equal(new[] { Res.PROFS2, string.Format(Res.PROFS3, clubDir) }, msgs);
            Assert.False(Directory.Exists(clubDir));
            Assert.DoesNotContain(new clsProject().EnumerateProjects(), c => c.LongName == club);
            Assert.Equal("Default", Project.SectionName);
        }

        [Fact]
        public void OptionsOfEachTabAreSavedAndReadBack()
        {
            frmMain main = App.Main;
            // The exclude path and outbox are changed below and restored at the end, so later
            // tests see the old values.
            string outbox = Path.Combine(Project.ProfileDir, "Out2") + Path.DirectorySeparatorChar, exclude = Project.dbExcludePath, oldOutbox = Project.optOutboxDir;
            int proxies = 0;
            List<string> msgs = Run(main.mnuViewOptions, ("frmOptions", f =>
            {
                var o = (frmOptions)f;
                o.txtSMTPServer.Text = "127.0.0.1"; o.txtSMTPPort.Text = "2525"; o.chkSMTPAuthent.Checked = true;
                o.txtSMTPUser.Text = "user"; o.txtSMTPPW.Text = "pw";
                o.txtSender.Text = "news@example.org"; o.txtSenderName.Text = "News";
                // The four parts are saved as one PIN joined by hyphens: "AB12-CD34-EF56-GH78".
                o.txtPIN1.Text = "AB12"; o.txtPIN2.Text = "CD34"; o.txtPIN3.Text = "EF56"; o.txtPIN4.Text = "GH78";
                o.cboCodePage.SelectedValue = "iso-8859-15";
                o.cboPlaintextFontSize.SelectedValue = 12;
                o.txtOutboxDir.Text = outbox; o.txtExcludeDBPath.Text = exclude + "x";
                // The button is found by name anywhere in the control tree; Single fails if there
                // are none or several.
                Click(o.Controls.Find("cmdAdvancedHeaders", true).Single());
                // Die PIN-Prüfung erreicht den Lizenzserver nicht; frmProxy fragt zweimal nach dem Proxy.
                Click(o.cmdTestPin);
                // Only the first proxy prompt was answered, so the host must come from that
                // answer.
                Assert.Equal(2, proxies);
                Assert.Equal("proxy.example", Program.Project.optProxyHost);
                // These values replace the proxy given in frmProxy; the read-back below must show
                // proxy2.example.
                o.chkUseProxy.Checked = true; o.txtProxyHost.Text = "proxy2.example"; o.txtProxyPort.Text = "8080";
                Click(o.cmdOK);
            }),
            ("frmOptionsHeaders", f => { ((frmOptionsHeaders)f).txtReplyTo.Text = "reply@example.org"; Click(((frmOptionsHeaders)f).cmdOK); }),
            ("frmPinValidate", f => { }),
            ("frmProxy", f =>
            {
                var p = (frmProxy)f;
                // The first prompt sees 0 and is answered. Every later prompt is cancelled.
                if (proxies++ > 0) { Click(p.cmdCancel); return; }
                p.chkUseProxy.Checked = true; p.txtProxyHost.Text = "proxy.example"; p.txtProxyPort.Text = "3128";
                Click(p.cmdOK);
            }));
            Assert.NotEmpty(msgs);
            // The PIN check failed, so no licence file may be written.
            Assert.False(File.Exists(Project.DataDir + "license.key"));

            // Ein zweites Öffnen zeigt die gespeicherten Werte; die Datei hält sie auch.
            var shown = new List<object>();
            Run(main.mnuViewOptions, ("frmOptions", f =>
            {
                var o = (frmOptions)f;
                shown.AddRange(new object[] { o.txtSMTPServer.Text, o.txtSMTPPort.Text, o.chkSMTPAuthent.Checked, o.txtSMTPPW.Text, o.txtSender.Text,
                    o.txtPIN3.Text, o.cboCodePage.SelectedValue, o.cboPlaintextFontSize.SelectedValue, o.txtProxyHost.Text, o.txtOutboxDir.Text, o.txtExcludeDBPath.Text });
                Click(o.cmdCancel);
            }));
            // Values are in the order they were collected; the font size comes back as the int 12.
            Assert.Equal(new object[] { "127.0.0.1", "2525", true, "pw", "news@example.org", "EF56", "iso-8859-15", 12, "proxy2.example", outbox, exclude + "x" }, shown);
            // A fresh instance reads the saved file, not the values held in memory.
            var reloaded = new clsProject { SectionName = Project.SectionName };
            reloaded.LoadOptions(true);
            Assert.Equal(new object[] { "News", "reply@example.org", "AB12-CD34-EF56-GH78", true, "8080", outbox },
                new object[] { reloaded.optSenderName, reloaded.optReplyTo, reloaded.optPIN, reloaded.optUseProxy, reloaded.optProxyPort, reloaded.optOutboxDir });
            // Restores the values changed through the dialog and saves them.
            Project.dbExcludePath = exclude;
            Project.optOutboxDir = oldOutbox;
            Project.SaveOptions();
        }

        [Fact]
        public void DataFolderIsCopiedAndMovedBackWithTheDatabasesReopened()
        {
            frmMain main = App.Main;
            // The trailing separator is needed because DataDir is compared with this string as it
            // stands.
            string home = Project.DataDir, target = Path.Combine(Tmp, "BulkMailer") + Path.DirectorySeparatorChar;
            Run(Cmd("mnuDataDir"), ("frmDataDir", f =>
            {
                var d = (frmDataDir)f;
                // Copy, not move: the old folder must survive.
                d.radOther.Checked = true; d.txtOtherDir.Text = target; d.chkCopyData.Checked = true; d.radCopyData.Checked = true;
                Click(d.cmdOK);
            }));
            Assert.Equal(target, Project.DataDir);
            Assert.Equal(Project.dbMailingsPath, Program.MailingsDB.Filename);
            Assert.StartsWith(target, Program.AddressDB.Filename);
            // After a copy, the configuration file is still in the old folder.
            Assert.True(File.Exists(home + clsProject.CfgFileName));

            // Zurück an den Standardort, diesmal verschoben.
            Run(Cmd("mnuDataDir"), ("frmDataDir", f =>
            {
                var d = (frmDataDir)f;
                // This time the data is moved, so the other folder must be gone afterwards.
                d.radApplicationData.Checked = true; d.chkCopyData.Checked = true; d.radMoveData.Checked = true;
                Click(d.cmdOK);
            }));
            Assert.Equal(home, Project.DataDir);
            Assert.StartsWith(home, Program.ExcludeDB.Filename);
            Assert.False(Directory.Exists(target));
        }

        [Fact]
        public void Import4xSettingsMakesAProfileWithTheOldSettingsAndMailings()
        {
            frmMain main = App.Main;
            string old = Path.Combine(Tmp, "BM4");
            Directory.CreateDirectory(old);
            // The current mailings database serves as the old version's database.
            File.Copy(Project.dbMailingsPath, Path.Combine(old, "BulkMailer.mdm"));
            // Read from the private constant, so the password is encrypted with the same key the
            // import uses to decrypt it.
            string key = (string)typeof(clsCopy40Profile).GetField("C_LegacyIniKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The import reads the old version's settings from this registry key.
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"Software\VB and VBA Program Settings\BulkMailer30\Settings"))
            {
                k.SetValue("MailingDBPath", Path.Combine(old, "BulkMailer.mdm"));
                k.SetValue("SMTPServer", "mail.example.org");
                k.SetValue("SMTPPW", new clsCryptINI().EncryptINI("geheim", key));
            }
            // No steps: every window opened by the import is closed.
            List<string> msgs = Run(main.mnuImport4xSettings);
            Assert.Equal(new[] { Res.S56 }, msgs);
            Assert.Equal(Res.CopyProfile1, Project.Description);
            Assert.Equal("mail.example.org", Project.optSMTPServer);
            Assert.Equal("geheim", Project.optSMTPPW);
            // The mailings database is copied into the new profile as Mailings.mdm.
            Assert.Equal(Project.ProfileDir + "Mailings.mdm", Program.MailingsDB.Filename);
            Assert.Equal("1", Program.GetMySetting("CopyOldSettings", "0"));
            // Returns to the default profile so later tests don't run in the imported one.
            OpenProfile("Default");
        }

        [Fact]
        public void LanguageAndStyleChoicesAreSavedForTheNextStart()
        {
            frmMain main = App.Main;
            // The language commands are found by their keys; Single fails if a key is missing or
            // repeated.
            UICommand de = main.mnuLanguage.Commands.Cast<UICommand>().Single(c => c.Key == "de"), en = main.mnuLanguage.Commands.Cast<UICommand>().Single(c => c.Key == "en");
            try
            {
                // The switch is only saved, so the only message asks for a restart; finally
                // switches back to English.
                Assert.Equal(new[] { Res.RestartApplication }, Run(de));
                Assert.Equal("de", Program.GetMySetting("GUILanguage", ""));
                // Checked is tri-state, so it is compared with True rather than treated as a bool.
                Assert.True(de.Checked == Janus.Windows.UI.InheritableBoolean.True && en.Checked != Janus.Windows.UI.InheritableBoolean.True);
            }
            finally { Run(en); }

            UICommand[] styles = Cmd("mnuGUIStyle").Commands.Cast<UICommand>().ToArray();
            // Exactly one style must be checked; any other style will do for the switch.
            UICommand now = styles.Single(c => c.Checked == Janus.Windows.UI.InheritableBoolean.True), other = styles.First(c => c != now);
            Run(other);
            // The setting holds the command's text.
            Assert.Equal(other.Text, Program.GetMySetting("GUIStyleV7", ""));
            Assert.NotEqual(Janus.Windows.UI.InheritableBoolean.True, now.Checked);
            // Restores the style that was active before.
            Run(now);
        }

        [Fact]
        public void HelpLicenceAndUpdateCommandsHandTheirPagesToTheSystem()
        {
            // Ohne Browser meldet das System für jede Seite, dass es sie nicht öffnen kann; die
            // Adresse selbst gibt Process.Start nicht preis.
            frmMain main = App.Main;
            // Each command must give exactly this one message.
            foreach (UICommand c in new[] { main.mnuHelpContents, main.mnuHelp_License, main.mnuCheckUpdates })
                Assert.Equal(new[] { new System.ComponentModel.Win32Exception(2).Message }, Run(c));
        }

        [Fact]
        public void QuitAsksOnceToSwitchToMicrosoft365AndYesOpensTheOptions()
        {
            frmMain main = App.Main;
            // Clearing the flag makes Quit ask about the switch again.
            Program.SaveMySetting("IsUpdated904", false);
            bool shown = false;
            Assert.Equal(new[] { Res.UpgradeProjectFromSettingsToGraphAPI }, Run(main.mnuQuit, ("frmOptions", f => { shown = true; Click(((frmOptions)f).cmdCancel); })));
            // Abgebrochen: das Fenster bleibt offen und die Frage kommt beim nächsten Beenden wieder.
            Assert.True(shown && App.Ui(() => main.Visible));
            // After the cancel, the flag must still be unset.
            Assert.False(KS.Common.ObjectExtensions.SafeBool(Program.GetMySetting("IsUpdated904", false)));
        }

        [Fact]
        public void AboutBoxShowsTheVersion()
        {
            string text = null;
            Run(App.Main.mnuHelpAbout, ("frmAbout", f => { text = ((frmAbout)f).lblVersion.Text; Click(((frmAbout)f).cmdOK); }));
            var v = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(Program).Assembly.Location);
            Assert.Contains("Version " + v.FileVersion + "\r\n" + v.LegalCopyright + "\r\n", text);
            // Die license.key nach bestandener PIN-Prüfung trägt diese Hauptversion; clsLicense verlangt 9 oder mehr.
            Assert.True(v.FileMajorPart >= 9 && v.LegalCopyright != "");
        }

        [Fact]
        public void FeedbackModuleStartsWithTheProfilesIniFile()
        {
            frmMain main = App.Main;
            // Quit copies ReplyTo into the program settings before it starts the feedback module.
            Project.optReplyTo = "reply@example.org";
            Assert.Empty(Run(main.mnuFeedbackModul));
            Assert.Equal("reply@example.org", Program.GetMySetting("ReplyTo", ""));
            string ini = Project.ProfileDir + "Feedback.ini";
            int pid = 0;
            // /proc/<pid>/cmdline separates arguments with NUL. Directory names that are not
            // numbers map to 0 and are skipped.
            App.Wait(() => (pid = Directory.GetDirectories("/proc").Select(d => int.TryParse(Path.GetFileName(d), out int p) ? p : 0)
                .FirstOrDefault(p => p > 0 && Cmdline(p).Contains("BMFeedback.exe\0" + ini + "\0-CREATEINI"))) > 0);
            // Ends the started module so it outlives neither the test nor the run.
            System.Diagnostics.Process.GetProcessById(pid).Kill();
        }

        static string Cmdline(int pid)
        {
            // A process may exit or refuse reading between the listing and the read; either way it
            // counts as an empty command line.
            try { return File.ReadAllText("/proc/" + pid + "/cmdline"); } catch (IOException) { return ""; } catch (UnauthorizedAccessException) { return ""; }
        }
    }
}
