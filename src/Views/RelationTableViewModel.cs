/*
 * Specializes the generic migration table view model for RelationMigration rows and passes the
 * bound list straight to the base constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garvanex.Data;
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views
{
    public class RelationTableViewModel : MigrationTableViewModel<RelationMigration>
    {
        public RelationTableViewModel(BindingList<RelationMigration> itemsSource) : base(itemsSource)
        {
        }
    }
}
