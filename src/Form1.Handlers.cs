/*
 * Handles the main form's events and settings for a set of post collections held in the shared
 * homeObj array. Slots 3 to 6 hold keyword search results, indexed as 3 plus the search number,
 * and slot extrObjTop holds the results of filtering another slot. Button, combo box, radio button
 * and timer events lead into SearchNew, ExtracNew and ChangeDispDataInCol, and these end in
 * DispColumn, DispObjData or RedrawAllColumn. Setting a column combo box's SelectedIndex in code
 * fires its change handler again unless onHomeLoad is nonzero. Choices persist through
 * Properties.Settings.Default, and the settings dialog opened by button93 reads them in and writes
 * them back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fixed width used as an early MinimumSize in the three-column layout, which the next line
        /// then replaces.
        /// </summary>
        private const int home_max_width = 1790;
        /// <summary>
        /// Value that SearchNew and ChangeDispDataInCol write into a slot's readNext when that slot
        /// starts fresh.
        /// </summary>
        private const int readMax = 200;
        /// <summary>
        /// Index of the homeObj slot that ExtracNew empties and then fills with matching posts.
        /// </summary>
        private const int extrObjTop = 17;
        /// <summary>
        /// The last time string applied by the settings dialog, so SearchAtTime runs again only
        /// when the string or column changes.
        /// </summary>
        private string srchDateTimeStr = "";
        /// <summary>
        /// Last pointer position over panel1, updated on every mouse move.
        /// </summary>
        private int mouse_pos_x = 0;
        private int mouse_pos_y = 0;
        private Button button2;
        private TextBox textBox2;
        private Button button16;
        private TextBox textBox3;
        private VScrollBar beriScrlBar;
        private VScrollBar homeScrlBar;
        private Panel panel19;
        private TextBox textBox6;
        private VScrollBar srchScrlBar;
        private TextBox textBox7;
        private Button button83;
        private RadioButton radioButton4;
        private RadioButton radioButton8;
        private RadioButton radioButton7;
        private RadioButton radioButton6;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private ComboBox comboBox5;
        private TextBox longUrlText;
        private GroupBox groupBox9;
        private SaveFileDialog saveFileDialog1;
        private TextBox textBox15;
        private TextBox textBox9;
        private Label label8;

        /// <summary>
        /// Returns true when the post date, in the sender's fixed format or RFC 1123, converted to
        /// local time and printed in the current culture, contains dateTimeStr. ParseExact throws
        /// FormatException on a date that fits neither mask. An empty dateTimeStr always matches,
        /// because IndexOf of an empty string returns 0.
        /// </summary>
        public Boolean CheckAtTime(string at_time, string dateTimeStr)
        {
            if (null == at_time) return (false);
            String[] masks = { "ddd MMM d HH':'mm':'ss zzz yyyy", "r",
                               "ddd, d MMM yyyy HH':'mm':'ss zzz", "r" };
            DateTime dt = DateTime.ParseExact(at_time, masks, System.Globalization.DateTimeFormatInfo.InvariantInfo,
                                         System.Globalization.DateTimeStyles.None);
            String local_str = dt.ToLocalTime().ToString();
            if (-1 != local_str.IndexOf(dateTimeStr))
            {
                return (true);
            }
            return (false);
        }
        /// <summary>
        /// Scans the column's slot from index 0 upward and shows the first post whose date matches.
        /// The display position counts from the end of the list. For example, with 10 posts and the
        /// first match at i = 3, DispColumn gets position 6. It shows nothing when no post matches.
        /// </summary>
        public void SearchAtTime(int col, string dateTimeStr)
        {
            int idx = GetColObj(col);
            for (int i = 0; i < homeObj[idx].tweets.Count; i++)
            {
                if (false == CheckAtTime(homeObj[idx].tweets[i].date, dateTimeStr)) continue;
                DispColumn(true, col, homeObj[idx].tweets.Count - 1 - i, idx);
                return;
            }
        }
        /// <summary>
        /// Rebuilds the extraction slot from one source slot. The slot's lists, hashes and
        /// positions are cleared first, so old results never mix with new ones.
        /// </summary>
        public void ExtracNew(int srchComboIdx, string str, int extracType, int srchMode)
        {
            homeObj[extrObjTop].tweets.Clear();
            homeObj[extrObjTop].delTweets.Clear();
            homeObj[extrObjTop].tweetHash.Clear();
            homeObj[extrObjTop].tweetDispHash.Clear();
            homeObj[extrObjTop].prevDispPos =
            homeObj[extrObjTop].topIdx = 0;

            // An empty search string or a mode of 0 leaves the extraction column shown empty.
            if (0 == str.Length || 0 == srchMode)
            {
                DispObjData(true, 0, extrObjTop);
                return;
            }
            // The text test upper-cases both sides, so it ignores case. The screen name and source
            // tests use the raw string, so they are case-sensitive.
            int srcObjNo = GetSelObjInExtraComboBox(srchComboIdx);
            string srchString = str.ToUpper();
            // extracType 1 searches the live list, and any other value searches the deleted-post
            // list. Matches from either land in the extraction slot's live list.
            if (1 == extracType)
            {
                for (int i = 0; i < homeObj[srcObjNo].tweets.Count; i++)
                {
                    // srchMode is a bit mask in which 1 tests text, 2 tests screen name and 4
                    // tests source, and a post is kept if any chosen test hits. For example, mode
                    // 5 keeps a post when its text or its source contains the string.
                    if ((((1 & srchMode) != 0) && (-1 != homeObj[srcObjNo].tweets[i].text.ToUpper().IndexOf(srchString))) ||
                        (((2 & srchMode) != 0) && (-1 != homeObj[srcObjNo].tweets[i].user.scr_name.IndexOf(str))) ||
                        (((4 & srchMode) != 0) && (-1 != homeObj[srcObjNo].tweets[i].source.IndexOf(str))))
                    {
                        homeObj[extrObjTop].tweets.Add(homeObj[srcObjNo].tweets[i]);
                    }
                }
            }
            else
            {
                for (int i = 0; i < homeObj[srcObjNo].delTweets.Count; i++)
                {
                    if ((((1 & srchMode) != 0) && (-1 != homeObj[srcObjNo].delTweets[i].text.ToUpper().IndexOf(srchString))) ||
                        (((2 & srchMode) != 0) && (-1 != homeObj[srcObjNo].delTweets[i].user.scr_name.IndexOf(str))) ||
                        (((4 & srchMode) != 0) && (-1 != homeObj[srcObjNo].delTweets[i].source.IndexOf(str))))
                    {
                        homeObj[extrObjTop].tweets.Add(homeObj[srcObjNo].delTweets[i]);
                    }
                }
            }
            if (0 != homeObj[extrObjTop].tweets.Count)
            {
                CheckMaxRevTweet(homeObj[extrObjTop].tweets.Count - 1, extrObjTop);
            }
            // Switches the column that the settings name for extraction to the extraction entry.
            // That change fires the combo box handler and ChangeDispDataInCol when onHomeLoad is
            // 0.
            int extrCol = envDlg.GetExtracDispCol();
            if (0 == extrCol) comboBox2.SelectedIndex = (int)ComboList.extrac;
            else if (1 == extrCol) comboBox4.SelectedIndex = (int)ComboList.extrac;
            else if (2 == extrCol) comboBox5.SelectedIndex = (int)ComboList.extrac;
            DispObjData(true, 0, extrObjTop);
        }
        /// <summary>
        /// Runs search number selIdx into slot 3 + selIdx and always restarts its read state with
        /// readFirst and readMax. The settings dialog passes 3 here, so slot 6 is reached too.
        /// </summary>
        public void SearchNew(int selIdx, string str)
        {
            homeObj[3 + selIdx].readFirst = true;
            homeObj[3 + selIdx].readNext = readMax;
            // Old results are kept only when the same non-empty string is searched again. A new
            // string or an empty one wipes the slot, forgets its saved top id and saves the
            // settings at once.
            if (0 == str.Length ||
                srchString[selIdx] != str)
            {
                homeObj[3 + selIdx].tweets.Clear();
                homeObj[3 + selIdx].delTweets.Clear();
                homeObj[3 + selIdx].tweetHash.Clear();
                homeObj[3 + selIdx].tweetDispHash.Clear();
                homeObj[3 + selIdx].prevDispPos =
                homeObj[3 + selIdx].topIdx = 0;
                srchString[selIdx] = str;
                Properties.Settings.Default.dispTopId[3 + selIdx] = "";
                Properties.Settings.Default.Save();
            }
            // With an empty string the slot stays cleared and nothing is read.
            if (0 != str.Length) ReadSrchData(selIdx, str);
            RedrawAllColumn();
        }
        private void button83_Click(object sender, EventArgs e)
        {
            // Only the checked radio button chooses the search slot. If none of the three is
            // checked, the text is not searched.
            if (radioButton6.Checked) SearchNew(0, textBox7.Text);
            else if (radioButton7.Checked) SearchNew(1, textBox7.Text);
            else if (radioButton8.Checked) SearchNew(2, textBox7.Text);
            RedrawAllColumn();
        }
        private void textBox7_KeyPress(System.Object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, so pressing Enter in the search box acts like button83.
            if (e.KeyChar == (char)13)
            {
                if (radioButton6.Checked) SearchNew(0, textBox7.Text);
                else if (radioButton7.Checked) SearchNew(1, textBox7.Text);
                else if (radioButton8.Checked) SearchNew(2, textBox7.Text);
                RedrawAllColumn();
            }
        }
        private void radioButton3_Click(System.Object sender, EventArgs e)
        {
        }
        private void radioButton4_Click(System.Object sender, EventArgs e)
        {
        }
        private void radioButton5_Click(System.Object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Keeps favoriteHash in step with the server. It adds with a dummy value only when the id
        /// is absent, and removes only when the id is present, so repeated calls are harmless.
        /// </summary>
        private void CtrlFavoriteTable(bool add, string statusId)
        {
            if (add == true)
            {
                if (false == CheckFavorite(statusId)) favoriteHash[statusId] = "1";
            }
            else
            {
                if (true == CheckFavorite(statusId))
                    favoriteHash.Remove(statusId);
            }
        }
        private void checkBox28_Click(object sender, EventArgs e)
        {
            // The check box Tag encodes column and row. Below 100 is column 0. From 100 to 199 is
            // column 1, row Tag - 100. From 200 to 299 is column 2, row Tag - 200. For
            // example, Tag 205 is column 2, row 5. Tags of 300 or more fall through to column 0
            // with the row unchanged.
            int idx = Convert.ToInt32(((CheckBox)sender).Tag);
            int screenTop;
            int col = 0;
            if (100 > idx) col = 0;
            else if (200 > idx) { col = 1; idx -= 100; }
            else if (300 > idx) { col = 2; idx -= 200; }
            int col_obj = GetColObj(col);
            try
            {
                // Converts the on-screen row to a list index. For example, with 50 posts and
                // topIdx 10, screenTop is 39, so row 2 is tweets[41].
                screenTop = homeObj[col_obj].tweets.Count - 1 - homeObj[col_obj].topIdx;
                if (((CheckBox)sender).Checked)
                {
                    // The server call comes first, so the local favourite table is only updated if
                    // it does not throw. On any exception, including an out-of-range row, the box
                    // goes back and an error is shown.
                    oauth.SetFavorite(homeObj[col_obj].tweets[screenTop + idx].id);
                    CtrlFavoriteTable(true, homeObj[col_obj].tweets[screenTop + idx].id);
                }
                else
                {
                    oauth.ClearFavorite(homeObj[col_obj].tweets[screenTop + idx].id);
                    CtrlFavoriteTable(false, homeObj[col_obj].tweets[screenTop + idx].id);
                }
                RedrawAllColumn();
            }
            catch
            {
                ((CheckBox)sender).Checked = !((CheckBox)sender).Checked;
                MessageBox.Show("お気に入りの変更に失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows the column from position Count - 1. An empty column is left as it is.
        /// </summary>
        private void JumpTop(int col)
        {
            int idx = GetColObj(col);
            if (0 != homeObj[idx].tweets.Count)
            {
                int topIdx = homeObj[idx].tweets.Count - 1;
                DispColumn(true, col, topIdx, idx);
            }
        }
        private void button84_Click(object sender, EventArgs e)
        {
            JumpTop(0);
        }
        private void button86_Click(object sender, EventArgs e)
        {
            JumpTop(1);
        }
        private void button88_Click(object sender, EventArgs e)
        {
            JumpTop(2);
        }
        /// <summary>
        /// The start position is Count - 1 minus what CheckMaxRevTweet returns for the last index.
        /// For example, 300 posts and a result of 99 give 200.
        /// </summary>
        private void JumpButtom(int col)
        {
            int idx = GetColObj(col);
            if (0 != homeObj[idx].tweets.Count)
            {
                int topIdx = homeObj[idx].tweets.Count - 1 - CheckMaxRevTweet(homeObj[idx].tweets.Count - 1, idx);
                DispColumn(true, col, topIdx, idx);
            }
        }
        private void button85_Click(object sender, EventArgs e)
        {
            JumpButtom(0);
        }
        private void button87_Click(object sender, EventArgs e)
        {
            JumpButtom(1);
        }
        private void button89_Click(object sender, EventArgs e)
        {
            JumpButtom(2);
        }
        /// <summary>
        /// Goes back to the stored prevDispPos only when it is inside 0 to Count - 1. Otherwise the
        /// click does nothing, as after a slot has been cleared.
        /// </summary>
        private void DispPrevLine(int col)
        {
            int idx = GetColObj(col);
            if (0 <= homeObj[idx].prevDispPos &&
                homeObj[idx].tweets.Count > homeObj[idx].prevDispPos)
                DispColumn(true, col, homeObj[idx].prevDispPos, idx);
        }
        private void button90_Click(object sender, EventArgs e)
        {
            DispPrevLine(0);
        }
        private void button91_Click(object sender, EventArgs e)
        {
            DispPrevLine(1);
        }
        private void button92_Click(object sender, EventArgs e)
        {
            DispPrevLine(2);
        }
        /// <summary>
        /// CheckedChanged fires on check and on uncheck alike. Each handler turns on radioButton4
        /// and the search controls, and then shows the slot from its saved topIdx.
        /// </summary>
        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            radioButton4.Checked = true;
            button83.Enabled = true;
            textBox7.Enabled = true;
            int selIdx = 0;
            DispSrch(true, selIdx, homeObj[3 + selIdx].topIdx);
        }
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            radioButton4.Checked = true;
            button83.Enabled = true;
            textBox7.Enabled = true;
            int selIdx = 1;
            DispSrch(true, selIdx, homeObj[3 + selIdx].topIdx);
        }
        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            radioButton4.Checked = true;
            button83.Enabled = true;
            textBox7.Enabled = true;
            int selIdx = 2;
            DispSrch(true, selIdx, homeObj[3 + selIdx].topIdx);
        }
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            mouse_pos_x = e.Location.X;
            mouse_pos_y = e.Location.Y;
        }
        private void richTextBox2_DoubleClick(object sender, EventArgs e)
        {
        }
        private void richTextBox2_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Only absolute http or https links are passed to the shell. Other schemes and relative
        /// text are ignored.
        /// </summary>
        private void richTextBox2_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Uri uri;
            if (Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }
        /// <summary>
        /// Lays out the form for index 0, 1 or anything else, and stores the chosen count in
        /// dispColNum without saving it. Input controls move to fixed pixel positions. Width is
        /// pinned to the right edge of the last visible column's scroll bar plus a margin. Height
        /// may range from 349 plus panel19's height plus 50 up to 2000.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 == comboBox3.SelectedIndex)
            {
                Properties.Settings.Default.dispColNum = 0;
                textBox2.Width = 496;
                textBox3.Left = 497;
                textBox3.Top = 2;
                button16.Left = 497 + 48;
                button16.Top = 0;
                groupBox9.Visible = false;
                textBox15.Left = 497;
                textBox15.Top = 24;
                label8.Left = 497;
                label8.Top = 50;
                textBox9.Left = 497 + 53;
                textBox9.Top = 45;

                this.MinimumSize = new System.Drawing.Size(homeScrlBar.Left + homeScrlBar.Width + 8, 349 + panel19.Height + 50);
                this.MaximumSize = new System.Drawing.Size(homeScrlBar.Left + homeScrlBar.Width + 8, 2000);

            }
            else if (1 == comboBox3.SelectedIndex)
            {
                Properties.Settings.Default.dispColNum = 1;
                textBox2.Width = 637;
                textBox3.Left = 597 - 52;
                textBox3.Top = 33;
                button16.Left = 597 - 4;
                button16.Top = 33;
                textBox6.Left = 646;
                textBox6.Top = 12;
                groupBox9.Visible = true;
                textBox15.Left = 646;
                textBox15.Top = 46;
                label8.Left = 650 + 100;
                label8.Top = 52;
                textBox9.Left = 703 + 100;
                textBox9.Top = 47;

                this.MinimumSize = new System.Drawing.Size(beriScrlBar.Left + beriScrlBar.Width + 8, 349 + panel19.Height + 50);
                this.MaximumSize = new System.Drawing.Size(beriScrlBar.Left + beriScrlBar.Width + 8, 2000);
            }
            else
            {
                Properties.Settings.Default.dispColNum = 2;
                textBox2.Width = 637;
                textBox3.Left = 597 - 52;
                textBox3.Top = 33;
                button16.Left = 597 - 4;
                button16.Top = 33;
                textBox6.Left = 646;
                textBox6.Top = 12;
                groupBox9.Visible = true;
                textBox15.Left = 646;
                textBox15.Top = 46;
                label8.Left = 650 + 100;
                label8.Top = 52;
                textBox9.Left = 703 + 100;
                textBox9.Top = 47;

                this.MinimumSize = new System.Drawing.Size(home_max_width, 349 + panel19.Height + 50);
                this.MinimumSize = new System.Drawing.Size(srchScrlBar.Left + srchScrlBar.Width + 10, 349 + panel19.Height + 50);
                this.MaximumSize = new System.Drawing.Size(srchScrlBar.Left + srchScrlBar.Width + 10, 2000);
            }
            // Refreshes the counts for all three columns after each layout change, whichever count
            // was chosen.
            DispDataNum(0, GetColObj(0));
            DispDataNum(1, GetColObj(1));
            DispDataNum(2, GetColObj(2));
            button2.Focus();
        }
        /// <summary>
        /// Stores comboSel as column col's content. If another column already shows that content,
        /// that column is given col's old content, so the two columns swap. For example, column 0
        /// shows A and column 1 shows B, and the user picks B in column 0. chgCol becomes 1, old is
        /// A, col1Sel becomes B, and comboBox4 is set to A. Its handler then finds A in no other
        /// column and ends the chain.
        /// </summary>
        private void ChangeDispDataInCol(int col, int comboSel)
        {
            int idx = GetColObj(col);
            int chgCol = -1;
            int old = 0;
            // Choosing the empty entry changes no other column and keeps readNext.
            if ((int)ComboList.non == comboSel)
            {
            }
            else if ((col != 0) && (comboSel == Properties.Settings.Default.col1Sel))
            {
                chgCol = 0;
            }
            else if ((col != 1) && (comboSel == Properties.Settings.Default.col2Sel))
            {
                chgCol = 1;
            }
            else if ((col != 2) && (comboSel == Properties.Settings.Default.col3Sel))
            {
                chgCol = 2;
            }
            else
            {
                // Content not shown in any other column restarts its read count at readMax.
                homeObj[idx].readNext = readMax;
            }
            if (0 == col)
            {
                old = Properties.Settings.Default.col1Sel;
                Properties.Settings.Default.col1Sel = comboSel;
            }
            else if (1 == col)
            {
                old = Properties.Settings.Default.col2Sel;
                Properties.Settings.Default.col2Sel = comboSel;
            }
            else if (2 == col)
            {
                old = Properties.Settings.Default.col3Sel;
                Properties.Settings.Default.col3Sel = comboSel;
            }
            // The old column's combo box is reset only after this column is stored and drawn. The
            // handler that then runs sees the new selection and does not swap back.
            DispColumn(true, col, homeObj[idx].topIdx, idx);
            if (0 == chgCol) comboBox2.SelectedIndex = old;
            else if (1 == chgCol) comboBox4.SelectedIndex = old;
            else if (2 == chgCol) comboBox5.SelectedIndex = old;
            DispClearReadDataNum();
            SetNumberColor();
            button2.Focus();
        }
        /// <summary>
        /// The TextBox Tag holds a combo index. The settings decide which column's combo box
        /// receives it, and an index past the list's end is ignored.
        /// </summary>
        private void dialog_ButtonClicked(object sender, EventArgs e)
        {
            int colObjSel = Convert.ToInt32(((TextBox)sender).Tag);
            int selMode = envDlg.GetDispColOnNumClick();
            if (0 == selMode)
            {
                if (comboBox2.Items.Count > colObjSel)
                {
                    comboBox2.SelectedIndex = colObjSel;
                }
            }
            else if (1 == selMode)
            {
                if (comboBox4.Items.Count > colObjSel)
                {
                    comboBox4.SelectedIndex = colObjSel;
                }
            }
            else if (2 == selMode)
            {
                if (comboBox5.Items.Count > colObjSel)
                {
                    comboBox5.SelectedIndex = colObjSel;
                }
            }
            SetNumberColor();
        }
        /// <summary>
        /// Combo box changes made while onHomeLoad is nonzero do not reach ChangeDispDataInCol.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 == onHomeLoad)
                ChangeDispDataInCol(0, comboBox2.SelectedIndex);
        }
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 == onHomeLoad)
                ChangeDispDataInCol(1, comboBox4.SelectedIndex);
        }
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 == onHomeLoad)
                ChangeDispDataInCol(2, comboBox5.SelectedIndex);
        }
        /// <summary>
        /// Copies counts into dispNumParam in a fixed order. Entry 0 comes from slot 7, entries 1
        /// and 2 from mentions and direct messages, entries 3 to 6 from slots 3 to 6, and entries 7
        /// to 15 from slots 8 to 16. readNext is copied only when readFlag is nonzero.
        /// </summary>
        public void GetNumber(int readFlag)
        {
            dispNumParam.dispNum[0] = homeObj[7].tweets.Count;
            dispNumParam.dispNum[1] = homeObj[(int)OBJ_TYPE.MENTIONS].tweets.Count;
            dispNumParam.dispNum[2] = homeObj[(int)OBJ_TYPE.DIRECT].tweets.Count;
            dispNumParam.dispNum[3] = homeObj[3].tweets.Count;
            dispNumParam.dispNum[4] = homeObj[4].tweets.Count;
            dispNumParam.dispNum[5] = homeObj[5].tweets.Count;
            dispNumParam.dispNum[6] = homeObj[6].tweets.Count;
            dispNumParam.dispNum[7] = homeObj[8].tweets.Count;
            dispNumParam.dispNum[8] = homeObj[9].tweets.Count;
            dispNumParam.dispNum[9] = homeObj[10].tweets.Count;
            dispNumParam.dispNum[10] = homeObj[11].tweets.Count;
            dispNumParam.dispNum[11] = homeObj[12].tweets.Count;
            dispNumParam.dispNum[12] = homeObj[13].tweets.Count;
            dispNumParam.dispNum[13] = homeObj[14].tweets.Count;
            dispNumParam.dispNum[14] = homeObj[15].tweets.Count;
            dispNumParam.dispNum[15] = homeObj[16].tweets.Count;
            dispNumParam.delNum[0] = homeObj[7].delTweets.Count;
            dispNumParam.delNum[1] = homeObj[(int)OBJ_TYPE.MENTIONS].delTweets.Count;
            dispNumParam.delNum[2] = homeObj[(int)OBJ_TYPE.DIRECT].delTweets.Count;
            dispNumParam.delNum[3] = homeObj[3].delTweets.Count;
            dispNumParam.delNum[4] = homeObj[4].delTweets.Count;
            dispNumParam.delNum[5] = homeObj[5].delTweets.Count;
            dispNumParam.delNum[6] = homeObj[6].delTweets.Count;
            dispNumParam.delNum[7] = homeObj[8].delTweets.Count;
            dispNumParam.delNum[8] = homeObj[9].delTweets.Count;
            dispNumParam.delNum[9] = homeObj[10].delTweets.Count;
            dispNumParam.delNum[10] = homeObj[11].delTweets.Count;
            dispNumParam.delNum[11] = homeObj[12].delTweets.Count;
            dispNumParam.delNum[12] = homeObj[13].delTweets.Count;
            dispNumParam.delNum[13] = homeObj[14].delTweets.Count;
            dispNumParam.delNum[14] = homeObj[15].delTweets.Count;
            dispNumParam.delNum[15] = homeObj[16].delTweets.Count;
            if (0 != readFlag)
            {
                dispNumParam.readNext[0] = homeObj[7].readNext;
                dispNumParam.readNext[1] = homeObj[(int)OBJ_TYPE.MENTIONS].readNext;
                dispNumParam.readNext[2] = homeObj[(int)OBJ_TYPE.DIRECT].readNext;
                dispNumParam.readNext[3] = homeObj[3].readNext;
                dispNumParam.readNext[4] = homeObj[4].readNext;
                dispNumParam.readNext[5] = homeObj[5].readNext;
                dispNumParam.readNext[6] = homeObj[6].readNext;
                dispNumParam.readNext[7] = homeObj[8].readNext;
                dispNumParam.readNext[8] = homeObj[9].readNext;
                dispNumParam.readNext[9] = homeObj[10].readNext;
                dispNumParam.readNext[10] = homeObj[11].readNext;
                dispNumParam.readNext[11] = homeObj[12].readNext;
                dispNumParam.readNext[12] = homeObj[13].readNext;
                dispNumParam.readNext[13] = homeObj[14].readNext;
                dispNumParam.readNext[14] = homeObj[15].readNext;
                dispNumParam.readNext[15] = homeObj[16].readNext;
            }
        }
        /// <summary>
        /// Writes readNext back in the same order that GetNumber uses, so the two must change
        /// together.
        /// </summary>
        public void SetNumber(DispNumParam dispNum)
        {
            homeObj[7].readNext = dispNum.readNext[0];
            homeObj[(int)OBJ_TYPE.MENTIONS].readNext = dispNum.readNext[1];
            homeObj[(int)OBJ_TYPE.DIRECT].readNext = dispNum.readNext[2];
            homeObj[3].readNext = dispNum.readNext[3];
            homeObj[4].readNext = dispNum.readNext[4];
            homeObj[5].readNext = dispNum.readNext[5];
            homeObj[6].readNext = dispNum.readNext[6];
            homeObj[8].readNext = dispNum.readNext[7];
            homeObj[9].readNext = dispNum.readNext[8];
            homeObj[10].readNext = dispNum.readNext[9];
            homeObj[11].readNext = dispNum.readNext[10];
            homeObj[12].readNext = dispNum.readNext[11];
            homeObj[13].readNext = dispNum.readNext[12];
            homeObj[14].readNext = dispNum.readNext[13];
            homeObj[15].readNext = dispNum.readNext[14];
            homeObj[16].readNext = dispNum.readNext[15];
        }
        /// <summary>
        /// Centres the dialog over the form. The offset is clamped at 0, so a dialog larger than
        /// the form aligns with its top-left corner.
        /// </summary>
        private void button93_Click(object sender, EventArgs e)
        {
            envDlg.Left = Left + Math.Max(0, Width - envDlg.Width) / 2;
            envDlg.Top = Top + Math.Max(0, Height - envDlg.Height) / 2;
            envDlg.SetKeyword1String(srchString[0]);
            envDlg.SetKeyword2String(srchString[1]);
            envDlg.SetFromString(srchString[2]);
            envDlg.SetToString(srchString[3]);
            envDlg.SetExtracComboIdx(extracComboIdx);
            envDlg.SetExtracStr(Properties.Settings.Default.extrString);
            envDlg.SetExtracType(Properties.Settings.Default.extrType);
            envDlg.SetReadReplyFlag(Properties.Settings.Default.readReplyFlag);
            envDlg.SetReadReplyInDispFlag(Properties.Settings.Default.dispReplyFlag);
            envDlg.SetPassword(Properties.Settings.Default.restorePasswd);
            envDlg.SetFontSize(Properties.Settings.Default.fontSize);
            envDlg.SetAutoRead(Properties.Settings.Default.autoRead);
            GetNumber(1);
            // GetNumber(1) fills readNext as well, so the dialog shows and edits the current read
            // counts.
            envDlg.SetNumber(1, dispNumParam);
            SetNumberColor();
            envDlg.SetCliName(Properties.Settings.Default.cliName);
            envDlg.SetDelSameTweet(Properties.Settings.Default.delSameTweet);
            envDlg.SetDispThumb(Properties.Settings.Default.dispThumb);
            envDlg.SetDispReply(Properties.Settings.Default.dispReply);
            envDlg.SetDelDataMax(Properties.Settings.Default.maxDelNum);
            envDlg.SetDispDataMax(Properties.Settings.Default.maxDispNum);
            envDlg.SetAutoAllRead(Properties.Settings.Default.autoAllRead);
            envDlg.SetDispColOnNumClick(Properties.Settings.Default.dispColOnNumClick);
            // Cancelling returns before anything is changed or saved.
            if (DialogResult.OK != envDlg.ShowDialog()) return;
            // Each search reruns only when its string changed, so an unchanged search keeps its
            // posts.
            if (srchString[0] != envDlg.GetKeyword1String())
            {
                SearchNew(0, envDlg.GetKeyword1String());
                Properties.Settings.Default.srchKey1 = envDlg.GetKeyword1String();
            }
            if (srchString[1] != envDlg.GetKeyword2String())
            {
                SearchNew(1, envDlg.GetKeyword2String());
                Properties.Settings.Default.srchKey2 = envDlg.GetKeyword2String();
            }
            if (srchString[2] != envDlg.GetFromString())
            {
                SearchNew(2, envDlg.GetFromString());
                Properties.Settings.Default.srchFrom = envDlg.GetFromString();
            }
            if (srchString[3] != envDlg.GetToString())
            {
                SearchNew(3, envDlg.GetToString());
                Properties.Settings.Default.srchTo = envDlg.GetToString();
            }
            // The extraction is always rebuilt on OK, even when nothing about it changed.
            extracMode = envDlg.GetExtracSrchMode();
            ExtracNew(envDlg.GetExtracComboIdx(), envDlg.GetExtracStr(), envDlg.GetExtracType(), extracMode);
            extracComboIdx = envDlg.GetExtracComboIdx();
            Properties.Settings.Default.extrString = envDlg.GetExtracStr();
            Properties.Settings.Default.extrType = envDlg.GetExtracType();
            // The comparison uses GetSrchDateTimeStr(1), while the stored value and the search use
            // GetSrchDateTimeStr(0).
            if (srchDateTimeStr != envDlg.GetSrchDateTimeStr(1) ||
                srchDateTimeCol != envDlg.GetSrchDateTimeCol())
            {
                SearchAtTime(envDlg.GetSrchDateTimeCol(), envDlg.GetSrchDateTimeStr(0));
                srchDateTimeStr = envDlg.GetSrchDateTimeStr(0);
                srchDateTimeCol = envDlg.GetSrchDateTimeCol();
            }
            Properties.Settings.Default.readReplyFlag = envDlg.GetReadReply();
            Properties.Settings.Default.dispReplyFlag = envDlg.GetReadReplyInDispFlag();
            Properties.Settings.Default.restorePasswd = envDlg.GetPassword();
            Properties.Settings.Default.fontSize = envDlg.GetFontSize();
            Properties.Settings.Default.autoRead = envDlg.GetAutoRead();
            SetTweetFontSize();
            // Applies the read counts edited in the dialog through the same order that GetNumber
            // uses.
            SetNumber(envDlg.GetNumber());
            SetNumberColor();
            Properties.Settings.Default.delSameTweet = envDlg.GetDelSameTweet();
            Properties.Settings.Default.dispThumb = envDlg.GetDispThumb();
            Properties.Settings.Default.dispReply = envDlg.GetDispReply();
            Properties.Settings.Default.maxDelNum = envDlg.GetDelDataMax();
            Properties.Settings.Default.maxDispNum = envDlg.GetDispDataMax();
            Properties.Settings.Default.autoAllRead = envDlg.GetAutoAllRead();
            Properties.Settings.Default.dispColOnNumClick = envDlg.GetDispColOnNumClick();
            Properties.Settings.Default.cliName = envDlg.GetCliName();
            // Every value is written before this one Save, including the search keys set above
            // after SearchNew's own save.
            Properties.Settings.Default.Save();
        }
        public void SetSearchString(string str)
        {
            textBox7.Text = str;
        }
        /// <summary>
        /// Inserts the result for longUrlText at the caret, followed by a space. Setting
        /// SelectionLength to 0 first makes SelectedText insert instead of replacing a selection.
        /// </summary>
        private void button94_Click(object sender, EventArgs e)
        {
            if (0 != longUrlText.Text.Length)
            {
                textBox2.SelectionLength = 0;
                textBox2.SelectedText = tweetApi.GetShortenExpandUrl(longUrlText.Text) + " ";
                textBox2.Focus();
            }
            else
            {
                this.Focus();
            }
        }
        /// <summary>
        /// Each click clears only one field after a confirmation: the URL field if it has text, and
        /// otherwise the post text.
        /// </summary>
        private void button95_Click(object sender, EventArgs e)
        {
            DialogResult r;
            if (0 != longUrlText.Text.Length)
            {
                r = MessageBox.Show("短縮用ＵＲＬをクリアしますか？", "ＵＲＬクリア？",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (r == DialogResult.No) return;
                longUrlText.Clear();
            }
            else if (0 != textBox2.Text.Length)
            {
                r = MessageBox.Show("投稿用ツイートをクリアしますか？", "ツイートクリア？",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (r == DialogResult.No) return;
                textBox2.Clear();
            }
            this.Focus();
        }
        /// <summary>
        /// Settings are saved even when the user answers No and closing is cancelled.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("終了しますか？", "確認",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
            Properties.Settings.Default.Save();
        }
        private void mentTimer_Tick(object sender, EventArgs e)
        {
            // An autoRead value of 0 turns off the timer's reads.
            if (0 == Properties.Settings.Default.autoRead) return;
            ReadRestApiNum();
        }
        private void button96_Click(object sender, EventArgs e)
        {
            // The button's Tag holds the column number to read.
            int col = Convert.ToInt32(((Button)sender).Tag);
            ReadDataInColumn(col, true);
        }
        private void Form1_StyleChanged(object sender, EventArgs e)
        {
        }
        private void Form1_Click(object sender, EventArgs e)
        {
            button2.Visible = true;
            button2.Focus();
        }
        private void panel19_Click(object sender, EventArgs e)
        {
            button2.Visible = true;
            button2.Focus();
        }
        /// <summary>
        /// A right click copies the current selection, and an empty selection leaves the clipboard
        /// unchanged.
        /// </summary>
        private void textBox2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                string s = textBox2.Text.Substring(textBox2.SelectionStart, textBox2.SelectionLength);
                if (null != s)
                {
                    if (0 != s.Length) Clipboard.SetText(s);
                }
            }
        }
        private void textBox2_MouseClick(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Clipboard.SetText can throw when another process holds the clipboard. This handler
        /// discards that error, while the textBox2 handler does not.
        /// </summary>
        private void richTextBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                string s = ((RichTextBox)sender).Text.Substring(((RichTextBox)sender).SelectionStart, ((RichTextBox)sender).SelectionLength);
                try
                {
                    if (null != s)
                    {
                        if (0 != s.Length) Clipboard.SetText(s);
                    }
                }
                catch { }
            }
        }
        private void groupBox5_Enter(object sender, EventArgs e)
        {
            button2.Visible = true;
            button2.Focus();
        }
        /// <summary>
        /// tmpFlg true writes straight to the backup file in the working directory without prompts.
        /// Otherwise the user must pick a file and confirm, and a No at either step writes nothing.
        /// </summary>
        private void SaveFile(bool tmpFlg)
        {
            string fileName;
            if (false == tmpFlg)
            {
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (MessageBox.Show("保存ファイル(" + saveFileDialog1.FileName + ")に出力しますか？", "確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                fileName = saveFileDialog1.FileName;
            }
            else
            {
                fileName = ".\\" + tmpDataBackupFile;
            }
            // Copies the four search strings into slots 3 to 6 so that they are serialized with
            // their results.
            homeObj[3].str = srchString[0];
            homeObj[4].str = srchString[1];
            homeObj[5].str = srchString[2];
            homeObj[6].str = srchString[3];

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(TweetObj[]));
            // FileMode.Create replaces an existing file. The finally block closes the stream even
            // when serialization throws.
            System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
            try
            {
                serializer.Serialize(fs, homeObj);
            }
            finally
            {
                fs.Close();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        private void button129_Click(object sender, EventArgs e)
        {
            SaveFile(false);
        }
    }
}
