/*
 * Migrates OPC client configs matched by title, tying each to its server through ServerId both as
 * parent and as a dependency required on both sides.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class OpcClientConfigMigration : ResourceMigration<OpcClientConfig>
    {
        static OpcClientConfigMigration()
        {
            RegisterParent(x => x.ServerId, typeof(IResource));

            RegisterDependency(x => x.ServerId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }

        public OpcClientConfigMigration(OpcClientConfig source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
