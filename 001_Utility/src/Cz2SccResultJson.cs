namespace Utility
{
    using Newtonsoft.Json;

    /// <summary>
    /// 查询车型回调成功返回JSON数据
    /// </summary>
    [JsonObject]
    public class Cz2SccResultJson
    {
        /// <summary>
        /// 返回状态码
        /// </summary>
        private string code;

        /// <summary>
        /// 描述信息
        /// </summary>
        private string msg;

        /// <summary>
        /// 质量保修URL
        /// </summary>
        private string url;

        /// <summary>
        /// Gets or sets cODE 返回状态码
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code
        {
            get
            {
                // The code is kept as a string, so "0" and 0 from the service both read as text
                // and comparisons must use strings.
                return this.code;
            }

            set
            {
                this.code = value;
            }
        }

        /// <summary>
        /// Gets or sets mSG 描述信息
        /// </summary>
        [JsonProperty(PropertyName = "msg")]
        public string Msg
        {
            get
            {
                // Stays null when the reply has no "msg".
                return this.msg;
            }

            set
            {
                this.msg = value;
            }
        }

        /// <summary>
        /// Gets or sets URL 质量保修URL
        /// </summary>
        [JsonProperty(PropertyName = "url")]
        public string Url
        {
            get
            {
                // Null unless the service returns "url"; the value is stored unchecked.
                return this.url;
            }

            set
            {
                this.url = value;
            }
        }
    }
}
