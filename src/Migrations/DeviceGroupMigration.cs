/*
 * Migrates device groups; a merge target is the first server device group whose title equals the
 * source title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class DeviceGroupMigration : ResourceMigration<DeviceGroup>
    {
        public DeviceGroupMigration(DeviceGroup source) : base(source) { }

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }
    }
}
