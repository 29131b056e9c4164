using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
namespace Network_Place_Manager
{
    /// <summary>
    /// Password-based Rijndael (AES) in CBC mode: the key is derived from the pass phrase and the salt,
    /// the cipher text is given in base64.
    /// </summary>
    public class cEncryptDecrypt
    {
        public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            using (ICryptoTransform encryptor = CreateCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize).CreateEncryptor())
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
            }
        }
        /// <summary>
        /// Throws CryptographicException when the pass phrase is not the one the text was encrypted with.
        /// </summary>
        public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (ICryptoTransform decryptor = CreateCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize).CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
            }
        }
        private static RijndaelManaged CreateCipher(string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations);
            RijndaelManaged cipher = new RijndaelManaged();
            cipher.Mode = CipherMode.CBC;
            cipher.Key = password.GetBytes(keySize / 8);
            cipher.IV = Encoding.ASCII.GetBytes(initVector);
            return cipher;
        }
    }
}
