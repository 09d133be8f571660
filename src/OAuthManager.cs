/*
 * Signs the user in by the OAuth 1.0a PIN flow and sends signed HTTP requests with the resulting
 * token pair. Start picks the consumer pair from settings, then either reuses the stored tokens or
 * runs the request token, browser authorisation, PIN dialog and access token exchange, and saves
 * the result. Every signed call goes through Request, which signs with whatever auth holds at that
 * moment, so the token pair Start leaves there decides every later signature. Async reads run on a
 * background thread, and BeginInvoke brings the body back to the UI thread, where HandOver wraps
 * it in a COPYDATASTRUCT and calls Form1's WndProc by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OAuth;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Sign-in (OAuth 1.0a PIN flow) and the signed requests. The async reads hand their body to
    /// Form1.WndProc as WM_COPYDATA with dwData = mode.
    /// </summary>
    public class OAuthManager
    {
        // Control.WndProc は protected。仮想呼び出しなので Form1 の override に届く
        private static readonly MethodInfo wndProc =
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Shared by Start, Request and outside callers. Start overwrites the consumer pair on
        /// every call, so any change a caller makes to TokenSecret afterwards alters every later
        /// signature.
        /// </summary>
        public AuthInfo auth = new AuthInfo();

        // Uses the saved tokens, or asks the PIN and saves them; false on cancel or a failed request
        public bool Start(Form1 form)
        {
            Properties.Settings st = Properties.Settings.Default;
            // Program.cs と同じく 1, 2 以外は 0 番のキー
            if (1 == st.cliName) { auth.ConsumerKey = Form1.CONSUMER_KEY_1; auth.ConsumerSecret = Form1.CONSUMER_SECRET_1; }
            else if (2 == st.cliName) { auth.ConsumerKey = Form1.CONSUMER_KEY_2; auth.ConsumerSecret = Form1.CONSUMER_SECRET_2; }
            else { auth.ConsumerKey = Form1.CONSUMER_KEY_0; auth.ConsumerSecret = Form1.CONSUMER_SECRET_0; }

            // Sign-in is skipped only when both halves are non-empty. UserId and ScreenName are
            // copied as stored, and no request checks that the pair still works.
            if (!string.IsNullOrEmpty(st.AccessToken) && !string.IsNullOrEmpty(st.AccessTokenSecret))
            {
                auth.Token = st.AccessToken;
                auth.TokenSecret = st.AccessTokenSecret;
                auth.UserId = st.UserId;
                auth.ScreenName = st.ScreenName;
                return true;
            }
            try
            {
                // リクエストトークン（コンシューマだけで署名）
                auth.Token = auth.TokenSecret = "";
                // The token pair was emptied just above, so this request is signed with the
                // consumer pair alone. The "oob" callback asks the service to show a PIN rather
                // than redirect.
                Dictionary<string, string> res = TokenRequest("http://twitter.com/oauth/request_token", "oauth_callback", "oob");
                // Opens the authorise page in the default browser, with the request token
                // URL-encoded into the query.
                try { System.Diagnostics.Process.Start("http://twitter.com/oauth/authorize?oauth_token=" + OAuthSigner.UrlEncode(res["oauth_token"])); }
                catch { }   // ブラウザが開けなくても続ける

                string pin;
                using (PasswdDlg dlg = new PasswdDlg())
                {
                    // Cancelling returns false before the request token is stored, so auth keeps
                    // an empty token pair.
                    if (DialogResult.OK != dlg.ShowDialog()) return false;
                    pin = dlg.GetInput();
                }

                // PIN をアクセストークンに交換（リクエストトークンで署名）
                auth.Token = res["oauth_token"];
                // From here the request token pair signs the exchange.
                auth.TokenSecret = res["oauth_token_secret"];
                res = TokenRequest("http://twitter.com/oauth/access_token", "oauth_verifier", pin);
                // Each value goes both to auth and to the settings. A reply lacking any of the
                // four keys throws and ends in the catch below.
                auth.Token = st.AccessToken = res["oauth_token"];
                auth.TokenSecret = st.AccessTokenSecret = res["oauth_token_secret"];
                auth.UserId = st.UserId = res["user_id"];
                auth.ScreenName = st.ScreenName = res["screen_name"];
                // Saving lets the next Start take the early return without asking for a PIN.
                st.Save();
                return true;
            }
            catch
            {
                // Any failure, including a PIN the service rejects, leaves auth with no token pair
                // rather than the request token set above.
                auth.Token = auth.TokenSecret = "";
                return false;
            }
        }

        /// <summary>
        /// Signed GET of url?count=N: the body, or "" on any failure.
        /// </summary>
        public string ReadTweet(string url, int count)
        {
            // GetResponse throws for an error status as well as for a network fault, so a refused
            // read also yields "".
            try { return Request("GET", AddQuery(url, "count", count), null, null); }
            catch { return ""; }
        }

        public void ReadAsyncTweet(string url, int count, int mode, Form1 form)
        {
            // The URL is built on the calling thread, and only the finished string is captured by
            // the background read.
            string u = AddQuery(url, "count", count);
            RunAsync(mode, form, () => Request("GET", u, null, null));
        }

        // リストのタイムラインは per_page で件数を指定する
        public void ReadAsyncListTweet(string url, int count, int mode, Form1 form)
        {
            string u = AddQuery(url, "per_page", count);
            RunAsync(mode, form, () => Request("GET", u, null, null));
        }

        // 検索API は署名なしの GET
        public void SearchAsyncTweet(string url, string query, int count, int mode, Form1 form)
        {
            // Only the query text is encoded, and count goes in as rpp. Send is called directly,
            // so this request carries no Authorization header.
            string u = url + "?q=" + OAuthSigner.UrlEncode(query) + "&rpp=" + count;
            RunAsync(mode, form, () => Send((HttpWebRequest)WebRequest.Create(u)));
        }

        /// <summary>
        /// Posts text, as a reply to replyId when it is not empty. Throws on failure.
        /// </summary>
        public void PostTweet(string text, string replyId)
        {
            // The same list feeds both the signer and the POST body, so the status text is covered
            // by the signature.
            List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
            form.Add(new KeyValuePair<string, string>("status", text));
            // A null or empty replyId leaves the parameter out, which makes a plain post.
            if (!string.IsNullOrEmpty(replyId)) form.Add(new KeyValuePair<string, string>("in_reply_to_status_id", replyId));
            // The reply body is discarded. A refused post surfaces as the WebException thrown in
            // Send.
            Request("POST", "http://twitter.com/statuses/update.xml", form, null);
        }

        public void SetFavorite(string id)
        {
            // The id is joined into the path as given, with no encoding.
            Request("POST", "http://twitter.com/favorites/create/" + id + ".xml", null, null);
        }

        public void ClearFavorite(string id)
        {
            Request("POST", "http://twitter.com/favorites/destroy/" + id + ".xml", null, null);
        }

        // 公式RT。失敗時は例外
        public void Retweet(string id)
        {
            Request("POST", "http://twitter.com/statuses/retweet/" + id + ".xml", null, null);
        }

        private static string AddQuery(string url, string name, int value)
        {
            // Example: url "a" with count 20 gives a?count=20, and url a?x=1 gives a?x=1&count=20.
            return url + (0 > url.IndexOf('?') ? "?" : "&") + name + "=" + value;
        }

        // トークン要求（POST）の応答 "oauth_token=…&oauth_token_secret=…" を辞書にする
        private Dictionary<string, string> TokenRequest(string url, string name, string value)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The extra pair (oauth_callback or oauth_verifier) goes only to the signer, so it
            // travels in the Authorization header. The POST body is then empty, with ContentLength
            // 0.
            string body = Request("POST", url, null, new[] { new KeyValuePair<string, string>(name, value) });
            // Trim drops surrounding whitespace such as a final newline. A repeated key keeps its
            // last value.
            foreach (KeyValuePair<string, string> p in OAuthSigner.ParseQuery(body.Trim())) dic[p.Key] = p.Value;
            return dic;
        }

        /// <summary>
        /// Signed request; a POST sends form form-urlencoded in the body. Throws on failure.
        /// </summary>
        private string Request(string method, string url, List<KeyValuePair<string, string>> form,
            IEnumerable<KeyValuePair<string, string>> extra)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            // The header is made before the body is written, and it covers the form pairs as well
            // as the URL and the extra pairs.
            req.Headers[HttpRequestHeader.Authorization] = OAuthSigner.CreateHeader(method, url, form, auth, extra);
            if ("POST" == method)
            {
                List<string> items = new List<string>();
                if (null != form) foreach (KeyValuePair<string, string> p in form) items.Add(OAuthSigner.UrlEncode(p.Key) + "=" + OAuthSigner.UrlEncode(p.Value));
                // Percent-encoding leaves only ASCII characters, so ASCII bytes carry the UTF-8
                // encoded text unchanged.
                byte[] data = Encoding.ASCII.GetBytes(string.Join("&", items));
                // This switch is process-wide: it stops the Expect: 100-continue handshake for
                // this request and every later one.
                ServicePointManager.Expect100Continue = false;
                req.ContentType = "application/x-www-form-urlencoded";
                // The length must be set before the request stream is opened.
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
            }
            return Send(req);
        }

        private static string Send(HttpWebRequest req)
        {
            // Disposing the response and the reader closes the stream even when reading throws.
            using (WebResponse res = req.GetResponse())
            using (StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Runs read off the UI thread and hands its body ("" on failure) to the form on the UI
        /// thread.
        /// </summary>
        private static void RunAsync(int mode, Form1 form, Func<string> read)
        {
            Thread th = new Thread(() =>
            {
                string body;
                // Every failure of read collapses to "", so the form cannot tell a refused read
                // from an empty answer.
                try { body = read(); }
                catch { body = ""; }
                // BeginInvoke queues HandOver on the UI thread and returns at once. It throws
                // InvalidOperationException when the form's handle is gone.
                try { form.BeginInvoke((MethodInvoker)(() => HandOver(form, mode, body))); }
                catch (InvalidOperationException) { }   // フォームが閉じられた
            });
            // A background thread does not keep the process alive once the form has closed.
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// SendMessage(WM_COPYDATA) の代わり (Mono では SendMessage が働かない)。lpData is
        /// marshalled as an ANSI string, which is UTF-8 on Mono.
        /// </summary>
        private static void HandOver(Form1 form, int mode, string body)
        {
            Form1.COPYDATASTRUCT cds = new Form1.COPYDATASTRUCT();
            cds.dwData = mode;
            // Example: "abc" counts 4 bytes, and "é" counts 3 (two UTF-8 bytes plus the NUL).
            cds.cbData = Encoding.UTF8.GetByteCount(body) + 1;   // 終端NULを含むバイト数
            cds.lpData = body;
            // The struct is copied into unmanaged memory so that the message's LParam can point at
            // it, as with a real WM_COPYDATA.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Form1.COPYDATASTRUCT)));
            Marshal.StructureToPtr(cds, ptr, false);
            try
            {
                object[] args = { Message.Create(form.Handle, Form1.WM_COPYDATA, IntPtr.Zero, ptr) };
                // WndProc runs synchronously inside Invoke, so the block stays valid while the
                // form reads it. An exception from the form comes out wrapped in
                // TargetInvocationException, after the finally below has freed the memory.
                wndProc.Invoke(form, args);
            }
            finally
            {
                // DestroyStructure frees the string marshalled for lpData before the block itself
                // is freed.
                Marshal.DestroyStructure(ptr, typeof(Form1.COPYDATASTRUCT));
                Marshal.FreeHGlobal(ptr);
            }
        }
    }
}
