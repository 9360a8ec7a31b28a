// Stand-in for the bureau application's start-up tasks (Cyvevia.Bureau.Base.Tasks): the registry
// values under HKEY_CURRENT_USER\Software\WKBureau and the bureau config file they point at.
using System.Collections.Generic;
using System.Xml.Linq;
using Cyvevia.Bureau.Data;
using Cyvevia.Bureau.Data.Tasks.Registry;

namespace Cyvevia.Bureau.Base.Tasks
{
    public interface IReadWkRegisterKeysAndValuesTask
    {
        IDictionary<string, object> Do();
    }

    public class ReadWkRegisterKeysAndValuesTask : IReadWkRegisterKeysAndValuesTask
    {
        public IDictionary<string, object> Do()
        {
            return GetConnectionStringFromRegistryTask.ReadValues();
        }
    }

    public interface IReadBureauConfigFileTask
    {
        bool DebugMode { get; }
        void Do(IReadWkRegisterKeysAndValuesTask readRegisterTask, IGetConnectionStringFromRegistryTask getConnectionStringTask, out string fileName);
    }

    public class ReadBureauConfigFileTask : IReadBureauConfigFileTask
    {
        public bool DebugMode { get; private set; }

        /// <summary>
        /// Reads the config file named by the registry value ConfigFile, and hands the registry's
        /// connection string to the data layer. A missing key, value or file throws.
        /// </summary>
        public void Do(IReadWkRegisterKeysAndValuesTask readRegisterTask, IGetConnectionStringFromRegistryTask getConnectionStringTask, out string fileName)
        {
            fileName = (string)readRegisterTask.Do()["ConfigFile"];
            var config = XDocument.Load(fileName);
            DebugMode = (bool?)config.Root.Element("DebugMode") ?? false;
            DataConnection.ConnectionString = getConnectionStringTask.Do();
        }
    }
}
