/*
 * Device detail view model that adds only an empty constructor to the generic migration detail
 * base.
 */
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views.Devices
{
    public class DeviceDetailViewModel : MigrationDetailViewModel<DeviceMigration>
    {
        public DeviceDetailViewModel()
        {
        }
    }
}
