/*
 * Migrates recording profiles; a merge target is the first server recording profile with the same
 * title as the source.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class RecordingProfileMigration : ResourceMigration<RecordingProfile>
    {
        public RecordingProfileMigration(RecordingProfile source) : base(source) { }

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }
    }
}
