using System.Text;

namespace BulkMailer
{
    /// <summary>
    /// Code page conversion for the CSV export "ASCII (DOS)": the text's DOS code page 850 bytes
    /// as Windows-1252 characters, so a writer in Windows-1252 puts DOS bytes in the file.
    /// </summary>
    public class clsDos2Win
    {
        private static readonly Encoding Dos = Encoding.GetEncoding(850);
        private static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        public string Ansi2Ascii(string s) => Ansi.GetString(Dos.GetBytes(s ?? ""));
    }
}
