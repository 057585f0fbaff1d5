namespace Utility
{
    /// <summary>
    /// 在浏览器上操作的状态
    /// </summary>
    public enum OperateStatus
    {
        Default = 0,
        Post = 1
    }

    /// <summary>
    /// 提交操作过程的状态
    /// </summary>
    public enum PostStatus
    {
        Normal = 0,
        Failure,
        Success
    }
}
