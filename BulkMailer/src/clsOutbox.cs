/*
 * Stores mail bodies as text files under the outbox directory, spread over randomly named
 * subfolders that each take a bounded number of files. StoreFile returns a path relative to
 * OutboxDir, which callers pass back to GetBody, UpdateBody, DeleteBody and FullPath. CurrentDir
 * and CurrentDirCount track the folder being filled. ClearOutbox resets them and deletes the txt
 * files and subfolders, while CleanOutbox removes only empty subfolders. Errors are not thrown:
 * methods record them in LastError and LastErrorDescription, which StoreFile, GetBody, UpdateBody
 * and DeleteBody reset at their start.
 */
using System;
using System.IO;
using KS.Common;

namespace BulkMailer
{
    public class clsOutbox
    {
        /// <summary>
        /// A new folder starts only once CurrentDirCount exceeds this value, and the check runs
        /// before the increment. At count 4096 the file 00004097.txt still goes into the same
        /// folder, so each folder holds up to 4097 files.
        /// </summary>
        private const int MaxFileCount = 4096;

        private string pOutboxDir;

        /// <summary>
        /// The Path of the outbox directory. No bakslash at the end.
        /// </summary>
        public string OutboxDir
        {
            get
            {
                return pOutboxDir;
            }
            set
            {
                pOutboxDir = value;
            }
        }

        /// <summary>
        /// Name of the folder being filled, relative to OutboxDir; empty means a new one is needed.
        /// </summary>
        private string CurrentDir;
        private int CurrentDirCount;

        private string pLastErrorDescription;
        /// <summary>
        /// 0 means success; -1 marks an exception caught here, and other values are copied from
        /// KS.Common.TextFile.
        /// </summary>
        private int pLastError;

        public int LastError
        {
            get
            {
                return pLastError;
            }
        }

        public string LastErrorDescription
        {
            get
            {
                return pLastErrorDescription;
            }
        }

        System.Random rnd;

        public clsOutbox()
        {
            pOutboxDir = Program.Project.optOutboxDir;
            CurrentDir = "";
            CurrentDirCount = 0;
            pLastError = 0;
            pLastErrorDescription = "";
            // Seeded from the clock ticks truncated to int, so folder names differ between runs.
            rnd = new System.Random((int)System.DateTime.Now.Ticks);
        }

        /// <summary>
        /// Erstelle eine Zufallsverzeichnis.
        /// </summary>
        /// <returns></returns>
        private string NewDir()
        {
            string S;
            // Random.Next excludes its upper bound, so names run from 1 to 99999998, and numbers
            // are drawn again until no folder of that name exists.
            do
            {
                S = rnd.Next(1, 99999999).ToString();
                if (S != "" && !HelperFunctions.DirExists(Strings.BackSlash(pOutboxDir, true) + S)) break;
            } while (true);

            try
            {
                System.IO.Directory.CreateDirectory(Strings.BackSlash(pOutboxDir, true) + S);
                return S;
            }
            catch (Exception ex)
            {
                pLastError = -1;
                pLastErrorDescription = ex.Message;
            }

            // An empty result with LastError -1 tells StoreFile that no folder could be created.
            return "";
        }

        /// <summary>
        /// Speichere eine Textdatei und gibt den relativen Pfad zurück.
        /// Speichert in den Outbox-Ordner.
        /// </summary>
        /// <param name="S"></param>
        /// <returns></returns>
        public string StoreFile(string S)
        {
            // Returns CurrentDir, a backslash and the counter padded by Strings.LeadingZero to 8
            // places, for example "4711\00000001.txt", or "" on failure.
            string Result;
            Result = "";
            pLastError = 0;
            pLastErrorDescription = "";

            // Ordner erstellen?
            if (CurrentDir == "" || CurrentDirCount > MaxFileCount)
            {
                CurrentDir = NewDir();
                CurrentDirCount = 0;
                // CurrentDir stays empty after a failed NewDir, so the next call tries to create a
                // folder again.
                if (pLastError != 0)
                    return Result;
            }

            // Incremented before the name is built, so the first file in a folder is 00000001.txt.
            // A failed save still uses up its number.
            CurrentDirCount++;
            string DName = Strings.BackSlash(CurrentDir, true) + Strings.LeadingZero(CurrentDirCount.ToString(), 8) + ".txt";
            if (KS.Common.TextFile.SaveTextFile(Strings.BackSlash(pOutboxDir, true) + DName, S, false))
            {
                Result = DName;
            }
            else
            {
                Result = "";
                pLastError = KS.Common.TextFile.TextFileLastError;
                pLastErrorDescription = KS.Common.TextFile.TextFileLastErrorDescription;
            }

            return Result;
        }

        public string FullPath(string BodyFilePath)
        {
            string Result;
            // An empty relative path stays empty, so callers never receive the outbox folder
            // itself.
            if (BodyFilePath == "")
            {
                Result = "";
            }
            else
            {
                Result = Strings.BackSlash(pOutboxDir, true) + BodyFilePath;
            }
            return Result;
        }

        public string GetBody(string BodyFilePath)
        {
            string Result = "";
            pLastError = 0;
            pLastErrorDescription = "";
            // An empty path returns "" without touching the disk.
            if (BodyFilePath == "")
            {
                Result = "";
            }
            else
            {
                Result = KS.Common.TextFile.LoadTextFile(FullPath(BodyFilePath));
                pLastError = KS.Common.TextFile.TextFileLastError;
                pLastErrorDescription = KS.Common.TextFile.TextFileLastErrorDescription;
            }
            return Result;
        }

        /// <summary>
        /// Überschreibt die vorhandene Datei mit neuem Inhalt.
        /// </summary>
        public void UpdateBody(string BodyFilePath, string S)
        {
            pLastError = 0;
            pLastErrorDescription = "";
            // An empty path does nothing; otherwise the file is overwritten, and the error state
            // is copied from TextFile.
            if (BodyFilePath == "")
                return;

            KS.Common.TextFile.SaveTextFile(FullPath(BodyFilePath), S, false);
            pLastError = KS.Common.TextFile.TextFileLastError;
            pLastErrorDescription = KS.Common.TextFile.TextFileLastErrorDescription;
        }

        /// <summary>
        /// Outbox-Datei löschen
        /// </summary>
        /// <param name="BodyFilePath"></param>
        public void DeleteBody(string BodyFilePath)
        {
            // File.Delete raises no error for a file that no longer exists. The emptied folder
            // stays until CleanOutbox removes it.
            pLastError = 0;
            pLastErrorDescription = "";
            try
            {
                if (BodyFilePath != "")
                {
                    System.IO.File.Delete(FullPath(BodyFilePath));
                }
            }
            catch (Exception ex)
            {
                pLastError = -1;
                pLastErrorDescription = ex.Message;
            }
        }

        /// <summary>
        /// Leert den Falls Outbox-Ordner (alle Unterordner und Dateien)
        /// </summary>
        public void ClearOutbox()
        {
            // Reset first, so the next StoreFile starts a fresh folder even if deleting fails
            // below.
            CurrentDir = "";
            CurrentDirCount = 0;
            try
            {
                foreach (string SubDir in Directory.GetDirectories(Strings.BackSlash(pOutboxDir, true)))
                {
                    if (SubDir != "." && SubDir != "..")
                    {
                        try
                        {
                            // Only *.txt files are removed, and each failed delete is skipped.
                            foreach (string FileName in Directory.GetFiles(SubDir, "*.txt"))
                            {
                                try
                                {
                                    System.IO.File.Delete(FileName);
                                }
                                catch
                                {
                                }
                            }
                            // Das Verzeichnis muss leer sein
                            System.IO.Directory.Delete(Strings.BackSlash(SubDir, true));
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Bereinigt den Outbox-Ordner. Entfernt alle leeren Ordner.
        /// </summary>
        public void CleanOutbox()
        {
            // Only folders directly under OutboxDir are checked, and files lying in OutboxDir
            // itself are left alone.
            try
            {
                foreach (string SubDir in Directory.GetDirectories(Strings.BackSlash(pOutboxDir, true)))
                {
                    if (SubDir != "." && SubDir != "..")
                    {
                        try
                        {
                            // Das Verzeichnis muss leer sein
                            System.IO.Directory.Delete(Strings.BackSlash(SubDir, true));
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
