/*
 * Assembles the user group page from one migration context. The table of user group migrations
 * drives the rest of the page. Each change of its current row is pushed to the detail view and
 * used to refill the members and permissions tables with migrations tied to that group's source
 * id.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Migration.Migrations;
using Garvanex.Views;

namespace Garvanex.Migration.Views.UserGroups;

[View(typeof(UserGroupPageView))]
public class UserGroupPageViewModel : PageViewModel
{
    private readonly MigrationContext _context;
    private readonly UiBindingList<RelationMigration> _relations;
    private readonly UiBindingList<PermissionMigration> _permissions;

    public UserGroupPageViewModel(MigrationContext context)
    {
        _context = context;
        _relations = new UiBindingList<RelationMigration>();
        _permissions = new UiBindingList<PermissionMigration>();

        // ToList takes a snapshot, so user group migrations added to the context later do not
        // appear in this table.
        TableViewModel = new UserGroupTableViewModel(new BindingList<UserGroupMigration>(context.MigrationData.GetMigrations<UserGroupMigration>().ToList()));
        DetailViewModel = new UserGroupDetailViewModel();
        MembersTableViewModel = new RelationTableViewModel(_relations);
        PermissionTableViewModel = new PermissionTableViewModel(_permissions);

        TableViewModel.CurrentChanged += TableViewModel_CurrentChanged;
    }

    private void TableViewModel_CurrentChanged(object sender, EventArgs e)
    {
        var current = TableViewModel.Current;
        DetailViewModel.Current = current;
        
        // With no current row, both lists get empty sequences. Otherwise the members are relations
        // whose source parent id equals the group's source id, so group 7 lists the relations with
        // ParentId 7.
        var relations = current == null ? Enumerable.Empty<RelationMigration>() : _context.MigrationData.GetMigrations<RelationMigration>()
            .Where(x => x.Source.ParentId == current.Source.Id);
        _relations.Reset(relations);

        var permissions = current == null ? Enumerable.Empty<PermissionMigration>()
            : _context.MigrationData.GetMigrations<PermissionMigration>()
                .Where(x => x.Source.RecipientId == current.Source.Id);
        _permissions.Reset(permissions);
    }

    public UserGroupTableViewModel TableViewModel { get; private set; }
    public UserGroupDetailViewModel DetailViewModel { get; private set; }
    public RelationTableViewModel MembersTableViewModel { get; private set; }
    public PermissionTableViewModel PermissionTableViewModel { get; private set; }
}
