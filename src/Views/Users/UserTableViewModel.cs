/*
 * Table view model listing the user migrations from the binding list given to its constructor.
 */
using System.ComponentModel;
using Garvanex.Migration.Migrations;
using Garvanex.Views;

namespace Garvanex.Migration.Views.Users;

public class UserTableViewModel : MigrationTableViewModel<UserMigration>
{
    public UserTableViewModel(BindingList<UserMigration> itemsSource)
        : base(itemsSource)
    {
    }
}
