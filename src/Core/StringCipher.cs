/*
 * Encrypts UTF-8 text with AES under a 256-bit key that PBKDF2 derives from the pass phrase and a
 * fresh random salt, and decrypts it again. Encrypt packs salt, IV and cipher text into one Base64
 * string, and Decrypt splits it at the same offsets. Both rely on CreateAes, so the two sides
 * derive the same key from the same phrase and salt.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WelnoMex
{
    /// <summary>
    /// AES encryption of text with a key derived from a pass phrase; the result is Base64 of salt, IV and cipher text.
    /// </summary>
    static class StringCipher
    {
        /// <summary>
        /// Decrypt takes the first SALT_SIZE bytes as the salt, so changing this breaks existing
        /// cipher text.
        /// </summary>
        private const int SALT_SIZE = 16;
        private const int ITERATIONS = 1000;

        #region Encrypt Method
        internal static string Encrypt(string p_plainText, string p_passPhrase)
        {
            byte[] salt = new byte[SALT_SIZE];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            using (Aes aes = CreateAes(p_passPhrase, salt))
            using (MemoryStream ms = new MemoryStream())
            {
                aes.GenerateIV();
                ms.Write(salt, 0, salt.Length);
                ms.Write(aes.IV, 0, aes.IV.Length);
                // Disposing the CryptoStream writes the final padded block, so ms.ToArray must run
                // after this block ends.
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plainBytes = Encoding.UTF8.GetBytes(p_plainText);
                    cs.Write(plainBytes, 0, plainBytes.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
        #endregion

        #region Decrypt Method
        internal static string Decrypt(string p_cipherText, string p_passPhrase)
        {
            byte[] data = Convert.FromBase64String(p_cipherText);
            byte[] salt = new byte[SALT_SIZE];
            Array.Copy(data, salt, SALT_SIZE);
            using (Aes aes = CreateAes(p_passPhrase, salt))
            {
                // The AES block is 128 bits, giving a 16-byte IV. The cipher text therefore starts
                // at offset 32; a 5-byte input yields 16+16+16 = 48 bytes.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, SALT_SIZE, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = SALT_SIZE + iv.Length;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, offset, data.Length - offset));
            }
        }
        #endregion

        #region CreateAes Method
        private static Aes CreateAes(string p_passPhrase, byte[] p_salt)
        {
            Aes aes = Aes.Create();
            // Requesting 32 bytes gives a 256-bit AES key.
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(p_passPhrase, p_salt, ITERATIONS))
                aes.Key = key.GetBytes(32);
            return aes;
        }
        #endregion
    }
}
