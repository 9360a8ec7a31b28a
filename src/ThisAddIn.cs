using System;
using WKBureauOutlookAddIn.Service;

namespace WKBureauOutlookAddIn
{
    /// <summary>
    /// The class that Outlook loads. Outlook raises Startup once the add-in is loaded.
    /// </summary>
    public class ThisAddIn
    {
        public ThisAddIn()
        {
            Startup += ThisAddIn_Startup;
        }

        public event EventHandler Startup;

        public void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            UnityForWKBureauOutlookAddIn.Mgr.Resolve<IOutlookAppService>().StartUp();
        }
    }
}
