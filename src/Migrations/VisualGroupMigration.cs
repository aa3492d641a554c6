/*
 * Migrates a visual group resource; a non-null result from GetMergeTargetByTitle lets it be merged
 * instead of added.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class VisualGroupMigration : ResourceMigration<VisualGroup>
    {
        public VisualGroupMigration(VisualGroup source) : base(source)
        {
        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
