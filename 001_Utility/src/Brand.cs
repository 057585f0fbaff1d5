/*
 * Json.NET data object for a brand record. Its short properties i, n, e, s and m are read and
 * written under those same key names, and s and m carry lists of Corp and Model objects.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Utility
{
    [JsonObject]
    public class Brand
    {
        private int _i = 0;
        private string _n = "";
        private string _e = "";
        /// <summary>
        /// Neither list has an initializer, so each stays null when the JSON lacks s or m, while
        /// the strings start empty.
        /// </summary>
        private List<Corp> _s;
        private List<Model> _m;
        private int _count = 0;

        [JsonProperty]
        public int i
        {
            get { return _i; }
            set { _i = value; }
        }
        [JsonProperty]
        public string n
        {
            get { return _n; }
            set { _n = value; }
        }
        [JsonProperty]
        public string e
        {
            get { return _e; }
            set { _e = value; }
        }

        [JsonProperty]
        public List<Corp> s
        {
            get { return _s; }
            set { _s = value; }
        }
        [JsonProperty(PropertyName="m")]
        public List<Model> m
        {
            get { return _m; }
            set { _m = value; }
        }

        /// <summary>
        /// There is no JsonIgnore and JsonObject uses its default opt-out mode, so this public
        /// property is still serialized under the key QueryCount.
        /// </summary>
        public int QueryCount
        {
            get { return _count; }
            set { _count = value; }
        }
    }
}
