/*
 * Computes MD5 digests and HMAC-MD5 keyed hashes of ASCII-encoded strings and returns them raw or
 * as lowercase hex. HMAC_MD5 fills the key to a 64-byte block, XORs it with the inner and outer
 * pad bytes through the private byte helpers, and hashes twice; the _HEX methods pass the raw
 * result through ByteArray2HexString.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace BulkMailer
{
    public class clsHMACMD5
    {

        /// <summary>
        /// Each byte becomes two uppercase hex digits and the whole string is then lowercased, so
        /// 0xAB gives "ab" and a 16-byte MD5 result gives 32 characters.
        /// </summary>
        public string ByteArray2HexString(byte[] ba)
        {

            StringBuilder hex = new StringBuilder();
            foreach (byte b in ba)
                hex.Append(b.ToString("X2"));
            return hex.ToString().ToLower();
        }

        public string HMAC_MD5_HEX(string Key, string Data)
        {
            return ByteArray2HexString(HMAC_MD5(Key, Data));
        }

        public string MD5_HEX(string Data)
        {
            MD5CryptoServiceProvider MyMD5 = new MD5CryptoServiceProvider();
            return ByteArray2HexString(MyMD5.ComputeHash(Encoding.ASCII.GetBytes(Data)));
        }

        public byte[] HMAC_MD5(string Key, string Data)
        {

            byte[] ipad_HMAC;
            byte[] opad_HMAC;
            MD5CryptoServiceProvider MyMD5 = new MD5CryptoServiceProvider();

            //Byte-Entsprechungen erzeugen
            byte[] Key_Arr = Encoding.ASCII.GetBytes(Key);
            byte[] Data_Arr = Encoding.ASCII.GetBytes(Data);

            // Keys longer than the 64-byte block are first hashed to 16 bytes, then zero bytes
            // fill the key to 64: a 3-byte key gets 61 zeros, and a 100-byte key becomes 16 hash
            // bytes plus 48 zeros.
            if (Key_Arr.Length > 64)
            {
                Key_Arr = MyMD5.ComputeHash(Key_Arr);
            }
            Key_Arr = ConcatBytes(Key_Arr, GetByteArray(64 - Key_Arr.Length, 0));

            //Abarbeiten
            ipad_HMAC = GetByteArray(64, 0x36);
            opad_HMAC = GetByteArray(64, 0x5C);

            ipad_HMAC = StrXor(Key_Arr, ipad_HMAC);
            opad_HMAC = StrXor(Key_Arr, opad_HMAC);

            // The inner hash covers the key XOR 0x36 followed by the data; the outer hash covers
            // the key XOR 0x5C followed by that 16-byte inner result.
            return (MyMD5.ComputeHash(ConcatBytes(opad_HMAC, MyMD5.ComputeHash(ConcatBytes(ipad_HMAC, Data_Arr)))));
        }

        private byte[] GetByteArray(int Len, byte val)
        {
            byte[] tmpArr = new byte[Len];
            for (int i = 0; i <= (Len - 1); i++)
            {
                tmpArr[i] = val;
            }
            return tmpArr;
        }

        private byte[] ConcatBytes(byte[] b1, byte[] b2)
        {
            byte[] tmpArr = new byte[(b1.Length + b2.Length)];
            for (int i = 0; i <= (b1.Length - 1); i++)
            {
                tmpArr[i] = b1[i];
            }
            for (int i = 0; i <= (b2.Length - 1); i++)
            {
                tmpArr[b1.Length + i] = b2[i];
            }
            return tmpArr;
        }

        /// <summary>
        /// XORs byte by byte; the loop runs only when both lengths match, which holds here because
        /// every call passes two 64-byte arrays.
        /// </summary>
        private byte[] StrXor(byte[] Expression1, byte[] Expression2)
        {
            int i;
            byte[] tmpArr = new byte[Expression1.Length];
            if (Expression1.Length == Expression2.Length)
            {
                for (i = 0; (i <= (Expression1.Length - 1)); i++)
                {
                    tmpArr[i] = (byte)(Expression1[i] ^ Expression2[i]);
                }
            }
            return tmpArr;
        }
    }
}
