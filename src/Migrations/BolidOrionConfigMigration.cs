/*
 * Migrates BolidOrionConfig objects as resources with no registered parent or dependencies,
 * matching an existing target object by its title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class BolidOrionConfigMigration : ResourceMigration<BolidOrionConfig>
    {
        public BolidOrionConfigMigration(BolidOrionConfig source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
