/*
 * Loads the timelines when the form opens, rereads them on a timer, and maps each of the three
 * columns and its scroll bar onto a slot of homeObj. Form1_Load runs once. It restores the saved
 * combo choices and search keys, reads every timeline through ReadAllData, and only then starts
 * the timers. Column reads, redraws and the scroll handler all go through GetColObj to find a
 * column's slot. The row buttons (reply, unofficial RT, official RT) turn their Tag into a post
 * through GetRowTweet.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// The post a reply or a retweet points to, as ReadReply fills it.
    /// </summary>
    public struct TweetReply
    {
        public string created_at;
        public string text;
        public string name;
        public string screen_name;
        public string profile_image_url;
        public string protec;
    }

    /// <summary>
    /// The author of a post; scr_name is what the reply and RT buttons put after "@".
    /// </summary>
    public struct TweetUser
    {
        public string id;
        public string protec;
        public string name;
        public string scr_name;
        public string profile_image_url;
    }

    /// <summary>
    /// A value type: the On...Data readers fill the one shared field tw and insert copies of it.
    /// </summary>
    public struct Tweet
    {
        public string id;
        public string date;
        public string text;
        public string source;
        public string truncated;
        public string in_reply_to_status_id;
        public string in_reply_to_user_id;
        public string in_reply_to_screen_name;
        public string favorited;
        public string retweet_count;
        public string retweeted;
        public TweetUser user;
        public TweetReply reply;
    }

    public partial class Form1 : Form
    {
        // homeObjのスロット(3-6は検索、7はホーム、8-16はリスト)
        private enum OBJ_TYPE
        {
            /// <summary>
            /// These are homeObj slots 0 to 2, compared with the GetColObj result in
            /// ReadDataInColumn.
            /// </summary>
            MENTIONS,
            DIRECT,
            FAVORITE
        }

        public const int WM_COPYDATA = 0x004A;

        // 行パネルの位置と高さ(投稿のみ／返信つき／サムネイルつき)
        private const int home_top = 52;
        private const int home_min_height = 80;
        private const int home_mid_height = 132;
        private const int home_max_height = 212;

        // 列のComboBoxの項目数、"- non -"のスロット、"-auto-"のスロット
        private const int homeObjNum = 20;
        private const int homeObjNon = 19;
        private const int autoObjTop = 18;

        // 読込・マージ前のバックアップファイル名
        private const string tmpDataBackupFile = "chinatter$$$.log";

        // 読込中のツイート
        private Tweet tw;

        // ログインユーザーのスクリーン名
        private string userName;

        private void Form1_Load(object sender, EventArgs e)
        {
            // onHomeLoad is 1 only until the end of this method, so the body runs once;
            // Form1_Resize also does nothing until it is cleared.
            if (1 != onHomeLoad) return;
            // Mono's RichTextBox loses its colours when its window is made while its row is
            // hidden, so the author and post boxes' windows are made here (a reply box made here
            // is not painted when it is shown later)
            foreach (DispObj obj in dispObj)
            {
                foreach (List<RichTextBox> boxes in new[] { obj.authorBox, obj.textBox })
                {
                    foreach (RichTextBox box in boxes) { IntPtr handle = box.Handle; }
                }
            }
            ReadListsData();
            // A saved index that no longer fits the items falls back to 0, so a removed list
            // cannot leave the combo out of range.
            comboBox2.SelectedIndex = GetComboSel(comboBox2, Properties.Settings.Default.col1Sel);
            comboBox4.SelectedIndex = GetComboSel(comboBox4, Properties.Settings.Default.col2Sel);
            comboBox5.SelectedIndex = GetComboSel(comboBox5, Properties.Settings.Default.col3Sel);
            comboBox3.SelectedIndex = GetComboSel(comboBox3, Properties.Settings.Default.dispColNum);

            // The keys must be set before ReadAllData, which reads only the searches whose key is
            // not empty.
            srchString[0] = Properties.Settings.Default.srchKey1;
            srchString[1] = Properties.Settings.Default.srchKey2;
            srchString[2] = Properties.Settings.Default.srchFrom;
            srchString[3] = Properties.Settings.Default.srchTo;
            ReadAllData();
            ReadRestApiNum();
            // The timers start only after the first full read, so a tick cannot overlap the
            // start-up reads.
            mentTimer.Start();
            readTimer.Start();
            onHomeLoad = 0;
        }

        // 全タイムライン(ホーム、リスト、返信、ダイレクト、お気に入り、キーワードの入っている検索)を読む
        private void ReadAllData()
        {
            ReadHomeData(0);
            // Index 0 is the home timeline; list timelines follow from 1, one per combo item after
            // ComboList.list1.
            for (int listIdx = 1; listIdx <= comboBox2.Items.Count - (int)ComboList.list1; listIdx++) ReadHomeData(listIdx);
            ReadMentionsData();
            ReadDirectData();
            ReadFavoriteData();
            for (int i = 0; i < srchString.Length; i++)
            {
                if (0 != srchString[i].Length) ReadSrchData(i, srchString[i]);
            }
        }

        // 保存された選択位置が項目数を超えていたら先頭にする
        private int GetComboSel(ComboBox box, int sel)
        {
            // For example, a saved 5 on a combo with 3 items gives 0, and so does -1.
            return (0 <= sel && box.Items.Count > sel) ? sel : 0;
        }

        private void readTimer_Tick(object sender, EventArgs e)
        {
            if (0 == Properties.Settings.Default.autoRead) return;
            // With autoAllRead off, only the slots shown in the three columns are reread;
            // otherwise every timeline is.
            if (0 == Properties.Settings.Default.autoAllRead)
            {
                for (int col = 0; col < 3; col++) ReadDataInColumn(col, false);
                return;
            }
            ReadAllData();
        }

        /// <summary>
        /// Starts the read of what column col shows. Extraction, "-auto-" and "- non -" read
        /// nothing.
        /// </summary>
        private void ReadDataInColumn(int col, bool dispClear)
        {
            if (dispClear) DispClearReadDataNum();
            int objIdx = GetColObj(col);
            // Slot 7 reads home (0) and slot 9 reads list 2; slots 3 to 6 read search keys 0 to 3,
            // so slot 4 uses srchString[1].
            if (7 <= objIdx && extrObjTop > objIdx) ReadHomeData(objIdx - 7);
            else if ((int)OBJ_TYPE.MENTIONS == objIdx) ReadMentionsData();
            else if ((int)OBJ_TYPE.DIRECT == objIdx) ReadDirectData();
            else if ((int)OBJ_TYPE.FAVORITE == objIdx) ReadFavoriteData();
            else if (3 <= objIdx && 7 > objIdx) ReadSrchData(objIdx - 3, srchString[objIdx - 3]);
        }

        private void RedrawAllColumn()
        {
            for (int col = 0; col < 3; col++)
            {
                int objIdx = GetColObj(col);
                // A full redraw keeps each column's stored topIdx, so a resize or font change does
                // not move the scroll position.
                DispColumn(true, col, homeObj[objIdx].topIdx, objIdx);
            }
        }

        private void MoveScrlPos(int col, int topIdx)
        {
            DispColumn(false, col, topIdx, GetColObj(col));
        }

        private void SetNumberColor()
        {
            for (int col = 0; col < 3; col++) DispDataNum(col, GetColObj(col));
        }

        private void DispClearReadDataNum()
        {
            textBox5.Clear();
        }

        // フォントサイズは描画のたびに設定から読まれる
        private void SetTweetFontSize()
        {
            RedrawAllColumn();
        }

        /// <summary>
        /// The bar's value is the list index of the top post; the top position counts from the
        /// other end.
        /// </summary>
        private void homeScrlBar_Scroll(object sender, ScrollEventArgs e)
        {
            int col = scrlBar.IndexOf((VScrollBar)sender);
            // With 50 posts, a bar value of 0 gives topIdx 49 and a value of 49 gives topIdx 0.
            MoveScrlPos(col, homeObj[GetColObj(col)].tweets.Count - 1 - e.NewValue);
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == WindowState || 0 != onHomeLoad) return;
            // A change of width alone does not redraw; only a new height or window state does.
            if (prevWindowHeight != Height || prevWindowState != WindowState) RedrawAllColumn();
            prevWindowHeight = Height;
            prevWindowState = WindowState;
        }

        // 行ボタンのTagから列と行を求め、表示中のツイートを返す(checkBox28_Clickと同じ規則)
        private bool GetRowTweet(object sender, out Tweet tweet)
        {
            // Tags carry the column in the hundreds: 105 is column 1, row 5.
            int idx = Convert.ToInt32(((Button)sender).Tag);
            int col = 0;
            if (100 > idx) col = 0;
            else if (200 > idx) { col = 1; idx -= 100; }
            else if (300 > idx) { col = 2; idx -= 200; }
            int col_obj = GetColObj(col);
            // This reverses the scroll mapping: with 50 posts and topIdx 49, row idx is post idx;
            // with topIdx 40, row 2 is post 11.
            int no = homeObj[col_obj].tweets.Count - 1 - homeObj[col_obj].topIdx + idx;
            tweet = new Tweet();
            // When false is returned, tweet is a blank Tweet and the callers do nothing.
            if (0 > no || homeObj[col_obj].tweets.Count <= no) return false;
            tweet = homeObj[col_obj].tweets[no];
            return true;
        }

        // 返信
        private void button19_Click(object sender, EventArgs e)
        {
            Tweet tweet;
            if (false == GetRowTweet(sender, out tweet)) return;
            textBox2.Text = "@" + tweet.user.scr_name + " ";
            // The replied-to post's id is kept beside the text box alongside the "@name " prefix.
            textBox6.Text = tweet.id;
            textBox2.Focus();
            // The caret goes after the prefix so typing continues the reply.
            textBox2.SelectionStart = textBox2.Text.Length;
        }

        // ノンオフィシャルRT
        private void button37_Click(object sender, EventArgs e)
        {
            Tweet tweet;
            if (false == GetRowTweet(sender, out tweet)) return;
            // 公式RTの行は本文が空で、元の投稿はreplyにある
            if ("" == tweet.text) textBox2.Text = "RT @" + tweet.reply.screen_name + ": " + tweet.reply.text;
            else textBox2.Text = "RT @" + tweet.user.scr_name + ": " + tweet.text;
            textBox2.Focus();
        }

        // オフィシャルRT
        private void button99_Click(object sender, EventArgs e)
        {
            Tweet tweet;
            if (false == GetRowTweet(sender, out tweet)) return;
            try
            {
                // Any exception from the retweet call is shown as one error box; nothing is
                // retried or logged.
                oauth.Retweet(tweet.id);
            }
            catch
            {
                MessageBox.Show("リツイートに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
