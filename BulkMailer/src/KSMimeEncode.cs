/*
 * Converts text to and from quoted-printable and base64 for mail. QPEncode escapes each line's
 * bytes in the given encoding and wraps long lines with soft breaks. QPDecode reverses that,
 * dropping soft breaks and unescaping valid =XX sequences. Base64Encode splits standard base64
 * output into fixed-width CRLF lines. Base64Decode gives back its input when decoding fails.
 */
using System;
using System.Text;
using System.IO;
using System.Web;

namespace BulkMailer
{
	#region namespace KSWeb.Mail

	sealed internal class KSMimeEncode
	{

		public static string QPEncode(string S, int MaxWidth, bool bHeaderEncoding, 
			string LinePrefix, string LineSuffix,Encoding Enc)
		{
			S=Strings.GetSafeString(S);

			StringBuilder sRet=new StringBuilder(S.Length*2+1024);
			int CharDecimalValue,CurrentLineLength=0;
			byte[] bytea;
			// Reserves two characters plus the suffix on each line, so MaxWidth 76 with an empty
			// suffix allows 74 characters.
			int MaxNumChars=MaxWidth-2-LineSuffix.Length;
			string S_Line="";
			bool bNeededQP=false;
			bool bFirstLine=true;

			MemoryStream MS=new MemoryStream(System.Text.Encoding.UTF8.GetBytes(S));			
			StreamReader ST=new StreamReader(MS);
			while(ST.Peek()>=0)
			{
				S_Line=ST.ReadLine();
				// Line breaks in the input become hard breaks, written with the suffix and no
				// trailing '='.
				if(!bFirstLine)
				{
					sRet.Append(LineSuffix + "\r\n");
					CurrentLineLength=0;
				}

				bytea=Enc.GetBytes(S_Line);	
			
				foreach(byte bb in bytea)
				{
					byte b=bb;
					CharDecimalValue =b;

					// Wraps with a soft break, a trailing '=', only once the count has passed
					// MaxNumChars.
					if(CurrentLineLength>MaxNumChars)
					{
						sRet.Append(LineSuffix + "=\r\n");
						CurrentLineLength=0;
					}

					if(CurrentLineLength==0){sRet.Append(LinePrefix);CurrentLineLength+=LinePrefix.Length;}
				
				
					// In header mode only letters, digits and ! * + / pass unchanged. A space (32)
					// is written as '_' (95), and every other byte is escaped.
					if(bHeaderEncoding)
					{
						bNeededQP=false;

						if((CharDecimalValue < 32 || CharDecimalValue == 61 || CharDecimalValue > 126))
						{
							bNeededQP=true;
						}
						else if((b >= 65 && b <= 90) || (b >= 97 && b <= 122))
						{}
						else if(b >= 48 && b <= 57) //0 to 9
						{}
						else
							switch(b)
							{
								case 33: break;// !
								case 42: break;// *
								case 43: break;// +
								case 47: break;// /
								case 32: b=95 ;break;
								default : 
									bNeededQP=true;
									break;
							}
					}
					else
					{
						bNeededQP=(CharDecimalValue < 32 || CharDecimalValue == 61 || CharDecimalValue > 126);
					}


					if(bNeededQP)
					{
						// An escape takes three characters, so the line is broken first if it
						// would overflow, keeping "=XX" whole.
						if(CurrentLineLength+3 > MaxNumChars)
						{
							sRet.Append(LineSuffix + "=\r\n");
							CurrentLineLength=0;
							sRet.Append(LinePrefix);CurrentLineLength+=LinePrefix.Length;
						}

						// For example, byte 233 becomes "=E9".
						sRet.AppendFormat("={0}",CharDecimalValue.ToString("X2"));
						CurrentLineLength+=3;
					}
					else
					{
						sRet.Append(Strings.Chr(b));
						CurrentLineLength+=1;
					}
				}
				bFirstLine=false;
			}
			ST.Close();
			MS.Close();
			ST=null;
			MS=null;

			return sRet.ToString();
		}

		public static string QPDecode(string S, Encoding Enc)
		{
			if (S.Length==0) return S;

			StringBuilder sRet=new StringBuilder();
			MemoryStream MS = new MemoryStream(S.Length);

			string[] arrLines=Strings.SplitLines(S);
			byte[] bytea;
			int I;
			string sa;
			bool bFirstLine=true;
			bool bSoftBreak=false;

			foreach(string sLine in arrLines)
			{
				// CRLF goes between decoded lines unless the previous line ended in a soft break.
				if(!bFirstLine && !bSoftBreak){MS.WriteByte((byte)Strings.Asc('\r'));MS.WriteByte((byte)Strings.Asc('\n'));}
				bSoftBreak=false;
				bytea=System.Text.Encoding.UTF8.GetBytes(sLine);
				for(I=0;I< bytea.Length;I++)
				{
					if(bytea[I]==61) // '='
					{
						int Dec=0;
						// A trailing '=' is a soft break: it is dropped, and the next line is
						// joined directly.
						if(I==bytea.Length-1){bSoftBreak=true;continue;}

						try 
						{
							if(bytea[I+1]==0)
							{
								sa=Strings.Chr(bytea[I+2]).ToString();
							}
							else
							{
								sa=Strings.Chr(bytea[I+1]).ToString() + Strings.Chr(bytea[I+2]).ToString();
							}
						
							Dec=Convert.ToInt32(sa,16);
							// Decodes only when the digits match their uppercase reformatting, so
							// "=41" gives 0x41 while "=e9" is copied literally.
							if(sa==Dec.ToString("X"+sa.Length))
							{
								MS.WriteByte((byte)Dec);
								I+=2;
							}
							else
							{
								MS.WriteByte(bytea[I]);
							}
						}
						catch
						{
							MS.WriteByte(bytea[I]);
						}
					}
					else
					{					
						MS.WriteByte(bytea[I]);
					}
				}
				bFirstLine=false;
			}		

			// GetBuffer returns the whole backing array, including zeroed unused capacity, so the
			// text is cut at the first NUL.
			string sOutput=Enc.GetString(MS.GetBuffer());

			I=sOutput.IndexOf('\0');
			if(I!=-1)
			{
				sOutput=sOutput.Substring(0,I);
			}

			return sOutput;
		}

		public static string Base64Encode(byte[] BinaryDataToEncode, int LineLength)
		{

			string sRet = System.Convert.ToBase64String(BinaryDataToEncode);

            StringBuilder SB = new StringBuilder((sRet.Length ));
			for(int I=0; I<sRet.Length; I++)
			{
				if(I>0) {SB.Append("\r\n");}
				int CurSize = LineLength;
				// The last chunk is shortened: 10 characters with LineLength 4 give "ABCD",
				// "EFGH", "IJ".
				if(sRet.Length - (I+CurSize) < 0)
				{
					CurSize = sRet.Length - I;
				}
				if(CurSize>0) 
				{
					SB.Append(sRet.Substring(I, CurSize));
					I += CurSize - 1;
				}

			}

			return SB.ToString();
		}

		public static string Base64Decode (string S, Encoding Enc)
		{
			try
			{
				byte[] btArray = System.Convert.FromBase64String(S);

				S = Enc.GetString(btArray);

				return S;
			}
			catch(Exception)
			{
				return S;
				
			}
		}

	}

	#endregion
}
