/*
 * Migrates a layout resource with no registrations or overrides of its own.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class LayoutMigration : ResourceMigration<Layout>
    {
        public LayoutMigration(Layout source) : base(source)
        {
        }
    }
}
