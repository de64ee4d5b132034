using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BrariNor.control
{
    /// <summary>Ver- und Entschlüsselung des gespeicherten Passworts (AES, Base64); leer bleibt leer.</summary>
    public class Encrypt
    {
        private static readonly byte[] salt = Encoding.UTF8.GetBytes("BrariNor.CalraRel");

        public static string EncryptString(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            using (Aes aes = createAes(key))
            using (MemoryStream output = new MemoryStream())
            {
                output.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    crypto.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public static string DecryptString(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = createAes(key))
            {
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
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, salt, 1000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }
    }
}
