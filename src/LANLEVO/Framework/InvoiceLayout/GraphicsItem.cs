/*
 * Base class for shape layout items: it keeps the border color, the border width in millimeters,
 * the fill color and the transparency, and pushes them onto the item's PowerPacks shape objects.
 * Each setter ignores an unchanged value, reapplies the shape settings through SetShapeProperty,
 * and reports a Modified change to the owning LayoutBox when there is one. The border width is
 * kept twice: as entered, and multiplied by the zoom for drawing. SetDrawProperty refreshes the
 * drawn width whenever the zoom is recalculated, and the property dialog copies every value out
 * and, on OK, back in.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic.PowerPacks;
using System.Drawing.Drawing2D;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout
{
	/// <summary>
	/// 图形元素基类
	/// </summary>
	[Serializable]
	public abstract class GraphicsItem : LayoutItem
	{
		/// <summary>
		/// 填充颜色
		/// </summary>
		protected Color _fillColor = Color.Black;
		/// <summary>
		/// 是否透明
		/// </summary>
		protected Boolean _isTransparent = true;
		/// <summary>
		/// 线条颜色
		/// </summary>
		protected Color _lineColor = Color.Black;
		/// <summary>
		/// 线条宽度（毫米）
		/// </summary>
		protected float _lineWidth = 0.1f;
		/// <summary>
		/// 线条宽度（毫米）（绘图用）
		/// </summary>
		protected float _lineWidthDraw = 0.1f;

		/// <summary>
		/// 线条颜色
		/// </summary>
		public Color LineColor
		{
			get { return _lineColor; }
			set
			{
				if (!value.Equals(_lineColor))
				{
					this._lineColor = value;
					this.SetShapeProperty(this.GetZoom());
					if (this.Owner != null)
					{
						//画面中对象发生改变
						this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
					}
				}
			}
		}
		/// <summary>
		/// 线条宽度
		/// </summary>
		public float LineWidth
		{
			get { return _lineWidth; }
			set
			{
				// Negative widths are dropped silently. Zero is accepted and is later drawn as a
				// custom-style 1-pixel border.
				if (value < 0)
				{
					return;
				}
				if (value != _lineWidth)
				{
					this._lineWidth = value;
					float zoom = this.GetZoom();
					// This is the scaled width: for example, 0.5 mm at zoom 2 gives 1.0 mm, which
					// SetShapeProperty then converts to pixels.
					this._lineWidthDraw = this._lineWidth * zoom;
					this.SetShapeProperty(zoom);
					if (this.Owner != null)
					{
						//画面中对象发生改变
						this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
					}
				}
			}
		}

		/// <summary>
		/// 填充颜色
		/// </summary>
		public Color FillColor
		{
			get { return _fillColor; }
			set
			{
				if (!value.Equals(_fillColor))
				{
					this._fillColor = value;
					this.SetShapeProperty(this.GetZoom());
					if (this.Owner != null)
					{
						//画面中对象发生改变
						this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
					}
				}
			}
		}
		/// <summary>
		/// 是否透明
		/// </summary>
		public Boolean Transparent
		{
			get { return _isTransparent; }
			set
			{
				if (value != _isTransparent)
				{
					this._isTransparent = value;
					this.SetShapeProperty(this.GetZoom());
					if (this.Owner != null)
					{
						//画面中对象发生改变
						this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
					}
				}
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="box">所属画面对象</param>
		/// <param name="itemType">元素类型</param>
		internal GraphicsItem(LayoutBox box, ItemType itemType)
			: base(box, itemType)
		{
			// New shapes start at the shared default shape size taken from LayoutConsts.
			_width = LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_WIDTH;
			_height = LayoutConsts.SHAPE_ITEM_SIZE_DEFAULT_HEIGHT;
		}


		#region 编辑可能型元素のメソッド

		/// <summary>
		/// 显示属性设定画面（派生画面）
		/// </summary>
		/// <returns></returns>
		protected override DialogResult ShowItemPropertyDialogInner()
		{
			using (var dlg = new GraphicsItemSetting())
			{
				dlg.ShapeLocationX = this.Left;
				dlg.ShapeLocationY = this.Top;
				dlg.ShapeWidth = this.Width;
				dlg.ShapeHeight = this.Height;
				dlg.LineColor = this.LineColor;
				dlg.FillColor = this.FillColor;
				dlg.LineWidth = this.LineWidth;
				dlg.Transparent = this.Transparent;
				DialogResult result = dlg.ShowDialog();
				if (result == DialogResult.OK)
				{
					// Values are written back through the property setters, so each changed value
					// fires its own Modified notification before the frame and zoom are recomputed
					// below.
					this.Left = dlg.ShapeLocationX;
					this.Top = dlg.ShapeLocationY;
					this.Width = dlg.ShapeWidth;
					this.Height = dlg.ShapeHeight;
					this.LineColor = dlg.LineColor;
					this.FillColor = dlg.FillColor;
					this.LineWidth = dlg.LineWidth;
					this.Transparent = dlg.Transparent;

					//アイテムに関連する情報を再セットする
					this.ResetItemFrame();
					//縮尺を再設定
					this.SetDrawProperty();
					//画面中对象发生改变
					this.Owner.Dirty = true;
				}
				// The dialog result is also returned on Cancel, and in that case nothing is
				// changed.
				return result;
			}
		}

		#endregion

		#region その他（編集、計画など）

		/// <summary>
		/// 处理图形相关属性：边框线性状，边框线条粗细，边框线条颜色，绘画出来的图形填充颜色属性(false实心可见)
		/// </summary>
		/// <param name="zoom">缩放率</param>
		internal override void SetShapeProperty(float zoom)
		{
			// Without a shape object nothing is applied. Border settings go on _shape, while fill
			// settings need the separate _simpleShape and are skipped when it is null. This
			// override reads the already scaled _lineWidthDraw rather than the zoom argument.
			if (_shape != null)
			{
				if (_lineWidthDraw > 0)
				{
					_shape.BorderStyle = DashStyle.Solid;
					_shape.BorderColor = _lineColor;
					_shape.BorderWidth = LayoutCommon.MillimeterToPixel(_lineWidthDraw);
				}
				else
				{
					// A drawn width of zero switches the border to DashStyle.Custom at width 1
					// instead of a solid line.
					_shape.BorderStyle = DashStyle.Custom;
					_shape.BorderWidth = 1;
				}
				if (_simpleShape != null)
				{
					_simpleShape.FillStyle = (_isTransparent ? FillStyle.Transparent : FillStyle.Solid);
					_simpleShape.FillColor = _fillColor;
				}
			}
		}

		/// <summary>
		/// 设置绘制时的相关属性
		/// </summary>
		/// <returns>画面显示缩放率</returns>
		internal override float SetDrawProperty()
		{
			float zoom = base.SetDrawProperty();
			// The base call computes the current zoom. The drawn line width must be rescaled from
			// it before the shape settings are reapplied, or the border would keep the previous
			// zoom's width.
			this._lineWidthDraw = this._lineWidth * zoom;
			SetShapeProperty(zoom);
			return zoom;
		}
		#endregion
	}
}
