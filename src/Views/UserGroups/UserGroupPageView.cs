/*
 * Hands the child view models of a UserGroupPageViewModel to five child controls on bind and sets
 * each back to null on unbind, like the device page but with added members and permissions tables.
 */
using System.Windows.Forms;

namespace Garvanex.Migration.Views.UserGroups
{
    public partial class UserGroupPageView : Garvanex.Controls.Controls.GarvanexXtraView
    {
        public UserGroupPageView()
        {
            this.InitializeComponent();
        }

        private UserGroupPageViewModel PageViewModel
        {
            get
            {
                // A ViewModel of any other type makes this cast throw.
                return (UserGroupPageViewModel)this.ViewModel;
            }
        }

        protected override void BindViewModel()
        {
            _table.ViewModel = this.PageViewModel.TableViewModel;
            _detail.ViewModel = this.PageViewModel.DetailViewModel;
            // The import action and the detail view share one view model.
            _importAction.ViewModel = this.PageViewModel.DetailViewModel;
            _members.ViewModel = this.PageViewModel.MembersTableViewModel;
            _permissions.ViewModel = this.PageViewModel.PermissionTableViewModel;
        }
        protected override void UnbindViewModel()
        {
            _table.ViewModel = null;
            _detail.ViewModel = null;
            _importAction.ViewModel = null;
            _members.ViewModel = null;
            _permissions.ViewModel = null;
        }
    }
}
