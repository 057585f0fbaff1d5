/*
 * Watermark query response: the Result fields plus a DATA list of WatermarkItem entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Utility.Data
{
    [JsonObject]
    public class Watermark:Result
    {
        /// <summary>
        /// 水印信息
        /// </summary>
        [JsonProperty("DATA")]
        public List<WatermarkItem> Items { get; set; }
    }
}
