/*
 * Migrates a map group resource; a non-null result from GetMergeTargetByTitle lets it be merged
 * instead of added.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class MapGroupMigration : ResourceMigration<MapGroup>
    {
        public MapGroupMigration(MapGroup source) : base(source)
        {
        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
