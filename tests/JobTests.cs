using System;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    /// <summary>One short test a job, through Form1 as Program joins it, against the stand-in.</summary>
    public class JobTests
    {
        [Fact]
        public void StartShowsTimelinesInThreeColumns()
        {
            using (var app = new App())
            {
                Assert.True(App.Pump(() => 0 < app.Obj(0).tweets.Count && 0 < app.Obj(1).tweets.Count));
                Assert.Equal("200005", app.Obj(7).tweets[0].id);
                Assert.Equal("ﾀｲﾑﾗｲﾝ", app.Control<ComboBox>("comboBox2").Text);
                Assert.Equal("link http://bit.ly/xY12 #news", app.Control<RichTextBox>("richTextBox2").Text);
                Assert.Contains("taro", app.Control<RichTextBox>("richTextBox1").Text);
                Assert.Contains("see you tomorrow", app.Control<RichTextBox>("richTextBox57").Text);
            }
        }
    }
}
