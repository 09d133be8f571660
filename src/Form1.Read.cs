/*
 * Fetches Twitter data for the form's tabs and turns photo-service links into thumbnail URLs. Most
 * Read methods size a request from the time since that tab's last read, then start an asynchronous
 * call through oauth tagged with a homeObj slot: 7 + list index for home and lists, 3 + search
 * index for searches, or an OBJ_TYPE value. The matching On method parses the response and skips
 * items already held. It inserts new ones into that slot's tweets list and hash tables, recomputes
 * topIdx and redraws the tab. The tw field is reused as the scratch record for every parsed item,
 * and every callback resets readNext and readFirst before returning. The rate-limit helpers report
 * through textBox15 and textBox16 and keep prevLimit between calls.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Net.NetworkInformation;
using System.Globalization;
using OAuth;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        #region flickr++ GetFlickrThumlUrl()
        //flickrURIサムネイルを取得
        private string GetFlickrThumUrl(string url)
        {
            if (url.IndexOf("/www.flickr.com/photos/") == -1) return null;
            string[] stt;
            stt = url.Split(new string[] { "/www.flickr.com/photos/" }, StringSplitOptions.None);
            if (2 > stt.Length) return null;
            string[] ur;
            ur = stt[1].Split(new string[] { "/" }, StringSplitOptions.None);
            if (2 > ur.Length) return null;
            return GetFlickrThumUrlById(ur[1]);

        }

        //flic.krのurlから
        private string GetFlickrThumShortUrl(string url)
        {
            // Only the text after "/flic.kr/p/" is used. Null comes back when the marker is absent
            // or nothing follows it.
            if (url.IndexOf("/flic.kr/p/") == -1) return null;
            //ショートURL
            string[] stt;
            stt = url.Split(new string[] { "/flic.kr/p/" }, StringSplitOptions.None);
            if (2 > stt.Length) return null;
            string[] ur;
            // RemoveEmptyEntries drops the empty piece a trailing slash leaves, so "abc/" yields
            // ["abc"] rather than ["abc", ""].
            ur = stt[1].Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            if (1 > ur.Length) return null;
            string photoId;
            // The last non-empty segment is used, so a link that ends in "/" still gives its code.
            photoId = this.Base58Decode(ur[ur.Length - 1]);
            // The short code is first turned back into a numeric photo id, so both link forms end
            // in the same id lookup.
            return GetFlickrThumUrlById(photoId);
        }
     
        //flickr_base58デコード
        private string Base58Decode(string snipcode)
        {
            string alphabet = "123456789abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ";
            int len;
            long num;
            long decoded = 0;
            len = snipcode.Length;
            num = 1;
            // Walks the code from its last character to its first, while num grows by a factor of
            // 58 each step, so the last character is the ones place. For "21", '1' adds 0 × 1 and
            // then '2' adds 1 × 58, giving 58.
            for (; len > 0; len--, num *= 58)
            {
                string letter = snipcode.Substring(len - 1, 1);
                decoded += alphabet.IndexOf(letter) * num;
            }
            // Returned as decimal text because GetFlickrThumUrlById takes the id as a string.
            return decoded.ToString();
        }     
        #endregion

        #region photozou++ GetPhotozouThumlUrl()
        //photozouURLからサムネイルを取得
        //見つからない場合はnullを返す
        private string GetPhotozouThumUrl(string photoId)
        {
            // The photo id is handed to tweetApi.GetData as a separate argument, not appended to
            // this base URL here.
            string url = "http://api.photozou.jp/rest/photo_info?photo_id=";

            //URLからデータを取得
            try
            {
                string result = tweetApi.GetData(url, photoId);
                // An empty response means there is nothing to parse, so null comes back before any
                // XmlDocument is built.
                if (0 == result.Length) return (null);
                //Xmlのパース
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(result);
                //1回しか存在しないので,オブジェクト0
                XmlNodeList nodes = xd.SelectNodes("//info/photo/thumbnail_image_url");
                // Only the first thumbnail_image_url match is used. With no match, control falls
                // through to the null at the end.
                if (0 < nodes.Count)
                {
                    return (nodes[0].InnerText);
                }
            }
            catch
            {
            }
            // Reached when the response has no thumbnail element or any step throws, such as a
            // failed request or malformed XML. Callers only have to test for null.
            return (null);
        }
        #endregion

        //API数。statusの劇的変更の対応
        //戻値は、remaining-hitsの値。エラー時は空文字料
        private string ReadRateLimit()
        {
            // str stays empty unless every parsing step succeeds, so an empty return marks any
            // failure.
            string str = "";
            Cursor.Current = Cursors.WaitCursor;
            // Cleared before the request so that a failed read leaves the box blank instead of
            // showing an old count.
            textBox15.Text = "";
            try
            {
                string result = oauth.ReadTweet("http://twitter.com/account/rate_limit_status.xml", 1);
                if (0 != result.Length)
                {
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(result);
                    XmlNodeList apiNodes = xd.SelectNodes("//hash/remaining-hits");
                    XmlNodeList timeNodes = xd.SelectNodes("//hash/reset-time");
                    // ParseExact accepts either pattern. The first is a year-month-day time with a
                    // zone offset, and "r" is the RFC 1123 standard pattern.
                    string[] forms = new string[] { "yyyy-MM-dTHH':'mm':'sszzz", "r" };
                    DateTime dtLocal = System.DateTime.Now;
                    // If reset-time or remaining-hits is missing, indexing [0] throws and the
                    // catch leaves str empty.
                    DateTime dtUtc = DateTime.ParseExact(timeNodes[0].InnerText, forms, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
                    Int32 restHits = Convert.ToInt32(apiNodes[0].InnerText);
                    // The reset time is converted to local time and formatted with the "t"
                    // short-time pattern. It is shown after the remaining count.
                    textBox15.Text = "残" + restHits.ToString() + "API→" + dtUtc.ToLocalTime().ToString("t");
                    str = apiNodes[0].InnerText;
                }
            }
            catch
            {
            }
            // Set after the try/catch, so the wait cursor is cleared whether or not the read
            // failed.
            Cursor.Current = Cursors.Default;
            return (str);
        }

        /// <summary>
        /// Logs the lowest remaining count of each rate-limit window. It reads the current count
        /// through ReadRateLimit and compares it with prevLimit from the previous call.
        /// </summary>
        private void ReadRestApiNum()
        {
            Int32 currLimit = 0;
            try
            {
                // Convert.ToInt32 throws FormatException on the empty string ReadRateLimit returns
                // after a failure. The catch then shows the last known count in textBox15.
                currLimit = Convert.ToInt32(ReadRateLimit());
                // The count only rises when a new limit window starts, so prevLimit then holds the
                // last value of the old window. For example, prevLimit 12 followed by 350 appends
                // "MIN: 12 API" to textBox16.
                if (prevLimit < currLimit)
                {
                    textBox16.Text += "\r\nMIN: " + prevLimit.ToString() + " API";
                }
                // Updated on every successful read so the next call compares against this one.
                prevLimit = currLimit;
            }
            catch
            {
                textBox15.Text = "取得失敗(" + prevLimit.ToString() + ")";
            }
        }

        /// <summary>
        /// passTime is in ticks of 100 ns, so 1200000000 is 2 minutes, 2400000000 is 4, 3600000000
        /// is 6 and 4800000000 is 8. A gap under 2 minutes asks for 20 posts, up to 8
        /// minutes for 40 or 70, and longer for readMax.
        /// </summary>
        private Int32 GetReadNumByTime(long passTime)
        {
            //esaikitsumattato思うニャ
            if (1200000000L > passTime) return (20);
            else if (2400000000L > passTime) return (40);
            else if (3600000000L > passTime) return (40);
            else if (4800000000L > passTime) return (70);
            else return (readMax);
        }


        #region api
        //リストアイテム表示
        private void ReadListsData()
        {
            // Eleven fixed entries go first in comboBox2, comboBox4 and comboBox5, and the user's
            // list names are appended after them at index 11 onward. ReadHomeData looks list names
            // up in comboBox2 by position, so changing this array shifts those lookups.
            string[] comStrIni = new string[] { "ﾀｲﾑﾗｲﾝ", "返信", "ﾀﾞｲﾚｸﾄ", "お気に入り", "ｷｰﾜｰﾄﾞ1", "ｷｰﾜｰﾄﾞ2", "ﾕｰｻﾞｰ発", "ﾕｰｻﾞｰ宛", "抽出", "-auto-", "- non -" };
            // envDlg's extraction list gets only these eight, without the "抽出", "-auto-" and "-
            // non -" entries.
            string[] comStrIni2 = new string[] { "ﾀｲﾑﾗｲﾝ", "返信", "ﾀﾞｲﾚｸﾄ", "お気に入り", "ｷｰﾜｰﾄﾞ1", "ｷｰﾜｰﾄﾞ2", "ﾕｰｻﾞｰ発", "ﾕｰｻﾞｰ宛" };
            int nIdx = 0;
            Cursor.Current = Cursors.WaitCursor;
            //クリアおよびデフォルトアイテム設定
            comboBox1.Items.Clear();
            // comboBox1 is rebuilt with the single "<Home>" entry, which is selected.
            comboBox1.Items.Add("<Home>");
            comboBox1.SelectedIndex = 0;
            comboBox2.Items.Clear();
            comboBox4.Items.Clear();
            comboBox5.Items.Clear();
            foreach (var item in comStrIni)
            {
                comboBox2.Items.Add(item);
                comboBox4.Items.Add(item);
                comboBox5.Items.Add(item);
                nIdx++;
            }
            //v20120129ｘｋｓｖのリスト取得不具合対応
            foreach (var item in comStrIni2)
            {
                envDlg.AddExtracComboStr(item);
            }
            try
            {//iniのリストも含めると10個=>自分の持っているリスト＝9個以下
                string urlStr = "http://api.twitter.com/1/" + userName + "/lists.xml";
                string result = oauth.ReadTweet(urlStr, 9);
                if (0 != result.Length)
                {
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(result);
                    XmlNodeList nodes = xd.SelectNodes("//lists_list/lists/list/name");
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // At most eight list names reach the combo boxes and envDlg's extraction
                        // list. With twelve lists, only the first eight appear.
                        if (8 <= i)
                        {//リスト表示は結局、抽出8件までとした
                            break;
                        }
                        comboBox2.Items.Add(nodes[i].InnerText);
                        comboBox4.Items.Add(nodes[i].InnerText);
                        comboBox5.Items.Add(nodes[i].InnerText);
                        envDlg.AddExtracComboStr(nodes[i].InnerText);
                    }
                    //見た目9項目はしたいため
                    for (int i = 0; i < (9); i++)
                    {
                        // All nine caption slots in envDlg are rewritten on every successful read.
                        // Slots with a returned list get its name and are enabled; the rest are
                        // blanked and disabled, so a deleted list does not stay visible. Slot 8
                        // can show a ninth list that the combo boxes leave out.
                        if (i < nodes.Count)
                        {
                            envDlg.setListCaption(i, nodes[i].InnerText);
                            envDlg.setListEnable(i, true);
                        }
                        else
                        {
                            envDlg.setListCaption(i, "");
                            envDlg.setListEnable(i, false);
                        }
                    }
                }
            }
            catch
            {
            }
            // The fixed entries were added before the try, so a failed list request still leaves
            // them in place.
            Cursor.Current = Cursors.Default;
        }

        //ホーム読込用
        private void ReadHomeData(int listIdx)
        {
            string listUrl = "http://api.twitter.com/1/" + userName + "/lists/";
            Cursor.Current = Cursors.WaitCursor;

            // Home and list tabs share slots from 7 upward. listIdx 0 is the home timeline in slot
            // 7 and listIdx n is list n in slot 7 + n; OnReadHomeData subtracts 7 to get listIdx
            // back.
            TimeSpan timeSpan = DateTime.Now - homeObj[7 + listIdx].lastReadTime;
            long passTime = timeSpan.Ticks;

            // The request size is the larger of the time-based count and the slot's current
            // readNext. Every callback sets readNext to 100, so after one read a 3-minute gap
            // gives Max(40, 100) = 100, and only readMax can go above that.
            homeObj[7 + listIdx].readNext = Math.Max(GetReadNumByTime(passTime), homeObj[7 + listIdx].readNext);
            try
            {
                if (0 == listIdx) oauth.ReadAsyncTweet("http://twitter.com/statuses/home_timeline.xml", homeObj[7 + listIdx].readNext, (7 + listIdx), this);
                else
                {
                    string kind;
                    // The list name is taken by position from comboBox2: listIdx 1 maps to the
                    // entry at ComboList.list1, listIdx 2 to the one after it, and so on. An empty
                    // name returns without a request.
                    kind = this.comboBox2.Items[(int)ComboList.list1 + listIdx - 1].ToString();

                    //iniファイルから取得する
                    if (1 > kind.Length) return ;
                    string sttUrl;
                    sttUrl = listUrl + kind + "/statuses.xml";
                    // The call returns at once. The fetched items are handled later in the
                    // callback for slot 7 + listIdx.
                    oauth.ReadAsyncListTweet(sttUrl, homeObj[7 + listIdx].readNext, (7 + listIdx), this);

                }
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
        }

        //ホームシンクロナス表示主要部分
        private void OnReadHomeData(int objIdx, string result)
        {
            // nDataVol counts the statuses added and is also their insert position. The batch
            // therefore keeps the response's order at the front of tweets.
            int nDataVol = 0;
            int listIdx = objIdx - 7;
            int retTopIdx = -1;//topIdxがこのメソッド中に表示されるかどうか
            // retForcDsp starts true on a slot's first read, and later steps can also set it to
            // force DispHome to redraw.
            bool retForcDsp = homeObj[7 + listIdx].readFirst;//初読み込み時
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (0 != result.Length)
                {
                    //取得時間
                    homeObj[objIdx].lastReadTime = System.DateTime.Now;
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(result);
                    XmlNodeList twnodes = xd.SelectNodes("/statuses/status");
                    foreach (XmlNode nd in twnodes)
                    {//個々のtweet読込み
                        XmlNodeList nodes;
                        nodes = nd.SelectNodes("id");
                        // tw is one shared record reused for every status. Its id is set first so
                        // the duplicate checks can run before any other element is read.
                        tw.id = nodes.Item(0).InnerText;
                        // A status already held in this slot, or one CheckUnReadTweet reports, is
                        // skipped without touching the rest of tw.
                        if ((CheckSameTweet(tw, 7 + listIdx)) || (CheckUnReadTweet(tw.id))) continue;
                        // tw still holds the previous status's values, so the reply fields are
                        // cleared here. Otherwise a plain tweet would carry over the last reply or
                        // retweet data.
                        tw.in_reply_to_status_id = "";
                        tw.in_reply_to_user_id = "";
                        tw.in_reply_to_screen_name = "";
                        tw.reply.created_at = "";
                        tw.reply.text = "";
                        tw.reply.name = "";
                        tw.reply.screen_name = "";
                        tw.reply.profile_image_url = "";

                        // Each SelectNodes path is relative to this status element. Item(0) of an
                        // empty result is null, so a missing element makes InnerText throw, and
                        // the outer catch ends the loop with the statuses already inserted kept.
                        XmlNodeList createds = nd.SelectNodes("created_at");
                        XmlNodeList texts = nd.SelectNodes("text");
                        XmlNodeList sources = nd.SelectNodes("source");
                        XmlNodeList trunces = nd.SelectNodes("truncated");
                        XmlNodeList replyIds = nd.SelectNodes("in_reply_to_status_id");
                        XmlNodeList replyUIds = nd.SelectNodes("in_reply_to_user_id");
                        XmlNodeList favorites = nd.SelectNodes("favorited");
                        XmlNodeList replyScNames = nd.SelectNodes("in_reply_to_screen_name");
                        XmlNodeList retweetCnts = nd.SelectNodes("retweet_count");
                        XmlNodeList retweets = nd.SelectNodes("retweeted");

                        XmlNodeList userIds = nd.SelectNodes("user/id");
                        XmlNodeList userPcts = nd.SelectNodes("user/protected");
                        XmlNodeList userNms = nd.SelectNodes("user/name");
                        XmlNodeList userScs = nd.SelectNodes("user/screen_name");
                        XmlNodeList userProfs = nd.SelectNodes("user/profile_image_url");

                        // For an ordinary tweet the retweeted_status lists are empty. The null
                        // test on rtIds below tells the two cases apart.
                        XmlNodeList rtCreds = nd.SelectNodes("retweeted_status/created_at");
                        XmlNodeList rtIds = nd.SelectNodes("retweeted_status/id");
                        XmlNodeList rtTexts = nd.SelectNodes("retweeted_status/text");
                        XmlNodeList rtSources = nd.SelectNodes("retweeted_status/source");
                        XmlNodeList rtUserNms = nd.SelectNodes("retweeted_status/user/name");
                        XmlNodeList rtUserPcts = nd.SelectNodes("retweeted_status/user/protected");
                        XmlNodeList rtUserScs = nd.SelectNodes("retweeted_status/user/screen_name");
                        XmlNodeList rtUserProfs = nd.SelectNodes("retweeted_status/user/profile_image_url");

                        tw.date = createds.Item(0).InnerText;
                        tw.text = texts.Item(0).InnerText;
                        //ホームだからリツイートは元Postで代替ではなく親Postに連結
                        tw.date = createds.Item(0).InnerText;
                        tw.text = texts.Item(0).InnerText;
                        tw.source = sources.Item(0).InnerText;
                        tw.truncated = trunces.Item(0).InnerText;
                        tw.in_reply_to_status_id = replyIds.Item(0).InnerText;
                        tw.in_reply_to_user_id = replyUIds.Item(0).InnerText;
                        tw.favorited = favorites.Item(0).InnerText;//いいね
                        tw.in_reply_to_screen_name = replyScNames.Item(0).InnerText;
                        tw.retweet_count = retweetCnts.Item(0).InnerText;
                        tw.retweeted = retweets.Item(0).InnerText;

                        tw.user.id = userIds.Item(0).InnerText;
                        tw.user.protec = userPcts.Item(0).InnerText;
                        try
                        {//返礼情報のprotectedはnullの為、強制ログアウトする事があるので回避
                            // When the author is not protected, the retweeted author's flag is
                            // used instead. For a non-retweet, rtUserPcts.Item(0) is null, the
                            // exception is caught, and protec stays "false".
                            if ("false" == tw.user.protec)
                                tw.user.protec = rtUserPcts.Item(0).InnerText;
                        }
                        catch
                        { 
                        }
                        if (null == tw.user.protec) tw.user.protec = "false";
                        tw.user.name = userNms.Item(0).InnerText;
                        tw.user.scr_name = userScs.Item(0).InnerText;
                        tw.user.profile_image_url = userProfs.Item(0).InnerText;

                        // For a retweet, the tweet's own text is emptied and the retweeted status
                        // fills the reply part. in_reply_to_status_id holds its id, and the reply
                        // fields hold its date, text, author names and image.
                        if (null != rtIds.Item(0))
                        {//リツイートの場合は、リツイート先がツイートbody
                            tw.text = "";
                            tw.in_reply_to_status_id = rtIds.Item(0).InnerText;
                            tw.reply.created_at = rtCreds.Item(0).InnerText;
                            tw.reply.text = rtTexts.Item(0).InnerText;
                            tw.reply.name = rtUserNms.Item(0).InnerText;
                            tw.reply.screen_name = rtUserScs.Item(0).InnerText;
                            tw.reply.profile_image_url = rtUserProfs.Item(0).InnerText;
                        }
                        else if ((null != tw.in_reply_to_status_id) && (0 != tw.in_reply_to_status_id.Length))
                        {//返礼先の読込み
                            // The reply target is fetched with ReadReply only when readReplyFlag
                            // is nonzero and this is not the slot's first read. A first load
                            // therefore makes no extra request per reply and leaves the reply
                            // fields blank.
                            if ((0 == Properties.Settings.Default.readReplyFlag) || (homeObj[7 + listIdx].readFirst))
                                { tw.reply.created_at = ""; tw.reply.profile_image_url = ""; tw.reply.screen_name = ""; tw.reply.text = ""; }
                            else 
                            {
                                ReadReply(tw.in_reply_to_status_id, ref (tw.reply));
                                try
                                {//返礼情報のprotectedはnullの為、強制ログアウトする事があるので回避
                                    if ("false" == tw.user.protec)
                                        tw.user.protec = rtUserPcts.Item(0).InnerText;
                                }
                                catch
                                { 
                                }
                                if (null == tw.user.protec) tw.user.protec = "false";
                            }
                        }

                        // Only on the first read is the batch position of this slot's saved
                        // dispTopId recorded, so the view can return to it.
                        if ((homeObj[7 + listIdx].readFirst) && (Properties.Settings.Default.dispTopId[7 + listIdx] == tw.id))
                        {
                            retTopIdx = nDataVol;
                        }

                        // If the store was empty before this insert, the display is forced to
                        // redraw.
                        if (0 == homeObj[7 + listIdx].tweets.Count) retForcDsp = true;
                        homeObj[7 + listIdx].tweets.Insert(nDataVol, tw);
                        homeObj[7 + listIdx].tweetHash[tw.id] = "1";
                        homeObj[7 + listIdx].tweetDispHash[tw.id] = "1";
                        nDataVol++;
                    }
                }
            }
            catch
            {
            }

            if ((0 <= retTopIdx) && (0 < homeObj[7 + listIdx].tweets.Count))
            {
                // Converts the batch position into a position counted from the end of tweets. With
                // 50 tweets and the saved top at batch position 3, topIdx becomes 46.
                homeObj[7 + listIdx].topIdx = homeObj[7 + listIdx].tweets.Count - 1 - retTopIdx;
            }

            int nTopIdx = homeObj[7 + listIdx].topIdx;
            // CheckMaxRevTweet's result from the last index is converted into the same end-counted
            // form. If the list is not empty and that value exceeds topIdx, it replaces topIdx and
            // forces a redraw.
            int nSubTopIdx = homeObj[7 + listIdx].tweets.Count - 1 - CheckMaxRevTweet(homeObj[7 + listIdx].tweets.Count - 1, 7 + listIdx);
            if ((0 != homeObj[7 + listIdx].tweets.Count) && (nSubTopIdx > nTopIdx))
            {
                nTopIdx = nSubTopIdx;
                retForcDsp = true;
            }

            // These are reset after every callback, even one that parsed nothing. The next
            // ReadHomeData therefore asks for at least 100 and skips first-read handling.
            homeObj[7 + listIdx].readNext = 100;//次回から復旧
            homeObj[7 + listIdx].readFirst = false;
            // Overflow trimming, display and the counters run only when at least one new status
            // was added. An empty or failed response leaves the screen unchanged.
            if (0 < nDataVol)
            {//更新時のみ処理
                CheckOverflowTweet(7 + listIdx);//個別オーバフロー対策
                DispHome(retForcDsp, nTopIdx, listIdx);
                GetNumber(0);
                envDlg.SetNumber(0, dispNumParam);
                SetNumberColor();
            }
            Cursor.Current = Cursors.Default;
        }

        //検索用
        private void ReadSrchData(int selIdx, string srchStr)
        {
            string urlStr;
            //検索の場合
            if (2 > selIdx) urlStr = srchStr;
            //ユーザー発
            else if (2 == selIdx) urlStr = "from:" + srchStr;
            //ユーザー宛
            else if (3 == selIdx) urlStr = "to:" + srchStr;
            else return;

            Cursor.Current = Cursors.WaitCursor;

            // Null or empty search text sends no request, though the cursor is still set and
            // reset.
            if ((null != srchStr) && (0 != srchStr.Length))
            {
                try
                {
                    // Unlike the other readers, the size here is the slot's readNext as it stands,
                    // with no time-based adjustment.
                    this.oauth.SearchAsyncTweet("http://search.twitter.com/search.json", urlStr, homeObj[3 + selIdx].readNext, (3 + selIdx), this);
                }
                catch
                {
                }
            }
            Cursor.Current = Cursors.Default;
        }

        //検索結果シンクロナス表示
        //待てgetSearch().search cgi の文言をエスケープする必要とか…URIエンコード
        private void OnReadSrchData(int objIdx, string result)
        {
            int nDataVol = 0;
            int searchIdx = objIdx - 3;
            int retTopIdx = -1;//topIdxがこのメソッド中に表示されるかどうか
            bool retForcDsp = homeObj[3 + searchIdx].readFirst;//初読み込み時            

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The first 11 characters of the response are dropped and the rest is cut at
                // `],"max_id"`. The part before the cut, with "]" put back, must deserialize as a
                // list of Status. A shorter or differently shaped response throws into the catch.
                string can = result.Substring(11);

                string[] stt = can.Split(new string[] { "],\"max_id\"" }, StringSplitOptions.None);
                stt[0] = stt[0] + "]";
                if (0 != stt[0].Length)
                {
                    //取得時間(検索は1回で完了）
                    homeObj[objIdx].lastReadTime = System.DateTime.Now;

                    //シリアライズして引き渡し
                    List<Status> items = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Status>>(stt[0]);
                    if (0 != items.Count)
                    {
                        // Walks the array backwards and inserts each item at index 0, so the store
                        // ends up in array order. Items A, B, C are inserted as C, then B before
                        // it, then A, giving A, B, C at the front.
                        for (int i = items.Count - 1; i >= 0; i--)
                        {
                            tw.id = items[i].id;
                            if (CheckSameTweet(tw, 3 + searchIdx) || CheckUnReadTweet(tw.id)) continue;

                            tw.in_reply_to_status_id = ""; tw.in_reply_to_user_id = "";
                            tw.in_reply_to_screen_name = ""; tw.reply.created_at = "";
                            tw.reply.text = ""; tw.reply.name = ""; tw.reply.screen_name = ""; tw.reply.profile_image_url = "";

                            // Search items supply only a screen name (from_user), so user.name is
                            // left empty.
                            tw.date = items[i].created_at;
                            //TwitterだけがscreenみしようでApi数件URL取れるならそうする
                            tw.user.name = ""; tw.user.scr_name = items[i].from_user;

                            //リプライ先の返礼元情報
                            tw.in_reply_to_status_id = items[i].to_user_id;
                            tw.text = items[i].text;
                            tw.favorited = (items[i].favorited == true) ? "true" : "false";

                            //検索の場合+返礼先は常に存在しない
                            tw.user.profile_image_url = items[i].profile_image_url;
                            // Every search result is marked not protected. The reply id and reply
                            // screen name come straight from the item.
                            tw.user.protec = "false";
                            tw.in_reply_to_status_id = items[i].in_reply_to_status_id;
                            tw.in_reply_to_screen_name = items[i].in_reply_to_screen_name;
                            tw.source = items[i].source;
                            // Unlike home and mentions, this branch does not check readFirst. Any
                            // nonzero readReplyFlag sends one ReadReply per result that has a
                            // reply id.
                            if ((null != tw.in_reply_to_status_id) && (0 != tw.in_reply_to_status_id.Length))
                            {
                                if (0 == Properties.Settings.Default.readReplyFlag) tw.reply.created_at = "";
                                else ReadReply(tw.in_reply_to_status_id, ref (tw.reply));
                            }

                            // retTopIdx is the number of items inserted before the saved top one.
                            // Because inserts go to the front in reverse, on a first read into an
                            // empty store that number equals the item's position counted from the
                            // end, so it is used as topIdx directly below.
                            if ((homeObj[3 + searchIdx].readFirst) && (Properties.Settings.Default.dispTopId[3 + searchIdx] == tw.id))
                            {
                                retTopIdx = nDataVol;
                            }

                            if (0 == homeObj[3 + searchIdx].tweets.Count) retForcDsp = true;
                            homeObj[3 + searchIdx].tweets.Insert(0, tw);
                            homeObj[3 + searchIdx].tweetHash[tw.id] = "1";
                            homeObj[3 + searchIdx].tweetDispHash[tw.id] = "1";
                            nDataVol++;
                        }
                    }
                }
            }
            catch
            {
            }
            if ((0 <= retTopIdx) && (0 < homeObj[3 + searchIdx].tweets.Count))
            {
                homeObj[3 + searchIdx].topIdx = retTopIdx;
            }

            int nTopIdx = homeObj[3 + searchIdx].topIdx;
            // Same end-counted comparison as in OnReadHomeData: a larger CheckMaxRevTweet position
            // replaces topIdx and forces a redraw.
            int nSubTopIdx = homeObj[3 + searchIdx].tweets.Count - 1 - CheckMaxRevTweet(homeObj[3 + searchIdx].tweets.Count - 1, 3 + searchIdx);
            if ((0 != homeObj[3 + searchIdx].tweets.Count) && (nSubTopIdx > nTopIdx))
            {
                nTopIdx = nSubTopIdx;
                retForcDsp = true;
            }

            // Reset after every callback, as in the home reader, so later searches ask for 100 and
            // skip first-read handling.
            homeObj[3 + searchIdx].readNext = 100;//次回から復旧
            homeObj[3 + searchIdx].readFirst = false;
            if (0 < nDataVol)
            {
                CheckOverflowTweet(3 + searchIdx);//個別オーバフロー対策
                DispSrch(retForcDsp, searchIdx, nTopIdx);
                GetNumber(0);
                envDlg.SetNumber(0, dispNumParam);
                SetNumberColor();
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Starts a direct-message read for the DIRECT slot, sized by the time since that slot's
        /// last read.
        /// </summary>
        private void ReadDirectData()
        {
            Cursor.Current = Cursors.WaitCursor;

            TimeSpan timeSpan = DateTime.Now - homeObj[(int)OBJ_TYPE.DIRECT].lastReadTime;
            long passTime = timeSpan.Ticks;

            // Same sizing rule as the home reader: the time-based count or the current readNext,
            // whichever is larger.
            homeObj[(int)OBJ_TYPE.DIRECT].readNext = Math.Max(GetReadNumByTime(passTime), homeObj[(int)OBJ_TYPE.DIRECT].readNext);
            try
            {
                oauth.ReadAsyncTweet("http://twitter.com/direct_messages.xml", homeObj[(int)OBJ_TYPE.DIRECT].readNext, (int)OBJ_TYPE.DIRECT, this);
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
        }

        //ダイレクト取得
        private void OnReadDirectData(int objIdx, string result)
        {
            int nDataVol = 0;
            int retTopIdx = -1;//topIdxがこのメソッド中に表示されるかどうか
            bool retForcDsp = homeObj[(int)OBJ_TYPE.DIRECT].readFirst;//初読み込み時            
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (0 != result.Length)
                {
                    //取得時間
                    homeObj[objIdx].lastReadTime = System.DateTime.Now;
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(result);
                    // Direct messages take the author from sender instead of user and get no
                    // retweet or reply handling. Only CheckSameTweet, not CheckUnReadTweet,
                    // filters them.
                    XmlNodeList nodes = xd.SelectNodes("/direct-messages/direct_message");
                    foreach (XmlNode nd in nodes)
                    {//個々のtweet読込み
                        XmlNodeList twnodes;
                        twnodes = nd.SelectNodes("id");
                        tw.id = twnodes.Item(0).InnerText;
                        if (CheckSameTweet(tw, (int)OBJ_TYPE.DIRECT)) continue;

                        tw.in_reply_to_status_id = "";
                        tw.in_reply_to_user_id = "";
                        tw.in_reply_to_screen_name = "";
                        tw.reply.created_at = "";
                        tw.reply.text = "";
                        tw.reply.name = "";
                        tw.reply.screen_name = "";
                        tw.reply.profile_image_url = "";

                        XmlNodeList createds = nd.SelectNodes("created_at");
                        XmlNodeList texts = nd.SelectNodes("text");
                        XmlNodeList sources = nd.SelectNodes("source");
                        XmlNodeList trunces = nd.SelectNodes("truncated");
                        XmlNodeList replyIds = nd.SelectNodes("in_reply_to_status_id");
                        XmlNodeList replyUIds = nd.SelectNodes("in_reply_to_user_id");
                        XmlNodeList favorites = nd.SelectNodes("favorited");
                        XmlNodeList replyScNames = nd.SelectNodes("in_reply_to_screen_name");
                        XmlNodeList retweetCnts = nd.SelectNodes("retweet_count");
                        XmlNodeList retweets = nd.SelectNodes("retweeted");

                        XmlNodeList userIds = nd.SelectNodes("sender/id");
                        XmlNodeList userPcts = nd.SelectNodes("sender/protected");
                        XmlNodeList userNms = nd.SelectNodes("sender/name");
                        XmlNodeList userScs = nd.SelectNodes("sender/screen_name");
                        XmlNodeList userProfs = nd.SelectNodes("sender/profile_image_url");

                        tw.date = createds.Item(0).InnerText;
                        tw.text = texts.Item(0).InnerText;
                        //ダイレクトなのでリツイート解除
                        tw.date = createds.Item(0).InnerText;

                        tw.user.id = userIds.Item(0).InnerText;
                        tw.source = "";//senderには該当なし
                        tw.user.protec = userPcts.Item(0).InnerText;
                        // A null protected value is stored as "false", so later comparisons
                        // against "false" always see a string.
                        if (null == tw.user.protec) tw.user.protec = "false";
                        tw.user.name = userNms.Item(0).InnerText;
                        tw.user.scr_name = userScs.Item(0).InnerText;
                        tw.user.profile_image_url = userProfs.Item(0).InnerText;

                        if ((homeObj[(int)OBJ_TYPE.DIRECT].readFirst) && (Properties.Settings.Default.dispTopId[(int)OBJ_TYPE.DIRECT] == tw.id))
                        {
                            retTopIdx = nDataVol;
                        }

                        if (0 == homeObj[(int)OBJ_TYPE.DIRECT].tweets.Count) retForcDsp = true;
                        homeObj[(int)OBJ_TYPE.DIRECT].tweets.Insert(nDataVol, tw);
                        homeObj[(int)OBJ_TYPE.DIRECT].tweetHash[tw.id] = "1";
                        homeObj[(int)OBJ_TYPE.DIRECT].tweetDispHash[tw.id] = "1";
                        nDataVol++;
                    }
                }
            }
            catch
            {
            }
            if ((0 <= retTopIdx) && (0 < homeObj[(int)OBJ_TYPE.DIRECT].tweets.Count))
            {
                // Same conversion as for home: the batch position of the saved top becomes a
                // position counted from the end of tweets.
                homeObj[(int)OBJ_TYPE.DIRECT].topIdx = homeObj[(int)OBJ_TYPE.DIRECT].tweets.Count - 1 - retTopIdx;
            }

            int nTopIdx = homeObj[(int)OBJ_TYPE.DIRECT].topIdx;
            int nSubTopIdx = homeObj[(int)OBJ_TYPE.DIRECT].tweets.Count - 1 - CheckMaxRevTweet(homeObj[(int)OBJ_TYPE.DIRECT].tweets.Count - 1, (int)OBJ_TYPE.DIRECT);
            if ((0 != homeObj[(int)OBJ_TYPE.DIRECT].tweets.Count) && (nSubTopIdx > nTopIdx))
            {
                nTopIdx = nSubTopIdx;
                retForcDsp = true;
            }

            homeObj[(int)OBJ_TYPE.DIRECT].readNext = 100;//次回から復旧
            homeObj[(int)OBJ_TYPE.DIRECT].readFirst = false;
            if (0 < nDataVol)
            {//更新時のみ処理
                CheckOverflowTweet((int)OBJ_TYPE.DIRECT);//個別オーバフロー対策
                // DispDirect takes only the force flag and top index, because direct messages have
                // a single slot.
                DispDirect(retForcDsp, nTopIdx);
                GetNumber(0);
                envDlg.SetNumber(0, dispNumParam);
                SetNumberColor();
            }
            Cursor.Current = Cursors.Default;
        }

        //リプライタブのメッセージ読込
        private void ReadMentionsData()
        {
            Cursor.Current = Cursors.WaitCursor;

            TimeSpan timeSpan = DateTime.Now - homeObj[(int)OBJ_TYPE.MENTIONS].lastReadTime;
            long passTime = timeSpan.Ticks;

            homeObj[(int)OBJ_TYPE.MENTIONS].readNext = Math.Max(GetReadNumByTime(passTime), homeObj[(int)OBJ_TYPE.MENTIONS].readNext);
            // When readReplyFlag is 1, mentions are capped at 40. That also bounds how many
            // ReadReply calls one callback can make; for example, a readNext of 100 becomes 40.
            if ((1 == Properties.Settings.Default.readReplyFlag) && (40 < homeObj[(int)OBJ_TYPE.MENTIONS].readNext))
            {
                homeObj[(int)OBJ_TYPE.MENTIONS].readNext = 40;
            }
            try
            {
                oauth.ReadAsyncTweet("http://twitter.com/statuses/mentions.xml", homeObj[(int)OBJ_TYPE.MENTIONS].readNext, (int)OBJ_TYPE.MENTIONS, this);
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Parses a mentions response into the MENTIONS slot, following the same insert, top-index
        /// and redraw sequence as the home callback.
        /// </summary>
        private void OnReadMentionsData(int objIdx, string result)
        {
            int nDataVol = 0;
            int retTopIdx = -1;//topIdxがこのメソッド中に表示されるかどうか
            bool retForcDsp = homeObj[(int)OBJ_TYPE.MENTIONS].readFirst;//初読み込み時
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.textBox5.Clear();
                // Shows the count requested for this read. It is written before parsing, so it
                // appears even when the response is empty.
                this.textBox5.Text = homeObj[(int)OBJ_TYPE.MENTIONS].readNext.ToString();

                if (0 != result.Length)
                {
                    //取得時間
                    homeObj[objIdx].lastReadTime = System.DateTime.Now;
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(result);
                    XmlNodeList nodes = xd.SelectNodes("/statuses/status");
                    foreach (XmlNode nd in nodes)
                    {//個々のtweet読込み
                        XmlNodeList twnodes;
                        twnodes = nd.SelectNodes("id");
                        tw.id = twnodes.Item(0).InnerText;
                        // Only CheckSameTweet filters mentions; CheckUnReadTweet is not consulted
                        // here.
                        if (CheckSameTweet(tw, (int)OBJ_TYPE.MENTIONS)) continue;

                        tw.in_reply_to_status_id = "";
                        tw.in_reply_to_user_id = "";
                        tw.in_reply_to_screen_name = "";
                        tw.reply.created_at = "";
                        tw.reply.text = "";
                        tw.reply.name = "";
                        tw.reply.screen_name = "";
                        tw.reply.profile_image_url = "";

                        XmlNodeList createds = nd.SelectNodes("created_at");
                        XmlNodeList texts = nd.SelectNodes("text");
                        XmlNodeList sources = nd.SelectNodes("source");
                        XmlNodeList trunces = nd.SelectNodes("truncated");
                        XmlNodeList replyIds = nd.SelectNodes("in_reply_to_status_id");
                        XmlNodeList replyUIds = nd.SelectNodes("in_reply_to_user_id");
                        XmlNodeList favorites = nd.SelectNodes("favorited");
                        XmlNodeList replyScNames = nd.SelectNodes("in_reply_to_screen_name");
                        XmlNodeList retweetCnts = nd.SelectNodes("retweet_count");
                        XmlNodeList retweets = nd.SelectNodes("retweeted");

                        XmlNodeList userIds = nd.SelectNodes("user/id");
                        XmlNodeList userPcts = nd.SelectNodes("user/protected");
                        XmlNodeList userNms = nd.SelectNodes("user/name");
                        XmlNodeList userScs = nd.SelectNodes("user/screen_name");
                        XmlNodeList userProfs = nd.SelectNodes("user/profile_image_url");

                        tw.date = createds.Item(0).InnerText;
                        tw.text = texts.Item(0).InnerText;
                        //リツイートからならそのまま
                        tw.date = createds.Item(0).InnerText;
                        tw.text = texts.Item(0).InnerText;
                        tw.source = sources.Item(0).InnerText;
                        tw.in_reply_to_status_id = replyIds.Item(0).InnerText;
                        tw.favorited = favorites.Item(0).InnerText;
                        tw.user.id = userIds.Item(0).InnerText;
                        // Mentions keep the author's protected flag as given, with no
                        // retweeted-author lookup, and a null becomes "false".
                        tw.user.protec = userPcts.Item(0).InnerText;
                        if (null == tw.user.protec) tw.user.protec = "false";
                        tw.user.name = userNms.Item(0).InnerText;
                        tw.user.scr_name = userScs.Item(0).InnerText;
                        tw.user.profile_image_url = userProfs.Item(0).InnerText;


                        if ((null != tw.in_reply_to_status_id) && (0 != tw.in_reply_to_status_id.Length))
                        {//返礼先の読込み
                            // Same reply rule as home: no ReadReply when readReplyFlag is 0 or on
                            // the slot's first read.
                            if ((0 == Properties.Settings.Default.readReplyFlag) || (homeObj[(int)OBJ_TYPE.MENTIONS].readFirst)) tw.reply.created_at = "";
                            else ReadReply(tw.in_reply_to_status_id, ref (tw.reply));
                        }

                        if ((homeObj[(int)OBJ_TYPE.MENTIONS].readFirst) && (Properties.Settings.Default.dispTopId[(int)OBJ_TYPE.MENTIONS] == tw.id))
                        {
                            retTopIdx = nDataVol;
                        }

                        if (0 == homeObj[(int)OBJ_TYPE.MENTIONS].tweets.Count) retForcDsp = true;
                        homeObj[(int)OBJ_TYPE.MENTIONS].tweets.Insert(nDataVol, tw);
                        homeObj[(int)OBJ_TYPE.MENTIONS].tweetHash[tw.id] = "1";
                        homeObj[(int)OBJ_TYPE.MENTIONS].tweetDispHash[tw.id] = "1";
                        nDataVol++;
                    }
                }
            }
            catch
            {
            }

            if ((0 <= retTopIdx) && (0 < homeObj[(int)OBJ_TYPE.MENTIONS].tweets.Count))
            {
                // The batch position is converted to an end-counted topIdx exactly as in the home
                // and direct callbacks.
                homeObj[(int)OBJ_TYPE.MENTIONS].topIdx = homeObj[(int)OBJ_TYPE.MENTIONS].tweets.Count - 1 - retTopIdx;
            }

            int nTopIdx = homeObj[(int)OBJ_TYPE.MENTIONS].topIdx;
            int nSubTopIdx = homeObj[(int)OBJ_TYPE.MENTIONS].tweets.Count - 1 - CheckMaxRevTweet(homeObj[(int)OBJ_TYPE.MENTIONS].tweets.Count - 1, (int)OBJ_TYPE.MENTIONS);
            if ((0 != homeObj[(int)OBJ_TYPE.MENTIONS].tweets.Count) && (nSubTopIdx > nTopIdx))
            {
                nTopIdx = nSubTopIdx;
                retForcDsp = true;
            }

            // Reset even when nothing was added, so the next ReadMentionsData starts from 100
            // before the 40 cap is applied.
            homeObj[(int)OBJ_TYPE.MENTIONS].readNext = 100;//次回から復旧
            homeObj[(int)OBJ_TYPE.MENTIONS].readFirst = false;
            if (0 < nDataVol)
            {//更新時のみ処理
                CheckOverflowTweet((int)OBJ_TYPE.MENTIONS);//個別オーバフロー対策
                DispMentions(retForcDsp, nTopIdx);
                GetNumber(0);
                envDlg.SetNumber(0, dispNumParam);
                SetNumberColor();
            }
            Cursor.Current = Cursors.Default;
        }

        //お気に入り取得ページ取得用
        private void ReadFavoriteData()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Favorites are sized the same way, from the time since the FAVORITE slot's last read.
            TimeSpan timeSpan = DateTime.Now - homeObj[(int)OBJ_TYPE.FAVORITE].lastReadTime;
            long passTime = timeSpan.Ticks;

            homeObj[(int)OBJ_TYPE.FAVORITE].readNext = Math.Max(GetReadNumByTime(passTime), homeObj[(int)OBJ_TYPE.FAVORITE].readNext);
            try
            {
                // The request is tagged with the FAVORITE slot index so its result is stored in
                // that slot.
                oauth.ReadAsyncTweet("http://twitter.com/favorites.xml", homeObj[(int)OBJ_TYPE.FAVORITE].readNext, (int)OBJ_TYPE.FAVORITE, this);
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
        }  
      
        #endregion api

    }
}
