using System;

namespace Utility
{
    /// <summary>
    /// Ordering is by Info only: equal Info gives 0, and every other case, including a null other,
    /// gives 1, so no entry ever sorts before another.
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
        	// Reads other.Info.Equals, so a null Info on this or other throws.
        	if (other == null)
                return 1;  
            else if(other.Info.Equals(this.Info))
                return 0;
            else
                return 1;  
        }
    }
}
