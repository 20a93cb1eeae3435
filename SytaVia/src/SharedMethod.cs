/*
 * Decrypts Base64 text with AES in ECB mode and PKCS7 padding, taking the key from the UTF-8 bytes
 * of a key string that defaults to PASSWORD, and returns the plaintext as UTF-8; NewKey exposes
 * the other built-in key.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace SytaVia
{
	public static class SharedMethod
	{
        //old (구버전)
        private const string PASSWORD = "PLACEHOLDER_LEGACY_KEY_000000000";

        //new (신버전 : 12월 기점)
        private const string NEWPASSWORD = "PLACEHOLDER_NEW_KEY_000000000000";

        //최소한의 버전검사
        private const int MINIMUM_REVISION = 117000;

		public static string NewKey { get { return NEWPASSWORD; } }


        /// <summary>
        /// Null or empty input returns an empty string before any decoding. The key's UTF-8 byte
        /// length must be a valid AES key size of 16, 24 or 32 bytes, or setting Key throws;
        /// malformed Base64, a wrong key or bad padding also throw, and every exception propagates
        /// to the caller.
        /// </summary>
        public static string AESDecrypt128(string Input, string key = PASSWORD)
        {
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            RijndaelCipher.Mode = CipherMode.ECB;
            RijndaelCipher.Padding = PaddingMode.PKCS7;

            string output = string.Empty;

            if (string.IsNullOrEmpty(Input))
            {
                return output;
            }

            try
            {
                byte[] pwdBytes = System.Text.Encoding.UTF8.GetBytes(key);
                RijndaelCipher.Key = pwdBytes;

                ICryptoTransform transform = RijndaelCipher.CreateDecryptor();

                byte[] encryptBytes = Convert.FromBase64String(Input);
                byte[] decryptBytes = transform.TransformFinalBlock(encryptBytes, 0, encryptBytes.Length);


                output = System.Text.Encoding.UTF8.GetString(decryptBytes);
            }
            catch (Exception e)
            {
                throw e;
            }

            return output;
        }      
        
    }
}
