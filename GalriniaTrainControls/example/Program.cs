/*
 * Example program for the control library: a DragableCheckedListBox whose items can be dragged to
 * a new place and checked with a left click, above a ColorTextBox that shows coloured text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Galrinia.Train.Controls.Editors;
using Galrinia.Train.Controls.ListView;

namespace Galrinia.Train.Controls.Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "Galrinia.Train.Controls", ClientSize = new Size(320, 240) };
            DragableCheckedListBox list = new DragableCheckedListBox { AllowDrop = true, Dock = DockStyle.Top, Height = 120 };
            list.Items.AddRange(new object[] { "G101", "G103", "D301", "K511", "T109" });
            ColorTextBox text = new ColorTextBox { BackColor = Color.Black, Dock = DockStyle.Fill };
            form.Controls.Add(text);
            form.Controls.Add(list);
            // The colours take effect once the text box has its window, so the text comes after.
            form.Shown += delegate
            {
                text.AppendText("Drag a train to move it, click it to check it.", Color.White);
                text.AppendText(Environment.NewLine + "Lime text", Color.Lime);
                text.AppendText(Environment.NewLine + "Red text", Color.Red);
            };
            Application.Run(form);
        }
    }
}
