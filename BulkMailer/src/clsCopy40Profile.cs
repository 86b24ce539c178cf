/*
 * Migrates settings and database files from an earlier installation into a new profile. Old
 * settings are read from the current user's registry, under the key that classic VB SaveSetting
 * writes to. RunOnce tells whether the migration is still pending, and OldInstallFound checks that
 * an old program folder can be found. Copy40Profile creates the profile, copies the mail-server
 * and sending options, decrypts stored secrets, and copies the mailing, exclude and address
 * databases. It then records that the copy was done.
 */
using System;
//-------
using Microsoft.Win32;
using KS.Common;
using System.IO;

namespace BulkMailer
{
    /// <summary>
    /// Copy old BM Profile
    /// </summary>
    public class clsCopy40Profile
    {

        #region GetBMVBSettings

        private const string C_BulkMailerSection = "BulkMailer30";
        private const string C_SectionKey = "Settings";
        private const string C_LegacyIniKey = "<LEGACY_INI_KEY>";

        /// <summary>
        /// Returns the named value as a string. It falls back to DefaultValue when the key or value
        /// is missing, or when reading throws.
        /// </summary>
        private string GetBMVBSetting(string ValueKey, object DefaultValue)
        {
            try
            {
                RegistryKey keyMySettings;
                object vSetting = null;
                keyMySettings = Registry.CurrentUser.OpenSubKey("Software\\VB and VBA Program Settings\\" + C_BulkMailerSection + "\\" + C_SectionKey, false);
                if (keyMySettings == null)

                {
                    vSetting = DefaultValue;
                }
                else
                {
                    vSetting = keyMySettings.GetValue(ValueKey, DefaultValue);
                }
                if (keyMySettings != null)
                {
                    keyMySettings.Close();
                }
                if (vSetting == null)
                {
                    return DefaultValue.ToString();
                }
                else
                {
                    return vSetting.ToString();
                }
            }
            catch (Exception)
            {
                return DefaultValue.ToString();

            }
        }
        #endregion

        /// <summary>
        /// True while CopyOldSettings is still "0", that is, until Copy40Profile has stored "1". An
        /// error reading the setting counts as not pending.
        /// </summary>
        public bool RunOnce()
        {
            string S = "";
            try
            {
                S = Program.GetMySetting("CopyOldSettings", "0").SafeString();

            }
            catch( Exception)
            {
                return false;
            }
            
            return (S=="0");

            
        }
        /// <summary>
        /// Searches in order: the folder of the stored mailing database path, then the executable
        /// under two fixed program-files paths. Returns an empty string when none of them exists.
        /// </summary>
        public string GetBulkMailer4Dir()
        {
            string S;

            S = GetBMVBSetting("MailingDBPath", "");
            if (HelperFunctions.FileExists(S))
            {
                return Strings.GetPathName(S);
            }

            S = "c:\\Programme\\BulkMailer4\\BulkMailer.exe";
            if (HelperFunctions.FileExists(S))
	        {
                return Strings.GetPathName(S);
	 
	        }
            S = "c:\\Program Files\\BulkMailer4\\BulkMailer.exe";
            if (HelperFunctions.FileExists(S))
            {
                return Strings.GetPathName(S);

            }
	        return "";
        }

        public bool OldInstallFound()
        {
            try
            {
                return (
                    (GetBulkMailer4Dir() != "")
                    );
            }
            catch (Exception)
            {

                return false;
            }

        }

        /// <summary>
        /// Saves the current profile, then resets the project and opens a fresh section, so the
        /// migrated options go into a new profile instead of overwriting the current one.
        /// </summary>
        public void Copy40Profile()
        {
            string BM4Dir = "";

            clsProject P = Program.Project;

            P.SaveOptions();
            P.Reset(); //--> Reset values
            P.SectionName = P.NewSection();
            P.LoadOptions( false);

            //COPYSMTP:
            P.Description = Properties.Resources.CopyProfile1;
            P.SaveOptions();


            BulkMailerHelpers.MakeDir(P.ProfileDir);

            // Missing values take the defaults given here, for example port 25 for SMTP and 110
            // for POP3.
            P.optSMTPServer = GetBMVBSetting("SMTPServer", "").SafeString();
            P.optSMTPPort = GetBMVBSetting("SMTPPort", "25").SafeString();
            P.optSMTPAuth = GetBMVBSetting("SMTPAuth", "0").SafeBool();
            P.optSMTPUser=GetBMVBSetting("SMTPUser", "").SafeString();
            P.optSMTPPW = GetBMVBSetting("SMTPPW", "").SafeString();
            P.optSender=GetBMVBSetting("Sender", "").SafeString();
            P.optSenderName = GetBMVBSetting("SenderName", "").SafeString();
            P.optReplyTo = GetBMVBSetting("ReplyTo", "").SafeString();
            P.optBCC = GetBMVBSetting("BCC", "50").SafeInt(50);
            P.optPop3 = Strings.ParseBool(GetBMVBSetting("Pop3BeforeSMTP", "0"));
            P.optPop3Server = GetBMVBSetting("Pop3Server", "").SafeString();
            P.optPop3Port = GetBMVBSetting("Pop3Port", "110").SafeString();
            P.optPop3User = GetBMVBSetting("Pop3User", "").SafeString();
            P.optPop3PW = GetBMVBSetting("Pop3PW", "").SafeString();
            P.optSessionBreak = Strings.ParseBool(GetBMVBSetting("SessionBreak", "0"));
            P.optPause = GetBMVBSetting("Pause", "50").SafeInt(50);
            P.optDelay = GetBMVBSetting("Delay", "10").SafeInt(10);
            P.optPIN=GetBMVBSetting("PIN", "").SafeString();


            // The two passwords and the PIN are decrypted with C_LegacyIniKey before the profile
            // is saved.
            P.optSMTPPW = new clsCryptINI().DecryptINI(P.optSMTPPW, C_LegacyIniKey);
            P.optPop3PW = new clsCryptINI().DecryptINI(P.optPop3PW, C_LegacyIniKey);
            P.optPIN = new clsCryptINI().DecryptINI( P.optPIN, C_LegacyIniKey);

            P.SaveOptions();

            //Now deal with the DBs

            string OldMailingPath;

            try
            {
                BM4Dir = GetBulkMailer4Dir().SafeString();

            }
            catch (Exception)
            {
                return;
            }
	        // Without an old folder the database copies are skipped, and because the method
	        // returns before its last line, CopyOldSettings stays "0".
	        if (BM4Dir == "")
	        {
                return;

	        }
            BM4Dir = Strings.BackSlash(BM4Dir, true);


            //Get Mailing DB
            try
            {


                OldMailingPath = GetBMVBSetting("MailingDBPath", "").SafeString();

                if (!HelperFunctions.FileExists(OldMailingPath))
                {
                    // When the stored path no longer exists, the mailing database is looked for
                    // under its default name in the old folder.
                    OldMailingPath = BM4Dir + "BulkMailer.mdm";
                }

                if (HelperFunctions.FileExists(OldMailingPath))
                {
                	// Copy 4.0 Mailing.mdm to the new profile
                    Program.Project.dbMailingsPath = Program.Project.ProfileDir + "Mailings.mdm";
                    // File.Copy without overwrite throws if the target already exists. The catch
                    // reports this, and the other databases are still copied because each has its
                    // own try block.
                    File.Copy(OldMailingPath, Program.Project.dbMailingsPath);

                }
         
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e.Message);

            }

            try
            {
                string OldExcludePath;

                OldExcludePath = GetBMVBSetting("ExcludeDBPath", "").SafeString();
                if (HelperFunctions.FileExists(OldExcludePath))
                {
                	//Exclude.mdb kopieren
                    Program.Project.dbExcludePath = Program.Project.ProfileDir + "Exclude.mdb";
                    File.Copy(OldExcludePath, Program.Project.dbExcludePath);

                }
            }
            catch (Exception e)
            {
                Program.ErrMsgBox( e.Message);

            }

            try
            {
                string OldAddressPath;

                OldAddressPath = GetBMVBSetting("AddressDBPath", "").SafeString();
                // Only an address database with the BM3 extension is copied, and it keeps its file
                // name inside the profile folder.
                if (OldAddressPath != "" && Strings.GetExtension(OldAddressPath, false).ToUpper() == "BM3" && HelperFunctions.FileExists(OldAddressPath))
                {
                    Program.Project.dbAdressenPath = Program.Project.ProfileDir + Strings.GetFilename(OldAddressPath);
                    File.Copy(OldAddressPath, Program.Project.dbAdressenPath);


                }
            }
            catch (Exception e)
            {
                Program.ErrMsgBox( e.Message);

            }
            // Saves the database paths set above, then marks the migration as done, so RunOnce
            // returns false from then on.
            Program.Project.SaveOptions();

            Program.SaveMySetting("CopyOldSettings", "1");
        }
    }
}
