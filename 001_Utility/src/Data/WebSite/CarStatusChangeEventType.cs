namespace Utility.Data.WebSite
{
    /// <summary>
    ///  车源操作状态更改类型
    /// </summary>
    public enum CarStatusChangeEventType
    {
        Login = 1,//登录
        RequireCheckCode = 2,//要求验证码
        Sell = 4,//出售
        Flush = 8,//刷新
        Delete = 16,//删除
        Error = 32,//错误
        Success = 64, //成功
        Completed = 128,//完成
    }
}
