/*
 * Encrypts and decrypts text with a password using AES. Encrypt derives a key from the password
 * and a fresh random salt, writes salt, IV and ciphertext into one buffer and returns it as
 * Base64. Decrypt reads the same layout back. Both build the cipher through CreateAes, so the same
 * salt and iteration count reproduce the same key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Terra.Managment
{
    /// <summary>
    /// Šifrovanie textu heslom (AES, kľúč odvodený z hesla). Výstup je Base64: soľ, IV a šifrovaný text.
    /// </summary>
    public static class EncryptDecrypt
    {
        private const int SaltSize = 16;

        public static string Encrypt(string text, string password)
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            using (Aes aes = CreateAes(password, salt))
            using (MemoryStream stream = new MemoryStream())
            {
                // Salt (16 bytes) and IV (16 bytes, one AES block) go first, unencrypted. For
                // example, empty text pads to one 16-byte block, giving 48 bytes and 64 Base64
                // characters.
                stream.Write(salt, 0, salt.Length);
                stream.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    crypto.Write(plain, 0, plain.Length);
                }
                // Runs only after the CryptoStream is disposed, which is when the final padded
                // block is written.
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static string Decrypt(string text, string password)
        {
            byte[] data = Convert.FromBase64String(text);
            byte[] salt = new byte[SaltSize];
            Array.Copy(data, salt, SaltSize);
            using (Aes aes = CreateAes(password, salt))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, SaltSize, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = SaltSize + iv.Length;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // A wrong password gives a different key, so padding removal here usually
                    // throws CryptographicException.
                    byte[] plain = decryptor.TransformFinalBlock(data, offset, data.Length - offset);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes(string password, byte[] salt)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }
    }
}
