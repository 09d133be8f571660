namespace WindowsFormsApplication1
{
    partial class EnvDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private const int RowNum = 16;
        private const int ListRowTop = 7;
        private static readonly string[] rowCaptions = { "ﾀｲﾑﾗｲﾝ", "返信", "ﾀﾞｲﾚｸﾄ", "ｷｰﾜｰﾄﾞ1", "ｷｰﾜｰﾄﾞ2", "ﾕｰｻﾞｰ発", "ﾕｰｻﾞｰ宛" };
        private static readonly int[] rowTags = { 0, 1, 2, 4, 5, 6, 7, 11, 12, 13, 14, 15, 16, 17, 18, 19 };
        private static readonly string[] colNames = { "1列目", "2列目", "3列目" };

        private void InitializeComponent()
        {
            this.groupSearch = new System.Windows.Forms.GroupBox();
            this.groupExtrac = new System.Windows.Forms.GroupBox();
            this.groupDateTime = new System.Windows.Forms.GroupBox();
            this.groupSetting = new System.Windows.Forms.GroupBox();
            this.groupNumber = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            this.textKey1 = AddText(this.groupSearch, "ｷｰﾜｰﾄﾞ1", 18);
            this.textKey2 = AddText(this.groupSearch, "ｷｰﾜｰﾄﾞ2", 44);
            this.textFrom = AddText(this.groupSearch, "ﾕｰｻﾞｰ発", 70);
            this.textTo = AddText(this.groupSearch, "ﾕｰｻﾞｰ宛", 96);
            this.comboExtrac = AddCombo(this.groupExtrac, "抽出元", 80, 18, 200, null);
            this.textExtrac = AddText(this.groupExtrac, "文字列", 44);
            this.radioExtracLive = new System.Windows.Forms.RadioButton();
            this.radioExtracDel = new System.Windows.Forms.RadioButton();
            AddLabel(this.groupExtrac, "種類", 8, 70, 70);
            this.radioExtracLive.Location = new System.Drawing.Point(80, 68);
            this.radioExtracLive.Size = new System.Drawing.Size(90, 22);
            this.radioExtracLive.Text = "表示中";
            this.radioExtracDel.Location = new System.Drawing.Point(176, 68);
            this.radioExtracDel.Size = new System.Drawing.Size(100, 22);
            this.radioExtracDel.Text = "削除済み";
            this.groupExtrac.Controls.Add(this.radioExtracLive);
            this.groupExtrac.Controls.Add(this.radioExtracDel);
            AddLabel(this.groupExtrac, "検索対象", 8, 96, 70);
            this.checkSrchText = AddCheck(this.groupExtrac, "本文", 80, 94, 62);
            this.checkSrchName = AddCheck(this.groupExtrac, "名前", 144, 94, 62);
            this.checkSrchSource = AddCheck(this.groupExtrac, "ソース", 208, 94, 72);
            this.comboExtracCol = AddCombo(this.groupExtrac, "表示列", 80, 122, 80, colNames);
            this.textDateTime = AddText(this.groupDateTime, "日時", 18);
            this.comboDateTimeCol = AddCombo(this.groupDateTime, "表示列", 80, 44, 80, colNames);
            this.checkSrchText.Checked = true;
            this.comboExtracCol.SelectedIndex = this.comboDateTimeCol.SelectedIndex = 0;
            this.checkReadReply = AddCheck(this.groupSetting, "返信先を読込時に読む", 10, 18, 240);
            this.checkReadReplyInDisp = AddCheck(this.groupSetting, "返信先を表示時に読む", 10, 40, 240);
            this.checkDispReply = AddCheck(this.groupSetting, "返信先を表示する", 10, 62, 240);
            this.checkDispThumb = AddCheck(this.groupSetting, "サムネイルを表示する", 10, 84, 240);
            this.checkFontSmall = AddCheck(this.groupSetting, "小さい文字", 10, 106, 240);
            this.checkAutoRead = AddCheck(this.groupSetting, "自動読込", 10, 128, 240);
            this.checkAutoAllRead = AddCheck(this.groupSetting, "全て自動読込", 10, 150, 240);
            this.checkDelSameTweet = AddCheck(this.groupSetting, "同じ投稿を消す", 10, 172, 240);
            this.checkPasswd = AddCheck(this.groupSetting, "パスワードを復元する", 10, 194, 240);
            this.comboCliName = AddCombo(this.groupSetting, "クライアント", 100, 222, 140,
                new string[] { "ちなったー", "ちなったー２", "佐桃千茉雅友梨" });
            this.numDispMax = AddNum(this.groupSetting, "最大表示数", 248);
            this.numDelMax = AddNum(this.groupSetting, "最大削除数", 274);
            this.numCaption = new System.Windows.Forms.Label[RowNum];
            this.dispNumBox = new System.Windows.Forms.TextBox[RowNum];
            this.delNumBox = new System.Windows.Forms.TextBox[RowNum];
            this.readNumBox = new System.Windows.Forms.NumericUpDown[RowNum];
            AddLabel(this.groupNumber, "件数", 100, 16, 50);
            AddLabel(this.groupNumber, "削除", 156, 16, 50);
            AddLabel(this.groupNumber, "読込数", 212, 16, 70);
            for (int i = 0; i < RowNum; i++)
            {
                int y = 34 + 22 * i;
                this.numCaption[i] = AddLabel(this.groupNumber, (i < ListRowTop) ? rowCaptions[i] : "", 8, y + 3, 90);
                this.dispNumBox[i] = AddCountBox(y, 100);
                this.dispNumBox[i].Tag = rowTags[i];
                this.dispNumBox[i].Cursor = System.Windows.Forms.Cursors.Hand;
                this.dispNumBox[i].Click += new System.EventHandler(this.numBox_Click);
                this.delNumBox[i] = AddCountBox(y, 156);
                this.readNumBox[i] = new System.Windows.Forms.NumericUpDown();
                this.readNumBox[i].Location = new System.Drawing.Point(212, y);
                this.readNumBox[i].Size = new System.Drawing.Size(70, 19);
                this.readNumBox[i].Maximum = int.MaxValue;
                this.groupNumber.Controls.Add(this.readNumBox[i]);
            }
            this.comboNumClickCol = AddCombo(this.groupNumber, "件数ｸﾘｯｸの表示列", 130, 34 + 22 * RowNum + 6, 80, colNames);
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            // 
            // groups
            // 
            this.groupSearch.Location = new System.Drawing.Point(8, 8);
            this.groupSearch.Size = new System.Drawing.Size(300, 124);
            this.groupSearch.Text = "検索";
            this.groupExtrac.Location = new System.Drawing.Point(8, 138);
            this.groupExtrac.Size = new System.Drawing.Size(300, 152);
            this.groupExtrac.Text = "抽出";
            this.groupDateTime.Location = new System.Drawing.Point(8, 296);
            this.groupDateTime.Size = new System.Drawing.Size(300, 74);
            this.groupDateTime.Text = "日時ジャンプ";
            this.groupSetting.Location = new System.Drawing.Point(316, 8);
            this.groupSetting.Size = new System.Drawing.Size(260, 362);
            this.groupSetting.Text = "設定";
            this.groupNumber.Location = new System.Drawing.Point(584, 8);
            this.groupNumber.Size = new System.Drawing.Size(292, 34 + 22 * RowNum + 38);
            this.groupNumber.Text = "データ件数";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(720, 438);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(801, 438);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // EnvDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 470);
            this.Controls.Add(this.groupSearch);
            this.Controls.Add(this.groupExtrac);
            this.Controls.Add(this.groupDateTime);
            this.Controls.Add(this.groupSetting);
            this.Controls.Add(this.groupNumber);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Name = "EnvDialog";
            this.Text = "設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static System.Windows.Forms.Label AddLabel(System.Windows.Forms.Control parent, string text, int x, int y, int width)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Location = new System.Drawing.Point(x, y);
            label.Size = new System.Drawing.Size(width, 16);
            label.Text = text;
            parent.Controls.Add(label);
            return label;
        }

        private static System.Windows.Forms.TextBox AddText(System.Windows.Forms.Control parent, string caption, int y)
        {
            AddLabel(parent, caption, 8, y + 3, 70);
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
            box.Location = new System.Drawing.Point(80, y);
            box.Size = new System.Drawing.Size(200, 19);
            parent.Controls.Add(box);
            return box;
        }

        private static System.Windows.Forms.ComboBox AddCombo(System.Windows.Forms.Control parent, string caption, int x, int y, int width, string[] items)
        {
            AddLabel(parent, caption, 8, y + 3, x - 10);
            System.Windows.Forms.ComboBox box = new System.Windows.Forms.ComboBox();
            box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            box.Location = new System.Drawing.Point(x, y);
            box.Size = new System.Drawing.Size(width, 20);
            if (null != items) box.Items.AddRange(items);
            parent.Controls.Add(box);
            return box;
        }

        private static System.Windows.Forms.CheckBox AddCheck(System.Windows.Forms.Control parent, string text, int x, int y, int width)
        {
            System.Windows.Forms.CheckBox box = new System.Windows.Forms.CheckBox();
            box.Location = new System.Drawing.Point(x, y);
            box.Size = new System.Drawing.Size(width, 22);
            box.Text = text;
            parent.Controls.Add(box);
            return box;
        }

        private static System.Windows.Forms.NumericUpDown AddNum(System.Windows.Forms.Control parent, string caption, int y)
        {
            AddLabel(parent, caption, 8, y + 3, 90);
            System.Windows.Forms.NumericUpDown box = new System.Windows.Forms.NumericUpDown();
            box.Location = new System.Drawing.Point(100, y);
            box.Size = new System.Drawing.Size(80, 19);
            box.Maximum = int.MaxValue;
            parent.Controls.Add(box);
            return box;
        }

        private System.Windows.Forms.TextBox AddCountBox(int y, int x)
        {
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
            box.Location = new System.Drawing.Point(x, y);
            box.Size = new System.Drawing.Size(50, 19);
            box.ReadOnly = true;
            box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.groupNumber.Controls.Add(box);
            return box;
        }

        private System.Windows.Forms.GroupBox groupSearch;
        private System.Windows.Forms.GroupBox groupExtrac;
        private System.Windows.Forms.GroupBox groupDateTime;
        private System.Windows.Forms.GroupBox groupSetting;
        private System.Windows.Forms.GroupBox groupNumber;
        private System.Windows.Forms.TextBox textKey1;
        private System.Windows.Forms.TextBox textKey2;
        private System.Windows.Forms.TextBox textFrom;
        private System.Windows.Forms.TextBox textTo;
        private System.Windows.Forms.ComboBox comboExtrac;
        private System.Windows.Forms.TextBox textExtrac;
        private System.Windows.Forms.RadioButton radioExtracLive;
        private System.Windows.Forms.RadioButton radioExtracDel;
        private System.Windows.Forms.CheckBox checkSrchText;
        private System.Windows.Forms.CheckBox checkSrchName;
        private System.Windows.Forms.CheckBox checkSrchSource;
        private System.Windows.Forms.ComboBox comboExtracCol;
        private System.Windows.Forms.TextBox textDateTime;
        private System.Windows.Forms.ComboBox comboDateTimeCol;
        private System.Windows.Forms.CheckBox checkReadReply;
        private System.Windows.Forms.CheckBox checkReadReplyInDisp;
        private System.Windows.Forms.CheckBox checkDispReply;
        private System.Windows.Forms.CheckBox checkDispThumb;
        private System.Windows.Forms.CheckBox checkFontSmall;
        private System.Windows.Forms.CheckBox checkAutoRead;
        private System.Windows.Forms.CheckBox checkAutoAllRead;
        private System.Windows.Forms.CheckBox checkDelSameTweet;
        private System.Windows.Forms.CheckBox checkPasswd;
        private System.Windows.Forms.ComboBox comboCliName;
        private System.Windows.Forms.NumericUpDown numDispMax;
        private System.Windows.Forms.NumericUpDown numDelMax;
        private System.Windows.Forms.ComboBox comboNumClickCol;
        private System.Windows.Forms.Label[] numCaption;
        private System.Windows.Forms.TextBox[] dispNumBox;
        private System.Windows.Forms.TextBox[] delNumBox;
        private System.Windows.Forms.NumericUpDown[] readNumBox;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
