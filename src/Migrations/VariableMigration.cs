/*
 * Migrates a variable resource under its parent resource; the parent id must be non-zero and
 * resolve to a selected migration for the variable to be valid.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class VariableMigration : ResourceMigration<Variable>
    {
        static VariableMigration()
        {
            // parent
            RegisterParent<int>(x => x.ParentId, typeof(IResource));

            // dependencies
            RegisterDependency<int>(x => x.ParentId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }

        public VariableMigration(Variable source)
            : base(source)
        {
        }
    }
}
