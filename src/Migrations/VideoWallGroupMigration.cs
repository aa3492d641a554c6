/*
 * Migrates video wall groups; a merge target is the first server group whose title equals the
 * source title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class VideoWallGroupMigration : ResourceMigration<VideoWallGroup>
    {
        public VideoWallGroupMigration(VideoWallGroup source) : base(source) { }

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }
    }
}
