/*
 * Reports exceptions from event handlers to the user as a modal error box.
 */
using System;
using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.BusinessLogic
{
    /// <summary>
    /// 异常处理
    /// </summary>
    public static class ExceptionManager
    {
        /// <summary>
        /// 把事件处理中发生的异常显示给用户
        /// </summary>
        public static void HandleEventException(string source, string method, string caption, Exception ex)
        {
            // Shows only the message under the given caption and blocks until OK is pressed.
            MessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
