/*
 * Migrates a map item tied to a resource, which must be present, selected and being added. Its two
 * linked-resource references are optional, so an unresolved one is zeroed without making the item
 * invalid. The user cannot toggle it.
 */
using CentralServer;
using Garvanex.Data;

namespace Garvanex.Migration.Migrations
{
    public class MapItemMigration : Migration<MapItem>
    {
        static MapItemMigration()
        {
            // parent
            RegisterParent<int>(x => x.ResourceId, typeof(IResource));

            // dependencies
            RegisterDependency<int>(x => x.ResourceId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true, predicate: m => m.MigrationAction == MigrationAction.Add); // Identity
            RegisterDependency<int>(x => x.LinkedResourceId, typeof(IResource), isTargetMandatory: false); // LinkedResource
            RegisterDependency<int>(x => x.LinkedResourceId2, typeof(IResource), isTargetMandatory: false); // LinkedResource
        }

        public MapItemMigration(MapItem source)
            : base(source)
        {
            IsSelectable = false;
        }
    }
}
