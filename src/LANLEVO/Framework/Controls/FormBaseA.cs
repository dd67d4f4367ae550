/*
 * Base form with a bottom status strip that derived forms can hide, plus a helper that runs work
 * under a wait cursor.
 */
using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.Controls
{
    /// <summary>
    /// 由 <see cref="FormBaseA.DoAsync"/> 执行的方法
    /// </summary>
    public delegate object AsyncMethod();

    /// <summary>
    /// 画面的基类(底部带状态栏)
    /// </summary>
    public class FormBaseA : Form
    {
        /// <summary>
        /// 底部的状态栏
        /// </summary>
        protected StatusStrip statusStrip;

        public FormBaseA()
        {
            this.statusStrip = new StatusStrip();
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Dock = DockStyle.Bottom;
            // 没有项目时 Mono 会把高度自动缩为 0,所以固定为 .NET 的默认高度
            this.statusStrip.AutoSize = false;
            this.statusStrip.Height = 22;
            // The strip is added in the base constructor, so it is in Controls before any derived
            // form adds its own controls.
            this.Controls.Add(this.statusStrip);
        }

        /// <summary>
        /// 获取或设置状态栏是否显示
        /// </summary>
        public bool StatusStripVisible
        {
            get { return this.statusStrip.Visible; }
            set { this.statusStrip.Visible = value; }
        }

        /// <summary>
        /// 执行方法并返回其结果(执行中显示等待光标,异常交给调用方)
        /// </summary>
        protected object DoAsync(AsyncMethod method)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The delegate runs synchronously on the calling thread; finally restores the
                // default cursor even if it throws, and the exception still reaches the caller.
                return method();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
