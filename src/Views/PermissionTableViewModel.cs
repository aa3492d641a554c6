namespace Garvanex.Migration.Views
{
    using System.ComponentModel;

    using Garvanex.Migration.Migrations;

    /// <summary>
    /// Provides with view model of table.
    /// </summary>
    public class PermissionTableViewModel : MigrationTableViewModel<PermissionMigration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionTableViewModel"/> class.
        /// </summary>
        /// <param name="itemsSource">The items source.</param>
        public PermissionTableViewModel(BindingList<PermissionMigration> itemsSource)
            : base(itemsSource)
        {
        }
    }
}
