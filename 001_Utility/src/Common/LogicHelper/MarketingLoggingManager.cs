/*
 * Fetches a MarketingLogging record from a configured service by posting a page number and a
 * website id as form fields, then parses the reply as JSON. A reply whose Status is "1" is logged
 * in full and turned into null. Any exception is logged and swallowed, so callers must handle a
 * null result.
 */
using System;
using System.Text;
using System.Web;
using Utility.Data.CarData;
using System.Collections.Specialized;
using Utility;
using Utility.Data;

namespace Utility.Common.LogicHelper
{
    public class MarketingLoggingManager
    {

        public static MarketingLogging GetMarketingLogging(int pageNo, string websiteId)
        {
            MarketingLogging marketingLog = null;
            try
            {
                string url = ConfigOpts.GetKeyOfValue("carMarketingLoggingUrl");
                NameValueCollection valueCollection = new NameValueCollection();

                valueCollection.Add("key1", pageNo.ToString());
                valueCollection.Add("key2", websiteId);

                using (WebClientEx client = WebClientEx.GetInstance())
                {
                    byte[] bytes = client.UploadValues(url, valueCollection);
                    // The reply bytes are decoded with the GBK code page, not UTF-8, before they
                    // are parsed.
                    string json = Encoding.GetEncoding("gbk").GetString(bytes);
                    marketingLog = Global.FromJsonTo<MarketingLogging>(json);
                    if (marketingLog != null && !string.IsNullOrEmpty(marketingLog.Status) && marketingLog.Status.Equals("1"))
                    {
                        Log.Error(typeof(MarketingLoggingManager), json);
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(typeof(MarketingLoggingManager), ex);
            }
            // Reached after success or after a caught exception; if the request or the parse
            // failed, marketingLog is still null.
            return marketingLog;
        }

    }
}
