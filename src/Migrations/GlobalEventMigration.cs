/*
 * Migrates a global event resource with no parent, dependencies or overrides of its own.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class GlobalEventMigration : ResourceMigration<GlobalEvent>
    {
        public GlobalEventMigration(GlobalEvent source) : base(source)
        {
        }
    }
}
