/*
 * Holds a year, y, and its Trim list, t, both marked for Newtonsoft.Json, plus a settable Name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Utility
{
    [JsonObject]
    public class TrimYear
    {
        private int _y = 0;
        [JsonProperty]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// Left null until assigned, so callers must check it before iterating.
        /// </summary>
        private List<Trim> _t;
        [JsonProperty]
        public List<Trim> t
        {
            get { return _t; }
            set { _t = value; }
        }
        private string name;
        public string Name
        {
            set { name = value; }
            get { return name; }
        }
    }
   
}
