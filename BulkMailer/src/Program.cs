/*
 * Starts the application and holds the state that other code reaches through static members: the
 * four Access database wrappers, the language choice, the main form, the project and the send
 * settings. Main allows only one instance and checks that the ACE OLE DB provider loads. It picks
 * the UI culture from the system and the saved GUILanguage value, installs error handlers, shows
 * the splash, seeds per-user settings from the machine-wide registry section, builds the main form
 * and the database objects, and runs the message loop. Registry helpers, message boxes and a data
 * reader helper serve the rest of the program.
 */
using Microsoft.Identity.Client;
using Microsoft.Win32;
using System;
using System.Data.OleDb;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;


using BulkMailer.Properties;
using BulkMailer.BL;
using KS.Common;
using KS.DBImport;
using VALSANO.Email;

namespace BulkMailer
{
    internal sealed class Program
    {
        /// <summary>
        /// The four database wrappers stay null until Main assigns them, which happens after
        /// frmMain has been constructed, so code in the frmMain constructor cannot use them yet.
        /// </summary>
        public static BL.clsAccessDatabse AddressDB = null;
        public static BL.clsAccessDatabse ExcludeDB = null;
        public static BL.clsAccessDatabse OutboxDB = null;
        public static BL.clsAccessDatabse MailingsDB = null;
        public static clsLanguageSelection LanguageSelection = null;

        public static string DialogTitle = "BulkMailer 2026";
        public static string DialogTitleLong = "BulkMailer 2026 Professional";
        public const string VersionZusatz = "";
        /// <summary>
        /// Registry path, under either HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE, that every settings
        /// helper in this class reads or writes; changing it hides all settings saved under the old
        /// path.
        /// </summary>
        public static string C_RegistrySectionKey = @"Software\Weltadex-Software\BulkMailer\Settings";
        public const string C_PassKey = "YOUR_PASS_KEY";
        public static string CurrentGUIStyle = "Windows7";
        public const string C_FIELD_LEFT = "[";
        public const string C_FIELD_RIGHT = "]";
        public const string ADBExtension = "bm3";
        public const string EDBExtension = "bmx";
        /// <summary>
        /// modOutbox uses this when it creates outbox files; IsAce16Installed repeats the same
        /// provider name as a literal, so a change here must also be made there.
        /// </summary>
        public const string MDAC_PROVIDER = "Microsoft.ACE.OLEDB.16.0";
        /// <summary>
        /// Passed as the Jet OLEDB:Engine Type value when modOutbox creates a new outbox file.
        /// </summary>
        public const int MDAC_ENGINE = 5;

        public enum enuLicense
        {
            unknown = 0,
            Demo = 1,
            UpgradeDemo = 2,
            Full = 3
        }

        /// <summary>
        /// Main sets this to Full at startup; Demo and UpgradeDemo are never assigned in this
        /// class.
        /// </summary>
        public static enuLicense License;
        public static System.Globalization.CultureInfo StartUpUICulture;
        public static System.Globalization.CultureInfo CurrentUICulture;
        public static frmMain fMainForm = null;
        public static frmSplash fSplash = null;
        public static clsProject Project = null;
        public static bool bDBIntern = false;
        public static UniversalDB UDB;

        /// <summary>
        /// Probes the provider by opening a connection to a data source named test. An
        /// OleDbException means the provider loaded and only the file was missing, so it counts as
        /// installed. Any other exception, such as the InvalidOperationException raised when the
        /// provider is not registered, counts as missing.
        /// </summary>
        public static bool IsAce16Installed()
        {
            try
            {
                using (var conn = new OleDbConnection(
                    "Provider=Microsoft.ACE.OLEDB.16.0;Data Source='test';"))
                {
                    conn.Open();   // Wenn Engine fehlt → Exception
                    return true;
                }
            }
            catch (OleDbException)
            {
                // Engine vorhanden, aber Test-Datei existiert nicht → ignorieren
                return true;
            }
            catch (Exception)
            {
                // Engine fehlt
                return false;
            }
        }

        /// <summary>
        /// Maps true and false onto the Janus tri-state enum; the third, inherited state is never
        /// returned.
        /// </summary>
        public static Janus.Windows.UI.InheritableBoolean JanusBool(bool b)
        {
            if (b == true)
            {
                return Janus.Windows.UI.InheritableBoolean.True;
            }
            else
            {
                return Janus.Windows.UI.InheritableBoolean.False;
            }
        }

        /// <summary>
        /// Reads one value from the user's section through the KSRegistry wrapper and hands
        /// DefaultValue to the wrapper. If the wrapper throws, the message is shown and
        /// DefaultValue is returned, so callers get a value back in both cases.
        /// </summary>
        public static object GetMySetting(string ValueKey, object DefaultValue)
        {
            KS.Common.KSRegistry cReg = default(KS.Common.KSRegistry);

            try
            {
                cReg = new KS.Common.KSRegistry();
                cReg.RegTree = KS.Common.KSRegistry.RegTrees.HKEY_CURRENT_USER;
                cReg.sectionKey = C_RegistrySectionKey;
                cReg.valueKey = ValueKey;
                cReg.defaultValue = DefaultValue;
                return cReg.value;
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                return DefaultValue;
            }
        }

        /// <summary>
        /// The write happens in the wrapper's value setter; there is no separate save call. A
        /// failed write only shows a message and is not reported to the caller.
        /// </summary>
        public static void SaveMySetting(string ValueKey, object Value)
        {
            KS.Common.KSRegistry cReg = default(KS.Common.KSRegistry);

            try
            {
                cReg = new KS.Common.KSRegistry();
                cReg.RegTree = KS.Common.KSRegistry.RegTrees.HKEY_CURRENT_USER;
                cReg.sectionKey = C_RegistrySectionKey;
                cReg.valueKey = ValueKey;
                cReg.value = Value;
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
        }

        /// <summary>
        /// Both wrappers must already have RegTree and sectionKey set; only valueKey changes from
        /// call to call. Any failure, including a key that is missing on the machine side, is
        /// swallowed so that the remaining keys are still copied.
        /// </summary>
        private static void CopyMySetting(KS.Common.KSRegistry cRegLM, KS.Common.KSRegistry cRegCU, string ValueKey)
        {
            try
            {
                cRegLM.valueKey = ValueKey;
                cRegCU.valueKey = ValueKey;
                cRegCU.value = cRegLM.value;
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Seeds the user's settings from the machine-wide section. Nothing is copied if the user
        /// section already exists or if the machine section does not exist, and any error during
        /// those checks cancels the copy. Only the fourteen keys listed below are copied.
        /// </summary>
        public static void CopySettingsFromLocalMachine()
        {
            KS.Common.KSRegistry cRegLM;
            KS.Common.KSRegistry cRegCU;

            try
            {
                cRegCU = new KS.Common.KSRegistry();
                cRegCU.RegTree = KS.Common.KSRegistry.RegTrees.HKEY_CURRENT_USER;
                cRegCU.sectionKey = C_RegistrySectionKey;
                if (cRegCU.SectionExists() == true)
                {
                    return;
                }

                cRegLM = new KS.Common.KSRegistry();
                cRegLM.RegTree = KS.Common.KSRegistry.RegTrees.HKEY_LOCAL_MACHINE;
                cRegLM.sectionKey = C_RegistrySectionKey;
                if (cRegLM.SectionExists() == false)
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }

            // Each key is copied on its own, so a new machine-wide default needs another line
            // here.
            CopyMySetting(cRegLM, cRegCU, "BCCName");
            CopyMySetting(cRegLM, cRegCU, "CompileBCC");
            CopyMySetting(cRegLM, cRegCU, "CompileNoDoubletts");
            CopyMySetting(cRegLM, cRegCU, "CompilePreferences");
            CopyMySetting(cRegLM, cRegCU, "CopyOldSettings");
            CopyMySetting(cRegLM, cRegCU, "LastIniFile");
            CopyMySetting(cRegLM, cRegCU, "MainHeight");
            CopyMySetting(cRegLM, cRegCU, "MainLeft");
            CopyMySetting(cRegLM, cRegCU, "MainTop");
            CopyMySetting(cRegLM, cRegCU, "MainWidth");
            CopyMySetting(cRegLM, cRegCU, "NavigatorWidth");
            CopyMySetting(cRegLM, cRegCU, "ReplyTo");
            CopyMySetting(cRegLM, cRegCU, "Sender");
            CopyMySetting(cRegLM, cRegCU, "ShowLic");
        }

        /// <summary>
        /// The connection must already be open. On success the caller owns the returned reader and
        /// must close it. On failure a message is shown and null is returned, so callers must test
        /// for null. The command is disposed in every case.
        /// </summary>
        public static OleDbDataReader ExecuteSQLDataReader(OleDbConnection DBConn, string strSQL)
        {
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            try
            {
                cmd = new OleDbCommand(strSQL, DBConn);
                dr = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                return null;
            }
            finally
            {
                if ((cmd != null))
                {
                    cmd.Dispose();
                }
            }
            return dr;
        }

        public static void CursorWait()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
        }

        public static void CursorDefault()
        {
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        public static void ErrMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void InfoMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult QuestionMsgBox(string S)
        {
            // Returns Yes, No or Cancel, so callers must handle Cancel apart from No.
            return MessageBox.Show(S, DialogTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public struct ExternFields
        {
            public string EMail;

            public string Title;

            public string FirstName;

            public string LastName;

            public string Company;

            public string DisplayName;
        }

        /// <summary>
        /// The one shared instance of ExternFields; because it is a struct field, code reads and
        /// changes it in place through Program.DBEFields.
        /// </summary>
        public static ExternFields DBEFields;

        public struct tSendTimer
        {
            public bool bEnabled;

            public object dtDate;

            public bool bExclude;

            public bool bProtocoll;

            public bool bBounce;

            public int BounceCount;
        }

        public static tSendTimer SendTimer;

        /// <summary>
        /// Main only stores the raw command-line arguments here; other code reads them later.
        /// </summary>
        public static string[] CommandLines;
        [STAThread]
        public static void Main(string[] args)
        {
            // A second start only brings the running instance's window to the front and then
            // exits.
            if (modPrevInstance.IsProcessAlreadyRunning())
            {
                modPrevInstance.RaiseOtherProcess();
                return;
            }

            // This check runs before any form or database object exists, so a missing provider
            // ends the program with just this message.
            if (!IsAce16Installed())
            {
                MessageBox.Show("Microsoft Access Database Engine 2016 (64-Bit) is not installed. Please install it to run this application.", DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            StartUpUICulture = Thread.CurrentThread.CurrentUICulture;
            // The default is the two-letter code of the system UI culture, and Chinese is widened
            // to zh-CHS. A saved GUILanguage value overrides it: a German system with GUILanguage
            // set to fr yields fr. A code that is not in LanguageCodes, or one that CultureInfo
            // rejects, falls back to en.
            string S = StartUpUICulture.TwoLetterISOLanguageName;
            if ((S == "zh"))
            {
                S = "zh-CHS";
            }
            // GUILanguage is read before CopySettingsFromLocalMachine runs, and it is not one of
            // the keys that method copies.
            S = KS.Common.ObjectExtensions.SafeString(GetMySetting("GUILanguage", S));
            LanguageSelection = new clsLanguageSelection();
            try
            {
                if (LanguageSelection.LanguageCodes.Contains(S))
                {
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(S);
                }
                else
                {
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                }
            }
            catch (Exception)
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
            CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            // Without a debugger, unhandled UI-thread and AppDomain exceptions go to ShowError.
            // With a debugger attached, first-chance exception messages are only written to the
            // console and nothing is caught globally.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                System.Windows.Forms.Application.ThreadException += Application_ThreadException;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            }
            else
            {
                AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;
            }

            {

                CommandLines = args;
                // Update paints the splash at once, and DoEvents runs pending messages before the
                // slower startup work blocks the thread.
                fSplash = new frmSplash();
                fSplash.Show();
                fSplash.Update();
                BulkMailerHelpers.DoEvents();
                // Runs before frmMain is created, so the main form already sees the copied
                // settings.
                CopySettingsFromLocalMachine();
                fMainForm = new frmMain();
                License = enuLicense.Full;
                AddressDB = new clsAccessDatabse();
                ExcludeDB = new clsAccessDatabse();
                OutboxDB = new clsAccessDatabse();
                MailingsDB = new clsAccessDatabse();
                // The splash is closed and disposed before Application.Run, so it never stays open
                // next to the main form.
                fSplash.Close();
                fSplash.Dispose();
                Application.Run(fMainForm);
            }
        }
        private static void CurrentDomain_FirstChanceException(object sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e)
        {
            System.Console.WriteLine("FCE: {0}", e.Exception.Message);
        }
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowError(e.ExceptionObject.ToString());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowError(e.Exception.ToString());
        }

        /// <summary>
        /// Shows error dialog
        /// </summary>
        /// <param name="strError"></param>
        private static void ShowError(string strError)
        {
            //Show the dialog
            KS.ErrorHandler.GlobalErrorHandlerForm frmGlobalErrorHandlerForm = new(); 
            // Puts the title and product version in front of the full exception text. fMainForm is
            // still null if the failure happens before it is created, and ShowDialog then opens
            // without an owner.
            frmGlobalErrorHandlerForm.ErrorMessage = Program.DialogTitle + " - " + Application.ProductVersion.ToString() + "\r\n\r\n" + strError;
            frmGlobalErrorHandlerForm.ShowDialog(fMainForm);
            frmGlobalErrorHandlerForm.Dispose();
        }
    }
}
