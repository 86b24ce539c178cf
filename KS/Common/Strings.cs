using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace KS.Common
{
    /// <summary>Zeichenketten-Funktionen im Stil von VB (Positionen 1-basiert, 0 = nicht gefunden).</summary>
    public static class Strings
    {
        public static int Asc(char c) => c;

        public static char Chr(int code) => (char)code;

        /// <summary>1-basierte Position von find in s ab start, 0 wenn nicht gefunden.</summary>
        public static int InStr(int start, string s, string find)
        {
            if (string.IsNullOrEmpty(s) || find == null || start < 1 || start > s.Length) return 0;
            return s.IndexOf(find, start - 1, StringComparison.Ordinal) + 1;
        }

        public static int InStr(string s, string find) => InStr(1, s, find);

        /// <summary>1-basierte Position des letzten Vorkommens, 0 wenn nicht gefunden.</summary>
        public static int InStrRev(string s, string find)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(find)) return 0;
            return s.LastIndexOf(find, StringComparison.Ordinal) + 1;
        }

        public static string StrLeft(this string s, int n)
        {
            if (string.IsNullOrEmpty(s) || n <= 0) return "";
            return n >= s.Length ? s : s.Substring(0, n);
        }

        public static string StrRight(this string s, int n)
        {
            if (string.IsNullOrEmpty(s) || n <= 0) return "";
            return n >= s.Length ? s : s.Substring(s.Length - n);
        }

        /// <summary>Wie VB Mid: ab der 1-basierten Position start, höchstens len Zeichen.</summary>
        public static string StrMid(string s, int start, int len = int.MaxValue)
        {
            if (string.IsNullOrEmpty(s) || start > s.Length || len <= 0) return "";
            if (start < 1) start = 1;
            return s.Substring(start - 1, Math.Min(len, s.Length - start + 1));
        }

        /// <summary>Text zwischen dem ersten startTag und dem folgenden endTag, "" wenn eines fehlt.</summary>
        public static string FindBlock(string s, string startTag, string endTag)
        {
            int pos = 1;
            return FindBlock(s, startTag, endTag, ref pos);
        }

        /// <summary>Sucht ab der 1-basierten Position pos; danach steht pos hinter endTag (0 wenn nichts gefunden).</summary>
        public static string FindBlock(string s, string startTag, string endTag, ref int pos)
        {
            int i = InStr(pos, s, startTag);
            int j = i == 0 ? 0 : InStr(i + startTag.Length, s, endTag);
            if (j == 0)
            {
                pos = 0;
                return "";
            }
            pos = j + endTag.Length;
            return s.Substring(i - 1 + startTag.Length, j - i - startTag.Length);
        }

        public static string[] Split(string s, string delimiter, int limit = -1)
        {
            s = s ?? "";
            return limit > 0
                ? s.Split(new[] { delimiter }, limit, StringSplitOptions.None)
                : s.Split(new[] { delimiter }, StringSplitOptions.None);
        }

        public static string[] Split(string s, char delimiter) => (s ?? "").Split(delimiter);

        /// <summary>Zerlegt in Zeilen (CRLF, LF oder CR); ein Zeilenumbruch am Ende ergibt eine leere letzte Zeile.</summary>
        public static string[] SplitLines(string s) => (s ?? "").Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);

        public static string Replace(string s, string find, string replacement)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(find)) return s ?? "";
            return s.Replace(find, replacement ?? "");
        }

        public static string ReplaceNoCase(string s, string find, string replacement)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(find)) return s ?? "";
            var sb = new StringBuilder();
            int last = 0, i;
            while ((i = s.IndexOf(find, last, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                sb.Append(s, last, i - last).Append(replacement);
                last = i + find.Length;
            }
            return sb.Append(s, last, s.Length - last).ToString();
        }
            /// <summary>Löscht len Zeichen ab der 1-basierten Position pos.</summary>
        public static string DeleteStr(string s, int pos, int len) => StrLeft(s, pos - 1) + StrMid(s, pos + len);

        /// <summary>Löscht den ersten Block von startTag bis einschließlich endTag (ohne Beachtung der Groß-/Kleinschreibung);
        /// fehlt endTag, bis zum Ende.</summary>
        public static string DeleteBlock(string s, string startTag, string endTag)
        {
            if (string.IsNullOrEmpty(s)) return "";
            int i = s.IndexOf(startTag, StringComparison.OrdinalIgnoreCase);
            if (i < 0) return s;
            int j = s.IndexOf(endTag, i + startTag.Length, StringComparison.OrdinalIgnoreCase);
            return s.Substring(0, i) + (j < 0 ? "" : s.Substring(j + endTag.Length));
        }

        /// <summary>Für SQL-Literale: verdoppelt einfache Anführungszeichen.</summary>
        public static string DoubleQuotes(string s) => (s ?? "").Replace("'", "''");

        /// <summary>SQL-Literal 'text' oder NULL bei leerem Text.</summary>
        public static string ConvertNullSQL(this string s) => string.IsNullOrEmpty(s) ? "NULL" : "'" + DoubleQuotes(s) + "'";

        /// <summary>DBNull bei leerem Text, sonst der Text.</summary>
        public static object ConvertNull(string s) => string.IsNullOrEmpty(s) ? (object)DBNull.Value : s;

        /// <summary>Für CSV: in doppelte Anführungszeichen, innere verdoppelt.</summary>
        public static string QuotedString(string s) => "\"" + (s ?? "").Replace("\"", "\"\"") + "\"";

        /// <summary>true, wenn alle Zeichen ASCII (unter 128) sind.</summary>
        public static bool Is7Bit(string s)
        {
            foreach (char c in s ?? "")
                if (c > 127) return false;
            return true;
        }

        public static string LeadingZero(this string s, int length) => (s ?? "").PadLeft(length, '0');

        public static int Bool2Int(this bool b) => b ? 1 : 0;

        public static string GetSafeString(object o) => o.SafeString();
        public static int GetSafeInteger(object o, int defaultValue) => o.SafeInt(defaultValue);
        public static bool GetSafeBool(object o) => o.SafeBool();
        public static bool IsNumeric(object o) => o.IsNumeric();
        public static bool IsDate(object o) => o.IsDate();
        public static bool FileExists(this string fileName) => HelperFunctions.FileExists(fileName);

        /// <summary>true für "true", "yes", "ja", "on" und Zahlen ungleich 0.</summary>
        public static bool ParseBool(string s)
        {
            s = (s ?? "").Trim().ToLowerInvariant();
            if (s == "true" || s == "yes" || s == "ja" || s == "on") return true;
            return double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out double d) && d != 0;
        }

        /// <summary>Wie VB Like: * beliebig viele Zeichen, ? ein Zeichen, # eine Ziffer, [abc] / [!abc] Zeichenlisten.</summary>
        public static bool StrLike(string s, string pattern)
        {
            var rx = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                int close = c == '[' ? pattern.IndexOf(']', i + 1) : -1;
                if (c == '*') rx.Append(".*");
                else if (c == '?') rx.Append('.');
                else if (c == '#') rx.Append("[0-9]");
                else if (close > i)
                {
                    string list = pattern.Substring(i + 1, close - i - 1);
                    bool neg = list.StartsWith("!");
                    rx.Append(neg ? "[^" : "[").Append(Regex.Escape(neg ? list.Substring(1) : list)).Append(']');
                    i = close;
                }
                else rx.Append(Regex.Escape(c.ToString()));
            }
            return Regex.IsMatch(s ?? "", rx.Append('$').ToString(), RegexOptions.Singleline);
        }

        public static bool IsValidEmail(this string s) =>
            !string.IsNullOrEmpty(s) && Regex.IsMatch(s.Trim(), @"^[^@\s<>()\[\],;:""]+@[^@\s<>()\[\],;:""]+\.[^@\s<>()\[\],;:"".]{2,}$");

        /// <summary>Teil hinter dem @, "" ohne @.</summary>
        public static string Email2Domain(string email)
        {
            int i = (email ?? "").LastIndexOf('@');
            return i < 0 ? "" : email.Substring(i + 1).Trim();
        }

        /// <summary>Zerlegt an sep, ohne leere Einträge, jeweils ohne Leerraum am Rand.</summary>
        public static List<string> String2List(string s, char sep)
        {
            var l = new List<string>();
            foreach (string e in (s ?? "").Split(sep))
                if (e.Trim() != "") l.Add(e.Trim());
            return l;
        }

        public static System.Collections.ArrayList String2ArrayList(this string s, char sep) => new System.Collections.ArrayList(String2List(s, sep));

        public static double SecondsDiff(DateTime from, DateTime to) => (to - from).TotalSeconds;

        /// <summary>Sekunden als h:mm:ss (negative Werte als 0).</summary>
        public static string FormatSekunden2hms(double seconds)
        {
            long t = seconds > 0 ? (long)Math.Round(seconds) : 0;
            return string.Format("{0}:{1:00}:{2:00}", t / 3600, t / 60 % 60, t % 60);
        }

        public static string FormatDateTimeShort(DateTime d) => d.ToString("g");

        private static readonly char[] PathSeparators = { '\\', '/' };

        /// <summary>Hängt das Verzeichnistrennzeichen an (true) oder entfernt es am Ende (false).</summary>
        public static string BackSlash(string path, bool bAppendChar) => EndSeparator(path, bAppendChar, Path.DirectorySeparatorChar);

        public static string BackSlashURL(string url, bool bAppendChar) => EndSeparator(url, bAppendChar, '/');

        private static string EndSeparator(string s, bool append, char sep)
        {
            s = (s ?? "").TrimEnd(PathSeparators);
            return append && s != "" ? s + sep : s;
        }

        /// <summary>Dateiname ohne Verzeichnis.</summary>
        public static string GetFilename(string path) => (path ?? "").Substring((path ?? "").LastIndexOfAny(PathSeparators) + 1);

        /// <summary>Verzeichnis mit Trennzeichen am Ende, "" ohne Verzeichnis.</summary>
        public static string GetPathName(string path) => StrLeft(path, (path ?? "").LastIndexOfAny(PathSeparators) + 1);

        public static string GetPathnameURL(string url) => GetPathName(url);

        /// <summary>Endung nach dem letzten Punkt des Dateinamens, mit oder ohne Punkt; "" ohne Endung.</summary>
        public static string GetExtension(string fileName, bool withDot)
        {
            string name = GetFilename(fileName);
            int i = name.LastIndexOf('.');
            return i < 0 ? "" : name.Substring(withDot ? i : i + 1);
        }

        /// <summary>Verzeichnis der Anwendung.</summary>
        public static string ApplicationPath(bool bAppendChar) => BackSlash(AppDomain.CurrentDomain.BaseDirectory, bAppendChar);
    }
}
