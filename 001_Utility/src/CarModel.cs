using Newtonsoft.Json;

namespace Utility
{
    /// <summary>
    /// 车款
    /// </summary>
    [JsonObject]
    public class CarModel
    {
        /// <summary>
        /// 车款id
        /// </summary>
        [JsonProperty("i")]
        public string Id { get; set; }
    }
}
