/*
 * Drives the invoice print form against the sample data file. Open takes the form from
 * FrmInvoicePrint.Instance, sets the layout, invoice and business type, applies
 * SetMonoMaximumCopies to its LayoutBox, then shows it inside Host.Dialogs so that dialogs raised
 * while loading are answered. PrintTimes reads the data file from disk so the tests can see the
 * print counter that printing writes back. The print test checks the text of each page through
 * Host.Printed.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.InvoiceLayout;
using Xunit;

namespace InvoiceLayout.Tests
{
    /// <summary>The invoice print form on the sample data file (layout 1; invoice 1 of business type 1, invoice 2 of the barcode type 26).</summary>
    public class InvoicePrintTests
    {
        private static FrmInvoicePrint Open(int layout, int invoice, string businessType, params Action<Form>[] answers)
        {
            FrmInvoicePrint form = FrmInvoicePrint.Instance();
            form.InvoiceLayoutID = layout;
            form.InvoiceID = invoice;
            form.BusinessType = businessType;
            InvoiceLayoutExample.Program.SetMonoMaximumCopies(Box(form));
            // Shown inside Dialogs because loading can open a dialog, as it does for an unknown
            // layout.
            Host.Dialogs(() => { form.Show(); Application.DoEvents(); }, answers);
            return form;
        }

        private static LayoutBox Box(Form form)
        {
            return form.Controls.OfType<LayoutBox>().Single();
        }

        private static ToolStripItem Button(Form form, string name)
        {
            // Finds a toolbar button by name across every ToolStrip directly on the form.
            return form.Controls.OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Single(item => item.Name == name);
        }

        private static int PrintTimes(int invoice)
        {
            DataSet file = new DataSet();
            file.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InvoiceData.xml"), XmlReadMode.ReadSchema);
            // Single fails unless exactly one row has the invoice ID.
            return (int)file.Tables["Data"].Rows.Cast<DataRow>().Single(r => (int)r["InvoiceID"] == invoice)["PrintTimes"];
        }

        [Fact]
        public void OpensTheInvoicePagesThroughItAndPrintsEveryPageCountingThePrint()
        {
            FrmInvoicePrint form = Open(1, 2, "26");
            LayoutBox box = Box(form);
            // The form opens the layout in Preview mode with the invoice's own data set attached.
            Assert.Equal(LayoutMode.Preview, box.LayoutMode);
            Assert.Equal("INV-0002", ((DataSet)box.DataSource).Tables["Data"].Rows[0]["InvoiceNo"]);
            Assert.Equal(2, box.TotalPageNum);
            // On page 1 of 2, only the forward buttons are enabled.
            Assert.False(Button(form, "tsbtnFirst").Enabled || Button(form, "tsbtnPrevious").Enabled);
            Assert.True(Button(form, "tsbtnNext").Enabled && Button(form, "tsbtnLast").Enabled);
            Button(form, "tsbtnNext").PerformClick();
            Assert.Equal(2, box.CurrentPageNum);
            Assert.False(Button(form, "tsbtnNext").Enabled || Button(form, "tsbtnLast").Enabled);
            Button(form, "tsbtnFirst").PerformClick();
            Assert.Equal(1, box.CurrentPageNum);
            // The page-setting and printer-setting dialogs are each opened and closed without
            // accepting, and nothing else opens.
            Host.Dialogs(Button(form, "tsbtnPageSetting").PerformClick, dialog => dialog.Close());
            Host.Dialogs(Button(form, "tsbtnPrinterSetting").PerformClick, dialog => dialog.Close());

            int before = PrintTimes(2);
            // The print dialog is accepted, and the PDF the printer writes is read back page by
            // page.
            string[] pages = Host.Printed(() => Host.Dialogs(Button(form, "tsbtnPrint").PerformClick, dialog => dialog.AcceptButton.PerformClick()));
            Assert.Equal(2, pages.Length);
            Assert.Contains("物品1", pages[0]);
            Assert.Contains("物品8", pages[1]);
            // The last page carries the page number "2/2", current page over total.
            Assert.Contains("2/2", pages[1]);
            // A successful print raises the invoice's PrintTimes in the data file by exactly one.
            Assert.Equal(before + 1, PrintTimes(2));
            // The form disposes itself after printing.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void OnlyTheBarcodeBusinessTypeGetsABarcode()
        {
            FrmInvoicePrint form = Open(1, 2, "26");
            // Business type 26 gets a Barcode column holding an image.
            Assert.IsAssignableFrom<Image>(((DataSet)Box(form).DataSource).Tables["Data"].Rows[0]["Barcode"]);
            form.Close();
            form = Open(1, 1, "1");
            // Other business types get no Barcode column at all.
            Assert.False(((DataSet)Box(form).DataSource).Tables["Data"].Columns.Contains("Barcode"));
            Assert.Equal(1, Box(form).TotalPageNum);
            form.Close();
        }

        [Fact]
        public void AnUnknownLayoutIsReportedAndLeavesTheFormEmpty()
        {
            string caption = null;
            // The expected dialog is the error report, and its caption is recorded before it is
            // accepted.
            FrmInvoicePrint form = Open(99, 2, "26", dialog => { caption = dialog.Text; dialog.AcceptButton.PerformClick(); });
            Assert.Equal(form.Text, caption);
            // After the error the form stays open, with no layout items loaded.
            Assert.False(form.IsDisposed);
            Assert.Empty(Box(form).Items);
            form.Close();
        }
    }
}
