// Stand-in for the bureau application's data layer (Cyvevia.Bureau.Data): the registry's connection
// string, the settings facade over the Setting table (Setting.sql) through Npgsql, and the entities
// that the add-in reads.
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvevia.Bureau.Base.Services.Impl;
using Cyvevia.Bureau.Data.Services.DbFacades;
using Cyvevia.Bureau.Data.Tasks.Registry;
using Npgsql;
using NpgsqlTypes;
using Unity;

namespace Cyvevia.Bureau.Data
{
    public static class UnityForData
    {
        public static UnityManager Mgr = new UnityManager(container =>
        {
            container.RegisterType<IGetConnectionStringFromRegistryTask, GetConnectionStringFromRegistryTask>();
            container.RegisterType<ISettingDbFacade, SettingDbFacade>();
        });
    }

    /// <summary>
    /// The bureau database that the data layer connects to.
    /// </summary>
    public static class DataConnection
    {
        public static string ConnectionString { get; set; }
    }
}

namespace Cyvevia.Bureau.Data.Tasks.Registry
{
    public interface IGetConnectionStringFromRegistryTask
    {
        string Do();
    }

    public class GetConnectionStringFromRegistryTask : IGetConnectionStringFromRegistryTask
    {
        public const string KeyName = @"Software\WKBureau";

        public string Do()
        {
            return (string)ReadValues()["ConnectionString"];
        }

        /// <summary>
        /// The values of HKEY_CURRENT_USER\Software\WKBureau. A missing key throws.
        /// </summary>
        public static IDictionary<string, object> ReadValues()
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KeyName))
            {
                if (key == null)
                {
                    throw new InvalidOperationException($@"The registry key HKEY_CURRENT_USER\{KeyName} is missing.");
                }
                return key.GetValueNames().ToDictionary(name => name, name => key.GetValue(name));
            }
        }
    }
}

namespace Cyvevia.Bureau.Data.Services.DbFacades
{
    public interface ISettingDbFacade
    {
        string Get(int? officeId, string key);
    }

    public class SettingDbFacade : ISettingDbFacade
    {
        /// <summary>
        /// The value of the setting for the office, or the general one where officeId is null; null
        /// where there is none.
        /// </summary>
        public string Get(int? officeId, string key)
        {
            using (var connection = new NpgsqlConnection(DataConnection.ConnectionString))
            using (var command = new NpgsqlCommand("SELECT Value FROM Setting WHERE Name = @name AND OfficeFk IS NOT DISTINCT FROM @officeId", connection))
            {
                command.Parameters.AddWithValue("name", key);
                command.Parameters.Add(new NpgsqlParameter("officeId", NpgsqlDbType.Integer) { Value = (object)officeId ?? DBNull.Value });
                connection.Open();
                return command.ExecuteScalar() as string;
            }
        }
    }
}

namespace Cyvevia.Bureau.Data.Constants
{
    public static class SettingKeys
    {
        public const string IsMailHandlerActive = "IsMailHandlerActive";
        public const string IsMyOfficesActive = "IsMyOfficesActive";
    }
}

namespace Cyvevia.Bureau.Data.Entities.Impl
{
    public class Person
    {
        public int Id { get; set; }
        public int? OfficeFk { get; set; }
        public string ClientFullName { get; set; }
        public string Ssn { get; set; }
        public string Email { get; set; }
        public string Email2 { get; set; }
        public string EmailInvoice { get; set; }
    }

    /// <summary>
    /// A client as listed for selection. Two with one Id are the same client.
    /// </summary>
    public class SlimPerson
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string SSN { get; set; }
        public string Email { get; set; }
        public string Email2 { get; set; }
        public string EmailInvoice { get; set; }

        public override bool Equals(object obj)
        {
            return obj is SlimPerson other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
