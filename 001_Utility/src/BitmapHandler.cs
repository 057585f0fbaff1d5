/*
 * Small helpers around System.Drawing images: a quick check of a file's first bytes, proportional
 * downscaling, mapping between image formats and extension strings, and encoding an Image to bytes
 * in a chosen format. GetImageExtension and ExtsToImageFormat work as a pair, and both fall back
 * to jpg for anything they do not recognise.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Utility
{
    /// <summary>
    /// 图片处理
    /// </summary>
    public static class BitmapHandler
    {
        /// <summary>
        /// 按文件头判断是否图片(jpg、png、gif、bmp)
        /// </summary>
        public static bool IsPicture(string fileName)
        {
            // A missing file returns false without trying to open it.
            if (!File.Exists(fileName)) return false;
            var head = new byte[4];
            using (var fs = File.OpenRead(fileName))
            {
                // A file shorter than two bytes cannot match any pair, so empty files are
                // rejected. Only the first two of the four bytes read are compared below.
                if (fs.Read(head, 0, head.Length) < 2) return false;
            }
            return (head[0] == 0xFF && head[1] == 0xD8) || (head[0] == 0x89 && head[1] == 0x50)
                || (head[0] == 0x47 && head[1] == 0x49) || (head[0] == 0x42 && head[1] == 0x4D);
        }

        /// <summary>
        /// 按比例缩小到指定宽高之内
        /// </summary>
        public static Bitmap ScaleZoom(Bitmap bitmap, int width, int height)
        {
            // The smaller of the two ratios keeps the aspect ratio inside both limits, e.g.
            // 800x600 into 400x400 gives min(0.5, 0.667) = 0.5 and a 400x300 result.
            var ratio = Math.Min((double)width / bitmap.Width, (double)height / bitmap.Height);
            // An image already inside the box is returned as the same object and is not disposed.
            if (ratio >= 1) return bitmap;
            // Math.Max keeps each side at least 1 pixel after truncation.
            var result = new Bitmap(bitmap, Math.Max(1, (int)(bitmap.Width * ratio)), Math.Max(1, (int)(bitmap.Height * ratio)));
            // The input is disposed once a scaled copy exists, so callers must use only the
            // returned bitmap.
            bitmap.Dispose();
            return result;
        }

        /// <summary>
        /// 图片格式对应的扩展名
        /// </summary>
        public static string GetImageExtension(this Image image)
        {
            var guid = image.RawFormat.Guid;
            if (guid == ImageFormat.Png.Guid) return "png";
            if (guid == ImageFormat.Gif.Guid) return "gif";
            // MemoryBmp covers bitmaps created in memory rather than loaded from a file.
            if (guid == ImageFormat.Bmp.Guid || guid == ImageFormat.MemoryBmp.Guid) return "bmp";
            return "jpg";
        }

        /// <summary>
        /// 扩展名对应的图片格式
        /// </summary>
        public static ImageFormat ExtsToImageFormat(this string ext)
        {
            // Null becomes empty, a leading dot is dropped and case is ignored, so ".PNG" maps to
            // Png.
            switch ((ext ?? string.Empty).TrimStart('.').ToLower())
            {
                case "png": return ImageFormat.Png;
                case "gif": return ImageFormat.Gif;
                case "bmp": return ImageFormat.Bmp;
                default: return ImageFormat.Jpeg;
            }
        }

        /// <summary>
        /// 图片转换为字节
        /// </summary>
        public static byte[] ImageToBytes(this Image image, ImageFormat format)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, format);
                return ms.ToArray();
            }
        }
    }
}
