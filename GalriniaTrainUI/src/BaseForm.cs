using System;
using System.Drawing;
using System.Windows.Forms;
using Galrinia.Train.Controls.Editors;

namespace Galrinia.Train.UI
{
    /// <summary>
    /// The program's forms: a tray icon (with EnableNotifyIcon, minimising hides the form to the
    /// tray, a double click on the icon brings it back, and its menu exits) and coloured log lines.
    /// </summary>
    public class BaseForm : Form
    {
        protected NotifyIcon notifyIcon;

        /// <summary>
        /// Set while the window comes back from the tray, until it is normal again: under Mono it
        /// first reports the minimised state that it had.
        /// </summary>
        private bool restoring;

        public BaseForm()
        {
            notifyIcon = new NotifyIcon { ContextMenuStrip = new ContextMenuStrip() };
            notifyIcon.ContextMenuStrip.Items.Add("退出", null, delegate { ConfirmExit(); });
            notifyIcon.DoubleClick += notifyIcon_DoubleClick;
        }

        public bool EnableNotifyIcon { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            notifyIcon.Icon = Icon;
            notifyIcon.Visible = EnableNotifyIcon;
            base.OnLoad(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (WindowState == FormWindowState.Normal)
            {
                restoring = false;
            }
            if (EnableNotifyIcon && WindowState == FormWindowState.Minimized && !restoring)
            {
                Hide();
                if (!string.IsNullOrEmpty(notifyIcon.BalloonTipText))
                {
                    notifyIcon.ShowBalloonTip(3000);
                }
            }
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Normal before it is shown: under Mono a form shown while minimised is minimised again.
            restoring = true;
            WindowState = FormWindowState.Normal;
            Show();
            Activate();
        }

        /// <summary>
        /// Asks, and exits when the answer is yes.
        /// </summary>
        protected void ConfirmExit()
        {
            if (MessageBox.Show("确定要退出" + Text + "吗?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                notifyIcon.Visible = false;
                Application.Exit();
            }
        }

        /// <summary>
        /// Appends one line in a colour. Worker threads write the log too, so the line is handed to
        /// the text box's own thread.
        /// </summary>
        protected void Output(ColorTextBox textBox, string text, Color color)
        {
            if (textBox.InvokeRequired)
            {
                textBox.Invoke(new Action<ColorTextBox, string, Color>(Output), textBox, text, color);
                return;
            }
            TextItem item = new TextItem { TextBox = textBox, Text = text, ForeColor = color };
            // No line break before the first line.
            string newLine = item.TextBox.TextLength > 0 ? item.NewLine : string.Empty;
            item.TextBox.AppendText(item.Location == NewLineLocation.Before ? newLine + item.Text : item.Text + item.NewLine, item.ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                notifyIcon.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
