/*
 * Describes one website in a user's configuration: names, index, website id, and operation time as
 * both a number and text. The account is read through the public _AccountListClass. A static
 * table, filled once in the static constructor, pairs website short names with a label.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Utility
{
    [JsonObject]
    public class WebsiteInfo
    {
        private Account account;
        public AccountListClass _AccountListClass;
        /// <summary>
        /// Shared by all instances and public, so any code can change the table after the static
        /// constructor fills it.
        /// </summary>
        public static Dictionary<string, string> CheckSalesWebsiteDict;

        private string name;
        private string simplifyName;
        private int indexId;
        private ulong optTime;
        private int websiteId;
        private string optTimeStr;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string SimplifyName
        {
            get { return simplifyName; }
            set { simplifyName = value; }
        }

        public int IndexId
        {
            get { return indexId; }
            set { indexId = value; }
        }

        public ulong opt_time
        {
            get { return optTime; }
            set { optTime = value; }
        }

        public int Website_id
        {
            get { return websiteId; }
            set { websiteId = value; }
        }

        public string opt_time_str
        {
            get { return optTimeStr; }
            set { optTimeStr = value; }
        }

        public Account _Account
        {
            get
            {
                return _AccountListClass == null ? null : _AccountListClass.Account;
            }
            set
            {
                account = value;
            }
        }

        /// <summary>
        /// Runs once before the type is first used; a duplicate key here would make Add throw
        /// ArgumentException, so each name appears only once.
        /// </summary>
        static WebsiteInfo()
        {
            CheckSalesWebsiteDict = new Dictionary<string, string>();
            CheckSalesWebsiteDict.Add("City58", "VIP用户");
            CheckSalesWebsiteDict.Add("GanJi", "默认");
            CheckSalesWebsiteDict.Add("BaiXing", "默认");
            CheckSalesWebsiteDict.Add("ZG2SC", "默认");
        }
    }
}
