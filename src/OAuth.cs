/*
 * Signs OAuth 1.0a requests. CreateHeader builds the oauth_* parameters from an AuthInfo, a fresh
 * nonce and the current time, then passes them with any form fields to GenerateSignature.
 * GenerateSignature adds the URL's own query pairs (through ParseQuery), percent-encodes and sorts
 * every pair, and signs the resulting base string with HMAC-SHA1. UrlEncode supplies the one
 * encoding used by both the base string and the header.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace OAuth
{
    /// <summary>
    /// The signed-in account: this client's consumer pair and the account's tokens (empty before
    /// the sign-in), user id and screen name.
    /// </summary>
    public class AuthInfo
    {
        /// <summary>
        /// Empty strings, not nulls, let UrlEncode and IsNullOrEmpty accept an account that has not
        /// signed in yet.
        /// </summary>
        public string ConsumerKey = "", ConsumerSecret = "";
        public string Token = "", TokenSecret = "";
        public string UserId = "", ScreenName = "";
    }

    /// <summary>
    /// OAuth 1.0a (RFC 5849) HMAC-SHA1 signing.
    /// </summary>
    public static class OAuthSigner
    {
        /// <summary>
        /// One shared generator, locked in CreateHeader because Random is not safe across threads.
        /// </summary>
        private static readonly Random rand = new Random();

        /// <summary>
        /// RFC 3986 encoding of the UTF-8 bytes: A-Z a-z 0-9 - . _ ~ stay, the rest is %XX
        /// (uppercase). "a b+é" becomes "a%20b%2B%C3%A9".
        /// </summary>
        public static string UrlEncode(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                // Tests bytes, not chars, so every byte of a multi-byte UTF-8 character (0x80 and
                // above) is always percent-encoded.
                if (('A' <= b && b <= 'Z') || ('a' <= b && b <= 'z') || ('0' <= b && b <= '9')
                    || '-' == b || '.' == b || '_' == b || '~' == b) sb.Append((char)b);
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Base64 HMAC-SHA1 of "METHOD&amp;base URL&amp;sorted parameters". The query of url joins
        /// parameters (oauth_* values and form values, not encoded).
        /// </summary>
        public static string GenerateSignature(string method, string url,
            IEnumerable<KeyValuePair<string, string>> parameters, string consumerSecret, string tokenSecret)
        {
            Uri uri = new Uri(url);
            List<string[]> list = new List<string[]>();
            // Query pairs of the URL are signed too; oauth_signature is dropped below so an
            // existing signature never signs itself.
            List<KeyValuePair<string, string>> all = ParseQuery(uri.Query);
            if (null != parameters) all.AddRange(parameters);
            foreach (KeyValuePair<string, string> p in all)
            {
                if ("oauth_signature" != p.Key) list.Add(new[] { UrlEncode(p.Key), UrlEncode(p.Value) });
            }
            // 符号化した名前、同じ名前なら値のバイト順
            list.Sort((a, b) =>
            {
                int c = string.CompareOrdinal(a[0], b[0]);
                return 0 != c ? c : string.CompareOrdinal(a[1], b[1]);
            });
            List<string> pairs = list.ConvertAll(a => a[0] + "=" + a[1]);

            string baseUrl = uri.Scheme.ToLowerInvariant() + "://" + uri.Host.ToLowerInvariant()
                + (uri.IsDefaultPort ? "" : ":" + uri.Port) + uri.AbsolutePath;
            string text = method.ToUpperInvariant() + "&" + UrlEncode(baseUrl) + "&" + UrlEncode(string.Join("&", pairs));
            // The key is "encodedConsumerSecret&encodedTokenSecret"; with no token secret it ends
            // in a bare "&". ASCII is enough because UrlEncode output is pure ASCII.
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(UrlEncode(consumerSecret) + "&" + UrlEncode(tokenSecret))))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(text)));
            }
        }

        /// <summary>
        /// "a=1&amp;b=x+y" (a leading '?' is allowed) into decoded pairs.
        /// </summary>
        public static List<KeyValuePair<string, string>> ParseQuery(string query)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            foreach (string part in query.TrimStart('?').Split('&'))
            {
                if (0 == part.Length) continue;
                int eq = part.IndexOf('=');
                // A part with no '=' becomes a name with value "". Each '+' is turned into a space
                // before unescaping, so "x+y" gives "x y" while "%2B" still gives "+".
                string name = (0 > eq) ? part : part.Substring(0, eq), value = (0 > eq) ? "" : part.Substring(eq + 1);
                list.Add(new KeyValuePair<string, string>(Uri.UnescapeDataString(name.Replace('+', ' ')),
                    Uri.UnescapeDataString(value.Replace('+', ' '))));
            }
            return list;
        }

        /// <summary>
        /// Authorization header value for one request. extra holds oauth_callback or
        /// oauth_verifier; oauth_token is left out while auth.Token is empty.
        /// </summary>
        public static string CreateHeader(string method, string url, IEnumerable<KeyValuePair<string, string>> form,
            AuthInfo auth, IEnumerable<KeyValuePair<string, string>> extra)
        {
            StringBuilder nonce = new StringBuilder();
            lock (rand)
            {
                // 32 characters, each drawn from the 36 lowercase letters and digits.
                for (int i = 0; i < 32; i++) nonce.Append("abcdefghijklmnopqrstuvwxyz0123456789"[rand.Next(36)]);
            }
            SortedDictionary<string, string> oa = new SortedDictionary<string, string>(StringComparer.Ordinal);
            oa["oauth_consumer_key"] = auth.ConsumerKey;
            oa["oauth_nonce"] = nonce.ToString();
            oa["oauth_signature_method"] = "HMAC-SHA1";
            // Whole seconds since the Unix epoch in UTC, with the fraction truncated.
            oa["oauth_timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            if (!string.IsNullOrEmpty(auth.Token)) oa["oauth_token"] = auth.Token;
            oa["oauth_version"] = "1.0";
            // Indexer assignment lets an extra entry replace a default of the same name.
            if (null != extra) foreach (KeyValuePair<string, string> p in extra) oa[p.Key] = p.Value;

            List<KeyValuePair<string, string>> all = new List<KeyValuePair<string, string>>(oa);
            if (null != form) all.AddRange(form);
            // The signature is added only after signing, so it is left out of its own base string.
            oa["oauth_signature"] = GenerateSignature(method, url, all, auth.ConsumerSecret, auth.TokenSecret);

            List<string> items = new List<string>();
            foreach (KeyValuePair<string, string> p in oa) items.Add(UrlEncode(p.Key) + "=\"" + UrlEncode(p.Value) + "\"");
            // The SortedDictionary keeps the header items in ordinal order. Form fields are signed
            // but never put in the header.
            return "OAuth " + string.Join(", ", items);
        }
    }
}
