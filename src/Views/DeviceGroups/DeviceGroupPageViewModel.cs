/*
 * Builds the device group page from a MigrationContext: a table of the context's
 * DeviceGroupMigrations, a detail pane, and a members table backed by one relation list. Selecting
 * a group row drives the other two panes through the CurrentChanged handler.
 */
using System.ComponentModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Migration.Migrations;
using Garvanex.Views;

namespace Garvanex.Migration.Views.DeviceGroups
{
    [ViewAttribute(typeof(DeviceGroupPageView))]
    public class DeviceGroupPageViewModel : PageViewModel
    {
        /// <summary>
        /// The page owns this one list; the members table reads it and each selection change
        /// refills it.
        /// </summary>
        readonly UiBindingList<RelationMigration> _relations;
        readonly MigrationContext _context;

        [SuppressMessage(
            "Microsoft.Usage",
            "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public DeviceGroupPageViewModel(MigrationContext context)
        {
            _context = context;

            _relations = new UiBindingList<RelationMigration>();

            TableViewModel =
                new DeviceGroupTableViewModel(
                    new BindingList<DeviceGroupMigration>(
                        context.MigrationData
                               .GetMigrations<DeviceGroupMigration>()
                               .ToList()));

            DetailViewModel = new DeviceGroupDetailViewModel();

            MembersTableViewModel = new RelationTableViewModel(_relations);

            // Subscribed last, so the handler finds the detail and members view models already
            // created.
            TableViewModel.CurrentChanged += TableViewModel_CurrentChanged;
        }

        void TableViewModel_CurrentChanged(object sender, System.EventArgs e)
        {
            var current = TableViewModel.Current;
            DetailViewModel.Current = current;
            // A null selection yields no members. Otherwise every relation migration is scanned:
            // for a group whose source Id is 7, those with Source.ParentId 7 are kept. The query
            // is deferred until Reset enumerates it.
            var members = current == null
                              ? Enumerable.Empty<RelationMigration>()
                              : _context.MigrationData.GetMigrations
                                        <RelationMigration>()
                                        .Where(
                                            x =>
                                            x.Source.ParentId
                                            == current.Source.Id);
            _relations.Reset(members);
        }

        public DeviceGroupTableViewModel TableViewModel { get; private set; }

        public DeviceGroupDetailViewModel DetailViewModel
        {
            get; private set;
        }

        public RelationTableViewModel MembersTableViewModel
        {
            get; private set;
        }
    }
}
