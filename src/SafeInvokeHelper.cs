using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Web_Browser
{
    public static class SafeInvokeHelper
    {
        /// <summary>
        /// Runs the named public method of the target on a background thread, so the form stays
        /// responsive while the method works.
        /// </summary>
        public static void StartThread(Control target, string methodName, object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName);
            Thread thread = new Thread(delegate() { method.Invoke(target, args); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }
    }
}
