/*
 * Runs start-up end to end. It points the registry at a temp config file and at the database, and
 * seeds a general IsMyOfficesActive setting. It then raises Startup twice through ThisAddIn: first
 * with the file absent, expecting no start, then with the file written, expecting a start with the
 * setting loaded. Both waits poll the service resolved here, so the test relies on start-up
 * reaching that same instance.
 */
using System;
using System.IO;
using System.Threading;
using Cyvevia.Bureau.Modules.VersionManagerModule.Source.Services.Impl;
using Microsoft.Win32;
using Npgsql;
using WKBureauOutlookAddIn.Service;
using Xunit;

namespace WKBureauOutlookAddIn.Tests
{
    public class StartUpTests
    {
        // The database that the README's setup command creates.
        private const string ConnectionString = "Host=localhost;Database=wkbureau;Username=wkbureau;Password=wkbureau";

        [Fact]
        public void StartUpReadsRegistryConfigFileAndSettingsOrStaysNotStarted()
        {
            // A fresh GUID name that is not yet created, so the first start-up cannot find the
            // file.
            var configFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\WKBureau", "ConfigFile", configFile);
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\WKBureau", "ConnectionString", ConnectionString);
            // Deleting every row of that name before inserting leaves exactly one general row
            // (OfficeFk NULL) on each run.
            using (var connection = new NpgsqlConnection(ConnectionString))
            using (var command = new NpgsqlCommand("DELETE FROM Setting WHERE Name = @name; INSERT INTO Setting (OfficeFk, Name, Value) VALUES (NULL, @name, @value)", connection))
            {
                command.Parameters.AddWithValue("name", "IsMyOfficesActive");
                command.Parameters.AddWithValue("value", "True");
                connection.Open();
                command.ExecuteNonQuery();
            }
            var service = UnityForWKBureauOutlookAddIn.Mgr.Resolve<IOutlookAppService>();

            // The config file is missing: start-up fails and GetStarted stays false.
            new ThisAddIn().OnStartup();
            // SpinUntil returns false when GetStarted is still false at the five-second timeout.
            Assert.False(SpinWait.SpinUntil(service.GetStarted, TimeSpan.FromSeconds(5)));

            File.WriteAllText(configFile, "<BureauConfig><DebugMode>false</DebugMode></BureauConfig>");
            try
            {
                new ThisAddIn().OnStartup();
                Assert.True(SpinWait.SpinUntil(service.GetStarted, TimeSpan.FromSeconds(20)));
                Assert.True(BureauGeneralVersionSettings.IsMyOfficesActive);
            }
            finally
            {
                // Only the file is removed here; the registry values and the Setting row stay
                // behind.
                File.Delete(configFile);
            }
        }
    }
}
