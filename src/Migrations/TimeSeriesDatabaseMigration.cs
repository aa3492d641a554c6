/*
 * Migrates a time-series database resource; its static constructor registers no parent or
 * dependencies.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class TimeSeriesDatabaseMigration : ResourceMigration<TimeSeriesDatabase>
    {
        static TimeSeriesDatabaseMigration()
        {
        }

        public TimeSeriesDatabaseMigration(TimeSeriesDatabase source)
            : base(source)
        {
        }
    }
}
