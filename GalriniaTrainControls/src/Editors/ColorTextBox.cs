using System.Windows.Forms;
using System.Drawing;

namespace Galrinia.Train.Controls.Editors
{/// <summary>
    /// 彩色文本必备方法
    /// </summary>
    public class ColorTextBox : RichTextBox
    {
        private System.ComponentModel.IContainer components=null;

        #region VisualStudio自动生成代码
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public ColorTextBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 构造
        /// </summary>
        public ColorTextBox(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 指定颜色附加
        /// </summary>
        /// <param name="text"></param>
        /// <param name="color"></param>
        public virtual void AppendText(string text, Color color)
        {
            // Appended text sits at the end. With 10 characters and "abcd" added, start is 10 and
            // the length 14. The box may keep a line break as one character, so the appended
            // length is measured rather than taken from text.
            int start = this.TextLength;

            base.AppendText(text);

            if (start > -1)
                this.Select(start, this.TextLength - start);

            // Only the selected range, the text just added, takes the color.
            SelectionColor = color;
            // Moves the caret to the end with nothing selected, so the color does not spread to
            // other text.
            this.SelectionStart = this.TextLength;

            this.Focus();
        }
        #endregion
    }
}
