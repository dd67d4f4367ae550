/*
 * Limits which types a layout template may create while it is read. BindToType resolves each
 * requested name and accepts it only if it belongs to this library's assembly or exactly matches
 * one entry in _systemTypes; any other type, or a name that does not resolve, throws a
 * SerializationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
    /// <summary>
    /// 布局模板读取时只允许模板中会出现的类型：本库的类型和元素保存的几种系统类型。
    /// </summary>
    internal sealed class LayoutFileBinder : SerializationBinder
    {
        private static readonly Type[] _systemTypes =
        {
            typeof(ArrayList), typeof(List<GridItemColumn>), typeof(Bitmap), typeof(Color),
            typeof(Font), typeof(FontStyle), typeof(GraphicsUnit), typeof(RectangleF)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            // Matching is by exact Type, so List<string> is rejected even though
            // List<GridItemColumn> is accepted.
            if (type != null && (type.Assembly == typeof(LayoutFileBinder).Assembly || Array.IndexOf(_systemTypes, type) >= 0))
            {
                return type;
            }
            throw new SerializationException("布局模板中含有不允许的类型：" + typeName);
        }
    }
}
