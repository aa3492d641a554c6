/*
 * Migrates a map resource with no registrations or overrides of its own.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class MapMigration : ResourceMigration<Map>
    {
        public MapMigration(Map source) : base(source)
        {
        }
    }
}
