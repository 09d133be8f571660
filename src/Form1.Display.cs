/*
 * Turns Twitter status XML into the favorites timeline and lays out the three on-screen columns
 * that can show any of the form's timelines. OnReadFavoriteData parses a batch into the shared
 * homeObj entry, skips ids it already holds, works out a top position and passes it to DispFavo.
 * Every Disp* entry point goes through DispObjData into DispColumn, which fills the reused
 * per-column panels from one list index down until the input area at panel19 is reached. Positions
 * are stored as topIdx, counted back from the end of a timeline's tweets list, while drawing uses
 * front-based list indexes, so DispColumn and CheckMaxRevTweet convert between the two.
 * GetTweetHeight estimates panel heights, DispThum turns image-page links into thumbnail URLs, and
 * GetColObj with GetSelObj maps a column's combo box choice to a homeObj index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        ///  お気に入りのタイムラインを生成します。
        /// </summary>
        private void OnReadFavoriteData(int objIdx, string result)
        {
            // cnt is both the number of new posts taken from this batch and the list slot the next
            // one goes into, so the batch lands at the front of tweets in the order the XML gives
            // it.
            int cnt = 0;
            // Position within this batch of the post whose id was saved as the favorites' top on
            // the last run; -1 means that post was not in the batch.
            int retTopIdx = -1;
            // A redraw is forced on the first read, and later also when a post goes into an empty
            // list or the top has to be moved to fill the screen.
            bool dispCheck = homeObj[(int)OBJ_TYPE.FAVORITE].readFirst;

            // マウスポインタを砂時計にする
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Any exception while parsing ends the batch at that point; posts already inserted
            // stay, and the code after the catch still repositions and redraws for them.
            try
            {
                // 新規ツイートがあれば
                if (0 != result.Length)
                {
                    // 前回読み込み時刻を保存
                    homeObj[objIdx].lastReadTime = DateTime.Now;

                    // With XmlResolver set to null, no external resources named in the server
                    // response are fetched while the document loads.
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(result);

                    XmlNodeList xnList = doc.SelectNodes("/statuses/status");
                    foreach (XmlNode xn in xnList)
                    {
                        // ツイートID
                        XmlNodeList id = xn.SelectNodes("id");
                        // tw is a member reused for every status rather than a new local, so each
                        // of its fields has to be set or cleared on every pass.
                        tw.id = id.Item(0).InnerText;

                        // 既にあるツイートだったら読み込まない
                        if (CheckSameTweet(tw, (int)OBJ_TYPE.FAVORITE))
                        {
                            // Duplicates are skipped before cnt advances, so they take no slot and
                            // are not counted as newly read.
                            continue;
                        }

                        // 返信データクリア
                        tw.in_reply_to_status_id = "";
                        // Clearing the reply fields keeps the previous status's reply data from
                        // staying on this one when no reply is fetched below.
                        tw.in_reply_to_user_id = "";
                        tw.in_reply_to_screen_name = "";
                        tw.reply.created_at = "";
                        tw.reply.text = "";
                        tw.reply.name = "";
                        tw.reply.screen_name = "";
                        tw.reply.profile_image_url = "";

                        // 日時
                        XmlNodeList created_at = xn.SelectNodes("created_at");
                        // テキスト
                        XmlNodeList text = xn.SelectNodes("text");
                        // クライアント
                        XmlNodeList source = xn.SelectNodes("source");
                        // 続きのあるツイートかどうか
                        XmlNodeList truncated = xn.SelectNodes("truncated");
                        // 返信IDと返信ユーザID
                        XmlNodeList in_reply_to_status_id = xn.SelectNodes("in_reply_to_status_id");
                        XmlNodeList in_reply_to_user_id = xn.SelectNodes("in_reply_to_user_id");
                        // お気に入りしているかどうか
                        XmlNodeList favorited = xn.SelectNodes("favorited");
                        // 返信のスクリーン名
                        XmlNodeList in_reply_to_screen_name = xn.SelectNodes("in_reply_to_screen_name");
                        // リツイート回数
                        XmlNodeList retweet_count = xn.SelectNodes("retweet_count");
                        // リツイートしているかどうか
                        XmlNodeList retweeted = xn.SelectNodes("retweeted");
                        // ユーザID
                        XmlNodeList user_id = xn.SelectNodes("user/id");
                        // 非公開ユーザかどうか
                        XmlNodeList protec = xn.SelectNodes("user/protected");
                        // 表示名
                        XmlNodeList name = xn.SelectNodes("user/name");
                        // スクリーン名
                        XmlNodeList screen_name = xn.SelectNodes("user/screen_name");
                        // プロフィール画像のURL
                        XmlNodeList profile_image_url = xn.SelectNodes("user/profile_image_url");

                        // Each Item(0) read expects the element to exist; a missing element makes
                        // InnerText throw, and the catch then ends the batch.
                        tw.date = created_at.Item(0).InnerText;
                        tw.text = text.Item(0).InnerText;
                        tw.date = created_at.Item(0).InnerText;
                        tw.text = text.Item(0).InnerText;
                        tw.source = source.Item(0).InnerText;
                        tw.truncated = truncated.Item(0).InnerText;
                        tw.in_reply_to_status_id = in_reply_to_status_id.Item(0).InnerText;
                        tw.in_reply_to_user_id = in_reply_to_user_id.Item(0).InnerText;
                        tw.favorited = favorited.Item(0).InnerText;
                        tw.in_reply_to_screen_name = in_reply_to_screen_name.Item(0).InnerText;
                        tw.retweet_count = retweet_count.Item(0).InnerText;
                        tw.retweeted = retweeted.Item(0).InnerText;
                        tw.user.id = user_id.Item(0).InnerText;
                        tw.user.protec = protec.Item(0).InnerText;
                        // null対策=プロテクトフラグがなかったり読めなかったりしたときに保護されてないってことにしちゃう
                        if (null == tw.user.protec) tw.user.protec = "false";
                        tw.user.name = name.Item(0).InnerText;
                        tw.user.scr_name = screen_name.Item(0).InnerText;
                        tw.user.profile_image_url = profile_image_url.Item(0).InnerText;

                        // Only a non-empty reply id leads to a reply lookup; posts without one
                        // keep the cleared reply fields.
                        if (null != tw.in_reply_to_status_id && 0 != tw.in_reply_to_status_id.Length)
                        {
                            // 返信元を即座に読む設定でなければ
                            if (0 == Properties.Settings.Default.readReplyFlag || true == homeObj[(int)OBJ_TYPE.FAVORITE].readFirst)
                            {
                                // An empty created_at marks the reply as not loaded yet;
                                // DispColumn checks for exactly this value to fetch it later when
                                // dispReplyFlag is on.
                                tw.reply.created_at = "";
                            }
                            else
                            {
                                // The reply is fetched now, one request per replying post, only
                                // when readReplyFlag is set and this is not the first read.
                                ReadReply(tw.in_reply_to_status_id, ref tw.reply);
                            }
                        }

                        // 最後にツイートを読んだ時のトップツイートのIDを探す
                        if (true == homeObj[(int)OBJ_TYPE.FAVORITE].readFirst &&
                            Properties.Settings.Default.dispTopId[(int)OBJ_TYPE.FAVORITE] == tw.id)
                        {
                            // Only recorded on the first read, when a saved top id exists to look
                            // for.
                            retTopIdx = cnt;
                        }

                        // 1個も無かったら読む
                        if (0 == homeObj[(int)OBJ_TYPE.FAVORITE].tweets.Count) dispCheck = true;

                        // Inserting at cnt rather than 0 keeps the batch in XML order ahead of
                        // everything already held. Example: holding A, B and reading X, Y gives X,
                        // Y, A, B.
                        homeObj[(int)OBJ_TYPE.FAVORITE].tweets.Insert(cnt, tw);
                        // Both hashes are keyed by post id; the stored "1" only marks presence.
                        homeObj[(int)OBJ_TYPE.FAVORITE].tweetHash[tw.id] = "1";
                        homeObj[(int)OBJ_TYPE.FAVORITE].tweetDispHash[tw.id] = "1";
                        // お気に入りしていない場合はツイートにお気に入りをつける
                        if (false == CheckFavorite(tw.id)) favoriteHash[tw.id] = "1";
                        cnt++;
                    }
                }
            }
            catch
            {
            }

            // ツイートトップを前回のトップに設定しなおし
            if (0 <= retTopIdx && 0 < homeObj[(int)OBJ_TYPE.FAVORITE].tweets.Count)
            {
                // topIdx counts from the end of the list, so the batch position is turned around.
                // Example: 30 posts and retTopIdx = 4 gives topIdx 25.
                homeObj[(int)OBJ_TYPE.FAVORITE].topIdx = homeObj[(int)OBJ_TYPE.FAVORITE].tweets.Count - 1 - retTopIdx;
            }

            // 最大表示ツイートのトップIDを求める
            int maxTop = homeObj[(int)OBJ_TYPE.FAVORITE].topIdx;
            // This is the smallest topIdx that still fills the screen down to the input panel.
            // Example: 30 posts, and the last 6 fit, so CheckMaxRevTweet returns 24 and maxRevTop
            // is 30 - 1 - 24 = 5.
            int maxRevTop = homeObj[(int)OBJ_TYPE.FAVORITE].tweets.Count - 1 - CheckMaxRevTweet(homeObj[(int)OBJ_TYPE.FAVORITE].tweets.Count - 1, (int)OBJ_TYPE.FAVORITE);

            // The top is only ever moved up, so a saved top that would leave blank space under the
            // last post is raised to the smallest top that fills the area. Example: maxTop 2 and
            // maxRevTop 5 give 5, and the column is redrawn.
            if (0 != homeObj[(int)OBJ_TYPE.FAVORITE].tweets.Count && maxRevTop > maxTop)
            {
                maxTop = maxRevTop;
                dispCheck = true;
            }

            homeObj[(int)OBJ_TYPE.FAVORITE].readNext = 100;     // 次読む数は1パート分
            // With readFirst cleared, later batches neither look for the saved top id nor skip
            // reply fetching on its account.
            homeObj[(int)OBJ_TYPE.FAVORITE].readFirst = false;
            // 読み込んだデータがあった場合だけ行う処理
            if (0 < cnt)
            {
                // This runs only when something new was inserted: the deleted-post list is trimmed
                // first, then the column is drawn at maxTop and the counters are refreshed.
                CheckOverflowTweet((int)OBJ_TYPE.FAVORITE);
                DispFavo(dispCheck, maxTop);
                RedrawAllColumn();

                GetNumber(0);           // カラム数をサーチ
                envDlg.SetNumber(0, dispNumParam);
                SetNumberColor();
            }

            // マウスポインタを元に戻す
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Asks the server for one status and reports whether its favorited element reads exactly
        /// "true". A failed request, an unparsable reply or a missing element all end in the catch
        /// and give false, as does any other text.
        /// </summary>
        private bool CheckFavoriteData(string statusId)
        {
            string url = "http://twitter.com/statuses/show/" + statusId + ".xml";
            try
            {
                // サーバからツイート読込
                string result = oauth.ReadTweet(url, 5);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(result);

                XmlNodeList xnList = doc.SelectNodes("//status/favorited");
                if ("true" == xnList[0].InnerText)
                    return true;
            }
            catch { }

            return false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///  引数のツイートを取得し、ツイート内容を取得します。
        /// </summary>
        /// <param name="tweetId">読み込むツイートのID</param>
        private void ReadReply(string tweetId, ref TweetReply reply)
        {
            string url = "http://twitter.com/statuses/show/" + tweetId + ".xml";
            // An empty id returns before any request is made, leaving reply as it was.
            if (0 == tweetId.Length)
            {
                return;
            }

            // On any failure the catch leaves reply with the fields assigned before the error and
            // the old values after it; a created_at set before a failure makes DispColumn treat
            // the reply as loaded.
            try
            {
                // サーバからツイート読込
                string result = oauth.ReadTweet(url, 1);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(result);

                // Each query searches from the document root and each [0] takes the first match in
                // document order.
                XmlNodeList created_at = doc.SelectNodes("//status/created_at");
                XmlNodeList id = doc.SelectNodes("//status/id");
                XmlNodeList text = doc.SelectNodes("//status/text");
                XmlNodeList name = doc.SelectNodes("//status/user/name");
                XmlNodeList protec = doc.SelectNodes("//status/user/protected");
                XmlNodeList screen_name = doc.SelectNodes("//status/user/screen_name");
                XmlNodeList profile_image_url = doc.SelectNodes("//status/user/profile_image_url");

                reply.created_at = created_at[0].InnerText;
                reply.text = text[0].InnerText;
                reply.name = name[0].InnerText;
                reply.screen_name = screen_name[0].InnerText;
                reply.profile_image_url = profile_image_url[0].InnerText;
                reply.protec = protec[0].InnerText;
                // null対策=プロテクトフラグがなかったり読めなかったりしたときに保護されてないってことにしちゃう
                if (null == reply.protec) reply.protec = "false";
            }
            catch
            {
            }
        }

        /// <summary>
        /// col is a column index into dispObj. Values outside 0 to 2 do nothing.
        /// </summary>
        private void DispReply(int col, int panelNo, TweetReply reply)
        {
            if (0 <= col && 2 >= col)
            {
                // The old image is dropped and the box disabled before the new picture is
                // requested, so the previous post's image is not left in a reused panel.
                dispObj[col].replyImgBox[panelNo].Image = null;
                dispObj[col].replyImgBox[panelNo].Enabled = false;
                fmDisp.DispPicture(dispObj[col].replyImgBox[panelNo], reply.profile_image_url);

                dispObj[col].replyTextBox[panelNo].Clear();
                fmDisp.DispAuthor(dispObj[col].replyTextBox[panelNo], reply.screen_name, reply.name, reply.created_at, "");
                // The reply text follows the author line with a leading space.
                fmDisp.DispTweet(dispObj[col].replyTextBox[panelNo], " " + reply.text);
            }
        }

        /// <summary>
        /// カラムにツイート内容を表示します。
        /// </summary>
        /// <param name="redraw">再描画を行うかを表します</param>
        /// <param name="col">カラム番号</param>
        private void DispColumn(bool redraw, int col, int _TopNo, int objIdx)
        {
            // もし_TopNoが0だったら上から詰めにいく
            if (0 >= _TopNo && 0 != homeObj[objIdx].tweets.Count)
            {
                // A top of 0 or less is replaced by the top that shows the end of the list with no
                // gap below it. Example: 10 posts where the last 4 fit: CheckMaxRevTweet returns
                // 6, so _TopNo becomes 10 - 1 - 6 = 3.
                _TopNo = homeObj[objIdx].tweets.Count - 1 - CheckMaxRevTweet(homeObj[objIdx].tweets.Count - 1, objIdx);
            }

            int screenTop = _TopNo;
            // A top past the end is clamped to Count - 1, which puts list index 0 in the first
            // panel.
            if (!(screenTop < homeObj[objIdx].tweets.Count))
            {
                screenTop = homeObj[objIdx].tweets.Count - 1;
            }

            // マウスポインタを砂時計にする
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            int h = home_top;
            // Converts the end-based top into the list index shown in panel 0. Example: 30 posts
            // and a top of 25 give index 4. With an empty list the two clamps below leave 0.
            screenTop = homeObj[objIdx].tweets.Count - screenTop - 1;
            if (homeObj[objIdx].tweets.Count <= screenTop)
            {
                screenTop = homeObj[objIdx].tweets.Count - 1;
            }
            if (screenTop < 0)
            {
                screenTop = 0;
            }

            // 前と表示位置が変わったら
            if (homeObj[objIdx].topIdx != _TopNo)
            {
                // Moving to another position always redraws, even when the caller passed false.
                redraw = true;
            }

            // Without a redraw the panels keep their contents, and only the counters, the scroll
            // bar and the stored position below are updated.
            if (redraw)
            {
                // 表示数を戻す
                homeObj[objIdx].dispNum = dispObj[col].iconBox.Count;

                // The drawn timeline's saved top id is cleared on every redraw and set again below
                // from the first visible post.
                Properties.Settings.Default.dispTopId[objIdx] = "";

                // とりあえずパーツをすべて非表示にする
                for (int i = 0; i < dispObj[col].iconBox.Count; i++) dispObj[col].panel[i].Visible = false;

                // 全アイコン、テキストボックスに対して設定をおこなう
                for (int i = 0; i < dispObj[col].iconBox.Count; i++)
                {
                    // Panels are reused in order and stacked from home_top; h grows only by panels
                    // that end up shown.
                    dispObj[col].panel[i].Top = h;

                    // の番号が所持ツイート数以上だったら終了
                    if (!(screenTop + i < homeObj[objIdx].tweets.Count))
                    {
                        // 表示数を保存
                        homeObj[objIdx].dispNum = i;
                        // Running out of posts stops the loop, leaving this panel and all later
                        // ones hidden.
                        break;
                    }
                    dispObj[col].iconBox[i].Image = null;
                    dispObj[col].favoCheckBox[i].Checked = (true == CheckFavorite(homeObj[objIdx].tweets[screenTop + i].id)) ? true : false;

                    // プロフィール画像取得
                    fmDisp.DispPicture(dispObj[col].iconBox[i], homeObj[objIdx].tweets[screenTop + i].user.profile_image_url);

                    // The source is split on raw and escaped angle-bracket pieces, and the
                    // second-to-last piece is shown. Example: <a href="x">Client</a> splits into a
                    // href="x", Client and /a, giving Client; a plain word gives one piece shown
                    // as is, and an empty source shows a single space.
                    string[] sourceSep = { "&gt;", "&lt;/", "<", ">" };
                    if (null == homeObj[objIdx].tweets[screenTop + i].source)
                    {
                        fmDisp.DispAuthor(dispObj[col].authorBox[i], homeObj[objIdx].tweets[screenTop + i].user.scr_name, homeObj[objIdx].tweets[screenTop + i].user.name, homeObj[objIdx].tweets[screenTop + i].date, "");
                    }
                    else
                    {
                        string[] sources = homeObj[objIdx].tweets[screenTop + i].source.Split(sourceSep, StringSplitOptions.RemoveEmptyEntries);
                        if (sources.Length == 1) fmDisp.DispAuthor(dispObj[col].authorBox[i], homeObj[objIdx].tweets[screenTop + i].user.scr_name, homeObj[objIdx].tweets[screenTop + i].user.name, homeObj[objIdx].tweets[screenTop + i].date, sources[0]);
                        else if (sources.Length >= 2) fmDisp.DispAuthor(dispObj[col].authorBox[i], homeObj[objIdx].tweets[screenTop + i].user.scr_name, homeObj[objIdx].tweets[screenTop + i].user.name, homeObj[objIdx].tweets[screenTop + i].date, sources[sources.Length - 2]);
                        else fmDisp.DispAuthor(dispObj[col].authorBox[i], homeObj[objIdx].tweets[screenTop + i].user.scr_name, homeObj[objIdx].tweets[screenTop + i].user.name, homeObj[objIdx].tweets[screenTop + i].date, " ");
                    }

                    dispObj[col].textBox[i].Clear();
                    // DispTweet writes the text into the box and returns a link used for the
                    // thumbnail; null means no thumbnail, and the link also decides the panel
                    // height below.
                    string imgUrl = fmDisp.DispTweet(dispObj[col].textBox[i], homeObj[objIdx].tweets[screenTop + i].text);
                    // Only the first drawn post's id is saved as the timeline's top, which
                    // OnReadFavoriteData looks for on the next first read.
                    if (0 == i)
                        Properties.Settings.Default.dispTopId[objIdx] = homeObj[objIdx].tweets[screenTop + i].id;

                    // 返信を表示するか、サムネを表示するかによって高さを変える
                    if (null != imgUrl ||
                        (null != homeObj[objIdx].tweets[screenTop + i].in_reply_to_status_id &&
                        0 != homeObj[objIdx].tweets[screenTop + i].in_reply_to_status_id.Length))
                    {
                        // Height order: a loaded and shown reply gives home_mid_height, then a
                        // shown thumbnail overrides it with home_max_height; every other case ends
                        // at home_min_height.
                        if (0 != Properties.Settings.Default.dispReply)
                        {
                            // 返信フラグがオンだったら未読の返信を読みに行く
                            if (0 != Properties.Settings.Default.dispReplyFlag &&
                                null != homeObj[objIdx].tweets[screenTop + i].in_reply_to_status_id &&
                                0 != homeObj[objIdx].tweets[screenTop + i].in_reply_to_status_id.Length &&
                                "" == homeObj[objIdx].tweets[screenTop + i].reply.created_at)
                            {
                                // The reply is fetched into a local, then the list entry at the
                                // same index is removed and the local inserted in its place, so
                                // the loaded reply is kept for later draws and is not fetched
                                // again.
                                Tweet tweet = homeObj[objIdx].tweets[screenTop + i];
                                ReadReply(tweet.in_reply_to_status_id, ref tweet.reply);
                                // リスト中のツイートを置き換える
                                homeObj[objIdx].tweets.Remove(homeObj[objIdx].tweets[screenTop + i]);
                                homeObj[objIdx].tweets.Insert(screenTop + i, tweet);
                            }

                            // 返信がすでに読み込みされていたら表示する
                            if ("" != homeObj[objIdx].tweets[screenTop + i].reply.created_at &&
                                null != homeObj[objIdx].tweets[screenTop + i].in_reply_to_status_id &&
                                0 != homeObj[objIdx].tweets[screenTop + i].in_reply_to_status_id.Length)
                            {
                                // The reply area is shown only when created_at is non-empty, so a
                                // skipped or failed fetch leaves it hidden.
                                DispReply(col, i, homeObj[objIdx].tweets[screenTop + i].reply);
                                dispObj[col].panel[i].Height = home_mid_height;
                                dispObj[col].replyImgBox[i].Visible = true;
                                dispObj[col].replyTextBox[i].Visible = true;
                            }
                            else
                            {
                                dispObj[col].replyImgBox[i].Visible = false;
                                dispObj[col].replyTextBox[i].Visible = false;
                                dispObj[col].panel[i].Height = home_min_height;
                            }
                        }
                        else
                        {
                            dispObj[col].replyImgBox[i].Visible = false;
                            dispObj[col].replyTextBox[i].Visible = false;
                            dispObj[col].panel[i].Height = home_min_height;
                        }

                        // サムネイルがあったら、表示する
                        dispObj[col].imgBox[i].Image = null;
                        // A thumbnail needs both a link from DispTweet and the dispThumb setting;
                        // whenever this branch runs the panel takes home_max_height, whether or
                        // not DispThum matches a pattern.
                        if (null != imgUrl && 0 != Properties.Settings.Default.dispThumb)
                        {
                            dispObj[col].imgBox[i].Enabled = false;
                            DispThum(dispObj[col].imgBox[i], imgUrl);
                            dispObj[col].panel[i].Height = home_max_height;
                            dispObj[col].imgBox[i].Visible = true;
                        }
                        else
                        {
                            dispObj[col].imgBox[i].Visible = false;
                        }
                    }
                    else
                    {
                        dispObj[col].imgBox[i].Visible = false;
                        dispObj[col].replyImgBox[i].Visible = false;
                        dispObj[col].replyTextBox[i].Visible = false;
                        dispObj[col].panel[i].Height = home_min_height;
                    }

                    // 非公開ユーザだったらボタンをマスク
                    if ((int)OBJ_TYPE.DIRECT == objIdx)
                    {
                        dispObj[col].replyBtn[i].Enabled = false;
                        dispObj[col].unRtBtn[i].Enabled = false;
                        dispObj[col].offiRtBtn[i].Enabled = false;
                        dispObj[col].favoCheckBox[i].Enabled = false;
                    }
                    else if ("true" == homeObj[objIdx].tweets[screenTop + i].user.protec ||
                        "true" == homeObj[objIdx].tweets[screenTop + i].reply.protec)
                    {
                        dispObj[col].unRtBtn[i].Enabled = false;
                        dispObj[col].offiRtBtn[i].Enabled = false;
                        dispObj[col].replyBtn[i].Enabled = true;
                        dispObj[col].favoCheckBox[i].Enabled = true;
                    }
                    else
                    {
                        dispObj[col].unRtBtn[i].Enabled = true;
                        dispObj[col].offiRtBtn[i].Enabled = true;
                        dispObj[col].replyBtn[i].Enabled = true;
                        dispObj[col].favoCheckBox[i].Enabled = true;
                    }

                    // 最下部が入力欄を隠していたら最後とする
                    if (dispObj[col].panel[i].Top + dispObj[col].panel[i].Height >= panel19.Top)
                    {
                        // 表示数を保存
                        homeObj[objIdx].dispNum = i;
                        // A panel whose bottom reaches panel19's top is filled but never made
                        // visible, and dispNum leaves it out, so only panels that fit completely
                        // are shown.
                        break;
                    }
                    // h and Visible advance only past the overflow check, which keeps the last
                    // shown panel above the input area.
                    h += dispObj[col].panel[i].Height;
                    dispObj[col].panel[i].Visible = true;
                }
            }
            // The counters are refreshed even when nothing was redrawn.
            DispDataNum(col, objIdx);

            // スクロールバーの位置、サイズを設定する
            scrlBar[col].Minimum = 0;
            // The scroll bar runs over front-based list indexes rather than topIdx: Maximum is
            // Count - 1, or 0 when the list is empty, and Value is the index shown in panel 0.
            scrlBar[col].Maximum = 0 > homeObj[objIdx].tweets.Count - 1 ? 0 : homeObj[objIdx].tweets.Count - 1;
            scrlBar[col].Value = screenTop > scrlBar[col].Maximum ? scrlBar[col].Maximum : screenTop;

            // 前と表示位置変わってる場合は表示位置を保存する
            if (homeObj[objIdx].topIdx != _TopNo)
                homeObj[objIdx].prevDispPos = homeObj[objIdx].topIdx;
            // prevDispPos keeps the top from before a move; topIdx takes _TopNo after the
            // replacement above, so a requested 0 is stored as the top that fills the area.
            homeObj[objIdx].topIdx = _TopNo;

            // With fewer than 9 posts the bar spans only the drawn panels; otherwise it spans the
            // whole area down to panel19.
            if (redraw)
                scrlBar[col].Height = (9 > homeObj[objIdx].tweets.Count) ? h - home_top : panel19.Top - home_top;

            // Focus goes back to the form, and the settings save that follows stores dispTopId on
            // every call, redraw or not.
            this.Focus();

            // アプリケーション設定を保存する
            Properties.Settings.Default.Save();

            // マウスポインタを通常状態にする
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// タイムラインのツイート数を表示する
        /// </summary>
        private void DispDataNum(int col, int objIdx)
        {
            // ツイート数が表示数となるリスト数を超えたら
            if (homeObj[objIdx].tweets.Count > homeObj[objIdx].dispNum)
            {
                // Magenta means the timeline holds more posts than the last redraw could show;
                // dispNum only changes on a redraw.
                readNumDisp[col].ForeColor = Color.Magenta;
            }
            else
            {
                readNumDisp[col].ForeColor = Color.Black;
            }

            // ツイートがあるカラムだったら背景色を変更する
            if (0 < homeObj[objIdx].tweets.Count)
            {
                // Column 0 uses panel34 and label3, column 1 panel33 and label5, and any other
                // value panel32 and label6; the pink background marks a column whose timeline
                // holds posts.
                if (0 == col)
                {
                    panel34.BackColor = Color.FromArgb(255, 192, 255);
                    label3.BackColor = Color.FromArgb(255, 192, 255);
                }
                else if (1 == col)
                {
                    panel33.BackColor = Color.FromArgb(255, 192, 255);
                    label5.BackColor = Color.FromArgb(255, 192, 255);
                }
                else
                {
                    panel32.BackColor = Color.FromArgb(255, 192, 255);
                    label6.BackColor = Color.FromArgb(255, 192, 255);
                }
            }
            else
            {
                if (0 == col)
                {
                    panel34.BackColor = SystemColors.Control;
                    label3.BackColor = SystemColors.Control;
                }
                else if (1 == col)
                {
                    panel33.BackColor = SystemColors.Control;
                    label5.BackColor = SystemColors.Control;
                }
                else
                {
                    panel32.BackColor = SystemColors.Control;
                    label6.BackColor = SystemColors.Control;
                }
            }

            // The two labels show how many posts are held and how many are in the deleted list.
            readNumDisp[col].Text = homeObj[objIdx].tweets.Count.ToString();
            delNumDisp[col].Text = homeObj[objIdx].delTweets.Count.ToString();
        }

        private void DispObjData(bool redraw, int _TopNo, int objIdx)
        {
            // Only the three combo-driven columns are checked; the timeline is drawn in each
            // column whose selection maps to objIdx, so it may appear in several columns or in
            // none.
            for (int i = 0; i < 3; i++)
            {
                if (objIdx == GetColObj(i))
                {
                    DispColumn(redraw, i, _TopNo, objIdx);
                }
            }
        }

        private void DispHome(bool redraw, int _TopNo, int listIdx)
        {
            // ホームは通常ホームと表示オブジェクトの数"8"としてツイートを格納しているので、ひとまずこの処理を挟む
            if (0 == listIdx)
            {
                // Home lists start at object 7: list index 0 is object 7 and, for example, list
                // index 2 is object 9.
                DispObjData(redraw, _TopNo, 7);
            }
            else
            {
                DispObjData(redraw, _TopNo, 7 + listIdx);
            }
        }

        private void DispMentions(bool redraw, int _TopNo)
        {
            DispObjData(redraw, _TopNo, (int)OBJ_TYPE.MENTIONS);
        }

        private void DispDirect(bool redraw, int _TopNo)
        {
            DispObjData(redraw, _TopNo, (int)OBJ_TYPE.DIRECT);
        }

        private void DispFavo(bool redraw, int _TopNo)
        {
            DispObjData(redraw, _TopNo, (int)OBJ_TYPE.FAVORITE);
        }

        private void DispSrch(bool redraw, int selIdx, int _TopNo)
        {
            // Search timelines start at object 3, in line with GetSelObj, where key1 maps to 3 and
            // key2 to 4.
            DispObjData(redraw, _TopNo, 3 + selIdx);
        }

        /// <summary>
        /// Rewrites a link to an image page into a thumbnail URL for box by testing host patterns
        /// in a fixed order; the first match wins, so a more specific path pattern must come before
        /// the general one for the same host. Most branches split on the marker and build the new
        /// URL from the text after it. A link that matches nothing leaves box unchanged.
        /// </summary>
        private void DispThum(PictureBox box, string url)
        {
            // http://p.twipple.jp/10682821

            // twitpic
            // http://twitpic.com/5e4cf9
            // http://twitpic.com/show/thumb/5e4cf9

            // movapic
            // http://movapic.com/pic/1252833155377592
            // http://image.movapic.com/pic/t_1252833155377592_100.jpeg

            if (-1 != url.IndexOf("p.twipple.jp/"))
            {
                // The id after the marker needs at least five characters, and each of the first
                // five becomes one path segment. Example: an id abcde gives a/b/c/d/e.jpg after
                // the data/ base; a shorter id makes the indexing throw.
                string[] urls = url.Split(new string[] { "p.twipple.jp/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://p.twipple.jp/data/";
                url2 += Convert.ToString(urls[1][0]);
                url2 += "/";
                url2 += Convert.ToString(urls[1][1]);
                url2 += "/";
                url2 += Convert.ToString(urls[1][2]);
                url2 += "/";
                url2 += Convert.ToString(urls[1][3]);
                url2 += "/";
                url2 += Convert.ToString(urls[1][4]);
                url2 += ".jpg";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("twitpic.com/"))
            {
                string[] urls = url.Split(new string[] { "twitpic.com/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://twitpic.com/show/thumb/";
                // Everything after the marker, including any trailing path or query, is appended
                // unchanged.
                url2 += urls[1];
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/movapic.com/pic/"))
            {
                // This path-specific pattern must stay ahead of the next branch, which matches the
                // same host with any path.
                string[] urls = url.Split(new string[] { "/movapic.com/pic/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://image.movapic.com/pic/t_";
                url2 += urls[1];
                url2 += ".jpeg";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/movapic.com/"))
            {
                string[] urls = url.Split(new string[] { "/movapic.com/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://image.movapic.com/pic/t_";
                url2 += urls[1];
                url2 += ".jpeg";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/f.hatena.ne.jp/"))
            {
                string[] urls = url.Split(new string[] { "/f.hatena.ne.jp/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                // Needs a user segment and a file segment of at least 8 characters. Example:
                // user/abcdefgh12 gives u/user/abcdefgh/abcdefgh12_m.jpg after the base.
                string[] urls2 = urls[1].Split(new string[] { "/" }, StringSplitOptions.None);
                if (2 > urls2.Length) return;
                string url2 = "http://img.f.hatena.ne.jp/images/fotolife/";
                url2 += Convert.ToString(urls2[0][0]);
                url2 += "/";
                url2 += urls2[0];
                url2 += "/";
                url2 += urls2[1].Substring(0, 8);
                url2 += "/";
                url2 += urls2[1].Substring(0, 8);
                url2 += urls2[1].Substring(8);
                url2 += "_m.jpg";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/moby.to/"))
            {
                string[] urls = url.Split(new string[] { "/moby.to/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://mobypicture.com/?";
                url2 += urls[1];
                url2 += ":thumbnail";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/yfrog.com/"))
            {
                // The test looks for the marker with a leading slash but the split uses it without
                // one, so the id is everything after the host name.
                string[] urls = url.Split(new string[] { "yfrog.com/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://yfrog.com/";
                url2 += urls[1];
                url2 += ".th.jpg";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/bctiny.com/p"))
            {
                string[] urls = url.Split(new string[] { "/bctiny.com/p" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://images.bcphotoshare.com/storages/";
                url2 += urls[1];
                url2 += "/thumbnail.jpg";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("bcphotoshare.com/photos/"))
            {
                string[] urls = url.Split(new string[] { "bcphotoshare.com/photos/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                // The id taken here is the second path segment after the marker, not the first.
                // Example: photos/name/123 gives 123.
                string[] urls2 = urls[1].Split(new string[] { "/" }, StringSplitOptions.None);
                if (2 > urls2.Length) return;
                string url2 = "http://images.bcphotoshare.com/storages/";
                url2 += urls2[1];
                url2 += "/thumbnail.jpg";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/img.ly/"))
            {
                string[] urls = url.Split(new string[] { "img.ly/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://img.ly/show/thumb/";
                url2 += urls[1];
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/twitgoo.com/"))
            {
                string[] urls = url.Split(new string[] { "twitgoo.com/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://twitgoo.com/show/thumb/";
                url2 += urls[1];
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/pic.im/"))
            {
                string[] urls = url.Split(new string[] { "pic.im/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://pic.im/website/thumbnail/";
                url2 += urls[1];
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/imgur.com/"))
            {
                // http://imgur.com/
                // http://i.imgur.com/cenS4s.jpg
                // http://i.imgur.com/cenS4ss.jpg
                string[] urls = url.Split(new string[] { "imgur.com/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                // Only the part before .jpg is kept, with s.jpg appended. Example: abc.jpg gives
                // abcs.jpg; a link without .jpg returns with no thumbnail.
                string[] urls2 = urls[1].Split(new string[] { ".jpg" }, StringSplitOptions.None);
                if (2 > urls2.Length) return;
                string url2 = "http://i.imgur.com/";
                url2 += urls2[0];
                url2 += "s.jpg";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("tweetphoto.com/"))
            {
                // The whole original link becomes the value of the url query parameter.
                string url2 = "http://TweetPhotoAPI.com/api/TPAPI.svc/imagefromurl?size=thumbnail&url=";
                url2 += url;
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/ow.ly/i/"))
            {
                string[] urls = url.Split(new string[] { "/ow.ly/i/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                string url2 = "http://static.ow.ly/photos/thumb/";
                url2 += urls[1];
                url2 += ".jpg";
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/photozou.jp/photo/show/"))
            {
                // http://photozou.jp/photo/show/1071163/140291644
                string[] urls = url.Split(new string[] { "photozou.jp/photo/show/" }, StringSplitOptions.None);
                if (2 > urls.Length) return;
                // The second path segment is passed to GetPhotozouThumUrl, and box is changed only
                // when that helper returns a non-null URL.
                string[] urls2 = urls[1].Split(new string[] { "/" }, StringSplitOptions.None);
                if (2 > urls2.Length) return;
                string url2 = GetPhotozouThumUrl(urls2[1]);
                if (null != url2)
                {
                    box.ImageLocation = url2;
                    box.Visible = true;
                }
            }
            else if (-1 != url.IndexOf("plixi.com/p/"))
            {
                string url2 = "http://api.plixi.com/api/TPAPI.svc/imagefromurl?size=thumbnail&url=";
                url2 += url;
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("flickr.com/photos/"))
            {
                string url2 = GetFlickrThumUrl(url);
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf("/flic.kr/p/"))
            {
                string url2 = GetFlickrThumShortUrl(url);
                box.ImageLocation = url2;
                box.Visible = true;
            }
            else if (-1 != url.IndexOf(".jpg"))
            {
                // Fallback: any link containing .jpg is loaded directly.
                box.ImageLocation = url;
                box.Visible = true;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        ///  引数のツイート番号のツイート表示領域を取得する
        /// </summary>
        /// <param name="no">ツイートの番号</param>
        private int GetTweetHeight(int no, int objIdx)
        {
            // Renders the text into richTextBox55, cleared first, only to learn whether DispTweet
            // finds an image link; an image ranks above a reply, and the dispReply and dispThumb
            // settings are not consulted here as they are in DispColumn.
            richTextBox55.Clear();
            string imgUrl = fmDisp.DispTweet(richTextBox55, homeObj[objIdx].tweets[no].text);
            if (null != imgUrl && 0 != imgUrl.Length)
            {
                return home_max_height;
            }
            else if (null != homeObj[objIdx].tweets[no].in_reply_to_status_id &&
                0 != homeObj[objIdx].tweets[no].in_reply_to_status_id.Length)
            {
                return home_mid_height;
            }

            return home_min_height;
        }

        private int GetDelTweetHeight(int no, int objIdx)
        {
            if (!(homeObj[objIdx].delTweets.Count > no))
            {
                // An index past the end of the deleted list gives -1 instead of a height.
                return -1;
            }

            richTextBox55.Clear();
            string imgUrl = fmDisp.DispTweet(richTextBox55, homeObj[objIdx].delTweets[no].text);
            if (null != imgUrl && 0 != imgUrl.Length)
            {
                return home_max_height;
            }
            else if (null != homeObj[objIdx].delTweets[no].in_reply_to_status_id &&
                0 != homeObj[objIdx].delTweets[no].in_reply_to_status_id.Length)
            {
                return home_mid_height;
            }

            return home_min_height;
        }

        /// <summary>
        /// 引数のツイートを含めて上に表示できる最大回数を返す
        /// </summary>
        /// <param name="no">所持ツイートの番号</param>
        private int CheckMaxRevTweet(int no, int objIdx)
        {
            // Walks back from no toward index 0, adding heights until the next post would overflow
            // the area between home_top and panel19, and returns the earliest index that fit.
            // Example: area 600 with heights 200, 200, 250 for posts 29, 28, 27: two posts make
            // 400, the third would make 650, so 28 is returned. If every post fits the result is
            // 0; if not even no fits, it is no + 1.
            int revNum;
            int checkHeight = 0;
            int topHeight = (this.panel19.Top - Form1.home_top);
            for (revNum = no; !(0 > revNum); revNum--)
            {
                int height;
                if (checkHeight + (height = GetTweetHeight(revNum, objIdx)) > topHeight)
                {
                    break;
                }
                checkHeight += height;
            }

            return revNum + 1;
        }

        private int CheckMaxDelTweet(int no, int objIdx)
        {
            // Walks forward through delTweets from no and returns the last index that fit in the
            // area; if none fit it returns no - 1, and running off the end returns Count - 1.
            int revNum;
            int checkHeight = 0;
            int topHeight = (this.panel19.Top - Form1.home_top);
            for (revNum = no; homeObj[objIdx].delTweets.Count > revNum; revNum++)
            {
                int height;
                if (checkHeight + (height = GetDelTweetHeight(revNum, objIdx)) > topHeight)
                {
                    break;
                }
                checkHeight += height;
            }

            return revNum - 1;
        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 削除したツイートのリストから格納最大数を超えた分を削除します
        /// </summary>
        private void CheckOverflowTweet(int objIdx)
        {
            // Trims from the end of delTweets while it exceeds both maxDelNum and delNum, so it
            // stops at the larger of the two. Example: maxDelNum 100, delNum 120 and 130 entries
            // leave 120. Each removed id is also passed to RemoveUnReadTweet and dropped from
            // tweetHash.
            while (Properties.Settings.Default.maxDelNum < homeObj[objIdx].delTweets.Count &&
                homeObj[objIdx].delTweets.Count > homeObj[objIdx].delNum)
            {
                // The last entry is the one removed on each pass.
                int no = homeObj[objIdx].delTweets.Count - 1;
                RemoveUnReadTweet(homeObj[objIdx].delTweets[no].id);
                homeObj[objIdx].tweetHash.Remove(homeObj[objIdx].delTweets[no].id);
                homeObj[objIdx].delTweets.Remove(homeObj[objIdx].delTweets[no]);
            }
        }
        private void button8_Click(object sender, EventArgs e)
        {
        }

        private void button10_Click(object sender, EventArgs e)
        {
        }

        private void button82_Click(object sender, EventArgs e)
        {

        }
        private void richTextBox14_TextChanged(object sender, EventArgs e)
        {

        }

        private void button9_Click(object sender, EventArgs e)
        {

        }

        private void button11_Click(object sender, EventArgs e)
        {
        }

        private void button81_Click(object sender, EventArgs e)
        {
        }

        private int GetSelObj(int sel)
        {
            // Maps a main combo box index to a homeObj index: home goes to 7, key1, key2, from and
            // to to 3 through 6, three entries to stored fields, and list entries to 8 onward.
            // Example: list1 + 2 gives 7 + 2 + 1 = 10. Any index left unmatched falls back to 0.
            int objIdx;

            if ((int)ComboList.home == sel) objIdx = 7;                                // ユーザーリスト位置が7
            else if ((int)ComboList.ment == sel) objIdx = (int)OBJ_TYPE.MENTIONS;      // ユーザーリストは0
            else if ((int)ComboList.direct == sel) objIdx = (int)OBJ_TYPE.DIRECT;      // ユーザーリストは1
            else if ((int)ComboList.favo == sel) objIdx = (int)OBJ_TYPE.FAVORITE;      // ユーザーリストは2
            else if ((int)ComboList.key1 == sel) objIdx = 3;

            else if ((int)ComboList.key2 == sel) objIdx = 4;
            else if ((int)ComboList.from == sel) objIdx = 5;
            else if ((int)ComboList.to == sel) objIdx = 6;
            else if ((int)ComboList.extrac == sel) objIdx = extrObjTop;
            else if ((int)ComboList.auto == sel) objIdx = autoObjTop;

            else if ((int)ComboList.non == sel) objIdx = homeObjNon;
            else if ((int)ComboList.list1 <= sel && sel < homeObjNum) objIdx = 7 + (sel - (int)ComboList.list1) + 1;
            else  objIdx = 0;

            return objIdx;
        }

        private int GetSelObjInExtraComboBox(int sel)
        {
            int objIdx;
            // This box has no branches for extrac, auto and non, and its list entries are taken to
            // start extraNonObjNum places before list1, with nine of them mapped. Example: sel =
            // list1 - 3 gives object 8.
            int extraNonObjNum = 3;
            if ((int)ComboList.home == sel) objIdx = 7;                                // ユーザーリスト位置が7
            else if ((int)ComboList.ment == sel) objIdx = (int)OBJ_TYPE.MENTIONS;      // ユーザーリストは0
            else if ((int)ComboList.direct == sel) objIdx = (int)OBJ_TYPE.DIRECT;      // ユーザーリストは1
            else if ((int)ComboList.favo == sel) objIdx = (int)OBJ_TYPE.FAVORITE;      // ユーザーリストは2
            else if ((int)ComboList.key1 == sel) objIdx = 3;
            else if ((int)ComboList.key2 == sel) objIdx = 4;
            else if ((int)ComboList.from == sel) objIdx = 5;
            else if ((int)ComboList.to == sel) objIdx = 6;

            else if ((int)ComboList.list1 - extraNonObjNum <= sel && sel < (int)ComboList.list1 - extraNonObjNum + 9)
                objIdx = 7 + (sel - (int)ComboList.list1 + extraNonObjNum) + 1;
            else objIdx = 0;

            return objIdx;
        }

        private int GetColObj(int col)
        {
            // Columns 0 to 2 read their own combo box; column 3 is fixed to autoObjTop, and any
            // other number gives 0.
            int sel = 0;

            if (0 == col) sel = comboBox2.SelectedIndex;
            else if (1 == col) sel = comboBox4.SelectedIndex;
            else if (2 == col) sel = comboBox5.SelectedIndex;
            else if (3 == col)
            {
                return autoObjTop;
            }
            else
            {
                return 0;
            }

            return GetSelObj(sel);
        }

    }
}
