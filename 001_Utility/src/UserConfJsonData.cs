/*
 * Json.NET shape for a reply with a STATUS string and a LIST array of UserConfigJson entries. Both
 * stay null unless they are set or present in the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Utility
{
	public class UserConfJsonData
	{
		private string st;
		private List<UserConfigJson> _lists;

        [JsonProperty(PropertyName = "STATUS")]
        public string Status
        {
            get { return st; }
            set { st = value; }
        }
        [JsonProperty(PropertyName = "LIST")]
        public List< UserConfigJson> ConfigList
        {
            get { return _lists; }
            set { _lists = value; }
        }
    }
}
