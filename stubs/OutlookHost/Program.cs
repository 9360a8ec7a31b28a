// Stands in for Outlook: creates the add-in, raises its start-up, and reports whether it started.
using System;
using System.Threading;
using WKBureauOutlookAddIn;
using WKBureauOutlookAddIn.Service;

namespace OutlookHost
{
    public static class Program
    {
        public static int Main()
        {
            new ThisAddIn().OnStartup();
            var started = SpinWait.SpinUntil(UnityForWKBureauOutlookAddIn.Mgr.Resolve<IOutlookAppService>().GetStarted, TimeSpan.FromSeconds(15));
            Console.WriteLine(started ? "The add-in started." : "The add-in did not start.");
            return started ? 0 : 1;
        }
    }
}
