/*
 * Migrates a VcaCounter resource under its parent resource; the parent id must be non-zero and
 * resolve to a selected migration for the counter to be valid.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class VcaCounterMigration : ResourceMigration<VcaCounter>
    {
        static VcaCounterMigration()
        {
            // parent
            RegisterParent<int>(x => x.ParentId, typeof(IResource));

            // dependencies
            RegisterDependency<int>(x => x.ParentId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }

        public VcaCounterMigration(VcaCounter source)
            : base(source)
        {
        }
    }
}
