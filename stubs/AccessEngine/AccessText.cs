// Stand-in for the Access database engine's text comparison: Access compares text without regard
// to case, umlauts included; SQLite's NOCASE collation and LIKE fold only ASCII. Both are replaced
// on every connection (the compact helper's too, which rebuilds the indexes).
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class AccessText
    {
        static AccessText()
        {
            SqliteFunction.RegisterFunction(typeof(NoCase));
            SqliteFunction.RegisterFunction(typeof(Like));
        }

        /// <summary>For connections opened from now on (the static constructor registers once).</summary>
        internal static void Register() { }

        [SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
        private sealed class NoCase : SqliteFunction
        {
            public override int Compare(string a, string b) => string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>x LIKE pattern, which SQLite calls as like(pattern, x): % and _ are the wildcards.</summary>
        [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class Like : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] is DBNull || args[1] is DBNull) return null;
                string re = Regex.Replace(Convert.ToString(args[0]), "(?s).", m => m.Value == "%" ? ".*" : m.Value == "_" ? "." : Regex.Escape(m.Value));
                return Regex.IsMatch(Convert.ToString(args[1]), "^" + re + @"\z", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant) ? 1L : 0L;
            }
        }
    }
}
