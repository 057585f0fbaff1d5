/*
 * Attribute that attaches a settable Description string to whatever it marks.
 */
using System;

namespace Utility.CustomAttribytes
{
    public class ErrorDescAttribute:Attribute
    {
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
