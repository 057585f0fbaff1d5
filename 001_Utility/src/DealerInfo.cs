/*
 * XML-mapped site configuration (element site) holding a host, a post URL, a view mode, posting
 * steps and dealer account types. It also keeps a raw SupportOpts string, which SupportOptsTyps
 * parses lazily into a lookup. ExEventArgs carries a show flag and a message as event data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Utility
{
    /// <summary>
    /// 配置信息
    /// </summary>
    [XmlType("site")]
    public class ConfigureInfo 
    {
        /// <summary>
        /// 支持操作
        /// </summary>
        [XmlElement("SupportOpts")]
        public  string _type;
        /// <summary>
        /// Cache for SupportOptsTyps. It is built on first read and never rebuilt, so later changes
        /// to _type have no effect.
        /// </summary>
        private Dictionary<string, SupportOptsType?> dic;
        /// <summary>
        /// 主机地址
        /// </summary>
        [XmlElement("host")]
        public string Host
        {
            get;
            set;
        }
        
        /// <summary>
        /// 发布地址
        /// </summary>
        [XmlElement("posturl")]
        public string PostUrlString
        {
            get;
            set;
        }
        [XmlIgnore]
        public Dictionary<String, SupportOptsType?> SupportOptsTyps {
            get { 
                if (dic != null) return dic;
                dic = new Dictionary<string, SupportOptsType?>();
                // A missing or empty SupportOpts gives an empty dictionary, which is also cached.
                if (string.IsNullOrEmpty(_type)) 
                {
                    return dic;
                }
                int n;
                if (int.TryParse(_type, out n))
                {
                    // A plain integer such as "3" becomes a single entry under the empty-string
                    // key. The cast to the enum does not check that the number is a defined value.
                    dic.Add(string.Empty,(SupportOptsType)n);
                    return dic;
                }
                // Otherwise the text is read as "name:number" pairs split on "|". For example,
                // "A:1|b:2|a:3|c" gives a→1 and b→2. Keys are lowercased, a repeated key keeps its
                // first value, and pieces without exactly two parts or with a non-integer number
                // are skipped.
                var types = _type.Split("|".ToArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                types.ForEach(p => {
                    var strs = p.Split(":".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (strs == null || strs.Length != 2) return;
                    if (dic.Keys.Contains(strs[0].ToLower())) return;
                    int t = 0;
                    if (int.TryParse(strs[1],out t)) {
                        dic.Add(strs[0].ToLower(), (SupportOptsType)t);
                    }
                });
                return dic;
            }
        }
        /// <summary>
        /// 显示方式
        /// </summary>
        [XmlElement("view")]
        public Utility.Data.WebSite.ViewCar ViewCar
        {
            get;
            set;
        }
        /// <summary>
        /// 发帖步骤
        /// </summary>
        [XmlElement("step")]
        public List<Step> Step = new List<Step>();

        /// <summary>
        /// 经销商类型
        /// </summary>
        [XmlArray("biz")]
        [XmlArrayItem("type")]
        public List<AccountType> DealerTypeList = new List<AccountType>();
    }

    public class ExEventArgs: EventArgs
    {
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Msg { get; set; }
    }
}
