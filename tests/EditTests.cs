/*
 * Exercises the editing side of a LayoutBox, each test on a fresh edit-mode box in a shown form
 * from Host.NewBox, closed again with Host.Close. The tests call the box's public editing methods
 * directly and check the items, the selection and the events they raise. Inserting a picture opens
 * a file dialog, so that call runs inside Host.Dialogs with a scripted answer. Dragging a handle
 * has no public entry point, so it finds the internal frame control by type name and calls its
 * protected mouse handlers through reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.InvoiceLayout;
using Xunit;

namespace InvoiceLayout.Tests
{
    /// <summary>Editing a layout: adding, selecting, the clipboard, alignment, order and zoom.</summary>
    public class EditTests
    {
        [Fact]
        public void NewItemPutsEveryTypeOnThePaperWithItsIdAndBounds()
        {
            LayoutBox box = Host.NewBox();
            List<int> added = new List<int>();
            box.UserAddedItem += (s, e) => added.Add(e.ItemID);
            // Seven of the eight item types; Image is added separately because it opens a file
            // dialog.
            ItemType[] types = { ItemType.Text, ItemType.Rectangle, ItemType.Ellipse, ItemType.Grid, ItemType.PageNum, ItemType.TotalText, ItemType.Barcode };
            foreach (ItemType type in types)
            {
                LayoutItem item = box.NewItem(type, false);
                // A Barcode request comes back as a Text item, so the expected type is mapped
                // before comparing.
                Assert.Equal(type == ItemType.Barcode ? ItemType.Text : type, item.ItemType);
                Assert.Same(item, box.GetItem(item.ID));
                Assert.True(item.Width > 0 && item.Height > 0 && item.Left >= 0 && item.Top >= 0);
            }
            LayoutItem image = null;
            Host.Dialogs(() => image = box.NewItem(ItemType.Image, false), Host.OpenFile(Host.PictureFile()));
            Assert.Equal(ItemType.Image, image.ItemType);
            // The picture is 40 pixels wide at 96 dpi, so its width is 40 × 25.4 / 96 ≈ 10.58, the
            // inch-to-millimetre conversion, checked to one decimal place.
            Assert.Equal(40f * 25.4f / 96f, image.Width, 1);

            // Seven items from the loop plus the picture makes eight, each with its own ID.
            Assert.Equal(types.Length + 1, box.Items.Count);
            Assert.Equal(box.Items.Count, box.Items.Select(i => i.ID).Distinct().Count());
            // The box already has a grid, so a second grid request returns null and leaves exactly
            // one.
            Assert.Null(box.NewItem(ItemType.Grid, false));
            Assert.Single(box.GetItems(ItemType.Grid));
            Assert.True(box.Dirty);
            Host.Close(box);
        }

        [Fact]
        public void NewItemOutsideEditModeAddsNothing()
        {
            // A box in Display mode, where NewItem refuses to add items.
            LayoutBox box = Host.NewBox(LayoutMode.Display);
            Assert.Null(box.NewItem(ItemType.Text, false));
            Assert.Empty(box.Items);
            Host.Close(box);
        }

        [Fact]
        public void SelectionSingleMultipleToggleAndClearRaiseTheirEvents()
        {
            LayoutBox box = Host.NewBox();
            LayoutItem a = box.NewItem(ItemType.Text, false), b = box.NewItem(ItemType.Rectangle, false), c = box.NewItem(ItemType.Ellipse, false);
            List<string> changes = new List<string>();
            int userChanges = 0;
            box.ItemSelectionChanged += (s, e) => changes.Add(e.ItemID + (e.IsSelected ? "+" : "-"));
            box.UserSelectionChanged += (s, e) => userChanges++;
            // Clears any selection left by the NewItem calls and resets both counters, so only the
            // calls below are recorded.
            box.ClearSelection();
            changes.Clear();
            userChanges = 0;

            box.SelectItemSingle(a, true);
            box.SelectItemSingle(b, true);
            Assert.Equal(new[] { b }, box.SelectedItems);
            // Selecting b singly first deselects a, so the events run in order: a selected, a
            // deselected, b selected.
            Assert.Equal(new[] { a.ID + "+", a.ID + "-", b.ID + "+" }, changes);

            box.SelectItemMultiple(c, true);
            Assert.Equal(new[] { b, c }, box.SelectedItems);
            // Multiple selection with false removes one item and keeps the rest.
            box.SelectItemMultiple(b, false);
            Assert.Equal(new[] { c }, box.SelectedItems);
            Assert.False(b.Selected);

            // Selects by position in Items, so indexes 0 to 2 cover a, b and c.
            box.SelectItems(new[] { 0, 1, 2 }, true);
            Assert.Equal(3, box.SelectedItems.Count);
            box.ClearSelection();
            Assert.Empty(box.SelectedItems);
            // Only a lower bound is checked, because how many user-selection events each call
            // raises is not pinned down here.
            Assert.True(userChanges >= 4);
            Host.Close(box);
        }

        [Fact]
        public void CopyPasteAddsAnOffsetCopyCutAndDeleteRemove()
        {
            LayoutBox box = Host.NewBox();
            TextItem text = (TextItem)box.NewItem(ItemType.Text, false);
            text.DisplayValue = "abc";
            List<int> deleted = new List<int>();
            box.UserDeletedItem += (s, e) => deleted.Add(e.ItemID);

            box.SelectItemSingle(text, true);
            // Copy and paste work on the selection, so the text item is selected first.
            box.CopyItem();
            box.PasteItem();
            TextItem copy = (TextItem)box.Items.Single(i => i != text);
            Assert.NotEqual(text.ID, copy.ID);
            Assert.Equal("abc", copy.DisplayValue);
            Assert.Equal(text.Left, copy.Left, 1);
            // The copy keeps Left and lands lower than the original, so the two do not overlap
            // exactly.
            Assert.True(copy.Top > text.Top);
            // After pasting, the new copy is the only selected item, so the CutItem below removes
            // the copy.
            Assert.Equal(new[] { copy }, box.SelectedItems);

            // Cut removes the selected copy but keeps it on the clipboard, so the next paste
            // brings a third item back and the count returns to 2.
            box.CutItem();
            Assert.Equal(new[] { text }, box.Items);
            box.PasteItem();
            Assert.Equal(2, box.Items.Count);

            box.SelectItemSingle(text, true);
            box.DeleteItem();
            Assert.DoesNotContain(text, box.Items);
            // The cut raises UserDeletedItem for the copy and the delete raises it for the
            // original, in that order.
            Assert.Equal(new[] { copy.ID, text.ID }, deleted);
            Host.Close(box);
        }

        [Fact]
        public void ArrangeAlignsTheSelectionAndOrderChangesWhichItemIsOnTop()
        {
            LayoutBox box = Host.NewBox();
            LayoutItem a = box.NewItem(ItemType.Rectangle, false), b = box.NewItem(ItemType.Ellipse, false), c = box.NewItem(ItemType.Rectangle, false);
            // a spans x 10 to 30 and y 10 to 20; b spans x 50 to 90 and y 30 to 50.
            a.Left = 10; a.Top = 10; a.Width = 20; a.Height = 10;
            b.Left = 50; b.Top = 30; b.Width = 40; b.Height = 20;
            box.SelectItemsSingle(new[] { a, b }, true);

            // Left moves b to the leftmost edge, 10.
            box.ArrangeItem(ArrangeType.Left);
            Assert.Equal(10f, b.Left);
            // Both now start at 10, with right edges at 30 and 50, so a moves to 50 − 20 = 30 and
            // b stays at 10.
            box.ArrangeItem(ArrangeType.Right);
            Assert.Equal(new[] { 30f, 10f }, new[] { a.Left, b.Left });
            box.ArrangeItem(ArrangeType.HorizontalCenter);
            Assert.Equal(a.Left + a.Width / 2, b.Left + b.Width / 2, 3);
            box.ArrangeItem(ArrangeType.Top);
            Assert.Equal(10f, b.Top);
            box.ArrangeItem(ArrangeType.Bottom);
            Assert.Equal(a.Bottom, b.Bottom, 3);
            box.ArrangeItem(ArrangeType.VerticalCenter);
            Assert.Equal(a.Top + a.Height / 2, b.Top + b.Height / 2, 3);

            // After an order change the items are listed in drawing order, the one on top last.
            box.SelectItemSingle(a, true);
            // Starting from [a, b, c], Foremost moves a to the end of the list, which is on top.
            box.ChangeItemOrder(MovingPosition.Foremost);
            Assert.Equal(new[] { b, c, a }, box.Items);
            // Back moves a one step down, past c: [b, a, c].
            box.ChangeItemOrder(MovingPosition.Back);
            Assert.Equal(new[] { b, a, c }, box.Items);
            // Aftermost moves a to the start of the list, the bottom.
            box.ChangeItemOrder(MovingPosition.Aftermost);
            Assert.Equal(new[] { a, b, c }, box.Items);
            // Front moves a one step up, past b: [b, a, c].
            box.ChangeItemOrder(MovingPosition.Front);
            Assert.Equal(new[] { b, a, c }, box.Items);
            Host.Close(box);
        }

        [Fact]
        public void DraggingACornerHandleOfAFixedRatioItemPastTheOppositeSideKeepsTheRatio()
        {
            LayoutBox box = Host.NewBox();
            LayoutItem item = box.NewItem(ItemType.Rectangle, false);
            item.Left = 100; item.Top = 20; item.Width = 40; item.Height = 20;
            // With the ratio fixed at 40:20, every resize must keep width / height at 2.
            item.SideRatioFixed = true;
            box.SelectItemSingle(item, true);
            // The frame is the shape grown by a 7-pixel handle. The bottom-right handle goes one and a
            // half widths to the left and a little lower; then the bottom-left handle goes a little
            // more than two widths to the right and further down.
            foreach (bool right in new[] { true, false })
            {
                // The pass moving the right handle expects the item to flip so its new right edge
                // lands on the old left edge, and the pass moving the left handle expects the
                // opposite.
                float side = right ? item.Left : item.Right;
                // The frame is looked up again on each pass because the first drag resizes and
                // moves it.
                Control frame = Host.AllControls(box).Single(c => c.GetType().Name == "ItemFrame");
                int width = frame.Width - 7;
                // The press lands 4 pixels inside the bottom corner, within the 7-pixel handle, at
                // the right or the left corner depending on the pass.
                Point press = new Point(right ? frame.Width - 4 : 3, frame.Height - 4);
                Point release = right ? new Point(press.X - width * 3 / 2, press.Y + 10) : new Point(press.X + width * 2 + 10, press.Y + 40);
                // Down, move and up are sent in that order at the press and release points, as a
                // real drag would send them.
                foreach (var step in new[] { Tuple.Create("OnMouseDown", press), Tuple.Create("OnMouseMove", release), Tuple.Create("OnMouseUp", release) })
                    typeof(Control).GetMethod(step.Item1, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frame, new object[] { new MouseEventArgs(MouseButtons.Left, 1, step.Item2.X, step.Item2.Y, 0) });
                // Compared to whole units, since the drag works in screen pixels.
                Assert.Equal(side, right ? item.Right : item.Left, 0);
                Assert.Equal(2.0, item.Width / item.Height, 1);
            }
            Host.Close(box);
        }

        [Fact]
        public void ZoomRescalesThePaperAndRaisesZoomChanged()
        {
            LayoutBox box = Host.NewBox();
            // The paper control sits two levels below the box and is found by its type name.
            Control paper = box.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).First(c => c.GetType().Name == "PaperArea");
            int width = paper.Width;
            int zoomChanged = 0;
            box.ZoomChanged += (s, e) => zoomChanged++;
            box.Zoom = 200;
            // At 200 percent the paper is about twice as wide, with 2 pixels of slack for
            // rounding.
            Assert.InRange(paper.Width, width * 2 - 2, width * 2 + 2);
            // Setting Zoom switches ZoomType to Specify.
            Assert.Equal(ZoomType.Specify, box.ZoomType);
            box.ZoomType = ZoomType.Whole;
            // Whole fits the page into the view, which here is narrower than the 200 percent
            // paper.
            Assert.True(paper.Width < width * 2);
            // One event for the Zoom change and one for the ZoomType change.
            Assert.Equal(2, zoomChanged);
            Host.Close(box);
        }
    }
}
