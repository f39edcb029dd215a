/*
 * Turns text into base64 cipher text and back with one Rijndael setup shared by both directions.
 * Each call builds a fresh instance from CreateRijndael, so the methods stay inverse only while
 * both use the same key, IV, sizes, mode and padding.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TalsaNix
{
    /// <summary>
    /// Rijndael with 256-bit key and 256-bit block (RJ256), text in UTF-8, cipher text in base64.
    /// Key and IV are placeholders filled with zeros, like those of SoldeDex.C_AesEncryption.
    /// </summary>
    public static class C_Encrypt256
    {
        static readonly byte[] _key = new byte[32];
        /// <summary>
        /// The IV is 32 bytes because the block is 256 bits, and the IV must be one block long.
        /// </summary>
        static readonly byte[] _iv = new byte[32];

        static RijndaelManaged CreateRijndael()
        {
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.KeySize = 256;
            rijndael.BlockSize = 256;
            rijndael.Mode = CipherMode.CBC;
            rijndael.Padding = PaddingMode.PKCS7;
            // Key and IV are set after the sizes because setting KeySize or BlockSize drops a key
            // or IV already set.
            rijndael.Key = _key;
            rijndael.IV = _iv;
            return rijndael;
        }

        public static string EncryptRJ256(string plainText)
        {
            if (plainText == null)
            {
                return null;
            }
            using (RijndaelManaged rijndael = CreateRijndael())
            using (ICryptoTransform encryptor = rijndael.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                // PKCS7 pads to whole 32-byte blocks: 5 UTF-8 bytes become 32 cipher bytes (44
                // base64 characters), and 32 bytes become 64.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string DecryptRJ256(string cipherText)
        {
            if (cipherText == null)
            {
                return null;
            }
            using (RijndaelManaged rijndael = CreateRijndael())
            using (ICryptoTransform decryptor = rijndael.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
