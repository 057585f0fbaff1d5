using System;

namespace Utility
{
    /// <summary>
    /// Ordering is by Info only, ordinal; a null other, or a null Info, sorts first.
    /// </summary>
    public class LogInfoData : IComparable< LogInfoData> 
    {
        private string stamp;
        public string Stamp
        {
            set { stamp = value; }
            get { return stamp; }
        }
        private string info;
        public string Info
        {
            set { info = value; }
            get { return info; }
        }
         //实现IComparable<LogInfoData>接口
        public int CompareTo(LogInfoData other)
        {
        	if (other == null)
                return 1;  
            else if(string.Equals(other.Info, this.Info))
                return 0;
            else
                return string.CompareOrdinal(this.Info, other.Info);
        }
    }
}
