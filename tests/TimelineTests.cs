/*
 * Drives the main window through its buttons, combo boxes, check boxes and timers and checks what
 * the columns and their data show, reading the server's side through app.Fetch wherever a post,
 * reply, retweet or favourite has to be confirmed. Each test builds its own App in a using block.
 * Reads run in the background, so tests wait with App.Pump for a condition before asserting.
 * App.Answer is always called before the action that opens a dialog, so its handler is queued when
 * the dialog appears. Text boxes are named by position: row 0 of column 0, 1 and 2 is
 * richTextBox2, 23 and 57, the next row is three higher, and the header line sits one below each.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using WindowsFormsApplication1.Properties;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>Start, sign-in, reads, searches, lists, posts, retweets and favourites, one short test
    /// each, through Form1 as Program joins it, against the stand-in.</summary>
    public class TimelineTests
    {
        /// <summary>
        /// Start with column 2 set to the list must fill the mentions, list and home data and show
        /// a post in each of the three columns.
        /// </summary>
        [Fact]
        public void StartShowsTimelinesInThreeColumns()
        {
            // The form is not shown here, so col3Sel can be set before Start reads it.
            using (var app = new App(showForm: false))
            {
                Settings.Default.col3Sel = 12;                              // column 2: list "work"
                app.Start();
                // Both reads run in the background; Pump must see at least one post in each before
                // anything is checked.
                Assert.True(App.Pump(() => 0 < app.Obj(0).tweets.Count && 0 < app.Obj(9).tweets.Count));
                // Home data is newest first, so its row 0 is the highest id, 200005.
                Assert.Equal("200005", app.Obj(7).tweets[0].id);
                Assert.Equal("ﾀｲﾑﾗｲﾝ", app.Control<ComboBox>("comboBox2").Text);
                Assert.Equal("link http://bit.ly/xY12 #news", Box(app, "richTextBox2").Text);
                Assert.Contains("taro", Box(app, "richTextBox1").Text);
                // Column 2's row 0 comes from the list "work", not from home.
                Assert.Equal("@hanako look http://twitpic.com/abc123", Box(app, "richTextBox57").Text);
            }
        }

        /// <summary>A post at the stand-in, as statuses/show/ID.xml gives it.</summary>
        static XElement Shown(App app, string id)
        {
            // The server answers statuses/show with one status element, so its children such as
            // text, source and favorited can be read straight off the parsed root.
            return XElement.Parse(app.Fetch("http://twitter.com/statuses/show/" + id + ".xml"));
        }

        static RichTextBox Box(App app, string name)
        {
            return app.Control<RichTextBox>(name);
        }

        [Fact]
        public void FirstStartSignsInWithThePinAndSavesTheTokens()
        {
            using (var app = new App(showForm: false))
            {
                // Empty tokens and screen name make the new Form1 start with the PIN sign-in
                // instead of reading at once.
                Settings.Default.AccessToken = Settings.Default.AccessTokenSecret = "";
                Settings.Default.ScreenName = "";
                App.Answer(f =>
                {
                    // The PIN only exists once the form has asked for it, so the handler waits for
                    // it; after 5000 ms the wait ends even if app.Pin is still null.
                    SpinWait.SpinUntil(() => null != app.Pin, 5000);
                    App.Get<TextBox>(f, "inputName").Text = app.Pin;
                    App.Get<Button>(f, "button1").PerformClick();
                });
                // Here the form is built and shown directly, without Start, so the sign-in path
                // runs in place of the saved-token path.
                app.Form = new Form1();
                app.Form.Show();
                Assert.True(App.Pump(() => 0 < app.Obj(7).tweets.Count && 0 < app.Obj(0).tweets.Count));
                // Reload throws away the in-memory values, so the next asserts only pass if the
                // tokens and name were actually saved.
                Settings.Default.Reload();   // what was saved for the next start
                Assert.Equal(App.Token, Settings.Default.AccessToken);   // the data file's pair
                Assert.Equal(App.TokenSecret, Settings.Default.AccessTokenSecret);
                Assert.Equal("hanako", Settings.Default.ScreenName);
                Assert.Equal("link http://bit.ly/xY12 #news", Box(app, "richTextBox2").Text);
            }
        }

        [Fact]
        public void HomeUpdateButtonShowsANewPost()
        {
            using (var app = new App())
            {
                // The post is made on the server alone, so only the update button can bring it
                // into the window.
                app.Fetch("http://twitter.com/statuses/update.xml", "status=fresh+from+home");
                app.Control<Button>("button96").PerformClick();
                // The column keeps its reading position: the new post is counted, above the top row.
                Assert.True(App.Pump(() => "6" == app.Control<TextBox>("textBox9").Text));
                Assert.Equal("link http://bit.ly/xY12 #news", Box(app, "richTextBox2").Text);
                app.Control<Button>("button84").PerformClick();            // jump to the top
                // After the jump the header of row 0 names the poster, hanako.
                Assert.Equal("fresh from home", Box(app, "richTextBox2").Text);
                Assert.Contains("hanako", Box(app, "richTextBox1").Text);
            }
        }

        [Fact]
        public void MentionsAreReadByTheTimerPerColumn()
        {
            using (var app = new App())
            {
                // With autoRead at 0 a timer tick reads nothing, so it is switched on first.
                Settings.Default.autoRead = 1;
                // %40 is the URL-encoded @, so the posted text is "@hanako ping", which counts as
                // a mention.
                app.Fetch("http://twitter.com/statuses/update.xml", "status=%40hanako+ping");
                app.Tick("readTimer");
                Assert.True(App.Pump(() => "@hanako ping" == Box(app, "richTextBox23").Text));
                // The earlier top mention moves down one row, from richTextBox23 to richTextBox26.
                Assert.Equal("@hanako look http://twitpic.com/abc123", Box(app, "richTextBox26").Text);
            }
        }

        [Fact]
        public void DirectMessagesAreReadAgainByTheTimerForAllTimelines()
        {
            using (var app = new App())
            {
                // Both flags are set so that this tick also reads the direct messages.
                Settings.Default.autoRead = Settings.Default.autoAllRead = 1;
                TweetObj dm = app.Obj(1);
                // The three collections are emptied together so the data stays consistent and the
                // tick's read counts as new.
                dm.tweets.Clear(); dm.tweetHash.Clear(); dm.tweetDispHash.Clear();
                Box(app, "richTextBox57").Clear();
                app.Tick("readTimer");
                Assert.True(App.Pump(() => "see you tomorrow" == Box(app, "richTextBox57").Text));
                Assert.Contains("taro", Box(app, "richTextBox58").Text);
                // The count box for the direct messages shows 1 after the reread.
                Assert.Equal("1", app.Control<TextBox>("textBox13").Text);
            }
        }

        [Fact]
        public void FavouritesColumnUpdateShowsANewFavourite()
        {
            using (var app = new App())
            {
                // Index 3 of column 1's combo holds the favourites; the already favourited "hello
                // world" shows at once.
                app.Control<ComboBox>("comboBox4").SelectedIndex = 3;   // column 1: favourites
                Assert.Equal("hello world", Box(app, "richTextBox23").Text);
                // Favouriting 200005 on the server makes it the newest favourite, ahead of "hello
                // world".
                app.Fetch("http://twitter.com/favorites/create/200005.xml", "");
                app.Control<Button>("button97").PerformClick();
                Assert.True(App.Pump(() => "link http://bit.ly/xY12 #news" == Box(app, "richTextBox23").Text));
                Assert.Equal("hello world", Box(app, "richTextBox26").Text);
                Assert.True(app.Control<CheckBox>("checkBox37").Checked);
                // Both check boxes mark the same post, 200005: the favourites row in column 1 and
                // home's row 0 in column 0.
                Assert.True(app.Control<CheckBox>("checkBox28").Checked);  // home's 200005 in column 0 too
            }
        }

        [Fact]
        public void SearchesKeywordsFromUserAndToUser()
        {
            using (var app = new App())
            {
                // Index 4 puts keyword 1 into column 2, so its results show in richTextBox57.
                app.Control<ComboBox>("comboBox5").SelectedIndex = 4;   // column 2: keyword 1
                var box = app.Control<TextBox>("textBox7");
                app.Control<RadioButton>("radioButton6").Checked = true;
                // The box stays disabled until a target radio button is checked.
                Assert.True(box.Enabled);                                   // the target enables the box
                box.Text = "hello";
                // The Enter key goes through OnKeyPress, the same as button83 does for the next
                // two entries.
                App.Invoke(box, "OnKeyPress", new KeyPressEventArgs('\r'));
                app.Control<RadioButton>("radioButton7").Checked = true;
                box.Text = "morning";
                app.Control<Button>("button83").PerformClick();
                app.Control<RadioButton>("radioButton8").Checked = true;
                box.Text = "alice";
                app.Control<Button>("button83").PerformClick();
                // The handler for the dialog opened by button93 sets textTo and accepts.
                App.Answer(f => { App.Get<TextBox>(f, "textTo").Text = "taro"; App.Yes(f); });
                app.Control<Button>("button93").PerformClick();
                // Each of the three entries is read into its own data, Obj(4) to Obj(6), and Pump
                // waits for all three.
                Assert.True(App.Pump(() => 0 < app.Obj(4).tweets.Count && 0 < app.Obj(5).tweets.Count && 0 < app.Obj(6).tweets.Count));
                Assert.Equal("hello world", Box(app, "richTextBox57").Text);
                Assert.Equal("200002", app.Obj(4).tweets[0].id);
                Assert.Equal("200004", app.Obj(5).tweets[0].id);
                Assert.Equal("200002", app.Obj(6).tweets[0].id);
            }
        }

        [Fact]
        public void ListNamesFillTheCombosAndAListShowsItsMembersPosts()
        {
            using (var app = new App())
            {
                ComboBox col2 = app.Control<ComboBox>("comboBox5");
                // The list names are added after the fixed entries, at indexes 11 and 12, in the
                // order the server returns them.
                Assert.Equal(new[] { "friends", "work" }, new[] { col2.Items[11], col2.Items[12] });
                Assert.Equal("work", app.Control<ComboBox>("comboBox2").Items[12]);
                // App.Get takes the settings dialog's numCaption array, whose rows 7 and 8 carry
                // the same list names.
                var captions = App.Get<Label[]>(app.Control<EnvDialog>("envDlg"), "numCaption");
                Assert.Equal("friends", captions[7].Text);
                Assert.Equal("work", captions[8].Text);
                TweetObj work = app.Obj(9);                                 // read at start: emptied
                // The list was read at start, so it is emptied here and has to be filled again by
                // the update.
                work.tweets.Clear(); work.tweetHash.Clear(); work.tweetDispHash.Clear();
                col2.SelectedIndex = 12;                                    // column 2: list "work"
                // button98 updates column 2, which now shows the list.
                app.Control<Button>("button98").PerformClick();
                Assert.True(App.Pump(() => "@hanako look http://twitpic.com/abc123" == Box(app, "richTextBox57").Text));
                Assert.Contains("alice", Box(app, "richTextBox58").Text);
            }
        }

        [Fact]
        public void PostsByOAuthAndDirectPostAndRepliesWithTheReplyId()
        {
            using (var app = new App())
            {
                var post = app.Control<TextBox>("textBox2");
                // Column 1's row 0 is alice's 200004; the reply button fills the post box with her
                // name and the reply id box with her post's id.
                app.Control<Button>("button28").PerformClick();             // reply to column 1's row 0: alice's 200004
                Assert.Equal("@alice ", post.Text);
                Assert.Equal("200004", app.Control<TextBox>("textBox6").Text);
                post.Text += "nice";
                // The new post takes the next id, 200006, and keeps the reply id.
                app.Control<Button>("button16").PerformClick();
                XElement s = Shown(app, "200006");
                Assert.Equal("@alice nice", (string)s.Element("text"));
                Assert.Equal("200004", (string)s.Element("in_reply_to_status_id"));
                // A post sent through OAuth carries the client's name as its source.
                Assert.Contains("ちなったー", (string)s.Element("source"));
                // Joining the two texts checks in one assert that both the post box and the reply
                // id box are emptied after sending.
                Assert.Equal("", post.Text + app.Control<TextBox>("textBox6").Text);
                // radioButton2 chooses the other posting path, and its post, 200007, carries web
                // as its source.
                app.Control<RadioButton>("radioButton2").Checked = true;
                post.Text = "direct path";
                app.Control<Button>("button16").PerformClick();
                Assert.Equal("direct path", (string)Shown(app, "200007").Element("text"));
                Assert.Contains(">web<", (string)Shown(app, "200007").Element("source"));
            }
        }

        [Fact]
        public void UnofficialRtFillsThePostBoxAndOfficialRtRetweets()
        {
            using (var app = new App())
            {
                var post = app.Control<TextBox>("textBox2");
                // With the post box empty, unofficial RT copies column 0's row 0 as "RT @author:
                // text".
                app.Control<Button>("button37").PerformClick();
                Assert.Equal("RT @taro: link http://bit.ly/xY12 #news", post.Text);
                app.Control<Button>("button99").PerformClick();
                // The newest home status must be a retweet of 200005 by hanako; the ?. gives null,
                // and a plain failed assert, when retweeted_status is missing.
                XElement s = XElement.Parse(app.Fetch("http://twitter.com/statuses/home_timeline.xml?count=1")).Element("status");
                Assert.Equal("200005", (string)s.Element("retweeted_status")?.Element("id"));
                Assert.Equal("hanako", (string)s.Element("user").Element("screen_name"));
                app.Control<Button>("button96").PerformClick();
                // The retweet is a sixth home post, so Pump waits for a count of 6.
                Assert.True(App.Pump(() => 6 == app.Obj(7).tweets.Count));
                app.Control<Button>("button84").PerformClick();            // the retweet row on top
                post.Text = "";
                app.Control<Button>("button37").PerformClick();
                // Even on the retweet row, unofficial RT names the original author, taro, not the
                // retweeter hanako.
                Assert.Equal("RT @taro: link http://bit.ly/xY12 #news", post.Text);
            }
        }

        [Fact]
        public void CheckBoxFavouritesAndUnfavouritesAPost()
        {
            using (var app = new App())
            {
                CheckBox cb = app.Control<CheckBox>("checkBox28");          // column 0 row 0: 200005
                // OnClick is called rather than setting Checked, so the favourite request is sent
                // as for a real click.
                App.Invoke(cb, "OnClick", EventArgs.Empty);
                Assert.Equal("true", (string)Shown(app, "200005").Element("favorited"));
                Assert.True(cb.Checked);
                App.Invoke(cb, "OnClick", EventArgs.Empty);
                // A second click removes the favourite on the server and clears the box.
                Assert.Equal("false", (string)Shown(app, "200005").Element("favorited"));
                Assert.False(cb.Checked);
            }
        }
    }
}
