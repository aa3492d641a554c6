/*
 * Detail pane for one device group migration; it adds nothing to its generic base.
 */
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views.DeviceGroups
{
    public class DeviceGroupDetailViewModel : MigrationDetailViewModel<DeviceGroupMigration>
    {
        public DeviceGroupDetailViewModel()
        {
        }
    }
}
