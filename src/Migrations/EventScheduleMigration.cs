/*
 * Migrates an event schedule with an optional user calendar reference and no parent registered
 * here; a non-null result from GetMergeTargetByTitle lets it be merged instead of added.
 */
using CentralServer;
using Garvanex.Data;

namespace Garvanex.Migration.Migrations
{
    public class EventScheduleMigration : ResourceMigration<EventSchedule>
    {
        static EventScheduleMigration()
        {
            // dependencies
            RegisterDependency<int>(x => x.UserCalendarId, typeof (IResource)); // UserCalendar
        }

        public EventScheduleMigration(EventSchedule source)
            : base(source)
        {
        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
