/*
 * Decides whether the sender address in the project options has a full license. It first looks in
 * License.key for the exact sender, then for a wildcard on the sender's domain, then for a
 * wildcard on a three-label domain; any match sets Program.License to Full and skips the PIN
 * prompt. Without a match it requires a 19-character PIN and shows frmPinValidate, whose iPinOK
 * result decides the outcome. A result of 3 also writes the sender into the license store.
 */
using KS.ErrorHandler;
using KS.Common;
using System;

namespace BulkMailer.Options
{
    class clsPinValidate
    {
        public bool ValidatePin(string email, string pin,KS.VisualStyles.VistaWindow owner=null)
        {
            // Outcome code: 0 means not licensed, 2 means a License.key match, otherwise whatever
            // the dialog reports; any value above zero counts as success.
            int iLicense = 0;
            // Stays true until a License.key entry matches, so the PIN dialog runs only when none
            // does.
            bool bValidate = true;

            // The two arguments are only checked for being empty; every lookup below reads the
            // sender and PIN from Program.Project instead.
            if (string.IsNullOrEmpty(email) ||
                string.IsNullOrEmpty(pin))
                return false;

            //Prüfen, Lizenzaufkleber
            clsLicense clsLicense = new clsLicense();
            string sLicense = "";
            if (Strings.IsValidEmail(Program.Project.optSender))
            {
                // Takes the sender from the '@' onward and prefixes '*', giving a domain wildcard
                // such as "*@example.com".
                sLicense = "*" + Strings.StrMid(Program.Project.optSender, Strings.InStr(1, Program.Project.optSender, "@")).Trim();
            }

            string sSub = "";
            if (Strings.IsValidEmail(Program.Project.optSender))
            {
                // Only a domain of exactly three labels yields a pattern: "mail.example.com" gives
                // "*@*.example.com", while two or four labels leave sSub empty.
                var str = Strings.Split(Strings.Email2Domain(Program.Project.optSender), '.');
                if (str.Length == 3)
                {
                    sSub = "*@*." + str[1] + "." + str[2];
                }
            }
            // All license-file checks are skipped when License.key is missing from the data
            // directory, so the PIN path below runs.
            if (HelperFunctions.FileExists(Program.Project.DataDir + "License.key"))
            {
                // Tried in order of exact sender, domain wildcard, subdomain wildcard; the first
                // hit wins and the rest are not read.
                if (clsLicense.ReadLicense(Program.Project.optSender.Trim().ToLower()))
                {
                    bValidate = false;
                    iLicense = 2;
                    Program.License = Program.enuLicense.Full;
                }
                else if (sLicense != "")
                {
                    if (clsLicense.ReadLicense(sLicense.ToLower()))
                    {
                        bValidate = false;
                        iLicense = 2;
                        Program.License = Program.enuLicense.Full;
                    }
                    else if (sSub != "")
                    {
                        if (clsLicense.ReadLicense(sSub.ToLower()))
                        {
                            bValidate = false;
                            iLicense = 2;
                            Program.License = Program.enuLicense.Full;
                        }
                    }
                }
            }

            //Lizenz bestätigen 
            if (bValidate)
            {
                // A PIN of any other length shows message M2 and, when the owner is the main form,
                // opens the options so it can be corrected.
                if (Program.Project.optPIN.Length != 19)
                {
                    Program.ErrMsgBox(Properties.Resources.M2);
                    var frmMain = owner as BulkMailer.frmMain;
                    if (frmMain != null)
                    {         //Options anzeigen
                        frmMain.ShowOptions(true);
                    }
                    return false;
                }

                var frmPinValidate = new frmPinValidate();
                // Owner is dereferenced here, so this path needs a non-null owner even though the
                // parameter defaults to null.
                owner.VisualStyleManager1.AddControl(frmPinValidate, true);
                frmPinValidate.Email = Program.Project.optSender;
                frmPinValidate.PIN = Program.Project.optPIN;
                frmPinValidate.ShowDialog(owner);

                iLicense = frmPinValidate.iPinOK;
                frmPinValidate.Dispose();
                owner.Update();
                // Only result 3 persists the sender, so later runs match in License.key and skip
                // the dialog.
                if (iLicense == 3)
                {              //Lizenz schreiben
                    clsLicense.WriteLicense(Program.Project.optSender.Trim().ToLower());
                }
            }
            return iLicense > 0;
        }
    }
}
