/*
 * Acts as one entry inside a ComboBox's list. It remembers its parent ComboBox and its position in
 * that list. Clicking the grid selects that position and closes the drop-down. Clicking the delete
 * button forwards the click to a handler supplied at construction. The delete button shows when
 * the pointer enters the grid and hides when it leaves the item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UC_Dynamic
{
    /// <summary>
    /// ゲーム選択ComboBoxの要素アイテム
    /// </summary>
    public partial class UC_IconComboBox : UserControl
    {
        /// <summary>
        /// Written into the parent ComboBox's SelectedIndex on click.
        /// </summary>
        public int index = -1;

        private System.EventHandler GameAllMatchDeleteEventHandler;

        private ComboBox cb;

        /// <summary>
        /// Comboboxの要素アイテム
        /// </summary>
        /// <param name="_cb">親となるComboBox</param>
        /// <param name="_index">何個目の要素かを特定する為のインデックス</param>
        public UC_IconComboBox(UC_Game_Summary_MainWindow _MainWindow, ComboBox _cb, int _index, System.EventHandler _GameAllMatchDeleteEventHandler)
        {
            InitializeComponent();

            // The accessible name comes from the main window's resources, and FindResource throws
            // if that key is missing.
            this.SetValue(System.Windows.Automation.AutomationProperties.NameProperty, (string)_MainWindow.FindResource("Str_GS_Games"));

            cb = _cb;
            index = _index;
            this.GameAllMatchDeleteEventHandler += _GameAllMatchDeleteEventHandler;
        }

        //項目クリック
        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Selection is by position, so index must match this entry's place in cb's items or a
            // different entry is selected.
            cb.SelectedIndex = index;
            cb.IsDropDownOpen = false;
        }

        //マッチ削除
        private void Bt_GS_GameInfo_delete_Click(object sender, RoutedEventArgs e)
        {
            // The subscriber gets this control as sender, so it can read index to know which entry
            // to delete.
            if (GameAllMatchDeleteEventHandler != null)
                GameAllMatchDeleteEventHandler(this, e);
        }

        //項目マウスモーション
        private void ComboBoxItem_MouseLeave(object sender, MouseEventArgs e)
        {
            bt_GS_GameInfo_delete.Visibility = Visibility.Hidden;
        }
        //項目マウスモーション
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            bt_GS_GameInfo_delete.Visibility = Visibility.Visible;
        }

    }
}
