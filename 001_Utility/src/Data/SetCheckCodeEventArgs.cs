using System;

namespace Utility.Data
{
    /// <summary>
    /// 设置验证码事件参数
    /// </summary>
    public class SetCheckCodeEventArgs : EventArgs
    {
        /// <summary>
        /// 验证码
        /// </summary>
        public string CheckCode { get; set; }
    }
}
