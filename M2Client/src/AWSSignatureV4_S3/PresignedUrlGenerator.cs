/*
 * Builds a query-signed GET URL for an S3 bucket endpoint. Run assembles the endpoint and the
 * query text, and passes both to AWS4SignerForQueryParameterAuth.ComputeSignature with the class's
 * key pair. It then joins the endpoint, the query and the signer's returned text into one URL.
 */
using System;
using System.Text;
using System.Collections.Generic;
using AWSSignatureV4_S3.Util;
using AWSSignatureV4_S3.Signers;

namespace AWSSignatureV4_S3
{
    public class PresignedUrlGenerator
    {
        private static readonly string AWSAccessKey = "YOUR_AWS_ACCESS_KEY";
        private static readonly string AWSSecretKey = "YOUR_AWS_SECRET_KEY";

        public PresignedUrlGenerator()
        {
        }

        public static string Run(string region, string bucketName, string prefix)
        {
            string regionSubDomain = String.Format("-{0}", region);
            string uri = String.Format("http://{0}.s3{1}.amazonaws.com/", bucketName, regionSubDomain);

            var queryParameters = new StringBuilder();
            queryParameters.AppendFormat("{0}={1}", "prefix", prefix);

            DateTime expireDate = DateTime.UtcNow.AddDays(2);
            // UtcNow is read twice, so the span is two days minus a few ticks, and Convert.ToInt64
            // rounds it to the nearest whole number, 172800 seconds.
            TimeSpan expireSpan = expireDate.ToUniversalTime() - DateTime.UtcNow;
            long expireSeconds = Convert.ToInt64(expireSpan.TotalSeconds);

            queryParameters.AppendFormat(
                    "&{0}={1}", "X-Amz-Expires", HttpHelpers.UrlEncode(expireSeconds.ToString()));

            // Compute the signature.
            var headers = new Dictionary<string, string>();

            AWS4SignerForQueryParameterAuth signer = new AWS4SignerForQueryParameterAuth
            {
                EndpointUri = new Uri(uri),
                HttpMethod = "GET",
                Service = "s3",
                Region = region
            };

            // The same query string is signed here and later placed in the URL unchanged.
            // "UNSIGNED-PAYLOAD" leaves the request body out of the signature.
            string signature = signer.ComputeSignature(
                    headers,
                    queryParameters.ToString(),
                    "UNSIGNED-PAYLOAD",
                    AWSAccessKey,
                    AWSSecretKey);

            var requestUrl = new StringBuilder(uri.ToString());
            requestUrl.AppendFormat("?{0}", queryParameters.ToString());
            // The signer's returned text is appended after '&' as further query text.
            requestUrl.AppendFormat("&{0}", signature);

            return requestUrl.ToString();
        }
    }
}
