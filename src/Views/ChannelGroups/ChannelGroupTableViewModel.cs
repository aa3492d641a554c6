/*
 * Table view model for channel group migrations, passing the supplied binding list straight to the
 * generic migration table base.
 */
using System.ComponentModel;
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views.ChannelGroups
{
    public class ChannelGroupTableViewModel : MigrationTableViewModel<ChannelGroupMigration>
    {
        public ChannelGroupTableViewModel(BindingList<ChannelGroupMigration> itemsSource) : base(itemsSource)
        {
        }
    }
}
