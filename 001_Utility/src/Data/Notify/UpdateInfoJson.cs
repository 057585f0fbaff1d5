/*
 * Carries a version string and a message, which Json.NET maps to the JSON keys "ver" and "msg"
 * through plain backing fields.
 */
using Newtonsoft.Json;

namespace Utility.Data.Notify
{
    public class UpdateInfoJson
    {
        private string v;
        private string m;
        [JsonProperty(PropertyName = "ver")]
        public string Ver
        {
            get { return v; }
            set { v = value; }
        }
        [JsonProperty(PropertyName = "msg")]
        public string Msg
        {
            get { return m; }
            set { m = value; }
        }
    }
}
