// Stand-in for MySql.Data.EntityFramework (the EF6 provider), holding only what this project needs.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;

namespace MySqlConnector.EntityFramework
{
    /// <summary>
    /// Entity Framework 6 provider services for MySqlConnector (invariant name "MySqlConnector"),
    /// registered from the application configuration. Turns command trees into MySqlCommands.
    /// Creating, checking or deleting databases is left to the base class, which refuses it.
    /// </summary>
    public sealed class MySqlProviderServices : DbProviderServices
    {
        public static readonly MySqlProviderServices Instance = new MySqlProviderServices();

        private static readonly MySqlProviderManifest Manifest = new MySqlProviderManifest();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            if (commandTree == null) throw new ArgumentNullException(nameof(commandTree));
            return CreateCommandDefinition(MySqlSqlGenerator.CreateCommand(commandTree));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection) => MySqlProviderManifest.Token;

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => Manifest;

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            parameter.Value = value ?? DBNull.Value;
        }
    }
}
