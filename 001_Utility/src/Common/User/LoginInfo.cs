/*
 * Login reply that extends Result and maps the JSON keys passport, zh_name, dtype and url onto
 * named properties.
 */
using Newtonsoft.Json;

namespace Utility.Common.User
{
    [JsonObject]
    public class LoginInfo : Result
    {
        private string m_Passport;
        private string m_ChineseName;
        private int m_DealerType;

        private string m_Url;

        [JsonProperty("passport")]
        public string Passport
        {
            get { return m_Passport; }
            set { m_Passport = value; }
        }

        [JsonProperty("zh_name")]
        public string ChineseName
        {
            get { return m_ChineseName; }
            set { m_ChineseName = value; }
        }

        /// <summary>
        /// An absent dtype key leaves DealerType at 0, and a value that cannot convert to int makes
        /// deserialization throw.
        /// </summary>
        [JsonProperty("dtype")]
        public int DealerType
        {
            get { return m_DealerType; }
            set { m_DealerType = value; }
        }

        [JsonProperty("url")]
        public string Url
        {
            get { return m_Url; }
            set { m_Url = value; }
        }
    }
}
