/*
 * Manages image watermarks. UploadWatermark first uploads any local images, then posts the
 * watermark definitions to a configured endpoint and, on success, refreshes through
 * DownloadWatermark. DownloadWatermark fetches the definitions, caches them in the AppDomain data
 * slot "Watermark" and rebuilds a local folder holding one image file per item, named by PicID.
 * WaterMark reads that cache, loading it on first use. It scales a copy of the image and draws
 * each item's image at every position parsed from its Remark, finding the files through
 * GetWatermarkFileNameById. WatermarkToBytes applies this to a file on disk and falls back to its
 * untouched bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Utility.Data;

namespace Utility.Common
{
    /// <summary>
    /// 水印管理
    /// </summary>
    public class WatermarkManager
    {
        /// <summary>
        /// Resolved once, when the class is first used. DownloadWatermark deletes this folder,
        /// DownloadPicture recreates it and GetWatermarkFileNameById searches it.
        /// </summary>
        public static string BaseDirectryPicture = Path.Combine(HtmlOperateHelper.GetPicBaseLoaction(), "Watermark");

        private static Regex regexPos = new Regex(@"{X=(?<x>\d+),Y=(?<y>\d+)}");


        /// <summary>
        ///  上传
        /// </summary>
        /// <param name="listWatermark"></param>
        /// <returns></returns>
        public static bool UploadWatermark(List<WatermarkItem> listWatermark)
        {
            var url = ConfigOpts.GetKeyOfValue("watermarkAdd");
            if (string.IsNullOrEmpty(url)) return false;
            try
            {
                // The JSON array is built by hand, with a comma after each object. Values go
                // through JavaScriptStringEncode, so quotes in ids or remarks cannot break the
                // text.
                var build = new StringBuilder();
                build.Append("[");
                var template =
                    @"{{""picid"":""{0}"",""id"":""{1}"",""type"":""{2}"",""desc"":""{3}"",""subtype"":""{4}""}},";

                foreach (var temp in listWatermark)
                {
                    // Items without a local FileName resend their raw stored url, not the resolved
                    // PicUrl. Items with one are uploaded first and referenced as auto/<photo_id>.
                    // A single failed upload aborts the call before anything is posted.
                    string fileInfo=temp.OriginalUrlString;
                    if (!string.IsNullOrEmpty(temp.FileName))
                    {
                        var strImage = Global.UploadPicture(temp.FileName, SC_Type.WaterMarkPic);

                        if (strImage == null || !string.Equals(strImage.code, "success")) return false;

                        fileInfo = string.Format("auto/{0}", strImage.data.photo_id);
                    }
                    // WaterMarkPic is the type code that DownloadWatermark also queries with.
                    build.AppendFormat(template, HttpUtility.JavaScriptStringEncode(temp.PicID), HttpUtility.JavaScriptStringEncode(fileInfo),
                        (int)SC_Type.WaterMarkPic, HttpUtility.JavaScriptStringEncode(temp.Remark), HttpUtility.JavaScriptStringEncode(temp.SubType));
                }
                // Removes the last object's trailing comma; an empty list yields "[]".
                var content = build.ToString().TrimEnd(',') + "]";
                using (var client = WebClientEx.GetInstance())
                {
                    var nc = new System.Collections.Specialized.NameValueCollection();
                    nc.Add("key1", content);
                    var responseArray = client.UploadValues(url, nc);
                    if (responseArray == null) return false;
                    var json =
                        Encoding.GetEncoding("gbk").GetString(responseArray);
                    var rtnResult = json.FromJsonTo<Result>();
                    if (rtnResult != null)
                    {
                        if (string.Equals(rtnResult.Status, "0"))
                        {
                            // Refreshes the cached definitions and images so later WaterMark calls
                            // use the new set. The refresh result does not change the true
                            // returned here.
                            DownloadWatermark();
                            return true;
                        }
                        if (!string.IsNullOrEmpty(rtnResult.Message))
                        {
                            Log.Error(typeof (WatermarkManager), rtnResult.Message);
                        }
                        return false;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(typeof (WatermarkManager), ex);
                return false;
            }
        }


        /// <summary>
        /// 下载水印
        /// </summary>
        /// <returns></returns>
        public static bool DownloadWatermark()
        {
            try
            {
                var url = ConfigOpts.GetKeyOfValue("watermarkQuery");
                if (string.IsNullOrEmpty(url)) return false;
                Watermark watermark = null;
                using (var client = WebClientEx.GetInstance())
                {
                    var nc = new System.Collections.Specialized.NameValueCollection();
                    nc.Add("key1", ((int)SC_Type.WaterMarkPic).ToString());
                    var responseArray = client.UploadValues(url, nc);
                    if (responseArray == null) return false;
                    var json =
                        Encoding.GetEncoding("gbk").GetString(responseArray);
                    watermark = json.FromJsonTo<Watermark>();
                }
                // An empty or unreadable answer returns false before anything is touched, so the
                // previous cache and image folder stay in place.
                if (watermark == null || watermark.Items == null || watermark.Items.Count == 0) return false;
                // The cache is replaced before the images are fetched. If a download below fails,
                // WaterMark still uses the new positions with whatever files exist.
                AppDomain.CurrentDomain.SetData("Watermark", watermark);
                // The whole folder is cleared so that images of items no longer returned cannot
                // linger and be matched by id.
                if (Directory.Exists(BaseDirectryPicture)) Directory.Delete(BaseDirectryPicture,true);
                if(!watermark.Items.All(p=> string.IsNullOrEmpty(p.PicUrl)))
                {
                    foreach (var p in watermark.Items)
                    {
                        if (string.IsNullOrEmpty(p.PicUrl)) continue;
                        // The first failed download returns false at once. Later items get no
                        // file, and WaterMark skips them.
                        if (!DownloadPicture(p.PicUrl, p.PicID))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                Log.Error(typeof (WatermarkManager), ex);
                return false;
            }
        }

        /// <summary>
        /// Saves as &lt;picId&gt;.&lt;ext&gt; in the folder, taking ext from the decoded image
        /// format, so lookup by id alone works. Exceptions go to the caller.
        /// </summary>
        private static bool DownloadPicture(string url, string picId)
        {
            try
            {
                using (var client = WebClientEx.GetInstance())
                {
                    var byteImg = client.DownloadData(url);
                    if (byteImg == null || byteImg.Length == 0) return false;
                    using (MemoryStream ms = new MemoryStream(byteImg))
                    {
                        using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                        {
                            var ext = img.GetImageExtension();
                            // Created here because DownloadWatermark deletes the folder before the
                            // downloads start.
                            if (!Directory.Exists(BaseDirectryPicture))
                                Directory.CreateDirectory(BaseDirectryPicture);
                            var filepath = Path.Combine(BaseDirectryPicture, string.Format("{0}.{1}", picId, ext));
                            img.Save(filepath, ext.ExtsToImageFormat());
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将图片文件转换成字节
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static byte[] WatermarkToBytes(string filename)
        {
            try
            {
                // Picture files are decoded, stamped and re-encoded in their own format; other
                // files are returned as read.
                if (BitmapHandler.IsPicture(filename))
                {
                    using (System.Drawing.Image img = System.Drawing.Image.FromFile(filename))
                    {
                        var imgFormat = img.GetImageExtension().ExtsToImageFormat();
                        // The image returned by WaterMark is disposed once it has been encoded,
                        // and the loaded original is disposed by the outer block.
                        using (var marked = WaterMark(img)) return marked.ImageToBytes(imgFormat);
                    }
                }
                return File.ReadAllBytes(filename);
            }
            catch (Exception ex)
            {
                Log.Error(typeof(WatermarkManager), ex);
                // Any failure above falls back to the unmarked bytes. If the file itself cannot be
                // read, that exception reaches the caller.
                return File.ReadAllBytes(filename);
            }
        }

        /// <summary>
        ///  加水印
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static Image WaterMark(Image img)
        {
            try
            {
                if (img == null) return img;
                // On a cache miss DownloadWatermark runs once; if it fails, the image is returned
                // unmarked.
                var watermark = AppDomain.CurrentDomain.GetData("Watermark") as Watermark;
                if (watermark == null)
                {
                    if (DownloadWatermark())
                        watermark = AppDomain.CurrentDomain.GetData("Watermark") as Watermark;
                    else
                        return img;
                }
                if (watermark == null || watermark.Items == null || watermark.Items.Count == 0) return img;
                // Stamps are drawn on a copy passed through ScaleZoom with 800 and 600. The caller
                // gets a new image and still owns the input.
                var bitmap = BitmapHandler.ScaleZoom(new Bitmap(img), 800, 600);
                foreach (var p in watermark.Items)
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        // Items whose image file is missing, for example after a partial download,
                        // are skipped.
                        string filename = GetWatermarkFileNameById(p.PicID);
                        if (!File.Exists(filename))
                        {
                            continue;
                        }
                        using (var tempImg = Image.FromFile(filename))
                        {
                            foreach (var _point in p.ListPoint)
                            {
                                // A stamp that would cross the right or bottom edge is skipped,
                                // not clipped. With a bitmap 800 wide and a stamp 120 wide, X=700
                                // gives 820 > 800, so nothing is drawn there.
                                if (_point.X + tempImg.Width > bitmap.Width || _point.Y + tempImg.Height > bitmap.Height) continue;
                                g.DrawImage(tempImg, new Rectangle(_point, tempImg.Size));
                            }
                        }
                    }
                }
                return bitmap;
            }
            catch(Exception ex)
            {
                Log.Error(typeof (WatermarkManager), ex);
                // On any error the original image is returned, not the partly drawn copy.
                return img;
            }
        }

        /// <summary>
        ///  获取指定文件名(不包括后脱缀)的文件全名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetWatermarkFileNameById(string id)
        {
            // Returns an empty string when the folder is missing and null when no file matches.
            // WaterMark's File.Exists check treats both as absent.
            if (!Directory.Exists(BaseDirectryPicture)) return string.Empty;
            string[] listFiles = Directory.GetFiles(BaseDirectryPicture);

            // Compares the name without its extension, case-sensitively. If several files share an
            // id, the first one listed wins.
            return listFiles.FirstOrDefault(p => string.Equals(Path.GetFileNameWithoutExtension(p), id));
        }
    }
}
