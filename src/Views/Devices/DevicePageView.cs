/*
 * Hands the child view models of a DevicePageViewModel to the table, detail and import-action
 * controls on bind, and clears all three on unbind.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Garvanex.Migration.Views.Devices
{
    public partial class DevicePageView : Garvanex.Controls.Controls.GarvanexXtraView
    {
        public DevicePageView()
        {
            this.InitializeComponent();
        }

        private DevicePageViewModel PageViewModel
        {
            get
            {
                // The cast throws if ViewModel holds some other type.
                return (DevicePageViewModel)this.ViewModel;
            }
        }

        protected override void BindViewModel()
        {
            _table.ViewModel = this.PageViewModel.TableViewModel;
            _detail.ViewModel = this.PageViewModel.DetailViewModel;
            // The import action shares the detail view model rather than having its own.
            _importAction.ViewModel = this.PageViewModel.DetailViewModel;
        }
        protected override void UnbindViewModel()
        {
            _table.ViewModel = null;
            _detail.ViewModel = null;
            _importAction.ViewModel = null;
        }
    }
}
