/*
 * Maps one per-user website configuration record from JSON. It pairs user_id and website_id with
 * the website_zh and website_en names, a raw config string, a delete_flag and an opt_time. Each
 * property wraps a private field, and every JSON name is identical to its property name. No
 * conversion or validation happens here, so missing keys leave null strings and zero numbers.
 */
using Newtonsoft.Json;

namespace Utility
{
    public class UserConfigJson
    {
        /// <summary>
        /// config is kept as raw text; nothing in this class parses it.
        /// </summary>
        private string _config;
        private int _delete_flag;
        private int _id;
        /// <summary>
        /// opt_time is an unsigned 64-bit value, so a negative JSON number fails to deserialize
        /// rather than wrapping.
        /// </summary>
        private ulong _opt_time;
        private int _user_id;
        private int _website_id;
        private string _website_zh;
        private string _website_en;

        [JsonProperty(PropertyName = "config")]
        public string config
        {
            get { return _config; }
            set { _config = value; }
        }

        [JsonProperty(PropertyName = "delete_flag")]
        public int delete_flag
        {
            get { return _delete_flag; }
            set { _delete_flag = value; }
        }

        [JsonProperty(PropertyName = "id")]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [JsonProperty(PropertyName = "opt_time")]
        public ulong opt_time
        {
            get { return _opt_time; }
            set { _opt_time = value; }
        }

        [JsonProperty(PropertyName = "user_id")]
        public int user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [JsonProperty(PropertyName = "website_id")]
        public int website_id
        {
            get { return _website_id; }
            set { _website_id = value; }
        }

        [JsonProperty(PropertyName = "website_zh")]
        public string website_zh
        {
            get { return _website_zh; }
            set { _website_zh = value; }
        }

        [JsonProperty(PropertyName = "website_en")]
        public string website_en
        {
            get { return _website_en; }
            set { _website_en = value; }
        }
    }
}
