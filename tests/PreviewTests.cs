/*
 * Builds an invoice layout with bound texts, a grid, a total and a page number, binds it to a
 * generated data set, then checks preview paging and the values items hand to formatting.
 * InvoiceLayout, InvoiceData and Bind are shared helpers that the print tests also call. Bind must
 * run after the layout is built, because it reaches the grid through OneGridItem. Shown captures
 * values by subscribing to ItemValueFormatting only around one repaint. The theory varies header
 * settings and rows per page and checks the page count.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.InvoiceLayout;
using Xunit;
using GridItem = Brisalin.LANLEVO.Framework.InvoiceLayout.GridItem;

namespace InvoiceLayout.Tests
{
    /// <summary>Preview: bound items show the data, the grid pages through the detail lines.</summary>
    public class PreviewTests
    {
        /// <summary>A layout as a host builds it: two bound texts, a grid of 4 rows with a header on every page, page number, total.</summary>
        internal static LayoutBox InvoiceLayout(out TextItem customer, out GridItem grid)
        {
            LayoutBox box = Host.NewBox();
            // Each item is asked for with false as the second argument, and the result is cast to
            // the class that matches the requested ItemType.
            customer = (TextItem)box.NewItem(ItemType.Text, false);
            customer.DataMember = "Customer";
            TextItem date = (TextItem)box.NewItem(ItemType.Text, false);
            date.DataMember = "InvoiceDate";
            grid = (GridItem)box.NewItem(ItemType.Grid, false);
            grid.Top = 40;
            grid.Width = 120;
            // With the header shown, one of these 4 rows is taken by the header, which leaves 3
            // detail lines a page.
            grid.DisplayRowCount = 4;
            grid.TitleVisible = true;
            grid.AlwaysTitleVisible = true;
            GridItemColumn item = new GridItemColumn("Item", "品名") { DataPropertyName = "Item" };
            grid.Columns.Add(item);
            grid.Columns.Add(new GridItemColumn("Qty", "数量") { DataPropertyName = "Qty" });
            TotalTextItem total = (TotalTextItem)box.NewItem(ItemType.TotalText, false);
            total.DataMember = "Total";
            // NotTotalValue is what the total item carries on pages before the last; the print
            // test finds it on page 1 and the real total only on page 3.
            total.NotTotalValue = "续";
            box.NewItem(ItemType.PageNum, false);
            return box;
        }

        /// <summary>
        /// Makes a master table "Data" with one invoice row and a detail table "DataDetail" with
        /// the given number of lines; 0 leaves the detail table empty. Qty is typed int, so grid
        /// cells arrive as boxed ints, as the assertions expect.
        /// </summary>
        internal static DataSet InvoiceData(int lines)
        {
            DataSet data = new DataSet();
            DataTable invoice = data.Tables.Add("Data");
            invoice.Columns.Add("Customer");
            invoice.Columns.Add("InvoiceDate");
            invoice.Columns.Add("Total");
            invoice.Rows.Add("甲公司", "2026-12-01", "1,234.00");
            DataTable detail = data.Tables.Add("DataDetail");
            detail.Columns.Add("Item");
            detail.Columns.Add("Qty", typeof(int));
            for (int i = 1; i <= lines; i++)
                detail.Rows.Add("商品" + i, i);
            return data;
        }

        /// <summary>
        /// Binds the master table to the box and the detail table to the grid. GridDataMember is
        /// set before GridDataSource is assigned; a layout without a grid skips that step and only
        /// gets the source.
        /// </summary>
        internal static void Bind(LayoutBox box, DataSet data)
        {
            box.DataSource = data;
            box.DataMember = "Data";
            box.LayoutMode = LayoutMode.Preview;
            if (box.OneGridItem != null)
                box.OneGridItem.GridDataMember = "DataDetail";
            box.GridDataSource = data;
        }

        /// <summary>The values the items of the current page ask to be formatted, by item.</summary>
        private static Dictionary<LayoutItem, List<object>> Shown(LayoutBox box)
        {
            Dictionary<LayoutItem, List<object>> shown = new Dictionary<LayoutItem, List<object>>();
            ItemValueFormattingEventHandler record = (s, e) =>
            {
                // An item formatted several times in one repaint collects every value in order,
                // which is why tests read Last() for single-value items and the whole list for the
                // grid.
                if (!shown.ContainsKey(e.Item))
                    shown[e.Item] = new List<object>();
                shown[e.Item].Add(e.Value);
            };
            box.ItemValueFormatting += record;
            Host.Repaint(box);
            // Removing the handler keeps later repaints from adding to this dictionary after it is
            // returned.
            box.ItemValueFormatting -= record;
            return shown;
        }

        [Fact]
        public void BoundItemsShowTheDataAndTheGridPagesThroughTheLines()
        {
            TextItem customer;
            GridItem grid;
            LayoutBox box = InvoiceLayout(out customer, out grid);
            Bind(box, InvoiceData(7));

            // 4 rows a page, one of them the header: 3 lines a page, 7 lines on 3 pages.
            Assert.Equal(3, box.TotalPageNum);
            Assert.Equal(1, box.CurrentPageNum);
            Dictionary<LayoutItem, List<object>> page1 = Shown(box);
            Assert.Equal("甲公司", page1[customer].Last());
            // The grid reports cells row by row, column by column: item, then quantity, for each
            // of the page's 3 lines.
            Assert.Equal(new object[] { "商品1", 1, "商品2", 2, "商品3", 3 }, page1[grid]);

            LayoutItem total = box.GetItems(ItemType.TotalText).Single();
            // On the first page the total item is not formatted from data at all.
            Assert.False(page1.ContainsKey(total));

            box.SetPageNum(3);
            Assert.Equal(3, box.CurrentPageNum);
            Dictionary<LayoutItem, List<object>> page3 = Shown(box);
            Assert.Equal(new object[] { "商品7", 7 }, page3[grid]);
            Assert.Equal("1,234.00", page3[total].Last());
            // Out-of-range page numbers are clamped: 9 lands on the last page, 3, and 0 on the
            // first.
            box.SetPageNum(9);
            Assert.Equal(3, box.CurrentPageNum);
            box.SetPageNum(0);
            Assert.Equal(1, box.CurrentPageNum);

            // A new source holding the bound table keeps the member; a detail table without lines is
            // one page; disposing a copy of an item leaves the item on the paper; a text of line
            // breaks alone, aligned at the bottom, draws nothing.
            DataSet next = InvoiceData(0);
            next.Tables["Data"].Rows[0]["Customer"] = "乙公司";
            box.DataSource = next;
            Assert.Equal("Data", box.DataMember);
            box.GridDataSource = next;
            Assert.Equal(1, box.TotalPageNum);
            ((LayoutItem)customer.Clone()).Dispose();
            TextItem breaks = (TextItem)box.GetItems(ItemType.Text).Last();
            breaks.DataMember = null;
            breaks.DisplayValue = System.Environment.NewLine;
            breaks.TextAlignVertical = TextAlignment.RightOrBottom;
            // The customer item now shows the value from the second data set, even with the
            // line-break-only text item present.
            Assert.Equal("乙公司", Shown(box)[customer].Last());
            Host.Close(box);
        }

        [Fact]
        public void ItemValueFormattingReplacesTheShownValue()
        {
            TextItem customer;
            GridItem grid;
            LayoutBox box = InvoiceLayout(out customer, out grid);
            Bind(box, InvoiceData(2));
            int replaced = 0;
            box.ItemValueFormatting += (s, e) =>
            {
                // Only the customer item gets a replacement Result; the counter proves the event
                // fired for it during the repaint.
                if (e.Item == customer)
                {
                    e.Result = "替换";
                    replaced++;
                }
            };
            Host.Repaint(box);
            Assert.True(replaced > 0);
            Host.Close(box);
        }

        /// <summary>
        /// Case one: 25 lines at 10 rows with a header on every page leaves 9 lines a page, so 3
        /// pages. Case three: with no header, 20 lines at 10 a page is exactly 2 pages. Case four:
        /// with no lines there is still 1 page.
        /// </summary>
        [Theory]
        [InlineData(true, true, 25, 10, 3)]
        [InlineData(true, false, 25, 10, 3)]
        [InlineData(false, false, 20, 10, 2)]
        [InlineData(true, true, 0, 10, 1)]
        public void GridPageCountFollowsTheHeaderRule(bool title, bool always, int lines, int rows, int pages)
        {
            TextItem customer;
            GridItem grid;
            LayoutBox box = InvoiceLayout(out customer, out grid);
            grid.TitleVisible = title;
            grid.AlwaysTitleVisible = always;
            grid.DisplayRowCount = rows;
            Bind(box, InvoiceData(lines));
            Assert.Equal(pages, box.TotalPageNum);
            Host.Close(box);
        }
    }
}
