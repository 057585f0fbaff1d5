/*
 * Loads the application configuration XML text from Config.AppConfig once, in the static
 * constructor, into a shared XmlDocument, and answers key lookups against its appSettings entries.
 * GetKeyOfValue reads the value attribute of the matching add element. A failed load, an absent
 * key and any exception are all logged and return an empty string, so callers cannot tell these
 * cases apart from a key whose value is empty.
 */
namespace Utility
{
    using System;
    using System.Xml;
    using conf;

    /// <summary>
    /// 配置文件访问类
    /// </summary>
    public static class ConfigOpts
    {
        /// <summary>
        ///  XmlDocument实例
        /// </summary>
        private static XmlDocument _xmlDoc = null;

        /// <summary>
        /// Initializes static members of the <see cref="ConfigOpts" /> class.
        /// </summary>
        static ConfigOpts()
        {
            ConfigOpts._xmlDoc = null;
            InitAppConfig();
        }

        /// <summary>
        /// 初始化加载配置文件(放在初始化构造函数中)
        /// </summary>
        private static void InitAppConfig()
        {
            try
            {
                // The document is created before parsing, so _xmlDoc is non-null for GetKeyOfValue
                // even when LoadXml throws.
                _xmlDoc = new XmlDocument();
                _xmlDoc.LoadXml(Config.AppConfig);
            }
            catch (Exception e)
            {
                Log.Error(typeof(ConfigOpts), e);
            }
        }

        /// <summary>
        /// 获取某个属性节点的值
        /// </summary>
        /// <param name="key">属性节点名称</param>
        /// <returns>节点的值</returns>
        public static string GetKeyOfValue(string key)
        {
            try
            {
                // An empty InnerXml means nothing usable was loaded, so the lookup is skipped.
                if (string.IsNullOrEmpty(_xmlDoc.InnerXml))
                {
                    Log.Error(typeof(ConfigOpts), "配置文件丢失或者错误");
                    return string.Empty;
                }

                // The key is placed verbatim inside double quotes; for key Timeout the expression
                // is configuration/appSettings/add[@key="Timeout"]/@value.
                string xPath = string.Format("configuration/appSettings/add[@key=\"{0}\"]/@value", key);
                XmlNode xNode = _xmlDoc.SelectSingleNode(xPath);
                if (xNode == null)
                {
                    Log.Error(typeof(ConfigOpts), "不存在该Key节点:" + key);
                    return string.Empty;
                }
                else
                {
                    return xNode.Value;
                }
            }
            catch (Exception e)
            {
                // 异常处理,如配置文件节点不存在
                Log.Error(typeof(ConfigOpts), e);
            }

            // Reached only after an exception was caught and logged.
            return string.Empty;
        }
    }
}
