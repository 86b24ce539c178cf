// Stand-in für die Bibliothek BlowFishCS (Klasse BlowFish), die clsLicense zum Lesen und Schreiben
// von license.key benutzt. Die Verschlüsselung selbst macht BouncyCastle (Paket BouncyCastle.Cryptography).
using System;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace BlowFishCS
{
    /// <summary>Blowfish im CBC-Modus. Der Text wird als UTF-8 verschlüsselt; das Ergebnis ist Hex aus
    /// 8 Byte Zufalls-IV und Chiffrat (PKCS7-Auffüllung).</summary>
    public class BlowFish
    {
        private readonly byte[] key;

        /// <summary>true: die 32-Bit-Hälften jedes Blocks werden als Little-Endian gelesen statt wie im Standard als Big-Endian.</summary>
        public bool NonStandard { get; set; }

        public BlowFish(byte[] key)
        {
            this.key = (byte[])key.Clone();
        }

        public string Encrypt_CBC(string text)
        {
            var iv = new byte[8];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(iv);
            byte[] data = Run(true, iv, Encoding.UTF8.GetBytes(text));
            var hex = new StringBuilder();
            foreach (byte b in iv) hex.Append(b.ToString("x2"));
            foreach (byte b in data) hex.Append(b.ToString("x2"));
            return hex.ToString();
        }

        public string Decrypt_CBC(string hex)
        {
            var all = new byte[hex.Length / 2];
            for (int i = 0; i < all.Length; i++) all[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            var iv = new byte[8];
            Array.Copy(all, iv, 8);
            var data = new byte[all.Length - 8];
            Array.Copy(all, 8, data, 0, data.Length);
            return Encoding.UTF8.GetString(Run(false, iv, data));
        }

        private byte[] Run(bool encrypt, byte[] iv, byte[] input)
        {
            var engine = new BlowfishEngine();
            engine.Init(encrypt, new KeyParameter(key));
            if (encrypt)
            {
                int pad = 8 - input.Length % 8;
                Array.Resize(ref input, input.Length + pad);
                for (int i = input.Length - pad; i < input.Length; i++) input[i] = (byte)pad;
            }
            else if (input.Length == 0 || input.Length % 8 != 0) throw new ArgumentException("Kein gültiger Blowfish-CBC-Text.");
            var output = new byte[input.Length];
            byte[] prev = (byte[])iv.Clone();
            var block = new byte[8];
            for (int pos = 0; pos < input.Length; pos += 8)
            {
                Array.Copy(input, pos, block, 0, 8);
                if (encrypt) for (int i = 0; i < 8; i++) block[i] ^= prev[i];
                if (NonStandard) SwapWords(block);
                engine.ProcessBlock(block, 0, block, 0);
                if (NonStandard) SwapWords(block);
                if (!encrypt) for (int i = 0; i < 8; i++) block[i] ^= prev[i];
                Array.Copy(encrypt ? block : input, encrypt ? 0 : pos, prev, 0, 8);
                Array.Copy(block, 0, output, pos, 8);
            }
            if (encrypt) return output;
            int n = output[output.Length - 1];
            if (n < 1 || n > 8) throw new CryptographicException("Falsche Auffüllung: Schlüssel oder Text stimmen nicht.");
            Array.Resize(ref output, output.Length - n);
            return output;
        }

        private static void SwapWords(byte[] b)
        {
            Array.Reverse(b, 0, 4);
            Array.Reverse(b, 4, 4);
        }
    }
}
