using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.Controls
{
    /// <summary>
    /// 框架的按钮(对话框的确定、取消等)
    /// </summary>
    public class dkButton : Button
    {
    }
}
