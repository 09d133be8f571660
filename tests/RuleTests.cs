/*
 * Checks Form1 and its helpers rule by rule, reaching their private members by reflection through
 * the App helpers and the local New and Static wrappers. Most tests start App, which runs the
 * local HTTP server on the data file, presets the access tokens, shows Form1 and waits for the
 * home timeline. Timeline answers are built as XML by Status and Statuses and pushed through
 * Deliver, the same HandOver path the async reads use, so Form1's WndProc handles them before
 * Deliver returns. Settings.Default is shared across tests and reset by each App, and the tests
 * run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OAuth;
using WindowsFormsApplication1.Properties;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>The rules, branches and error paths the features rest on, one test a rule group.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Types are looked up by name in Form1's assembly, a lookup that reaches non-public types
        /// too.
        /// </summary>
        static readonly Assembly Prog = typeof(Form1).Assembly;

        /// <summary>
        /// The true argument lets Activator use a non-public parameterless constructor.
        /// </summary>
        static object New(string type) { return Activator.CreateInstance(Prog.GetType("WindowsFormsApplication1." + type), true); }

        static object Static(string type, string name, params object[] args)
        {
            // GetMethod by name alone throws AmbiguousMatchException when the type overloads the
            // method. An exception thrown by the method itself is rethrown unwrapped, so
            // assertions see its own type.
            try { return Prog.GetType("WindowsFormsApplication1." + type).GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Hands body to Form1.WndProc as WM_COPYDATA with mode, the way the async reads do.</summary>
        static void Deliver(Form1 form, int mode, string body) { Static("OAuthManager", "HandOver", form, mode, body); }

        const string At = "Sun Dec 13 12:00:00 +0000 2026";

        /// <summary>
        /// Builds a post with the fixed time and source "web". scr sets the poster's screen name.
        /// </summary>
        static Tweet Post(string id, string text, string scr = "taro")
        {
            var t = new Tweet { id = id, text = text, source = "web", date = At };
            t.user.scr_name = scr;
            return t;
        }

        static string User(string name, bool prot)
        {
            // prot becomes the text "true" or "false" of the protected element, which the reader
            // copies into user.protec.
            return "<user><id>1</id><name>N</name><screen_name>" + name + "</screen_name><profile_image_url>http://i.example/1.png" +
                "</profile_image_url><protected>" + (prot ? "true" : "false") + "</protected></user>";
        }

        /// <summary>A status element with every field the timeline reader selects.</summary>
        static string Status(string id, string text, string reply = "", string inner = "")
        {
            // inner is placed after the user element, so a retweeted_status passed in sits inside
            // the status. reply fills in_reply_to_status_id, and an empty value means no reply.
            return "<status><created_at>" + At + "</created_at><id>" + id + "</id><text>" + text + "</text><source>web</source>" +
                "<truncated>false</truncated><favorited>false</favorited><in_reply_to_status_id>" + reply + "</in_reply_to_status_id>" +
                "<in_reply_to_user_id/><in_reply_to_screen_name/><retweet_count>0</retweet_count><retweeted>false</retweeted>" +
                User("hanako", false) + inner + "</status>";
        }

        static string Statuses(params string[] s) { return "<statuses type=\"array\">" + string.Concat(s) + "</statuses>"; }

        static string[] Ids(List<Tweet> list) { return list.Select(t => t.id).ToArray(); }

        static App Started()
        {
            var app = new App();
            // App's constructor returns once the home timeline has arrived. Settle then pumps
            // messages for another 1.5 s.
            App.Settle(); // the other start-up reads land first
            return app;
        }

        static readonly int Red = Color.Red.ToArgb(), Black = Color.Black.ToArgb(), Green = Color.Green.ToArgb(), Blue = Color.Blue.ToArgb();

        [Fact]
        public void DispTweetColoursTokensDecodesEntitiesAndReturnsPictureLink()
        {
            // No form is shown. Only the server and settings are set up, and DispTweet runs on a
            // fresh FormDisplay.
            using (new App(false))
            {
                object disp = New("FormDisplay");
                Func<string, RichTextBox> show = text =>
                {
                    var box = new RichTextBox();
                    // Tag keeps DispTweet's return value, which is the picture link or null.
                    box.Tag = App.Invoke(disp, "DispTweet", box, text);
                    return box;
                };

                RichTextBox b = show("#first see http://twitpic.com/abc123 RT @yuki");
                Assert.Equal("#first see http://twitpic.com/abc123 RT @yuki", b.Text);
                Assert.Equal(Red, App.ColourOf(b, "#first")); // '#' at the very start is a tag
                Assert.Equal(Green, App.ColourOf(b, "RT"));
                // ColourOf left "RT" selected, so this checks that RT is bold.
                Assert.True(b.SelectionFont.Bold);
                Assert.Equal("http://twitpic.com/abc123", b.Tag);

                b = show("1 &lt; 2 &amp;&amp; 3 &gt; 0 &quot;ok&quot;&nbsp;&copy; me");
                // &nbsp; becomes a space, &copy; becomes an @, and each &amp; becomes one
                // ampersand.
                Assert.Equal("1 < 2 && 3 > 0 \"ok\" @ me", b.Text);
                // The decoded < and > are plain text, not coloured like tags or names.
                Assert.Equal(Black, App.ColourOf(b, "<"));
                Assert.Equal(Black, App.ColourOf(b, ">"));
                Assert.Equal(Blue, App.ColourOf(b, "@")); // &copy; is shown blue
                Assert.Null(b.Tag);

                Assert.Null(show("see http://example.com/page").Tag); // a link, but no photo
                // A direct image link is returned even on an unknown host.
                Assert.Equal("http://example.com/a.jpg", show("pic http://example.com/a.jpg").Tag);
            }
        }

        [Fact]
        public void ComboIndexesMapToSlotsWithListRangesAndFallBack()
        {
            using (var app = Started())
            {
                // Main combo index to slot: 0 is slot 7, 1 to 7 are slots 0 to 6, 8 to 10 are the
                // extraction slots 17 to 19, and 11 to 19 are slots 8 to 16.
                int[] main = { 7, 0, 1, 2, 3, 4, 5, 6, 17, 18, 19, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
                for (int sel = 0; sel < main.Length; sel++) Assert.Equal(main[sel], app.Call("GetSelObj", sel));
                // An index past either end falls back to slot 0.
                Assert.Equal(0, app.Call("GetSelObj", 20));
                Assert.Equal(0, app.Call("GetSelObj", -1));

                // The extra combo has no extraction entries, so index 8 onward goes straight to
                // slots 8 to 16.
                int[] extra = { 7, 0, 1, 2, 3, 4, 5, 6, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
                for (int sel = 0; sel < extra.Length; sel++) Assert.Equal(extra[sel], app.Call("GetSelObjInExtraComboBox", sel));
                Assert.Equal(0, app.Call("GetSelObjInExtraComboBox", 17));
                Assert.Equal(0, app.Call("GetSelObjInExtraComboBox", -1));

                app.Control<ComboBox>("comboBox2").SelectedIndex = 11; // first list
                app.Control<ComboBox>("comboBox4").SelectedIndex = 8; // extraction
                app.Control<ComboBox>("comboBox5").SelectedIndex = 10; // - non -
                // Each column's combo goes through the main mapping: comboBox2 index 11 gives slot
                // 8, comboBox4 index 8 gives 17, and comboBox5 index 10 gives 19.
                Assert.Equal(8, app.Call("GetColObj", 0));
                Assert.Equal(17, app.Call("GetColObj", 1));
                Assert.Equal(19, app.Call("GetColObj", 2));
                Assert.Equal(18, app.Call("GetColObj", 3)); // -auto-
                // A column number past the four columns gives slot 0.
                Assert.Equal(0, app.Call("GetColObj", 4));
            }
        }

        [Fact]
        public void TrimmingShiftsTheTopKeepsKnownIdsAndNeverDropsBelowDelNum()
        {
            using (var app = Started())
            {
                TweetObj home = app.Obj(7);
                // Three posts are allowed on screen, and the home slot holds 200001 to 200005. The
                // next delivery therefore moves the two oldest into delTweets.
                Settings.Default.maxDispNum = 3;
                home.delNum = 5;
                home.topIdx = 3;
                // An empty body adds no posts but still runs the trimming that follows a read.
                Deliver(app.Form, 7, "");

                Assert.Equal(new[] { "200002", "200001" }, Ids(home.delTweets));
                Assert.False(home.tweetDispHash.ContainsKey("200001"));
                Assert.True(home.tweetHash.ContainsKey("200001")); // never merged again
                Assert.Equal(0, home.delNum);
                Assert.Equal(1, home.topIdx); // 3 - 2 removed

                // maxDelNum 1 limits delTweets, but CheckOverflowTweet keeps at least delNum of
                // them.
                Settings.Default.maxDelNum = 1;
                Dictionary<string, string> unread = App.Get<Dictionary<string, string>>(app.Form, "unReadIdHash");
                unread["200001"] = "1";
                home.delNum = 2;
                app.Call("CheckOverflowTweet", 7);
                Assert.Equal(2, home.delTweets.Count); // never below delNum
                home.delNum = 0;
                // With delNum 0, the oldest deleted post goes for good: it leaves both tweetHash
                // and the unread hash, while 200002 stays known.
                app.Call("CheckOverflowTweet", 7);
                Assert.Equal(new[] { "200002" }, Ids(home.delTweets));
                Assert.False(home.tweetHash.ContainsKey("200001"));
                Assert.False(unread.ContainsKey("200001"));
                Assert.True(home.tweetHash.ContainsKey("200002"));
            }
        }

        [Fact]
        public void MergeSkipsKnownPostsDeletesOnlyShownOnesAndSkipsOtherKeywords()
        {
            using (var app = Started())
            {
                // One fresh TweetObj per slot, filled below with what MergeReadFileTweet should
                // fold into the form's slots.
                var merge = new TweetObj[28];
                for (int i = 0; i < merge.Length; i++) merge[i] = new TweetObj();
                // 200003 is already known, so its changed text is skipped and the stored text
                // stays.
                merge[7].tweets.AddRange(new[] { Post("300002", "new two"), Post("200003", "changed"), Post("300001", "new one") });
                // 200004 is on screen and moves to delTweets. 999 was never shown and is dropped.
                merge[7].delTweets.AddRange(new[] { Post("200004", "x"), Post("999", "never shown") });
                merge[3].str = "cats"; // keyword 1 is "" in this window
                merge[3].tweets.Add(Post("400001", "cats"));
                merge[4].str = "";
                merge[4].tweets.Add(Post("400002", "anything"));
                App.Set(app.Form, "mergeObj", merge);
                TweetObj home = app.Obj(7);
                home.topIdx = 4; // top is the newest post (front index 0)

                app.Call("MergeReadFileTweet");

                Assert.Equal(new[] { "300002", "300001", "200005", "200003", "200002", "200001" }, Ids(home.tweets));
                Assert.Equal("secret note #memo", home.tweets.First(t => t.id == "200003").text);
                Assert.Equal("200004", home.delTweets[0].id);
                Assert.DoesNotContain("999", Ids(home.delTweets));
                Assert.False(home.tweetDispHash.ContainsKey("200004"));
                Assert.True(home.tweetHash.ContainsKey("300001") && home.tweetDispHash.ContainsKey("300001"));
                // topIdx counts from the end. Before the merge, 5 - 1 - 4 = 0 put 200005 on top.
                // After it, six posts with topIdx 3 give 6 - 1 - 3 = 2, again 200005, because the
                // removed 200004 lay below the top.
                Assert.Equal(3, home.topIdx); // an older post left: the same post stays on top
                // The merge empties slot 7's pending lists.
                Assert.Empty(merge[7].tweets);
                Assert.Empty(merge[7].delTweets);
                Assert.Empty(app.Obj(3).tweets); // other keyword: skipped, kept pending
                Assert.Single(merge[3].tweets);
                // Slot 4's keyword is empty like the window's, so its post is merged.
                Assert.Equal(new[] { "400002" }, Ids(app.Obj(4).tweets));

                // deleting a post newer than the top leaves topIdx as it is
                merge[7].delTweets.Add(Post("300002", "x"));
                home.topIdx = 3; // front index 2
                app.Call("MergeReadFileTweet");
                Assert.Equal(new[] { "300001", "200005", "200003", "200002", "200001" }, Ids(home.tweets));
                // Five posts with topIdx 3 give front index 5 - 1 - 3 = 1, which is still 200005
                // after the newer post was removed.
                Assert.Equal(3, home.topIdx);
            }
        }

        [Fact]
        public void ExtractionMatchesTextNameOrSourceFromLiveOrDeletedPosts()
        {
            using (var app = Started())
            {
                TweetObj extr = app.Obj(17);
                Func<string, int, int, string[]> run = (key, type, mode) =>
                {
                    // The arguments are the source combo, the keyword, the search type and the
                    // match mode. The result lands in slot 17.
                    app.Call("ExtracNew", 0, key, type, mode); // combo 0 = home timeline
                    return Ids(extr.tweets);
                };
                // A deleted post that matches "hello" only when case is ignored, from a different
                // poster.
                app.Obj(7).delTweets.Add(Post("d1", "Gone HELLO", "yuki"));

                Assert.Equal(new[] { "200001" }, run("HeLLo", 1, 1)); // text, any case
                Assert.Equal(8, app.Control<ComboBox>("comboBox2").SelectedIndex); // result shown in column 1
                Assert.Empty(run("TARO", 1, 2)); // name: case-sensitive
                Assert.Equal(new[] { "200002" }, run("ちなったー", 1, 4)); // posting client
                // Mode 3 matches text or screen name, newest first, and lists each post once even
                // when both match.
                Assert.Equal(new[] { "200005", "200002", "200001" }, run("taro", 1, 3)); // text or name, once each
                Assert.Equal(new[] { "d1" }, run("hello", 2, 1)); // deleted posts only

                run("hello", 1, 1);
                Assert.Empty(run("", 1, 1)); // empty keyword clears
                run("hello", 1, 1);
                Assert.Empty(run("hello", 1, 0)); // mode 0 clears
            }
        }

        [Fact]
        public void CheckAtTimeMatchesLocalTimeOfBothDateFormats()
        {
            using (var app = Started())
            {
                // The local time of a fixed UTC instant, so the expected strings follow the
                // machine's time zone and culture.
                DateTime local = new DateTime(2008, 8, 27, 13, 8, 45, DateTimeKind.Utc).ToLocalTime();
                string day = local.ToString("d");
                Assert.True((bool)app.Form.CheckAtTime("Wed Aug 27 13:08:45 +0000 2008", local.ToString()));
                // The day part alone matches, so the check compares against part of the formatted
                // local time.
                Assert.True((bool)app.Form.CheckAtTime("Wed Aug 27 13:08:45 +0000 2008", day)); // a partial string
                Assert.True((bool)app.Form.CheckAtTime("Wed, 27 Aug 2008 13:08:45 +0000", day)); // search format
                // A day forty days earlier must not match.
                Assert.False((bool)app.Form.CheckAtTime("Wed Aug 27 13:08:45 +0000 2008", local.AddDays(-40).ToString("d")));
                Assert.False((bool)app.Form.CheckAtTime(null, day));
            }
        }

        [Fact]
        public void ReadCountFollowsIdleTimeKeepsLargerAndCapsMentions()
        {
            using (var app = Started())
            {
                // Read as 100-ns ticks, idle times below 2 min give 20, 2 to 6 min give 40, 6 to 8
                // min give 70, and 8 min or more give 200. The pairs probe each boundary.
                long[] at = { 0, 1199999999, 1200000000, 3599999999, 3600000000, 4799999999, 4800000000, 36000000000 };
                int[] want = { 20, 20, 40, 40, 70, 70, 200, 200 };
                for (int i = 0; i < at.Length; i++) Assert.Equal(want[i], app.Call("GetReadNumByTime", at[i]));

                TweetObj home = app.Obj(7), ment = app.Obj(0);
                home.lastReadTime = DateTime.Now;
                home.readNext = 150;
                // ReadHomeData keeps the larger of readNext and the count for the idle time, so
                // 150 beats the 20 for no wait.
                app.Call("ReadHomeData", 0);
                Assert.Equal(150, home.readNext); // a raised count is kept
                home.lastReadTime = DateTime.Now.AddMinutes(-7);
                home.readNext = 50;
                app.Call("ReadHomeData", 0);
                // Seven idle minutes give 70, which replaces the smaller 50.
                Assert.Equal(70, home.readNext);

                ment.lastReadTime = DateTime.Now.AddMinutes(-30);
                ment.readNext = 100;
                Settings.Default.readReplyFlag = 1;
                // Thirty idle minutes give 200 by time, but with replies read too the cap of 40
                // wins, even over the previous 100.
                app.Call("ReadMentionsData");
                Assert.Equal(40, ment.readNext); // replies read too: 40 at most
                Settings.Default.readReplyFlag = 0;
                app.Call("ReadMentionsData");
                // Without the flag, the full 200 stands.
                Assert.Equal(200, ment.readNext);
            }
        }

        /// <summary>The thumbnail address DispThum gives a new hidden box, or "left" when it leaves the box.</summary>
        static string Thumb(App app, string url)
        {
            // The box starts hidden with no image, so the result shows whether DispThum accepted
            // the address.
            var box = new PictureBox { Visible = false };
            app.Call("DispThum", box, url);
            return box.Visible ? box.ImageLocation : (null == box.ImageLocation ? "left" : "hidden " + box.ImageLocation);
        }

        [Fact]
        public void DispThumRewritesPhotoPagesToThumbnailsAndDecodesBase58()
        {
            using (var app = Started())
            {
                // Each photo page address is rewritten to its thumbnail address, and a direct
                // image address is shown as it is.
                Assert.Equal("http://p.twipple.jp/data/a/b/c/d/e.jpg", Thumb(app, "http://p.twipple.jp/abcdefg"));
                Assert.Equal("http://twitpic.com/show/thumb/5e4cf9", Thumb(app, "http://twitpic.com/5e4cf9"));
                Assert.Equal("http://twitpic.com/show/thumb/5e.jpg", Thumb(app, "http://twitpic.com/5e.jpg")); // .jpg comes last
                Assert.Equal("http://image.movapic.com/pic/t_1252833155377592.jpeg", Thumb(app, "http://movapic.com/pic/1252833155377592"));
                Assert.Equal("http://image.movapic.com/pic/t_ab12.jpeg", Thumb(app, "http://movapic.com/ab12"));
                Assert.Equal("http://img.f.hatena.ne.jp/images/fotolife/a/alice/20120722/20120722144800_m.jpg",
                    Thumb(app, "http://f.hatena.ne.jp/alice/20120722144800"));
                Assert.Equal("http://mobypicture.com/?xy7:thumbnail", Thumb(app, "http://moby.to/xy7"));
                Assert.Equal("http://yfrog.com/abc.th.jpg", Thumb(app, "http://yfrog.com/abc"));
                Assert.Equal("http://img.ly/show/thumb/abc", Thumb(app, "http://img.ly/abc"));
                // The page name gains an extra s before .jpg.
                Assert.Equal("http://i.imgur.com/cenS4ss.jpg", Thumb(app, "http://imgur.com/cenS4s.jpg"));
                Assert.Equal("left", Thumb(app, "http://imgur.com/gallery")); // imgur needs .jpg
                Assert.Equal("http://static.ow.ly/photos/thumb/abc.jpg", Thumb(app, "http://ow.ly/i/abc"));
                Assert.Equal("http://example.com/p/x.jpg", Thumb(app, "http://example.com/p/x.jpg"));
                Assert.Equal("left", Thumb(app, "http://example.com/page"));
                Assert.Equal("left", Thumb(app, "http://photozou.jp/photo/show/1/12345")); // unknown photo
                // The short flic.kr id is decoded as base 58 (ep gives 777, checked below) and
                // built into the thumbnail address.
                Assert.Equal("http://farm1.static.flickr.com/42/777_s3_s.jpg", Thumb(app, "http://flic.kr/p/ep"));

                Assert.Equal("777", app.Call("Base58Decode", "ep"));
                Assert.Equal("4379822687", app.Call("Base58Decode", "7F2JGg"));
                Assert.Equal("2471262584", app.Call("Base58Decode", "4LnSgA"));
                Assert.Equal("521", app.Call("Base58Decode", "a0")); // '0' is not base 58: weight -1
            }
        }

        [Fact]
        public void OAuthSignatureMatchesPublishedExampleAndEncodingsFollowTheirRules()
        {
            // OAuth Core 1.0, Appendix A.5 (the same request as RFC 5849 section 1.2, whose printed
            // signature does not verify against its own inputs).
            var p = new[]
            {
                new KeyValuePair<string, string>("oauth_consumer_key", "dpf43f3p2l4k3l03"),
                new KeyValuePair<string, string>("oauth_token", "nnpp935s01sl7vtp"),
                new KeyValuePair<string, string>("oauth_signature_method", "HMAC-SHA1"),
                new KeyValuePair<string, string>("oauth_timestamp", "1191242096"),
                new KeyValuePair<string, string>("oauth_nonce", "kllo9940pd9333jh"),
                new KeyValuePair<string, string>("oauth_version", "1.0"),
            };
            // The arguments are the method, the URL with its query, the protocol pairs, the
            // consumer secret and the token secret.
            Assert.Equal("tR3+Ty81lMeYAr/Fid0kMTYa/WM=", OAuthSigner.GenerateSignature("GET",
                "http://photos.example.net/photos?file=vacation.jpg&size=original", p, "kd94hf93k423kf44", "pfkkdhi9sl3r4s00"));

            // Space becomes %20, while + and each UTF-8 byte of a non-ASCII character are
            // percent-encoded in upper-case hex.
            Assert.Equal("a%20b%2B%C3%A9", OAuthSigner.UrlEncode("a b+é"));
            // Only letters, digits and - . _ ~ stay as they are.
            Assert.Equal("AZaz09-._~%2A%21%27%28%29%2F%3D%26", OAuthSigner.UrlEncode("AZaz09-._~*!'()/=&"));
            // TweetApi's encoder differs: space becomes +, and even - . _ ~ are encoded, which
            // leaves only letters and digits.
            Assert.Equal("a+b%2F%C3%A9", Static("TweetApi", "UrlEncode", "a b/é", System.Text.Encoding.UTF8));
            Assert.Equal("AZaz09%2D%2E%5F%7E%2A%26", Static("TweetApi", "UrlEncode", "AZaz09-._~*&", System.Text.Encoding.UTF8));
        }

        [Fact]
        public void RefusedCallsShowTheirErrorAndLeaveTheDataAsItWas()
        {
            using (var app = Started())
            {
                App.Get<OAuthManager>(app.Form, "oauth").auth.TokenSecret = "wrong-secret"; // every signed call gets 401
                var shown = new List<string>();
                // Each answer step records the message box text and closes the box, so the test
                // can go on.
                Action<Form> read = f => { shown.Add(App.Get<string>(f, "msgbox_text")); f.Close(); };
                TextBox post = app.Control<TextBox>("textBox2");
                post.Text = "kept";
                App.Answer(read);
                // The post is refused, and the text box keeps its text.
                app.Control<Button>("button16").PerformClick();
                App.Answer(read);
                // A retweet of the selected post fails the same way.
                app.Control<Button>("button99").PerformClick();
                Assert.Equal("kept", post.Text);

                App.Answer(read);
                App.Invoke(app.Control<CheckBox>("checkBox28"), "OnClick", EventArgs.Empty); // 200005
                // A refused favourite leaves favoriteHash without the id.
                Assert.False(App.Get<Dictionary<string, string>>(app.Form, "favoriteHash").ContainsKey("200005"));
                // The three messages arrive in the order of the calls: post, retweet, favourite.
                Assert.Equal(new[] { "書き込みに失敗しました", "リツイートに失敗しました", "お気に入りの変更に失敗しました" }, shown);

                Settings.Default.autoRead = 1;
                // With auto reading on, a tick of the mention timer makes a signed read that is
                // refused. The status box then shows the failure with prevLimit.
                app.Tick("mentTimer");
                Assert.Equal("取得失敗(" + App.Get<int>(app.Form, "prevLimit") + ")", app.Control<TextBox>("textBox15").Text);
            }
        }

        [Fact]
        public void BitlyFailuresFallBack()
        {
            using (new App(false))
            {
                object api = New("TweetApi");
                Assert.Equal("http://bit.ly/unknown9", App.Invoke(api, "GetExpandUrl", "http://bit.ly/unknown9")); // not found: the short link
                Assert.Equal("", App.Invoke(api, "GetShortenExpandUrl", "")); // an error reply
            }
        }

        [Fact]
        public void ReaderSkipsKnownIdsMovesRetweetsIntoReplyAndRestoresPosition()
        {
            using (var app = Started())
            {
                TweetObj list = app.Obj(10); // a list slot the account has no list for
                list.readFirst = true;
                list.readNext = 200;
                Settings.Default.readReplyFlag = 1;
                // The saved top id decides the position restored on the first read.
                Settings.Default.dispTopId[10] = "300003";
                string retweet = "<retweeted_status><created_at>Fri Dec 11 10:00:00 +0000 2026</created_at><id>200003</id>" +
                    "<text>secret note #memo</text><source>web</source>" + User("yuki", true) + "</retweeted_status>";

                // 300004 replies to 200001, and 300002 carries a retweet of 200003 by a protected
                // account.
                Deliver(app.Form, 10, Statuses(Status("300004", "@taro re", "200001"), Status("300003", "three"),
                    Status("300002", "RT @yuki: secret note #memo", "", retweet), Status("300001", "one")));

                Assert.Equal(new[] { "300004", "300003", "300002", "300001" }, Ids(list.tweets));
                Assert.Equal(2, list.topIdx); // saved top restored: 4 - 1 - 1
                // The first read lowers readNext from 200 to 100 and clears readFirst.
                Assert.Equal(100, list.readNext);
                Assert.False(list.readFirst);
                Assert.Equal("", list.tweets[0].reply.created_at); // first read: reply not fetched
                Tweet rt = list.tweets[2];
                // The retweet is kept as a post with empty text. Its reply holds the retweeted
                // status, whose id goes into in_reply_to_status_id.
                Assert.Equal("", rt.text);
                Assert.Equal("200003", rt.in_reply_to_status_id);
                Assert.Equal("secret note #memo", rt.reply.text);
                Assert.Equal("yuki", rt.reply.screen_name);
                // rt.user now holds the retweeted account's data, so protected reads true.
                Assert.Equal("true", rt.user.protec);
                Assert.Equal("false", list.tweets[3].user.protec);

                Settings.Default.dispTopId[10] = "300006";
                // On the second read, 300006 is new and 300004 is already known.
                Deliver(app.Form, 10, Statuses(Status("300006", "@taro again", "200001"), Status("300004", "changed")));

                Assert.Equal(new[] { "300006", "300004", "300003", "300002", "300001" }, Ids(list.tweets));
                Assert.Equal("@taro re", list.tweets[1].text); // a known id is skipped
                Assert.Equal(2, list.topIdx); // only the first read restores
                Assert.Equal("hello world", list.tweets[0].reply.text); // later reads fetch the reply
                Assert.Equal("taro", list.tweets[0].reply.screen_name);
            }
        }
    }
}
