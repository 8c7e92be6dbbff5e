// Part of the PostgreSQL provider stand-in: the provider services (one NpgsqlCommand per command tree) and the
// provider manifest with the store types that DevelopmentDB.ssdl uses.
namespace PostgreSqlEntityProvider
{
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.Common.CommandTrees;
    using System.Data.Metadata.Edm;
    using System.IO;
    using System.Linq;
    using System.Xml;

    public sealed class PostgreSqlProviderServices : DbProviderServices
    {
        public static readonly PostgreSqlProviderServices Instance = new PostgreSqlProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return CreateCommandDefinition(SqlGenerator.Generate(commandTree));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The token is fixed, not read from the connection as SqlClient does from the server's
            // version.
            return "PostgreSQL";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new PostgreSqlProviderManifest();
        }
    }

    internal sealed class PostgreSqlProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// The store type of each primitive kind; the store types' names are PostgreSQL's.
        /// </summary>
        internal static readonly Dictionary<PrimitiveTypeKind, string> StoreTypes = new Dictionary<PrimitiveTypeKind, string>
        {
            { PrimitiveTypeKind.Boolean, "bool" }, { PrimitiveTypeKind.Int16, "int2" }, { PrimitiveTypeKind.Int32, "int4" },
            { PrimitiveTypeKind.Int64, "int8" }, { PrimitiveTypeKind.Decimal, "numeric" }, { PrimitiveTypeKind.Double, "float8" },
            { PrimitiveTypeKind.String, "text" }, { PrimitiveTypeKind.DateTime, "timestamp" }
        };

        private const string Manifest =
            "<ProviderManifest Namespace=\"PostgreSQL\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>" +
            "<Type Name=\"bool\" PrimitiveTypeKind=\"Boolean\" /><Type Name=\"int2\" PrimitiveTypeKind=\"Int16\" />" +
            "<Type Name=\"int4\" PrimitiveTypeKind=\"Int32\" /><Type Name=\"int8\" PrimitiveTypeKind=\"Int64\" />" +
            "<Type Name=\"float8\" PrimitiveTypeKind=\"Double\" />" +
            "<Type Name=\"numeric\" PrimitiveTypeKind=\"Decimal\"><FacetDescriptions>" +
            "<Precision Minimum=\"1\" Maximum=\"38\" DefaultValue=\"19\" Constant=\"false\" />" +
            "<Scale Minimum=\"0\" Maximum=\"38\" DefaultValue=\"4\" Constant=\"false\" /></FacetDescriptions></Type>" +
            "<Type Name=\"text\" PrimitiveTypeKind=\"String\"><FacetDescriptions>" +
            "<MaxLength Minimum=\"1\" Maximum=\"1073741823\" DefaultValue=\"1073741823\" Constant=\"false\" /><Unicode DefaultValue=\"true\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"timestamp\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions>" +
            "<Precision Minimum=\"0\" Maximum=\"6\" DefaultValue=\"6\" Constant=\"false\" /></FacetDescriptions></Type>" +
            "</Types></ProviderManifest>";

        public PostgreSqlProviderManifest()
            : base(XmlReader.Create(new StringReader(Manifest)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            // The EDM type's length, precision and scale are dropped, where SqlClient keeps them,
            // and a kind missing from StoreTypes, such as Guid, throws KeyNotFoundException.
            string name = StoreTypes[((PrimitiveType)edmType.EdmType).PrimitiveTypeKind];
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[name]);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // No store schema definition or mapping is returned, where SqlClient supplies both as
            // XML.
            return null;
        }
    }
}
