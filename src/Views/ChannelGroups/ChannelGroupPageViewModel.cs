/*
 * Builds the channel group page from a table of channel group migrations, a detail view, and a
 * members table of relation migrations. When the table's current item changes, the detail view
 * follows it, and the members list is refilled with relations whose source parent id equals the
 * group's source id.
 */
using System.ComponentModel;
using System.Linq;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Migration.Migrations;
using Garvanex.Views;

namespace Garvanex.Migration.Views.ChannelGroups
{
    [View(typeof(ChannelGroupPageView))]
    public class ChannelGroupPageViewModel : PageViewModel
    {
        private readonly UiBindingList<RelationMigration> _relations;
        private readonly MigrationContext _context;

        public ChannelGroupPageViewModel(MigrationContext context)
        {
            _context = context;
            _relations = new UiBindingList<RelationMigration>();
            // ToList copies the migrations present at construction, so the table holds a fixed
            // snapshot of them.
            TableViewModel = new ChannelGroupTableViewModel(new BindingList<ChannelGroupMigration>(context.MigrationData.GetMigrations<ChannelGroupMigration>().ToList()));
            DetailViewModel = new ChannelGroupDetailViewModel();
            MembersTableViewModel = new RelationTableViewModel(_relations);

            TableViewModel.CurrentChanged += TableViewModel_CurrentChanged;
        }

        private void TableViewModel_CurrentChanged(object sender, System.EventArgs e)
        {
            var current = TableViewModel.Current;

            DetailViewModel.Current = current;

            // A null current item empties the members list; otherwise every relation migration is
            // scanned on each change.
            var relations = current == null ? Enumerable.Empty<RelationMigration>() : _context.MigrationData.GetMigrations<RelationMigration>().Where(x => x.Source.ParentId == current.Source.Id);

            _relations.Reset(relations);
        }

        public ChannelGroupTableViewModel TableViewModel { get; private set; }
        public ChannelGroupDetailViewModel DetailViewModel { get; private set; }
        public RelationTableViewModel MembersTableViewModel { get; private set; }


    }
}
