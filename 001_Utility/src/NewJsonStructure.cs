/*
 * Two Json.NET data classes: CarJson reads a response envelope whose STATUS, RESULT and CAR keys
 * fill a status string, a message string and a nested OriginCarInfo, and SystemConfig reads a flat
 * record of string and integer values. Both keep their state in private backing fields behind
 * plain properties and hold no other logic.
 */
using System;

using Newtonsoft.Json;

using conf;

namespace Utility
{
    [JsonObject]
    public class CarJson
    {
        private string _Status;
        private string _Msg;
        private OriginCarInfo _CarDetailInfo;
        /// <summary>
        ///  返回结果，实际为SUCCESS，类似
        /// </summary>
        [JsonProperty(PropertyName = "STATUS")]
        public string Status { get { return _Status; } set { this._Status = value; } }
        /// <summary>
        /// 车ID
        /// </summary>
        [JsonProperty(PropertyName = "RESULT")]
        public string Msg { get { return _Msg; } set { this._Msg = value; } }
        /// <summary>
        /// The whole nested CAR object is handed to OriginCarInfo, whose attributes decide which
        /// keys are read; a missing or null CAR leaves this property null.
        /// </summary>
        [JsonProperty(PropertyName = "CAR")]
        public OriginCarInfo CarDetailInfo { get { return _CarDetailInfo; } set { this._CarDetailInfo = value; } }
    }

    public class SystemConfig
    {
        private string _config;
        private string _website_en;
        private string _website_zh;
        private string _pageindex;
        private int _id;
        private int _type;
        [JsonProperty(PropertyName = "config")]
        public string config { get { return _config; } set { this._config = value; } }
        [JsonProperty(PropertyName = "website_en")]
        public string website_en { get { return _website_en; } set { this._website_en = value; } }
        [JsonProperty(PropertyName = "website_zh")]
        public string website_zh { get { return _website_zh; } set { this._website_zh = value; } }
        [JsonProperty(PropertyName = "pageIndex")]
        public string PageIndex { get { return _pageindex; } set { this._pageindex = value; } }
        /// <summary>
        /// id and Type are int, so a value that cannot convert to an integer fails deserialization,
        /// while an absent key leaves them 0.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int id { get { return _id; } set { this._id = value; } }
        [JsonProperty(PropertyName = "type")]
        public int Type { get { return _type; } set { this._type = value; } }
    }
}
