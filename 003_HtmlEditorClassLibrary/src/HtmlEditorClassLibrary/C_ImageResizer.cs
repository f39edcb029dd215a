/*
 * Builds new bitmaps from an existing image by scaling, cropping or fitting it to a picture box.
 * Both ResizeImage overloads pass straight through to ResizeImageInto, which computes a target
 * size from the mode and draws the source, or a crop region of it, into a fresh bitmap.
 * ResizeImageInto leaves the input image alive. Crop and FitToPictureBox dispose the input image,
 * so callers must switch to the returned image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace HtmlEditorClassLibrary
{
    public static class C_ImageResizer
    {
        /// <summary>
        /// Selects how ResizeImageInto derives the output size; None gets no case in either switch,
        /// so it ends up at exactly maxWidth by maxHeight, like ToSize.
        /// </summary>
        public enum TResizeMode
        {
            None = 0,
            ToSize = 1,
            Inside = 2,
            MaxWidth = 3,
            MaxHeight = 4
        }

        public static System.Drawing.Image ResizeImage(System.Drawing.Image image, int maxWidth, int maxHeight, TResizeMode resizeMode = TResizeMode.Inside)
        {
            return ResizeImage(image, maxWidth, maxHeight, Rectangle.Empty, resizeMode);
        }

        public static System.Drawing.Image ResizeImage(System.Drawing.Image image, int maxWidth, int maxHeight, Rectangle cropRect, TResizeMode resizeMode = TResizeMode.Inside)
        {
            Image result = image;
            result = ResizeImageInto(image, maxWidth, maxHeight, cropRect, resizeMode);
            return result;
        }

        public static System.Drawing.Image ResizeImageInto(System.Drawing.Image image, int maxWidth, int maxHeight, TResizeMode resizeMode = TResizeMode.Inside)
        {
            return ResizeImageInto(image, maxWidth, maxHeight, Rectangle.Empty, resizeMode);
        }

        /// <summary>
        /// Returns null instead of throwing when the image is null or when the source or target
        /// size is not positive. The caller owns the returned bitmap.
        /// </summary>
        public static System.Drawing.Image ResizeImageInto(System.Drawing.Image image, int maxWidth, int maxHeight, Rectangle cropRect, TResizeMode resizeMode = TResizeMode.Inside)
        {
            if (image == null)
            {
                return null;
            }

            int imageWidth = image.Width;
            int imageHeight = image.Height;
            // A non-empty crop rectangle replaces the whole image as the source, so all ratios use
            // the crop's size.
            if (cropRect != Rectangle.Empty)
            {
                imageWidth = cropRect.Width;
                imageHeight = cropRect.Height;
            }
            if (imageWidth <= 0 || imageHeight <= 0)
            {
                return null;
            }
            if (maxWidth <= 0 || maxHeight <= 0)
            {
                return null;
            }
            // Scale factors for each axis. For example, a 1000x500 source with a 300x300 limit
            // gives 0.3 and 0.6.
            double percentWidth = (double)maxWidth / (double)imageWidth;
            double percentHeight = (double)maxHeight / (double)imageHeight;

            double ratio = 1.0;

            switch (resizeMode)
            {
                case TResizeMode.Inside:
                    // Inside takes the smaller factor so both sides fit: with 0.3, the 1000x500
                    // source becomes 300x150 and keeps its aspect ratio.
                    ratio = Math.Min(percentWidth, percentHeight);
                    break;
                case TResizeMode.MaxWidth:
                    // MaxWidth scales by width alone, so the height may exceed maxHeight;
                    // MaxHeight at the next case does the same for the other axis.
                    ratio = (percentWidth);
                    break;
                case TResizeMode.MaxHeight:
                    ratio = (percentHeight);
                    break;
            }

            int resizeWidth = maxWidth;
            int resizeHeight = maxHeight;
            switch (resizeMode)
            {
                case TResizeMode.ToSize:
                    resizeWidth = maxWidth;
                    resizeHeight = maxHeight;
                    break;

                case TResizeMode.Inside:
                case TResizeMode.MaxWidth:
                case TResizeMode.MaxHeight:
                    // The int casts truncate rather than round.
                    resizeWidth = (int)(imageWidth * ratio);
                    resizeHeight = (int)(imageHeight * ratio);
                    break;
            }

            Bitmap bmp = new Bitmap(resizeWidth, resizeHeight);
            using (Graphics graphics = Graphics.FromImage(bmp))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;

                Rectangle drawDestRect = new Rectangle(0, 0, resizeWidth, resizeHeight);
                Rectangle drawSourceRect = new Rectangle(0, 0, imageWidth, imageHeight);

                if (cropRect != Rectangle.Empty)
                {
                    // Only the crop region is read from the source and stretched over the whole
                    // destination.
                    drawSourceRect = cropRect;
                }

                graphics.DrawImage(image, drawDestRect, drawSourceRect, GraphicsUnit.Pixel);
            }

            return bmp;
        }

        public static Image Crop(this Image image, Rectangle selection)
        {
            var bmp = image as Bitmap;
            if (bmp == null)
            {
                throw new ArgumentException("No valid bitmap");
            }
            // Clone copies the selected region with the same pixel format, so the source can be
            // disposed afterwards.
            Bitmap cropBmp = bmp.Clone(selection, bmp.PixelFormat);
            image.Dispose();
            return cropBmp;
        }

        public static Image FitToPictureBox(this Image image, System.Windows.Forms.PictureBox picBox)
        {
            Bitmap argReturn = null;
            Graphics g;
            double ratioX = (double)image.Width / (double)picBox.Width;
            double ratioY = (double)image.Height / (double)picBox.Height;
            // The larger of the two shrink factors is used so the image fits inside the box. An
            // 800x600 image and a 400x400 box give factors 2 and 1.5, so the ratio is 2 and the
            // result is 400x300.
            double ratio = ratioX < ratioY ? ratioY : ratioX;

            argReturn = new Bitmap((int)(image.Width / ratio), (int)(image.Height / ratio));
            // Copying the source DPI keeps the new bitmap's physical size consistent with the
            // source's resolution.
            argReturn.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            g = Graphics.FromImage(argReturn);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(image, new Rectangle(0, 0, argReturn.Width, argReturn.Height),
                new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            g.Dispose();
            image.Dispose();
            return argReturn;
        }
    }
}
