using System.Net;

namespace Utility
{
    /// <summary>
    /// 访问服务器的WebClient
    /// </summary>
    public class WebClientEx : WebClient
    {
        public static WebClientEx GetInstance()
        {
            return new WebClientEx();
        }
    }
}
