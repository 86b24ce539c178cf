/*
 * Opens context help by building a help URL from a command number and a topic number and handing
 * it to Process.Start. The topic number is the position of the HelpKeys member.
 */
using System;
using BulkMailer.Properties;

namespace BulkMailer
{
    internal sealed class modHelp
    {
        public enum HelpCommands
        {
            HelpTopics = 1,
            HelpIndex = 3
        }

        /// <summary>
        /// These keys should match to the|abs keys in the html helpfiles
        /// </summary>
        public enum HelpKeys
        {
            /// <summary>
            /// The members have no explicit values, so each topic number is the member's
            /// declaration position counted from 0; for example, CTX_Anreden is 2. Inserting or
            /// reordering members shifts the number of every later member.
            /// </summary>
            CTX_HelpIndex,
            CTX_AdressMaske,
            CTX_Anreden,
            CTX_Auswahl,
            CTX_CompileMail,
            CTX_Gruppen,
            CTX_HTMLMail,
            CTX_ImportOptions,
            CTX_ImportWAB,
            CTX_MailResults,
            CTX_Options,
            CTX_OutboxMail,
            CTX_SelectExternFields,
            CTX_SendMail,
            CTX_DBImport,
            CTX_DBQuery,
            CTX_PIN,
            CTX_LICENSE,
            CTX_DirectDelivery,
            CTX_Exclude,
            CTX_Profiles,
            CTX_SharePoint,
            CTX_DataDir,
            CTX_Distributions,
            CTX_Interests,
        }

        /// <summary>
        /// Show a help topic
        /// </summary>
        /// <param name="cHelpKey">Help key</param>
        public static void ShowHelp(HelpKeys cHelpKey)
        {
            string strNavi;

            if (cHelpKey == HelpKeys.CTX_HelpIndex)
            {
                // The index uses CMD=3 with no KEY. Every other key uses CMD=1 plus its number, so
                // CTX_Anreden adds "?CMD=1&KEY=2" to the help URL.
                strNavi = Resources.C_HelpURL + "?CMD=" + System.Convert.ToInt32(HelpCommands.HelpIndex).ToString();
            }
            else
            {
                strNavi = Resources.C_HelpURL + "?CMD=" + System.Convert.ToInt32(HelpCommands.HelpTopics).ToString() + "&KEY=" + System.Convert.ToInt32(cHelpKey).ToString();
            }

            try
            {
                // If Process.Start fails, the message is shown and the exception is not rethrown.
                System.Diagnostics.Process.Start(strNavi);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
        }
    }
}
