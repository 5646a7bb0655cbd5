/*
 * Describes one configured database by connection string, provider name and access mode; equality
 * uses the connection string alone.
 */
using System.Collections.Generic;

namespace VelraTro.Model
{
    public class ConnectionSetting
    {
        public static readonly IEqualityComparer<ConnectionSetting> EqualityComparer = EqualityComparer<ConnectionSetting>.Create((a, b) => a.ConnectionString == b.ConnectionString, cs => cs.ConnectionString.GetHashCode());

        public string ConnectionString { get; set; }

        /// <summary>
        /// Reads as empty when unset or set to null, so callers never get null here.
        /// </summary>
        public string ProviderName { get => field ?? string.Empty; set; }

        public DatabaseAccess Access { get; set; }
    }
}
