namespace Utility
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// 企业文件
    /// </summary>
    [JsonObject]
    public class Corp
    {
        /// <summary>
        /// 标识
        /// </summary>
        private string id;

        /// <summary>
        /// 二级品牌名称
        /// </summary>
        private string _n = "";

        /// <summary>
        /// 二级序列列表b
        /// </summary>
        private List<Model> _b;

        /// <summary>
        /// 车型查询成功数量，不属于json，本地查询数量，第三方
        /// </summary>
        private int _count = 0;

        /// <summary>
        /// Gets or sets 标识
        /// </summary>
        public string ID
        {
            get
            {
                // ID has no JsonProperty attribute, so it maps to a JSON key named "ID", matched
                // case-insensitively on read.
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets n
        /// 二级品牌名称
        /// </summary>
        [JsonProperty]
        public string n
        {
            get
            {
                // Defaults to an empty string, so a missing "n" reads as empty, not null.
                return this._n;
            }

            set
            {
                this._n = value;
            }
        }

        /// <summary>
        /// Gets or sets b
        /// 二级品牌配型列表;p&l
        /// </summary>
        [JsonProperty]
        public List<Model> b
        {
            get
            {
                // Stays null unless "b" is present, so loop callers must check for null first.
                return this._b;
            }

            set
            {
                this._b = value;
            }
        }

        /// <summary>
        /// Gets or sets 车型查询成功数量，不属于json，本地查询数量，第三方
        /// </summary>
        public int QueryCount
        {
            // Counts are kept here per Corp and per Model separately; nothing shown keeps them in
            // step.
            get
            {
                return this._count;
            }

            set
            {
                this._count = value;
            }
        }
    }
}
