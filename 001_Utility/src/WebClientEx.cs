/*
 * WebClient whose string-based calls use GBK. GetInstance returns a new instance each time, and
 * the caller must dispose it.
 */
using System.Net;
using System.Text;

namespace Utility
{
    /// <summary>
    /// 访问服务器的WebClient，服务器返回GBK文本
    /// </summary>
    public class WebClientEx : WebClient
    {
        public WebClientEx()
        {
            this.Encoding = Encoding.GetEncoding("gbk");
        }

        public static WebClientEx GetInstance()
        {
            return new WebClientEx();
        }
    }
}
