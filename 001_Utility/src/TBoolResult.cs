/*
 * Generic result wrapper carrying a success flag, a payload and an error.
 */
using System;
using Utility.Data.Enum;

namespace Utility
{
    /// <summary>
    /// 布尔值包装
    /// </summary>
    public class TBoolResult<T>
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; set; }
        public Utility.Data.Enum.ErrorType? ErrorType { get; set; }
        public String Message {
            get { 
                // When ErrorType is set, Message returns Global's description for it and ignores
                // any assigned text. Otherwise it returns the assigned text, which is empty by
                // default.
                if (!this.ErrorType.HasValue)
                    return errorMsg;
                return Global.GetErrorDesc(this.ErrorType.Value);
            }
            set {
                errorMsg = value;
            }
        }
        private String errorMsg = string.Empty;
    }
}
