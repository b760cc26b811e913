/*
 * Encrypts a string to bytes and back with AES in its default CBC mode and PKCS7 padding.
 * createAes derives the same key on every call, so encryptByte_1 and decryptByte undo each other
 * across runs. The encrypted form is the 16-byte random IV followed by the cipher text, and
 * decryptByte splits it apart again.
 */
namespace SECURITY
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// The cipher of the settings file (db_data.NS): AES-256-CBC with a key derived from a fixed
    /// pass phrase; the random IV is written before the cipher text.
    /// </summary>
    public static class Encription
    {
        private static readonly byte[] salt = Encoding.ASCII.GetBytes("DataAccess.db_data");

        private static Aes createAes()
        {
            Aes aes = Aes.Create();
            // PBKDF2 over the fixed phrase and salt with 1000 iterations, so the same 32-byte
            // (256-bit) key comes out each time.
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes("DataAccess.frmSettings", salt, 1000))
            {
                aes.Key = key.GetBytes(32);
            }
            return aes;
        }

        public static byte[] encryptByte_1(string text)
        {
            using (Aes aes = createAes())
            using (MemoryStream stream = new MemoryStream())
            {
                aes.GenerateIV();
                // The IV goes first so that decryptByte can take it from the first 16 bytes.
                // Example: a 5-byte text pads to one 16-byte block, which gives 32 bytes in all; a
                // 16-byte text gains a whole padding block, which gives 48.
                stream.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    crypto.Write(plain, 0, plain.Length);
                }
                // This is read only after the CryptoStream is disposed, because disposing writes
                // the final padded block; ToArray still works on the closed MemoryStream.
                return stream.ToArray();
            }
        }

        public static string decryptByte(byte[] data)
        {
            using (Aes aes = createAes())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                // Data shorter than 16 bytes makes Array.Copy throw. A wrong key or damaged data
                // usually fails the padding check in TransformFinalBlock with a
                // CryptographicException.
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
