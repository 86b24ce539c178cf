using System;
using System.Collections.Generic;
using System.Text;

namespace KS.Common
{
    /// <summary>INI-Datei ([Abschnitt], Schlüssel=Wert; Namen ohne Beachtung der Groß-/Kleinschreibung), in verwaltetem Code gelesen und geschrieben.</summary>
    public class INIFile
    {
        public string Filename { get; set; } = "";

        /// <summary>
        /// A missing file gives an empty list. Trailing line breaks are trimmed so each save, which
        /// appends one, doesn't add blank lines.
        /// </summary>
        private List<string> ReadLines()
        {
            var lines = new List<string>();
            if (HelperFunctions.FileExists(Filename))
                lines.AddRange(Strings.SplitLines(TextFile.LoadTextFile(Filename).TrimEnd('\r', '\n')));
            return lines;
        }

        private static string SectionOf(string line)
        {
            line = line.Trim();
            // "[ Name ]" yields "Name". Any other line yields null.
            return line.StartsWith("[") && line.EndsWith("]") ? line.Substring(1, line.Length - 2).Trim() : null;
        }

        private static bool IsKey(string line, string key)
        {
            // A line starting with '=' has no key and never matches.
            int i = line.IndexOf('=');
            return i > 0 && string.Equals(line.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Zeilen eines Abschnitts: [first, end); first = -1, wenn der Abschnitt fehlt.</summary>
        private static void FindSection(List<string> lines, string section, out int first, out int end)
        {
            // The last section runs to the end of the file.
            first = -1;
            end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string s = SectionOf(lines[i]);
                if (s == null) continue;
                // Stops at the next header, so with duplicate headers only the first section with
                // that name is used.
                if (first >= 0) { end = i; return; }
                if (string.Equals(s, section, StringComparison.OrdinalIgnoreCase)) first = i + 1;
            }
        }

        public string INIRead(string section, string key, string defaultValue = "")
        {
            List<string> lines = ReadLines();
            FindSection(lines, section, out int first, out int end);
            // The first matching key wins. The value is everything after the first '=', trimmed.
            for (int i = first; first >= 0 && i < end; i++)
                if (IsKey(lines[i], key)) return lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
            return defaultValue;
        }

        public List<string> INIReadKeys(string section)
        {
            var keys = new List<string>();
            List<string> lines = ReadLines();
            FindSection(lines, section, out int first, out int end);
            for (int i = first; first >= 0 && i < end; i++)
            {
                int p = lines[i].IndexOf('=');
                // Lines starting with ';' are treated as comments.
                if (p > 0 && !lines[i].TrimStart().StartsWith(";")) keys.Add(lines[i].Substring(0, p).Trim());
            }
            return keys;
        }

        public void INIWrite(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            FindSection(lines, section, out int first, out int end);
            string entry = key + "=" + value;
            if (first < 0)
            {
                // Separates the new section from the previous one by a blank line unless the file
                // already ends in one.
                if (lines.Count > 0 && lines[lines.Count - 1].Trim() != "") lines.Add("");
                lines.Add("[" + section + "]");
                lines.Add(entry);
            }
            else
            {
                int i = lines.FindIndex(first, end - first, l => IsKey(l, key));
                if (i >= 0) lines[i] = entry;
                else
                {
                    while (end > first && lines[end - 1].Trim() == "") end--;
                    lines.Insert(end, entry);
                }
            }
            // Each write rewrites the whole file with CRLF and UTF-8 without BOM. A failed save
            // throws IOException.
            if (!TextFile.SaveTextFile(Filename, string.Join("\r\n", lines) + "\r\n", false, new UTF8Encoding(false)))
                throw new System.IO.IOException(TextFile.TextFileLastErrorDescription);
        }
    }
}
