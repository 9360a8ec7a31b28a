/*
 * Runs the add-in's startup on a thread-pool task so the caller is not blocked. The task sets the
 * culture, reads the bureau configuration file using registry helpers, and can pause on a debug
 * message box. It then initializes the version manager from a setting facade resolved from the
 * decorated container. Success is reported only through the static IsStarted flag, which
 * GetStarted returns, so callers must poll it after StartUp returns. The three task dependencies
 * are resolved from Unity managers on first use and cached in fields.
 */
using Cyvevia.Bureau.Base;
using Cyvevia.Bureau.Base.Tasks;
using Cyvevia.Bureau.Data;
using Cyvevia.Bureau.Data.Tasks.Registry;
using Cyvevia.Bureau.Modules.VersionManagerModule.Source.Services.Impl;
using Unity;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WKBureauOutlookAddIn.Service.Impl
{
    public class OutlookAppService : IOutlookAppService
    {
        private IReadBureauConfigFileTask readBureauConfigFileTask;
        private IReadWkRegisterKeysAndValuesTask readNjRegisterKeysAndValuesTask;
        private IGetConnectionStringFromRegistryTask getConnectionStringFromRegistryTask;

        /// <summary>
        /// Static, so it is shared by every instance; RegisterType without a lifetime manager gives
        /// a new instance per resolve, and each of them reads the same flag.
        /// </summary>
        private static bool IsStarted { get; set; }

        public bool GetStarted()
        {
            return IsStarted;
        }

        public void StartUp()
        {
            SetCultureTask.Do();
            //because the startup method cannot returned until the data service is done
            Task.Run(() =>
            {
                try
                {
                    // Cleared first so a repeated StartUp reports not-started until this run
                    // finishes.
                    IsStarted = false;
                    L.LogText($@"Constructor: StartUp ({GetType().Name})");
                    // SetCultureTask.Do runs again here, on the task's own thread, after the call
                    // on the calling thread.
                    SetCultureTask.Do();
                    // The out result is discarded; only the side effects and DebugMode are used
                    // below.
                    ReadBureauConfigFileTask.Do(ReadNjRegisterKeysAndValuesTask, GetConnectionStringFromRegistryTask, out _);

                    // The message box is modal and blocks this background task until dismissed, so
                    // startup pauses and IsStarted stays false until then.
                    if (ReadBureauConfigFileTask.DebugMode)
                    {
                        System.Windows.Forms.MessageBox.Show("Debugpoint");
                    }

                    L.LogText($@"Constructor: StartUp ongoing");

                    SetUpVersionManager();

                    L.LogText($@"Constructor: StartUp end");
                    IsStarted = true;
                }
                catch (Exception e)
                {
                    // Exceptions end here, logged with their type, message and stack trace. The
                    // only outward sign of failure is IsStarted staying false.
                    L.LogText(e.ToString());
                    IsStarted = false;
                }
            });
        }

        private static void SetUpVersionManager()
        {
            // The decorated container is the one built by UnityForWKBureauOutlookAddIn.Mgr, which
            // also includes the base and data registrations.
            var container = UnityForWKBureauOutlookAddIn.Mgr.GetDecoratedContainer();

            var settingDbFacade = container.Resolve<Cyvevia.Bureau.Data.Services.DbFacades.ISettingDbFacade>();

            // Each call creates a new VersionManagerService, and no reference to it is kept after
            // Init.
            var versionManagerService = new VersionManagerService();
            versionManagerService.Init(settingDbFacade, false, false, false);
        }

        /// <summary>
        /// Resolved from UnityForBureauBase on first access and reused afterwards; the registry
        /// task uses the same manager, and the connection-string task uses UnityForData.
        /// </summary>
        private IReadBureauConfigFileTask ReadBureauConfigFileTask => readBureauConfigFileTask ?? (readBureauConfigFileTask = UnityForBureauBase.Mgr.Resolve<IReadBureauConfigFileTask>());
        private IReadWkRegisterKeysAndValuesTask ReadNjRegisterKeysAndValuesTask => readNjRegisterKeysAndValuesTask ?? (readNjRegisterKeysAndValuesTask = UnityForBureauBase.Mgr.Resolve<IReadWkRegisterKeysAndValuesTask>());
        private IGetConnectionStringFromRegistryTask GetConnectionStringFromRegistryTask => getConnectionStringFromRegistryTask ?? (getConnectionStringFromRegistryTask = UnityForData.Mgr.Resolve<IGetConnectionStringFromRegistryTask>());
    }
}
