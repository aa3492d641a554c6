/*
 * Migrates SecurityOutputConfig objects as resources, with no registrations or overrides beyond
 * the constructor.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class SecurityOutputConfigMigration : ResourceMigration<SecurityOutputConfig>
    {
        public SecurityOutputConfigMigration(SecurityOutputConfig source)
            : base(source)
        {

        }
    }
}
