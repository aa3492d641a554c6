/*
 * Table view model over user group migrations; the user group page builds it from a snapshot list.
 */
using System.ComponentModel;
using Garvanex.Migration.Migrations;
using Garvanex.Views;

namespace Garvanex.Migration.Views.UserGroups;

public class UserGroupTableViewModel : MigrationTableViewModel<UserGroupMigration>
{
    public UserGroupTableViewModel(BindingList<UserGroupMigration> itemsSource)
        : base(itemsSource)
    {
    }
}
