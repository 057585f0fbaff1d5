// Stand-in for the MSHTML interop interfaces (no package serves them and there is no MSHTML here):
// only the members that Utility.Common.WebBrowserMonitor calls.
namespace mshtml
{
    /// <summary>
    /// Told by the document whenever its markup changes.
    /// </summary>
    public interface IHTMLChangeSink
    {
        void Notify();
    }

    /// <summary>
    /// A document's markup container, which registers change sinks.
    /// </summary>
    public interface IMarkupContainer2
    {
        void RegisterForDirtyRange(IHTMLChangeSink pChangeSink, out uint pdwCookie);

        void UnRegisterForDirtyRange(uint dwCookie);
    }
}
