/*
 * Provides MD5 hex hashing and TripleDES encryption and decryption of strings, with Base64 as the
 * encrypted form. The public methods forward to private ones, and when no key is given Encrypt and
 * Decrypt both fall back to the key from GetKey, so text encrypted without a key decrypts only
 * without a key or with that same key.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace synoNor.Common.Helper
{
    public static class EncryptionDecryptionHelper
    {
        public static string MD5HashData(string input)
        {
            return MD5Hash(input);
        }

        public static string EncryptData(string input, string key = "")
        {
            return Encrypt(input, key);
        }

        public static string DecryptData(string input, string key = "")
        {
            return Decrypt(input, key);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes and writes each of the 16 hash bytes as two lowercase hex digits,
        /// giving 32 characters; a byte 0x0A becomes "0a". A null text throws from GetBytes.
        /// </summary>
        private static string MD5Hash(string text)
        {
            StringBuilder _hash = new StringBuilder();
            MD5 _md5 = new MD5CryptoServiceProvider();
            _md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            byte[] _md5HashData = _md5.Hash;

            for (int i = 0; i < _md5HashData.Length; i++)
            {
                _hash.Append(_md5HashData[i].ToString("x2"));
            }

            return _hash.ToString();
        }

        private static string Encrypt(string input, string key)
        {

            // Null or empty input returns an empty string with no encryption, and Decrypt maps an
            // empty string back to empty in the same way.
            if (String.IsNullOrEmpty(input)) return String.Empty;

            if (String.IsNullOrEmpty(key)) key = GetKey();

            var inputArray = UTF8Encoding.UTF8.GetBytes(input);
            byte[] outputArray = null;

            using (TripleDESCryptoServiceProvider _tripleDES = new TripleDESCryptoServiceProvider())
            {
                // The key's UTF-8 bytes are used directly, so they must form a valid TripleDES key
                // length of 16 or 24 bytes; a 24-character ASCII key gives 24 bytes, while other
                // lengths make this setter throw.
                _tripleDES.Key = UTF8Encoding.UTF8.GetBytes(key);
                _tripleDES.Mode = CipherMode.ECB;
                _tripleDES.Padding = PaddingMode.PKCS7;

                using (ICryptoTransform _cTransform = _tripleDES.CreateEncryptor())
                {
                    // PKCS7 always adds padding, so 5 input bytes become one 8-byte block (12
                    // Base64 characters) and 8 input bytes become 16 bytes (24 Base64 characters).
                    outputArray = _cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
                }

                _tripleDES.Clear();
            }

            if (outputArray.IsNullOrEmpty()) return String.Empty;

            return Convert.ToBase64String(outputArray, 0, outputArray.Length);
        }

        private static string Decrypt(string input, string key)
        {
            if (String.IsNullOrEmpty(input)) return String.Empty;

            if (String.IsNullOrEmpty(key)) key = GetKey();

            // Input that is not valid Base64 throws FormatException here.
            var inputArray = Convert.FromBase64String(input);
            byte[] outputArray = null;

            using (TripleDESCryptoServiceProvider _tripleDES = new TripleDESCryptoServiceProvider())
            {
                _tripleDES.Key = UTF8Encoding.UTF8.GetBytes(key);
                _tripleDES.Mode = CipherMode.ECB;
                // Mode, padding and key must match those used by Encrypt; a different key or
                // damaged data usually fails the padding check with a CryptographicException.
                _tripleDES.Padding = PaddingMode.PKCS7;

                using (ICryptoTransform _cTransform = _tripleDES.CreateDecryptor())
                {
                    outputArray = _cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
                }

                _tripleDES.Clear();
            }

            if (outputArray.IsNullOrEmpty()) return String.Empty;

            return UTF8Encoding.UTF8.GetString(outputArray);
        }

        private static string GetKey()
        {
            return "KEY_PLACEHOLDER_";
        }
    }
}
