/*
 * Models a store-list response whose RESULT array holds a dealer's stores, each with an id, an
 * address and a zh_name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Utility.Data.WebSite
{
    /// <summary>
    /// 多门店类
    /// </summary>
    [JsonObject]
    public class ShopAddressInfo : Result
    {
        [JsonProperty(PropertyName = "RESULT")]
        public List<ShopAddress> ListShopAddress { get; set; }
    }

    /// <summary>
    /// 车商门店
    /// </summary>
    [JsonObject]
    public class ShopAddress
    {
        [JsonProperty(PropertyName="id")]
        public int Id { get; set; }
        public string Name
        {
            // Display text that joins ZHName and Address. For example, "A" and "B" give "A 地址：B";
            // a null part becomes empty text.
            get { return string.Format("{0} 地址：{1}", this.ZHName, this.Address); }
        }
        /// <summary>
        /// 地址
        /// </summary>
        [JsonProperty(PropertyName="address")]
        public string Address { get; set; }

        [JsonProperty(PropertyName = "zh_name")]
        public string ZHName { get; set; }
    }
}
