/*
 * Migrates ReportConfig objects as resources, relying entirely on inherited behavior, merge target
 * lookup included.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class ReportConfigMigration : ResourceMigration<ReportConfig>
    {
        public ReportConfigMigration(ReportConfig source)
            : base(source)
        {

        }
    }
}
