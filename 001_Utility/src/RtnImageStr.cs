/*
 * Response model for a picture upload: code, msg and a Dataimg payload. The defaults are empty
 * strings and a new Dataimg, so data is not null when the JSON omits it. UploadWatermark accepts
 * only code "success" and then reads data.photo_id.
 */
using Newtonsoft.Json;

namespace Utility
{
    [JsonObject]
    public  class RtnImageStr
    {
        [JsonProperty]
        public string  code { get { return _code; } set { _code = value; } }
        [JsonProperty]
        public string  msg { get { return _msg; } set { _msg = value; } }                
        [JsonProperty]
        public Utility.Dataimg data { get { return _data; } set { _data = value; } }                
        private string _code = "";
        private string _msg = "";        
        private Utility.Dataimg _data = new Dataimg();
    }
              
}
