/*
 * Migrates binary data tied to a resource; the user cannot toggle it, and it is valid only while
 * that resource is present, selected and set to Add rather than Merge.
 */
using CentralServer;
using Garvanex.Data;

namespace Garvanex.Migration.Migrations
{
    public class BinaryDataMigration : Migration<BinaryData>
    {
        static BinaryDataMigration()
        {
            // parent
            RegisterParent<int>(x => x.ResourceId, typeof(IResource));

            // dependencies
            RegisterDependency<int>(x => x.ResourceId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true, predicate: m => m.MigrationAction == MigrationAction.Add); // Identity
        }

        public BinaryDataMigration(BinaryData source)
            : base(source)
        {
            IsSelectable = false;
        }
    }
}
