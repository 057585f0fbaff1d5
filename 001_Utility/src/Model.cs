namespace Utility
{
    using Newtonsoft.Json;

    /// <summary>
    /// 品牌一级里的所有二级型号汇总列表
    /// </summary>
    [JsonObject]
    public class Model
    {
        /// <summary>
        /// 一级品牌id
        /// </summary>
        private int _i = 0;

        /// <summary>
        /// 一级品牌名称
        /// </summary>
        private string _n = "";

        /// <summary>
        /// 缩写名称
        /// </summary>
        private string _e = "";

        /// <summary>
        /// 车型查询成功数量，不属于json，本地查询数量，第三方
        /// </summary>
        private int _count = 0;

        /// <summary>
        /// Gets or sets 一级品牌Id
        /// json i
        /// </summary>
        [JsonProperty]
        public int i
        {
            get
            {
                // Defaults to 0 when "i" is missing, so 0 cannot tell a missing id from a real
                // one.
                return this._i;
            }

            set
            {
                this._i = value;
            }
        }

        /// <summary>
        /// Gets or sets n
        /// 一级品牌名称
        /// </summary>
        [JsonProperty]
        public string n
        {
            get
            {
                // Starts as an empty string rather than null, so a missing "n" reads as empty.
                return this._n;
            }

            set
            {
                this._n = value;
            }
        }

        /// <summary>
        /// Gets or sets e
        /// 缩写名称
        /// </summary>
        [JsonProperty]
        public string e
        {
            get
            {
                return this._e;
            }

            set
            {
                this._e = value;
            }
        }

        /// <summary>
        /// 车型查询成功数量，不属于json，本地查询数量，第三方
        /// </summary>
        public int QueryCount
        {
            // Has no JsonProperty, but Newtonsoft serializes public properties by default, so this
            // count can still appear in JSON as "QueryCount".
            get
            {
                return this._count;
            }

            // No range check; a negative count is stored as given.
            set
            {
                this._count = value;
            }
        }
    }
}
