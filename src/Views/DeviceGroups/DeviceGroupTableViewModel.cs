/*
 * Table of device group migrations; the page builds it from a BindingList snapshot of the
 * context's migrations.
 */
using System.ComponentModel;
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views.DeviceGroups
{
    public class DeviceGroupTableViewModel
           : MigrationTableViewModel<DeviceGroupMigration>
    {
        public DeviceGroupTableViewModel(
            BindingList<DeviceGroupMigration> itemsSource)
            : base(itemsSource)
        {
        }
    }
}
