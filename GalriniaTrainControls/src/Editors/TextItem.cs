/*
 * Holds one piece of text meant for a ColorTextBox, together with its color, a line break string
 * and whether that break goes before or after the text; the class only stores these values and
 * acts on none of them itself.
 */
using System;
using System.Drawing;

namespace Galrinia.Train.Controls.Editors
{
    public class TextItem
    {
        #region 字段
        private ColorTextBox _textBox;
        private string _text = string.Empty;
        /// <summary>
        /// White until a caller sets another color.
        /// </summary>
        private Color _foreColor=Color.White;    
        /// <summary>
        /// Starts as the platform's line break, such as "\r\n" on Windows.
        /// </summary>
        private string _newLine=Environment.NewLine;
        /// <summary>
        /// Left unset, this is Before, the enum's first member and so its zero value.
        /// </summary>
        private NewLineLocation _location;
        #endregion

        #region 属性
        /// <summary> 
        /// 要呈现的文本
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        /// <summary>
        /// 要呈现在的文本框
        /// </summary>
        public ColorTextBox TextBox
        {
            get { return _textBox; }
            set { _textBox = value; }
        }
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }
        public string NewLine
        {
            get { return _newLine; }
            set { _newLine = value; }
        }
        public NewLineLocation Location
        {
            get { return _location; }
            set { _location = value; }
        }
        #endregion
    }
    /*
     * 换行符相对于要呈现的字符串的位置
     */
    public enum NewLineLocation
    {
        /*
         * 加在前面
         */
        Before,
        /*
         * 加在后面
         */
        After
    }
}
