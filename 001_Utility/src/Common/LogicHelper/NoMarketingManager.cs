/*
 * Fetches one page of NoMarketingCarSources by POSTing the page number and website id as form
 * fields to the URL configured under carNoMarketingUrl, decoding the reply as GBK and
 * deserializing it.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using Utility.Data.CarData;

namespace Utility.Common.LogicHelper
{
    public class NoMarketingManager
    {
        public static NoMarketingCarSources GetNoMarketing(int pageNo, string websiteId)
        {
            NoMarketingCarSources obj = null;
            try
            {
                string urlstr = ConfigOpts.GetKeyOfValue("carNoMarketingUrl");
                NameValueCollection nv = new NameValueCollection();
                nv.Add("key1", pageNo.ToString());
                nv.Add("key2", websiteId);
                using (WebClientEx _myWebClient = WebClientEx.GetInstance())
                {
                    byte[] buffer = _myWebClient.UploadValues(urlstr, nv);
                    string result = Encoding.GetEncoding("gbk").GetString(buffer);
                    obj = Global.FromJsonTo<NoMarketingCarSources>(result);
                    // A STATUS of "1" is treated as a failure: the raw reply is logged and null
                    // returned.
                    if (obj != null && !string.IsNullOrEmpty(obj.Status) && obj.Status.Equals("1"))
                    {
                        Log.Error(typeof(MarketingLoggingManager), result);
                        return null;
                    }
                }
            }
            catch (Exception exp)
            {
                // Exceptions are logged and swallowed, and obj is returned, so callers get null
                // unless deserialization had already succeeded.
                Log.Error(typeof(MarketingLoggingManager), exp);
            }
            return obj;
        }
    }
}
