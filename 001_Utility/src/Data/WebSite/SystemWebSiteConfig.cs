/*
 * Loads the website list on first read from the URL in the systemConfig setting and keeps it in a
 * static field for later reads. The response is decoded as GBK and must carry status "0". A
 * built-in default site is placed first. Each configured site whose name pair is not already
 * present follows, with its config text deserialized from XML as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;


namespace Utility.Data.WebSite
{
    public static class SystemWebSiteConfig
    {

        public static List<WebSite> lstWebSite
        {
            get
            {
                if(lst==null || lst.Count == 0)
                {
                    // A loaded list always holds the built-in site, so an empty list from a failed
                    // fetch is fetched again on the next read.
                    lst = GetWebSiteList();
                }
                return lst;
            }
            private set
            {
                
            }
        }

        /// <summary>
        /// Shared by all callers and filled only through the lstWebSite getter.
        /// </summary>
        static List<WebSite> lst;

        private static List<WebSite> GetWebSiteList()
        {
            var curUser = Global.GetCurrentUser();
            var url = ConfigOpts.GetKeyOfValue("systemConfig");
            var lstData = new List<WebSite>();
            try
            {
                string downStr;
                using (var wc = Utility.WebClientEx.GetInstance())
                {
                    wc.Encoding = Encoding.GetEncoding("gbk");
                    downStr = wc.DownloadString(url);
                }
                if (string.IsNullOrEmpty(downStr)) return lstData;
                var jsonData=downStr.FromJsonTo<WebSiteJsonData>();
                // Without status "0" the result is empty, without even the built-in site.
                if (jsonData == null || !jsonData.Status.Equals("0")) return lstData;

                // 添加默认站点
                lstData.Add(new WebSite { Id = -1, Name = "示例车市", SimplifyName = "belrefen2sc", Type = 1 });

                if (jsonData.ConfigList == null) return lstData;

                foreach (var temp in jsonData.ConfigList)
                {
                    // A site whose XML config fails to parse is logged and dropped on its own; the
                    // remaining sites still load.
                    try
                    {
                        // Each entry is compared on both names, ignoring case, with the sites
                        // already added, the built-in one included. The first occurrence wins.
                        if (lstData.FirstOrDefault(
                         p =>
                         string.Equals(p.Name, temp.website_zh, StringComparison.OrdinalIgnoreCase) &&
                         string.Equals(p.SimplifyName, temp.website_en, StringComparison.OrdinalIgnoreCase)) != null)
                            continue;
                        var website = new WebSite();
                        website.Id = temp.id;
                        website.Name = temp.website_zh;
                        website.SimplifyName = temp.website_en;
                        website.PageIndex = temp.PageIndex;
                        website.Type = temp.Type;
                        website.ConfigureInfo = XmlHelper.XmlDeserialize<ConfigureInfo>(temp.config,System.Text.Encoding.UTF8);

                        lstData.Add(website);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(typeof(SystemWebSiteConfig), ex + "获取系统配置信息失败");
                    }
                }
            }
            catch (Exception ex)
            {
                // A download or parse failure is logged, and whatever was collected so far is
                // returned.
                Log.Error(typeof(SystemWebSiteConfig), ex + "获取系统配置信息失败");
            }

            return lstData;
        }
        


     
    }
}
