using Newtonsoft.Json;

namespace Utility
{
    /// <summary>
    /// 车源在某个网站的营销记录
    /// </summary>
    [JsonObject]
    public class MarketingInfo
    {
        /// <summary>
        /// 网站ID，-1为上架时间
        /// </summary>
        [JsonProperty("website_id")]
        public int WebSiteID { get; set; }

        /// <summary>
        /// 营销时间
        /// </summary>
        [JsonProperty("time")]
        public string Time { get; set; }
    }
}
