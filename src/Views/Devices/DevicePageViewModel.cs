/*
 * Builds the device page from a migration context by loading device migrations into a table view
 * model and copying the table's current item into a detail view model whenever it changes.
 */
using Garvanex.Infrastructure.Bindings;
using Garvanex.Migration.Migrations;
using Garvanex.Views;
using System;
using System.ComponentModel;
using System.Linq;

namespace Garvanex.Migration.Views.Devices
{
    [View(typeof(DevicePageView))]
    public class DevicePageViewModel : PageViewModel
    {
        #region Constructors

        public DevicePageViewModel(MigrationContext context)
        {
            // ToList copies the context's device migrations once, so migrations added to the
            // context later do not show up in the table.
            TableViewModel = new DeviceTableViewModel(new BindingList<DeviceMigration>(context.MigrationData.GetMigrations<DeviceMigration>().ToList()));

            DetailViewModel = new DeviceDetailViewModel();

            // The handler is subscribed only after both view models exist, so it can never run
            // against a null detail view model.
            TableViewModel.CurrentChanged += TableViewModel_CurrentChanged;
        }

        #endregion Constructors

        private void TableViewModel_CurrentChanged(object sender, EventArgs e)
        {
            DetailViewModel.Current = TableViewModel.Current;
        }

        #region Properties

        public DeviceTableViewModel TableViewModel { get; private set; }

        public DeviceDetailViewModel DetailViewModel { get; private set; }

        #endregion Properties
    }
}
