/*
 * Encodes a string as hex text by XOR with a repeating key stream, and decodes such text back.
 * Both methods turn the pass key into the decimal digits of its character codes and cycle through
 * those digit characters as key bytes. Either method returns an empty string on any exception.
 */
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System;

namespace BulkMailer
{
	public class clsCryptINI
	{
		public string DecryptINI(string strInData, string strPassKey)
		{
			try
			{
				string input;
				string hexPair;
				string result;
				string keyDigits;
				int keyChar;
				int plainChar;
				int cipherByte;
				int index = 0;
				int keyPos = 0;
				keyDigits = "";
				result = "";
				if (strPassKey.Length == 0)
				{
					index = strInData.Length - 1;
					for (; index > 0; --index)
					{
						strPassKey = strPassKey + strInData.Substring(index, 1);
					}
				}
				for (index = 0; index < strPassKey.Length; ++index)
				{
					// Key "A" has code 65, which gives keyDigits "65", so the stream bytes are 54
					// and 53, the codes of '6' and '5'.
					keyDigits = keyDigits + Conversion.Int(Strings.Asc(strPassKey.Substring(index, 1)[0]));
				}
				input = strInData;
				for (index = 0; index < input.Length; index += 2)
				{
					keyChar = Strings.Asc(keyDigits.Substring(keyPos, 1)[0]);
					++keyPos;
					if (keyPos >= keyDigits.Length)
					{
						keyPos = 0;
					}
					hexPair = input.Substring(index, 2);
					cipherByte = Convert.ToInt32(hexPair, 16);
					// Reverses the encoding: "7e" parses to 126, and 126 ^ 54 gives 72, which is
					// 'H'. Input of odd length makes Substring throw and ends in the empty result.
					plainChar = keyChar ^ cipherByte;
					result = result + Strings.Chr(plainChar);
				}
				return result;
			}
			catch
			{
				return string.Empty;
			}
		}
		public string EncryptINI(string strInData, string strPassKey)
		{
			try
			{
				string hexPair;
				string result;
				string keyDigits;
				int keyChar;
				int plainChar;
				int cipherByte;
				int index = 0;
				int keyPos = 0;
				keyDigits = "";
				result = "";
				if (strPassKey.Length == 0)
				{
					index = strInData.Length - 1;
					for (; index > 0; --index)
					{
						strPassKey = strPassKey + strInData.Substring(index - 1, 1);
					}
				}
				for (index = 0; index < strPassKey.Length; ++index)
				{
					keyDigits = keyDigits + Conversion.Int(Strings.Asc(strPassKey.Substring(index, 1)[0]));
				}
				for (index = 0; index < strInData.Length; ++index)
				{
					keyChar = Strings.Asc(keyDigits.Substring(keyPos, 1)[0]);
					++keyPos;
					if (keyPos >= keyDigits.Length)
					{
						keyPos = 0;
					}
					plainChar = Strings.Asc(strInData.Substring(index, 1)[0]);
					cipherByte = keyChar ^ plainChar;
					// With key "A", 'H' (72) ^ 54 = 126 becomes "7e". The padding below writes a
					// one-digit result such as 0x5 as "05", so each character takes two hex
					// characters.
					hexPair = Convert.ToString(cipherByte, 16);
					if (hexPair.Length < 2)
					{
						hexPair = "0" + hexPair;
					}
					result = result + hexPair;
				}
				return result;
			}
			catch
			{
				return string.Empty;
			}
		}
	}
}
