/*
 * Stands in for the host program around a LayoutBox in these tests: a shown form holding the box,
 * a user answering modal dialogs, and a PDF printer. Dialogs works because a modal ShowDialog runs
 * its own message loop on the test thread, and that loop still dispatches the ticks of a WinForms
 * timer, so scripted answers can run while the call that opened the dialog is blocked. Printed
 * relies on a CUPS-PDF printer writing into the PDF folder under HOME and on the pdftotext tool to
 * read the result back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.InvoiceLayout;
using Xunit;

namespace InvoiceLayout.Tests
{
    /// <summary>
    /// What a host program does around the library: a shown form holding a LayoutBox, a user
    /// answering the modal dialogs (from a WinForms timer on the same thread), and the printer.
    /// </summary>
    internal static class Host
    {
        internal static LayoutBox NewBox(LayoutMode mode = LayoutMode.Edit)
        {
            Form form = new Form { ClientSize = new Size(900, 700), ShowInTaskbar = false };
            LayoutBox box = new LayoutBox { Dock = DockStyle.Fill };
            form.Controls.Add(box);
            // The form must be shown before the box is used, so the box has handles and real
            // sizes.
            form.Show();
            box.LayoutMode = mode;
            // Runs the queued layout and paint messages so the sizes are final when the test reads
            // them.
            Application.DoEvents();
            return box;
        }

        /// <summary>Paints the box's paper now.</summary>
        internal static void Repaint(LayoutBox box)
        {
            // Refreshes every control three levels below the box, where the paper and its items
            // live.
            foreach (Control control in box.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).SelectMany(c => c.Controls.Cast<Control>()))
                control.Refresh();
            Application.DoEvents();
        }

        internal static void Close(LayoutBox box)
        {
            // Disposing the form also disposes the box and every other control on it.
            box.FindForm().Dispose();
        }

        /// <summary>Runs show, answering each modal dialog it opens, in order, with the next answer.</summary>
        internal static void Dialogs(Action show, params Action<Form>[] answers)
        {
            int next = 0;
            Exception error = null;
            // Polls every 100 ms; being a WinForms timer, its ticks run on the UI thread inside
            // the dialog's modal loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            Form answered = null, seen = null;
            timer.Tick += (s, e) =>
            {
                // A dialog is answered on the tick after it is first seen, once it is laid out.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // A new dialog is only recorded on the tick that first sees it, and one that was
                // already answered is skipped while it closes. For example, if dialog D appears,
                // tick 1 sets seen to D, tick 2 answers D, and tick 3 skips D if it is still
                // visible.
                if (dialog != seen || dialog == answered)
                {
                    seen = dialog;
                    return;
                }
                answered = dialog;
                // A dialog beyond the scripted answers is aborted so show returns, and only the
                // first error is kept.
                if (next >= answers.Length)
                {
                    error = error ?? new Exception("unexpected dialog: " + dialog.Text);
                    dialog.DialogResult = DialogResult.Abort;
                    return;
                }
                try { answers[next++](dialog); }
                catch (Exception ex) { error = error ?? ex; dialog.DialogResult = DialogResult.Abort; }
            };
            timer.Start();
            try { show(); }
            finally { timer.Dispose(); }
            if (error != null)
                throw new Exception("answering a dialog failed", error);
            // Every scripted answer must have been used; a dialog that never opened fails here.
            Assert.Equal(answers.Length, next);
        }

        internal static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        internal static void Set(Control form, string name, decimal value)
        {
            Find<NumericUpDown>(form, name).Value = value;
        }

        internal static void Ok(Form dialog)
        {
            Find<Button>(dialog, "btnOK").PerformClick();
        }

        /// <summary>Types a path into Mono's file dialog and opens it.</summary>
        internal static Action<Form> OpenFile(string path)
        {
            return dialog =>
            {
                // The file name is typed into the dialog's editable combo box.
                AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Clicks the button that returns OK or is labelled Open.
                AllControls(dialog).OfType<Button>().First(b => b.DialogResult == DialogResult.OK || b.Text.Contains("Open")).PerformClick();
            };
        }

        internal static Control[] AllControls(Control root)
        {
            // Flattens the control tree depth-first, each control listed before its children.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();
        }

        /// <summary>A small picture file, 40 x 20 pixels at 96 dpi.</summary>
        internal static string PictureFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "invoicelayout-test.png");
            using (Bitmap bitmap = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.SteelBlue);
                // Sets the resolution to 96 dpi so the picture's size maps to 40 × 25.4 / 96 in
                // the layout.
                bitmap.SetResolution(96, 96);
                bitmap.Save(path);
            }
            return path;
        }

        /// <summary>The text of each page of the PDF the CUPS-PDF printer writes for what print sends.</summary>
        internal static string[] Printed(Action print)
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // Old PDFs are deleted first, so the first PDF found afterwards comes from this print.
            if (Directory.Exists(dir))
                foreach (string old in Directory.GetFiles(dir, "*.pdf"))
                    File.Delete(old);
            print();
            // Waits up to about 20 seconds, 200 rounds of 100 ms, pumping messages so the print
            // can run.
            for (int i = 0; i < 200; i++)
            {
                Application.DoEvents();
                string pdf = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf").FirstOrDefault() : null;
                if (pdf != null)
                {
                    // Waits a second after the file appears so the printer can finish writing it.
                    Thread.Sleep(1000);
                    // The "-" argument makes pdftotext write the text to standard output.
                    System.Diagnostics.Process text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string[] pages = text.StandardOutput.ReadToEnd().Split('\f');
                    text.WaitForExit();
                    File.Delete(pdf);
                    // pdftotext ends each page with a form feed, so the empty piece after the last
                    // one is dropped.
                    return pages.Take(pages.Length - 1).ToArray();
                }
                Thread.Sleep(100);
            }
            // An empty result means no PDF appeared before the wait ran out.
            return new string[0];
        }
    }
}
