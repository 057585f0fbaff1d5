/*
 * Wraps the list key of a JSON reply as a list of Belrefen2ScCarInfo.
 */
using System.Collections.Generic;
using log4net;
using Newtonsoft.Json;

namespace Utility
{
    /// <summary>
    /// 保存车辆信息类对应的类
    /// </summary>
    [JsonObject]
    public class ResultJson
    {
        [JsonProperty(PropertyName = "list")]
        public List<Belrefen2ScCarInfo> List { set; get; }
    }
}
