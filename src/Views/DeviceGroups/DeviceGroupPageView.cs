/*
 * Lays out the device group page and hands each child view its part of the page view model. The
 * table gets TableViewModel, the import-action and detail views share one DetailViewModel, and the
 * member relations table gets MembersTableViewModel.
 */
namespace Garvanex.Migration.Views.DeviceGroups
{
    using Garvanex.Controls.Controls;

    public partial class DeviceGroupPageView : GarvanexXtraView
    {
        #region Constructors and destructors

        public DeviceGroupPageView()
        {
            this.InitializeComponent();
        }

        #endregion

        private DeviceGroupPageViewModel PageViewModel
        {
            get
            {
                return (DeviceGroupPageViewModel)this.ViewModel;
            }
        }

        protected override void BindViewModel()
        {
            ((GarvanexXtraView)this._table).ViewModel = this.PageViewModel.TableViewModel;
            this._importAction.ViewModel = this.PageViewModel.DetailViewModel;
            this._detail.ViewModel = this.PageViewModel.DetailViewModel;
            ((GarvanexXtraView)this._members).ViewModel = this.PageViewModel.MembersTableViewModel;
        }

        /// <summary>
        /// Clears the view model on each of the four child views that BindViewModel set.
        /// </summary>
        protected override void UnbindViewModel()
        {
            ((GarvanexXtraView)this._table).ViewModel = null;
            this._detail.ViewModel = null;
            this._importAction.ViewModel = null;
            ((GarvanexXtraView)this._members).ViewModel = null;
        }
    }
}
