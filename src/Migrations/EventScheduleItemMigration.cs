/*
 * Migrates a schedule item tied to a resource; the user cannot toggle it, and it is valid only
 * when that resource is present, selected and being added rather than merged.
 */
using CentralServer;
using Garvanex.Data;

namespace Garvanex.Migration.Migrations
{
    public class EventScheduleItemMigration : Migration<EventScheduleItem>
    {
        static EventScheduleItemMigration()
        {
            // parent
            RegisterParent<int>(x => x.ResourceId, typeof(IResource));

            // dependencies
            RegisterDependency<int>(x => x.ResourceId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true, predicate: m => m.MigrationAction == MigrationAction.Add); // Identity
        }

        public EventScheduleItemMigration(EventScheduleItem source)
            : base(source)
        {
            IsSelectable = false;
        }
    }
}
