/*
 * Carries the photo_id field deserialized from an image upload reply.
 */
using Newtonsoft.Json;

namespace Utility
{
    /// <summary>
    /// 图片上传返回的数据
    /// </summary>
    [JsonObject]
    public class Dataimg
    {
        [JsonProperty]
        public string photo_id { get; set; }
    }
}
