/*
 * Migrates ClientUnit objects as resources with no parent or dependency registrations, choosing
 * the merge target by title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class ClientUnitMigration : ResourceMigration<ClientUnit>
    {
        public ClientUnitMigration(ClientUnit source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
