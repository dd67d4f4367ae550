/*
 * Lets the user choose, compress, export or remove the background picture of a LayoutBox canvas
 * without changing the canvas itself. A picked or compressed picture is held in _backgroundImage,
 * which the dialog owns and disposes whenever it replaces it, while the canvas's current picture
 * is only read through _layoutBox. Oversized picks and the compress button both go through
 * ConvertToJpegImage, and RefreshImageSizeLabel shows the resulting byte count. The caller reads
 * the outcome from DialogResult, BackgroundImage and BackgroundImageName: OK with a picture for a
 * new one, OK with none and an empty name after removal, and Cancel from the Cancel button or from
 * OK with nothing picked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Brisalin.LANLEVO.Framework.InvoiceLayout {
    /// <summary>
    /// 背景图像设置画面
    /// </summary>
    internal partial class BackgroundSetting : Setting {
        /// <summary>
        /// Picture picked or compressed in this dialog, null until then; it is separate from the
        /// canvas's own picture and is disposed before being replaced.
        /// </summary>
        Image _backgroundImage;     //背景图片
        /// <summary>
        /// Canvas whose current background is shown, exported and used as a compression source;
        /// this dialog only reads it.
        /// </summary>
        LayoutBox _layoutBox;       //画布控件

        /// <summary>
        /// 背景图片名称
        /// </summary>
        public string BackgroundImageName { get { return this.txtBackgroundName.Text; } }

        /// <summary>
        /// 背景图片
        /// </summary>
        public Image BackgroundImage { get { return this._backgroundImage; } }

        public LayoutBox LayoutBox { get { return this._layoutBox; } }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="layoutBox"></param>
        public BackgroundSetting(LayoutBox layoutBox) {
            this._layoutBox = layoutBox;

            InitializeComponent();

            // The existing name is shown and Remove enabled up front, but BackgroundSetting_Load
            // then calls SetButtonState, which recomputes Remove from the two images alone.
            if (!string.IsNullOrEmpty(layoutBox.BackgroundImageName)) {
                this.btnRemove.Enabled = true;
                txtBackgroundName.Text = layoutBox.BackgroundImageName;
            }

            //OpenFileDialog.
            openFileDialog.Title = this.Text;
            openFileDialog.Filter = LayoutConsts.FILE_DIALOG_IMAGE_FILTER;
            // FilterIndex is 1-based, so this preselects the sixth entry of the shared filter
            // string.
            openFileDialog.FilterIndex = 6;
            // Both dialogs start in the user's Pictures folder and fall back to the Desktop when
            // that folder does not exist; path is reused for the save dialog below.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            if (Directory.Exists(path)) {
                openFileDialog.InitialDirectory = path;
            } else {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            //SaveFileDialog.
            saveFileDialog.Title = this.Text;
            saveFileDialog.FileName = this._layoutBox.BackgroundImageName;
            saveFileDialog.Filter = LayoutConsts.FILE_DIALOG_IMAGE_FILTER;
            saveFileDialog.FilterIndex = 6;
            if (Directory.Exists(path)) {
                saveFileDialog.InitialDirectory = path;
            } else {
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
        }

        /// <summary>
        /// Re-encodes image as JPEG at the given quality in memory and returns the decoded result
        /// with its encoded byte length. The first encoder whose MIME type is image/jpeg is used.
        /// On failure it shows its own message box and returns false with newImage null and newSize
        /// 0, so callers only check the result.
        /// </summary>
        static bool ConvertToJpegImage(Image image, long qualityValue, out Image newImage, out long newSize) {
            newImage = null;
            newSize = 0;

            System.Drawing.Imaging.ImageCodecInfo JpegCodecInfo = null;
            System.Drawing.Imaging.ImageCodecInfo[] imageEncoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            for (int i = 0; i < imageEncoders.Length; i++) {
                if (imageEncoders[i].MimeType.Equals("image/jpeg")) {
                    JpegCodecInfo = imageEncoders[i];
                    break;
                }
            }
            if (JpegCodecInfo == null) {
                MessageBox.Show("图片转换失败，请手动调整图像。", "图片转换", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }

            System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
            System.Drawing.Imaging.EncoderParameters eps = new System.Drawing.Imaging.EncoderParameters(1);
            eps.Param[0] = new System.Drawing.Imaging.EncoderParameter(encoder, qualityValue);
            try {
                // The stream stays open because an Image loaded with Image.FromStream needs its
                // stream while the image is in use; newSize is the JPEG byte count, not the
                // source's.
                MemoryStream ms = new MemoryStream();
                image.Save(ms, JpegCodecInfo, eps);
                newImage = Image.FromStream(ms);
                newSize = ms.Length;
                return true;
            } catch (Exception) {
                MessageBox.Show("图片转换失败，请手动调整图像。", "图片转换", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
        }

        /// <summary>
        /// 获取图片大小
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        static long GetImageSize(Image image) {
            // Size is measured by re-encoding in the image's own format, so it can differ from the
            // file size; null input and any encoding error both yield 0.
            if (image == null) {
                return 0;
            }

            long value = 0;
            try {
                using (MemoryStream stream = new MemoryStream()) {
                    image.Save(stream, image.RawFormat);
                    value = stream.Length;
                }
                return value;
            } catch {
                return 0;
            }
        }

        void RefreshImageSizeLabel(Image image) {
            RefreshImageSizeLabel(GetImageSize(image));
        }

        void RefreshImageSizeLabel(long size) {
            // Bytes are shown as whole kilobytes by integer division with group separators: 1,500
            // bytes gives 1Kbyte, 2,048,000 gives 2,000Kbyte and 500 gives 0Kbyte; only 0 or less
            // blanks the label, which is how GetImageSize failures appear.
            if (0 < size) {
                this.lblImageSize.Text = string.Format("{0:N0}Kbyte", size / 1024);
            } else {
                this.lblImageSize.Text = string.Empty;
            }
        }

        /// <summary>
        /// Save As works only on the canvas's picture, so it stays disabled for a picture just
        /// picked here; Compress and Remove need either picture. btnCompress_Click does not call
        /// this, so the buttons keep their state after compression.
        /// </summary>
        void SetButtonState() {
            this.btnSaveAs.Enabled = (this._layoutBox.BackgroundImage != null);
            this.btnCompress.Enabled = (this._layoutBox.BackgroundImage != null || this._backgroundImage != null);
            this.btnRemove.Enabled = (this._layoutBox.BackgroundImage != null || this._backgroundImage != null);
            this.btnOK.Enabled = true;
            this.btnCancel.Enabled = true;
        }

        #region 窗体事件

        private void BackgroundSetting_Load(object sender, EventArgs e) {
            // The size shown on opening is the canvas picture's re-encoded size, or blank when the
            // canvas has none.
            this.RefreshImageSizeLabel(_layoutBox.BackgroundImage);
            this.SetButtonState();
        }

        private void btnRemove_Click(object sender, EventArgs e) {
            // Removal closes with OK, a null BackgroundImage and an empty BackgroundImageName,
            // unlike btnOK_Click, which returns Cancel when nothing was picked.
            DialogResult ret = MessageBox.Show("是否删除背景图片？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (ret == DialogResult.Yes) {
                if (this._backgroundImage != null) {
                    this._backgroundImage.Dispose();
                }
                this._backgroundImage = null;
                this.txtBackgroundName.Text = string.Empty;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 显示文件选择对话框
        /// </summary>
        private void btnReference_Click(object sender, EventArgs e) {
            // There is no catch: an unreadable or non-image file throws out of this handler, the
            // previous picture stays in place, and finally only refreshes the buttons.
            try {
                if (openFileDialog.ShowDialog() == DialogResult.OK) {
                    FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
                    Image image = null;
                    // Zero-length files are rejected before decoding; the return still runs the
                    // finally block.
                    if (fileInfo.Length > 0) {
                        // The share flags let others keep the file open for reading, writing or
                        // deletion while it is read.
                        using (Stream stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete)) {
                            image = Image.FromStream(stream);
                            // Re-encoding into memory and reloading frees the picture from the
                            // file stream closed by the using block, and ms.Length gives its size
                            // in its own format.
                            MemoryStream ms = new MemoryStream();
                            image.Save(ms, image.RawFormat);
                            image.Dispose();
                            image = Image.FromStream(ms);
                            this.RefreshImageSizeLabel(ms.Length);
                            // The limit is 200 × 1024 bytes, matching the 200Kbyte shown to the
                            // user.
                            if (LayoutConsts.FILE_DIALOG_IMAGE_MAX_SIZE < ms.Length) {
                                DialogResult ret = MessageBox.Show(
                                    string.Format("图片的尺寸为{0}，超过200Kbyte，是否对图片进行压缩？", this.lblImageSize.Text)
                                    + Environment.NewLine + Environment.NewLine + "※通常图片大小在100K字节以下足够了，大尺寸的图片会降低屏幕显示和打印的速度。",
                                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                // Declining keeps the oversized picture as it is, and the label
                                // keeps its original size.
                                if (ret == DialogResult.Yes) {
                                    Image newImage; long newSize;
                                    // The original is disposed only after conversion, because the
                                    // encoder reads from it. When conversion fails it is kept.
                                    if (ConvertToJpegImage(image, LayoutConsts.QUALITY_VALUE, out newImage, out newSize)) {
                                        image.Dispose();
                                        image = null;
                                        image = newImage;
                                        RefreshImageSizeLabel(newSize);
                                    }
                                }
                            }
                        }
                    } else {
                        MessageBox.Show("图片的大小为零，不能设置。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Only the file name without its folder becomes BackgroundImageName.
                    this.txtBackgroundName.Text = Path.GetFileName(openFileDialog.FileName);
                    // The previously picked picture is disposed before being replaced; the
                    // canvas's picture is never disposed here.
                    if (this._backgroundImage != null) {
                        this._backgroundImage.Dispose();
                    }
                    this._backgroundImage = image;
                }
            } finally {
                this.SetButtonState();
            }
        }

        /// <summary>
        /// 点击确认按钮
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            // Only a picture picked or compressed here yields OK; pressing OK without one returns
            // Cancel even when the canvas already has a background.
            if (this._backgroundImage != null) {
                this.DialogResult = DialogResult.OK;
            } else {
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        /// <summary>
        /// 点击另存图像按钮
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e) {
            // Needs both a canvas picture and its name, and the name is preset as the suggested
            // file name.
            if (this._layoutBox.BackgroundImage == null || string.IsNullOrEmpty(this._layoutBox.BackgroundImageName)) {
                return;
            }
            saveFileDialog.FileName = this._layoutBox.BackgroundImageName;
            if (DialogResult.OK != saveFileDialog.ShowDialog()) {
                return;
            }
            // The save works on a copy, which is disposed immediately, so the canvas's picture is
            // not touched. It is written in the format of the chosen extension.
            string extension = "*" + Path.GetExtension(saveFileDialog.FileName).ToUpperInvariant();
            // Encoders list extensions as entries like *.PNG joined by ';', and Array.IndexOf
            // compares exactly, hence the upper-casing: photo.png becomes *.PNG. With no matching
            // encoder the Save overload without a codec is used.
            System.Drawing.Imaging.ImageCodecInfo codec = Array.Find(System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders(), c => Array.IndexOf(c.FilenameExtension.Split(';'), extension) >= 0);
            using (Image image = (Image)this._layoutBox.BackgroundImage.Clone()) {
                if (codec != null) {
                    image.Save(saveFileDialog.FileName, codec, null);
                } else {
                    image.Save(saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// 点击压缩图片按钮
        /// </summary>
        private void btnCompress_Click(object sender, EventArgs e) {
            // The picture picked in this dialog is compressed in preference to the canvas's one.
            Image src = null;
            if (this._backgroundImage != null) {
                src = this._backgroundImage;
            } else if (this._layoutBox.BackgroundImage != null) {
                src = this._layoutBox.BackgroundImage;
            } else {
                return;
            }

            // srcSize is the re-encoded size in the source's own format; if measuring fails it is
            // 0, so any result counts as larger and is rejected.
            long srcSize = GetImageSize(src);
            long newSize = 0;
            Image newImage = null;
            ConvertToJpegImage(src, LayoutConsts.QUALITY_VALUE, out newImage, out newSize);

            // A null result means ConvertToJpegImage has already shown its failure message.
            if (newImage == null) {
                return;
            } else if (srcSize < newSize) {
                if (newImage != null) {
                    newImage.Dispose();
                    newImage = null;
                }
                MessageBox.Show("背景图片压缩失败。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // When src was the picked picture it is disposed only now, after conversion; a canvas
            // source is never disposed, and the JPEG becomes the picked picture.
            if (this._backgroundImage != null) {
                this._backgroundImage.Dispose();
            }
            this._backgroundImage = newImage;
            RefreshImageSizeLabel(newSize);
            MessageBox.Show("背景图片压缩完成。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        #endregion //窗体事件
    }
}
