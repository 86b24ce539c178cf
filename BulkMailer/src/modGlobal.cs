using System;
using System.Data.OleDb;
using System.Windows.Forms;
using KS.Common;
using System.Threading;
using Janus.Windows.GridEX;
using System.Globalization;

namespace BulkMailer
{
    internal sealed class modGlobal
    {

        #region // global Variables and constants
        /// <summary>
        /// This suffix is empty.
        /// </summary>
        public const string VersionZusatz = "";
        public const string C_PassKey = "PASS_KEY_PLACEHOLDER";
        public const string C_FIELD_LEFT = "[";
        public const string C_FIELD_RIGHT = "]";
        public const string ADBExtension = "bm3";
        public const string EDBExtension = "bmx";
        public const string MDAC_PROVIDER = "Microsoft.Jet.OLEDB.4.0";


        public static enuLicense License;
        public static System.Globalization.CultureInfo StartUpUICulture;
        public static KS.DBImport.UniversalDB UDB;
        public static BulkMailer.BL.clsAccessDatabse AddressDB { get => Program.AddressDB; set => Program.AddressDB = value; }
        public static BulkMailer.BL.clsAccessDatabse ExcludeDB { get => Program.ExcludeDB; set => Program.ExcludeDB = value; }
        public static BulkMailer.BL.clsAccessDatabse OutboxDB { get => Program.OutboxDB; set => Program.OutboxDB = value; }
        public static BulkMailer.BL.clsAccessDatabse MailingsDB { get => Program.MailingsDB; set => Program.MailingsDB = value; }
        public static string DialogTitle => Program.DialogTitle;
        public static string DialogTitleLong = "BulkMailer 2008 Professional";
        public static ExternFields DBEFields;
        public static string C_RegistrySectionKey = "Software\\Weltadex-Software\\BulkMailer\\Settings";
        public static tSendTimer SendTimer;

        public static string CurrentGUIStyle = "Vista";
        public static frmMain fMainForm { get => Program.fMainForm; set => Program.fMainForm = value; }
        public static frmSplash fSplash { get => Program.fSplash; set => Program.fSplash = value; }
        public static clsProject Project { get => Program.Project; set => Program.Project = value; }
        public static bool bDBIntern = false;
        // The older files read the same resources as Properties.Resources.
        public static System.Resources.ResourceManager RM => BulkMailer.Properties.Resources.ResourceManager;
        public static OleDbConnection DbConnAddress => Program.AddressDB.DBConn;
        private static clsConstants constants;
        public static clsConstants Constants
        {
            get
            {
                if (constants == null)
                {
                    constants = new clsConstants();
                    constants.LoadResources();
                }
                return constants;
            }
        }

        public static string[] CommandLines;

        /// <summary>
        /// Holds the column names of an external database that map to the mail fields.
        /// </summary>
        public struct ExternFields
        {
            public string EMail;
            public string Title;
            public string FirstName;
            public string LastName;
            public string Company;
            public string DisplayName;
        }

        public enum enuLicense
        {
            unknown,
            Demo,
            UpgradeDemo,
            Full
        }

        public struct tSendTimer
        {
            public bool bEnabled;
            public System.Object dtDate;
            public bool bExclude;
            public bool bProtocoll;
            public bool bBounce;
            public int BounceCount;
        }
        #endregion

        #region // Transformations

        /// <summary>
        /// Converts a bool to the Janus tri-state value. It never returns Default.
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

        #endregion

        #region // Registry

        public static object GetMySetting(string ValueKey, object DefaultValue)
        {
            try
            {
                KSRegistry cReg = new KSRegistry();
                cReg.RegTree = KSRegistry.RegTrees.HK_CURRENT_USER;
                cReg.sectionKey = C_RegistrySectionKey;
                cReg.valueKey = ValueKey;
                cReg.defaultValue = DefaultValue;
                // Reads from the current user's key. Any failure shows a message box and returns
                // DefaultValue, so a caller always gets a value back.
                return cReg.value;
            }
            catch (Exception e)
            {
                ErrMsgBox(e.Message);
                return DefaultValue;
            }
        }

        public static void SaveMySetting(string ValueKey, object Value)
        {
            try
            {
                KSRegistry cReg = new KSRegistry();
                cReg.RegTree = KSRegistry.RegTrees.HK_CURRENT_USER;
                cReg.sectionKey = C_RegistrySectionKey;
                cReg.valueKey = ValueKey;
                // Assigning the value writes it to the current user's key. Failures are only shown
                // to the user and are never thrown to the caller.
                cReg.value = Value;
            }
            catch (Exception e)
            {
                ErrMsgBox(e.Message);
            }
        }

        private static void CopyMySetting(KS.Common.KSRegistry cRegLM, KS.Common.KSRegistry cRegCU, string ValueKey)
        {
            try
            {
                cRegLM.valueKey = ValueKey;
                cRegCU.valueKey = ValueKey;
                // Copies one value from the machine-wide key to the user key. A value that is
                // missing or unreadable is skipped silently, so the remaining values in the list
                // still get copied.
                cRegCU.value = cRegLM.value;
            }
            catch { }
        }

        public static void CopySettingsFromLocalMachine()
        {
            KSRegistry cRegCU;
            KSRegistry cRegLM;
            try
            {
                cRegCU = new KSRegistry();
                cRegCU.RegTree = KSRegistry.RegTrees.HK_CURRENT_USER;
                cRegCU.sectionKey = modGlobal.C_RegistrySectionKey;

                // The copy runs only while the user has no settings key yet. Once anything has
                // been saved for the user, the machine-wide values are never applied again.
                if (cRegCU.SectionExists()) return;

                cRegLM = new KSRegistry();
                cRegLM.RegTree = KSRegistry.RegTrees.HK_LOCAL_MACHINE;
                cRegLM.sectionKey = modGlobal.C_RegistrySectionKey;

                // Nothing is copied when there is no machine-wide key either. If either check
                // throws, the method returns without copying.
                if (!cRegLM.SectionExists()) return;
            }
            catch (Exception)
            {
                return;
            }


            // Only these named values are copied, one at a time. Values not in this list stay
            // machine-only, so a new per-user preference must be added here to be carried over.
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




        #endregion

        #region // DB
        public static OleDbDataReader ExecuteSQLDataReader(OleDbConnection DBConn, string strSQL)
        {
            OleDbCommand cmd = null;
            try
            {
                cmd = new OleDbCommand(strSQL, DBConn);
                // The command is disposed in the finally block while the returned reader is still
                // open. The caller owns the reader and must close it. On any error the message is
                // shown and null is returned, so callers must check for null.
                return cmd.ExecuteReader();
            }
            catch (Exception e)
            {
                ErrMsgBox(e.Message);
                return null;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }
        #endregion

        #region // GUI Helpers

        public static void CursorWait()
        {
            Cursor.Current = Cursors.WaitCursor;
        }
        public static void CursorDefault()
        {
            Cursor.Current = Cursors.Default;
        }

        public static void ErrMsgBox(string S)
        {
            MessageBox.Show(S, modGlobal.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        public static void InfoMsgBox(string S)
        {
            MessageBox.Show(S, modGlobal.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public static DialogResult QuestionMsgBox(string S)
        {
            return MessageBox.Show(S, modGlobal.DialogTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        #endregion

        #region // Startup
        [STAThread]
        public static void Main(String[] args)
        {
            // Only one instance runs. A second start brings the existing process forward and exits
            // before any window or setting is touched.
            if (modPrevInstance.IsProcessAlreadyRunning() == true)
            {
                modPrevInstance.RaiseOtherProcess();
                return;
            }
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);


            // The culture is kept before it is overridden below, so the system's own language
            // stays available later.
            modGlobal.StartUpUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // A stored "de" or "en" forces that language. Any other value, including the empty
            // default, follows the system culture: "de-AT" gives "de-DE", while "fr-FR" gives
            // "en-US".
            System.String GUILanguage = KS.Common.Strings.GetSafeString(modGlobal.GetMySetting("GUILanguage", ""));
            switch (GUILanguage)
            {
                case "de":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                    break;
                case "en":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    break;
                default:
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("de"))
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                    }
                    else
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    }
                    break;
            }
            modGlobal.CommandLines = args;

            modGlobal.fSplash = new frmSplash();
            modGlobal.fSplash.Show();
            modGlobal.fSplash.Update();

            // Pumps pending messages so the splash screen paints before the slower startup work
            // below.
            BulkMailerHelpers.DoEvents();


            // The machine-wide copy must happen before frmMain is created, so the main window
            // reads the copied preferences on its first start.
            CopySettingsFromLocalMachine();
            modGlobal.fMainForm = new frmMain();

            modGlobal.License = enuLicense.Full;
            modGlobal.AddressDB = new BulkMailer.BL.clsAccessDatabse(); 
            modGlobal.ExcludeDB = new BulkMailer.BL.clsAccessDatabse(); 
            modGlobal.OutboxDB = new BulkMailer.BL.clsAccessDatabse(); 
            modGlobal.MailingsDB = new BulkMailer.BL.clsAccessDatabse(); 


            // The splash screen is closed before Application.Run, so frmMain becomes the only
            // window of the message loop.
            modGlobal.fSplash.Close();
            modGlobal.fSplash.Dispose();
            System.Windows.Forms.Application.Run(modGlobal.fMainForm);


        }
        #endregion
    }

}
