/*
 * Receives three events from the browser's COM host and hands each to the ExtendedWebBrowser the
 * sink was built with. The interface matches the host's event interface by dispatch id, so only
 * BeforeNavigate2, NewWindow3 and DownloadBegin reach managed code. For the first two, the
 * browser's answer is written back into the ref cancel flag that the host reads after the call
 * returns.
 */
using System;
using System.Runtime.InteropServices;

namespace Web_Browser
{
    /// <summary>
    /// The browser's events dispatch interface, with only the events ExtendedWebBrowser raises.
    /// </summary>
    [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DWebBrowserEvents2
    {
        /// <summary>
        /// Over IDispatch these DispId numbers bind each method to its event, so a wrong number
        /// would leave the handler silent.
        /// </summary>
        [DispId(250)]
        void BeforeNavigate2([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL, [In] ref object flags, [In] ref object targetFrameName, [In] ref object postData, [In] ref object headers, [In, Out] ref bool cancel);

        [DispId(273)]
        void NewWindow3([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, [In, Out] ref bool cancel, [In] uint dwFlags, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrlContext, [In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);

        [DispId(106)]
        void DownloadBegin();
    }

    /// <summary>
    /// The sink that ExtendedWebBrowser.CreateSink connects: each event is handed to the browser.
    /// </summary>
    public class WebBrowserExtendedEvents : DWebBrowserEvents2
    {
        private ExtendedWebBrowser _Browser;

        public WebBrowserExtendedEvents(ExtendedWebBrowser browser)
        {
            _Browser = browser;
        }

        public void BeforeNavigate2(object pDisp, ref object URL, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
        {
            // URL and target frame arrive boxed and are cast to string, where a null box becomes a
            // null string. The out argument overwrites whatever cancel held, so only the browser's
            // answer counts.
            _Browser.OnBeforeNavigate((string)URL, (string)targetFrameName, out cancel);
        }

        public void NewWindow3(ref object ppDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
        {
            // Only the requested URL is passed on; whatever cancel held before is replaced by the
            // browser's decision.
            _Browser.OnBeforeNewWindow(bstrUrl, out cancel);
        }

        public void DownloadBegin()
        {
            _Browser.OnDownloading(EventArgs.Empty);
        }
    }
}
