namespace Utility
{
    /// <summary>
    /// 登录用户
    /// </summary>
    public class User
    {
        /// <summary>
        /// 通行证
        /// </summary>
        public string user_passport = "";
    }
}
