/*
 * Builds the add-in's Unity container by registering its service and client selection dialog view
 * model. The base and data managers then add their own registrations through Decorate. The Mgr
 * container is also what GetDecoratedContainer returns during startup.
 */
using Unity;
using Cyvevia.Bureau.Base;
using Cyvevia.Bureau.Base.Services.Impl;
using Cyvevia.Bureau.Data;
using WKBureauOutlookAddIn.Service;
using WKBureauOutlookAddIn.Service.Impl;
using WKBureauOutlookAddIn.ViewModel;
using WKBureauOutlookAddIn.ViewModel.Impl;

namespace WKBureauOutlookAddIn
{
    public static class UnityForWKBureauOutlookAddIn
    {
        /// <summary>
        /// Registrations are plain RegisterType calls, so each resolve returns a new instance.
        /// </summary>
        public static UnityManager Mgr = new UnityManager(container =>
        {
            container.RegisterType<IOutlookAppService, OutlookAppService>();
            container.RegisterType<IMailClientSelectionDialogVM, MailClientSelectionDialogVM>();
            ConfigureGlobalApp(container);
        });

        private static void ConfigureGlobalApp(IUnityContainer container)
        {
            UnityForBureauBase.Mgr.Decorate(container);
            UnityForData.Mgr.Decorate(container);
        }
    }
}
