/*
 * Loads a saved XML file of TweetObj entries and either replaces the current data or merges it in,
 * then rebuilds the per-column id tables and redraws. It also holds click handlers that copy one
 * combo box's selected index into another, based on Settings.Default.dispColNum or the sender's
 * Tag, and then give focus to button2. Both load handlers follow the same order: confirm with the
 * user, back up, deserialize, rebuild or merge, redraw.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Xml;
using WindowsFormsApplication1.Properties;


namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on the explicit disposing path, never from a
            // finalizer call with false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void button130_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK) 
            {
                return;
            }
            if (MessageBox.Show("保存ファイル(" + openFileDialog1.FileName + ")を読み込みますか？\r\n\r\n" +
                "現在読み込んでいるつぶやきは全て消去されます", "確認",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // Unless the chosen file has the same name as tmpDataBackupFile, current data is saved
            // first through SaveFile(true). Only the file name is compared, so a file with that
            // name in any folder also skips the save.
            if (tmpDataBackupFile != Path.GetFileName(openFileDialog1.FileName)) SaveFile(true);
            //バックアップファイルは上書き保存しない

            Cursor.Current = Cursors.WaitCursor;
            string fileNamePath = openFileDialog1.FileName;

            XmlSerializer serializer = new XmlSerializer(typeof(TweetObj[]));
            // The stream is opened before the try block, so a missing file throws here and there
            // is nothing to close yet.
            FileStream fs = new FileStream(fileNamePath, FileMode.Open);
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // With DTD processing prohibited, a file containing a DOCTYPE makes Deserialize throw
            // instead of loading. With a null resolver, no external resource is fetched.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            try
            {
                // The whole homeObj array is replaced. If deserialization throws, the finally
                // block still closes the stream and the exception propagates.
                homeObj = (TweetObj[])serializer.Deserialize(XmlReader.Create(fs, readerSettings));
            }
            finally
            {
                fs.Close();
            }
            // Must run before the redraw, because the display relies on the rebuilt tweetHash and
            // tweetDispHash tables.
            RemakeTweetInfo();
            //検索キーワードは読み込む
            Settings.Default.srchKey1 = srchString[0] = homeObj[3].str;
            Settings.Default.srchKey2 = srchString[1] = homeObj[4].str;
            Settings.Default.srchFrom = srchString[2] = homeObj[5].str;
            Settings.Default.srchTo = srchString[3] = homeObj[6].str;
            Settings.Default.Save();
            RedrawAllColumn();
            GetNumber(0);
            envDlg.SetNumber(0, dispNumParam);
            SetNumberColor();

            Cursor.Current = Cursors.Default;
        }

        //最大200件のつぶやきまで表示する処理、前後関係あるので変更には十分注意
        private void RemakeTweetInfo() {
 
            // Only the first extrObjTop entries are rebuilt. tweetHash receives the ids of both
            // shown and deleted tweets, while tweetDispHash receives shown ids only. Indexer
            // assignment lets a repeated id simply overwrite its "1" marker.
            for (int i = 0; i < extrObjTop; i++)
            {
                homeObj[i].tweetHash.Clear();
                homeObj[i].tweetDispHash.Clear();
                for (int j = 0; j < homeObj[i].tweets.Count; j++)
                {
                    homeObj[i].tweetHash[homeObj[i].tweets[j].id] = "1";
                    homeObj[i].tweetDispHash[homeObj[i].tweets[j].id] = "1";
                }
                for (int j = 0; j < homeObj[i].delTweets.Count; j++)
                {
                    homeObj[i].tweetHash[homeObj[i].delTweets[j].id] = "1";
                }
                // Clearing the stored top id and resetting readNext to readMax makes each column
                // start again from its top.
                Settings.Default.dispTopId[i] = "";
                homeObj[i].readNext = readMax;
            }
            // Settings are saved once, after every column has been reset.
            Settings.Default.Save();
        }
        private void button131_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (MessageBox.Show("保存ファイル(" + openFileDialog1.FileName + ")をマージしますか？\r\n\r\n"
               , "確認",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            if (tmpDataBackupFile != Path.GetFileName(openFileDialog1.FileName)) SaveFile(true);
            //バックアップファイルは上書き保存しない

            Cursor.Current = Cursors.WaitCursor;
            string fileNamePath = openFileDialog1.FileName;

            XmlSerializer serializer = new XmlSerializer(typeof(TweetObj[]));
            FileStream fs = new FileStream(fileNamePath, FileMode.Open);
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            try
            {
                // Loads into mergeObj and leaves homeObj untouched; MergeReadFileTweet then
                // combines the two.
                mergeObj = (TweetObj[])serializer.Deserialize(XmlReader.Create(fs, readerSettings));
            }
            finally
            {
                fs.Close();
            }
            MergeReadFileTweet();
            //検索キーワードは読み込まない
            RedrawAllColumn();
            GetNumber(0);
            envDlg.SetNumber(0, dispNumParam);
            SetNumberColor();

            Cursor.Current = Cursors.Default;
        }
        private void label3_Click(object sender, EventArgs e)
        {
            // With dispColNum 0, or any value other than 1, nothing is copied; only focus moves.
            if (0 == Properties.Settings.Default.dispColNum)
            {
            }
            else if (1 == Properties.Settings.Default.dispColNum) comboBox2.SelectedIndex = comboBox5.SelectedIndex;
            //2段の場合は別のダイアログを開いたりするので、ここでは切り替えない
            button2.Focus();
        }
        private void panel34_Click(object sender, EventArgs e)
        {
            if (0 == Properties.Settings.Default.dispColNum)
            {
            }
            else if (1 == Properties.Settings.Default.dispColNum) comboBox2.SelectedIndex = comboBox5.SelectedIndex;
            //2段の場合は別のダイアログを開いたりするので、ここでは切り替えない
            button2.Focus();
        }
        private void label5_Click(object sender, EventArgs e)
        {
            // With dispColNum 1, comboBox4 takes comboBox5's index. Any other value copies
            // comboBox4 into comboBox2 instead, for example dispColNum 2 gives comboBox2 the index
            // of comboBox4.
            if (1 == Properties.Settings.Default.dispColNum) comboBox4.SelectedIndex = comboBox5.SelectedIndex;
            else comboBox2.SelectedIndex = comboBox4.SelectedIndex;
            button2.Focus();
        }
        private void panel33_Click(object sender, EventArgs e)
        {
            if (1 == Properties.Settings.Default.dispColNum) comboBox4.SelectedIndex = comboBox5.SelectedIndex;
            else comboBox2.SelectedIndex = comboBox4.SelectedIndex;
            button2.Focus();
        }
        private void label6_Click(object sender, EventArgs e)
        {
            // Unlike the handlers above, this copy does not depend on dispColNum.
            comboBox2.SelectedIndex = comboBox5.SelectedIndex;
            button2.Focus();
        }
        private void panel32_Click(object sender, EventArgs e)
        {
            comboBox2.SelectedIndex = comboBox5.SelectedIndex;
            button2.Focus();
        }
        private void textBox9_Click(object sender, EventArgs e)
        {
            // The Tag picks the source box. A null Tag converts to 0, and non-numeric text throws
            // FormatException. Tag 0 or any value above 2 only moves focus.
            int i = Convert.ToInt32(((TextBox)sender).Tag, System.Globalization.CultureInfo.CurrentCulture);
            if (0 == i)
            {
            }
            else if (1 == i)
            {
                comboBox2.SelectedIndex = comboBox4.SelectedIndex;
            }
            else if (2 == i)
            {
                comboBox2.SelectedIndex = comboBox5.SelectedIndex;
            }
            button2.Focus();
        }
    }
}
