/*
 * Newtonsoft models whose JSON keys are the short property names themselves. TrimCollection holds
 * m and a list l of TrimYear, and Brands forms a tree through s, a list of further Brands.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Utility
{
    [JsonObject]
    public class TrimCollection
    {
        private int _m =0;
        private List<TrimYear> _l;
        
        [JsonProperty]
        public int m
        {
            get { return _m; }
            set { _m = value; }
        }

        [JsonProperty]
        public List<TrimYear> l
        {
            get { return _l; }
            set { _l = value; }
        }
    }

    [JsonObject]
    public class Brands
    {
        public Brands()
        { }

        private int _i = 0;
        /// <summary>
        /// n starts as an empty string and i at zero, so unset values serialize as those rather
        /// than null.
        /// </summary>
        private string _n = "";
        private List<Brands> _s;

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
        public List<Brands> s
        {
            get { return _s; }
            set { _s = value; }
        }
    }
}
