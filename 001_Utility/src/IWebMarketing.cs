/*
 * Contract for a browser-driven marketing page with prompt, close and status events. Dispose is
 * declared directly rather than through IDisposable, so a using block cannot take it.
 */
using System;
using System.Windows.Forms;

namespace Utility
{
    public interface IWebMarketing
    {
        string Title { get; }
        WebBrowser WebBrowser { get; set; }
        OperateStatus OperateStatus { get; set; }
        event EventHandler<PromptEventargs> Prompt;
        event EventHandler<EventArgs> ClosePromptEvent;
        event EventHandler<ExEventArgs> StatusChangedEvent;
        void Navigate();
        void Dispose();
    }
}
