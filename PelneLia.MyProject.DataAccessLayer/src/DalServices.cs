/*
 * Opens a new connection for each command from the provider and connection string set on
 * ProviderFactory, and gives the open reader to a caller's converter. Reader and connection are
 * disposed before the result returns. ExecuteScalar uses ExecuteReader to read a single value.
 */
using System;
using System.Data;

namespace PelneLia.DataAccess
{
    /// <summary>
    /// Runs commands on a connection opened from ProviderFactory, closing it afterwards.
    /// </summary>
    public static class DalServices
    {
        public static T ExecuteReader<T>(IDbCommand command, Converter<IDataReader, T> handler)
        {
            using (IDbConnection connection = ProviderFactory.Factory.CreateConnection())
            {
                connection.ConnectionString = ProviderFactory.ConnectionString;
                command.Connection = connection;
                connection.Open();
                using (IDataReader reader = command.ExecuteReader())
                {
                    // The handler must finish all its reading here, because the reader and then
                    // the connection are disposed as soon as it returns.
                    return handler(reader);
                }
            }
        }

        public static T ExecuteScalar<T>(IDbCommand command)
        {
            return ExecuteReader<T>(command, delegate(IDataReader reader)
            {
                // Returns default(T) when there is no row or the first column is DBNull; otherwise
                // Convert.ChangeType converts the value, e.g. an Int64 2 becomes int 2.
                return reader.Read() && !reader.IsDBNull(0) ? (T)Convert.ChangeType(reader[0], typeof(T)) : default(T);
            });
        }
    }
}
