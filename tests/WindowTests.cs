/*
 * Exercises the window's tools by driving Form1's controls: column swaps, scrolling, how a post is
 * drawn, URL shortening, the settings dialog, extraction, the date jump, saving, loading and
 * merging, the API status, trimming to the display limits, the clipboard and closing. Each test
 * builds its own App, some with Data2 so they have more posts, and checks the rich text boxes,
 * picture boxes, combo indexes, settings and the data behind the columns. Local turns the data's
 * UTC hours into local time, so the expected header text and dates match whatever time zone the
 * machine uses. Dialog handlers are queued with App.Answer before the button that opens them, in
 * the order the dialogs come.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using WindowsFormsApplication1.Properties;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>Columns, scrolling, display, settings, files and the other tools of the window, one short
    /// test each, through the controls of Form1, against the stand-in.
    /// tests/data2.json: home = five posts that show the display features, mentions = twelve posts (scrolling).</summary>
    public class WindowTests
    {
        /// <summary>
        /// Data2 has five home posts that show the display features and twelve mentions, enough to
        /// scroll.
        /// </summary>
        const string Data2 = "tests/data2.json";

        static string Text(App app, string box) { return app.Control<RichTextBox>(box).Text; }

        static void Click(App app, string button) { app.Control<Button>(button).PerformClick(); }

        /// <summary>
        /// The day and hour are taken as UTC in a fixed month and turned into local time; format
        /// null gives the default text, "d" the short date.
        /// </summary>
        static string Local(int day, int hour, string format = null)
        {
            return new DateTime(2026, 12, day, hour, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString(format);
        }

        [Fact]
        public void ColumnsSwapDataByComboHeaderAndCountBox_AndLayoutNarrows()
        {
            using (var app = new App())
            {
                // Both reads must be done, or a swap could move an empty column.
                Assert.True(App.Pump(() => 0 < app.Obj(0).tweets.Count && 0 < app.Obj(1).tweets.Count));
                ComboBox c2 = app.Control<ComboBox>("comboBox2"), c4 = app.Control<ComboBox>("comboBox4"), c5 = app.Control<ComboBox>("comboBox5");
                // Direct messages were in column 2; choosing them for column 0 gives column 2
                // column 0's old index 0, so the two columns swap.
                c2.SelectedIndex = 2;                       // direct messages into column 0: swaps with column 2
                Assert.Equal(0, c5.SelectedIndex);
                Assert.Equal("see you tomorrow", Text(app, "richTextBox2"));
                Assert.Equal("link http://bit.ly/xY12 #news", Text(app, "richTextBox57"));
                // Clicking column 2's header moves its data to column 0 and swaps back to 0, 1, 2.
                App.Invoke(app.Control<Label>("label6"), "OnClick", EventArgs.Empty);   // column 2's header: its data to column 0
                Assert.Equal(new[] { 0, 1, 2 }, new[] { c2.SelectedIndex, c4.SelectedIndex, c5.SelectedIndex });
                Assert.Equal("link http://bit.ly/xY12 #news", Text(app, "richTextBox2"));
                // Clicking column 1's count box swaps column 1 with column 0, so the indexes
                // become 1 and 0.
                App.Invoke(app.Control<TextBox>("textBox11"), "OnClick", EventArgs.Empty);   // column 1's count box
                Assert.Equal(new[] { 1, 0 }, new[] { c2.SelectedIndex, c4.SelectedIndex });
                Assert.Equal("@hanako look http://twitpic.com/abc123", Text(app, "richTextBox2"));
                Assert.Equal("link http://bit.ly/xY12 #news", Text(app, "richTextBox23"));
                // Index 0 of comboBox3 means one column: the setting is saved as 0, the second
                // column's group box is hidden, and the form can be no wider than home's scroll
                // bar plus 8.
                app.Control<ComboBox>("comboBox3").SelectedIndex = 0;               // one column
                Assert.Equal(0, Settings.Default.dispColNum);
                Assert.False(app.Control<GroupBox>("groupBox9").Visible);
                Assert.Equal(app.Control<VScrollBar>("homeScrlBar").Right + 8, app.Form.MaximumSize.Width);   // (Mono keeps the width)
            }
        }

        [Fact]
        public void WheelScrollBarAndJumpButtonsMoveTheColumn()
        {
            using (var app = new App(data: Data2))
            {
                // Nine rows are shown, and the column opens on the oldest screenful, whose top row
                // is n09.
                Assert.True(App.Pump(() => 12 == app.Obj(0).tweets.Count));         // column 1: mentions, 9 rows shown
                Assert.Equal("@hanako n09", Text(app, "richTextBox23"));             // the oldest screenful
                VScrollBar bar = app.Control<VScrollBar>("beriScrlBar");
                // A left click 4 pixels above the bar's bottom edge lands on its down arrow and
                // moves one post toward the older end, to n08.
                var arrow = new MouseEventArgs(MouseButtons.Left, 1, 8, bar.Height - 4, 0);   // the bar's down arrow
                App.Invoke(bar, "OnMouseDown", arrow);
                App.Invoke(bar, "OnMouseUp", arrow);
                Assert.Equal("@hanako n08", Text(app, "richTextBox23"));             // the bar reaches the oldest posts
                // The wheel scrolls the column under the cursor, so the cursor is put over column
                // 1 first.
                Cursor.Position = app.Form.PointToScreen(new Point(700, 300));       // over column 1
                // A delta of 240 is two notches of 120 and moves two posts toward the newest, from
                // n08 to n10; the bar's value is 12 minus the top post's number, here 2.
                App.Invoke(app.Form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 700, 300, 240));
                Assert.Equal("@hanako n10", Text(app, "richTextBox23"));
                Assert.Equal(2, bar.Value);
                // Traced: 120 goes to n11, 240 stops at n12 because nothing is newer, and -120
                // goes back to n11.
                foreach (int delta in new[] { 120, 240, -120 })                       // two notches one below the newest stop there
                    App.Invoke(app.Form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 700, 300, delta));
                Assert.Equal("@hanako n11", Text(app, "richTextBox23"));
                Click(app, "button86");                                               // top
                Assert.Equal("@hanako n12", Text(app, "richTextBox23"));
                Click(app, "button87");                                               // bottom
                Assert.Equal("@hanako n09", Text(app, "richTextBox23"));
                // The previous-position button goes back to where the column was before the jump
                // to the bottom, n12.
                Click(app, "button91");                                               // previous position
                Assert.Equal("@hanako n12", Text(app, "richTextBox23"));
            }
        }

        [Fact]
        public void PostsShowAuthorTimeClientColouredTextIconsReplyAndThumbnails()
        {
            using (var app = new App(data: Data2))
            {
                // column 0 rows: QT in mid-text, flickr link, bit.ly link to photozou, reply with its client, plain
                Assert.Equal("so QT @alice: nice & sunny", Text(app, "richTextBox2"));
                // The header line holds the screen name, the name, the local time and the client,
                // separated by two spaces.
                Assert.Equal("taro 太郎  " + Local(13, 12) + "  web", Text(app, "richTextBox1"));
                Assert.Equal("http://icons.example.com/1002/taro_normal.png", app.Control<PictureBox>("pictureBox2").ImageLocation);
                // A flickr page link is turned into the address of the photo's thumbnail.
                Assert.Equal("http://farm1.static.flickr.com/42/777_s3_s.jpg", app.Control<PictureBox>("pictureBox6").ImageLocation);
                // The bit.ly link is followed to photozou, and that page's thumbnail is shown.
                Assert.Equal("http://photozou.example/thumb99.jpg", app.Control<PictureBox>("pictureBox9").ImageLocation);
                // For a reply the header carries the replied-to post's text, read when the row is
                // displayed, and its poster's icon.
                Assert.Equal("taro 太郎  " + Local(10, 8) + "   hello world", Text(app, "richTextBox10"));   // reply, read on display
                Assert.Equal("http://icons.example.com/1002/taro_normal.png", app.Control<PictureBox>("pictureBox11").ImageLocation);
                Assert.True(app.Control<RichTextBox>("richTextBox10").Visible);
                // colours as first shown
                Assert.Equal(Color.Green.ToArgb(), App.ColourOf(app.Control<RichTextBox>("richTextBox2"), "QT"));
                Assert.Equal(Color.Red.ToArgb(), App.ColourOf(app.Control<RichTextBox>("richTextBox2"), "@alice"));
                Assert.Equal(Color.Black.ToArgb(), App.ColourOf(app.Control<RichTextBox>("richTextBox2"), "& sunny"));
                Assert.Equal(Color.Blue.ToArgb(), App.ColourOf(app.Control<RichTextBox>("richTextBox1"), Local(13, 12)));
                Assert.Equal(Color.Red.ToArgb(), App.ColourOf(app.Control<RichTextBox>("richTextBox5"), "http://www.flickr"));
                Assert.Equal(Color.Red.ToArgb(), App.ColourOf(app.Control<RichTextBox>("richTextBox8"), "#news"));
                Assert.Equal(Color.Orange.ToArgb(), App.ColourOf(app.Control<RichTextBox>("richTextBox12"), "ちなったー"));
            }
        }

        [Fact]
        public void BitlyShortensIntoThePostBox_ClearAsksFirst()
        {
            using (var app = new App())
            {
                TextBox url = app.Control<TextBox>("longUrlText"), post = app.Control<TextBox>("textBox2");
                // The long URL has ? and &, which must come back whole when the short URL is
                // expanded.
                url.Text = "http://example.com/a?b=1&c=2";
                post.Text = "see ";
                // The caret sits after "see ", so the short URL and a trailing space are inserted
                // there.
                post.SelectionStart = 4;
                Click(app, "button94");
                Assert.Matches(@"^see http://bit\.ly/\w+ $", post.Text);
                // Expanding the short URL on the server proves it points at the exact long URL.
                Assert.Contains("\"longUrl\":\"http://example.com/a?b=1&c=2\"", app.Fetch("http://api.bit.ly/expand?shortUrl=" + post.Text.Substring(4).Trim()));
                // Answering No to the clear question leaves both boxes as they are.
                App.Answer(App.No);
                Click(app, "button95");
                Assert.Equal("http://example.com/a?b=1&c=2", url.Text);
                App.Answer(App.Yes);
                // With a non-empty URL box the clear button empties only that box.
                Click(app, "button95");                  // clears the URL box first, the post stays
                Assert.Equal("", url.Text);
                Assert.StartsWith("see http://bit.ly/", post.Text);
                App.Answer(App.Yes);
                // Once the URL box is empty, the next clear empties the post box.
                Click(app, "button95");
                Assert.Equal("", post.Text);
            }
        }

        [Fact]
        public void SettingsDialogAppliesKeywordReadCountFlagsLimitsAndCountBoxShowsData()
        {
            using (var app = new App())
            {
                // The direct messages must be read first, since the dialog moves them into column
                // 1.
                Assert.True(App.Pump(() => 0 < app.Obj(1).tweets.Count));
                string caption = null, homeCount = null;
                App.Answer(f =>
                {
                    // The handler first records the dialog's values as opened, then changes them;
                    // the asserts below check both.
                    caption = App.Get<Label[]>(f, "numCaption")[7].Text;                 // first list row
                    homeCount = App.Get<TextBox[]>(f, "dispNumBox")[0].Text;
                    App.Get<TextBox>(f, "textKey1").Text = "hello";
                    App.Get<NumericUpDown[]>(f, "readNumBox")[0].Value = 33;             // home read count
                    App.Get<CheckBox>(f, "checkAutoRead").Checked = true;
                    App.Get<NumericUpDown>(f, "numDispMax").Value = 120;
                    App.Get<ComboBox>(f, "comboNumClickCol").SelectedIndex = 1;
                    // With comboNumClickCol at 1, clicking the direct messages' count box moves
                    // them into column 1, so comboBox4 goes to index 2.
                    App.Invoke(App.Get<TextBox[]>(f, "dispNumBox")[2], "OnClick", EventArgs.Empty);   // direct -> column 1
                    App.Yes(f);
                });
                Click(app, "button93");
                Assert.Equal("friends", caption);
                Assert.Equal("5", homeCount);
                Assert.Equal(2, app.Control<ComboBox>("comboBox4").SelectedIndex);
                Assert.Equal("see you tomorrow", Text(app, "richTextBox23"));
                Assert.True(App.Pump(() => 0 < app.Obj(3).tweets.Count));             // keyword 1 searched
                // Applying keyword "hello" runs a search whose only result is 200001.
                Assert.Equal(new[] { "200001" }, app.Obj(3).tweets.Select(t => t.id));
                Assert.Equal("hello", Settings.Default.srchKey1);
                // Row 0 of readNumBox belongs to home, so its 33 becomes Obj(7)'s next read count.
                Assert.Equal(33, app.Obj(7).readNext);
                Assert.Equal(1, Settings.Default.autoRead);
                Assert.Equal(120, Settings.Default.maxDispNum);
            }
        }

        [Fact]
        public void ExtractionByScreenNameShowsMatchesInChosenColumn()
        {
            using (var app = new App())
            {
                App.Answer(f =>
                {
                    App.Get<ComboBox>(f, "comboExtrac").SelectedIndex = 0;              // home
                    App.Get<TextBox>(f, "textExtrac").Text = "taro";
                    App.Get<RadioButton>(f, "radioExtracLive").Checked = true;
                    // With text matching off only the author is checked, so "@taro morning" by
                    // another user is left out.
                    App.Get<CheckBox>(f, "checkSrchText").Checked = false;              // "@taro morning" must not match
                    App.Get<CheckBox>(f, "checkSrchName").Checked = true;
                    App.Get<ComboBox>(f, "comboExtracCol").SelectedIndex = 2;
                    App.Yes(f);
                });
                Click(app, "button93");
                // The two matches are kept newest first in Obj(17), which column 2 now shows
                // through index 8 of comboBox5.
                Assert.Equal(new[] { "200005", "200001" }, app.Obj(17).tweets.Select(t => t.id));
                Assert.Equal(8, app.Control<ComboBox>("comboBox5").SelectedIndex);
                Assert.Equal("link http://bit.ly/xY12 #news", Text(app, "richTextBox57"));
                Assert.Equal("hello world", Text(app, "richTextBox60"));
                // Only two rows are filled, and panel22 stays hidden.
                Assert.False(app.Control<Panel>("panel22").Visible);
            }
        }

        [Fact]
        public void DateTimeJumpShowsFirstPostOfThatDateOnTop()
        {
            using (var app = new App())
            {
                Assert.Equal("link http://bit.ly/xY12 #news", Text(app, "richTextBox2"));
                App.Answer(f =>
                {
                    // Local with "d" gives the short local date of that post, so the jump finds it
                    // in any time zone.
                    App.Get<TextBox>(f, "textDateTime").Text = Local(11, 10, "d");    // the date of "secret note"
                    App.Get<ComboBox>(f, "comboDateTimeCol").SelectedIndex = 0;
                    App.Yes(f);
                });
                Click(app, "button93");
                Assert.Equal("secret note #memo", Text(app, "richTextBox2"));
                Assert.Equal("@taro morning", Text(app, "richTextBox5"));
                // The found post becomes the top row; it is the third newest home post, so topIdx
                // is 2.
                Assert.Equal(2, app.Obj(7).topIdx);
            }
        }

        [Fact]
        public void SaveLoadAfterBackupAndMergeTimelines()
        {
            using (var app = new App())
            {
                // A unique name in the temp folder keeps runs apart; the dialog's FileName is set
                // so the save uses it without asking.
                string file = Path.Combine(Path.GetTempPath(), "wfa1-save-" + Guid.NewGuid().ToString("N") + ".xml");
                app.Control<SaveFileDialog>("saveFileDialog1").FileName = file;
                // Two Yes answers are queued, one for each dialog the save brings up.
                App.Answer(App.Yes, App.Yes);
                Click(app, "button129");
                // The file holds direct messages too, not only home.
                Assert.Contains("see you tomorrow", File.ReadAllText(file));
                app.Control<TextBox>("textBox2").Text = "after the save";
                Click(app, "button16");
                Click(app, "button96");
                Assert.True(App.Pump(() => 6 == app.Obj(7).tweets.Count));
                OpenFileDialog open = App.Get<OpenFileDialog>(app.Form, "openFileDialog1");
                open.FileName = file;
                App.Answer(App.Yes, App.Yes);
                Click(app, "button130");
                // Loading puts back the five saved home posts and drops the later one.
                Assert.Equal(5, app.Obj(7).tweets.Count);
                Assert.Equal("5", app.Control<TextBox>("textBox9").Text);
                // Before loading, the window state went into chinatter$$$.log in the working
                // folder, so the dropped post can still be found there.
                string backup = Path.GetFullPath("chinatter$$$.log");
                Assert.Contains("after the save", File.ReadAllText(backup));
                open.FileName = backup;
                App.Answer(App.Yes, App.Yes);
                // Merging the backup adds its extra post on top, which makes 6 again.
                Click(app, "button131");
                Assert.Equal("after the save", app.Obj(7).tweets[0].text);
                Assert.Equal("6", app.Control<TextBox>("textBox9").Text);
                File.Delete(file);
            }
        }

        [Fact]
        public void TimerShowsRemainingApiCountAndResetTime()
        {
            using (var app = new App())
            {
                // Settle lets the start-up reads finish before the status box is cleared, so
                // nothing else writes to it.
                App.Settle();
                TextBox status = app.Control<TextBox>("textBox15");
                status.Text = "";
                // With autoRead off, the tick reads nothing and leaves the status box empty.
                app.Tick("mentTimer");                         // auto read off: nothing read
                Assert.Equal("", status.Text);
                Settings.Default.autoRead = 1;
                app.Tick("mentTimer");
                var xd = new XmlDocument();
                xd.LoadXml(app.Fetch("http://twitter.com/account/rate_limit_status.xml"));
                string hits = xd.SelectSingleNode("//remaining-hits").InnerText;
                // The reset time is parsed with its offset and turned into local time, as the
                // status text shows it.
                DateTime reset = DateTimeOffset.Parse(xd.SelectSingleNode("//reset-time").InnerText).LocalDateTime;
                Assert.NotEqual("150", hits);
                // The status shows the remaining hits and the reset time in the short "t" format.
                Assert.Equal("残" + hits + "API→" + reset.ToString("t"), status.Text);
            }
        }

        [Fact]
        public void PostsOverMaxDispNumMoveToDeletedListWhichIsKeptUnderMaxDelNum()
        {
            using (var app = new App())
            {
                // At most 3 posts stay shown; maxDelNum 0 limits how many moved posts the deleted
                // list keeps.
                Settings.Default.maxDispNum = 3;
                Settings.Default.maxDelNum = 0;
                Click(app, "button96");        // update column 0 (home)
                Assert.True(App.Pump(() => 3 == app.Obj(7).tweets.Count));
                // Five home posts and a limit of 3 keep 200005 to 200003 shown and move the two
                // oldest to delTweets, so its count box shows 2.
                Assert.Equal(new[] { "200002", "200001" }, app.Obj(7).delTweets.Select(t => t.id));
                Assert.Equal("2", app.Control<TextBox>("textBox10").Text);
                app.Control<TextBox>("textBox2").Text = "one more";
                Click(app, "button16");
                Click(app, "button96");
                Assert.True(App.Pump(() => "one more" == app.Obj(7).tweets[0].text));
                // Now six posts: "one more", 200005 and 200004 are shown and 200003 is moved; the
                // deleted list keeps only 200003.
                Assert.Equal(new[] { "200003" }, app.Obj(7).delTweets.Select(t => t.id));   // the older two dropped
                Assert.Equal(new[] { "3", "1" }, new[] { app.Control<TextBox>("textBox9").Text, app.Control<TextBox>("textBox10").Text });
            }
        }

        [Fact]
        public void RightClickCopiesSelection_OnlyWebLinksOpen_ClosingAsks()
        {
            using (var app = new App())
            {
                RichTextBox text = app.Control<RichTextBox>("richTextBox2");      // "link http://bit.ly/xY12 #news"
                // Characters 5 to 22 of the row are exactly the URL, 18 characters.
                text.Select(5, 18);
                // A right click copies the current selection to the clipboard; the same holds for
                // the post box below.
                App.Invoke(text, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                Assert.Equal("http://bit.ly/xY12", Clipboard.GetText());
                TextBox post = app.Control<TextBox>("textBox2");
                post.Text = "copy me please";
                post.Select(5, 2);
                App.Invoke(post, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                Assert.Equal("me", Clipboard.GetText());
                // No browser can be started here: an http link reaches Process.Start, which throws; a file link is not started.
                Assert.Throws<Win32Exception>(() => App.Invoke(text, "OnLinkClicked", new LinkClickedEventArgs("http://bit.ly/xY12")));
                // A file link is not started at all, so no exception comes out.
                Assert.Null(Record.Exception(() => App.Invoke(text, "OnLinkClicked", new LinkClickedEventArgs("file:///nonexistent-wfa1-link"))));
                // Closing asks first; answering No keeps the form open and visible.
                App.Answer(App.No);
                app.Form.Close();
                Assert.True(app.Form.Visible);
            }
        }
    }
}
