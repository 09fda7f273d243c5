// Stand-in for the automation library of Internet Explorer (SHDocVw), a host program that is not
// on these machines. It holds only the members the browser calls; it opens no window and shows no
// page, it only prints the page it was asked to show.
using System;

namespace SHDocVw
{
    public interface IWebBrowserApp
    {
        bool Visible { get; set; }
        void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
    }

    public class InternetExplorer : IWebBrowserApp
    {
        public bool Visible { get; set; }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            Console.WriteLine("Internet Explorer stand-in (visible: " + Visible + ") navigates to " + URL);
        }
    }
}
