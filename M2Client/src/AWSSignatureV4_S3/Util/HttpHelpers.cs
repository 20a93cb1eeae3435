/*
 * Percent-encodes the UTF-8 bytes of data. Letters, digits, '-', '_', '.' and '~' are kept, along
 * with '/' and ':' when isPath is true, and every other byte becomes '%' plus two uppercase hex
 * digits.
 */
using System;
using System.Text;

namespace AWSSignatureV4_S3.Util
{
    public static class HttpHelpers
    {
        public static string UrlEncode(string data, bool isPath = false)
        {
            StringBuilder encoded = new StringBuilder(data.Length * 2);
            string unreservedChars = String.Concat(
                @"abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-_.~",
                (isPath ? "/:" : ""));

            // Each byte is treated as a char, so a space becomes "%20" and "é" (bytes C3 A9)
            // becomes "%C3%A9".
            foreach (char symbol in System.Text.Encoding.UTF8.GetBytes(data))
            {                
                if (unreservedChars.IndexOf(symbol) != -1)
                {
                    encoded.Append(symbol);
                }
                else
                {
                    encoded.Append("%").Append(string.Format("{0:X2}", (int)symbol));
                }
            }

            return encoded.ToString();
        }
    }
}
