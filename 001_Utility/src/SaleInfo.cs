/*
 * JSON model for a salesperson record, mapping id and the salesman_-prefixed name, office, phone
 * and salesman_qq fields onto properties.
 */
using Newtonsoft.Json;

namespace Utility
{    /// <summary>
    /// 销售员信息
    /// </summary>
    [JsonObject]
    public class SaleInfo
    {
        [JsonProperty(PropertyName = "id")]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "salesman_name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "salesman_office")]
        public string Office { get; set; }

        [JsonProperty(PropertyName = "salesman_phone")]
        public string Phone { get; set; }
        [JsonProperty(PropertyName = "salesman_qq")]
        public string QQ { get; set; }
    }
}
