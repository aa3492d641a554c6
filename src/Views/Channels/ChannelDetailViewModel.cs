/*
 * Detail view model for one channel migration; it adds nothing to its generic base.
 */
namespace Garvanex.Migration.Views.Channels
{
    using Garvanex.Migration.Migrations;

    public class ChannelDetailViewModel : MigrationDetailViewModel<ChannelMigration>
    {
    }
}
