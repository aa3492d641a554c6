/*
 * Migrates a layout template resource with no registrations or overrides of its own.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class LayoutTemplateMigration : ResourceMigration<LayoutTemplate>
    {
        public LayoutTemplateMigration(LayoutTemplate source) : base(source)
        {
        }
    }
}
