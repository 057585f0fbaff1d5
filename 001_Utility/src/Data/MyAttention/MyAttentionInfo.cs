/*
 * JSON models for a followed-cars list response: a wrapper with a status, a total and a DATA array
 * of MyAttentionInfo entries. Each entry maps the server's lowercase and snake_case field names
 * onto car and salesperson properties. ShowUrl builds a display-page link from the configured
 * showPageUrl format and CarID.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Utility.Data;

namespace Utility.Data.MyAttention
{
    /// <summary>
    /// 关注信息
    /// </summary>
    [JsonObject]
    public class MyAttentionInfo
    {
        /// <summary>
        /// 车辆Id
        /// </summary>
        [JsonProperty(PropertyName="carId")]
        public string CarID { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        [JsonProperty(PropertyName="salesman_name")]
        public string ContactName { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [JsonProperty(PropertyName="salesman_phone")]
        public string Tel { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        [JsonProperty(PropertyName="brandname")]
        public string BrandName { get; set; }

        /// <summary>
        /// 车型名称
        /// </summary>
        [JsonProperty(PropertyName="modelname")]
        public string ModelName { get; set; }

        /// <summary>
        /// 年款
        /// </summary>
        [JsonProperty(PropertyName="model_year")]
        public string Year { get; set; }

        /// <summary>
        /// 排量
        /// </summary>
        [JsonProperty(PropertyName="trimmname")]
        public string TrimName { get; set; }

        /// <summary>
        /// 变速方式
        /// </summary>
        [JsonProperty(PropertyName="trans_drv")]
        public string Gearbox { get; set; }

        /// <summary>
        /// 发动机排气量
        /// </summary>
        [JsonProperty(PropertyName="engine_size")]
        public string Displacement { get; set; }
        /// <summary>
        /// 车辆展示页地址
        /// </summary>
        public string ShowUrl
        {
            // Get-only, so deserialization never sets it; the value is worked out on each read.
            get {
                try {
                    // Returns null when CarID is null or empty. Otherwise the setting is used as a
                    // format string with CarID as {0}; for example, a format such as "page?id={0}"
                    // with CarID "123" gives "page?id=123".
                    if (!string.IsNullOrEmpty(CarID))
                        return string.Format(ConfigOpts.GetKeyOfValue("showPageUrl"), CarID);
                } catch (Exception ex) {
                    // Any exception from reading the setting or from formatting is logged, and the
                    // getter then returns null instead of throwing. A format string with a
                    // placeholder above {0} is one such case.
                    Log.Error(this.GetType(), ex);
                }
                return null;
            }
        }
    }

    /// <summary>
    /// 关注的车辆列表
    /// </summary>
    [JsonObject]
    public class MyAttentionInfoJson
    {
        /// <summary>
        /// 返回状态
        /// </summary>
        [JsonProperty(PropertyName = "STATUS")]
        public string Status { get; set; }

        /// <summary>
        /// 总共多少数据
        /// </summary>
        [JsonProperty(PropertyName = "TOTAL")]
        public int TotalCount { get; set; }

        /// <summary>
        /// 数据信息
        /// </summary>
        [JsonProperty(PropertyName="DATA")]
        public List<MyAttentionInfo> MyAttentionList { get; set; }
    }
}
