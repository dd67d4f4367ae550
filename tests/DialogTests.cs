using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.InvoiceLayout;
using Xunit;
using GridItem = Brisalin.LANLEVO.Framework.InvoiceLayout.GridItem;

namespace InvoiceLayout.Tests
{
    /// <summary>The property dialogs a user opens for a new item and from the Properties entry, and what their OK changes.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Selects the item alone first, because the Properties dialog opens for the current
        /// selection.
        /// </summary>
        private static void Properties(LayoutBox box, LayoutItem item, System.Action<Form> answer)
        {
            box.SelectItemSingle(item, true);
            Host.Dialogs(() => box.ShowItemPropertyDialog(), answer);
        }

        [Fact]
        public void TextTotalAndPageNumberDialogsSetTheirItems()
        {
            LayoutBox box = Host.NewBox();
            TextItem text = null;
            // With true, NewItem opens the item's dialog and returns only after it closes. The
            // cast is assigned inside show, so text is set once Dialogs returns.
            Host.Dialogs(() => text = (TextItem)box.NewItem(ItemType.Text, true), dialog =>
            {
                // Both lists are filled by the time the dialog is shown, each with more than one
                // entry.
                Assert.True(Host.Find<ComboBox>(dialog, "ddlTextFormat").Items.Count > 1);
                Assert.True(Host.Find<ComboBox>(dialog, "ddlDefaultValue").Items.Count > 1);
                Host.Set(dialog, "numLoctionX", 30);
                Host.Find<TextBox>(dialog, "txtPreview").Text = "你好";
                Host.Ok(dialog);
            });
            // OK copies the X value to Left and the preview text to DisplayValue.
            Assert.Equal(new object[] { 30f, "你好" }, new object[] { text.Left, text.DisplayValue });
            Properties(box, text, dialog => { Host.Set(dialog, "numWidth", 55); Host.Ok(dialog); });
            Assert.Equal(55f, text.Width);

            TotalTextItem total = null;
            Host.Dialogs(() => total = (TotalTextItem)box.NewItem(ItemType.TotalText, true), dialog =>
            {
                Host.Find<TextBox>(dialog, "txtNotTotalValue").Text = "续";
                // The colour button opens a nested modal dialog. Closing it without a choice must
                // leave the outer dialog able to apply its OK.
                Host.Dialogs(Host.Find<Button>(dialog, "btnSelectColor").PerformClick, colors => colors.Close());
                Host.Ok(dialog);
            });
            Assert.Equal("续", total.NotTotalValue);
            // Bound date items keep their style and format through their dialogs, a format that
            // quotes a literal too.
            TextItem date = (TextItem)box.NewItem(ItemType.Text, false);
            // The total item gets a format with a quoted literal. The plain text item is made
            // without a dialog, so the Properties dialog is its first.
            foreach (System.Tuple<TextItem, string> bound in new[] { System.Tuple.Create((TextItem)total, "yyyy'年'MM"), System.Tuple.Create(date, "yyyy/MM/dd") })
            {
                bound.Item1.ItemStyle = ItemStyle.Date;
                // A nonzero TravelDocItemID is what makes the item bound here.
                bound.Item1.TravelDocItemID = 1;
                bound.Item1.Format = bound.Item2;
                // OK with nothing touched must leave both style and format as set above.
                Properties(box, bound.Item1, Host.Ok);
                Assert.Equal(new object[] { ItemStyle.Date, bound.Item2 }, new object[] { bound.Item1.ItemStyle, bound.Item1.Format });
            }

            PageNumItem page = null;
            Host.Dialogs(() => page = (PageNumItem)box.NewItem(ItemType.PageNum, true), dialog =>
            {
                TextBox format = Host.Find<TextBox>(dialog, "txtFormat");
                format.Text = "第页";
                // The caret sits after the first character, so the button inserts its token there:
                // "第" + "&[页码]" + "页".
                format.SelectionStart = 1;
                Host.Find<Button>(dialog, "btnPageNum").PerformClick();
                Host.Find<RadioButton>(dialog, "rbtnRight").Checked = true;
                Host.Ok(dialog);
            });
            Assert.Equal("第&[页码]页", page.Format);
            Assert.Equal(TextAlignment.RightOrBottom, page.TextAlign);
            Properties(box, page, dialog => { Host.Find<TextBox>(dialog, "txtFormat").Text = "&[页码]/&[总页数]"; Host.Ok(dialog); });
            // On a one-page layout, "&[页码]/&[总页数]" renders as "1/1".
            Assert.Equal("1/1", page.DisplayValue);
            Host.Close(box);
        }

        [Fact]
        public void ShapeAndImageDialogsSetPositionSizeAndColours()
        {
            LayoutBox box = Host.NewBox();
            GraphicsItem rectangle = null;
            Host.Dialogs(() => rectangle = (GraphicsItem)box.NewItem(ItemType.Rectangle, true), dialog => { Host.Set(dialog, "numWidth", 33); Host.Ok(dialog); });
            Assert.Equal(33f, rectangle.Width);
            GraphicsItem ellipse = (GraphicsItem)box.NewItem(ItemType.Ellipse, false);
            Properties(box, ellipse, dialog => { Host.Set(dialog, "numlocationY", 44); Host.Set(dialog, "numLineWidth", 1); Host.Ok(dialog); });
            Assert.Equal(new[] { 44f, 1f }, new[] { ellipse.Top, ellipse.LineWidth });

            // 40 x 20 pixels at 96 dpi: 10.6 x 5.3 mm; with the side ratio kept, width 20 gives height 10.
            LayoutItem image = null;
            // An image item opens the file dialog first and its own dialog after, so the answers
            // come in that order.
            Host.Dialogs(() => image = box.NewItem(ItemType.Image, true), Host.OpenFile(Host.PictureFile()), dialog =>
            {
                // The side ratio is fixed by default, so width 20 on a 2:1 picture forces height
                // 10.
                Assert.True(Host.Find<CheckBox>(dialog, "chkSideRatioFixed").Checked);
                Host.Set(dialog, "numWidth", 20);
                Host.Ok(dialog);
            });
            Assert.Equal(new[] { 20f, 10f }, new[] { image.Width, image.Height });
            Properties(box, image, dialog =>
            {
                // With the ratio released, the width changes alone: 30 x 10.
                Host.Find<CheckBox>(dialog, "chkSideRatioFixed").Checked = false;
                Host.Set(dialog, "numWidth", 30);
                Host.Ok(dialog);
            });
            Assert.Equal(new[] { 30f, 10f }, new[] { image.Width, image.Height });
            Host.Close(box);
        }

        [Fact]
        public void GridDialogAddsMovesAndEditsColumns()
        {
            LayoutBox box = Host.NewBox();
            GridItem grid = null;
            Host.Dialogs(() => grid = (GridItem)box.NewItem(ItemType.Grid, true), dialog =>
            {
                // Each name serves as both header and data field, and each added column goes to
                // the end.
                foreach (string name in new[] { "Item", "Qty", "Date" })
                {
                    Host.Find<TextBox>(dialog, "txtColumnName").Text = name;
                    Host.Find<TextBox>(dialog, "txtDataField").Text = name;
                    Host.Find<Button>(dialog, "btnColumnAdd").PerformClick();
                }
                ListView columns = Host.Find<ListView>(dialog, "lvwColumns");
                columns.Items[0].Selected = true;
                // Moving the first column down swaps it with the second: Item, Qty, Date becomes
                // Qty, Item, Date.
                Host.Find<Button>(dialog, "btnColumnDown").PerformClick();
                Host.Set(dialog, "numRowsCount", 5);
                Host.Ok(dialog);
            });
            Assert.Equal(new[] { "Qty", "Item", "Date" }, grid.Columns.Select(c => c.Name));
            Assert.Equal(new[] { "Qty", "Item", "Date" }, grid.Columns.Select(c => c.DataPropertyName));
            Assert.Equal(5, grid.DisplayRowCount);

            // The column dialog, opened from the grid dialog, gives the date column a date format;
            // opening both again and pressing OK keeps it.
            System.Action<Form> editDate = dialog =>
            {
                // Index 2 is Date after the move above.
                Host.Find<ListView>(dialog, "lvwColumns").Items[2].Selected = true;
                Host.Find<Button>(dialog, "btnColumnEdit").PerformClick();
                Host.Ok(dialog);
            };
            // btnColumnEdit blocks until the column dialog closes. The inner Dialogs therefore
            // wraps editDate, and its answer handles the column dialog before editDate presses the
            // grid dialog's OK.
            Properties(box, grid, dialog => Host.Dialogs(() => editDate(dialog), column =>
            {
                ComboBox formats = Host.Find<ComboBox>(column, "ddlTextFormat");
                // The format list rows are DataRowView objects with a Format column. Choosing a
                // date format must also set the column's style to Date, as asserted below.
                formats.SelectedIndex = formats.Items.Cast<object>().ToList().FindIndex(row => ((System.Data.DataRowView)row)["Format"].Equals("yyyy/MM/dd"));
                Host.Find<TextBox>(column, "txtHeaderText").Text = "日期";
                Host.Ok(column);
            }));
            GridItemColumn date = grid.Columns[2];
            Assert.Equal(new object[] { "日期", ItemStyle.Date, "yyyy/MM/dd" }, new object[] { date.HeaderText, date.ItemStyle, date.Format });
            Properties(box, grid, dialog => Host.Dialogs(() => editDate(dialog), Host.Ok));
            // Read again from the grid rather than reusing the earlier reference.
            date = grid.Columns[2];
            Assert.Equal(new object[] { ItemStyle.Date, "yyyy/MM/dd" }, new object[] { date.ItemStyle, date.Format });
            // Set directly, since the quoted-literal format must also survive the dialogs
            // unchanged.
            date.Format = "yyyy'年'MM";
            Properties(box, grid, dialog => Host.Dialogs(() => editDate(dialog), Host.Ok));
            Assert.Equal("yyyy'年'MM", grid.Columns[2].Format);
            Host.Close(box);
        }

        [Fact]
        public void ABarcodeItemAndColumnStayBarcodesThroughTheirDialogsAndShowTheImageInPreview()
        {
            LayoutBox box = Host.NewBox();
            TextItem barcode = null;
            // A Barcode item is a TextItem with style Barcode and PicColumn set.
            Host.Dialogs(() => barcode = (TextItem)box.NewItem(ItemType.Barcode, true), Host.Ok);
            Properties(box, barcode, Host.Ok);
            // A second pass checks that the values the first OK wrote are read back as a barcode,
            // not reset.
            Properties(box, barcode, Host.Ok);
            Assert.Equal(new object[] { ItemStyle.Barcode, true }, new object[] { barcode.ItemStyle, barcode.PicColumn });
            // Made without a dialog, so its first Properties OK must not lose the barcode settings
            // either.
            TextItem withoutDialog = (TextItem)box.NewItem(ItemType.Barcode, false);
            Properties(box, withoutDialog, Host.Ok);
            Assert.Equal(new object[] { ItemStyle.Barcode, true }, new object[] { withoutDialog.ItemStyle, withoutDialog.PicColumn });

            GridItem grid = (GridItem)box.NewItem(ItemType.Grid, false);
            grid.Columns.Add(new GridItemColumn("Code", "条码") { ItemStyle = ItemStyle.Barcode, PicColumn = true });
            // Twice through the grid dialog and the column dialog it opens, for the same reason as
            // the item above.
            for (int i = 0; i < 2; i++)
                Properties(box, grid, dialog => Host.Dialogs(() =>
                {
                    Host.Find<ListView>(dialog, "lvwColumns").Items[0].Selected = true;
                    Host.Find<Button>(dialog, "btnColumnEdit").PerformClick();
                    Host.Ok(dialog);
                }, Host.Ok));
            Assert.Equal(new object[] { ItemStyle.Barcode, true }, new object[] { grid.Columns[0].ItemStyle, grid.Columns[0].PicColumn });

            // The Barcode column holds the picture FrmInvoicePrint puts there; Preview draws it, not its name.
            System.Data.DataSet data = PreviewTests.InvoiceData(0);
            // Typed as Image so the cell holds the picture itself.
            data.Tables["Data"].Columns.Add("Barcode", typeof(Image));
            data.Tables["Data"].Rows[0]["Barcode"] = Image.FromFile(Host.PictureFile());
            barcode.DataMember = "Barcode";
            PreviewTests.Bind(box, data);
            Host.Repaint(box);
            Form form = box.FindForm();
            // The capture reads the real screen, so the form must be shown and uncovered.
            // Host.PictureFile fills its picture with SteelBlue.
            Rectangle screen = form.RectangleToScreen(form.ClientRectangle);
            using (Bitmap shot = new Bitmap(screen.Width, screen.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
                int blue = 0;
                // Samples every second pixel both ways. An unscaled 40 x 20 picture gives about
                // 200 samples, so more than 100 means it was drawn.
                for (int x = 0; x < shot.Width; x += 2)
                    for (int y = 0; y < shot.Height; y += 2)
                        if (shot.GetPixel(x, y).ToArgb() == Color.SteelBlue.ToArgb())
                            blue++;
                Assert.True(blue > 100, blue + " pixels of the picture");
            }
            Host.Close(box);
        }

        [Fact]
        public void PaperDialogResizesThePaperUnlessItemsFallOutside()
        {
            LayoutBox box = Host.NewBox();
            int changed = 0;
            box.PaperSizeChanged += (s, e) => changed++;
            // One OK that changes both sides raises PaperSizeChanged exactly once.
            Host.Dialogs(() => box.ShowPaperPropertyDialog(), dialog => { Host.Set(dialog, "numerWidth", 100); Host.Set(dialog, "numerHeight", 150); Host.Ok(dialog); });
            Assert.Equal(new[] { 100f, 150f }, new[] { box.PaperWidth, box.PaperHeight });
            Assert.Equal(1, changed);

            LayoutItem item = box.NewItem(ItemType.Rectangle, false);
            // The rectangle starts at 80, so a paper 60 wide would leave it outside. Pressing OK
            // brings up a message, which is the third answer.
            item.Left = 80;
            Host.Dialogs(() => box.ShowPaperPropertyDialog(),
                dialog => { Host.Set(dialog, "numerWidth", 60); Host.Ok(dialog); },
                message => message.AcceptButton.PerformClick());
            // After the message the paper keeps its earlier width of 100.
            Assert.Equal(100f, box.PaperWidth);
            Host.Close(box);
        }

        [Fact]
        public void BackgroundDialogSetsTheBackgroundImage()
        {
            LayoutBox box = Host.NewBox();
            Host.Dialogs(() => box.ShowBackgroundSettingDialog(), dialog =>
            {
                // The Reference button opens the file dialog nested inside the background dialog.
                Host.Dialogs(Host.Find<Button>(dialog, "btnReference").PerformClick, Host.OpenFile(Host.PictureFile()));
                Host.Ok(dialog);
            });
            // 40 x 20 is the size Host.PictureFile writes. The stored name keeps the file's path.
            Assert.Equal(new Size(40, 20), box.BackgroundImage.Size);
            Assert.Equal("invoicelayout-test.png", System.IO.Path.GetFileName(box.BackgroundImageName));
            Host.Close(box);
        }
    }
}
