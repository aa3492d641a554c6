/*
 * Builds the channel page from the context's channel migrations, which are copied into a new
 * BindingList for the table. Whenever the table's current item changes, the detail view model is
 * pointed at that same migration.
 */
namespace Garvanex.Migration.Views.Channels
{
    using Garvanex.Infrastructure.Bindings;
    using Garvanex.Migration.Migrations;
    using Garvanex.Views;
    using System.Linq;

    [View(typeof(ChannelPageView))]
    public class ChannelPageViewModel : PageViewModel
    {
        public ChannelPageViewModel(MigrationContext context)
        {
            TableViewModel = new ChannelTableViewModel(new System.ComponentModel.BindingList<ChannelMigration>(context.MigrationData.GetMigrations<ChannelMigration>().ToList()));
            DetailViewModel = new ChannelDetailViewModel();

            // Subscribed only after both view models are assigned, so the handler never finds
            // DetailViewModel null.
            TableViewModel.CurrentChanged += TableViewModel_CurrentChanged;
        }

        private void TableViewModel_CurrentChanged(object sender, System.EventArgs e)
        {
            DetailViewModel.Current = TableViewModel.Current;
        }

        public ChannelTableViewModel TableViewModel { get; private set; }
        public ChannelDetailViewModel DetailViewModel { get; private set; }
    }
}
