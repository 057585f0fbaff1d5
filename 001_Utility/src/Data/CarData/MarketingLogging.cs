/*
 * Newtonsoft JSON models for a server's list of car records. MarketingLogging adds the DATA list
 * and its counts to the status fields inherited from Result, and each MarketingLoggingItem holds
 * one car's raw ids, price, time and status. The items also expose read-only display strings
 * computed on every read: a car name built through Car.GetCarName, a price with the 万 unit, and a
 * Chinese label for the status code.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;

namespace Utility.Data.CarData
{
    /// <summary>
    /// 服务器未营销车源情况，与Utility.Result类冲突，而属性基本一样，故继承
    /// </summary>
    public class MarketingLogging : Result
    {
        /// <summary>
        /// This is a public field rather than a property; Newtonsoft fills it from DATA and leaves
        /// it null when that key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "DATA")]
        public List<MarketingLoggingItem> Logs;
        private int _totalCount = 0;
        [JsonProperty(PropertyName = "TOTAL")]
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        /// <summary>
        /// Kept as a string, unlike TotalCount, so the n value passes through without numeric
        /// parsing.
        /// </summary>
        private string _noMarketingCount;
        [JsonProperty(PropertyName = "n")]
        public string NoMarketing
        {
            get { return _noMarketingCount; }
            set { _noMarketingCount = value; }
        }
    }

    public class MarketingLoggingItem
    {
        private string _carId;
        [JsonProperty("car_id")]
        public string CarId
        {
            get { return _carId; }
            set { _carId = value; }
        }

        private string _brandid;
        [JsonProperty("brand_id")]
        public string BrandId
        {
            get { return _brandid; }
            set { _brandid = value; }
        }

        private string _mid;
        [JsonProperty("model_id")]
        public string ModelId
        {
            get { return _mid; }
            set { _mid = value; }
        }

        private string _yid;
        [JsonProperty("model_year")]
        public string YearId
        {
            get { return _yid; }
            set { _yid = value; }
        }
        private string _trimid;
        [JsonProperty("trimm_id")]
        public string TrimId
        {
            get { return _trimid; }
            set { _trimid = value; }
        }

        private string _trimName;
        [JsonProperty("enter_trimm_name")]
        public string TrimName
        {
            get { return _trimName; }
            set { _trimName = value; }
        }

        public string CarInfo
        {
            get
            {
                // A new Car is built from the ids and trim name on each read, so the name always
                // reflects the current property values.
                return new Car { bid = BrandId, mid = ModelId, yid = YearId, tid = TrimId, TrimName = this.TrimName }.GetCarName();
            }
        }

        private string _price;
        [JsonProperty("sale_price")]
        public string Price
        {
            get { return _price; }
            set { _price = value; }
        }

        public string PriceText
        {
            get
            {
                // Appends the unit without formatting: Price "12.5" gives "12.5万", and a null
                // Price gives just "万".
                return string.Format("{0}万", Price);
            }
        }

        private string _optTime;
        [JsonProperty("opt_time")]
        public string OptTime
        {
            get { return _optTime; }
            set { _optTime = value; }
        }

        private string _carStatus;
        [JsonProperty("car_status")]
        public string CarStatus
        {
            get { return _carStatus; }
            set { _carStatus = value; }
        }

        public string CarStatusText
        {
            get
            {
                // Uppercases first, so matching ignores case: "sale" becomes "在售". Null or empty
                // gives an empty string, and an unknown code such as "park" comes back uppercased
                // as "PARK".
                string text = (CarStatus ?? string.Empty).ToUpper();
                if (string.IsNullOrEmpty(CarStatus))
                    return text;
                switch (text)
                {
                    case "SALE":
                        text = "在售";
                        break;
                    case "SELL":
                        text = "出售";
                        break;
                    case "DELETE":
                        text = "删除";
                        break;
                    case "FLUSH":
                        text = "刷新";
                        break;
                }
                return text;
            }
        }
    }
}
