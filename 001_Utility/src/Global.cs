/*
 * Application-wide helpers: holding the logged-in user, JSON conversion, HTTP calls through
 * WebClientEx, which decodes GBK by default, picture upload to a configured URL, error
 * descriptions read from enum attributes, and a municipality check that reuses CarInfo's province
 * lookup. Each network helper creates its own client and disposes it, either through using or, for
 * the async download, after completion.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Utility.CustomAttribytes;
using Utility.Data.Enum;

namespace Utility
{
    /// <summary>
    /// 全局公用方法
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// 当前登录用户，登录前为null
        /// </summary>
        private static User _currentUser;

        /// <summary>
        /// 获取当前登录用户
        /// </summary>
        public static User GetCurrentUser()
        {
            return _currentUser;
        }

        /// <summary>
        /// 主程序登录成功后设置当前用户
        /// </summary>
        public static void SetCurrentUser(User user)
        {
            _currentUser = user;
        }

        /// <summary>
        /// Json字符串转换为对象
        /// </summary>
        public static T FromJsonTo<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 对象转换为Json字符串
        /// </summary>
        public static string ToJsJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 提交收集信息到服务器
        /// </summary>
        public static void SubmitCollect(User user, string url, string message, string type)
        {
            using (var client = WebClientEx.GetInstance())
            {
                var nvc = new NameValueCollection();
                // The user must be non-null. Fields are sent as a form POST, and the server's
                // reply is ignored.
                nvc.Add("passport", user.user_passport);
                nvc.Add("message", message);
                nvc.Add("type", type);
                client.UploadValues(url, nvc);
            }
        }

        /// <summary>
        /// 上传图片，失败返回null
        /// </summary>
        public static RtnImageStr UploadPicture(string fileName, SC_Type type)
        {
            try
            {
                // The configured URL is a format string whose {0} receives the numeric SC_Type
                // value.
                var url = ConfigOpts.GetKeyOfValue("uploadPictureUrl");
                // Missing configuration or a missing file returns null before any request is made.
                if (string.IsNullOrEmpty(url) || !File.Exists(fileName)) return null;
                var request = (HttpWebRequest)WebRequest.Create(string.Format(url, (int)type));
                request.Method = "POST";
                request.ContentType = "application/octet-stream";
                request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip, deflate");
                // The body must be written before GetResponse, which is the call that sends the
                // request.
                PostBaseHandler.WriteMultipartBodyToRequest(request, fileName);
                // The reply is decoded as GBK before JSON parsing.
                var result = PostBaseHandler.ReadResponse((HttpWebResponse)request.GetResponse(), Encoding.GetEncoding("gbk"));
                return result.FromJsonTo<RtnImageStr>();
            }
            catch (Exception ex)
            {
                // Any failure, including network errors, HTTP error status or bad JSON, is logged
                // and becomes null.
                Log.Error(typeof(Global), ex);
                return null;
            }
        }

        /// <summary>
        /// 获取错误类型的描述
        /// </summary>
        public static string GetErrorDesc(ErrorType type)
        {
            // Looks up the enum member by name. A value with no single named member, such as an
            // out-of-range cast or a combination like "A, B", gives null and falls back to
            // ToString.
            var field = typeof(ErrorType).GetField(type.ToString());
            var attr = field == null ? null : (ErrorDescAttribute)Attribute.GetCustomAttribute(field, typeof(ErrorDescAttribute));
            return attr == null ? type.ToString() : attr.Description;
        }

        /// <summary>
        /// 是否直辖市
        /// </summary>
        public static bool IsMunicipality(string provinceId)
        {
            var name = CarInfo.GetProvinceNameById(provinceId);
            // An unknown id gives a null name and therefore false.
            return name == "北京" || name == "上海" || name == "天津" || name == "重庆";
        }

        /// <summary>
        /// 异步下载数据
        /// </summary>
        public static void GetDataAtUrlAsync(string url, WebHeaderCollection headers, DownloadDataCompletedEventHandler handler)
        {
            // No using block here, because the client must stay alive until the async download
            // finishes.
            var client = WebClientEx.GetInstance();
            if (headers != null) client.Headers.Add(headers);
            client.DownloadDataCompleted += handler;
            // Subscribed after the caller's handler, so disposal runs only once that handler has
            // used the result.
            client.DownloadDataCompleted += (s, e) => client.Dispose();
            client.DownloadDataAsync(new Uri(url));
        }

        /// <summary>
        /// 获取网页文本(GBK)
        /// </summary>
        public static string getUrl(string url)
        {
            return GetJsonStringAtUrl(url, null, Encoding.GetEncoding("gbk"));
        }

        /// <summary>
        /// 按指定编码获取网页文本
        /// </summary>
        public static string GetJsonStringAtUrl(string url, WebHeaderCollection headers, Encoding encoding)
        {
            using (var client = WebClientEx.GetInstance())
            {
                if (headers != null) client.Headers.Add(headers);
                // Decodes the raw bytes with the given encoding rather than the client's GBK
                // default.
                return encoding.GetString(client.DownloadData(url));
            }
        }
    }
}
