/*
 * Keeps a process-wide registry from connection setting to driver object. Each Add method builds a
 * MySQL, SQLite or SQL Server connection or a MongoDB client from the setting's connection string
 * and stores it, overwriting any entry with an equal key.
 */
using VelraTro.Model;
using MongoDB.Driver;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace VelraTro.DataAccess
{
    public static class DataHandlerFactory
    {
        /// <summary>
        /// Keys compare by connection string only, so a different setting instance with the same
        /// string finds or replaces this entry.
        /// </summary>
        public static readonly Dictionary<ConnectionSetting, object> DataHandlers = new(ConnectionSetting.EqualityComparer);

        public static void AddMySqlDataHandler(ConnectionSetting cs)
        {
            DataHandlers[cs] = new MySqlConnection(cs.ConnectionString);
        }

        public static void AddSqliteDataHandler(ConnectionSetting cs)
        {
            DataHandlers[cs] = new SQLiteConnection(cs.ConnectionString);
        }

        public static void AddSqlServerDataHandler(ConnectionSetting cs)
        {
            DataHandlers[cs] = new SqlConnection(cs.ConnectionString);
        }

        public static void AddMongoDBDataHandler(ConnectionSetting cs)
        {
            DataHandlers[cs] = new MongoClient(cs.ConnectionString);
        }
    }
}
