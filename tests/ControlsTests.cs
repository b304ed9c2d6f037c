/*
 * Tests a ColorTextBox and a DragableCheckedListBox on a 300 by 300 form that is made fresh for
 * each test at the screen's top left corner. DropList feeds drops straight into the list's
 * protected drag handlers. The click and drag test moves the real pointer with xdotool, so it
 * needs a display on which the form is visible.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Galrinia.Train.Controls.Editors;
using Galrinia.Train.Controls.ListView;
using NUnit.Framework;

namespace Galrinia.Train.Tests
{
    [TestFixture]
    public class ControlsTests
    {
        /// <summary>
        /// Exposes the list's protected OnDragDrop and OnDragOver so that tests can call them with
        /// DragEventArgs they build, with no key state and Move as the starting effect.
        /// </summary>
        private class DropList : DragableCheckedListBox
        {
            public void Drop(object item, Point screenPoint)
            {
                // The point is given in screen coordinates, the same as a real drop's
                // DragEventArgs.
                OnDragDrop(new DragEventArgs(new DataObject(item), 0, screenPoint.X, screenPoint.Y, DragDropEffects.All, DragDropEffects.Move));
            }

            public DragDropEffects DragOver(IDataObject data)
            {
                DragEventArgs drgevent = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move);
                OnDragOver(drgevent);
                // Effect is read after the handler has run, so it shows what the list accepted.
                return drgevent.Effect;
            }
        }

        private Form form;

        [SetUp]
        public void ShowForm()
        {
            // Manual placement at 0,0 keeps the points that ItemCentre computes on the form, where
            // xdotool can reach them.
            form = new Form { ClientSize = new Size(300, 300), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
        }

        [TearDown]
        public void CloseForm()
        {
            form.Dispose();
        }

        private DropList ShowList()
        {
            DropList list = new DropList { AllowDrop = true, Dock = DockStyle.Fill };
            list.Items.AddRange(new object[] { "G101", "G103", "D301", "K511" });
            form.Controls.Add(list);
            form.Show();
            // Handles pending messages so that the shown list is laid out before its item
            // rectangles are read.
            Application.DoEvents();
            return list;
        }

        private static Point ItemCentre(ListBox list, int index)
        {
            Rectangle rectangle = list.GetItemRectangle(index);
            // Gives a point 30 pixels in from the item's left edge and halfway down it, in screen
            // coordinates for Drop and xdotool.
            return list.PointToScreen(new Point(rectangle.X + 30, rectangle.Y + rectangle.Height / 2));
        }

        [Test]
        public void AppendTextColoursOnlyTheAppendedText()
        {
            ColorTextBox box = new ColorTextBox { Dock = DockStyle.Fill };
            form.Controls.Add(box);
            form.Show();
            box.AppendText("red", Color.Red);
            box.AppendText(Environment.NewLine + "lime", Color.Lime);
            Assert.AreEqual("red" + Environment.NewLine + "lime", box.Text);
            // Selecting a range reads back the colour of its text: the first three characters
            // should be red and the last four lime.
            box.Select(0, 3);
            Assert.AreEqual(Color.Red.ToArgb(), box.SelectionColor.ToArgb());
            box.Select(box.TextLength - 4, 4);
            Assert.AreEqual(Color.Lime.ToArgb(), box.SelectionColor.ToArgb());
        }

        [Test]
        public void DroppedItemMovesToTheDropPositionOrToTheEnd()
        {
            DropList list = ShowList();
            list.SetItemChecked(0, true);
            // G101 is dropped from index 0 on D301's centre, so it ends at index 2 after D301, and
            // its check moves with it.
            list.Drop("G101", ItemCentre(list, 2));
            CollectionAssert.AreEqual(new[] { "G103", "D301", "G101", "K511" }, list.Items);
            CollectionAssert.AreEqual(new[] { "G101" }, list.CheckedItems);
            list.Drop("K511", ItemCentre(list, 0));
            CollectionAssert.AreEqual(new[] { "K511", "G103", "D301", "G101" }, list.Items);
            list.SetItemChecked(1, true);
            // Two pixels above the bottom of the 300 pixel tall list lies below all four items, so
            // G103 goes to the end, and the checked items keep list order.
            list.Drop("G103", list.PointToScreen(new Point(30, list.ClientSize.Height - 2)));
            CollectionAssert.AreEqual(new[] { "K511", "D301", "G101", "G103" }, list.Items);
            CollectionAssert.AreEqual(new[] { "G101", "G103" }, list.CheckedItems);
        }

        [Test]
        public void OnlyTheListsOwnItemsAreDropped()
        {
            DropList list = ShowList();
            Assert.AreEqual(DragDropEffects.Move, list.DragOver(new DataObject("D301")));
            // File-drop data, which holds no string, should be refused with None.
            Assert.AreEqual(DragDropEffects.None, list.DragOver(new DataObject(DataFormats.FileDrop, new[] { "/tmp/G101" })));
        }

        [Test]
        public void LeftClickTogglesTheCheckAndADragKeepsIt()
        {
            DropList list = ShowList();
            Point point = ItemCentre(list, 1);
            for (int click = 1; click <= 2; click++)
            {
                // A real click, since OnMouseDown starts a drag that only the mouse button ends; the
                // pause after it keeps the next click from counting as a double click.
                Process.Start("xdotool", string.Format("mousemove {0} {1} click 1 sleep 0.7", point.X, point.Y)).WaitForExit();
                Stopwatch wait = Stopwatch.StartNew();
                // Handles messages until the check reaches the expected state or five seconds
                // pass. The first click should check the item and the second should clear it, and
                // the assert below reports a timeout.
                while (list.GetItemChecked(1) != (click == 1) && wait.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                }
                Assert.AreEqual(click == 1, list.GetItemChecked(1));
            }
            CollectionAssert.AreEqual(new[] { "G101", "G103", "D301", "K511" }, list.Items);
            // A real drag of a checked item: it moves with its check, and no other item is toggled.
            list.SetItemChecked(0, true);
            Point from = ItemCentre(list, 0), to = ItemCentre(list, 2);
            // The list takes the events while the pointer moves, since the drag starts on the press.
            Process drag = Process.Start("xdotool", string.Format("mousemove {0} {1} mousedown 1 sleep 0.3 mousemove {0} {2} sleep 0.3 mousemove {0} {3} sleep 0.3 mouseup 1 sleep 0.7",
                from.X, from.Y, from.Y + 8, to.Y));
            while (!drag.HasExited)
            {
                Application.DoEvents();
            }
            // G101 is pressed at index 0 and released on index 2, so it ends after D301 and is
            // still the only checked item.
            CollectionAssert.AreEqual(new[] { "G103", "D301", "G101", "K511" }, list.Items);
            CollectionAssert.AreEqual(new[] { "G101" }, list.CheckedItems);
        }
    }
}
