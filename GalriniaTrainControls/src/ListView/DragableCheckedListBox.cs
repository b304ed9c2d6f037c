using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Galrinia.Train.Controls.ListView
{
    /// <summary>
    /// 可拖动的CheckedListBox
    /// </summary>
    public class DragableCheckedListBox : System.Windows.Forms.CheckedListBox
    {
        private System.ComponentModel.IContainer components=null;

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public DragableCheckedListBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 构造
        /// </summary>
        public DragableCheckedListBox(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region 重载方法
        /// <summary>
        /// 当鼠标按下发生
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taken before the drag, because the drop removes and reinserts the selected item. The
            // check toggle below compares the item's place with this original position.
            int index = SelectedIndex;
            object item = SelectedItem;
            // Right clicks and double clicks do not start a drag.
            if (SelectedItem == null || e.Button != MouseButtons.Left || e.Clicks == 2)
                return;
            // DoDragDrop blocks until the drag ends, so OnDragDrop runs before the next line.
            DoDragDrop(SelectedItem, DragDropEffects.All);
            // A click leaves the item in place and toggles its check; a moved item keeps its check.
            if (Items.IndexOf(item) == index)
                SetItemChecked(index, !GetItemChecked(index));
        }
        /// <summary>
        /// 当拖动过度时发生
        /// </summary>
        /// <param name="drgevent"></param>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            // Only a drag of one of this list's items is accepted as a move; other data, such as
            // files, is refused.
            string[] formats = drgevent.Data.GetFormats();
            drgevent.Effect = formats.Length > 0 && Items.Contains(drgevent.Data.GetData(formats[0])) ? DragDropEffects.Move : DragDropEffects.None;
        }
        /// <summary>
        /// 拖动放下时发生
        /// </summary>
        /// <param name="drgevent"></param>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            // Drag coordinates are in screen space. A drop below the last item gives -1.
            int index = IndexFromPoint(PointToClient(new Point(drgevent.X, drgevent.Y)));
            //将拖动的结点从Items中暂时去掉
            // The dragged item comes from the drag data: under Mono the selection follows the
            // mouse during the drag, so SelectedItem is the item under the drop point by now.
            object obj = drgevent.Data.GetData(drgevent.Data.GetFormats()[0]);
            // Removing the item drops its check, so the check goes back with it.
            bool isChecked = GetItemChecked(Items.IndexOf(obj));
            Items.Remove(obj);
            if (index < 0)
            {
                Items.Add(obj, isChecked);
                return;
            }
            // The index was measured before the removal. Moving item 1 onto item 3 places it after
            // the item that was at 3, now at 2.
            Items.Insert(index, obj);
            SetItemChecked(index, isChecked);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region VisualStudio自动生成代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
