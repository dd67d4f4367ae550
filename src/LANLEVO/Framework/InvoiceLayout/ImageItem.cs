/*
 * Represents an image element on an invoice layout. It stores a file path and an image, shows the
 * image as the stretched background of the item's shape, and reports each change to the owning
 * layout. The stretch layout and background are applied again in the constructor, in the Image
 * setter and in Init, so the shape shows the current image whenever it exists. The property dialog
 * copies position, size, ratio flag, file name and image back only when the user confirms, then
 * rebuilds the frame and marks the owner dirty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout 
{
    /// <summary>
    /// 图片的描述
    /// </summary>
  [Serializable]
    public class ImageItem: LayoutItem
    {
        private string _fileName = string.Empty;
        /// <summary>
        /// 图片文件路径
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                // Null becomes empty so the Equals call below cannot throw; assigning the same
                // path does nothing and raises no change.
                if (string.IsNullOrEmpty(value))
                { value = string.Empty; }
                if (!value.Equals(_fileName))
                {
                    _fileName = value;

                    if (this.Owner != null)
                    {
                        this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                    }
                }
            }
        }

        System.Drawing.Image _image;
        /// <summary>
        /// 图片内容
        /// </summary>
        public System.Drawing.Image Image
        {
            get { return _image; }
            set
            {
                // Unlike FileName, this reports a change on every assignment, even when the same
                // image is set again.
                _image = value;
                if (this.SimpleShape != null)
                {
                    this.SimpleShape.BackgroundImageLayout = ImageLayout.Stretch;
                    this.SimpleShape.BackgroundImage = _image;
                }
                if (this.Owner != null)
                {
                    this.Owner.SetItemChangedArgs(this, ItemChangeType.Modified);
                }
            }
        }

        #region 构造
        /// <summary>
        /// Chains with a null box, so the constructor below skips the shape setup.
        /// </summary>
        internal ImageItem()
            : this(null)   // Used for serialization
        {
        }

        /// <summary>
        /// 构造一个图片描述对象
        /// </summary>
        internal ImageItem(LayoutBox box)
            : base(box, ItemType.Image)
        {
            // A new image item starts at 50 by 50.
            _width = 50;
            _height = 50;

            if (box != null && _simpleShape != null)
            {
                _simpleShape.BackgroundImageLayout = ImageLayout.Stretch;
                _simpleShape.BackgroundImage = _image;
            }
        }

        #endregion
        /// <summary>
        /// 编辑图片
        /// </summary>
        protected override DialogResult ShowItemPropertyDialogInner()
        {
            using (ImageItemSetting dlg = new ImageItemSetting())
            {
                dlg.ImageLocationX = this.Left;
                dlg.ImageLocationY = this.Top;
                dlg.ImageWidth = this.Width;
                dlg.ImageHeight = this.Height;
                dlg.SideRatioFixed = this.SideRatioFixed;
                dlg.FileName = this.FileName;
                dlg.Image = Image;
                DialogResult res = dlg.ShowDialog();
                if (res == DialogResult.OK)
                {
                    Left = dlg.ImageLocationX;
                    Top = dlg.ImageLocationY;
                    SideRatioFixed = dlg.SideRatioFixed;
                    Width = dlg.ImageWidth;
                    Height = dlg.ImageHeight;
                    FileName = dlg.FileName;
                    Image = dlg.Image;

                    // Runs only after every dialog value is copied, so the frame and drawing use
                    // the final size and position; Owner must be set here, since it is used
                    // without a null check.
                    ResetItemFrame();
                    SetDrawProperty();
                    Owner.Dirty = true;
                }
                // On Cancel the item is left unchanged, and the caller gets the dialog result to
                // tell whether anything was applied.
                return res;
            }
        }
        // Used at load and constructor.
        internal override bool Init(LayoutBox box, bool isNewID)
        {
            // The background is applied again only when the base Init succeeds.
            bool ret = base.Init(box, isNewID);
            if (ret)
            {
                if (_simpleShape != null)
                {
                    _simpleShape.BackgroundImageLayout = ImageLayout.Stretch;
                    _simpleShape.BackgroundImage = _image;
                }
            }

            return ret;
        }
    }
}
