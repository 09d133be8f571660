/*
 * Runs the main window of a Twitter client: it authenticates at start-up, binds the designer
 * controls into three on-screen columns, and keeps 28 tweet lists in homeObj, each paired by index
 * with a pending buffer in mergeObj. Data arrives as WM_COPYDATA messages whose dwData picks a
 * list index; WndProc hands the text to a reader chosen by that index, then trims the list to the
 * maxDispNum setting and moves the overflow into delTweets. MergeReadFileTweet folds pending
 * tweets and deletions from mergeObj into homeObj. New tweets go to the front of a list and
 * overflow leaves from the back, so each list's topIdx is counted from the back. Two id
 * dictionaries per list tell tweets ever merged (tweetHash) apart from tweets still held
 * (tweetDispHash).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        // ウィンドウの最大化/最小化情報
        private FormWindowState prevWindowState = FormWindowState.Normal;

        // 起動時エラーフラグ
        private int erroFlag = 0;

        // 一回目のロードかどうかのフラグ
        private int onHomeLoad = 1;

        // 読み込みタイマー付近でしか立てないフラグ
        private int autoReadObj = 0;

        // Gif表示に関する数値
        public DispNumParam dispNumParam = new DispNumParam();

        // 前回のフォーム高さ
        private int prevWindowHeight = 0;

        // 検索キーワード
        private string[] srchString = new string[4];

        // ComboBoxの選択位置保持用
        private int extracComboIdx = 0;

        // Merge時
        private int extracMode = 1;
        private int srchDateTimeCol = 0;

        // 環境データ入力用ダイアログのOAuthError情報
        private EnvDialog envDlg = new EnvDialog();

        // ツイートデータ保持用オブジェクト
        private TweetObj[] homeObj = {new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj()};

        // ツイートデータマージ用のオブジェクト
        private TweetObj[] mergeObj = {new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(), new TweetObj(),
                                      new TweetObj(), new TweetObj(), new TweetObj()};

        // UIオブジェクトをまとめた配列
        private DispObj[] dispObj = {new DispObj(), new DispObj(), new DispObj()};

        // 表示数前回値
        private int prevLimit = 150;

        // budgeNonTwitter風TL処理用のビット
        private int redrawColBit = 0;

        // Twitterデータ読み込み用オブジェクト
        private TweetApi tweetApi = new TweetApi();

        // brForm専用オブジェクト
        private FormDisplay fmDisp = new FormDisplay();

        // 認証用クラス
        private OAuthManager oauth = new OAuthManager();

        // Favoriteな元ツイートID
        private Dictionary<string, string> favoriteHash = new Dictionary<string, string>();

        // 未読ツイートID
        private Dictionary<string, string> unReadIdHash = new Dictionary<string, string>();

        // スクロールバーのListBox
        private List<VScrollBar> scrlBar = new List<VScrollBar>();

        // 取得数保持用のListBox
        private List<TextBox> readNumDisp = new List<TextBox>();
        /// <summary>
        /// Paired by index with readNumDisp: entry k of each list is one of the two count boxes for
        /// column k, in the Add order used in the constructor.
        /// </summary>
        private List<TextBox> delNumDisp = new List<TextBox>();

        // 必要なデザイナ変数
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Authentication must succeed before any wiring is done, because the process ends on
        /// failure. After that the constructor fills the per-column lists in dispObj, scrlBar,
        /// readNumDisp and delNumDisp, and gives the grouped controls fixed tab indexes. For every
        /// list, the order of the Add calls sets the index by which each control is reached.
        /// </summary>
        public Form1()
        {
            // コントローラ初期化
            InitializeComponent();

            // OAuth認証
            if (0 != envDlg.GetOauthError() || false == oauth.Start(this))
            {
                // The || short-circuits, so oauth.Start is never called when the dialog already
                // reports an OAuth error. Either failure sets the flag and ends the process with
                // exit code 0.
                erroFlag = 1;
                System.Environment.Exit(0);
            }
            else
            {
                // 環境変数ダイアログコールバック登録
                envDlg.ButtonClicked += dialog_ButtonClicked;

                // Read only on the success path, so userName stays unset whenever oauth.Start did
                // not return true.
                userName = oauth.auth.ScreenName;

                // 各オブジェクトの結びつけ
                // スクロールバー
                scrlBar.Add(homeScrlBar);
                // Index 0, 1 and 2 of scrlBar follow this Add order and line up with dispObj[0],
                // dispObj[1] and dispObj[2].
                scrlBar.Add(beriScrlBar);
                scrlBar.Add(srchScrlBar);

                // 取得数表示
                readNumDisp.Add(textBox9);
                // Odd-numbered boxes fill readNumDisp and even-numbered boxes fill delNumDisp, so
                // textBox9 and textBox10 share index 0.
                readNumDisp.Add(textBox11);
                readNumDisp.Add(textBox13);
                delNumDisp.Add(textBox10);
                delNumDisp.Add(textBox12);
                delNumDisp.Add(textBox14);

                // panel / icon / author / text / reply / replyimg / img / favorite
                // panel
                dispObj[0].panel.Add(panel1);
                // Column 0 is filled one slot at a time: a panel, then its author, text, reply
                // text, icon, image, reply image and favorite box. Nine such groups follow, from
                // panel1 through panel16, so every list of dispObj[0] ends with 9 entries.
                dispObj[0].authorBox.Add(richTextBox1);
                dispObj[0].textBox.Add(richTextBox2);
                dispObj[0].replyTextBox.Add(richTextBox3);
                dispObj[0].iconBox.Add(pictureBox2);
                dispObj[0].imgBox.Add(pictureBox3);
                dispObj[0].replyImgBox.Add(pictureBox4);
                dispObj[0].favoCheckBox.Add(checkBox28);
                dispObj[0].panel.Add(panel2); //8
                dispObj[0].authorBox.Add(richTextBox6);
                dispObj[0].textBox.Add(richTextBox5);
                dispObj[0].replyTextBox.Add(richTextBox4);
                dispObj[0].iconBox.Add(pictureBox7);
                dispObj[0].imgBox.Add(pictureBox6);
                dispObj[0].replyImgBox.Add(pictureBox5);
                dispObj[0].favoCheckBox.Add(checkBox29); //15
                dispObj[0].panel.Add(panel3);
                dispObj[0].authorBox.Add(richTextBox9);
                dispObj[0].textBox.Add(richTextBox8);
                dispObj[0].replyTextBox.Add(richTextBox7);
                dispObj[0].iconBox.Add(pictureBox10);
                dispObj[0].imgBox.Add(pictureBox9);
                dispObj[0].replyImgBox.Add(pictureBox8);
                dispObj[0].favoCheckBox.Add(checkBox30); //22
                dispObj[0].panel.Add(panel4);
                dispObj[0].authorBox.Add(richTextBox12);
                dispObj[0].textBox.Add(richTextBox11);
                dispObj[0].replyTextBox.Add(richTextBox10);
                dispObj[0].iconBox.Add(pictureBox13);
                dispObj[0].imgBox.Add(pictureBox12);
                dispObj[0].replyImgBox.Add(pictureBox11);
                dispObj[0].favoCheckBox.Add(checkBox31); //29
                dispObj[0].panel.Add(panel5);
                dispObj[0].authorBox.Add(richTextBox15);
                dispObj[0].textBox.Add(richTextBox14);
                dispObj[0].replyTextBox.Add(richTextBox13);
                dispObj[0].iconBox.Add(pictureBox16);
                dispObj[0].imgBox.Add(pictureBox15);
                dispObj[0].replyImgBox.Add(pictureBox14);
                dispObj[0].favoCheckBox.Add(checkBox32); //36
                dispObj[0].panel.Add(panel6);
                dispObj[0].authorBox.Add(richTextBox18);
                dispObj[0].textBox.Add(richTextBox17);
                dispObj[0].replyTextBox.Add(richTextBox16);
                dispObj[0].iconBox.Add(pictureBox19);
                dispObj[0].imgBox.Add(pictureBox18);
                dispObj[0].replyImgBox.Add(pictureBox17);
                dispObj[0].favoCheckBox.Add(checkBox33); //43
                dispObj[0].panel.Add(panel7);
                dispObj[0].authorBox.Add(richTextBox21);
                dispObj[0].textBox.Add(richTextBox20);
                dispObj[0].replyTextBox.Add(richTextBox19);
                dispObj[0].iconBox.Add(pictureBox22);
                dispObj[0].imgBox.Add(pictureBox21);
                dispObj[0].replyImgBox.Add(pictureBox20);
                dispObj[0].favoCheckBox.Add(checkBox34); //50
                dispObj[0].panel.Add(panel15);
                dispObj[0].authorBox.Add(richTextBox45);
                dispObj[0].textBox.Add(richTextBox44);
                dispObj[0].replyTextBox.Add(richTextBox43);
                dispObj[0].iconBox.Add(pictureBox46);
                dispObj[0].imgBox.Add(pictureBox45);
                dispObj[0].replyImgBox.Add(pictureBox44);
                dispObj[0].favoCheckBox.Add(checkBox35); //57
                dispObj[0].panel.Add(panel16);
                dispObj[0].authorBox.Add(richTextBox48);
                dispObj[0].textBox.Add(richTextBox47);
                dispObj[0].replyTextBox.Add(richTextBox46);
                dispObj[0].iconBox.Add(pictureBox49);
                dispObj[0].imgBox.Add(pictureBox48);
                dispObj[0].replyImgBox.Add(pictureBox47);
                dispObj[0].favoCheckBox.Add(checkBox36); //64

                // Column 1 uses the same slot-by-slot layout with panel8 through panel18. panel8
                // is also its leftmost panel, and Form1_MouseWheel uses panel8.Left as the
                // boundary between columns 0 and 1.
                dispObj[1].panel.Add(panel8);
                dispObj[1].authorBox.Add(richTextBox24);
                dispObj[1].textBox.Add(richTextBox23);
                dispObj[1].replyTextBox.Add(richTextBox22);
                dispObj[1].iconBox.Add(pictureBox25);
                dispObj[1].imgBox.Add(pictureBox24);
                dispObj[1].replyImgBox.Add(pictureBox23);
                dispObj[1].favoCheckBox.Add(checkBox37);
                dispObj[1].panel.Add(panel9);
                dispObj[1].authorBox.Add(richTextBox27);
                dispObj[1].textBox.Add(richTextBox26);
                dispObj[1].replyTextBox.Add(richTextBox25);
                dispObj[1].iconBox.Add(pictureBox28);
                dispObj[1].imgBox.Add(pictureBox27);
                dispObj[1].replyImgBox.Add(pictureBox26);
                dispObj[1].favoCheckBox.Add(checkBox38);
                dispObj[1].panel.Add(panel10);
                dispObj[1].authorBox.Add(richTextBox30);
                dispObj[1].textBox.Add(richTextBox29);
                dispObj[1].replyTextBox.Add(richTextBox28);
                dispObj[1].iconBox.Add(pictureBox31);
                dispObj[1].imgBox.Add(pictureBox30);
                dispObj[1].replyImgBox.Add(pictureBox29);
                dispObj[1].favoCheckBox.Add(checkBox39);
                dispObj[1].panel.Add(panel11);
                dispObj[1].authorBox.Add(richTextBox33);
                dispObj[1].textBox.Add(richTextBox32);
                dispObj[1].replyTextBox.Add(richTextBox31);
                dispObj[1].iconBox.Add(pictureBox34);
                dispObj[1].imgBox.Add(pictureBox33);
                dispObj[1].replyImgBox.Add(pictureBox32);
                dispObj[1].favoCheckBox.Add(checkBox40);
                dispObj[1].panel.Add(panel12);//12
                dispObj[1].authorBox.Add(richTextBox36);
                dispObj[1].textBox.Add(richTextBox35);
                dispObj[1].replyTextBox.Add(richTextBox34);
                dispObj[1].iconBox.Add(pictureBox37);
                dispObj[1].imgBox.Add(pictureBox36);
                dispObj[1].replyImgBox.Add(pictureBox35);
                dispObj[1].favoCheckBox.Add(checkBox41);
                dispObj[1].panel.Add(panel13);
                dispObj[1].authorBox.Add(richTextBox39);
                dispObj[1].textBox.Add(richTextBox38);
                dispObj[1].replyTextBox.Add(richTextBox37);
                dispObj[1].iconBox.Add(pictureBox40);
                dispObj[1].imgBox.Add(pictureBox39);
                dispObj[1].replyImgBox.Add(pictureBox38);
                dispObj[1].favoCheckBox.Add(checkBox42);
                dispObj[1].panel.Add(panel14);
                dispObj[1].authorBox.Add(richTextBox42);
                dispObj[1].textBox.Add(richTextBox41);
                dispObj[1].replyTextBox.Add(richTextBox40);
                dispObj[1].iconBox.Add(pictureBox43);
                dispObj[1].imgBox.Add(pictureBox42);
                dispObj[1].replyImgBox.Add(pictureBox41);
                dispObj[1].favoCheckBox.Add(checkBox43);
                dispObj[1].panel.Add(panel17);//24
                dispObj[1].authorBox.Add(richTextBox51);
                dispObj[1].textBox.Add(richTextBox50);
                dispObj[1].replyTextBox.Add(richTextBox49);
                dispObj[1].iconBox.Add(pictureBox52);
                dispObj[1].imgBox.Add(pictureBox51);
                dispObj[1].replyImgBox.Add(pictureBox50);
                dispObj[1].favoCheckBox.Add(checkBox44);
                dispObj[1].panel.Add(panel18);
                dispObj[1].authorBox.Add(richTextBox54);
                dispObj[1].textBox.Add(richTextBox53);
                dispObj[1].replyTextBox.Add(richTextBox52);
                dispObj[1].iconBox.Add(pictureBox55);
                dispObj[1].imgBox.Add(pictureBox54);
                dispObj[1].replyImgBox.Add(pictureBox53);
                dispObj[1].favoCheckBox.Add(checkBox45);

                // Column 2 is filled one list at a time instead of one slot at a time, so slot k
                // is the k-th Add in each list. Panels panel20 to panel28 give 9 slots, and
                // panel20.Left marks where Form1_MouseWheel starts treating the cursor as being in
                // column 2.
                dispObj[2].panel.Add(panel20);
                dispObj[2].panel.Add(panel21);
                dispObj[2].panel.Add(panel22);
                dispObj[2].panel.Add(panel23);
                dispObj[2].panel.Add(panel24);
                dispObj[2].panel.Add(panel25);
                dispObj[2].panel.Add(panel26);
                dispObj[2].panel.Add(panel27);
                dispObj[2].panel.Add(panel28);
                dispObj[2].authorBox.Add(richTextBox58);
                dispObj[2].authorBox.Add(richTextBox61);
                dispObj[2].authorBox.Add(richTextBox64);
                dispObj[2].authorBox.Add(richTextBox67);
                dispObj[2].authorBox.Add(richTextBox70);
                dispObj[2].authorBox.Add(richTextBox73);
                dispObj[2].authorBox.Add(richTextBox76);
                dispObj[2].authorBox.Add(richTextBox79);
                dispObj[2].authorBox.Add(richTextBox82);
                dispObj[2].iconBox.Add(pictureBox57);
                dispObj[2].iconBox.Add(pictureBox60);
                dispObj[2].iconBox.Add(pictureBox63);
                dispObj[2].iconBox.Add(pictureBox66);
                dispObj[2].iconBox.Add(pictureBox69);
                dispObj[2].iconBox.Add(pictureBox72);
                dispObj[2].iconBox.Add(pictureBox75);
                dispObj[2].iconBox.Add(pictureBox78);
                dispObj[2].iconBox.Add(pictureBox81);
                dispObj[2].textBox.Add(richTextBox57);
                dispObj[2].textBox.Add(richTextBox60);
                dispObj[2].textBox.Add(richTextBox63);
                dispObj[2].textBox.Add(richTextBox66);
                dispObj[2].textBox.Add(richTextBox69);
                dispObj[2].textBox.Add(richTextBox72);
                dispObj[2].textBox.Add(richTextBox75);
                dispObj[2].textBox.Add(richTextBox78);
                dispObj[2].textBox.Add(richTextBox81);
                dispObj[2].imgBox.Add(pictureBox56);
                dispObj[2].imgBox.Add(pictureBox59);
                dispObj[2].imgBox.Add(pictureBox62);
                dispObj[2].imgBox.Add(pictureBox65);
                dispObj[2].imgBox.Add(pictureBox68);
                dispObj[2].imgBox.Add(pictureBox71);
                dispObj[2].imgBox.Add(pictureBox74);
                dispObj[2].imgBox.Add(pictureBox77);
                dispObj[2].imgBox.Add(pictureBox80);
                dispObj[2].replyImgBox.Add(pictureBox82);
                dispObj[2].replyImgBox.Add(pictureBox58);
                dispObj[2].replyImgBox.Add(pictureBox61);
                dispObj[2].replyImgBox.Add(pictureBox64);
                dispObj[2].replyImgBox.Add(pictureBox67);
                dispObj[2].replyImgBox.Add(pictureBox70);
                dispObj[2].replyImgBox.Add(pictureBox73);
                dispObj[2].replyImgBox.Add(pictureBox76);
                dispObj[2].replyImgBox.Add(pictureBox79);
                dispObj[2].replyTextBox.Add(richTextBox56);
                dispObj[2].replyTextBox.Add(richTextBox59);
                dispObj[2].replyTextBox.Add(richTextBox62);
                dispObj[2].replyTextBox.Add(richTextBox65);
                dispObj[2].replyTextBox.Add(richTextBox68);
                dispObj[2].replyTextBox.Add(richTextBox71);
                dispObj[2].replyTextBox.Add(richTextBox74);
                dispObj[2].replyTextBox.Add(richTextBox77);
                dispObj[2].replyTextBox.Add(richTextBox80);
                dispObj[2].favoCheckBox.Add(checkBox46);
                dispObj[2].favoCheckBox.Add(checkBox47);
                dispObj[2].favoCheckBox.Add(checkBox48);
                dispObj[2].favoCheckBox.Add(checkBox49);
                dispObj[2].favoCheckBox.Add(checkBox50);
                dispObj[2].favoCheckBox.Add(checkBox51);
                dispObj[2].favoCheckBox.Add(checkBox52);
                dispObj[2].favoCheckBox.Add(checkBox53);
                dispObj[2].favoCheckBox.Add(checkBox54);

                // Each column gets 9 reply, 9 unRt and 9 offiRt buttons, one per panel slot. The
                // buttons join the same index scheme as the other lists.
                dispObj[0].replyBtn.Add(button19);// 0
                dispObj[0].replyBtn.Add(button20);
                dispObj[0].replyBtn.Add(button21);
                dispObj[0].replyBtn.Add(button22);
                dispObj[0].replyBtn.Add(button23);
                dispObj[0].replyBtn.Add(button24);
                dispObj[0].replyBtn.Add(button25);
                dispObj[0].replyBtn.Add(button26);
                dispObj[0].replyBtn.Add(button27);

                dispObj[1].replyBtn.Add(button28);
                dispObj[1].replyBtn.Add(button29);
                dispObj[1].replyBtn.Add(button30);
                dispObj[1].replyBtn.Add(button31);
                dispObj[1].replyBtn.Add(button32);
                dispObj[1].replyBtn.Add(button33);
                dispObj[1].replyBtn.Add(button34);
                dispObj[1].replyBtn.Add(button35);
                dispObj[1].replyBtn.Add(button36);

                dispObj[2].replyBtn.Add(button58);
                dispObj[2].replyBtn.Add(button60);
                dispObj[2].replyBtn.Add(button62);
                dispObj[2].replyBtn.Add(button64);
                dispObj[2].replyBtn.Add(button66);
                dispObj[2].replyBtn.Add(button68);
                dispObj[2].replyBtn.Add(button70);
                dispObj[2].replyBtn.Add(button72);
                dispObj[2].replyBtn.Add(button74);

                dispObj[0].unRtBtn.Add(button37);// 0
                dispObj[0].unRtBtn.Add(button38);
                dispObj[0].unRtBtn.Add(button39);
                dispObj[0].unRtBtn.Add(button40);
                dispObj[0].unRtBtn.Add(button41);
                dispObj[0].unRtBtn.Add(button42);
                dispObj[0].unRtBtn.Add(button43);
                dispObj[0].unRtBtn.Add(button44);
                dispObj[0].unRtBtn.Add(button45);

                dispObj[1].unRtBtn.Add(button46);
                dispObj[1].unRtBtn.Add(button47);
                dispObj[1].unRtBtn.Add(button48);
                dispObj[1].unRtBtn.Add(button49);
                dispObj[1].unRtBtn.Add(button50);
                dispObj[1].unRtBtn.Add(button51);
                dispObj[1].unRtBtn.Add(button52);
                dispObj[1].unRtBtn.Add(button53);
                dispObj[1].unRtBtn.Add(button54);

                dispObj[2].unRtBtn.Add(button57);
                dispObj[2].unRtBtn.Add(button59);
                dispObj[2].unRtBtn.Add(button61);
                dispObj[2].unRtBtn.Add(button63);
                dispObj[2].unRtBtn.Add(button65);
                dispObj[2].unRtBtn.Add(button67);
                dispObj[2].unRtBtn.Add(button69);
                dispObj[2].unRtBtn.Add(button71);
                dispObj[2].unRtBtn.Add(button73);

                dispObj[0].offiRtBtn.Add(button99);// 0
                dispObj[0].offiRtBtn.Add(button100);
                dispObj[0].offiRtBtn.Add(button101);
                dispObj[0].offiRtBtn.Add(button102);
                dispObj[0].offiRtBtn.Add(button103);
                dispObj[0].offiRtBtn.Add(button104);
                dispObj[0].offiRtBtn.Add(button105);
                dispObj[0].offiRtBtn.Add(button106);
                dispObj[0].offiRtBtn.Add(button107);

                dispObj[1].offiRtBtn.Add(button108);
                dispObj[1].offiRtBtn.Add(button109);
                dispObj[1].offiRtBtn.Add(button110);
                dispObj[1].offiRtBtn.Add(button111);
                dispObj[1].offiRtBtn.Add(button112);
                dispObj[1].offiRtBtn.Add(button113);
                dispObj[1].offiRtBtn.Add(button114);
                dispObj[1].offiRtBtn.Add(button115);
                dispObj[1].offiRtBtn.Add(button116);

                dispObj[2].offiRtBtn.Add(button117);
                dispObj[2].offiRtBtn.Add(button118);
                dispObj[2].offiRtBtn.Add(button119);
                dispObj[2].offiRtBtn.Add(button120);
                dispObj[2].offiRtBtn.Add(button121);
                dispObj[2].offiRtBtn.Add(button122);
                dispObj[2].offiRtBtn.Add(button123);
                dispObj[2].offiRtBtn.Add(button124);
                dispObj[2].offiRtBtn.Add(button125);

                //---- TabIndex ------
                int tabIdx = 39;
                // Numbers run on across all three columns, list by list, in a fixed order. Each
                // column holds 11 lists of 9 controls, which is 99 controls per column. Starting
                // at 39, column 0 takes 39–137, column 1 takes 138–236 and column 2 takes 237–335.
                for (int objIdx = 0; 3 > objIdx; objIdx++)
                {
                    foreach (Panel pl in dispObj[objIdx].panel)
                    {
                        // With TabStop false, the Tab key skips these controls. The TabIndex
                        // values only fix their relative order.
                        pl.TabStop = false;
                        pl.TabIndex = tabIdx;
                        tabIdx++;
                    }
                    foreach (RichTextBox rtb in dispObj[objIdx].authorBox)
                    {
                        rtb.TabStop = false;
                        rtb.TabIndex = tabIdx;
                        tabIdx++;
                    }
                    foreach (PictureBox pb in dispObj[objIdx].iconBox)
                    {
                        pb.TabStop = false;
                        pb.TabIndex = tabIdx;
                        tabIdx++;
                    }
                    foreach (RichTextBox rtb in dispObj[objIdx].textBox)
                    {
                        rtb.TabStop = false;
                        rtb.TabIndex = tabIdx;
                        tabIdx++;
                    }
                    foreach (PictureBox pb in dispObj[objIdx].imgBox)
                    {
                        pb.TabStop = false;
                        pb.TabIndex = tabIdx;
                        tabIdx++;
                    }
                    foreach (PictureBox pb in dispObj[objIdx].replyImgBox)
                    {
                        pb.TabStop = false;
                        pb.TabIndex = tabIdx;
                        tabIdx++;
                    }
                    foreach (RichTextBox rtb in dispObj[objIdx].replyTextBox)
                    {
                        rtb.TabStop = false;
                        rtb.TabIndex = tabIdx;
                        tabIdx++;
                    }
                    foreach (CheckBox cb in dispObj[objIdx].favoCheckBox)
                    {
                        cb.TabStop = false;
                        cb.TabIndex = tabIdx;
                        tabIdx++;
                    }

                    foreach (Button btn in dispObj[objIdx].replyBtn)
                    {
                        btn.TabStop = false;
                        btn.TabIndex = tabIdx;
                        tabIdx++;
                    }
                    foreach (Button btn in dispObj[objIdx].unRtBtn)
                    {
                        btn.TabStop = false;
                        btn.TabIndex = tabIdx;
                        tabIdx++;
                    }
                    foreach (Button btn in dispObj[objIdx].offiRtBtn)
                    {
                        btn.TabStop = false;
                        btn.TabIndex = tabIdx;
                        tabIdx++;
                    }
                }
            }
        }

        /// <summary>
        /// Runs over list indexes 0 to homeObjNon-1. For each list it first applies the deletions
        /// buffered in mergeObj, then the new tweets, then corrects topIdx, and finally empties
        /// that column's buffers. Both passes walk the buffer from last to first and insert at
        /// position 0, so the buffer's own order is kept at the front of the destination list.
        /// </summary>
        private void MergeReadFileTweet()
        {
            int colIdx;
            for (colIdx = 0; homeObjNon > colIdx; colIdx++)
            {
                int tweetCnt = homeObj[colIdx].tweets.Count;
                // topIdx counts from the back of the list, so this converts it into a front-based
                // index. For example, with 10 tweets and topIdx 3, curTopIdx is 10-1-3 = 6.
                int curTopIdx = tweetCnt - 1 - homeObj[colIdx].topIdx;

                // 検索オブジェクトの場合
                if ((3 <= colIdx) && (7 > colIdx))
                {
                    // Columns 3 to 6 pair with srchString[0..3]. A buffer fetched for a keyword
                    // that is no longer current is skipped. The continue also skips the Clear
                    // calls at the end, so that buffer keeps its contents.
                    if (srchString[colIdx - 3] != mergeObj[colIdx].str) continue;
                }
                // delObjを更新
                for (int i = mergeObj[colIdx].delTweets.Count - 1; 0 <= i; i--)
                {

                    // A deletion only takes effect for an id still in tweetDispHash. With buffered
                    // deletions [A,B,C], the inserts at 0 run C, then B, then A, which leaves
                    // delTweets beginning [A,B,C].
                    if (true == CheckSameTweetInDisp(mergeObj[colIdx].delTweets[i], colIdx))
                    {
                        // メモ化コレクションから消す
                        homeObj[colIdx].tweetDispHash.Remove(mergeObj[colIdx].delTweets[i].id);

                        // delTweetsに移す
                        homeObj[colIdx].delTweets.Insert(0, mergeObj[colIdx].delTweets[i]);

                        // The index is found before RemoveAll runs, because it is needed
                        // afterwards to decide whether the removal sat at or behind the current
                        // top.
                        int findIdx =
                            homeObj[colIdx].tweets.FindIndex(delegate(Tweet rt) { return rt.id == mergeObj[colIdx].delTweets[i].id; });
                        homeObj[colIdx].tweets.RemoveAll(delegate(Tweet rt) { return rt.id == mergeObj[colIdx].delTweets[i].id; });
                        // Removing an item at or after curTopIdx shortens the stretch counted by
                        // topIdx. With 10 tweets, topIdx 3 and the tweet at index 8 deleted,
                        // topIdx becomes 2, which still points at list index 6 of the now 9 items.
                        if (curTopIdx <= findIdx) homeObj[colIdx].topIdx--;
                    }
                }
                // merge
                for (int i = mergeObj[colIdx].tweets.Count - 1; 0 <= i; i--)
                {
                    // tweetHash keeps every id ever merged, including tweets later trimmed in
                    // WndProc, so those are not added again. If the same id appears twice in the
                    // buffer, the copy with the higher index is inserted and the other is skipped.
                    if (false == CheckSameTweet(mergeObj[colIdx].tweets[i], colIdx))
                    {
                        // 取得済みメモ化コレクション用
                        try
                        {
                            // Assigning through the Dictionary indexer overwrites an existing key
                            // instead of throwing. The empty catch only swallows errors such as a
                            // null id.
                            homeObj[colIdx].tweetDispHash[mergeObj[colIdx].tweets[i].id] = "1";
                        }
                        catch { };

                        // データ読込用メモ化コレクション
                        try
                        {
                            homeObj[colIdx].tweetHash[mergeObj[colIdx].tweets[i].id] = "1";
                        }
                        catch { };

                        // Because topIdx counts from the back, inserting at the front leaves it
                        // pointing at the same tweet.
                        homeObj[colIdx].tweets.Insert(0, mergeObj[colIdx].tweets[i]);
                    }
                }

                // topIdxのチェックと補正
                if (0 >= homeObj[colIdx].topIdx)
                {
                    // If topIdx reached 0 or below, it is rebuilt from the value CheckMaxRevTweet
                    // returns for the last list index, using the same back-to-front conversion.
                    homeObj[colIdx].topIdx =
                        homeObj[colIdx].tweets.Count - 1 - CheckMaxRevTweet(homeObj[colIdx].tweets.Count - 1, colIdx);
                }
                // Clamps topIdx into 0..Count-1. On an empty list the first check sets it to 0 and
                // the second sets it to -1.
                if (0 > homeObj[colIdx].topIdx) homeObj[colIdx].topIdx = 0;
                if (homeObj[colIdx].tweets.Count <= homeObj[colIdx].topIdx) homeObj[colIdx].topIdx = homeObj[colIdx].tweets.Count-1;
                // Clearing here means every merged list starts the next merge with empty buffers.
                mergeObj[colIdx].tweets.Clear();
                mergeObj[colIdx].delTweets.Clear();
            }
        }

        // Twitterまじりで受け取ったデータを処理するWndProc
        protected override void WndProc(ref Message m)
        {
            // Only WM_COPYDATA is handled here. Every message, including this one, still reaches
            // base.WndProc at the end.
            if (WM_COPYDATA == m.Msg)
            {
                // The sender's struct is copied out of lParam: lpData carries the text payload and
                // dwData carries the list index used as mode.
                COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));

                String strData = cds.lpData;
                int mode = cds.dwData;

                // findresults
                if ((7 <= mode) && (homeObjNon > mode)) OnReadHomeData(mode, strData);
                else if ((int)OBJ_TYPE.MENTIONS == mode) OnReadMentionsData(mode, strData);
                else if ((int)OBJ_TYPE.DIRECT == mode) OnReadDirectData(mode, strData);
                else if ((int)OBJ_TYPE.FAVORITE == mode) OnReadFavoriteData(mode, strData);
                // This check is separate from the else-if chain above it, so modes 3–6 are tested
                // for search data no matter which earlier branch ran.
                if ((3 <= mode) && (7 > mode)) OnReadSrchData(mode, strData);

                int remDat = 0;
                // The bound check uses homeObj.Length (28), so a mode outside 0–27 skips trimming
                // and avoids an out-of-range index.
                if ((0 <= mode) && (homeObj.Length > mode))
                {
                    // remDat is the overflow beyond the maxDispNum setting, whose default is 150.
                    // For example, 160 tweets give remDat 10, and anything at or below 150 gives 0
                    // or less, which skips trimming.
                    remDat = homeObj[mode].tweets.Count - Properties.Settings.Default.maxDispNum;
                }
                if (0 < remDat)
                {
                    // Each pass removes the current last tweet and inserts it at the front of
                    // delTweets. Removing [.., y, z] in that way leaves delTweets starting [y, z],
                    // so the original order is kept.
                    for (int i = 0; i < remDat; i++)
                    {
                        // Only tweetDispHash loses the id. tweetHash keeps it, so a later merge
                        // still treats the trimmed tweet as already seen.
                        homeObj[mode].tweetDispHash.Remove(homeObj[mode].tweets[homeObj[mode].tweets.Count - 1].id);
                        homeObj[mode].delTweets.Insert(0, homeObj[mode].tweets[homeObj[mode].tweets.Count - 1]);
                        homeObj[mode].tweets.Remove(homeObj[mode].tweets[homeObj[mode].tweets.Count - 1]);
                    }
                    // delタブの表示をリセットする
                    homeObj[mode].delNum = 0;

                    // Trimming shortens the back of the list, which is where topIdx is counted
                    // from. For example, with remDat 10 and topIdx 25, topIdx becomes 15, the same
                    // tweet. A result of 0 or less means the top tweet itself was trimmed.
                    homeObj[mode].topIdx = homeObj[mode].topIdx - remDat;
                    // This uses the same rebuild and clamp as MergeReadFileTweet, so after a trim
                    // that removes everything, topIdx ends at -1.
                    if (0 >= homeObj[mode].topIdx)
                    {
                        homeObj[mode].topIdx =
                            homeObj[mode].tweets.Count - 1 - CheckMaxRevTweet(homeObj[mode].tweets.Count - 1, mode);
                    }
                    if (0 > homeObj[mode].topIdx) homeObj[mode].topIdx = 0;
                    if (homeObj[mode].tweets.Count <= homeObj[mode].topIdx) homeObj[mode].topIdx = homeObj[mode].tweets.Count - 1;
                    // Only a trim triggers this redraw, and it starts from the corrected topIdx.
                    DispObjData(true, homeObj[mode].topIdx, mode);
                }

            }
            // 引数の m を渡すようにする
            base.WndProc(ref m);
        }
        /// <summary>
        /// Scrolls the column under the cursor by one step per wheel notch.
        /// </summary>
        private void Form1_MouseWheel(object sender, MouseEventArgs e)
        {
            // One standard notch reports 120, so scr is ±1 per notch. Integer division turns
            // smaller deltas, such as 40, into 0, which leaves topIdx unchanged.
            int scr = e.Delta / 120;
            int nextTop;
            Point current_pos = this.PointToClient(Cursor.Position);
            mouse_pos_x = current_pos.X;
            // The column is chosen only by the cursor's x position. Left of panel8 means column 0,
            // left of panel20 means column 1, and anything else means column 2. GetColObj then
            // turns that column into a homeObj index.
            int colIdx;

            // 表示範囲チェックとstarttop補正用
            if (panel8.Left > mouse_pos_x) colIdx = 0; // 0列目
            else if (panel20.Left > mouse_pos_x) colIdx = 1;
            else colIdx = 2;

            int allIdx = GetColObj(colIdx);

            // 下まで行ってたらスクロールしない
            if ((0 < scr) && (homeObj[allIdx].tweets.Count - 1 <= homeObj[allIdx].topIdx)) return;
            nextTop = homeObj[allIdx].topIdx;
            nextTop += scr;
            // Clamped to 0..Count-1. On an empty list a downward scroll returns early, but an
            // upward or zero scroll reaches MoveScrlPos with -1.
            if (0 > nextTop) nextTop = 0;
            if (homeObj[allIdx].tweets.Count - 1 < nextTop) nextTop = homeObj[allIdx].tweets.Count - 1;
            MoveScrlPos(colIdx, nextTop);
        }
        /// <summary>
        /// Only the key matters; the stored value is never read here. A null id makes ContainsKey
        /// throw.
        /// </summary>
        private bool CheckFavorite(string statusId)
        {
            if (true == favoriteHash.ContainsKey(statusId)) return true;
            else return false;
        }
        /// <summary>
        /// An empty textBox2 sends nothing.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            if (textBox2.Text.Length == 0)
            {
                return;
            }
            try
            { 
                // radioButton1 picks the OAuth path, which also passes textBox6. Otherwise the
                // text goes through tweetApi.PostData to a fixed endpoint with fixed credentials.
                if(radioButton1.Checked)
                {
                // ワンクリックトゥイートの送信パターン切り替え
                    oauth.PostTweet(textBox2.Text, textBox6.Text);
                }
                else
                {
                    tweetApi.PostData("http://twitter.com/statuses/update.xml","YOUR_AUTH_TOKEN","YOUR_AUTH_SECRET",
                                      textBox2.Text);
                }

                // Both boxes are cleared only after the post call returns. When it throws, the
                // error dialog appears and the text stays for another try.
                textBox2.Text = "";
                textBox6.Text = "";
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("書き込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Mergeした要素をAddしていいかどうか（重複チェック）
        private bool CheckSameTweet(Tweet chkTw, int objIdx)
        {
            // This looks in tweetHash, which trimming leaves untouched. It differs from
            // CheckSameTweetInDisp, which only sees tweets still held.
            if (true == homeObj[objIdx].tweetHash.ContainsKey(chkTw.id))
            {
                return true;
            }
            else return false;
        }

        // URL込みの入れ込みは、最終更新が未取得でも測っているため、取得済みの要素チェック
        private bool CheckSameTweetInDisp(Tweet chkTw, int objIdx)
        {
            // tweetDispHash loses an id when a tweet is trimmed or deleted, so this is true only
            // while the tweet is still in the list.
            if (true == homeObj[objIdx].tweetDispHash.ContainsKey(chkTw.id))
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Keys alone mark a status as unread. The stored value is always "1".
        /// </summary>
        private bool CheckUnReadTweet(string statusId)
        {
            if (true == unReadIdHash.ContainsKey(statusId)) return true;
            else return false;
        }
        private void SetUnReadTweet(string statusId)
        {
            try
            {
                // Setting an id that is already unread just rewrites it. The catch swallows a null
                // id.
                unReadIdHash[statusId] = "1";
            }
            catch { };
        }
        private void RemoveUnReadTweet(string statusId)
        {
            try
            {
                // Dictionary.Remove already returns false for a missing key, so the ContainsKey
                // check only avoids that call.
                if (true == CheckUnReadTweet(statusId)) unReadIdHash.Remove(statusId);
            }
            catch { };
        }
        /// <summary>
        /// Asks Flickr for one photo's info and builds a thumbnail address from its farm, server,
        /// id and secret. It returns null on any failure.
        /// </summary>
        private string GetFlickrThumUrlById(string photoId)
        {
            string connectUrl = "http://www.flickr.com/services/rest?method=flickr.photos.getInfo&format=json&api_key=YOUR_FLICKR_API_KEY&photo_id=";
            try
            {
                // GetData receives the base address and the photo id as separate arguments.
                string buf = tweetApi.GetData(connectUrl, photoId);
                if (0 != buf.Length)
                {
                    string[] spStr = { ", \"stat\"" };
                    // Drops the first 23 characters and keeps only the part before `, "stat"`. A
                    // reply shorter than 23 characters throws here and ends in the null return.
                    string replaceBuf = buf.Substring(23);
                    string[] spl = replaceBuf.Split(spStr, System.StringSplitOptions.None);
                    // The object is wrapped in brackets so it can be read as a List<Flickr>. A
                    // parse failure is caught and also ends in null.
                    spl[0] = "[" + spl[0] + "]";
                    if (0 != spl[0].Length)
                    {
                        List<Flickr> fl = JsonConvert.DeserializeObject<List<Flickr>>(spl[0]);
                        if (0 != fl.Count)
                        {
                            // Only the first entry is used. Its four fields are joined into a
                            // static image address ending in _s.jpg.
                            return "http://farm" + fl[0].farm + ".static.flickr.com/" + fl[0].server + "/" + fl[0].id + "_" + fl[0].secret + "_s.jpg";
                        }
                    }
                }
            }catch{};
            // Reached when the reply is empty, the list is empty or any step throws, so callers
            // must handle null.
            return null;
        }
    }
}
