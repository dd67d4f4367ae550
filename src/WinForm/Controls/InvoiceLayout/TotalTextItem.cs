/*
 * A text item whose formatted bound value acts as a total, shown only on the last page of a
 * preview. On every other preview page it draws a separate fallback text with its own font, color,
 * and horizontal and vertical alignment. The NotTotal properties follow the base text properties:
 * their setters skip unchanged values and report Modified to the owning LayoutBox, except
 * NotTotalValue, which only stores the value. The drawing font is not serialized, so Init rebuilds
 * it after loading and SetDrawProperty rescales it to the current zoom. The property dialog
 * round-trips both the base text settings and the fallback settings.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Brisalin.WinForm.Controls.InvoiceLayout
{
	/// <summary>
	/// 文本合计元素
	/// </summary>
	[Serializable]
	public class TotalTextItem : TextItem, IBoundItem
	{
		private string _notTotalValue;
		/// <summary>
		/// 显示值
		/// </summary>
		public string NotTotalValue
		{
			get { return _notTotalValue; }
			set
			{
				_notTotalValue = value;
			}
		}

		private Font _notTotalFont;
		/// <summary>
		/// 字体
		/// </summary>
		public Font NotTotalFont
		{
			get { return _notTotalFont; }
			set
			{
				if (!_notTotalFont.Equals(value))
				{
					_notTotalFont = value;
					//相对当前页面的缩放率变更，调整字体
					float zoom = 1;
					if (this.Owner != null)
					{
						// The owner's zoom is a percentage: 150 gives 1.5, so a 10-point fallback
						// font is drawn at 15 points. With no owner, the zoom stays at 1.
						zoom = this.Owner.Zoom / 100f;
					}
					if (zoom > 0)
					{
						// Only Bold and Italic carry into the drawing font, so underline and
						// strikeout set on NotTotalFont are not drawn. The zoom > 0 guard keeps
						// the old drawing font, because Font rejects a size of zero.
						_notTotalFontDraw = new Font(_notTotalFont.FontFamily, _notTotalFont.Size * zoom,
													_notTotalFont.Style & (FontStyle.Bold | FontStyle.Italic));
					}
					if (this.Owner != null)
					{
						//画面中对象的大小改变
						this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
					}
				}
			}
		}

		private Color _notTotalColor;
		/// <summary>
		/// 字体颜色
		/// </summary>
		public Color NotTotalColor
		{
			get { return _notTotalColor; }
			set
			{
				if (!_notTotalColor.Equals(value))
				{
					_notTotalColor = value;
					if (this.Owner != null)
					{
						//画面中对象发生改变
						this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
					}
				}
			}
		}

		private TextAlignment _notTotalAlign;
		/// <summary>
		/// 文本水平对齐方式
		/// </summary>
		public TextAlignment NotTotalAlign
		{
			get { return _notTotalAlign; }
			set
			{
				if (!_notTotalAlign.Equals(value))
				{
					_notTotalAlign = value;
					if (this.Owner != null)
					{
						//画面中对象发生改变
						this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
					}
				}
			}
		}
		private TextAlignment _notTotalAlignVertical;
		/// <summary>
		/// 文本垂直对齐方式
		/// </summary>
		public TextAlignment NotTotalAlignVertical
		{
			get { return _notTotalAlignVertical; }
			set
			{
				if (!_notTotalAlignVertical.Equals(value))
				{
					_notTotalAlignVertical = value;
					if (this.Owner != null)
					{
						//画面中对象发生改变
						this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
					}
				}
			}
		}

		/// <summary>
		/// This field is excluded from serialization, and Init rebuilds it when an item is loaded
		/// with it null.
		/// </summary>
		[NonSerialized]
		private Font _notTotalFontDraw;
		/// <summary>
		/// 字体（绘图用）
		/// </summary>
		internal Font NotTotalFontDraw
		{
			get { return _notTotalFontDraw; }
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal TotalTextItem() : this(null) { }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="box">所属画面对象</param>
		internal TotalTextItem(LayoutBox box)
			: base(box, ItemType.TotalText)
		{
			_width = LayoutCommon.DefaultTextItemSizeWidth;
			_height = LayoutCommon.DefaultTextItemSizeHeight;
			_notTotalValue = string.Empty;
			_notTotalFont = LayoutCommon.DefaultItemFont;
			// The drawing font starts as the same unscaled default font; SetDrawProperty later
			// replaces it with a zoomed copy.
			_notTotalFontDraw = LayoutCommon.DefaultItemFont;
			_notTotalColor = Color.Black;
			_notTotalAlign = Brisalin.WinForm.Controls.InvoiceLayout.TextAlignment.LeftOrTop;
		}
		/// <summary>
		/// 弹出属性画面
		/// </summary>
		protected override DialogResult ShowItemPropertyDialogInner()
		{
			using (var f = new TotalTextItemSetting())
			{
				f.IsNew = false;
				f.IsDataBinding = IsDataBinding;
				f.TextLocationX = this.Left;
				f.TextLocationY = this.Top;
				f.TextWidth = this.Width;
				f.TextHeight = this.Height;
				f.Culture = this.Culture;
				f.LineSpace = this.LineSpace;
				f.CharacterSpace = this.CharacterSpace;
				f.CharacterCount = this.CharacterCount;
				f.TextAlign = this.TextAlign;
				f.TextAlignVertical = this.TextAlignVertical;
				f.TextPreview = this.DisplayValue;
				f.TextColor = this.TextColor;
				f.ItemStyle = this.ItemStyle;
				f.ItemName = this.TextItemName;
				f.TextFormat = this.Format;
				f.TextFont = this.Font;
				f.Wrap = this.Wrap;
				f.DefaultValue = this.DefaultValue;
				f.NotTotalFont = NotTotalFont;
				f.NotTotalColor = NotTotalColor;
				f.NotTotalValue = NotTotalValue;
				f.NotTotalAlign = NotTotalAlign;
				f.NotTotalAlignVertical = NotTotalAlignVertical;

				DialogResult ret = f.ShowDialog();
				if (ret == DialogResult.OK)
				{
					this.Left = f.TextLocationX;
					this.Top = f.TextLocationY;
					this.Width = f.TextWidth;
					this.Height = f.TextHeight;
					this.LineSpace = f.LineSpace;
					this.CharacterSpace = f.CharacterSpace;
					this.CharacterCount = f.CharacterCount;
					this.Font = f.TextFont;
					this.Wrap = f.Wrap;
					this.TextAlign = f.TextAlign;
					this.TextAlignVertical = f.TextAlignVertical;
					this.TextColor = f.TextColor;
					this.DisplayValue = f.TextPreview;
					this.ItemStyle = f.ItemStyle;
					this.TextItemName = f.ItemName;
					this.Format = f.TextFormat;
					this.Culture = f.Culture;
					this.DefaultValue = f.DefaultValue;
					// The fallback values are assigned after the base text properties.
					// SetDrawProperty below then rescales the fallback drawing font to the current
					// zoom.
					NotTotalFont = f.NotTotalFont;
					NotTotalColor = f.NotTotalColor;
					NotTotalValue = f.NotTotalValue;
					NotTotalAlign = f.NotTotalAlign;
					NotTotalAlignVertical = f.NotTotalAlignVertical;

					this.ResetItemFrame();
					this.SetDrawProperty();
					//画面中对象发生改变
					this.Owner.Dirty = true;
				}
				return ret;
			}
		}


		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="box">所属画面对象</param>
		/// <param name="isNewID">是否需要新规ID</param>
		/// <returns>执行结果（如果失败则对项目进行重新校验）</returns>
		internal override bool Init(LayoutBox box, bool isNewID)
		{
			// After deserialization the drawing font is null. It is rebuilt at the unscaled size
			// with only Bold and Italic, and a missing NotTotalFont falls back to the default font
			// for both fields. Base Init runs afterwards in every case.
			if (_notTotalFontDraw == null)
			{
				if (_notTotalFont == null)
				{
					_notTotalFont = LayoutCommon.DefaultItemFont;
					_notTotalFontDraw = LayoutCommon.DefaultItemFont;
				}
				else
				{
					//绘图用字体与设置字体同样的属性
					_notTotalFontDraw = new Font(_notTotalFont.FontFamily, _notTotalFont.Size,
												_notTotalFont.Style & (FontStyle.Bold | FontStyle.Italic));
				}
			}
			return base.Init(box, isNewID);
		}

		/// <summary>
		/// 设置绘制时的相关属性
		/// </summary>
		/// <returns>画面显示缩放率</returns>
		internal override float SetDrawProperty()
		{
			float zoom = base.SetDrawProperty();
			if (zoom > 0)
			{
				//绘图时使用的缩放率
				//显示上设置的字体（绘图用字体乘以缩放率，作为绘图时实际使用的字体）
				_notTotalFontDraw = new Font(_notTotalFont.FontFamily, _notTotalFont.Size * zoom, _notTotalFontDraw.Style);
			}
			return zoom;
		}
		/// <summary>
		/// 根据设置重新计算对象的大小
		/// </summary>
		/// <returns>根据设置计算后的宽度</returns>
		internal override float SetRectangleF()
		{
			// This adds nothing to the base calculation, so the fallback text has no effect on the
			// item's size.
			return base.SetRectangleF();
		}

		/// <summary>
		/// 画面显示处理（使用虚拟值进行显示）
		/// </summary>
		protected override void OnPaint(object sender, PaintEventArgs e)
		{
			if (_owner != null)
			{
				// The fallback text replaces the total only in Preview mode and only when not on
				// the last page: page 2 of 3 draws NotTotalValue, while page 3 of 3 draws the
				// total. In any other layout mode, or with no owner, the normal value is drawn.
				if (_owner.LayoutMode == LayoutMode.Preview)
				{
					if (_owner.CurrentPageNum != _owner.TotalPageNum)
					{
						//画面中绘制非小计文本
						LayoutUtility.DrawText(e.Graphics, GraphicsUnit.Millimeter,
										RectangleFDraw, _marginRectangleFDraw, NotTotalValue,
										NotTotalFontDraw, NotTotalColor, LineSpaceDraw,
										CharacterSpaceDraw, CharacterCount, NotTotalAlign, NotTotalAlignVertical,
										Wrap, Clip, Selected);
						return;
					}
				}
			}
			//画面中绘制
			string displayValue = this.ResetTextValue(DataValue, BoundField.IsDataBound) as string;
			LayoutUtility.DrawText(e.Graphics, GraphicsUnit.Millimeter,
				RectangleFDraw, _marginRectangleFDraw, displayValue,
				FontDraw, TextColor, LineSpaceDraw, CharacterSpaceDraw,
				CharacterCount, TextAlign, TextAlignVertical, Wrap, Clip, Selected);
		}
	}
}
