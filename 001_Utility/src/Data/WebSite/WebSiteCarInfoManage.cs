/*
 * Downloads one site's data for a car and returns it as a raw GBK-decoded JSON string, building
 * the URL from a configured format string with websiteId and carId as arguments 0 and 1. A null
 * user or any exception yields null, and the exception is logged.
 */
using System;
using System.Text;
using System.Web;
using Utility;

namespace Utility.Data.WebSite
{
    public class WebSiteCarInfoManage
    {
        public static string GetWebSiteCarInfo(string websiteId, string carId, User user)
        {
            try
            {
                if (user == null) return null;
                string url = string.Format(ConfigOpts.GetKeyOfValue("GetWebSiteCarInfoURL"), websiteId, carId);
                using (WebClientEx client = WebClientEx.GetInstance())
                {
                    string json = Encoding.GetEncoding("gbk").GetString(client.DownloadData(url));
                    return json;
                }
            }
            catch (Exception ex)
            {
                Log.Error(typeof(WebSiteCarInfoManage), ex);
                return null;
            }
        }
    }
}
