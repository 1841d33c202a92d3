/*
 * Encrypts and decrypts UTF-8 text with AES in CBC mode with PKCS7 padding, using the caller's iv
 * and key strings as raw UTF-8 bytes. Decode reverses Encode only with the same iv and key. Each
 * call builds and disposes its own Aes object.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Helper.Encryption
{
    /// <summary>
    /// AES (CBC, PKCS7) over UTF-8 text with the iv and key of the settings; the cipher text is
    /// base64.
    /// </summary>
    public static class AES
    {
        public static string Encode(string text, string iv, string key)
        {
            using (Aes aes = create(iv, key))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decode(string text, string iv, string key)
        {
            using (Aes aes = create(iv, key))
            {
                byte[] cipher = Convert.FromBase64String(text);
                // A wrong key or iv, or altered cipher text, usually fails the padding check and
                // throws; text that is not base64 throws before decryption.
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Aes create(string iv, string key)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            // The key's UTF-8 byte length must be 16, 24 or 32 and the iv's must be 16, or the
            // setters throw; a multi-byte character counts as more than one byte.
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.IV = Encoding.UTF8.GetBytes(iv);
            return aes;
        }
    }
}
