// The example host: a window with a LayoutBox in Edit mode and a tool strip doing the host's part
// (add items, open and save a layout file, print test, the invoice print form on the sample data).
// Everything else is in LayoutBox's own right-click menu.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.InvoiceLayout;

namespace InvoiceLayoutExample
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Mono only: its CUPS backend never fills PrinterSettings.MaximumCopies (it stays 0), and
        /// LayoutBox refuses to print more copies than that. This gives the box's printer settings
        /// CUPS's own limit (MaxCopies, 9999). Reading the value first loads the settings, so a later
        /// load does not reset it; each new PrintDialog makes Mono reload its printers, so every box
        /// needs it.
        /// </summary>
        internal static void SetMonoMaximumCopies(LayoutBox box)
        {
            if (Type.GetType("Mono.Runtime") != null && box.PrinterSettings.MaximumCopies == 0)
                typeof(PrinterSettings).GetField("maximum_copies", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(box.PrinterSettings, 9999);
        }
    }

    internal class MainForm : Form
    {
        private readonly LayoutBox box = new LayoutBox();

        public MainForm()
        {
            Text = "Invoice layout example";
            ClientSize = new Size(1000, 700);
            box.Dock = DockStyle.Fill;
            box.LayoutMode = LayoutMode.Edit;
            Program.SetMonoMaximumCopies(box);
            ToolStrip tools = new ToolStrip();
            foreach (ItemType type in new[] { ItemType.Text, ItemType.Image, ItemType.Rectangle, ItemType.Ellipse, ItemType.Grid, ItemType.PageNum, ItemType.TotalText, ItemType.Barcode })
            {
                ItemType itemType = type;
                tools.Items.Add(itemType.ToString(), null, (s, e) => box.NewItem(itemType, true));
            }
            tools.Items.Add(new ToolStripSeparator());
            tools.Items.Add("Open", null, (s, e) => OpenLayout());
            tools.Items.Add("Save", null, (s, e) => SaveLayout());
            tools.Items.Add("Print test", null, (s, e) => box.PrintTest());
            tools.Items.Add("Invoice", null, (s, e) => ShowInvoice());
            Controls.Add(box);
            Controls.Add(tools);
        }

        private void OpenLayout()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Layout (*.layout)|*.layout|All files|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                using (Stream stream = dialog.OpenFile())
                    box.ReadLayout(stream);
            }
        }

        private void SaveLayout()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Layout (*.layout)|*.layout", DefaultExt = "layout" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                using (Stream stream = dialog.OpenFile())
                    box.WriteLayout(stream);
                box.AcceptChange();
            }
        }

        /// <summary>Invoice 2 of the sample data file (App.config, InvoiceDataFile) in layout 1.</summary>
        private void ShowInvoice()
        {
            FrmInvoicePrint form = FrmInvoicePrint.Instance();
            form.InvoiceLayoutID = 1;
            form.InvoiceID = 2;
            form.BusinessType = "26";
            foreach (Control control in form.Controls)
                if (control is LayoutBox)
                    Program.SetMonoMaximumCopies((LayoutBox)control);
            form.Show();
        }
    }
}
