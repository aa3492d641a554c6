/*
 * Detail pane that shows the one user group migration currently selected.
 */
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views.UserGroups;

public class UserGroupDetailViewModel : MigrationDetailViewModel<UserGroupMigration>
{
}
