/*
 * Migrates recording configurations, merging by title; the recording profile and schedule
 * references are mandatory only on the target side.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class RecordingConfigMigration : ResourceMigration<RecordingConfig>
    {
        static RecordingConfigMigration()
        {
            // Arguments: source not mandatory, target mandatory.
            RegisterDependency(x => x.RecordingProfileId, typeof(IResource), false, true);
            RegisterDependency(x => x.ScheduleId, typeof(IResource), false, true);
        }

        public RecordingConfigMigration(RecordingConfig source) : base(source) { }

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }
    }
}
