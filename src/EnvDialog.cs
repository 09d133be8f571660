using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class EnvDialog : Form
    {
        /// <summary>
        /// Raised when a row's post-count box is clicked; sender is that TextBox and its Tag is
        /// the data's index in Form1's column combo boxes.
        /// </summary>
        public event EventHandler ButtonClicked;

        // Values as last set by Form1. A flag or choice that is left as it was is handed back
        // unchanged, so OK without edits gives back exactly what was set.
        private int readReply, readReplyInDisp, passwd, fontSize, autoRead, autoAllRead;
        private int cliName, delSameTweet, dispThumb, dispReply, dispColOnNumClick, extracType;
        private int extracComboIdx;
        private int oauthError = 0;

        // Extraction match-in, result column and date/time jump have no setters in Form1, so the
        // dialog keeps their values itself: Cancel puts back the ones in effect before the open.
        private int keptSrchMode = 1, keptExtracCol = 0, keptDateTimeCol = 0;
        private string keptDateTimeStr = "";

        /// <summary>
        /// Settings dialog; Form1 calls the setters before ShowDialog and reads the getters back
        /// only when it returns OK.
        /// </summary>
        public EnvDialog()
        {
            InitializeComponent();
            RestoreKept();
        }

        private void RestoreKept()
        {
            checkSrchText.Checked = 0 != (keptSrchMode & 1);
            checkSrchName.Checked = 0 != (keptSrchMode & 2);
            checkSrchSource.Checked = 0 != (keptSrchMode & 4);
            comboExtracCol.SelectedIndex = keptExtracCol;
            textDateTime.Text = keptDateTimeStr;
            comboDateTimeCol.SelectedIndex = keptDateTimeCol;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult.OK == DialogResult)
            {
                keptSrchMode = GetExtracSrchMode();
                keptExtracCol = GetExtracDispCol();
                keptDateTimeStr = textDateTime.Text;
                keptDateTimeCol = GetSrchDateTimeCol();
            }
            else
            {
                RestoreKept();
            }
            base.OnFormClosed(e);
        }

        private void numBox_Click(object sender, EventArgs e)
        {
            if (null != ButtonClicked) ButtonClicked(sender, e);
        }

        private static void SetFlag(CheckBox box, ref int held, int value)
        {
            held = value;
            box.Checked = 0 != value;
        }

        private static int GetFlag(CheckBox box, int held)
        {
            if (box.Checked == (0 != held)) return held;
            return box.Checked ? 1 : 0;
        }

        private static void SetChoice(ComboBox box, ref int held, int value)
        {
            held = value;
            box.SelectedIndex = (0 <= value && value < box.Items.Count) ? value : -1;
        }

        private static int GetChoice(ComboBox box, int held)
        {
            return (0 <= box.SelectedIndex) ? box.SelectedIndex : held;
        }

        private static void SetNum(NumericUpDown box, int value)
        {
            box.Value = Math.Max(value, (int)box.Minimum);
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
        public void AddExtracComboStr(string str)
        {
            comboExtrac.Items.Add(str);
            if (comboExtrac.SelectedIndex < 0 && extracComboIdx == comboExtrac.Items.Count - 1)
            {
                comboExtrac.SelectedIndex = extracComboIdx;
            }
        }
        public void SetExtracComboIdx(int idx) { SetChoice(comboExtrac, ref extracComboIdx, idx); }
        public int GetExtracComboIdx() { return GetChoice(comboExtrac, extracComboIdx); }
        public void SetExtracStr(string str) { textExtrac.Text = str; }
        public string GetExtracStr() { return textExtrac.Text; }
        public void SetExtracType(int type)
        {
            extracType = type;
            radioExtracLive.Checked = 1 == type;
            radioExtracDel.Checked = 2 == type;
        }
        public int GetExtracType()
        {
            if (radioExtracLive.Checked) return 1;
            if (radioExtracDel.Checked) return 2;
            return extracType;
        }
        public int GetExtracSrchMode()
        {
            return (checkSrchText.Checked ? 1 : 0) | (checkSrchName.Checked ? 2 : 0) |
                   (checkSrchSource.Checked ? 4 : 0);
        }
        public int GetExtracDispCol() { return Math.Max(0, comboExtracCol.SelectedIndex); }

        // Date/time jump; both of Form1's arguments mean the same text.
        public string GetSrchDateTimeStr(int idx) { return textDateTime.Text; }
        public int GetSrchDateTimeCol() { return Math.Max(0, comboDateTimeCol.SelectedIndex); }

        // Settings copied in and out by Form1
        public void SetReadReplyFlag(int flag) { SetFlag(checkReadReply, ref readReply, flag); }
        public int GetReadReply() { return GetFlag(checkReadReply, readReply); }
        public void SetReadReplyInDispFlag(int flag) { SetFlag(checkReadReplyInDisp, ref readReplyInDisp, flag); }
        public int GetReadReplyInDispFlag() { return GetFlag(checkReadReplyInDisp, readReplyInDisp); }
        public void SetPassword(int flag) { SetFlag(checkPasswd, ref passwd, flag); }
        public int GetPassword() { return GetFlag(checkPasswd, passwd); }
        public void SetAutoRead(int flag) { SetFlag(checkAutoRead, ref autoRead, flag); }
        public int GetAutoRead() { return GetFlag(checkAutoRead, autoRead); }
        public void SetAutoAllRead(int flag) { SetFlag(checkAutoAllRead, ref autoAllRead, flag); }
        public int GetAutoAllRead() { return GetFlag(checkAutoAllRead, autoAllRead); }
        public void SetDelSameTweet(int flag) { SetFlag(checkDelSameTweet, ref delSameTweet, flag); }
        public int GetDelSameTweet() { return GetFlag(checkDelSameTweet, delSameTweet); }
        public void SetDispThumb(int flag) { SetFlag(checkDispThumb, ref dispThumb, flag); }
        public int GetDispThumb() { return GetFlag(checkDispThumb, dispThumb); }
        public void SetDispReply(int flag) { SetFlag(checkDispReply, ref dispReply, flag); }
        public int GetDispReply() { return GetFlag(checkDispReply, dispReply); }

        public void SetFontSize(int size)
        {
            fontSize = size;
            checkFontSmall.Checked = 1 == size;
        }
        public int GetFontSize()
        {
            if (checkFontSmall.Checked == (1 == fontSize)) return fontSize;
            return checkFontSmall.Checked ? 1 : 0;
        }

        public void SetCliName(int idx) { SetChoice(comboCliName, ref cliName, idx); }
        public int GetCliName() { return GetChoice(comboCliName, cliName); }
        public void SetDispColOnNumClick(int col) { SetChoice(comboNumClickCol, ref dispColOnNumClick, col); }
        public int GetDispColOnNumClick() { return GetChoice(comboNumClickCol, dispColOnNumClick); }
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

        /// <summary>
        /// 0 when there is no OAuth error; nothing sets it at present.
        /// </summary>
        public int GetOauthError()
        {
            return oauthError;
        }
    }
}
