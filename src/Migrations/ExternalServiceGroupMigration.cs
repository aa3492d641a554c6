/*
 * Migrates external service groups as resources with no registered links, choosing the merge
 * target by title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class ExternalServiceGroupMigration : ResourceMigration<ExternalServiceGroup>
    {
        public ExternalServiceGroupMigration(ExternalServiceGroup source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
