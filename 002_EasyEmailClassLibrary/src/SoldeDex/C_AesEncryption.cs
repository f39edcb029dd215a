/*
 * Encrypts and decrypts strings with AES using a key and IV held in static fields, returning
 * ciphertext as base64 or as an uppercase hex string. Each public method returns null for null or
 * empty input, then calls EncryptStringToBytes_Aes or DecryptStringFromBytes_Aes, which build a
 * new provider per call. ByteToHexStr and ByteFromHexStr convert between bytes and two hex
 * characters per byte. Output from EncryptToHexStr must go back through DecryptFromHexStr, and
 * base64 output through Decrypt.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace SoldeDex
{
    /// <summary>
    /// Provides methods to AES encrypt and decrypt strings.
    /// </summary>
    public class C_AesEncryption
    {
        public static AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
        /// <summary>
        /// A 32-byte key selects AES-256. Encryption and decryption must use these same bytes for a
        /// round trip to succeed.
        /// </summary>
        static byte[] key = new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// The IV is 16 bytes, one AES block, as the provider requires.
        /// </summary>
        static byte[] IV = new byte[]{0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};
       
        /// <summary>
        /// Základní metoda pro šifrování textu pomocí AES algoritmu.
        /// </summary>
        /// <param name="plainText">Vstupní text.</param>
        /// <returns>Zašifrovaný text v base64.</returns>
        public static string Encrypt(string plainText)
        {
            // Empty input gives null rather than an encrypted empty string, so
            // Decrypt(Encrypt("")) is null.
            if (string.IsNullOrEmpty(plainText))
                return null;

            byte[] encrypted = EncryptStringToBytes_Aes(plainText,key,IV);
            // The writer encodes as UTF-8, and the provider's default PKCS7 padding rounds the
            // cipher up to the next multiple of 16 bytes. For example, 5 ASCII characters give 16
            // bytes, which is 24 base64 characters.
            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Základní metoda pro dešifrování textu pomocí AES algoritmu.
        /// </summary>
        /// <param name="plainText">Zašifrovaný text v base64.</param>
        /// <returns>Dešifrovaný text.</returns>
        public static string Decrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return null;
            // Throws FormatException for invalid base64. A wrong key or corrupted data surfaces as
            // a CryptographicException from the padding check.
            byte[] cipher = Convert.FromBase64String(plainText);
            return DecryptStringFromBytes_Aes(cipher, key, IV);
        }

        
       /// <summary>
        /// Base metoda pro šifrování textu pomocí AES algoritmu.
        /// </summary>
        /// <param name="plainText">Vstupní text.</param>
        /// <returns>Zašifrovaný text jako HexString(2 [hexa]characters per byte).</returns>
        public static string EncryptToHexStr(string plainText)
        {
            string res = null;
            if (string.IsNullOrEmpty(plainText))
                return null;

            byte[] encrypted = EncryptStringToBytes_Aes(plainText, key, IV);
            // Each byte becomes two uppercase hex digits, so 16 cipher bytes give 32 characters.
            res=ByteToHexStr(encrypted);
            return res;
        }

       /// <summary>
        /// Základní metoda pro dešifrování textu pomocí AES algoritmu.
        /// </summary>
        /// <param name="plainText">Zašifrovaný text jako HexString(2 [hexa]characters per byte).</param>
        /// <returns>Dešifrovaný text.</returns>
        public static string DecryptFromHexStr(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return null;
           byte[] cipher =ByteFromHexStr(plainText);
            return DecryptStringFromBytes_Aes(cipher, key, IV);
        }

        /// <summary>
        /// Builds the string by concatenation starting from null, so an empty array returns null
        /// rather than an empty string.
        /// </summary>
        public static string ByteToHexStr(byte [] encrypted)
        {
             string res = null;
            foreach (byte act in encrypted)
            {
                res += act.ToString("X2");
            }
            return res;
        }

        /// <summary>
        /// Reads two characters at a time into position i/2, so "0AFF" gives {0x0A, 0xFF}. A pair
        /// that is not hex leaves that byte at zero.
        /// </summary>
        public static byte[] ByteFromHexStr(string plainText)
        {
            byte[] res = new byte[plainText.Length/2];
            for (int i = 0; i < plainText.Length; i+=2)
            {
                byte charByte = 0x00;
                if (byte.TryParse(plainText[i].ToString()+plainText[i+1].ToString(), System.Globalization.NumberStyles.HexNumber, null, out charByte))
                {
                    int index = 0;
                    if(i >0)
                         index = i/2 ;

                   res[index]+=charByte;
                } 
            }
            return res;
        }

       
        static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
        {
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("Key");
            byte[] encrypted;

            // Each call creates and disposes its own provider, so calls share only the key and IV
            // fields.
            using (AesCryptoServiceProvider aesAlg = new AesCryptoServiceProvider())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;


                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        // Runs after the writer is disposed, which closes the CryptoStream and
                        // flushes the final padded block. MemoryStream.ToArray still works on the
                        // closed stream.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }


            return encrypted;
        }

        static string DecryptStringFromBytes_Aes(byte[] cipherText, byte[] Key, byte[] IV)
        {
            if (cipherText == null || cipherText.Length <= 0)
                throw new ArgumentNullException("cipherText");
            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("Key");

            string plaintext = null;

            using (AesCryptoServiceProvider aesAlg = new AesCryptoServiceProvider())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;


                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);


                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // ReadToEnd decodes as UTF-8 by default, matching the writer used when
                            // encrypting.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }
    }
}
