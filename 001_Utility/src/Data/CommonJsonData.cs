/*
 * Generic JSON envelope holding a STATUS string, an int TOTAL and a DATA payload of the caller's
 * type T, so one class serves many response shapes. Fields missing from the JSON keep their null
 * or zero defaults.
 */
using Newtonsoft.Json;

namespace Utility.Data
{
    [JsonObject]
    public class CommonJsonData<T>
    {
        private string _status;
        private int _totalCount;
        private T _DATA;

        [JsonProperty(PropertyName = "STATUS")]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [JsonProperty(PropertyName = "TOTAL")]
        public int TotalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        [JsonProperty(PropertyName = "DATA")]
        public T DATA
        {
            get { return _DATA; }
            set { _DATA = value; }
        }
    }
}
