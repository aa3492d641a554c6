/*
 * Migrates AccessControlConfig objects, linking each to its server through ServerId and picking an
 * existing target object by title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class AccessControlConfigMigration : ResourceMigration<AccessControlConfig>
    {
        static AccessControlConfigMigration()
        {
            // Unlike most migrations here, the parent type given for ServerId is Server rather
            // than IResource.
            RegisterParent(x => x.ServerId, typeof(Server));

            RegisterDependency(x => x.ServerId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }

        public AccessControlConfigMigration(AccessControlConfig source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
