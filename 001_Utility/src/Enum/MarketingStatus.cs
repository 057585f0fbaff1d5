using System;

namespace Utility.Enum
{
    /// <summary>
    /// 工作状态
    /// </summary>
    [Flags]
    public enum MarketingStatus
    {
        /// <summary>
        /// 登录
        /// </summary>
        Logining = 1,

        /// <summary>
        /// 上传车源信息
        /// </summary>
        UploadInfo = 2,

        /// <summary>
        /// 上传图片
        /// </summary>
        UploadPics = 4,

        /// <summary>
        /// 销售提交
        /// </summary>
        Submit = 8,

        /// <summary>
        /// 销售成功
        /// </summary>
        Successed = 16,

        /// <summary>
        /// 销售失败
        /// </summary>
        Error = 32,

        /// <summary>
        /// 正在營銷
        /// </summary>
        Marketing = 64,

        /// <summary>
        /// 完成
        /// </summary>
        Completed = 128,

        /// <summary>
        /// 需要验证码
        /// </summary>
        RequireCheckCode = 256
    }
}
