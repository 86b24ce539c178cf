using System;
using System.IO;
using System.Text;

namespace KS.Common
{
    /// <summary>
    /// Protokolldatei, in die zeilenweise geschrieben wird. Jede Zeile wird angehängt und die Datei
    /// gleich wieder geschlossen: nicht jeder Aufrufer ruft CloseLogFile (ucExclude), und eine offen
    /// gebliebene Datei sperrte den nächsten Import, der sie neu anlegt.
    /// </summary>
    public class LogFile
    {
        public string FileName { get; set; } = "";

        public void OpenLogFile(bool append)
        {
            if (!append) File.WriteAllText(FileName, "", Encoding.UTF8);
        }

        public void AddLogLine(string line) => File.AppendAllText(FileName, line + Environment.NewLine, Encoding.UTF8);

        public void CloseLogFile()
        {
        }
    }
}
