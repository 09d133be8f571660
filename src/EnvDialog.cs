using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class EnvDialog : Form
    {
        // Raised when a row's post-count box is clicked: sender is that TextBox, its Tag the data's combo index
        public event EventHandler ButtonClicked;

        private int oauthError = 0;

        public EnvDialog()
        {
            InitializeComponent();
        }

        private void numBox_Click(object sender, EventArgs e)
        {
            if (null != ButtonClicked) ButtonClicked(sender, e);
        }

        private static void SetFlag(CheckBox box, int value)
        {
            box.Checked = 0 != value;
        }

        private static int GetFlag(CheckBox box)
        {
            return box.Checked ? 1 : 0;
        }

        private static void SetNum(NumericUpDown box, int value)
        {
            box.Value = value;
        }

        private static int GetNum(NumericUpDown box)
        {
            return (int)box.Value;
        }

        // Search keywords
        public void SetKeyword1String(string str) { textKey1.Text = str; }
        public string GetKeyword1String() { return textKey1.Text; }
        public void SetKeyword2String(string str) { textKey2.Text = str; }
        public string GetKeyword2String() { return textKey2.Text; }
        public void SetFromString(string str) { textFrom.Text = str; }
        public string GetFromString() { return textFrom.Text; }
        public void SetToString(string str) { textTo.Text = str; }
        public string GetToString() { return textTo.Text; }

        // Extraction
        public void AddExtracComboStr(string str) { comboExtrac.Items.Add(str); }
        public void SetExtracComboIdx(int idx) { comboExtrac.SelectedIndex = idx; }
        public int GetExtracComboIdx() { return comboExtrac.SelectedIndex; }
        public void SetExtracStr(string str) { textExtrac.Text = str; }
        public string GetExtracStr() { return textExtrac.Text; }
        public void SetExtracType(int type)
        {
            radioExtracLive.Checked = 1 == type;
            radioExtracDel.Checked = 2 == type;
        }
        public int GetExtracType()
        {
            if (radioExtracLive.Checked) return 1;
            if (radioExtracDel.Checked) return 2;
            return 0;
        }
        public int GetExtracSrchMode()
        {
            return (checkSrchText.Checked ? 1 : 0) | (checkSrchName.Checked ? 2 : 0) |
                   (checkSrchSource.Checked ? 4 : 0);
        }
        public int GetExtracDispCol() { return comboExtracCol.SelectedIndex; }

        // Date/time jump; both of Form1's arguments mean the same text.
        public string GetSrchDateTimeStr(int idx) { return textDateTime.Text; }
        public int GetSrchDateTimeCol() { return comboDateTimeCol.SelectedIndex; }

        // Settings copied in and out by Form1
        public void SetReadReplyFlag(int flag) { SetFlag(checkReadReply, flag); }
        public int GetReadReply() { return GetFlag(checkReadReply); }
        public void SetReadReplyInDispFlag(int flag) { SetFlag(checkReadReplyInDisp, flag); }
        public int GetReadReplyInDispFlag() { return GetFlag(checkReadReplyInDisp); }
        public void SetPassword(int flag) { SetFlag(checkPasswd, flag); }
        public int GetPassword() { return GetFlag(checkPasswd); }
        public void SetAutoRead(int flag) { SetFlag(checkAutoRead, flag); }
        public int GetAutoRead() { return GetFlag(checkAutoRead); }
        public void SetAutoAllRead(int flag) { SetFlag(checkAutoAllRead, flag); }
        public int GetAutoAllRead() { return GetFlag(checkAutoAllRead); }
        public void SetDelSameTweet(int flag) { SetFlag(checkDelSameTweet, flag); }
        public int GetDelSameTweet() { return GetFlag(checkDelSameTweet); }
        public void SetDispThumb(int flag) { SetFlag(checkDispThumb, flag); }
        public int GetDispThumb() { return GetFlag(checkDispThumb); }
        public void SetDispReply(int flag) { SetFlag(checkDispReply, flag); }
        public int GetDispReply() { return GetFlag(checkDispReply); }

        public void SetFontSize(int size) { checkFontSmall.Checked = 1 == size; }
        public int GetFontSize() { return GetFlag(checkFontSmall); }

        public void SetCliName(int idx) { comboCliName.SelectedIndex = idx; }
        public int GetCliName() { return comboCliName.SelectedIndex; }
        public void SetDispColOnNumClick(int col) { comboNumClickCol.SelectedIndex = col; }
        public int GetDispColOnNumClick() { return comboNumClickCol.SelectedIndex; }
        public void SetDelDataMax(int num) { SetNum(numDelMax, num); }
        public int GetDelDataMax() { return GetNum(numDelMax); }
        public void SetDispDataMax(int num) { SetNum(numDispMax, num); }
        public int GetDispDataMax() { return GetNum(numDispMax); }

        // Count rows: home, mentions, direct, keyword 1, keyword 2, from, to, lists 1-9
        public void SetNumber(int flag, DispNumParam p)
        {
            for (int i = 0; i < RowNum; i++)
            {
                dispNumBox[i].Text = p.dispNum[i].ToString();
                delNumBox[i].Text = p.delNum[i].ToString();
                if (0 != flag) SetNum(readNumBox[i], p.readNext[i]);
            }
        }

        public DispNumParam GetNumber()
        {
            DispNumParam p = new DispNumParam();
            for (int i = 0; i < RowNum; i++)
            {
                p.readNext[i] = GetNum(readNumBox[i]);
            }
            return p;
        }

        public void setListCaption(int i, string name)
        {
            numCaption[ListRowTop + i].Text = name;
        }

        public void setListEnable(int i, bool on)
        {
            numCaption[ListRowTop + i].Enabled = on;
            dispNumBox[ListRowTop + i].Enabled = on;
            delNumBox[ListRowTop + i].Enabled = on;
            readNumBox[ListRowTop + i].Enabled = on;
        }

        // 0 when there is no OAuth error; nothing sets it at present
        public int GetOauthError()
        {
            return oauthError;
        }
    }
}
