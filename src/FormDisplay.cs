/*
 * Renders status data into Windows Forms controls. DispPicture points a PictureBox at an image
 * location. DispAuthor rebuilds a RichTextBox as one coloured header line of screen name, name,
 * time and posting tool. DispTweet appends status text segment by segment, colouring links,
 * hashtags, mentions and RT/QT markers and turning six HTML entities into characters. Both text
 * methods take the font family from the box's current selection font, size it from
 * Properties.Settings.Default.fontSize, and style each piece by setting SelectionFont and
 * SelectionColor before AppendText. DispTweet returns the last link that matched a list of
 * image-host fragments, or null, and sends links containing "bit.ly" through the shared TweetApi
 * instance first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization;

namespace WindowsFormsApplication1
{
    class FormDisplay
    {
        /// <summary>
        /// Only DispTweet uses this, to pass links containing "bit.ly" to GetExpandUrl before they
        /// are tested against the host fragments.
        /// </summary>
        public TweetApi _tweetApi = new TweetApi();

        /// <summary>
        /// The PictureBox loads from ImageLocation itself; the box is then disabled, so it takes no
        /// user input.
        /// </summary>
        public void DispPicture(PictureBox box, string url)
        {
            box.ImageLocation = url;
            box.Enabled = false;
        }

        // 2012/07/22(日) 14:48、名前抜き(=null)に対応する
        public void DispAuthor(RichTextBox box, string scr_name, string name, string at_time, string tool)
        {
            // ParseExact tries these layouts in order against the invariant culture. The first is
            // a weekday, month, day, time, offset and year layout, and "r" is the RFC1123 pattern;
            // it is listed twice, so only three layouts are distinct.
            string[] formats = { @"ddd MMM d HH':'mm':'ss zzz yyyy", "r", @"ddd, d MMM yyyy HH':'mm':'ss zzz", "r" };

            // 2012/09/01(土) 15:26 受信していても自分のクライアントの時間と同期していないと
            //                      表示ができないのでとりあえず不具合を回避しておく
            if (null == at_time) return;

            // Only the font family is kept from the current selection font; size and style are set
            // here.
            Font last_font = box.SelectionFont;
            // A fontSize setting of 1 gives 9-point header text and any other value gives 10
            // point; DispTweet uses 10 and 12 for the body.
            int nSize = (Properties.Settings.Default.fontSize == 1) ? 9 : 10;
            Font regular_font = new Font(last_font.FontFamily, nSize, FontStyle.Regular);
            Font bold_font = new Font(last_font.FontFamily, nSize, FontStyle.Bold);
            // 2016/12/10(土) 16:58
            box.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
            box.SelectionFont = regular_font;
            // ParseExact throws FormatException when at_time fits none of the layouts. This
            // happens before Clear, so the box keeps its previous contents in that case.
            DateTime dt =
                DateTime.ParseExact(at_time, formats, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);

            // Clear runs on every call that gets this far, so the header replaces earlier text
            // instead of adding to it.
            box.Clear();
            // 名前表示
            box.SelectionColor = Color.Red;
            box.SelectionFont = regular_font;
            if (null != scr_name) box.AppendText(scr_name);
            box.SelectionColor = Color.Green;

            // The name is added in green only when it is non-null and non-empty, after a single
            // space. A null scr_name is skipped as well, so the line can start with the name or
            // with the time.
            if (null != name && 0 != name.Length) box.AppendText(" " + name);

            box.AppendText("  ");

            // 時刻表示
            box.SelectionColor = Color.Blue;
            // ToString with no arguments formats the time in the current culture's pattern, so its
            // look depends on the machine.
            box.AppendText(dt.ToLocalTime().ToString());
            box.AppendText("  ");

            // 投稿ツール
            if (-1 != tool.IndexOf("さきったー"))
            {
                // The tool tests run in order and the first match wins. Each colour-only branch
                // just sets bold and a colour, and the shared AppendText(tool) after the chain
                // writes the whole tool string.
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Yellow;
            }
            else if (-1 != tool.IndexOf("ももったー"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Pink;
            }
            // 2012/08/05(日) 01:29
            else if (-1 != tool.IndexOf("こゆびーむ"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Pink;
            }
            else if (-1 != tool.IndexOf("こゆビーム"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Pink;
            }
            // 2014/08/03(日) 09:34
            else if (-1 != tool.IndexOf("ちぃったー"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Orange;
            }
            else if (-1 != tool.IndexOf("ちなったー"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Orange;
            }
            else if (-1 != tool.IndexOf("まあさったー"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Blue;
            }
            else if (-1 != tool.IndexOf("みやったー"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Purple;
            }
            else if (-1 != tool.IndexOf("みやビーム"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Purple;
            }
            else if (-1 != tool.IndexOf("くまったー"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Green;
            }
            else if (-1 != tool.IndexOf("ゆりったー"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Green;
            }
            else if (-1 != tool.IndexOf("ゆりなったー"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Green;
            }
            else if (-1 != tool.IndexOf("りさこったー"))
            {
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Red;
            }
            // なぜか顔文字だとたまに文字化けするので、色を分けて対応
            else if (-1 != tool.IndexOf("川´・_・ﾘ＜よっす"))
            {
                // This branch writes fixed text in three pieces instead of the tool string and
                // returns early, so any other text in tool is dropped. Each pair of font
                // assignments leaves the regular font in effect, so all three pieces are yellow
                // regular text.
                box.SelectionFont = bold_font;
                box.SelectionFont = regular_font;
                box.SelectionColor = Color.Yellow;
                box.AppendText("川´・_・ﾘ");
                box.SelectionFont = bold_font;
                box.SelectionFont = regular_font;
                box.SelectionColor = Color.Yellow;
                box.AppendText("＜");
                box.SelectionFont = regular_font;
                box.SelectionColor = Color.Yellow;
                box.AppendText("よっす");
                box.SelectionFont = regular_font;
                return;
            }
            else if (-1 != tool.IndexOf("佐桃千茉雅友梨"))
            {
                // Writes seven characters in bold, each in its own colour, in place of the tool
                // string. The font is reset to regular before returning.
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Yellow;	box.AppendText("佐");
                box.SelectionColor = Color.Pink;	box.AppendText("桃");
                box.SelectionColor = Color.Orange;	box.AppendText("千");
                box.SelectionColor = Color.Blue;	box.AppendText("茉");
                box.SelectionColor = Color.Purple;	box.AppendText("雅");
                box.SelectionColor = Color.Green;	box.AppendText("友");
                box.SelectionColor = Color.Red;		box.AppendText("梨");
                box.SelectionFont = regular_font;
                return;
            }
            else if (-1 != tool.IndexOf("べりべりったー"))
            {
                // This branch uses the same per-character colouring as the one above. It must stay
                // ahead of the "べりったー" test below, because that string is contained in this one
                // and would match first.
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Yellow;	box.AppendText("べ");
                box.SelectionColor = Color.Pink;	box.AppendText("り");
                box.SelectionColor = Color.Orange;	box.AppendText("べ");
                box.SelectionColor = Color.Blue;	box.AppendText("り");
                box.SelectionColor = Color.Purple;	box.AppendText("っ");
                box.SelectionColor = Color.Green;	box.AppendText("た");
                box.SelectionColor = Color.Red;		box.AppendText("ー");
                box.SelectionFont = regular_font;
                return;
            }
            else if (-1 != tool.IndexOf("べりったー"))
            {
                // Writes five characters in five colours and returns without appending tool.
                box.SelectionFont = bold_font;
                box.SelectionColor = Color.Yellow;	box.AppendText("べ");
                box.SelectionColor = Color.Pink;	box.AppendText("り");
                box.SelectionColor = Color.Orange;	box.AppendText("っ");
                box.SelectionColor = Color.Blue;	box.AppendText("た");
                box.SelectionColor = Color.Purple;	box.AppendText("ー");
                box.SelectionFont = regular_font;
                return;
            }
            else
            {
                // A tool that matches no test is written in red at the regular font set earlier.
                box.SelectionColor = Color.Red;
            }

            // Every colour-only branch and the fallback reach this line. Resetting the font
            // afterwards keeps later appends from being bold.
            box.AppendText(tool);
            box.SelectionFont = regular_font;
        }


        // Status情報表示流用

        public string DispTweet(RichTextBox box, string text)
        {
            // At the end of each pass, i is the number of characters of the token taken from the
            // front of work_url: either the entity length or the length found by the character
            // scan.
            int i;
            // This is the return value: the most recent link that matched a host fragment, or null
            // if no link matched.
            String expand_url = null;
            // Holds the unread remainder; each pass removes leading plain text and then one token
            // from its front.
            String work_url = text;		// url保持用

            Font last_font = box.SelectionFont;
            // Body text is 10 point when fontSize is 1 and 12 point otherwise.
            int nSize = (Properties.Settings.Default.fontSize == 1) ? 10 : 12;
            Font regular_font = new Font(last_font.FontFamily, nSize, FontStyle.Regular);
            Font bold_font = new Font(last_font.FontFamily, nSize, FontStyle.Bold);

            box.SelectionFont = regular_font;
            // Fast path: when none of these markers occurs anywhere, the whole text is written in
            // black and null is returned without running the tokenizer.
            if (!Regex.Match(text, @"(http:|Http:|#|@|RT|QT|&)").Success)
            {
                box.SelectionColor = Color.Black;
                box.AppendText(text);
                return null;
            }

            // URLを"s から検出
            int nn_tag = work_url.IndexOf("#");
            // The loop has two exits: the remainder becomes empty after a token, or a pass finds
            // no marker and returns early. nn_tag is 0 only when the text starts with '#'. In that
            // case the first pass treats that '#' as a hashtag even though no space comes before
            // it.
            while (0 != work_url.Length)
            {
                // return 文を使用しているので書きなおすときには注意してください。
                int start_url;
                int start_space_hash;
                int start_at_mark;
                int start_RT;
                int start_QT;
                int code_gt;
                int code_lt;
                int nbsp;
                int code_amp;
                int at_html;
                int quot;
                int start_tag;

                // Each IndexOf gives the first position of one marker in the remainder, or -1.
                // Hashtags are searched as " #", so a '#' joined to preceding text does not start
                // a tag. RT and QT need a trailing space, but any '@' counts as a mention.
                start_url = work_url.IndexOf("http:");

                // PlusOne対応
                start_space_hash = work_url.IndexOf(" #");
                start_at_mark = work_url.IndexOf("@");
                start_RT = work_url.IndexOf("RT ");
                start_QT = work_url.IndexOf("QT ");

                // Each of these six entities is replaced by one character when it is reached.
                code_gt = work_url.IndexOf("&gt;");
                code_lt = work_url.IndexOf("&lt;");
                nbsp = work_url.IndexOf("&nbsp;");
                code_amp = work_url.IndexOf("&amp;");
                at_html = work_url.IndexOf("&copy;");
                quot = work_url.IndexOf("&quot;");


                // URL、@ が有効でない場合
                if (-1 == start_url && -1 == start_space_hash && -1 == start_at_mark &&
                    -1 == start_RT && -1 == start_QT &&
                    -1 == code_gt && -1 == code_lt && -1 == quot &&
                    -1 == code_amp && -1 == nbsp && -1 == at_html)
                {
                    // No marker remains, so the rest is written in black and the method returns
                    // from inside the loop.
                    box.SelectionColor = Color.Black;
                    box.AppendText(work_url);
                    return expand_url;

                }


                // URL または ハッシュタグ または アットマーク または、RT QT の先頭をざがす
                start_tag = 0;

                // A missing marker (-1) is replaced by the large value 65565, so the comparisons
                // below pick the smallest real position.
                if (0 > start_url) start_url = 65565;
                if (0 == nn_tag)
                {
                    // First-pass special case: a leading '#' forces the hashtag position to 0.
                    start_space_hash = 0;
                }
                else if (0 > start_space_hash)
                {
                    start_space_hash = 65565;
                }
                if (0 > start_at_mark) start_at_mark = 65565;
                if (0 > start_RT) start_RT = 65565;
                if (0 > start_QT) start_QT = 65565;
                if (0 > code_gt) code_gt = 65565;
                if (0 > code_lt) code_lt = 65565;
                if (0 > nbsp) nbsp = 65565;
                if (0 > code_amp) code_amp = 65565;
                if (0 > at_html) at_html = 65565;
                if (0 > quot) quot = 65565;

                // RT and QT are merged into whichever comes first, so both get the same bold green
                // style.
                start_RT = start_RT < start_QT ? start_RT : start_QT;  // RTとQTを同じ扱いとする

                if (start_url < start_space_hash && start_url < start_at_mark &&
                    start_url < start_RT &&
                    start_url < code_gt && start_url < code_lt &&
                    start_url < nbsp &&
                    start_url < code_amp &&
                    start_url < at_html &&
                    start_url < quot)
                    start_tag = start_url;
                else if (start_space_hash < start_at_mark && start_space_hash < start_RT
                    && start_space_hash < code_gt && start_space_hash < code_lt
                    && start_space_hash < nbsp
                    && start_space_hash < code_amp
                    && start_space_hash < at_html
                    && start_space_hash < quot)
                    start_tag = 0 == nn_tag ? 0 : start_space_hash + 1;  // 奇数番目のURLではスペースをはずしておく
                else if (start_at_mark < start_RT
                    && start_at_mark < code_gt && start_at_mark < code_lt
                    && start_at_mark < nbsp
                    && start_at_mark < code_amp
                    && start_at_mark < at_html
                    && start_at_mark < quot)
                    start_tag = start_at_mark;
                else if (start_RT < code_gt && start_RT < code_lt
                    && start_RT < nbsp
                    && start_RT < code_amp
                    && start_RT < at_html
                    && start_RT < quot)
                    start_tag = start_RT;
                else if (code_gt < code_lt
                    && code_gt < nbsp
                    && code_gt < code_amp
                    && code_gt < at_html
                    && code_gt < quot)
                    start_tag = code_gt;
                else if (code_lt < nbsp
                    && code_lt < code_amp
                    && code_lt < at_html
                    && code_lt < quot)
                    start_tag = code_lt;
                else if (nbsp < code_amp
                    && nbsp < at_html
                    && nbsp < quot)
                    start_tag = nbsp;
                else if (code_amp < at_html
                    && code_amp < quot)
                    start_tag = code_amp;
                else if (at_html < quot)
                    start_tag = at_html;
                else if (65535 != quot) start_tag = quot;

                // From here on the leading-'#' rule no longer applies, because nn_tag can no
                // longer equal 0.
                nn_tag = 65535; // 最大値を設定 (インクリメント)

                // 通常の文章のまま追加
                if (0 != start_tag)
                {
                    box.SelectionColor = Color.Black;
                    // Text before the marker is written in black; when the marker is at position 0
                    // nothing is written.
                    box.AppendText(work_url.Substring(0, start_tag));
                }
                // work_url now begins at the marker, so i below is counted from the marker.
                work_url = work_url.Substring(start_tag);

                // URLを見つける
                string str_url = "";

                // 2012/09/25
                if (start_tag == code_gt)
                {
                    // In each entity branch, str_url gets the replacement character and i gets the
                    // entity's length. For example, "&gt;" has 4 characters and "&nbsp;" has 6, so
                    // Substring(i) later removes exactly the entity. "&copy;" is shown as "@".
                    str_url = ">";
                    i = (4);
                }
                else if (start_tag == code_lt)
                {
                    str_url = "<";
                    i = (4);
                }
                else if (start_tag == code_amp)
                {
                    str_url = "&";
                    i = (5);
                }
                else if (start_tag == nbsp)
                {
                    str_url = " ";
                    i = (6);
                }
                // 2014/07/02(水) 17:54
                else if (start_tag == at_html)
                {
                    str_url = "@";
                    i = (6);
                }
                else if (start_tag == quot)
                {
                    str_url = "\"";
                    i = (6);
                }
                else
                {
                    // URLを見つける
                    for (i = 0; i < work_url.Length; i++)
                    {
                        // URLの終わる文字
                        if (' ' == work_url[i] ||
                            '\r' == work_url[i] ||
                            '\n' == work_url[i] ||
                            (char)12288 == work_url[i] ||
                            '\"' == work_url[i] ||
                            (char)8221 == work_url[i])
                        {
                            // The scan ends at whitespace and quote characters, so a link or tag
                            // ends before the following word.
                            break;
                        }
                        // ascii code以外が含まれている場合
                        if (32 > work_url[i] || 126 < work_url[i])
                            break;
                        // Any character outside printable ASCII 32-126 also ends the token.
                        // Example: for "#日本 x", '#' is copied, '日' stops the scan, str_url is "#"
                        // and i is 1, and the next pass treats "日本 x" as ordinary text.
                        str_url += System.Convert.ToString(work_url[i]);
                    }

                    // 圧縮されたURLを展開する
                    if (-1 != str_url.IndexOf(@"bit.ly"))
                    {
                        string check_url;

                        // For links containing "bit.ly", the string returned by GetExpandUrl is
                        // tested and stored instead of the short link.
                        check_url = _tweetApi.GetExpandUrl(str_url);
                        // 2012/09/26
                        if (-1 != check_url.IndexOf(@"/p.twipple.jp/")) expand_url = check_url;
                        // Several fragments can match one link; each match assigns the same value,
                        // so only whether any fragment matched matters.
                        if (-1 != check_url.IndexOf(@"/twitpic.com/")) expand_url = check_url;
                        if (-1 != check_url.IndexOf(@"/movapic.com/")) expand_url = check_url;
                        if (-1 != check_url.IndexOf(@"/f.hatena.ne.jp/")) expand_url = check_url;
                        if (-1 != check_url.IndexOf("/moby.to/")) expand_url = check_url;
                        // 2013/07/30(火) 23:07
                        if (-1 != check_url.IndexOf("/yfrog.com/")) expand_url = check_url;
                        // 2013/09/11(水) 18:13 bcphotoshare対応
                        if (-1 != check_url.IndexOf("/bctiny.com/p")) expand_url = check_url;
                        if (-1 != check_url.IndexOf("bcphotoshare.com/")) expand_url = check_url;
                        // 2013/11/23(土) 14:04
                        if (-1 != check_url.IndexOf("/img.ly/")) expand_url = check_url;
                        if (-1 != check_url.IndexOf("/twitgoo.com/")) expand_url = check_url;
                        // 2014/03/23(日) 09:19
                        if (-1 != check_url.IndexOf("/pic.im/")) expand_url = check_url;
                        // 2014/05/07(水) 07:35 bit.ly以外でimgur対応
                        if (-1 != check_url.IndexOf("/imgur.com/")) expand_url = check_url;
                        // 2014/05/08(木) 21:20
                        if (-1 != check_url.IndexOf("/tweetphoto.com/")) expand_url = check_url;
                        // 2014/05/27(火) 21:36
                        if (-1 != check_url.IndexOf("/ow.ly/i/")) expand_url = check_url;
                        // 2014/07/04(金) 15:07 photozou直バージョン
                        if (-1 != check_url.IndexOf("/photozou.jp/photo/show/")) expand_url = check_url;
                        // 2014/07/09(水) 20:17 無料バージョンが閉じたので
                        if (-1 != check_url.IndexOf("/plixi.com/p/")) expand_url = check_url;
                        // 2014/07/11(金) 23:09 flickr対応
                        if (-1 != check_url.IndexOf("flickr.com/photos/")) expand_url = check_url;
                        // 2014/07/27(日) 10:56 閉じなくて良いけど、湾曲論法にみえなくもないので
                        if (-1 != check_url.IndexOf("/flic.kr/p/")) expand_url = check_url;
                        // 2014/07/14(月) 12:26 一応。
                        if (-1 != check_url.IndexOf(@".jpg")) expand_url = check_url;
                    }
                    else
                    {

                        // 2012/07/27(金) 07:13
                        if (-1 != str_url.IndexOf(@"/p.twipple.jp/")) expand_url = str_url;
                        // Links without "bit.ly" are tested as written against the same fragments
                        // as the branch above; the two lists need to change together.
                        if (-1 != str_url.IndexOf(@"/twitpic.com/")) expand_url = str_url;
                        if (-1 != str_url.IndexOf(@"/movapic.com/")) expand_url = str_url;
                        if (-1 != str_url.IndexOf(@"/f.hatena.ne.jp/")) expand_url = str_url;
                        if (-1 != str_url.IndexOf("/moby.to/")) expand_url = str_url;
                        // 2013/07/30(火) 23:07
                        if (-1 != str_url.IndexOf("/yfrog.com/")) expand_url = str_url;
                        // 2013/09/11(水) 18:13 bcphotoshare対応
                        if (-1 != str_url.IndexOf("/bctiny.com/p")) expand_url = str_url;
                        if (-1 != str_url.IndexOf("bcphotoshare.com/")) expand_url = str_url;
                        // 2013/11/23(土) 14:04
                        if (-1 != str_url.IndexOf("/img.ly/")) expand_url = str_url;
                        if (-1 != str_url.IndexOf("/twitgoo.com/")) expand_url = str_url;
                        // 2014/03/23(日) 09:19
                        if (-1 != str_url.IndexOf("/pic.im/")) expand_url = str_url;
                        // 2014/05/07(水) 07:35 bit.ly以外でimgur対応
                        if (-1 != str_url.IndexOf("/imgur.com/")) expand_url = str_url;
                        // 2014/05/08(木) 21:20
                        if (-1 != str_url.IndexOf("/tweetphoto.com/")) expand_url = str_url;
                        // 2014/05/27(火) 21:36
                        if (-1 != str_url.IndexOf("/ow.ly/i/")) expand_url = str_url;
                        // 2014/07/04(金) 15:07 photozou直バージョン
                        if (-1 != str_url.IndexOf("/photozou.jp/photo/show/")) expand_url = str_url;
                        // 2014/07/09(水) 20:17 無料バージョンが閉じたので
                        if (-1 != str_url.IndexOf("/plixi.com/p/")) expand_url = str_url;
                        // 2014/07/11(金) 23:09 flickr対応
                        if (-1 != str_url.IndexOf("flickr.com/photos/")) expand_url = str_url;
                        // 2014/07/27(日) 10:56 閉じなくて良いけど、湾曲論法にみえなくもないので
                        if (-1 != str_url.IndexOf("/flic.kr/p/")) expand_url = str_url;
                        // 2014/07/14(月) 12:26 一応。
                        if (-1 != str_url.IndexOf(@".jpg")) expand_url = str_url;
                    }
                }

                // Colour rules: "&copy;" is shown in blue, other entities in black, RT/QT in bold
                // green, and URLs, hashtags and mentions in red.
                if (start_tag == at_html)
                {
                    box.SelectionColor = Color.Blue;
                    box.AppendText(str_url);
                }
                else if (start_tag == code_gt ||
                    start_tag == code_lt ||
                    start_tag == nbsp ||
                    start_tag == code_amp ||
                    start_tag == quot)
                {
                    box.SelectionColor = Color.Black;
                    box.AppendText(str_url);
                }
                else if (start_tag == start_RT)
                {
                    // Bold is turned off immediately after the RT/QT token, so the following text
                    // is regular.
                    box.SelectionFont = bold_font;
                    box.SelectionColor = Color.Green;
                    box.AppendText(str_url);
                    box.SelectionFont = regular_font;
                }
                else
                {
                    box.SelectionColor = Color.Red;
                    box.AppendText(str_url);
                }
                // Removes the token. Example: for "RT @a hi", pass 1 picks RT at 0, the scan gives
                // "RT" with i of 2, and the remainder is " @a hi". Pass 2 writes " " in black and
                // "@a" in red. Pass 3 finds no marker, writes " hi" in black and returns.
                work_url = work_url.Substring(i);
            }

            // Reached only when a token ends exactly at the end of the text.
            return expand_url;

        } // void DispTweet(
    }
}
