// Stand-in for the bureau application's version manager and person search settings
// (Cyvevia.Bureau.Modules.VersionManagerModule, Cyvevia.Bureau.Controls.Providers).
using Cyvevia.Bureau.Data.Constants;
using Cyvevia.Bureau.Data.Services.DbFacades;

namespace Cyvevia.Bureau.Modules.VersionManagerModule.Source.Services.Impl
{
    public static class BureauGeneralVersionSettings
    {
        public static bool IsMyOfficesActive { get; set; }
    }

    public class VersionManagerService
    {
        /// <summary>
        /// Loads the general version settings. The stand-in takes the caller's flags and uses none.
        /// </summary>
        public void Init(ISettingDbFacade settingDbFacade, params bool[] flags)
        {
            BureauGeneralVersionSettings.IsMyOfficesActive = settingDbFacade.Get(null, SettingKeys.IsMyOfficesActive) == bool.TrueString;
        }
    }
}

namespace Cyvevia.Bureau.Controls.Providers
{
    public static class PersonSearchSettings
    {
        public static bool IsMultiOfficesActivated { get; set; }
        public static int LoggedInUserId { get; set; }
    }
}
