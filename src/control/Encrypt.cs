/*
 * Stores a password as a Base64 string using Windows DPAPI for the current user, with the UTF-8
 * bytes of the key as extra entropy. Decryption tries DPAPI first. On a CryptographicException it
 * reads the value as AES ciphertext, with the AES key derived from the same key string. Null or
 * empty input gives an empty string in both directions.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BrariNor.control
{
    /// <summary>Ver- und Entschlüsselung des gespeicherten Passworts (DPAPI des Benutzers, der Schlüssel als Entropie, Base64); früher mit AES gespeicherte Werte werden weiter gelesen; leer bleibt leer.</summary>
    public class Encrypt
    {
        /// <summary>
        /// Fixed salt for createAes; changing it makes earlier AES values unreadable.
        /// </summary>
        private static readonly byte[] salt = Encoding.UTF8.GetBytes("BrariNor.CalraRel");

        public static string EncryptString(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), Encoding.UTF8.GetBytes(key), DataProtectionScope.CurrentUser));
        }

        public static string DecryptString(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            // This runs outside the try, so a value that is not Base64 throws FormatException to
            // the caller.
            byte[] data = Convert.FromBase64String(text);
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, Encoding.UTF8.GetBytes(key), DataProtectionScope.CurrentUser));
            }
            catch (CryptographicException)
            {
                // vor DPAPI nur mit dem Schlüssel (AES) gespeichert
            }
            using (Aes aes = createAes(key))
            {
                // In the older layout the first block (16 bytes for AES) is the IV and the rest is
                // ciphertext; a shorter value makes Array.Copy throw.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes createAes(string key)
        {
            Aes aes = Aes.Create();
            // PBKDF2 with 1000 iterations gives 32 bytes, an AES-256 key; mode and padding stay at
            // the Aes defaults (CBC, PKCS7).
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, salt, 1000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }
    }
}
