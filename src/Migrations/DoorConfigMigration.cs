/*
 * Migrates DoorConfig objects as resources, keeping every inherited behavior including merge
 * target lookup.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class DoorConfigMigration : ResourceMigration<DoorConfig>
    {
        public DoorConfigMigration(DoorConfig source)
            : base(source)
        {

        }
    }
}
