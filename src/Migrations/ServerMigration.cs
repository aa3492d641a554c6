/*
 * Migrates a server and merges it only into the server that the context's TargetServerMap assigns
 * to the source id; titles are not matched.
 */
using CentralServer;
using Garvanex.Data;
using Garvanex.Infrastructure.Utililities;
using Garvanex.Infrastructure.Validation;
using Garvanex.Infrastructure.Validation.Generic;
using Garvanex.Migration.Properties;

namespace Garvanex.Migration.Migrations
{
    public class ServerMigration : ResourceMigration<Server>
    {
        private static readonly Validator<ServerMigration> ServerMigrationValidator = new Validator<ServerMigration>();

        static ServerMigration()
        {
            // Warns whenever the action is anything other than Merge.
            ServerMigrationValidator.AddRule(
                    x => x.MigrationAction,
                    x=>x.MigrationAction == MigrationAction.Merge,
                    x=> Resources.MigrationObjectServer_NoMergeTarget,
                    ValidationSeverity.Warning);
        }

        public ServerMigration(Server source) : base(source, ServerMigrationValidator) { }

        protected override ICSObject GetMergeTarget()
        {
            // A missing key leaves id at 0, which gives no merge target.
            Context.TargetServerMap.TryGetValue(Source.Id, out var id);
            return id != 0 ? (Server)Context.ServerData[typeof(Server)][id] : null;
        }
    }
}
