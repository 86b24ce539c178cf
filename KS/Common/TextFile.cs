using System;
using System.IO;
using System.Text;

namespace KS.Common
{
    /// <summary>Textdateien lesen und schreiben; Fehler stehen danach in TextFileLastError (0 = ok) und TextFileLastErrorDescription.</summary>
    public static class TextFile
    {
        public static int TextFileLastError { get; set; }
        public static string TextFileLastErrorDescription { get; private set; } = "";

        /// <summary>Liest die Datei; ohne BOM als UTF-8, wenn gültig, sonst als Windows-1252. "" bei Fehler.</summary>
        public static string LoadTextFile(string fileName)
        {
            SetError(null);
            try
            {
                byte[] data = File.ReadAllBytes(fileName);
                // A BOM picks its own encoding. Without one, the strict UTF-8 decoder throws
                // DecoderFallbackException on the first invalid byte, and the whole byte array is
                // then decoded as Windows-1252.
                using (var rdr = new StreamReader(new MemoryStream(data), new UTF8Encoding(false, true), true))
                {
                    try { return rdr.ReadToEnd(); }
                    catch (DecoderFallbackException) { return Encoding.GetEncoding(1252).GetString(data); }
                }
            }
            catch (Exception ex)
            {
                SetError(ex);
                return "";
            }
        }

        /// <summary>Schreibt text (append = anhängen); ohne Encoding als UTF-8.</summary>
        public static bool SaveTextFile(string fileName, string text, bool append = false, Encoding encoding = null)
        {
            SetError(null);
            try
            {
                // Encoding.UTF8 writes a BOM only when writing starts at position 0, so appending
                // to a non-empty file adds none.
                using (var w = new StreamWriter(fileName, append, encoding ?? Encoding.UTF8))
                    w.Write(text);
                return true;
            }
            catch (Exception ex)
            {
                SetError(ex);
                return false;
            }
        }

        private static void SetError(Exception ex)
        {
            // 0 always means success. An exception whose HResult is 0 is stored as -1, so a
            // failure never reads as 0.
            TextFileLastError = ex == null ? 0 : ex.HResult != 0 ? ex.HResult : -1;
            TextFileLastErrorDescription = ex?.Message ?? "";
        }
    }
}
