/*
 * Detail view model for a single UserMigration that adds nothing to the generic base.
 */
using Garvanex.Data.Localization;
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views.Users
{
    public class UserDetailViewModel : MigrationDetailViewModel<UserMigration>
    {
    }
}
