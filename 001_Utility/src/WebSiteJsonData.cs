/*
 * Json.NET shape for a reply holding a STATUS string and a LIST of SystemConfig entries; a reply
 * without LIST leaves ConfigList null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Utility
{
    public class WebSiteJsonData
    {
        private string m_Status;
        private List<SystemConfig> m_ConfigList;

        [JsonProperty(PropertyName = "STATUS")]
        public string Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        [JsonProperty(PropertyName = "LIST")]
        public List<SystemConfig> ConfigList
        {
            get { return m_ConfigList; }
            set { m_ConfigList = value; }
        }

    }
}
