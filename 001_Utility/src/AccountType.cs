/*
 * Holds one name/value pair read from the XML attributes "name" and "value"; WebSite exposes a
 * list of these through ConfigureInfo.DealerTypeList.
 */
using System.Xml;

namespace Utility
{
    public class AccountType
    {
        private string key;

        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("name")]
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Backs Value despite its name.
        /// </summary>
        private string accountType;

        /// <summary>
        /// 类型值
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("value")]
        public string Value
        {
            get { return accountType; }
            set { accountType = value; }
        }
    }
}
