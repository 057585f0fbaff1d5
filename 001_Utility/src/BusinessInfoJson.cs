/*
 * Response envelope for a car listing query: a STATUS string, an int TOTAL, a CARS list of
 * BusinessInfoCollect and an ERRMSG text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Utility
{
    [JsonObject]
    public class BusinessInfoJson
    {
        private string _status;
        private int _totalCount;
        private List<BusinessInfoCollect> _lstBusinessInfo;
        private string _msg;

        [JsonProperty(PropertyName = "STATUS")]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }


        /// <summary>
        /// TotalCount stays 0 and lstBusinessInfo stays null when the JSON omits TOTAL or CARS.
        /// </summary>
        [JsonProperty(PropertyName = "TOTAL")]
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        [JsonProperty(PropertyName = "CARS")]
        public List<BusinessInfoCollect> lstBusinessInfo
        {
            get { return _lstBusinessInfo; }
            set { _lstBusinessInfo = value; }
        }

        [JsonProperty(PropertyName = "ERRMSG")]
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
    }
}
