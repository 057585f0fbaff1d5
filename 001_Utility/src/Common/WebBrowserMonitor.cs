/*
 * Watches the HTML document loaded in a WinForms WebBrowser for changes through the MSHTML
 * dirty-range callback, and raises HtmlTextChanged whenever MSHTML calls Notify.
 * MonitorTextChangedAlways needs the browser to already have a Document. It gets the document's
 * IMarkupContainer2, registers this object as the change sink and keeps the returned cookie.
 * StopMonitorTextChanged uses that stored container and cookie to unregister.
 */
using mshtml;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Utility.Common
{
    public class WebBrowserMonitor : IHTMLChangeSink
    {
       private Guid IMarkupContainer2GUID = typeof(IMarkupContainer2).GUID;
       private uint cookie = 0;
       private IMarkupContainer2 markupContainer;
       private WebBrowser webBrowser = null;
       public event EventHandler HtmlTextChanged;
       public WebBrowserMonitor(WebBrowser browser)
       {
          webBrowser = browser;
       }

       private IMarkupContainer2 GetMarkupContainer()
       {
          //获取主文档对象
          object domObject = webBrowser.Document.DomDocument;
          IntPtr unknownPtr = Marshal.GetIUnknownForObject(domObject);
          IntPtr result = IntPtr.Zero;
          // Asks the document's IUnknown for IMarkupContainer2 by its interface GUID.
          Marshal.QueryInterface(unknownPtr, ref IMarkupContainer2GUID, out result);

          // Wraps the interface pointer in a new, unshared runtime callable wrapper.
          object comDom = Marshal.GetUniqueObjectForIUnknown(result);

          // Both raw pointers carry a reference from GetIUnknownForObject and QueryInterface.
          // Releasing them here leaves the wrapper holding its own reference.
          Marshal.Release(unknownPtr);
          Marshal.Release(result);
          return (IMarkupContainer2)comDom;
       }

       private IMarkupContainer2 GetMarkupContainer2()
       {
           return (IMarkupContainer2)webBrowser.Document.DomDocument;
       }

       /// <summary>
       /// 监听数据变化，一但文本发现变化之后,会触发OnHtmlTextChanged事件
       /// </summary>
       public void MonitorTextChangedAlways()
       {
          markupContainer = GetMarkupContainer();
          markupContainer.RegisterForDirtyRange(this, out this.cookie);
       }

       public void StopMonitorTextChanged()
       {
          // Does nothing if monitoring was never started.
          if (this.markupContainer != null)
          {
             this.markupContainer.UnRegisterForDirtyRange(this.cookie);
          }
       }
       
       /// <summary>
       /// Called by MSHTML through IHTMLChangeSink when the registered document changes.
       /// </summary>
       public void Notify()
       {
           OnHtmlTextChanged(EventArgs.Empty);
       }

       /// <summary>
       /// 文档内容变化事件
       /// </summary>
       /// <param name="e"></param>
       /// <remarks>文档内容发生变化之后被调用</remarks>
       protected virtual void OnHtmlTextChanged(EventArgs e)
       {
           if (HtmlTextChanged != null)
           {
               HtmlTextChanged(this, e);
           }
       }
    }
}
