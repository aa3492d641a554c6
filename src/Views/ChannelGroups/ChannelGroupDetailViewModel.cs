/*
 * Detail view model for ChannelGroupMigration items, taking all its behaviour from the generic
 * migration detail base.
 */
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views.ChannelGroups
{
    public class ChannelGroupDetailViewModel : MigrationDetailViewModel<ChannelGroupMigration>
    {
        public ChannelGroupDetailViewModel()
        {
        }
    }
}
