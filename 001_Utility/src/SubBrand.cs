/*
 * A JSON-mapped sub-brand record holding an id, a name and a list of CarModel entries. Its JSON
 * uses the short keys "s", "n" and "l" instead of the property names.
 */
namespace Utility
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// 车型，一个品牌里的某个车款，但没有归类
    /// </summary>
    [JsonObject]
    public class SubBrand
    {
        private string id;
        private string name;
        /// <summary>
        /// Not initialized here, so it stays null until it is assigned or filled from an "l" entry
        /// during deserialization.
        /// </summary>
        private List<CarModel> l;

        /// <summary>
        /// 型号id
        /// </summary>
        [JsonProperty("s")]
        public string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// 型号名称
        /// </summary>
        [JsonProperty("n")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// 所有车款表
        /// </summary>
        [JsonProperty("l")]
        public List<CarModel> ModeList
        {
            get
            {
                return this.l;
            }

            set
            {
                this.l = value;
            }
        }
    }
}
