/*
 * Plain holder for the fields of a feedback form: window title, content, email, name and phone
 * number, plus a flag. Nothing here checks or formats the values, and null stays null.
 */
namespace Utility.Data.Feedback
{
    public class Feedback
    {

        private string _flag = "2";//固定值
        private string m_frmCaption;
        private string m_strContents;
        private string m_txtEmailAddress;
        private string m_txtName;
        private string m_txtTelePhone;

        public string WindowTitle
        {
            get { return m_frmCaption; }
            set { m_frmCaption = value; }
        }

        public string Content
        {
            get { return m_strContents; }
            set { m_strContents = value; }
        }

        public string EMail
        {
            get { return m_txtEmailAddress; }
            set { m_txtEmailAddress = value; }
        }

        public string Name
        {
            get { return m_txtName; }
            set { m_txtName = value; }
        }

        public string PhoneNo
        {
            get { return m_txtTelePhone; }
            set { m_txtTelePhone = value; }
        }

        /// <summary>
        /// Read-only with no setter in this class, so every instance reports "2".
        /// </summary>
        public string Flag
        {
            get { return _flag; }
        }

    }
}
