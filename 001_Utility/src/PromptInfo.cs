namespace Utility
{
    /// <summary>
    /// 由主程序使用，此处只需类型
    /// </summary>
    public class PromptInfo
    {
    }
}
