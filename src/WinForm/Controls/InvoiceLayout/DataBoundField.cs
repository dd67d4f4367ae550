using System;
using System.ComponentModel;

namespace Brisalin.WinForm.Controls.InvoiceLayout
{
    /// <summary>データソースのバインディング情報を保持します。</summary>
    internal struct DataBoundField
    {
        /// <summary>データがバインドされているかどうかを取得または設定します。</summary>
        public bool IsDataBound;
        /// <summary>バインド中の列のデータソースインデックスを取得または設定します。</summary>
        public int BoundFieldIndex;
        /// <summary>バインド中の列が値を変換するために使用するコンバータを取得または設定します。</summary>
        public TypeConverter BoundFieldConverter;
        /// <summary>バインド中の列の値の型を取得または設定します。</summary>
        public Type ValueType;
    }
}
