using System.Data;
using System.Data.Common;

namespace PelneLia.DataAccess
{
    /// <summary>
    /// Makes commands and parameters from the ADO.NET provider and connection string that the calling program sets.
    /// </summary>
    public static class ProviderFactory
    {
        /// <summary>
        /// Static, so one provider and connection string are shared by every caller in the process.
        /// </summary>
        private static DbProviderFactory m_factory;
        private static string m_connectionString;

        /// <summary>
        /// Gets and sets the ADO.NET provider.
        /// </summary>
        public static DbProviderFactory Factory
        {
            get { return m_factory; }
            set { m_factory = value; }
        }

        /// <summary>
        /// Gets and sets the connection string.
        /// </summary>
        public static string ConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value; }
        }

        /// <summary>
        /// Factory must be set first; while it is null this throws NullReferenceException.
        /// </summary>
        public static IDbCommand CreateCommand()
        {
            return m_factory.CreateCommand();
        }

        /// <summary>
        /// Size is set even for fixed-size types, so callers pass a value for every type.
        /// </summary>
        public static IDbDataParameter CreateDataParameter(string name, DbType type, int size)
        {
            IDbDataParameter parameter = m_factory.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            parameter.Size = size;
            return parameter;
        }
    }
}
