/*
 * Acts as one match row in a list. The constructor positions the row by its index, stores the row
 * and match indexes, shows the title, and keeps two caller-supplied handlers. Clicking the row
 * raises the select handler, and clicking its delete button raises the delete handler, each with
 * this control as sender. Hovering shows the delete button only when the main window's static
 * GameHighlightsVersion is at least 1.0.0.09.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace UC_Dynamic
{
    /// <summary>
    /// ゲームハイライトリストをゲーム別に表示するListBox内のニコイチ
    /// </summary>
    public partial class UC_MatchItem : UserControl
    {
        public int index = -1;
        public int match_index = -1;

        private System.EventHandler MatchSelectEventHandler;

        private System.EventHandler MatchDeleteEventHandler;

        //コンストラクタ
        public UC_MatchItem(int _index, string title, int _match_index, System.EventHandler _ClickEventHandler, System.EventHandler _MatchDeleteEventHandler)
        {
            InitializeComponent();

            // Rows are placed by top margin in 129-unit steps, so index 2 gives a top margin of
            // 258.
            this.Margin = new System.Windows.Thickness(0,_index*129,0,0);

            index = _index;
            match_index = _match_index;
            tb_GS_Match_Title.Text = title;

             MatchSelectEventHandler +=  _ClickEventHandler;
             MatchDeleteEventHandler +=  _MatchDeleteEventHandler;

        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Passing this as sender lets subscribers read index and match_index from the clicked
            // row.
            if (MatchSelectEventHandler != null)
                MatchSelectEventHandler(this, e);
        }

        //マッチ削除
        private void Bt_GS_Match_delete_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MatchDeleteEventHandler != null)
                MatchDeleteEventHandler(this, e);
        }

        //（バージョン1.0.0.09以上でしか有効じゃない）ホバーで削除ボタン出す
        private void Gr_GS_MatchItem_MouseEnter(object sender, MouseEventArgs e)
        {
            if (UC_Game_Summary_MainWindow.GameHighlightsVersion >= new Version("1.0.0.09"))
                bt_GS_Match_delete.Visibility = System.Windows.Visibility.Visible;
        }
        //ホバーで削除ボタン隠す
        private void Gr_GS_MatchItem_MouseLeave(object sender, MouseEventArgs e)
        {
            bt_GS_Match_delete.Visibility = System.Windows.Visibility.Hidden;
        }

    }
}
