/*
 * Migrates external services matched by title, registering ParentId as both the parent link and a
 * dependency that is mandatory only on the target side.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class ExternalServiceMigration : ResourceMigration<ExternalService>
    {
        static ExternalServiceMigration()
        {
            RegisterParent(x => x.ParentId, typeof(IResource));

            RegisterDependency(x => x.ParentId, typeof(IResource), isSourceMandatory: false, isTargetMandatory: true);
        }

        public ExternalServiceMigration(ExternalService source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
