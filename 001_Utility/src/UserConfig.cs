/*
 * Holds a list of WebsiteInfo that starts empty, not null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Utility
{
    public class UserConfig
    {
        public List<WebsiteInfo> WebsiteList = new List<WebsiteInfo>();
    }
}
