/*
 * Migrates SecurityPartitionConfig objects as resources; parent, dependencies and merge target
 * lookup all come from the base.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class SecurityPartitionConfigMigration : ResourceMigration<SecurityPartitionConfig>
    {
        public SecurityPartitionConfigMigration(SecurityPartitionConfig source)
            : base(source)
        {

        }
    }
}
