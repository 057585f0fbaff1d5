/*
 * Numbered codes for publishing failures and progress steps, each member carrying a Chinese
 * description text in its ErrorDesc attribute.
 */
using System;
using Utility.CustomAttribytes;

namespace Utility.Data.Enum
{
    public enum ErrorType
    {
        #region 发车相关类型错误
        /// <summary>
        /// Unknown fixes the failure codes at 10000, and the members after it count up by one
        /// through NotSupportAccountType at 10025. Inserting or reordering members in this region
        /// changes every later value.
        /// </summary>
        [ErrorDesc(Description="未知错误")]
        Unknown = 10000,

        [ErrorDesc(Description="获取验证码错误") ]
        CheckCodeError,

        [ErrorDesc(Description="登录失败")]
        LoginFailed,

        [ErrorDesc(Description="删除车源失败")]
		DelCarFailed,

        [ErrorDesc(Description="出售车源失败")]
		SellCarFailed,

        [ErrorDesc(Description="刷新车源失败")]
		FlushCarFailed,

        [ErrorDesc(Description="上传图片失败")]
		UploadPicError,

        [ErrorDesc(Description="刷新次数不足")]
		NoEnoughFlushCount,

        [ErrorDesc(Description="上传行驶证失败")]
		GetCityFailed,

        [ErrorDesc(Description="账号被禁用")]
		AccountIsDisable,

        [ErrorDesc(Description="账号余额不足")]
		BalanceNoEnough,

        [ErrorDesc(Description="添加车源失败")]
		CarAddFailed,

        [ErrorDesc(Description="已发布过类似信息")]
		SameCarInfo,

        [ErrorDesc(Description="已达到库存上限")]
        ArrivingUpLimit,
		
        [ErrorDesc(Description="请填写验证码")]
		RequireCheckCode,

        [ErrorDesc(Description="用户名或密码错误")]
        AccountInfoError,

        [ErrorDesc(Description="发车次数已用完")]
        FreeAddCarNoEnough,

        /// <summary>
        /// The description begins with and contains CR LF pairs, so it spans several lines wherever
        /// it is shown as is.
        /// </summary>
        [ErrorDesc(Description = "\r\n如果没有收到验证码请拨打58专用400电话：\r\n4007585858。接通电话后，按号码键5 \r\n 进入语音验证码获取通道")]
        NotReceive58VerifyCode,

        [ErrorDesc(Description = "该用户不存在")]
        UserIsNotExit,

        [ErrorDesc(Description = "请核对您的账户信息，可能已经过期")]
        PleaceCheckAccount,

        [ErrorDesc(Description = "标题、描述或图片重复，建议您修改信息后再发布。或1分钟后继续发布")]
        HasSendBefore,

        [ErrorDesc(Description = "销售电话格式错误")]
        TelNoFormatError,

        [ErrorDesc(Description = "网络错误")]
        NetWorkError,

        [ErrorDesc(Description = "销售人名不允许包含数字")]
        SaleNameContainsNumberError,

        [ErrorDesc(Description = "百姓网是本地的，超过城市发布限制时需要付费才能发布")]
        DifLoctionNumberError,

        [ErrorDesc(Description = "不支持个人类型账户登录")]
        NotSupportAccountType,
        #endregion

        #region 发车操作进度
        /// <summary>
        /// Logining restarts numbering at 1 for the progress region, which runs up to CarAddSucess
        /// at 10; the gap up to 10000 keeps the two regions from sharing a value.
        /// </summary>
        [ErrorDesc(Description = "正在登陆")]
        Logining = 1,

        [ErrorDesc(Description = "正在上传车源图片")]
        PicUploding,

        [ErrorDesc(Description = "正在发布车源")]
        CarAdding,

		[ErrorDesc(Description="正在出售车源")]
        SellCar,

        [ErrorDesc(Description = "正在删除车源")]
        DelCar,

        [ErrorDesc(Description = "正在刷新车源")]
        FlushCar,

        [ErrorDesc(Description="出售车源成功")]
		SellCarSuccess,

        [ErrorDesc(Description = "删除车源成功")]
        DelCarSuccess,

        [ErrorDesc(Description = "刷新车源成功")]
        FlushCarSuccess,

        [ErrorDesc(Description = "发布车源成功")]
        CarAddSucess
        #endregion
    }
}
