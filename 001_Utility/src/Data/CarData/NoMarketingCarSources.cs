/*
 * Newtonsoft JSON models for a page of car sources. The container adds the total, the returned
 * count and the DATA list to Result's status fields. Each item carries raw ids, names, mileage,
 * price and time as received. Display values are derived on read: the car name via Car.GetCarName,
 * mileage converted to units of ten thousand and suffixed with 万公里, and the price suffixed with 万.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Utility.Data.CarData
{
    /// <summary>
    /// 非会议车源列表
    /// </summary>
    public class NoMarketingCarSources : Result
    {
        /// <summary>
        /// 总条数
        /// </summary>
        [JsonProperty(PropertyName = "TOTAL")]
        public int TotalCount { get; set; }
        /// <summary>
        /// 获取数据条数
        /// </summary>
        [JsonProperty(PropertyName = "n")]
        public int Count { get; set; }
        /// <summary>
        /// 详细数据
        /// </summary>
        [JsonProperty(PropertyName = "DATA")]
        public List<NoMarketingCarItem> Data;
    }

    /// <summary>
    /// 非会议车源
    /// </summary>
    public class NoMarketingCarItem
    {
        /// <summary>
        /// 车源Id
        /// </summary>
        [JsonProperty("car_id")]
        public string CarId { get; set; }
        /// <summary>
        /// 品牌Id
        /// </summary>
        [JsonProperty("brand_id")]
        public string BrandId { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        [JsonProperty("brand_name")]
        public string BrandName { get; set; }
        /// <summary>
        /// 车型ID
        /// </summary>
        [JsonProperty("model_id")]
        public string ModelId { get; set; }
        /// <summary>
        /// 车型名称
        /// </summary>
        [JsonProperty("model_name")]
        public string ModelName { get; set; }
        /// <summary>
        /// 年款ID
        /// </summary>
        [JsonProperty("model_year")]
        public string YearId { get; set; }
        /// <summary>
        /// 车型ID
        /// </summary>
        [JsonProperty("trimm_id")]
        public string TrimId { get; set; }
        /// <summary>
        /// 车型名称
        /// </summary>
        [JsonProperty("enter_trimm_name")]
        public string TrimName { get; set; }
        /// <summary>
        /// 车辆名称
        /// </summary>
        public string CarInfo { get { return new Car()
        {
            bid= BrandId,mid=ModelId,yid=YearId,tid=TrimId,TrimName=TrimName            
        }.GetCarName(); } }
        /// <summary>
        /// Private, yet Newtonsoft still fills it because the JsonProperty attribute opts the
        /// member in; only Mileage below reads it.
        /// </summary>
        [JsonProperty("mileage")]
        private String mileage { get; set; }
        /// <summary>
        /// 公里数
        /// </summary>
        public decimal Mileage
        {
            get {
                decimal result = 0;
                // TryParse leaves result at 0 on failure, so null or unparsable text yields 0.
                if (decimal.TryParse(mileage, out result))
                {
                    // Divides by 10000 and rounds to two places, with a floor of 0.01. For
                    // example, "123456" gives 12.35 and "0" gives 0.01, so a parsed value never
                    // shows as zero.
                    return Math.Max(0.01M, Math.Round(result / 10000, 2));
                }
                else return result;
            }
        }
        /// <summary>
        /// 文字说明
        /// </summary>
        public String MileageText{
            // With "123456" this reads "12.35万公里"; an unparsable mileage gives "0万公里".
            get { return String.Format("{0}万公里",Mileage); }
        } 
        [JsonProperty("sale_price")]
        public String Price { get; set; }
        public string PriceText
        {
            // No formatting is applied; Price is inserted as received, so "8.8" gives "8.8万".
            get { return String.Format("{0}万",Price); }
        }
        /// <summary>
        /// 发布时间
        /// </summary>
        [JsonProperty("opt_time")]
        public String OptTime { get; set; }
      
    }
}
