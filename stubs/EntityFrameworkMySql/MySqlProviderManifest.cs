// Stand-in for MySql.Data.EntityFramework (the EF6 provider), holding only what this project needs.
using System;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Xml;

namespace MySqlConnector.EntityFramework
{
    /// <summary>
    /// Store types of the model's SSDL (ProviderManifestToken "MariaDB") and their EDM mappings.
    /// </summary>
    internal sealed class MySqlProviderManifest : DbXmlEnabledProviderManifest
    {
        internal const string Token = "MariaDB";

        private const string Xml = @"<?xml version='1.0' encoding='utf-8'?>
<ProviderManifest Namespace='MySql' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'>
  <Types>
    <Type Name='bool' PrimitiveTypeKind='Boolean' />
    <Type Name='smallint' PrimitiveTypeKind='Int16' />
    <Type Name='int' PrimitiveTypeKind='Int32' />
    <Type Name='bigint' PrimitiveTypeKind='Int64' />
    <Type Name='double' PrimitiveTypeKind='Double' />
    <Type Name='decimal' PrimitiveTypeKind='Decimal'>
      <FacetDescriptions>
        <Precision Minimum='1' Maximum='65' DefaultValue='18' Constant='false' />
        <Scale Minimum='0' Maximum='30' DefaultValue='0' Constant='false' />
      </FacetDescriptions>
    </Type>
    <Type Name='varchar' PrimitiveTypeKind='String'>
      <FacetDescriptions>
        <MaxLength Minimum='1' Maximum='65535' DefaultValue='255' Constant='false' />
        <Unicode DefaultValue='true' Constant='true' />
        <FixedLength DefaultValue='false' Constant='true' />
      </FacetDescriptions>
    </Type>
    <Type Name='longtext' PrimitiveTypeKind='String'>
      <FacetDescriptions>
        <MaxLength DefaultValue='2147483647' Constant='true' />
        <Unicode DefaultValue='true' Constant='true' />
        <FixedLength DefaultValue='false' Constant='true' />
      </FacetDescriptions>
    </Type>
    <Type Name='datetime' PrimitiveTypeKind='DateTime'>
      <FacetDescriptions>
        <Precision Minimum='0' Maximum='6' DefaultValue='0' Constant='false' />
      </FacetDescriptions>
    </Type>
  </Types>
  <Functions />
</ProviderManifest>";

        public MySqlProviderManifest() : base(XmlReader.Create(new StringReader(Xml))) { }

        /// <summary>
        /// Only the eight store types declared in Xml are mapped, and any other name throws
        /// NotSupportedException here. The MySQL provider's manifest also maps types such as char,
        /// text, tinyint and blob.
        /// </summary>
        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            string name = storeType.EdmType.Name.ToLowerInvariant();
            var edm = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            switch (name)
            {
                case "varchar":
                    int? length = Facet(storeType, MaxLengthFacetName) as int?;
                    return length.HasValue
                        ? TypeUsage.CreateStringTypeUsage(edm, true, false, length.Value)
                        : TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "longtext":
                    return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "decimal":
                    return TypeUsage.CreateDecimalTypeUsage(edm, Facet(storeType, PrecisionFacetName) as byte? ?? 18, Facet(storeType, ScaleFacetName) as byte? ?? 0);
                case "datetime":
                    return TypeUsage.CreateDateTimeTypeUsage(edm, Facet(storeType, PrecisionFacetName) as byte?);
                case "bool": case "smallint": case "int": case "bigint": case "double":
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
            throw new NotSupportedException("Store type '" + name + "' is not supported by the MySqlConnector provider.");
        }

        /// <summary>
        /// Only Boolean, Int16, Int32, Int64, Double, Decimal, DateTime and String get a store
        /// type. Byte, Binary, Guid and Time throw NotSupportedException here, though the MySQL
        /// provider maps them.
        /// </summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            PrimitiveType Store(string name) => StoreTypeNameToStorePrimitiveType[name];
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return TypeUsage.CreateDefaultTypeUsage(Store("bool"));
                case PrimitiveTypeKind.Int16: return TypeUsage.CreateDefaultTypeUsage(Store("smallint"));
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(Store("int"));
                case PrimitiveTypeKind.Int64: return TypeUsage.CreateDefaultTypeUsage(Store("bigint"));
                case PrimitiveTypeKind.Double: return TypeUsage.CreateDefaultTypeUsage(Store("double"));
                case PrimitiveTypeKind.Decimal:
                    return TypeUsage.CreateDecimalTypeUsage(Store("decimal"), Facet(edmType, PrecisionFacetName) as byte? ?? 18, Facet(edmType, ScaleFacetName) as byte? ?? 0);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(Store("datetime"), Facet(edmType, PrecisionFacetName) as byte?);
                case PrimitiveTypeKind.String:
                    int? length = Facet(edmType, MaxLengthFacetName) as int?;
                    return length.HasValue && length.Value <= 65535
                        ? TypeUsage.CreateStringTypeUsage(Store("varchar"), true, false, length.Value)
                        : TypeUsage.CreateStringTypeUsage(Store("longtext"), true, false);
            }
            throw new NotSupportedException("EDM type '" + kind + "' has no store type in the MySqlConnector provider.");
        }

        // The store schema definition and mapping serve the designer only.
        protected override XmlReader GetDbInformation(string informationType)
            => throw new NotSupportedException("Provider information '" + informationType + "' is not available from the MySqlConnector provider.");

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = '~';
            return true;
        }

        public override string EscapeLikeArgument(string argument)
            => argument.Replace("~", "~~").Replace("%", "~%").Replace("_", "~_");

        private static object Facet(TypeUsage type, string name)
            => type.Facets.TryGetValue(name, false, out Facet facet) && facet.Value != null && !facet.IsUnbounded ? facet.Value : null;
    }
}
