/*
 * Table view model over a bindable list of channel migrations, handing the list unchanged to its
 * generic base.
 */
namespace Garvanex.Migration.Views.Channels
{
    using Garvanex.Migration.Migrations;
    using System.ComponentModel;

    public class ChannelTableViewModel : MigrationTableViewModel<ChannelMigration>
    {
        public ChannelTableViewModel(BindingList<ChannelMigration> itemsSource) : base(itemsSource)
        {
        }
    }
}
