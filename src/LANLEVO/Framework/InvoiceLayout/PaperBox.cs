using System.Drawing;
using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 包含纸张区域的滚动面板
    /// </summary>
    internal class PaperBox : Panel
    {
        /// <summary>
        /// 纸张上的控件获得焦点时保持当前滚动位置（不跳回纸张左上角）
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return this.DisplayRectangle.Location;
        }
    }
}
