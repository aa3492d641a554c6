/*
 * Page view model that links a user table, a user detail panel and a permission table. The user
 * list is read once from the migration context when the page is built. Each change of the table
 * selection passes the user to the detail view and reloads the permissions that belong to that
 * user.
 */
using System;
using System.Linq;
using Garvanex.Data.Localization;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Views;
using Garvanex.Migration.Migrations;
using System.ComponentModel;
using Garvanex.Infrastructure;
using CentralServer;

namespace Garvanex.Migration.Views.Users
{
    [View(typeof(UserPageView))]
    public class UserPageViewModel : PageViewModel
    {
        #region Fields

        private readonly MigrationContext _context;

        /// <summary>
        /// This list is shared with PermissionTableViewModel, and the selection handler refills it
        /// with Reset.
        /// </summary>
        private readonly UiBindingList<PermissionMigration> _permissions = new UiBindingList<PermissionMigration>();

        #endregion//Fields

        #region  Properties

        public UserTableViewModel TableViewModel { get; private set; }

        public UserDetailViewModel DetailViewModel { get; private set; }

        public PermissionTableViewModel PermissionTableViewModel { get; private set; }
   
        #endregion//Properties


        #region Constructors

        public UserPageViewModel(MigrationContext context)
        {
            _context = context;
            TableViewModel = new UserTableViewModel(new BindingList<UserMigration>(context.MigrationData.GetMigrations<UserMigration>().ToList()));
            DetailViewModel = new UserDetailViewModel();
            PermissionTableViewModel = new PermissionTableViewModel(_permissions);
            TableViewModel.CurrentChanged += TableViewModel_CurrentChanged;
        }

        #endregion//Constructors

        #region EventHandler

        private void TableViewModel_CurrentChanged(object? sender, EventArgs e)
        {
            var current = TableViewModel.Current;

            DetailViewModel.Current = current;

            // A null selection gives an empty list. Otherwise every permission migration is
            // scanned and kept when its RecipientId equals the Id of the user's source cast to
            // Recipient. For example, a user source with Id 7 keeps only the permissions whose
            // RecipientId is 7.
            var permissions = current is null ? Enumerable.Empty<PermissionMigration>() : _context.MigrationData.GetMigrations<PermissionMigration>().Where(x => x.Source.RecipientId == ((Recipient)current.Source).Id);

            _permissions.Reset(permissions);
        }
        #endregion
        #region Methods        
        #endregion//Methods
    }
}
