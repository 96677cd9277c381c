using System;
using System.Windows;
using System.Xml.Linq;

namespace UC_Dynamic
{
    /// <summary>
    /// ゲームサマリーのメインウィンドウ
    /// </summary>
    public partial class UC_Game_Summary_MainWindow : Window
    {
        /// <summary>
        /// 表示しているハイライト記録を書いたレコーダーのバージョン
        /// </summary>
        public static Version GameHighlightsVersion;

        public ResourceDictionary resLanguageDictionary;
        public ResourceDictionary resCustomStyleDictionary;
        public ResourceDictionary resImageDictionary;

        //ハイライト記録ファイルのパスと内容
        private string sRecordPath;
        private XDocument xdRecords;

        //コンストラクタ
        public UC_Game_Summary_MainWindow()
        {
            InitializeComponent();

            // コントロールを作る前に辞書をマージする
            resLanguageDictionary = MergeDictionary("Language");
            resCustomStyleDictionary = MergeDictionary("CustomStyle");
            resImageDictionary = MergeDictionary("Image");

            //記録ファイル：第1引数、なければカレントフォルダのGameHighlights.xml
            string[] args = Environment.GetCommandLineArgs();
            sRecordPath = args.Length > 1 ? args[1] : "GameHighlights.xml";
            xdRecords = XDocument.Load(sRecordPath);
            GameHighlightsVersion = new Version((string)xdRecords.Root.Attribute("Version"));
        }

        //Resources/_name.xamlを読んでウィンドウのResourcesにマージする
        private ResourceDictionary MergeDictionary(string _name)
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            dictionary.Source = new Uri("Resources/" + _name + ".xaml", UriKind.Relative);
            this.Resources.MergedDictionaries.Add(dictionary);
            return dictionary;
        }
    }
}
