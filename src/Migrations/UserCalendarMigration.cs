/*
 * Migrates a user calendar resource; a non-null result from GetMergeTargetByTitle lets it be
 * merged instead of added.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class UserCalendarMigration : ResourceMigration<UserCalendar>
    {
        public UserCalendarMigration(UserCalendar source) : base(source)
        {
        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
