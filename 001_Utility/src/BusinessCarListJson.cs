/*
 * Deserializes a car listing response with a status, a total count and a CARS array, and exposes
 * that array as Car objects. The conversion runs again on every read of lstBusinessCarInfo.
 * BusinessInfoQueryEventArgs carries a dealer name, an average price and a province and city as
 * event data.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Utility.Data.WebSite;
using System.Linq;

namespace Utility
{
    public class BusinessInfoQueryEventArgs : EventArgs
    {
        /// <summary>
        /// 车商名称
        /// </summary>
        public String BusinessName { get; set; }

        /// <summary>
        /// 车辆均价
        /// </summary>
        public decimal? AvgPrice { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }
    }

    [JsonObject]
    public class BusinessCarListJson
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
        [JsonProperty(PropertyName = "CARS")]
        List<BusinessCarInfo> cars {get; set;}

        /// <summary>
        /// Recomputed on each get, so each read builds a new list, and changes made to a returned
        /// list are not kept.
        /// </summary>
        public List<Car> lstBusinessCarInfo { get { 
            return this.TransferToListCar(this.cars);
        } }

        private List<Car> TransferToListCar(List<BusinessCarInfo> lst)
        {
            // Returns null rather than an empty list when CARS was absent or empty, so callers of
            // lstBusinessCarInfo must check for null.
            if (lst == null || lst.Count() == 0) return null;
            List<Car> lstCar = new List<Car>();

            lst.ForEach((p)=>{
                // Items whose conversion gives null are dropped, so the result can be shorter than
                // the input; for example, three items with one failing give two cars.
                Car car = BusinessCarInfo.TransferToCar(p);
                if (car != null)
                    lstCar.Add(car);
            });
            return lstCar;
        }
    }
}
