/*
 * Checks ConfigureDataAccess end to end: builds in-memory configuration, registers it on a fresh
 * service collection, then inspects the resolved DataAccessOptions and the static
 * DataHandlerFactory registry, whose entries outlive this test.
 */
using VelraTro.DataAccess;
using VelraTro.Model;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace VelraTro.Tests
{
    public class ServiceCollectionExtensionsTests
    {
        [Fact]
        public void ConfigureDataAccessListsSettingsAndRegistersHandlers()
        {
            // Mixes an indexed DatabaseServer:0 section with top-level sections a to g; a repeats
            // the first connection string, f has a null provider and g a whitespace-only string.
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["DatabaseServer:0:ConnectionString"] = "r",
                ["DatabaseServer:0:ProviderName"] = "System.Data.Sqlite",
                ["DatabaseServer:0:Access"] = "ReadOnly",
                ["a:ConnectionString"] = "r",
                ["b:ConnectionString"] = "Server=m",
                ["b:ProviderName"] = "MySql.Data.MySqlClient",
                ["c:ConnectionString"] = "Data Source=w",
                ["c:ProviderName"] = "system.data.sqlite",
                ["d:ConnectionString"] = "Server=s",
                ["d:ProviderName"] = "System.Data.SqlClient",
                ["e:ConnectionString"] = "mongodb://o",
                ["e:ProviderName"] = "MongoDB.Driver.MongoClient",
                ["f:ConnectionString"] = "x",
                ["f:ProviderName"] = null,
                ["g:ConnectionString"] = " "
            }).Build();

            // Value is read once here; the later assertion reuses this same instance.
            var options = new ServiceCollection().ConfigureDataAccess(configuration).BuildServiceProvider().GetService<IOptions<DataAccessOptions>>().Value;

            // Expects six settings in this order; the lookup matches by connection string through
            // the registry's comparer, and a setting without a handler yields an empty name after
            // the space, as for the ReadOnly first entry despite its SQLite provider name.
            Assert.Equal(new[]
            {
                "ReadOnly ",
                "ReadWrite MySqlConnection",
                "ReadWrite SQLiteConnection",
                "ReadWrite SqlConnection",
                "ReadWrite MongoClient",
                "ReadWrite "
            }, options.ConnectionSettings.Select(cs => $"{cs.Access} {DataHandlerFactory.DataHandlers.GetValueOrDefault(cs)?.GetType().Name}"));

            // A key added after options were resolved must still show up, so ConnectionSettings is
            // expected to read configuration live rather than hold a snapshot.
            configuration["h:ConnectionString"] = "n";
            Assert.Contains(options.ConnectionSettings, cs => cs.ConnectionString == "n");
        }
    }
}
