/*
 * Describes one website for Newtonsoft JSON together with its XML configuration. Setting
 * ConfigureInfoStr parses the XML into ConfigureInfo, and DealerTypeList and Step then read their
 * lists from that parsed object. The account lists, id, names and page index are plain stored
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace Utility.Data.WebSite
{
    [JsonObject]
    public class WebSite
    {
        /// <summary>
        /// JsonIgnore is set on these three fields; their data still reaches JSON through the
        /// public ConfigureInfo, DealerTypeList and Step properties.
        /// </summary>
        [JsonIgnore]
        private ConfigureInfo configureInfo;

        [JsonIgnore]
        private List<AccountType> dealerTypeList;

        [JsonIgnore]
        private List<Step> step;

        private string configureInfoStr;
        private int id;
        private string name;
        private string pageIndex;
        private string simplifyName;
        private List<Account> _lstAccount;
        private List<Account> _lstSelected;

        public ConfigureInfo ConfigureInfo
        {
            get
            {
                return configureInfo;
            }
            set
            {
                configureInfo = value;
            }
        }

        public string ConfigureInfoStr
        {
            get { return configureInfoStr; }
            // The string must be stored before ConvertStrToClass runs, since that method reads it
            // back. If parsing yields null, as it does for an empty string, the previous
            // ConfigureInfo is kept.
            set { configureInfoStr = value; configureInfo = ConvertStrToClass() ?? configureInfo; }
        }

        public List<AccountType> DealerTypeList
        {
            get
            {
                // Returns the configuration's own list, or a fresh empty list when either the
                // configuration or its list is null, so items added to that empty list are not
                // kept.
                return GetAccountTypeInfo();
            }
            set
            {
                dealerTypeList = value;
            }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string PageIndex
        {
            get { return pageIndex; }
            set { pageIndex = value; }
        }

        public string SimplifyName
        {
            get { return simplifyName; }
            set { simplifyName = value; }
        }

        public List<Step> Step
        {
            get
            {
                // Uses the same lookup as DealerTypeList, applied to the configuration's Step
                // list.
                return GetStepInfo();
            }
            set
            {
                step = value;
            }
        }

        private ConfigureInfo ConvertStrToClass()
        {
            if (string.IsNullOrEmpty(ConfigureInfoStr))
            {
                return null;
            }

            // Parsed with XmlHelper as UTF-8 text into a new ConfigureInfo.
            return XmlHelper.XmlDeserialize<ConfigureInfo>(ConfigureInfoStr, System.Text.Encoding.UTF8);
        }

        private List<AccountType> GetAccountTypeInfo()
        {
            if (configureInfo == null)
            {
                return new List<AccountType>();
            }
            else
            {
                return configureInfo.DealerTypeList == null ? new List<AccountType>() : configureInfo.DealerTypeList;
            }
        }

        private List<Step> GetStepInfo()
        {
            if (configureInfo == null)
            {
                return new List<Step>();
            }
            else
            {
                return configureInfo.Step == null ? new List<Step>() : configureInfo.Step;
            }
        }

        public List<Account> lstAccount
        {
            get { return _lstAccount; }
            set { _lstAccount = value; }
        }

        public List<Account> lstSelected
        {
            get { return _lstSelected; }
            set { _lstSelected = value; }
        }

        /// <summary>
        /// A public field that starts at 1 for every new instance.
        /// </summary>
        public int Type = 1;
    }
}
