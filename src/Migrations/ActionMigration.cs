/*
 * Migrates an action resource linked under its TargetId parent that depends on its TargetId and
 * ResourceParameterId resources; system actions can be merged into GetServerResource's result.
 */
using CentralServer;
using Garvanex.Data;

namespace Garvanex.Migration.Migrations
{
    public class ActionMigration : ResourceMigration<CentralServer.Action>
    {
        static ActionMigration()
        {
            // parent
            RegisterParent<int>(x => x.TargetId, typeof(IResource));

            // dependencies
            RegisterDependency<int>(x => x.TargetId, typeof(IResource));
            RegisterDependency<int>(x => x.ResourceParameterId, typeof(IResource));
        }

        public ActionMigration(CentralServer.Action source)
            : base(source)
        {
        }

        protected override ICSObject GetMergeTarget()
        {
            return Source.IsSystemObject ? GetServerResource() : null;
        }
    }
}
