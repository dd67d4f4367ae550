/*
 * Prints the shared invoice layout and a small label layout through Host.Printed, which returns
 * one string per printed page, and checks the page count and where values land. ForPrint adds the
 * print source and member on top of the preview binding, then applies the example program's copy
 * setting. The label tests use 90 by 60 paper with an allocation grid, printing one label per
 * master row.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.InvoiceLayout;
using Xunit;
using GridItem = Brisalin.LANLEVO.Framework.InvoiceLayout.GridItem;

namespace InvoiceLayout.Tests
{
    /// <summary>Printing to the CUPS-PDF printer: every page, the test page, and label sheets.</summary>
    public class PrintTests
    {
        /// <summary>
        /// Applies the preview binding first, then sets the print source to the same data set, with
        /// the master table as member.
        /// </summary>
        private static LayoutBox ForPrint(LayoutBox box, DataSet data)
        {
            PreviewTests.Bind(box, data);
            box.PrintDataSource = data;
            box.PrintDataMember = "Data";
            InvoiceLayoutExample.Program.SetMonoMaximumCopies(box);
            return box;
        }

        [Fact]
        public void PrintSendsEveryPageWithItsPageNumberAndTheTotalOnTheLast()
        {
            TextItem customer;
            GridItem grid;
            LayoutBox box = PreviewTests.InvoiceLayout(out customer, out grid);
            ForPrint(box, PreviewTests.InvoiceData(7));

            // A copy of the data as the new print source keeps the print member.
            box.PrintDataSource = PreviewTests.InvoiceData(7);
            Assert.Equal("Data", box.PrintDataMember);
            // The 7 detail lines split 3, 3 and 1 as in preview, so the continuation text appears
            // on the first page and the real total only on the third.
            string[] pages = Host.Printed(box.Print);
            Assert.Equal(3, pages.Length);
            Assert.Contains("甲公司", pages[0]);
            Assert.Contains("商品1", pages[0]);
            Assert.Contains("商品7", pages[2]);
            Assert.Contains("续", pages[0]);
            Assert.Contains("1,234.00", pages[2]);
            Assert.DoesNotContain("1,234.00", pages[0]);

            // The test preview after a print shows the one page of the design, not the data pages.
            int previewed = 0;
            // Counts the PrintPage events raised for the test preview; the dialog is closed
            // without printing.
            box.PrintDocument.PrintPage += (s, e) => previewed++;
            Host.Dialogs(box.PrintTestP, dialog => dialog.Close());
            Assert.Equal(1, previewed);
            Host.Close(box);
        }

        [Fact]
        public void PrintTestPrintsTheDesignOnOnePage()
        {
            LayoutBox box = Host.NewBox();
            ((TextItem)box.NewItem(ItemType.Text, false)).DisplayValue = "TESTPAGE";
            box.NewItem(ItemType.Rectangle, false);
            InvoiceLayoutExample.Program.SetMonoMaximumCopies(box);
            // Accepting the dialog prints; a design with no data source still gives a single page
            // holding its fixed text.
            string[] pages = Host.Printed(() => Host.Dialogs(box.PrintTest, dialog => dialog.AcceptButton.PerformClick()));
            Assert.Single(pages);
            Assert.Contains("TESTPAGE", pages[0]);
            Host.Close(box);
        }

        private static LayoutBox Labels(int rows)
        {
            LayoutBox box = Host.NewBox();
            box.PaperWidth = 90;
            box.PaperHeight = 60;
            TextItem name = (TextItem)box.NewItem(ItemType.Text, false);
            name.DataMember = "Customer";
            DataSet data = PreviewTests.InvoiceData(0);
            // Row 1 is the master row from InvoiceData, so rows is the label count in all; rows 2
            // through rows fill in the rest, with empty date and total.
            for (int i = 2; i <= rows; i++)
                data.Tables["Data"].Rows.Add("客户" + i, "", "");
            ForPrint(box, data);
            // 2 labels across and 4 down make 8 cells a sheet.
            box.AllocationNumX = 2;
            box.AllocationNumY = 4;
            return box;
        }

        [Fact]
        public void AllocationPrintFillsTheSheetAcrossAndDownAfterTheSkippedCells()
        {
            LayoutBox box = Labels(9);
            box.AllocationSkipCount = 1;
            // 1 skipped cell and 9 labels, 8 to a sheet: 2 sheets.
            string[] pages = Host.Printed(box.AllocationPrint);
            Assert.Equal(2, pages.Length);
            Assert.Contains("甲公司", pages[0]);
            // After one skipped cell, the first sheet's 7 remaining cells hold labels 1 to 7, so
            // labels 8 and 9 go on the second sheet.
            Assert.Contains("客户7", pages[0]);
            Assert.DoesNotContain("客户8", pages[0]);
            Assert.Contains("客户9", pages[1]);
            Host.Close(box);
        }

        [Fact]
        public void AllocationPrintRefusesASheetTheLabelsDoNotFit()
        {
            LayoutBox box = Labels(2);
            // Three across needs 3 × 90 = 270 mm, more than the 210 mm width of A4.
            box.AllocationNumX = 3;
            // Three 90 mm labels do not fit across A4: a message, and nothing is printed.
            string[] pages = Host.Printed(() => Host.Dialogs(box.AllocationPrint, dialog => dialog.AcceptButton.PerformClick()));
            Assert.Empty(pages);
            Host.Close(box);
        }
    }
}
