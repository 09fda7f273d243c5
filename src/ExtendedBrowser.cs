/*
 * Extends the WinForms WebBrowser so that DWebBrowserEvents2 notifications from the hosted ActiveX
 * control are linked to managed events, and changes how some window messages are handled.
 * CreateSink attaches a WebBrowserExtendedEvents sink through a connection-point cookie, and
 * DetachSink releases it. The public On methods raise Downloading, BeforeNavigate and
 * BeforeNewWindow. The two navigation methods hand a handler's cancel choice back through an out
 * parameter. WndProc drops WM_DESTROY and moves focus to the outermost container on activation or
 * mouse-down.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.ComponentModel;
using System.Security.Permissions;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace Web_Browser {
    /// <summary>
    /// Handlers cancel a navigation by setting the inherited Cancel property. Frame is null when
    /// raised for a new window.
    /// </summary>
    public class WebBrowserExtendedNavigatingEventArgs : CancelEventArgs {
        private string _Url;
        private string _Frame;

        public string Url { get { return _Url; } }
        public string Frame { get { return _Frame; } }

        public WebBrowserExtendedNavigatingEventArgs(string url, string frame) {
            _Url = url;
            _Frame = frame;
        }
    }

    public class ExtendedWebBrowser : WebBrowser {

        private const int WM_DESTROY = 0x0002;
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;

        private AxHost.ConnectionPointCookie cookie;
        private WebBrowserExtendedEvents events;

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void CreateSink() {
            // MAKE SURE TO CALL THE BASE CLASS (Have to make sure the ActiveX control
            // initializes properly).
            base.CreateSink();
            events = new WebBrowserExtendedEvents(this);
            // The cookie is kept so that DetachSink can later disconnect this same sink from the
            // control.
            this.cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance, events, typeof(DWebBrowserEvents2));
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void DetachSink() {
            // The null check makes a second DetachSink, or one with no earlier connection, skip
            // straight to the base call.
            if (null != cookie) {
                cookie.Disconnect();
                cookie = null;
            }
            base.DetachSink();
        }

        #region Downloading event

        /// <summary>
        /// This is the backing delegate for Downloading. The Synchronized accessors lock the
        /// instance, so concurrent subscribe and unsubscribe calls do not lose updates.
        /// </summary>
        EventHandler DWebBrowserEvents_Downloading;

        public event EventHandler Downloading {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                DWebBrowserEvents_Downloading += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                DWebBrowserEvents_Downloading -= value;
            }
        }

        /// <summary>
        /// Raises the Downloading event.
        /// </summary>
        /// <param name="e">Empty event.</param>
        public void OnDownloading(EventArgs e) {
            // With no subscribers, nothing is raised.
            if (DWebBrowserEvents_Downloading != null) {
                DWebBrowserEvents_Downloading(this, e);
            }
        }

        #endregion

        #region NewWindow3 & BeforeNavigate2 implementation

        EventHandler<WebBrowserExtendedNavigatingEventArgs> DWebBrowserEvents_BeforeNavigate;
        EventHandler<WebBrowserExtendedNavigatingEventArgs> DWebBrowserEvents_NewWindow;

        public event EventHandler<WebBrowserExtendedNavigatingEventArgs> BeforeNavigate {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                DWebBrowserEvents_BeforeNavigate += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                DWebBrowserEvents_BeforeNavigate -= value;
            }
        }

        public event EventHandler<WebBrowserExtendedNavigatingEventArgs> BeforeNewWindow {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                DWebBrowserEvents_NewWindow += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                DWebBrowserEvents_NewWindow -= value;
            }
        }

        public void OnBeforeNewWindow(string url, out bool cancel) {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot leave a null to invoke.
            EventHandler<WebBrowserExtendedNavigatingEventArgs> e = DWebBrowserEvents_NewWindow;
            WebBrowserExtendedNavigatingEventArgs args = new WebBrowserExtendedNavigatingEventArgs(url, null);

            if (e != null) {
                e(this, args);
            }

            // A fresh args object starts with Cancel false, so no handler means no cancel. With
            // several handlers, all of them share one args object and the last value of Cancel
            // wins.
            cancel = args.Cancel;
        }

        public void OnBeforeNavigate(string url, string frame, out bool cancel) {
            EventHandler<WebBrowserExtendedNavigatingEventArgs> e = DWebBrowserEvents_BeforeNavigate;
            WebBrowserExtendedNavigatingEventArgs args = new WebBrowserExtendedNavigatingEventArgs(url, frame);

            if (e != null) {
                e(this, args);
            }

            cancel = args.Cancel;
        }

        #endregion

        #region Window Message Handling Code

        /// <summary>
        /// Walks every ancestor and keeps the last ContainerControl it meets, which is the
        /// outermost one. For a browser in a UserControl on a Form, it returns the Form. It returns
        /// null if no ancestor is a container.
        /// </summary>
        private ContainerControl FindContainerControl() {
            // Locate the topmost container control.
            //
            ContainerControl result = null;

            Control c = this;
            while (c != null) {
                ContainerControl cc = c as ContainerControl;

                if (cc != null) {
                    result = cc;
                }

                c = c.Parent;
            }

            return result;
        }

        protected override void WndProc(ref Message m) {
            switch (m.Msg) {
                // Ignore destroy requests so pages can't close the browser.
                //
                case WM_DESTROY:
                    // Returning without calling the base means neither WebBrowser nor Windows
                    // processes this message.
                    return;

                // On activation or a mouse click, bring focus to the topmost
                // container before letting the control handle the message.
                //
                case WM_MOUSEACTIVATE:
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                    if (!this.DesignMode) {
                        ContainerControl cc = FindContainerControl();

                        // Focus is skipped when the container already has this browser as its
                        // active control.
                        if (cc != null && cc.ActiveControl != this) {
                            cc.Focus(); // focus on topmost container (there may be other focusable components in between container and us)
                        }
                    }
                    // DefWndProc passes the message to the default window procedure, bypassing
                    // base.WndProc for these four messages.
                    DefWndProc(ref m);
                    break;
               

                // Every other message gets dispatched normally...
                //
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion

    }
}
