using System.Data.Common;

namespace KS.Common
{
    public static class DatabaseHelpers
    {
        /// <summary>OleDb-Verbindungszeichenfolge für eine Access-Datei; Timeout in Sekunden.</summary>
        public static string GetAccessConnectionString(string Filename, long Timeout, string Provider = "Microsoft.ACE.OLEDB.16.0")
        {
            // The builder quotes values containing separators, so a path with ';' stays one value.
            return new DbConnectionStringBuilder { ["Provider"] = Provider, ["Data Source"] = Filename, ["Connect Timeout"] = Timeout }.ConnectionString;
        }
    }
}
