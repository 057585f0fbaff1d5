/*
 * Helpers for HttpWebRequest and HttpWebResponse. They read a response body as text, undoing gzip
 * or deflate content encoding, write a request body with its length set, and hash a string through
 * Jscript.hex_md5.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;


namespace Utility
{
    public class PostBaseHandler
    {
        /// <summary>
        /// 读取返回流
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static string ReadResponse(HttpWebResponse response)
        {
            // Uses UTF-8 unless the caller names another encoding.
            return ReadResponse(response, Encoding.UTF8);
        }

        /// <summary>
        /// 读取返回流
        /// </summary>
        /// <param name="response"></param>
        /// <param name="encoding">内容编码</param>
        /// <returns></returns>
        public static string ReadResponse(HttpWebResponse response, Encoding encoding)
        {
            try
            {
                using (var responseStream = response.GetResponseStream())
                {
                    Stream stream = responseStream;
                    // ContentEncoding is checked for gzip first, then deflate. Any other value
                    // reads the stream as it is.
                    if (response.ContentEncoding.ToLower().Contains("gzip"))
                    {
                        stream = new GZipStream(stream, CompressionMode.Decompress);
                    }
                    else if (response.ContentEncoding.ToLower().Contains("deflate"))
                    {
                        stream = new DeflateStream(stream, CompressionMode.Decompress);
                    }


                    if (stream != null)
                    {
                        // Disposing the reader also disposes any decompression wrapper; the outer
                        // using disposes the raw stream.
                        using (StreamReader streamReader = new StreamReader(stream, encoding))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }

                    return "";
                }
            }
            finally
            {
                // The response is closed even when reading throws, so callers must not use it
                // afterwards.
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        public static void WriteMultipartBodyToRequest(HttpWebRequest request, string filename)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // An existing file path sends that file's bytes; any other string is sent as UTF-8
                // text with line ends turned into CRLF. "a\nb\r\nc\rd" becomes "a\nb\nc\rd", then
                // "a\nb\nc\nd", then "a\r\nb\r\nc\r\nd". Without the first step, an existing \r\n
                // would come out as \r\r\n.
                var dataBytes = File.Exists(filename)
                                    ? File.ReadAllBytes(filename)
                                    : Encoding.UTF8.GetBytes(
                                        filename.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n"));
                ms.Write(dataBytes, 0, dataBytes.Length);

                // The body is buffered first because ContentLength has to be set before
                // GetRequestStream is called.
                request.ContentLength = ms.Length;

                using (Stream stream = request.GetRequestStream())
                {
                    ms.WriteTo(stream);
                }
            }
        }




        public static string Md5Encode(string codeStr)
        {
            // A null input returns null, and a hashing error is logged and also returns null.
            if (codeStr == null) return null;

            try
            {
                var hash = Jscript.hex_md5(codeStr);

                if (hash != null)
                {
                    return hash.ToString();
                }
            }
            catch (Exception ex)
            {
                Log.Error(null, ex + "获取MD5失败");
            }

            return null;
        }
    }
}
