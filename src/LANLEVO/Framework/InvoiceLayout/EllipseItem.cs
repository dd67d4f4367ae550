using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
	/// <summary>
	/// 椭圆元素
	/// </summary>
	[Serializable]
	public class EllipseItem : GraphicsItem
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal EllipseItem() : this(null) { }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="box">所属画面对象</param>
		internal EllipseItem(LayoutBox box)
			: base(box, ItemType.Ellipse)
		{
		}
	}
}
