/*
 * Stores and checks a license bound to an e-mail address in license.key, an INI file in the
 * project's data directory. WriteLicense writes a header with the running assembly's file version,
 * plus an entry under section EMail whose key is the address and whose value is its Blowfish CBC
 * encryption. ReadLicense rejects files whose Major version is below 9, decrypts the stored value
 * and compares it with the address, ignoring case.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using KS.Common;

namespace BulkMailer
{
	internal class clsLicense
	{
		private const string LicFileName = "license.key";
		private INIFile INI;
		private const string CK = "YOUR_LICENSE_KEY";

		public clsLicense()
		{
			INI = new INIFile();
			INI.Filename = Program.Project.DataDir + LicFileName;
		}

		private void WriteLicHeader()
		{
			INI.INIWrite("BulkMailer-License", "Hinweis", "Die Weitergabe dieser Datei ist verboten.");
			INI.INIWrite("BulkMailer-License", "Note", "Handle this file confidential.");
			// These version numbers are the ones ReadLicense compares against 9.
			FileVersionInfo A = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
			INI.INIWrite("Version", "Major", A.FileMajorPart.ToString());
			INI.INIWrite("Version", "Minor", A.FileMinorPart.ToString());
		}

		/// <summary>
		/// Lizenz schreiben
		/// </summary>
		public void WriteLicense(string EMail)
		{
			try
			{
                BlowFishCS.BlowFish blowFish = new BlowFishCS.BlowFish(System.Text.Encoding.UTF8.GetBytes(CK));
                blowFish.NonStandard = false;

                string EMail2 = blowFish.Encrypt_CBC(EMail);
				WriteLicHeader();
				INI.INIWrite("EMail", EMail, EMail2);
			}
			catch(Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
		}

        /// <summary>
        /// Lizenz lesen
        /// </summary>
        public bool ReadLicense(string EMail)
		{

			try
			{
                // Version kontrollieren
                string MajV = INI.INIRead("Version", "Major", "9");
                if (MajV.SafeInt() < 9)
                {
                    return false;
                }

                string EMail2 = INI.INIRead("EMail", EMail, "");
				if (EMail2 == "")
				{
					return false;
				}

                BlowFishCS.BlowFish blowFish = new BlowFishCS.BlowFish(System.Text.Encoding.UTF8.GetBytes(CK));
                blowFish.NonStandard = false;

                string S = blowFish.Decrypt_CBC(EMail2);
				// Any exception, including one from decryption, is shown and gives false.
				return S.ToLower() == EMail.ToLower();
			}
			catch (Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
			}
			return false;
		}
	}
}
