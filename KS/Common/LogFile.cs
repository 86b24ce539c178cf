using System;
using System.IO;
using System.Text;

namespace KS.Common
{
    /// <summary>Protokolldatei, in die zeilenweise geschrieben wird.</summary>
    public class LogFile
    {
        private StreamWriter writer;

        public string FileName { get; set; } = "";

        public void OpenLogFile(bool append)
        {
            CloseLogFile();
            writer = new StreamWriter(FileName, append, Encoding.UTF8) { AutoFlush = true };
        }

        public void AddLogLine(string line) => writer?.WriteLine(line);

        public void CloseLogFile()
        {
            writer?.Dispose();
            writer = null;
        }
    }
}
