/*
 * Holds the connection settings that data access is configured with.
 */
using System.Collections.Generic;

namespace VelraTro.Model
{
    public class DataAccessOptions
    {
        public IEnumerable<ConnectionSetting> ConnectionSettings { get; set; }
    }
}
