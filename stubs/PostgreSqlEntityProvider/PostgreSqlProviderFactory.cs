// Stand-in for an Entity Framework 4 provider for PostgreSQL, which no served package offers: this factory
// hands connections, commands and parameters on to Npgsql and gives Entity Framework its
// PostgreSqlProviderServices. Its static constructor also serves the schema XSDs that Debian's
// System.Data.Entity lacks, from EntityFramework.dll.
namespace PostgreSqlEntityProvider
{
    using System;
    using System.Data.Common;
    using System.Reflection;
    using Npgsql;

    public sealed class PostgreSqlProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly PostgreSqlProviderFactory Instance = new PostgreSqlProviderFactory();

        static PostgreSqlProviderFactory()
        {
            AppDomain.CurrentDomain.ResourceResolve += ServeSchemas;
        }

        public override DbCommand CreateCommand()
        {
            return NpgsqlFactory.Instance.CreateCommand();
        }

        public override DbConnection CreateConnection()
        {
            return NpgsqlFactory.Instance.CreateConnection();
        }

        public override DbParameter CreateParameter()
        {
            return NpgsqlFactory.Instance.CreateParameter();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(System.Data.Common.DbProviderServices) ? PostgreSqlProviderServices.Instance : null;
        }

        /// <summary>
        /// EntityFramework 6.4.4 embeds the same System.Data.Resources.*.xsd under the same names.
        /// </summary>
        private static Assembly ServeSchemas(object sender, ResolveEventArgs args)
        {
            if (!args.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal))
            {
                return null;
            }
            Assembly entityFramework = Assembly.Load("EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
            return entityFramework.GetManifestResourceInfo(args.Name) == null ? null : entityFramework;
        }
    }
}
