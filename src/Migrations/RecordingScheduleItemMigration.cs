/*
 * Migrates a schedule item that belongs to a resource; the item cannot be selected by itself.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class RecordingScheduleItemMigration : Migration<RecordingScheduleItem>
    {
        static RecordingScheduleItemMigration()
        {
            RegisterParent(x => x.ResourceId, typeof(IResource));
            // The predicate limits this resource dependency to migrations whose action is Add.
            RegisterDependency(x => x.ResourceId, typeof(IResource), true, true, m => m.MigrationAction == MigrationAction.Add);
            RegisterDependency(x => x.RecordingProfileResourceId, typeof(IResource), false, true);
        }

        public RecordingScheduleItemMigration(RecordingScheduleItem source) : base(source) { IsSelectable = false; }
    }
}
