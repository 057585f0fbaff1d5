/*
 * JSON models for a picture query response. Belrefen2ScPicInfo holds a STATUS string and a RESULT
 * list of Belrefen2ScPicData, and each entry maps car_id, id, power, url, type and sub_type to
 * string properties. WatermarkItem derives from Belrefen2ScPicData.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Utility
{
    [JsonObject]
    public class Belrefen2ScPicData
    {
        private string _CarID;
        private string _PicID;
        private string _Power;
        private string _PicUrl;
        private string _Type;
        private string _Angle;

        [JsonProperty(PropertyName = "car_id")]
        public string CarID
        {
            get { return _CarID; }
            set { _CarID = value; }
        }

        [JsonProperty(PropertyName = "id")]
        public string PicID
        {
            get { return _PicID; }
            set { _PicID = value; }
        }

        [JsonProperty(PropertyName = "power")]
        public string Power
        {
            get { return _Power; }
            set { _Power = value; }
        }

        /// <summary>
        /// Virtual so that WatermarkItem can override it and resolve relative urls on read.
        /// Deserialization then binds "url" through the override.
        /// </summary>
        [JsonProperty(PropertyName = "url")]
        public virtual string PicUrl
        {
            get { return _PicUrl; }
            set { _PicUrl = value; }
        }

        [JsonProperty(PropertyName = "type")]
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Angle is read from the JSON key sub_type, not from a key of its own name.
        /// </summary>
        [JsonProperty(PropertyName = "sub_type")]
        public string Angle
        {
            get { return _Angle; }
            set { _Angle = value; }
        }
    }

    [JsonObject]
    public class Belrefen2ScPicInfo
    {
        private string _Status;
        private List<Belrefen2ScPicData> _Result;

        [JsonProperty(PropertyName = "STATUS")]
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Null when RESULT is absent from the JSON, so callers must check before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "RESULT")]
        public List<Belrefen2ScPicData> Result 
        {
            get { return _Result; }
            set { _Result = value; }
        }
    }
}
