using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 纸张区域：项目的图形画在铺满整个区域的ShapeContainer上，
    /// 没有图形处的鼠标操作（框选）由本控件的事件接收。
    /// </summary>
    internal class PaperArea : Panel
    {
        private readonly ShapeContainer _shapeContainer;

        public PaperArea()
        {
            _shapeContainer = new ShapeContainer();
            // Fill keeps the container covering the whole panel through resizes, so shapes can sit
            // anywhere on the paper.
            _shapeContainer.Dock = DockStyle.Fill;
            this.Controls.Add(_shapeContainer);
        }

        /// <summary>
        /// 获取承载项目图形的ShapeContainer
        /// </summary>
        internal ShapeContainer ShapeContainer
        {
            get { return _shapeContainer; }
        }
    }
}
