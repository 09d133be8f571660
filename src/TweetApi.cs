/*
 * Wraps HTTP calls made with WebClient and HttpWebRequest: a credentialed download, a GET with an
 * encoded value appended to the URL, bit.ly expand and shorten lookups that find the URL in the
 * raw response text by string search, and a form POST of a status message. The static UrlEncode
 * prepares values for GetData, GetShortenExpandUrl and PostData. No instance state is kept, so the
 * methods can be called in any order. The download methods catch errors from the response phase
 * and return an empty string, while PostData has no catch.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;              // for REST
using System.IO;               // for REST  

namespace WindowsFormsApplication1
{
    class TweetApi
    {

        /// <summary>
        /// Works on the bytes from enc, so a non-ASCII character becomes one %XX per byte. ASCII
        /// letters and digits pass through, space becomes '+', and every other byte, including '-',
        /// '.' and '_', becomes uppercase hex. With UTF-8, "a b/é" gives "a+b%2F%C3%A9".
        /// </summary>
        public static string UrlEncode(string s, Encoding enc)
        {
            StringBuilder sb = new StringBuilder();

            // コードを１バイトづつ取り出して，英数字以外はUTF-8コード別に
            // % +　16進数　に置き換えてる
            // encはUTF-8などのエンコード方式？
            byte[] bytes = enc.GetBytes(s);
            for (int i = 0; i < bytes.Length; i++)
            {
                byte b = bytes[i];
                if (b == ' ')                               sb.Append('+');
                else if (b < '0' || '9' < b)
                {
                    if (b < 'A' || 'Z' < b)
                    {
                        if (b < 'a' || 'z' < b)            sb.Append("%" + b.ToString("X2"));
                        else                               sb.Append((char)b);
                    }
                    else                                    sb.Append((char)b);
                }
                else                                        sb.Append((char)b);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Sends the user and password as network credentials and decodes the body as UTF-8. Any
        /// exception, including an HTTP error status, yields an empty string, which callers cannot
        /// tell apart from an empty response.
        /// </summary>
        public string GetTweet(string url, string user, string pass)
        {
            string tweetXml;

            // エラーハンドリング
            try
            {
                // インスタンスの生成
                WebClient wc = new WebClient();

                // パスワード
                wc.Credentials = new System.Net.NetworkCredential(user, pass);
                byte[] data = wc.DownloadData(url);
                Encoding enc = Encoding.GetEncoding("UTF-8");
                tweetXml = enc.GetString(data);
            }
            catch
            {
                tweetXml = "";
            }

            return tweetXml;
        }


        /// <summary>
        /// The encoded param is appended to url as-is, so url must already end with the query text
        /// before the value, such as "?q=". Because the whole param is encoded, any '&amp;' or '='
        /// inside it becomes %26 or %3D rather than an extra query field.
        /// </summary>
        public string GetData(string url, string param)
        {
            // 変数
            string msg;

            Encoding enc;
            enc = Encoding.GetEncoding("utf-8");
            
            param = UrlEncode(param, enc);

            HttpWebRequest webRequest; // WebにアクセスするHTTP通信を行うためのクラス　（Statement）
            webRequest = (HttpWebRequest)WebRequest.Create(url + param);
            webRequest.Method = "GET";

            // エラーハンドリング
            try
            {
                using (WebResponse webResponse = webRequest.GetResponse()) // レスポンスのクラス （Statement）
                {
                    StreamReader resstream; //ストリームを読むためのクラス （Statement）
                    resstream = new StreamReader(webResponse.GetResponseStream());
                    msg = resstream.ReadToEnd();
                    resstream.Close();
                }
            }
            catch
            {
                msg = "";
            }
            
            return msg;
        }


        /// <summary>
        /// Sends shortUrl unencoded in the query string. If the response contains no "http:/",
        /// shortUrl itself is returned, and on an error while reading the response the result is
        /// empty.
        /// </summary>
        public string GetExpandUrl(string shortUrl)
        {
            string url = "http://api.bit.ly/expand?version=2.0.1&shortUrl=";
            url += shortUrl;
            url += "&login=exampleuser&apiKey=YOUR_BITLY_API_KEY";
            string expandUrl;

            string longUrl = "";
            HttpWebRequest webRequest; // WebにアクセスするHTTP通信を行うためのクラス　（Statement）
            webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "GET";

            // エラーハンドリング
            try
            {
                using (WebResponse webResponse = webRequest.GetResponse()) // レスポンスのクラス （Statement）
                {
                    StreamReader resstream; //ストリームを読むためのクラス （Statement）
                    resstream = new StreamReader(webResponse.GetResponseStream());
                    expandUrl = resstream.ReadToEnd();
                    resstream.Close();
                }

                int pos = expandUrl.IndexOf("http:/");
                if (-1 != pos)
                {
                    for (int i = pos; '\"' != expandUrl[i]; i++)
                    {
                        longUrl += Convert.ToString((expandUrl[i]));
                    }
                }
                else
                {
                    longUrl = shortUrl;
                }
            }
            catch
            {
                longUrl = "";
            }

            return longUrl;
        }

        public string GetShortenExpandUrl(string longUrl)
        {
            string url = "http://api.bit.ly/shorten?version=2.0.1&longUrl=";
            url += UrlEncode(longUrl, Encoding.UTF8);
            url += "&login=exampleuser&apiKey=YOUR_BITLY_API_KEY";
            string shortenUrl;

            string shortUrl = "";
            HttpWebRequest webRequest; // WebにアクセスするHTTP通信を行うためのクラス　（Statement）
            webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "GET";

            // エラーハンドリング
            try
            {
                using (WebResponse webResponse = webRequest.GetResponse()) // レスポンスのクラス （Statement）
                {
                    StreamReader resstream; //ストリームを読むためのクラス （Statement）
                    resstream = new StreamReader(webResponse.GetResponseStream());
                    shortenUrl = resstream.ReadToEnd();
                    resstream.Close();
                }
                string[] result = shortenUrl.Split(new string[] { "http:" }, StringSplitOptions.None);

                // Fewer than two "http:" occurrences, or no closing quote after the second one,
                // gives an empty string.
                if (3 > result.Length)
                {
                    return "";
                }
                int n = result[2].IndexOf("\"");
                if (-1 == n)
                {
                    return "";
                }
                shortUrl = "http:" + result[2].Substring(0, n);
            }
            catch
            {
                shortUrl = "";
            }

            return shortUrl;
        }

        /// <summary>
        /// Sends the body status=&lt;encoded mes&gt; with the given credentials and a 10-second
        /// timeout. It turns off Expect100Continue on ServicePointManager, which is process-wide,
        /// so later requests are affected too. Network and HTTP errors propagate to the caller.
        /// </summary>
        public string PostData(string url, string user, string pass, string mes)
        {
            Encoding enc;
            enc = Encoding.GetEncoding("utf-8");
            mes = UrlEncode(mes, enc);
            // PostするデータをEncodeする
            String strResult;
            HttpWebRequest webRequest;

            // 初期化
            webRequest = (HttpWebRequest)WebRequest.Create(url);

            //属性値を選択
            webRequest.Method = "POST";
            webRequest.Credentials = new System.Net.NetworkCredential(user, pass);
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Timeout = 10000;

            // リクエストヘッダのExpect100Continueプロパティに、falseを指定する
            System.Net.ServicePointManager.Expect100Continue = false;

            // 送信
            StreamWriter webStream = new StreamWriter(webRequest.GetRequestStream());
            webStream.Write("status={0}", mes);
            webStream.Close();

            // Postした結果が返ってくるので受信する
            using (WebResponse webResponse = webRequest.GetResponse())
            {
                StreamReader responceStream = new StreamReader(webResponse.GetResponseStream());
                strResult = responceStream.ReadToEnd();
                responceStream.Close();
            }

            return strResult;
        }
        //
        // ステータスの更新
        //
        public void UpdateStatus(string status)
        {

        }
    }
}
