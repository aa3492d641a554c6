/*
 * Migrates quick access items, which are tied to a resource through ResourceId and made visible on
 * construction. Their display text borrows the text of the owning resource's migration, followed
 * by QuickAccessId.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class QuickAccessItemMigration : Migration<QuickAccessItem>
    {
        static QuickAccessItemMigration()
        {
            RegisterParent(x => x.ResourceId, typeof(IResource));

            RegisterDependency(x => x.ResourceId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }

        public QuickAccessItemMigration(QuickAccessItem source)
            : base(source)
        {
            IsVisible = true;
        }

        public override string GetSourceText()
        {
            // When no migration for ResourceId is in the map, resource stays null and the text is
            // just a space followed by QuickAccessId.
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.ResourceId, out var resource);
            return $"{resource?.GetSourceText()} {Source.QuickAccessId}";
        }

        public override string GetTargetText()
        {
            Context.MigrationData.MigrationResourceMap.TryGetValue(Source.ResourceId, out var resource);
            return $"{resource?.GetTargetText()} {Source.QuickAccessId}";
        }
    }
}
