/*
 * Device table view model that passes its binding list of device migrations unchanged to the
 * generic migration table base.
 */
using Garvanex.Migration.Migrations;
using System.ComponentModel;

namespace Garvanex.Migration.Views.Devices
{
    public class DeviceTableViewModel : MigrationTableViewModel<DeviceMigration>
    {
        #region Constructors

        /// <summary>
        /// The page view model builds this list and passes it in.
        /// </summary>
        public DeviceTableViewModel(BindingList<DeviceMigration> itemsSource)
            : base(itemsSource)
        { }

        #endregion Constructors
    }
}
