using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace BulkMailer
{
    /// <summary>
    /// Liest eine Text-/CSV-Datei in eine Tabelle (alle Spalten Text). Open erkennt Trennzeichen,
    /// Textmarke, Spaltenköpfe und DOS-Zeichensatz (Codepage 850) aus dem Anfang der Datei.
    /// </summary>
    public class clsCSVReader
    {
        public delegate void ProgressChangeEventHandler(int PercentDone);
        /// <summary>
        /// Raised only when GetDataset reads all records, with 0 to 99, and only when the
        /// percentage changes.
        /// </summary>
        public event ProgressChangeEventHandler ProgressChange;

        public string Filename { get; set; } = "";
        public string Delimiter { get; set; } = "";
        public string TextMarker { get; set; } = "\"";
        public bool ColumnHeaders { get; set; } = true;
        public bool ConvertFromAscii { get; set; }
        /// <summary>Fehlertext, wenn GetDataset null liefert.</summary>
        public string LastError { get; private set; } = "";
        private Encoding Enc;
        /// <summary>
        /// Reset at the start of GetDataset, so Cancel only stops a read already running; it is
        /// checked once per record.
        /// </summary>
        private bool bCancel;

        public void Cancel()
        {
            bCancel = true;
        }

        /// <summary>Merkt sich die Datei; mit AutoDetect werden die Optionen aus den ersten Zeilen bestimmt.</summary>
        public void Open(string Filename, bool AutoDetect, Encoding Enc)
        {
            this.Filename = Filename;
            this.Enc = Enc;
            if (!AutoDetect)
                return;
            // Cleared first so that an unreadable file or one with no clear delimiter leaves none,
            // and GetDataset then fails.
            Delimiter = "";
            byte[] Head;
            try
            {
                using (var fs = File.OpenRead(Filename))
                {
                    // Only the first 64 KiB are examined; the last line or character there may be
                    // cut.
                    Head = new byte[Math.Min(fs.Length, 65536)];
                    fs.Read(Head, 0, Head.Length);
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return;
            }
            // Must be set before TextOf below, which then decodes the sample with codepage 850. It
            // is only set when no encoding was given and the sample is not valid UTF-8, has a byte
            // in 0x80-0xA5 or 0xE1, and has none of the listed bytes.
            ConvertFromAscii = Enc == null && !IsUtf8(Head) && Head.Any(b => b >= 0x80 && b <= 0xA5 || b == 0xE1)
                && !Head.Any(b => b == 0xE4 || b == 0xF6 || b == 0xFC || b == 0xC4 || b == 0xD6 || b == 0xDC || b == 0xDF);
            // The first 20 non-empty lines; CR is trimmed so CRLF files behave like LF files.
            string[] Lines = TextOf(Head).Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "").Take(20).ToArray();
            if (Lines.Length == 0)
                return;
            // Trennzeichen: in allen Zeilen gleich oft vorhanden, sonst am häufigsten in Zeile 1
            string Best = "";
            int BestScore = 0;
            foreach (string D in new[] { ";", ",", "\t", "|" })
            {
                // Counts the delimiter only outside double quotes: a;"b;c";d splits at '"' into a;
                // / b;c / ;d, and the even pieces give 2.
                int[] n = Lines.Select(l => l.Split('"').Where((x, i) => i % 2 == 0).Sum(x => x.Count(c => c == D[0]))).ToArray();
                int Score = n[0] == 0 ? 0 : (n.All(x => x == n[0]) ? 1000 : 0) + n[0];
                if (Score > BestScore)
                {
                    Best = D;
                    BestScore = Score;
                }
            }
            Delimiter = Best;
            if (Best == "")
                return;
            // Textmarke: ein Feld beginnt mit " oder '
            TextMarker = "";
            foreach (string Q in new[] { "\"", "'" })
                if (TextMarker == "" && Lines.Any(l => l.TrimStart().StartsWith(Q) || l.Contains(Best + Q)))
                    TextMarker = Q;
            List<string> F = Split(Lines[0]);
            ColumnHeaders = F.All(s => s.Trim() != "" && !s.Contains("@") && !double.TryParse(s, out _));
        }

        /// <summary>Liest höchstens MaxRecords Datensätze (0: alle); null bei einem Fehler (LastError).</summary>
        public DataSet GetDataset(int MaxRecords)
        {
            bCancel = false;
            string Text;
            try
            {
                Text = TextOf(File.ReadAllBytes(Filename));
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return null;
            }
            if (Delimiter == "")
            {
                LastError = "No delimiter";
                return null;
            }
            var T = new DataTable(Path.GetFileNameWithoutExtension(Filename));
            int Pos = 0, Last = -1;
            bool First = true;
            // The header line does not count toward MaxRecords.
            while (Pos < Text.Length && !bCancel && (MaxRecords <= 0 || T.Rows.Count < MaxRecords))
            {
                List<string> F = ReadRecord(Text, ref Pos);
                // An empty line yields one empty field and is skipped, also before the header.
                if (F.Count == 1 && F[0] == "")
                    continue;
                if (First && ColumnHeaders)
                {
                    foreach (string c in F)
                        AddColumn(T, c.Trim());
                    First = false;
                    continue;
                }
                First = false;
                // Longer records add unnamed columns; shorter ones leave the remaining cells
                // empty.
                while (T.Columns.Count < F.Count)
                    AddColumn(T, "");
                T.Rows.Add(F.Cast<object>().ToArray());
                // Computed in long because Pos * 100 overflows int above about 21 million
                // characters.
                int p = (int)(Pos * 100L / Text.Length);
                if (MaxRecords <= 0 && p != Last && p < 100)
                    ProgressChange?.Invoke(Last = p);
            }
            // Rows are loaded as unchanged.
            T.AcceptChanges();
            var DS = new DataSet();
            DS.Tables.Add(T);
            return DS;
        }

        private static void AddColumn(DataTable T, string Name)
        {
            // Empty or repeated names get the new column's 1-based position, e.g. "Column3".
            if (Name == "" || T.Columns.Contains(Name))
                Name = "Column" + (T.Columns.Count + 1);
            T.Columns.Add(Name, typeof(string));
        }

        private string TextOf(byte[] B)
        {
            // The given encoding wins; otherwise codepage 850 if flagged, UTF-8 if the bytes
            // decode, else 1252.
            Encoding E = Enc ?? (ConvertFromAscii ? Encoding.GetEncoding(850) : IsUtf8(B) ? Encoding.UTF8 : Encoding.GetEncoding(1252));
            string S = E.GetString(B);
            // Encoding.GetString keeps a byte order mark as U+FEFF, so it is removed here.
            return S.Length > 0 && S[0] == '\uFEFF' ? S.Substring(1) : S;
        }

        private static bool IsUtf8(byte[] B)
        {
            try
            {
                // The throwing decoder rejects invalid bytes; a character cut at the end of the
                // sample is left out so it does not count as invalid.
                new UTF8Encoding(false, true).GetString(B, 0, B.Length - TrailingPart(B));
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>Bytes eines am Pufferende abgeschnittenen UTF-8-Zeichens.</summary>
        private static int TrailingPart(byte[] B)
        {
            // Looks back at most 3 bytes: a lead byte found at i drops i bytes, e.g. ...E2 82
            // gives 2; an ASCII byte gives 0.
            for (int i = 1; i <= Math.Min(3, B.Length); i++)
            {
                byte b = B[B.Length - i];
                if ((b & 0xC0) == 0xC0)
                    return i;
                if ((b & 0x80) == 0)
                    return 0;
            }
            return 0;
        }

        private List<string> Split(string Line)
        {
            int Pos = 0;
            return ReadRecord(Line, ref Pos);
        }

        /// <summary>Ein Datensatz ab Pos; Felder in Textmarken dürfen Trennzeichen und Zeilenumbrüche enthalten, eine doppelte Textmarke steht für eine.</summary>
        private List<string> ReadRecord(string S, ref int Pos)
        {
            var F = new List<string>();
            var B = new StringBuilder();
            // Callers only get here with a non-empty Delimiter.
            char D = Delimiter[0];
            char Q = TextMarker == "" ? '\0' : TextMarker[0];
            bool InQ = false;
            while (Pos < S.Length)
            {
                char c = S[Pos++];
                if (InQ)
                {
                    // Inside a marker, delimiters and line breaks are kept, and a doubled marker
                    // gives one: "a""b" reads a"b.
                    if (c != Q)
                        B.Append(c);
                    else if (Pos < S.Length && S[Pos] == Q)
                        B.Append(S[Pos++]);
                    else
                        InQ = false;
                }
                else if (c == Q && Q != '\0')
                    InQ = true;
                else if (c == D)
                {
                    F.Add(B.ToString());
                    B.Clear();
                }
                else if (c == '\n')
                    break;
                else if (c != '\r')
                    B.Append(c);
            }
            // The last field is always added, so an empty line gives one empty field.
            F.Add(B.ToString());
            return F;
        }
    }
}
