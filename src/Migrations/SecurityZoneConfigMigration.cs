/*
 * Migrates SecurityZoneConfig objects as resources with every behavior, including merge target
 * lookup, left to the base.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class SecurityZoneConfigMigration : ResourceMigration<SecurityZoneConfig>
    {
        public SecurityZoneConfigMigration(SecurityZoneConfig source)
            : base(source)
        {

        }
    }
}
