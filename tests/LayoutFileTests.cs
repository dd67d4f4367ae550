/*
 * Checks that a layout survives WriteLayout and ReadLayout. The layout is built with one item of
 * each type, a grid with two columns, a moved item, a paper width and a background image. It is
 * written with or without CryptoStream, to a byte array or a stream, then read into a fresh box on
 * a second form and compared item by item. It also checks the Dirty flag around saving, reading an
 * empty layout, and how moving a grid column renumbers the columns' DisplayIndex.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Brisalin.LANLEVO.Framework.InvoiceLayout;
using Xunit;
using GridItem = Brisalin.LANLEVO.Framework.InvoiceLayout.GridItem;

namespace InvoiceLayout.Tests
{
    /// <summary>Saving and loading layouts, and the grid's columns they carry.</summary>
    public class LayoutFileTests
    {
        private static LayoutBox LayoutWithEveryItem()
        {
            LayoutBox box = Host.NewBox();
            foreach (ItemType type in new[] { ItemType.Text, ItemType.Rectangle, ItemType.Ellipse, ItemType.Grid, ItemType.PageNum, ItemType.TotalText, ItemType.Barcode })
                box.NewItem(type, false);
            Host.Dialogs(() => box.NewItem(ItemType.Image, false), Host.OpenFile(Host.PictureFile()));
            ((TextItem)box.Items[0]).DisplayValue = "标题";
            GridItem grid = box.OneGridItem;
            grid.Columns.Add(new GridItemColumn("Item", "品名") { DataPropertyName = "Item", Width = 30 });
            grid.Columns.Add(new GridItemColumn("Qty", "数量") { DataPropertyName = "Qty" });
            box.Items[1].Left = 77;
            box.PaperWidth = 300;
            // A background image, so the check that it comes back after reading has something to
            // find.
            box.BackgroundImage = new Bitmap(8, 8);
            return box;
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void EveryItemSurvivesWriteThenRead(bool crypto, bool asStream)
        {
            LayoutBox box = LayoutWithEveryItem();
            box.CryptoStream = crypto;
            byte[] layout;
            // Both the stream and the byte-array overloads are covered.
            if (asStream)
            {
                MemoryStream stream = new MemoryStream();
                Assert.True(box.WriteLayout(stream));
                layout = stream.ToArray();
            }
            else
                layout = box.WriteLayout();
            // Writing does not clear Dirty; only AcceptChange does.
            Assert.True(box.Dirty);
            box.AcceptChange();
            Assert.False(box.Dirty);

            LayoutBox loaded = Host.NewBox();
            // The reading box needs the same CryptoStream setting as the writer.
            loaded.CryptoStream = crypto;
            Assert.True(asStream ? loaded.ReadLayout(new MemoryStream(layout)) : loaded.ReadLayout(layout));
            // Type, ID, position and size are joined into one string per item, so order and every
            // value must match.
            Assert.Equal(box.Items.Select(i => i.ItemType + "#" + i.ID + "@" + i.Left + "," + i.Top + "/" + i.Width + "x" + i.Height),
                loaded.Items.Select(i => i.ItemType + "#" + i.ID + "@" + i.Left + "," + i.Top + "/" + i.Width + "x" + i.Height));
            Assert.Equal("标题", ((TextItem)loaded.Items[0]).DisplayValue);
            Assert.Equal(new[] { "品名:Item", "数量:Qty" }, loaded.OneGridItem.Columns.Select(c => c.HeaderText + ":" + c.DataPropertyName));
            // Each column read back points to the grid that holds it.
            Assert.Same(loaded.OneGridItem, loaded.OneGridItem.Columns[0].GridItem);
            Assert.Equal(300f, loaded.PaperWidth);
            Assert.NotNull(loaded.BackgroundImage);
            Assert.False(loaded.Dirty);
            // New IDs continue after the highest loaded ID.
            Assert.Equal(box.Items.Max(i => i.ID) + 1, loaded.NewItem(ItemType.Text, false).ID);
            Host.Close(box);
            Host.Close(loaded);
        }

        [Fact]
        public void ReadingNothingClearsTheLayout()
        {
            LayoutBox box = LayoutWithEveryItem();
            // A null array reads as an empty layout and still returns true.
            Assert.True(box.ReadLayout((byte[])null));
            Assert.Empty(box.Items);
            // With the old grid gone, the one-grid limit allows a new grid again.
            Assert.NotNull(box.NewItem(ItemType.Grid, false));
            Host.Close(box);
        }

        [Fact]
        public void MovingAColumnRenumbersTheColumnsBetween()
        {
            LayoutBox box = Host.NewBox();
            GridItem grid = (GridItem)box.NewItem(ItemType.Grid, false);
            foreach (string name in new[] { "A", "B", "C", "D" })
                grid.Columns.Add(new GridItemColumn(name, name));

            // Moving A from index 0 to index 2 shifts B and C down one: B C A D, with the indexes
            // renumbered 0 to 3.
            grid.Columns[0].DisplayIndex = 2;
            Assert.Equal("BCAD", string.Concat(grid.Columns.Select(c => c.Name)));
            Assert.Equal(new[] { 0, 1, 2, 3 }, grid.Columns.Select(c => c.DisplayIndex));
            // Moving D from index 3 to the front shifts the others up one: D B C A.
            grid.Columns[3].DisplayIndex = 0;
            Assert.Equal("DBCA", string.Concat(grid.Columns.Select(c => c.Name)));
            Assert.Equal(new[] { 0, 1, 2, 3 }, grid.Columns.Select(c => c.DisplayIndex));
            Host.Close(box);
        }
    }
}
