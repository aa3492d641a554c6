/*
 * Migrates a layout group resource; a non-null result from GetMergeTargetByTitle lets it be merged
 * instead of added.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class LayoutGroupMigration : ResourceMigration<LayoutGroup>
    {
        public LayoutGroupMigration(LayoutGroup source) : base(source)
        {
        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
