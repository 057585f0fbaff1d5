/*
 * Deserializes an XML string into T with XmlSerializer by encoding the text to bytes and reading
 * it back with the same encoding.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Utility
{
    public static class XmlHelper
    {
        /// <summary>
        /// Xml字符串反序列化为对象
        /// </summary>
        public static T XmlDeserialize<T>(string xml, Encoding encoding)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StreamReader(new MemoryStream(encoding.GetBytes(xml)), encoding))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
