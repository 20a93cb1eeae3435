// Stand-in for the AWS Signature V4 sample's query-string signer, which the tree's
// AWSSignatureV4_S3 sample calls but doesn't hold: signs a request (pre-signed URL form) with
// HMAC-SHA256 and returns the authorization query parameters to append to the URL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace AWSSignatureV4_S3.Signers
{
    public class AWS4SignerForQueryParameterAuth
    {
        const string Scheme = "AWS4";
        const string Algorithm = "HMAC-SHA256";
        const string Terminator = "aws4_request";

        public Uri EndpointUri { get; set; }
        public string HttpMethod { get; set; }
        public string Service { get; set; }
        public string Region { get; set; }

        /// <summary>
        /// Adds the Host header to headers and signs the canonical request made of the method, the
        /// endpoint's path, queryParameters ("k=v&amp;k2=v2", plus the X-Amz-* parameters added here),
        /// the headers and bodyHash. Returns "X-Amz-Algorithm=...&amp;X-Amz-Credential=...&amp;X-Amz-Date=
        /// ...&amp;X-Amz-SignedHeaders=...&amp;X-Amz-Signature=...".
        /// </summary>
        public string ComputeSignature(IDictionary<string, string> headers, string queryParameters, string bodyHash, string awsAccessKey, string awsSecretKey)
        {
            DateTime now = DateTime.UtcNow;
            string dateTimeStamp = now.ToString("yyyyMMdd'T'HHmmss'Z'");
            string dateStamp = now.ToString("yyyyMMdd");

            string host = EndpointUri.Host;
            if (!EndpointUri.IsDefaultPort)
                host += ":" + EndpointUri.Port;
            headers["Host"] = host;

            var sortedHeaders = headers.OrderBy(h => h.Key.ToLowerInvariant(), StringComparer.Ordinal).ToList();
            string signedHeaders = string.Join(";", sortedHeaders.Select(h => h.Key.ToLowerInvariant()));
            var canonicalHeaders = new StringBuilder();
            foreach (var h in sortedHeaders)
                canonicalHeaders.Append(h.Key.ToLowerInvariant()).Append(':').Append(h.Value.Trim()).Append('\n');

            string scope = string.Format("{0}/{1}/{2}/{3}", dateStamp, Region, Service, Terminator);

            var parameters = new List<KeyValuePair<string, string>>();
            if (!string.IsNullOrEmpty(queryParameters))
            {
                foreach (string pair in queryParameters.Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    string key = eq < 0 ? pair : pair.Substring(0, eq);
                    string value = eq < 0 ? "" : pair.Substring(eq + 1);
                    parameters.Add(new KeyValuePair<string, string>(UrlEncode(Uri.UnescapeDataString(key)), UrlEncode(Uri.UnescapeDataString(value))));
                }
            }
            var authParameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("X-Amz-Algorithm", Scheme + "-" + Algorithm),
                new KeyValuePair<string, string>("X-Amz-Credential", UrlEncode(awsAccessKey + "/" + scope)),
                new KeyValuePair<string, string>("X-Amz-Date", dateTimeStamp),
                new KeyValuePair<string, string>("X-Amz-SignedHeaders", UrlEncode(signedHeaders)),
            };
            parameters.AddRange(authParameters);
            string canonicalQuery = string.Join("&", parameters
                .OrderBy(p => p.Key, StringComparer.Ordinal).ThenBy(p => p.Value, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value));

            string path = EndpointUri.AbsolutePath;
            string canonicalUri = string.IsNullOrEmpty(path) ? "/" : UrlEncode(Uri.UnescapeDataString(path), true);

            string canonicalRequest = string.Join("\n", HttpMethod, canonicalUri, canonicalQuery, canonicalHeaders.ToString(), signedHeaders, bodyHash);
            string stringToSign = string.Join("\n", Scheme + "-" + Algorithm, dateTimeStamp, scope, Hex(SHA256.HashData(Encoding.UTF8.GetBytes(canonicalRequest))));

            byte[] key0 = Encoding.UTF8.GetBytes(Scheme + awsSecretKey);
            byte[] signingKey = Hmac(Hmac(Hmac(Hmac(key0, dateStamp), Region), Service), Terminator);
            string signature = Hex(Hmac(signingKey, stringToSign));

            var result = new StringBuilder();
            foreach (var p in authParameters)
                result.Append(p.Key).Append('=').Append(p.Value).Append('&');
            result.Append("X-Amz-Signature=").Append(signature);
            return result.ToString();
        }

        static byte[] Hmac(byte[] key, string data)
        {
            return HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(data));
        }

        static string Hex(byte[] data)
        {
            return Convert.ToHexString(data).ToLowerInvariant();
        }

        // RFC 3986: unreserved characters stay, every other UTF-8 byte becomes %XX; a path keeps '/'.
        static string UrlEncode(string data, bool isPath = false)
        {
            var encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(data))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~' || (isPath && c == '/'))
                    encoded.Append(c);
                else
                    encoded.Append('%').Append(b.ToString("X2"));
            }
            return encoded.ToString();
        }
    }
}
