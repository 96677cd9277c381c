/*
 * Loads a game-highlights XML record file, lets the user browse and delete its recorded matches,
 * and saves per-game enable settings. The constructor merges the resource dictionaries, loads the
 * file named by the first command-line argument, then fills the game combo box and the per-game
 * settings list. Picking a game rebuilds its match list. Every delete or enable change edits the
 * in-memory XDocument, writes the whole file back, and refreshes the combo box.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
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
        /// <summary>
        /// Kept for the window's lifetime: all handlers edit this one document and then save it
        /// over sRecordPath.
        /// </summary>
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
            // A relative path, including the default, is resolved against the current working
            // directory.
            sRecordPath = args.Length > 1 ? args[1] : "GameHighlights.xml";
            xdRecords = XDocument.Load(sRecordPath);
            // If the root has no Version attribute, the cast gives null and the Version
            // constructor throws.
            GameHighlightsVersion = new Version((string)xdRecords.Root.Attribute("Version"));

            ShowGames();

            //ゲーム別設定のリスト
            foreach (XElement game in xdRecords.Root.Elements("Game"))
            {
                UC_Settings_Games_Child child = new UC_Settings_Games_Child(this, (string)game.Attribute("ID"), GetGameIcon(game), (string)game.Attribute("Name"), (bool?)game.Attribute("Enable") ?? true);
                child.Ch_GS_Setting_Games_Enable_Handler += Ch_GS_Setting_Games_Enable;
                child.Ch_GS_Setting_Games_Disable_Handler += Ch_GS_Setting_Games_Disable;
                sp_GS_Settings_Games.Children.Add(child);
            }
        }

        //Resources/_name.xamlを読んでウィンドウのResourcesにマージする
        private ResourceDictionary MergeDictionary(string _name)
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            dictionary.Source = new Uri("Resources/" + _name + ".xaml", UriKind.Relative);
            // Merging into the window's own Resources lets FindResource in ShowGames resolve keys
            // such as Str_GS_Match.
            this.Resources.MergedDictionaries.Add(dictionary);
            return dictionary;
        }

        //ゲームのアイコン（Icon属性がなければnull）：記録ファイルのフォルダからの相対パス
        private ImageBrush GetGameIcon(XElement _game)
        {
            string sIcon = (string)_game.Attribute("Icon");
            if (sIcon == null)
                return null;
            // Icons are resolved from the record file's folder, not the working directory: for a
            // record at sub/GameHighlights.xml with Icon "a.png", the image is sub/a.png.
            string sFolder = Path.GetDirectoryName(Path.GetFullPath(sRecordPath));
            return new ImageBrush(new BitmapImage(new Uri(Path.Combine(sFolder, sIcon))));
        }

        //ゲーム選択ComboBoxを作り直す（選択中のゲームはそのまま）
        private void ShowGames()
        {
            // Clearing the items drops the selection, so the index is saved first and restored
            // afterwards. Restoring it raises SelectionChanged again, which rebuilds the match
            // list after a delete.
            int iSelected = cb_GS_Games.SelectedIndex;
            cb_GS_Games.Items.Clear();
            foreach (XElement game in xdRecords.Root.Elements("Game"))
            {
                // The index passed is the item's position, which matches the order of the Game
                // elements; GameAllMatchDelete uses it to find the game.
                UC_IconComboBox item = new UC_IconComboBox(this, cb_GS_Games, cb_GS_Games.Items.Count, GameAllMatchDelete);
                item.tb_GS_Game_Name.Text = (string)game.Attribute("Name");
                item.tb_GS_Game_id.Text = (string)game.Attribute("ID");
                item.tb_GS_Match_Count.Text = game.Elements("Match").Count().ToString();
                item.tb_GS_Label_Match.Text = (string)FindResource("Str_GS_Match");
                // Shows the last Match's StartTime, or nothing when the game has no matches.
                item.tb_GS_LastMatch_Time.Text = (string)game.Elements("Match").LastOrDefault()?.Attribute("StartTime");
                item.cv_GS_Game_Icon.Background = GetGameIcon(game);
                cb_GS_Games.Items.Add(item);
            }
            cb_GS_Games.SelectedIndex = iSelected;
        }

        //選択中のゲーム（未選択ならnull）
        private XElement SelectedGame()
        {
            // With no selection, SelectedIndex is -1 and ElementAtOrDefault returns null.
            return xdRecords.Root.Elements("Game").ElementAtOrDefault(cb_GS_Games.SelectedIndex);
        }

        //ゲーム選択：そのゲームのマッチリストを作り直す
        private void Cb_GS_Games_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            gr_GS_MatchList.Children.Clear();
            XElement game = SelectedGame();
            if (game == null)
                return;
            foreach (XElement match in game.Elements("Match"))
            {
                // The item's position is also its match index, matching the order of the Match
                // elements, which MatchDelete relies on.
                int i = gr_GS_MatchList.Children.Count;
                UC_MatchItem item = new UC_MatchItem(i, (string)match.Attribute("Title"), i, MatchSelect, MatchDelete);
                item.tb_GS_Match_ID.Text = (string)match.Attribute("ID");
                item.tb_GS_Match_Start_Time.Text = (string)match.Attribute("StartTime");
                item.tb_GS_Match_Info.Text = (string)match.Attribute("Info");
                gr_GS_MatchList.Children.Add(item);
            }
        }

        //マッチ選択：クリックされた項目だけチェックする
        private void MatchSelect(object sender, EventArgs e)
        {
            // Unchecks every other item so exactly one match is checked, like a radio group.
            foreach (UC_MatchItem item in gr_GS_MatchList.Children)
                item.rb_GS_MatchItem.IsChecked = item == sender;
        }

        //マッチ削除
        private void MatchDelete(object sender, EventArgs e)
        {
            // The index matches the current list because the list is rebuilt after every delete
            // through ShowGames.
            SelectedGame().Elements("Match").ElementAt(((UC_MatchItem)sender).match_index).Remove();
            xdRecords.Save(sRecordPath);
            ShowGames();
        }

        //ゲームの全マッチ削除
        private void GameAllMatchDelete(object sender, EventArgs e)
        {
            // Removes only the game's Match children; the Game element and its attributes stay.
            xdRecords.Root.Elements("Game").ElementAt(((UC_IconComboBox)sender).index).Elements("Match").Remove();
            xdRecords.Save(sRecordPath);
            ShowGames();
        }

        //ゲームごとの有効/無効：senderはゲームID
        private void Ch_GS_Setting_Games_Enable(object sender, EventArgs e)
        {
            SaveGameEnable((string)sender, true);
        }
        private void Ch_GS_Setting_Games_Disable(object sender, EventArgs e)
        {
            SaveGameEnable((string)sender, false);
        }
        private void SaveGameEnable(string _sGameID, bool _bIsEnable)
        {
            // First throws if no game has this ID. SetAttributeValue adds or replaces the Enable
            // attribute, which the constructor reads back, defaulting to true when it is missing.
            xdRecords.Root.Elements("Game").First(game => (string)game.Attribute("ID") == _sGameID).SetAttributeValue("Enable", _bIsEnable);
            xdRecords.Save(sRecordPath);
        }
    }
}
