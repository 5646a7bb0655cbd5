/*
 * Reads database connection settings from configuration, registers a data handler with
 * DataHandlerFactory for each usable setting according to its provider, and publishes the whole
 * setting list through DataAccessOptions. Settings from the DatabaseServer section and from the
 * configuration root are merged before filtering.
 */
using VelraTro.DataAccess;
using VelraTro.Model;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection ConfigureDataAccess(
            this IServiceCollection services,
            IConfiguration configuration
        )
        {
            // Either source may be absent, so each falls back to empty; entries without a
            // connection string are dropped and duplicates removed by the setting's comparer. The
            // query is deferred, so each loop below binds and filters it again.
            IEnumerable<ConnectionSetting> connectionSettings = new[] { configuration }.SelectMany(c => (c.GetSection("DatabaseServer").Get<IEnumerable<ConnectionSetting>>() ?? Enumerable.Empty<ConnectionSetting>())
                .Concat(c.Get<IEnumerable<ConnectionSetting>>() ?? Enumerable.Empty<ConnectionSetting>()))
                .Where(cs => cs != null && !string.IsNullOrWhiteSpace(cs.ConnectionString))
                .Distinct(ConnectionSetting.EqualityComparer);

            // Provider names match case-insensitively; ReadOnly settings get no handler, nor does
            // a provider none of the four loops names.
            foreach (var cs in connectionSettings.Where(cs => cs.ProviderName.Equals("MySql.Data.MySqlClient", StringComparison.OrdinalIgnoreCase) && cs.Access != DatabaseAccess.ReadOnly && cs.ConnectionString.HasVal()))
            {
                DataHandlerFactory.AddMySqlDataHandler(cs);
            }

            foreach (var cs in connectionSettings.Where(cs => cs.ProviderName.Equals("System.Data.Sqlite", StringComparison.OrdinalIgnoreCase) && cs.Access != DatabaseAccess.ReadOnly && cs.ConnectionString.HasVal()))
            {
                DataHandlerFactory.AddSqliteDataHandler(cs);
            }

            foreach (var cs in connectionSettings.Where(cs => cs.ProviderName.Equals("System.Data.SqlClient", StringComparison.OrdinalIgnoreCase) && cs.Access != DatabaseAccess.ReadOnly && cs.ConnectionString.HasVal()))
            {
                DataHandlerFactory.AddSqlServerDataHandler(cs);
            }

            foreach (var cs in connectionSettings.Where(cs => cs.ProviderName.Equals("MongoDB.Driver.MongoClient", StringComparison.OrdinalIgnoreCase) && cs.Access != DatabaseAccess.ReadOnly && cs.ConnectionString.HasVal()))
            {
                DataHandlerFactory.AddMongoDBDataHandler(cs);
            }

            return services.AddOptions().Configure<DataAccessOptions>(options =>
            {
                // ReadOnly settings stay in this list even though no handler was added for them.
                options.ConnectionSettings = connectionSettings;
            });
        }
    }
}
