/*
 * Migrates channel groups; a merge target is the first server channel group whose title equals the
 * source title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class ChannelGroupMigration : ResourceMigration<DeviceChannelGroup>
    {
        public ChannelGroupMigration(DeviceChannelGroup source) : base(source) { }

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }
    }
}
