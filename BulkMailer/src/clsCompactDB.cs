/*
 * Compacts a database file by running the external CompactDb.exe into a temporary file, then
 * replacing the original with the result. MaintainDB wraps this with a wait cursor and a success
 * message. CompactDatabaseX reports its own failures and returns false.
 */
using System;
//-------------
using System.IO;
using System.Data.OleDb;
using System.Diagnostics;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using KS.Common;

namespace BulkMailer
{
    public class clsCompactDB
    {



        private bool CompactDatabaseX(string FName)
        {
            const string C_TempName = "$$$";

            string TempFile;
            FName = HelperFunctions.LocalPath(FName);

            // The temporary path is the database path with its extension text replaced by $$$, so
            // it sits beside the database.
            TempFile = Strings.StrLeft(FName, FName.Length - Strings.GetExtension(FName, false).Length) + C_TempName;
            // A leftover temporary file is removed first; if deleting it fails, compaction is not
            // attempted.
            if (HelperFunctions.FileExists(TempFile))
            {
                try
                {
                    File.Delete(TempFile);
                }
                catch (Exception e)
                {
                    Program.ErrMsgBox(e.Message);
                    return false;
                }

            }

            System.Diagnostics.ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = "CompactDb.exe";
            psi.Arguments = "\"" + FName + "\" \"" + TempFile + "\"";
            psi.RedirectStandardError = true;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            System.Diagnostics.Process p = null;
            try
            {
                p = System.Diagnostics.Process.Start(psi);
                // Standard error is read to the end before WaitForExit, so the child cannot block
                // on a full error pipe while this process waits for it to exit.
                string output = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new Exception("Error: " + output);
                }
                // The original is deleted and replaced only after a zero exit code; a non-zero
                // code is reported with the tool's error output.
                File.Delete(FName);
                File.Move(TempFile, FName);
                return true;
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e.Message);
                return false;
            }
            finally
            {
                if (p != null) { p.Dispose(); p = null; }

            }
        }
        public void MaintainDB(string FName)
        {
            Program.CursorWait();
            try
            {
                bool I = this.CompactDatabaseX(FName);
                Program.CursorDefault();
                if (I)
                {
                    Program.InfoMsgBox(BulkMailer.Properties.Resources.CompactDBSuccess);
                }
            }
            catch (Exception e)
            {
                Program.CursorDefault();
                Program.ErrMsgBox(e.Message);
            }
        }
    }
}
