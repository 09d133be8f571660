/*
 * Adds three key/secret string pairs, a private enum and a struct to the partial Form1, and
 * declares three helper classes alongside it. TweetObj bundles reading state for one list with its
 * tweets and two lookup dictionaries. DispObj holds eleven lists of WinForms controls.
 * DispNumParam holds three fixed-size integer arrays whose names match TweetObj's dispNum, delNum
 * and readNext fields.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WindowsFormsApplication1
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        //Consumer Key (API Key)
        //Consumer Secret (API Secret)
 
        public static string CONSUMER_KEY_0 = "YOUR_CONSUMER_KEY_0";
        public static string CONSUMER_SECRET_0 = "YOUR_CONSUMER_SECRET_0";
        //--------------------------
        public static string CONSUMER_KEY_1 = "YOUR_CONSUMER_KEY_1";
        public static string CONSUMER_SECRET_1 = "YOUR_CONSUMER_SECRET_1";
        //--------------------------
        public static string CONSUMER_KEY_2 = "YOUR_CONSUMER_KEY_2";
        public static string CONSUMER_SECRET_2 = "YOUR_CONSUMER_SECRET_2";


        /// <summary>
        /// No member has an explicit value, so the values run 0 to 11 in declaration order: home is
        /// 0, favo is 3 and list1 is 11.
        /// </summary>
        private enum ComboList
        {
            home,
            ment,
            direct,
            favo,
            key1,
            key2,
            from,
            to,
            extrac,
            auto,
            non,
            list1
        }

        /// <summary>
        /// A C# struct has sequential layout by default, so the fields keep the order dwData,
        /// cbData, lpData; a default instance holds 0, 0 and null.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public int dwData;
            public int cbData;
            public string lpData;
        }

    }

 
    public class TweetObj
    {
        /// <summary>
        /// Seeds readNext in every new instance, so a fresh TweetObj starts with readNext equal to
        /// 200.
        /// </summary>
        private const int readMax = 200;
        private const int srchListNum = 4;
        public int dispNum;
        public int prevDispPos;
        public int topIdx;
        public bool readFirst;
        public int readNext;
        public int delNum;
        public int delTopIdx;
        /// <summary>
        /// XmlSerializer skips both dictionaries. On deserialization they keep the empty instances
        /// the constructor created, so their contents do not survive a save and load.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Dictionary<string, string> tweetHash;
        [System.Xml.Serialization.XmlIgnore()]
        public Dictionary<string, string> tweetDispHash;
        public string str;
        /// <summary>
        /// Public list fields are written by XmlSerializer and refilled from saved data when a
        /// stored object is loaded.
        /// </summary>
        public List<Tweet> tweets;
        public List<Tweet> delTweets;
        public System.DateTime lastReadTime;

        /// <summary>
        /// Creates all four collections so callers can add entries without null checks. The int
        /// fields not set here stay 0, str stays null and lastReadTime stays DateTime.MinValue
        /// until assigned.
        /// </summary>
        public TweetObj()
        {
            this.readFirst = true;
            this.readNext = readMax;

            this.tweetHash = new Dictionary<string, string>();
            this.tweetDispHash = new Dictionary<string, string>();

            this.tweets = new List<Tweet>();
            this.delTweets = new List<Tweet>();
        }

    }


    class DispObj
    {
        public List<System.Windows.Forms.Panel> panel;
        public List<System.Windows.Forms.RichTextBox> authorBox;
        public List<System.Windows.Forms.PictureBox> iconBox;
        public List<System.Windows.Forms.RichTextBox> textBox;
        public List<System.Windows.Forms.PictureBox> imgBox;
        public List<System.Windows.Forms.PictureBox> replyImgBox;
        public List<System.Windows.Forms.RichTextBox> replyTextBox;
        public List<System.Windows.Forms.CheckBox> favoCheckBox;
        public List<System.Windows.Forms.Button> replyBtn;
        public List<System.Windows.Forms.Button> unRtBtn;
        public List<System.Windows.Forms.Button> offiRtBtn;

        /// <summary>
        /// All eleven lists start empty, never null.
        /// </summary>
        public DispObj()
        {
            this.panel = new List<System.Windows.Forms.Panel>();
            this.authorBox = new List<System.Windows.Forms.RichTextBox>();
            this.iconBox = new List<System.Windows.Forms.PictureBox>();
            this.textBox = new List<System.Windows.Forms.RichTextBox>();
            this.imgBox = new List<System.Windows.Forms.PictureBox>();
            this.replyImgBox = new List<System.Windows.Forms.PictureBox>();
            this.replyTextBox = new List<System.Windows.Forms.RichTextBox>();
            this.favoCheckBox = new List<System.Windows.Forms.CheckBox>();
            this.replyBtn = new List<System.Windows.Forms.Button>();
            this.unRtBtn = new List<System.Windows.Forms.Button>();
            this.offiRtBtn = new List<System.Windows.Forms.Button>();
        }


    }

    public class DispNumParam
    {
        public int[] dispNum;
        public int[] delNum;
        public int[] readNext;

        /// <summary>
        /// Each array has 30 zero-filled slots, so valid indexes run from 0 to 29.
        /// </summary>
        public DispNumParam()
        {
            this.dispNum = new int[30];
            this.delNum = new int[30];
            this.readNext = new int[30];
        }
    }



}
