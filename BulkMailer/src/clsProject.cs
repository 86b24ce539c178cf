using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using KS.Common;

namespace BulkMailer
{
    /// <summary>
    /// A profile and its options. The data folder is kept in the registry ("DataDir"), the last
    /// opened profile too ("LastSection"); each profile is a section of BulkMailer.cfg in the data
    /// folder and has its own folder DataDir + SectionName. Database paths inside the profile
    /// folder are stored relative to it, so the data folder can be moved. Only the options changed
    /// on this instance are written over the saved ones, so two instances of one profile (the
    /// open one and the one frmProfiles edits) don't undo each other's changes.
    /// </summary>
    public class clsProject
    {
        public const string CfgFileName = "BulkMailer.cfg";
        private const string C_DefaultSection = "Default";
        /// <summary>
        /// These keys are stored encrypted with Program.C_PassKey; IsSecret matches them
        /// case-sensitively.
        /// </summary>
        private static readonly string[] SecretKeys = { "SMTPPW", "ProxyPW", "Pop3PW", "PIN" };
        private static readonly char Sep = Path.DirectorySeparatorChar;

        private Dictionary<string, string> values;
        /// <summary>
        /// Keys set on this instance since the last Reset or save; only these overwrite saved
        /// values in SaveOptions.
        /// </summary>
        private Dictionary<string, string> changed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The section whose file values were read last; pending changes are only carried over for
        /// that section.
        /// </summary>
        private string loadedSection = "";
        private string pDataDir;

        public clsProject()
        {
            pDataDir = Program.GetMySetting("DataDir", "").SafeString();
            if (pDataDir == "")
            {
                pDataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Weltadex-Software", "BulkMailer");
            }
            // The separator lets paths be built by concatenation, e.g. pDataDir + SectionName.
            pDataDir = WithSep(pDataDir);
            SectionName = "";
            Reset();
        }

        public string SectionName { get; set; }
        public string DataDir { get { return pDataDir; } }
        /// <summary>
        /// Ends with a separator; with no profile it is "" and relative paths stay relative.
        /// </summary>
        public string ProfileDir { get { return SectionName == "" ? "" : pDataDir + SectionName + Sep; } }
        public string OAuth2AccessToken { get; set; } = "";

        public string Description { get => Get("Description"); set => Set("Description", value); }
        public int LastMailingID { get => GetInt("LastMailingID"); set => Set("LastMailingID", value.ToString()); }
        public int LastTabPage { get => GetInt("LastTabPage"); set => Set("LastTabPage", value.ToString()); }

        public string dbAdressenPath { get => GetPath("AddressDB"); set => SetPath("AddressDB", value); }
        public string dbExcludePath { get => GetPath("ExcludeDB"); set => SetPath("ExcludeDB", value); }
        public string dbMailingsPath { get => GetPath("MailingsDB"); set => SetPath("MailingsDB", value); }
        /// <summary>
        /// Not an option: always Outbox.mdb in the profile folder.
        /// </summary>
        public string dbOutboxPath { get => ProfileDir + "Outbox.mdb"; }
        public string optOutboxDir { get => GetPath("OutboxDir"); set => SetPath("OutboxDir", value); }

        public string optProtocol { get => Get("Protocol"); set => Set("Protocol", value); }
        public bool IsGraphAPI { get => optProtocol == "GraphAPI"; }
        public string optSMTPServer { get => Get("SMTPServer"); set => Set("SMTPServer", value); }
        public string optSMTPPort { get => Get("SMTPPort"); set => Set("SMTPPort", value); }
        public bool optSMTPAuth { get => GetBool("SMTPAuth"); set => Set("SMTPAuth", value); }
        public string optSMTPUser { get => Get("SMTPUser"); set => Set("SMTPUser", value); }
        public string optSMTPPW { get => Get("SMTPPW"); set => Set("SMTPPW", value); }
        public EncryptionMethods optSmtpEncryption { get => (EncryptionMethods)GetInt("SmtpEncryption"); set => Set("SmtpEncryption", ((int)value).ToString()); }
        public int optSmtpTimeout { get => GetInt("SmtpTimeout"); set => Set("SmtpTimeout", value.ToString()); }
        public string optSender { get => Get("Sender"); set => Set("Sender", value); }
        public string optSenderName { get => Get("SenderName"); set => Set("SenderName", value); }
        public string optReplyTo { get => Get("ReplyTo"); set => Set("ReplyTo", value); }
        public string optOrganisation { get => Get("Organisation"); set => Set("Organisation", value); }
        public string optErrorTo { get => Get("ErrorTo"); set => Set("ErrorTo", value); }
        public string optReturnPath { get => Get("ReturnPath"); set => Set("ReturnPath", value); }
        public string optFQDN { get => Get("FQDN"); set => Set("FQDN", value); }
        public string optUnsubscribeLink { get => Get("UnsubscribeLink"); set => Set("UnsubscribeLink", value); }
        public int optBCC { get => GetInt("BCC"); set => Set("BCC", value.ToString()); }
        public string optBCCAllMails { get => Get("BCCAllMails"); set => Set("BCCAllMails", value); }
        public string optCodepage { get => Get("Codepage"); set => Set("Codepage", value); }
        public Codierungen optCodierung { get => (Codierungen)GetInt("Codierung"); set => Set("Codierung", ((int)value).ToString()); }
        public int optWrapText { get => GetInt("WrapText"); set => Set("WrapText", value.ToString()); }
        public bool optSessionBreak { get => GetBool("SessionBreak"); set => Set("SessionBreak", value); }
        public int optPause { get => GetInt("Pause"); set => Set("Pause", value.ToString()); }
        public int optDelay { get => GetInt("Delay"); set => Set("Delay", value.ToString()); }
        public string optPIN { get => Get("PIN"); set => Set("PIN", value); }
        public bool optUseProxy { get => GetBool("UseProxy"); set => Set("UseProxy", value); }
        public string optProxyHost { get => Get("ProxyHost"); set => Set("ProxyHost", value); }
        public string optProxyPort { get => Get("ProxyPort"); set => Set("ProxyPort", value); }
        public string optProxyUser { get => Get("ProxyUser"); set => Set("ProxyUser", value); }
        public string optProxyPW { get => Get("ProxyPW"); set => Set("ProxyPW", value); }
        public string optDNS1 { get => Get("DNS1"); set => Set("DNS1", value); }
        public string optDNS2 { get => Get("DNS2"); set => Set("DNS2", value); }
        public bool optPop3 { get => GetBool("Pop3"); set => Set("Pop3", value); }
        public string optPop3Server { get => Get("Pop3Server"); set => Set("Pop3Server", value); }
        public string optPop3Port { get => Get("Pop3Port"); set => Set("Pop3Port", value); }
        public string optPop3User { get => Get("Pop3User"); set => Set("Pop3User", value); }
        public string optPop3PW { get => Get("Pop3PW"); set => Set("Pop3PW", value); }
        public string optSPServer { get => Get("SPServer"); set => Set("SPServer", value); }
        public string optSPUser { get => Get("SPUser"); set => Set("SPUser", value); }
        public bool optSPDefaultCredentials { get => GetBool("SPDefaultCredentials"); set => Set("SPDefaultCredentials", value); }
        public string optPlaintextFontName { get => Get("PlaintextFontName"); set => Set("PlaintextFontName", value); }
        public int optPlaintextFontSize { get => GetInt("PlaintextFontSize"); set => Set("PlaintextFontSize", value.ToString()); }
        public string optHTMLSourceFontName { get => Get("HTMLSourceFontName"); set => Set("HTMLSourceFontName", value); }
        public int optHTMLSourceFontSize { get => GetInt("HTMLSourceFontSize"); set => Set("HTMLSourceFontSize", value.ToString()); }

        /// <summary>Sets every option to the value a new profile starts with.</summary>
        public void Reset()
        {
            // Keys not listed here read as "", 0 or false. Relative paths are resolved under
            // ProfileDir by GetPath.
            values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "Description", Properties.Resources.Profile1 }, { "Protocol", "SMTP" },
                { "SMTPPort", "25" }, { "SmtpTimeout", "60" }, { "BCC", "50" }, { "Pause", "50" }, { "Delay", "10" },
                { "Codepage", "UTF-8" }, { "Codierung", ((int)Codierungen.codQuotedPrintable).ToString() }, { "WrapText", "76" },
                { "Pop3Port", "110" }, { "SPDefaultCredentials", "1" },
                { "OutboxDir", "Outbox" + Sep }, { "AddressDB", "Addresses." + Program.ADBExtension }, { "ExcludeDB", "Exclude.mdb" }, { "MailingsDB", "Mailings.mdm" },
                { "PlaintextFontName", FontFamily.GenericMonospace.Name }, { "PlaintextFontSize", "10" },
                { "HTMLSourceFontName", FontFamily.GenericMonospace.Name }, { "HTMLSourceFontSize", "10" },
            };
            // This drops unsaved changes; LoadOptions copies them first.
            changed.Clear();
        }

        /// <summary>
        /// Reads this profile's section of BulkMailer.cfg over the defaults, keeping the changes not
        /// saved yet. With bReadSaved false (a profile just created by NewSection) only the
        /// defaults are kept.
        /// </summary>
        public void LoadOptions(bool bReadSaved)
        {
            if (SectionName == "")
            {
                SectionName = C_DefaultSection;
            }
            // Returns without touching values or changed.
            if (!bReadSaved)
            {
                return;
            }
            // Copied before Reset clears them; changes made while another section was loaded are
            // dropped.
            Dictionary<string, string> pending = SectionName == loadedSection ? new Dictionary<string, string>(changed) : new Dictionary<string, string>();
            Reset();
            Dictionary<string, string> section;
            // File values override the defaults; keys missing from the file keep their default.
            if (ReadCfg(pDataDir).TryGetValue(SectionName, out section))
            {
                foreach (KeyValuePair<string, string> kv in section)
                {
                    values[kv.Key] = IsSecret(kv.Key) ? new clsCryptINI().DecryptINI(kv.Value, Program.C_PassKey) : kv.Value;
                }
            }
            foreach (KeyValuePair<string, string> kv in pending)
            {
                // Set marks them changed again so the next SaveOptions writes them.
                Set(kv.Key, kv.Value);
            }
            loadedSection = SectionName;
        }

        /// <summary>Writes this profile's section to BulkMailer.cfg and remembers it as the last one.</summary>
        public void SaveOptions()
        {
            if (SectionName == "")
            {
                return;
            }
            Dictionary<string, Dictionary<string, string>> cfg = ReadCfg(pDataDir);
            Dictionary<string, string> section;
            // A missing section, or saving under another section than the one loaded, starts an
            // empty section, so every value is written.
            if (!cfg.TryGetValue(SectionName, out section) || SectionName != loadedSection)
            {
                section = cfg[SectionName] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            }
            foreach (KeyValuePair<string, string> kv in values)
            {
                // Saved keys are only overwritten when changed here, so edits another instance
                // saved meanwhile are kept; e.g. if frmProfiles saved SMTPServer and this instance
                // only changed Pause, the file keeps the new SMTPServer.
                if (!section.ContainsKey(kv.Key) || changed.ContainsKey(kv.Key))
                {
                    // An empty secret is stored as "", not encrypted.
                    section[kv.Key] = IsSecret(kv.Key) && kv.Value != "" ? new clsCryptINI().EncryptINI(kv.Value, Program.C_PassKey) : kv.Value;
                }
            }
            // The whole file is rewritten from what was just read, so other sections stay as they
            // were on disk.
            WriteCfg(pDataDir, cfg);
            changed.Clear();
            loadedSection = SectionName;
            Program.SaveMySetting("LastSection", SectionName);
        }

        /// <summary>The profile opened last, or the default one if it no longer exists.</summary>
        public string LastSectionName()
        {
            string S = Program.GetMySetting("LastSection", C_DefaultSection).SafeString();
            // Section names are compared ignoring case.
            return ReadCfg(pDataDir).ContainsKey(S) ? S : C_DefaultSection;
        }

        /// <summary>A section name that no profile uses yet: Profile2, Profile3, ...</summary>
        public string NewSection()
        {
            Dictionary<string, Dictionary<string, string>> cfg = ReadCfg(pDataDir);
            int i = 2;
            // Names with an existing folder are skipped too, since DeleteSection removes only the
            // section and leaves the folder.
            while (cfg.ContainsKey("Profile" + i) || Directory.Exists(pDataDir + "Profile" + i))
            {
                i++;
            }
            return "Profile" + i;
        }

        public void DeleteSection()
        {
            Dictionary<string, Dictionary<string, string>> cfg = ReadCfg(pDataDir);
            // The default profile is never deleted; the file is only written when the section
            // existed.
            if (SectionName != C_DefaultSection && cfg.Remove(SectionName))
            {
                WriteCfg(pDataDir, cfg);
            }
        }

        /// <summary>All profiles (section name, description); the default profile comes first.</summary>
        public List<ComboPair> EnumerateProjects()
        {
            Dictionary<string, Dictionary<string, string>> cfg = ReadCfg(pDataDir);
            List<ComboPair> list = new List<ComboPair>();
            // The default profile is listed even when the file has no such section.
            list.Add(new ComboPair(C_DefaultSection, Describe(cfg, C_DefaultSection)));
            foreach (string S in cfg.Keys)
            {
                if (!S.Equals(C_DefaultSection, StringComparison.OrdinalIgnoreCase))
                {
                    list.Add(new ComboPair(S, Describe(cfg, S)));
                }
            }
            return list;
        }

        /// <summary>
        /// Changes the data folder to TargetDir. With CopyFiles the data of SourceDir is copied
        /// there first (and with MoveFiles then removed from SourceDir); without it TargetDir must
        /// already hold BulkMailer data. The options are then read from the new folder.
        /// </summary>
        public void MoveDir(string SourceDir, string TargetDir, bool CopyFiles, bool MoveFiles)
        {
            TargetDir = WithSep(TargetDir);
            // SourceDir gets a separator first so D:\Data2 is not taken to be inside D:\Data.
            if (SourceDir != "" && TargetDir.StartsWith(WithSep(SourceDir), StringComparison.OrdinalIgnoreCase))
            {
                // The copy would run into itself, and a move would delete the target.
                Program.ErrMsgBox(Properties.Resources.DataDirM02);
                return;
            }
            try
            {
                if (CopyFiles && SourceDir != "" && Directory.Exists(SourceDir))
                {
                    CopyDir(new DirectoryInfo(SourceDir), TargetDir);
                }
                Directory.CreateDirectory(TargetDir);
            }
            catch (Exception ex)
            {
                // The data folder only changes once the data is in place.
                Program.ErrMsgBox(ex.Message);
                return;
            }
            pDataDir = TargetDir;
            // Saved before the source is deleted, so a failed delete still leaves the new folder
            // in use.
            Program.SaveMySetting("DataDir", pDataDir);
            try
            {
                if (CopyFiles && MoveFiles && Directory.Exists(SourceDir))
                {
                    Directory.Delete(SourceDir, true);
                }
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            // Cleared so LoadOptions drops the pending changes made under the old folder.
            loadedSection = "";
            LoadOptions(true);
        }

        private static void CopyDir(DirectoryInfo source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (FileInfo fi in source.GetFiles())
            {
                // Files already in the target are overwritten.
                fi.CopyTo(Path.Combine(target, fi.Name), true);
            }
            foreach (DirectoryInfo di in source.GetDirectories())
            {
                CopyDir(di, Path.Combine(target, di.Name));
            }
        }

        private string Describe(Dictionary<string, Dictionary<string, string>> cfg, string S)
        {
            string d;
            // An empty description shows the section name, or the Profile1 text for the default
            // profile.
            return cfg.ContainsKey(S) && cfg[S].TryGetValue("Description", out d) && d != "" ? d : (S == C_DefaultSection ? Properties.Resources.Profile1 : S);
        }

        private string Get(string key)
        {
            string v;
            return values.TryGetValue(key, out v) ? v : "";
        }

        private int GetInt(string key) { return Get(key).SafeInt(0); }
        /// <summary>
        /// Only "1" is true.
        /// </summary>
        private bool GetBool(string key) { return Get(key) == "1"; }
        /// <summary>
        /// Marks the key changed even when the value is unchanged; null is stored as "".
        /// </summary>
        private void Set(string key, string value) { values[key] = changed[key] = value ?? ""; }
        private void Set(string key, bool value) { Set(key, value ? "1" : "0"); }

        private string GetPath(string key)
        {
            string S = Get(key);
            // Example: "Mailings.mdm" in profile Profile2 becomes DataDir + "Profile2" + separator
            // + "Mailings.mdm"; rooted paths are kept.
            return S == "" || Path.IsPathRooted(S) ? S : ProfileDir + S;
        }

        private void SetPath(string key, string value)
        {
            value = value ?? "";
            // The inverse of GetPath: a path inside the profile folder is stored relative to it,
            // compared ignoring case.
            Set(key, ProfileDir != "" && value.StartsWith(ProfileDir, StringComparison.OrdinalIgnoreCase) ? value.Substring(ProfileDir.Length) : value);
        }

        private static bool IsSecret(string key) { return Array.IndexOf(SecretKeys, key) >= 0; }

        private static string WithSep(string dir)
        {
            return dir.EndsWith("\\") || dir.EndsWith("/") ? dir : dir + Sep;
        }

        /// <summary>Reads BulkMailer.cfg ("[section]" lines, then "key=value" lines).</summary>
        private static Dictionary<string, Dictionary<string, string>> ReadCfg(string dir)
        {
            Dictionary<string, Dictionary<string, string>> cfg = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            string fName = dir + CfgFileName;
            if (!File.Exists(fName))
            {
                return cfg;
            }
            Dictionary<string, string> section = null;
            foreach (string line in File.ReadAllLines(fName, Encoding.UTF8))
            {
                string L = line.Trim();
                // A repeated section name replaces the earlier section; lines before the first
                // section are ignored.
                if (L.StartsWith("[") && L.EndsWith("]"))
                {
                    section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    cfg[L.Substring(1, L.Length - 2)] = section;
                }
                else if (section != null && L.IndexOf('=') > 0)
                {
                    // Splits at the first '='; the key is trimmed but the value is kept as
                    // written, and a line starting with '=' is ignored.
                    section[L.Substring(0, L.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1);
                }
            }
            return cfg;
        }

        private static void WriteCfg(string dir, Dictionary<string, Dictionary<string, string>> cfg)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> s in cfg)
            {
                sb.Append('[').Append(s.Key).AppendLine("]");
                foreach (KeyValuePair<string, string> kv in s.Value)
                {
                    // A value must fit on one line, so line breaks are written as spaces and read
                    // back that way.
                    sb.Append(kv.Key).Append('=').AppendLine(kv.Value.Replace("\r", " ").Replace("\n", " "));
                }
            }
            // The data folder is created on the first save.
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + CfgFileName, sb.ToString(), Encoding.UTF8);
        }
    }
}
