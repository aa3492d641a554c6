/*
 * Migrates video walls using only the shared resource behavior, with no merge lookup added.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class VideoWallMigration : ResourceMigration<VideoWall>
    {
        public VideoWallMigration(VideoWall source) : base(source) { }
    }
}
