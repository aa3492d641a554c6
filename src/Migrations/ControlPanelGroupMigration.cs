/*
 * Migrates ControlPanelGroup objects as plain resources; the only behavior added to the base is
 * that the merge target is found by title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class ControlPanelGroupMigration : ResourceMigration<ControlPanelGroup>
    {
        public ControlPanelGroupMigration(ControlPanelGroup source)
            : base(source)
        {

        }
        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
