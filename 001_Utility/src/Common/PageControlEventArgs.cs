/*
 * Carries the page number for a paging event; the constructor sets it, and handlers can still
 * change it through the setter.
 */
using System;
using Utility.Enum;

namespace Utility.Common
{
    public class PageControlEventArgs : EventArgs
    {
        private int _pageNo;
        public int PageNo
        {
            get { return _pageNo; }
            set { _pageNo = value; }
        }

        public PageControlEventArgs(int pageNo)
        {
            PageNo = pageNo;
        }
    }
}
