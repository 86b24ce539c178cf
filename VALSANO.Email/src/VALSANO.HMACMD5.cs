/*
 * Computes MD5 and HMAC-MD5 over ASCII-encoded strings and renders digests as lowercase hex.
 * HMAC_MD5 builds the padded inner and outer keys with the byte helpers and hashes twice.
 */
using System;
using System.Text;
using System.Security.Cryptography;


namespace VALSANO.Email
{
    public class HMACMD5
    {
        /// <summary>
        /// Two hex digits per byte, lowercased: {0x0A, 0xFF} gives "0aff".
        /// </summary>
        public string ByteArray2HexString(byte[] ba)
        {
            var oSB = new StringBuilder();
            foreach (byte B in ba)
            {
                oSB.Append(B.ToString("X2"));
            }
            return oSB.ToString().ToLower();
        }

        public string HMAC_MD5_HEX(string Key, string Data)
        {
            return ByteArray2HexString(HMAC_MD5(Key, Data));
        }

        public string MD5_HEX(string Data)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            return ByteArray2HexString(md5.ComputeHash(Encoding.ASCII.GetBytes(Data)));
        }
        public byte[] HMAC_MD5(string Key, string Data)
        {
            byte[] bOPad, bIPad;
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            // ASCII encoding turns any non-ASCII character into '?', so such keys and data hash as
            // if they held '?'.
            byte[] arrKey = Encoding.ASCII.GetBytes(Key);
            byte[] arrVal = Encoding.ASCII.GetBytes(Data);

            // HMAC key preparation for MD5's 64-byte block: a longer key is first hashed to 16
            // bytes, then any key is zero-padded to 64; a key of exactly 64 bytes gets an empty
            // pad.
            if (arrKey.Length > 64)
            {
                arrKey = md5.ComputeHash(arrKey);
            }
            arrKey = ConcatBytes(arrKey, GetByteArray(64 - arrKey.Length, 0));

            bIPad = GetByteArray(64, 0x36);
            bOPad = GetByteArray(64, 0x5c);

            // arrKey XOR bIPad
            bIPad = StrXor(arrKey, bIPad);

            // arrKey XOR bOPad
            bOPad = StrXor(arrKey, bOPad);

            // The result is MD5((key XOR opad) + MD5((key XOR ipad) + data)), 16 bytes.
            return md5.ComputeHash(ConcatBytes(bOPad, md5.ComputeHash(ConcatBytes(bIPad, arrVal))));
        }

        private byte[] GetByteArray(int Len, byte val)
        {
            byte[] temp = new byte[Len - 1 + 1];
            for (int i = 0; i <= Len - 1; i++)
            {
                temp[i] = val;
            }
            return temp;
        }
        private byte[] ConcatBytes(byte[] b1, byte[] b2)
        {
            byte[] temp = new byte[b1.Length + b2.Length - 1 + 1];
            int i;

            for (i = 0; i <= b1.Length - 1; i++)
            {
                temp[i] = b1[i];
            }
            for (i = 0; i <= b2.Length - 1; i++)
            {
                temp[b1.Length + i] = b2[i];
            }
            return temp;
        }

        /// <summary>
        /// Both inputs are 64 bytes at every call here; unequal lengths give an all-zero array as
        /// long as the first.
        /// </summary>
        private byte[] StrXor(byte[] Expression1, byte[] Expression2)
        {
            int i;
            byte[] temp = new byte[Expression1.Length - 1 + 1];

            if (Expression1.Length == Expression2.Length)
            {
                for (i = 0; i <= Expression1.Length - 1; i++)
                {
                    temp[i] = (byte)(Expression1[i] ^ Expression2[i]);
                }
            }
            return temp;
        }
    }
}
