using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace KS.Common
{
    public static class BulkMailerHelpers
    {
        public static void DoEvents() => Application.DoEvents();

        /// <summary>Legt das Verzeichnis (mit allen fehlenden übergeordneten) an; false, wenn das nicht geht.</summary>
        public static bool MakeDir(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Name dieses Rechners (für HELO/EHLO).</summary>
        public static string LocalName() => Dns.GetHostName();
    }
}
