/*
 * XML-serialization shapes: Step writes id and url as attributes that are empty by default, and
 * AccountListClass appears as a site element holding one account child.
 */
namespace Utility
{
    public class Step
    {
        [System.Xml.Serialization.XmlAttribute("id")]
        public string id = "";
        [System.Xml.Serialization.XmlAttribute("url")]
        public string url = "";
    }
    [System.Xml.Serialization.XmlType("site")]
    public class AccountListClass
    {
        private Account ac;
        [System.Xml.Serialization.XmlElement("account")]
        public Account Account
        {
            set { ac = value; }
            get { return ac; }
        }
    }
}
