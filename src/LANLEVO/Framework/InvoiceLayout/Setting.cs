using System.Drawing;
using System.Windows.Forms;
using Brisalin.LANLEVO.Framework.Controls;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 属性设置对话框的基类
    /// </summary>
    internal class Setting : FormBaseA
    {
        /// <summary>
        /// 背景面板(派生窗体设置其大小并放到最底层)
        /// </summary>
        protected Panel pnlBack;

        public Setting()
        {
            this.pnlBack = new Panel();
            this.SuspendLayout();
            this.pnlBack.Location = new Point(0, 0);
            this.pnlBack.Size = Size.Empty;
            this.pnlBack.Name = "pnlBack";
            this.Controls.Add(this.pnlBack);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 设置数值框的值。NumericUpDown.Value 在 Minimum..Maximum 之外会抛出异常,先限定在范围内。
        /// </summary>
        protected static void SetValue(NumericUpDown number, decimal value)
        {
            number.Value = System.Math.Max(number.Minimum, System.Math.Min(number.Maximum, value));
        }

        /// <summary>
        /// 获取或设置是否可以改变窗体大小
        /// </summary>
        public bool ReSize
        {
            get { return this.FormBorderStyle == FormBorderStyle.Sizable; }
            set { this.FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog; }
        }

        /// <summary>
        /// 获取或设置状态栏是否显示大小调整手柄
        /// </summary>
        public bool StatusSizingGrip
        {
            get { return this.statusStrip.SizingGrip; }
            set { this.statusStrip.SizingGrip = value; }
        }
    }
}
