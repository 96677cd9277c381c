/*
 * Acts as one game's row in a per-game settings list. The constructor merges the main window's
 * language, style and image dictionaries into its own resources. It then fills in the icon, the
 * name, the tooltip and the enable checkbox. Checking or unchecking the box raises the matching
 * public event. That event passes the game ID string as sender and null as the event args, so
 * subscribers identify the game by casting the sender.
 */
using System;
using System.Windows.Media;

namespace UC_Dynamic
{
    /// <summary>
    /// ゲーム別設定のリストのニコイチ
    /// </summary>
    public partial class UC_Settings_Games_Child : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Game identifier sent as the sender of both events.
        /// </summary>
        private string sGameID = "";

        public event System.EventHandler Ch_GS_Setting_Games_Enable_Handler;
        public event System.EventHandler Ch_GS_Setting_Games_Disable_Handler;

        // コンストラクタ
        /// <param name="_sGameID">各ゲームのGameID（String形式）</param>
        /// <param name="_imgGameIcon">各ゲームのアイコン</param>
        /// <param name="_sGameName">各ゲームのGameName</param>
        /// <param name="_bIsEnable">各ゲームが有効とされているか</param>
        public UC_Settings_Games_Child(UC_Game_Summary_MainWindow _MainWindow, string _sGameID, ImageBrush _imgGameIcon, string _sGameName,bool _bIsEnable = true)
        {
            InitializeComponent();

            // Merging these lets resource lookups inside this control find the same language,
            // style and image keys as the main window.
            this.Resources.MergedDictionaries.Add(_MainWindow.resLanguageDictionary);
            this.Resources.MergedDictionaries.Add(_MainWindow.resCustomStyleDictionary);
            this.Resources.MergedDictionaries.Add(_MainWindow.resImageDictionary);

            sGameID = _sGameID;
            Cv_GS_Settings_Game_Icon.Background = _imgGameIcon;
            tb_GS_Setting_Game_Name.Text = _sGameName;
            br_GS_Settings_Games_Child.ToolTip = _sGameName;
            ch_GS_Setting_Game_Enable.IsChecked = _bIsEnable;

            // The checkbox's accessible name is the game name, so each toggle is announced with
            // the game it controls.
            ch_GS_Setting_Game_Enable.SetValue(System.Windows.Automation.AutomationProperties.NameProperty, _sGameName);

        }

        //ゲームごとの有効/無効を監視

        //ゲームごとの有効/無効：有効にしたとき
        private void Ch_GS_Setting_Games_Enable_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The null check keeps the event silent when nobody has subscribed. Handlers must cast
            // sender to string and cannot use the args, which are null.
            if (Ch_GS_Setting_Games_Enable_Handler != null)
                Ch_GS_Setting_Games_Enable_Handler(sGameID, null);
        }
        //ゲームごとの有効/無効：無効にしたとき
        private void Ch_GS_Setting_Games_Enable_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // This follows the same path as enabling but raises the separate disable event, so
            // tracking the state needs subscriptions to both events.
            if (Ch_GS_Setting_Games_Disable_Handler != null)
                Ch_GS_Setting_Games_Disable_Handler(sGameID, null);
        }
    }
}
