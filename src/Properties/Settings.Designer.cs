namespace WindowsFormsApplication1.Properties {
    
    
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public int maxDispNum {
            get {
                return ((int)(this["maxDispNum"]));
            }
            set {
                this["maxDispNum"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("1,6769100,30,15724700,30,7905700,30,1262800,30,16164800,30,3670800,10,82800" +
            ",10,655400,30")]
        public string colorBookmark {
            get {
                return ((string)(this["colorBookmark"]));
            }
            set {
                this["colorBookmark"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("1,8422600,30,2710386,30,15786156,30,286828,30,12960664,30,1382484,30,2891025" +
            ",30,13054636,30")]
        public string colorNotRead {
            get {
                return ((string)(this["colorNotRead"]));
            }
            set {
                this["colorNotRead"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("14663423,4013373,2541865,14663423,4013373,2541865,14663423,4013373,2541865,14663" +
            "423,4013373,2541865,14663423,4013373,2541865")]
        public string fontColor {
            get {
                return ((string)(this["fontColor"]));
            }
            set {
                this["fontColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("0, メイリオ, 8.25, , メイリオ, 8.25, , メイリオ, 8.25, , メイリオ, 8.25, , メイリオ, 8.25, , あきらフォン J, 11.25, , シンゴシック, 10.25, , ラノフ, 8.25, , Keraio" +
            " 212, 10.25, , グリモワール Std, 15.75")]
        public string fontUse {
            get {
                return ((string)(this["fontUse"]));
            }
            set {
                this["fontUse"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1,0.1,0.1")]
        public string chinaNoFont {
            get {
                return ((string)(this["chinaNoFont"]));
            }
            set {
                this["chinaNoFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("1,15790320,35,16053492,35,16119285,35,16513504,35,15724527,35,16777214,35")]
        public string tweetFrameColor {
            get {
                return ((string)(this["tweetFrameColor"]));
            }
            set {
                this["tweetFrameColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("1,16449018,30,13690492,30,14803425,30,14276027,30,14803425,30,16379134,30,1472848" +
            "7,30,12642761,30,13491090,30,13885404,30,14211546,30,13817182,30,14279910,30")]
        public string colorUse {
            get {
                return ((string)(this["colorUse"]));
            }
            set {
                this["colorUse"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("13960093,3877855,2473593,14160161,3877855,2473593,13960093,3877855,2473593,1396" +
            "0093,3877855,2473593,13960093,3877855,2473593,850217,2276647,1666251")]
        public string backColor {
            get {
                return ((string)(this["backColor"]));
            }
            set {
                this["backColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("1,12839113,30,10604430,30,12642761,30,10407936,30,12711751,30,13621470,30,1181" +
            "9010,30,10604430,30,11620532,30,12178317,30,12709279,30,12244893,30,12709346,30")]
        public string colorMin {
            get {
                return ((string)(this["colorMin"]));
            }
            set {
                this["colorMin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("166, 230, 69")]
        public string myReplyColor {
            get {
                return ((string)(this["myReplyColor"]));
            }
            set {
                this["myReplyColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1,0.1,0.1")]
        public string chinaOldFont {
            get {
                return ((string)(this["chinaOldFont"]));
            }
            set {
                this["chinaOldFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0")]
        public string myTweetColor {
            get {
                return ((string)(this["myTweetColor"]));
            }
            set {
                this["myTweetColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("1,16775130,20,2543720,20,10417552,20,240,20,3680382,20,13156979,20,9127187,20,0," +
            "20,592137,20,11420061,20,160,20,6114471,20")]
        public string tweetColor {
            get {
                return ((string)(this["tweetColor"]));
            }
            set {
                this["tweetColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool autoAccepct {
            get {
                return ((bool)(this["autoAccepct"]));
            }
            set {
                this["autoAccepct"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
        public string formSize {
            get {
                return ((string)(this["formSize"]));
            }
            set {
                this["formSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int chinaNoFontSize {
            get {
                return ((int)(this["chinaNoFontSize"]));
            }
            set {
                this["chinaNoFontSize"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("YOUR_CONSUMER_KEY")]
        public string consumerKey {
            get {
                return ((string)(this["consumerKey"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("518")]
        public int position {
            get {
                return ((int)(this["position"]));
            }
            set {
                this["position"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("13,13,13")]
        public string chinaOldFontColor {
            get {
                return ((string)(this["chinaOldFontColor"]));
            }
            set {
                this["chinaOldFontColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("166, 230, 69")]
        public string tweetMineColor {
            get {
                return ((string)(this["tweetMineColor"]));
            }
            set {
                this["tweetMineColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("1,0,0,0,0,0,0")]
        public string extracItem {
            get {
                return ((string)(this["extracItem"]));
            }
            set {
                this["extracItem"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("13,13,13")]
        public string chinaNoFontColor {
            get {
                return ((string)(this["chinaNoFontColor"]));
            }
            set {
                this["chinaNoFontColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int chinaOldFontSize {
            get {
                return ((int)(this["chinaOldFontSize"]));
            }
            set {
                this["chinaOldFontSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int windowState {
            get {
                return ((int)(this["windowState"]));
            }
            set {
                this["windowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int chinaOldLen {
            get {
                return ((int)(this["chinaOldLen"]));
            }
            set {
                this["chinaOldLen"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.String)]
        [global::System.Configuration.DefaultSettingValueAttribute("YOUR_CONSUMER_SECRET")]
        public string consumerSecret {
            get {
                return ((string)(this["consumerSecret"]));
            }
        }
    }
}
