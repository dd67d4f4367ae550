using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// LayoutBox的打印预览对话框
    /// </summary>
    internal class PrintPreviewDialogEx : PrintPreviewDialog
    {
    }
}
