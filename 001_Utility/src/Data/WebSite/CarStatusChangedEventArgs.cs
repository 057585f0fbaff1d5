namespace Utility.Data.WebSite
{
    /// <summary>
    /// 由主程序使用，此处只需类型
    /// </summary>
    public class CarStatusChangedEventArgs : System.EventArgs
    {
    }
}
