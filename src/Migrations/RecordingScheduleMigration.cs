/*
 * Migrates recording schedules, merging by title; the user calendar reference is mandatory only
 * for the target.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class RecordingScheduleMigration : ResourceMigration<RecordingSchedule>
    {
        static RecordingScheduleMigration()
        {
            RegisterDependency(x => x.UserCalendarId, typeof(IResource), false, true);
        }

        public RecordingScheduleMigration(RecordingSchedule source) : base(source) { }

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }
    }
}
