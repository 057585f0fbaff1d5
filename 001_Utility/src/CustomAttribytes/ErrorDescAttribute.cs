using System;

namespace Utility.CustomAttribytes
{
    /// <summary>
    /// Holds free-text Description. With no AttributeUsage declared, the attribute can go on any
    /// target, once each.
    /// </summary>
    public class ErrorDescAttribute:Attribute
    {
        private string _Descripton;
        public string Description
        {
            get { return _Descripton; }
            set { _Descripton = value; }
        }
    }
}
