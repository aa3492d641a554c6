/*
 * Builds a multi-page migration screen with one navigation entry and one page for each kind of
 * migrated object, and runs the migration on request. The constructor adds six nav-bar items under
 * the first group. Each item is visible only when the shared MigrationContext holds migrations of
 * that kind, and each is paired with a page view model built on the same context. ApplyChanges
 * refreshes and updates that context, asks the user to confirm using its messages, and then awaits
 * the migration, showing any failure in a dialog.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Garvanex.Controls.NavBar;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Infrastructure.Exceptions;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;
using Garvanex.Migration.Views.ChannelGroups;
using Garvanex.Migration.Views.Channels;
using Garvanex.Migration.Views.DeviceGroups;
using Garvanex.Migration.Views.Devices;
using Garvanex.Migration.Views.UserGroups;
using Garvanex.Migration.Views.Users;
using Garvanex.Views;
using Garvanex.Data;

namespace Garvanex.Migration.Views
{
    [View(typeof(MigrationView))]
    public class MigrationViewModel : MultiPageViewModel
    {
        /// <summary>
        /// Shared with every page view model created below, so all pages and ApplyChanges work on
        /// the same migration state.
        /// </summary>
        public MigrationContext Context { get; private set; }
        public MigrationViewModel(MigrationContext context)
        {
            Context = context;

            Groups.Add(new NavBarGroup
            {
                ImageType = ImageType.Contacts,
                Text = Properties.Resources.MigrationViewModell_Resources_Text
            });

            // Each item is added right before its page, so Items[i] and Pages[i] line up and Value
            // equals that index, from 0 for devices to 5 for user groups. Adding or reordering an
            // entry must keep all three in step.
            Items.Add(new NavBarItem
            {
                Text = Data.Properties.Resources.Plurals_Devices,
                ImageType = ImageType.Device,
                Group = Groups[0],
                IsVisible = Context.MigrationData.GetMigrations<DeviceMigration>().Any(),
                Value = 0
            });

            Pages.Add(new DevicePageViewModel(context) { NavBarItem = Items[0] });


            Items.Add(new NavBarItem
            {
                Text = Data.Properties.Resources.Plurals_Device_groups,
                ImageType = ImageType.DeviceGroup,
                Group = Groups[0],
                IsVisible = Context.MigrationData.GetMigrations<DeviceGroupMigration>().Any(),
                Value = 1
            });

            Pages.Add(new DeviceGroupPageViewModel(context) { NavBarItem = Items[1] });

            Items.Add(new NavBarItem
            {
                Text = Data.Properties.Resources.Plurals_Channels,
                ImageType = ImageType.Channel,
                Group = Groups[0],
                IsVisible = Context.MigrationData.GetMigrations<ChannelMigration>().Any(),
                Value = 2
            });

            Pages.Add(new ChannelPageViewModel(context) { NavBarItem = Items[2] });

            Items.Add(new NavBarItem
            {
                Text = Data.Properties.Resources.Plurals_Channel_groups,
                ImageType = ImageType.ChannelGroup,
                Group = Groups[0],
                IsVisible = Context.MigrationData.GetMigrations<ChannelGroupMigration>().Any(),
                Value = 3
            });

            Pages.Add(new ChannelGroupPageViewModel(context) { NavBarItem = Items[3] });

            Items.Add(new NavBarItem
            {
                Text = Data.Properties.Resources.Plurals_Users,
                ImageType = ImageType.User,
                Group = Groups[0],
                IsVisible = Context.MigrationData.GetMigrations<UserMigration>().Any(),
                Value = 4
            });

            Pages.Add(new UserPageViewModel(context) { NavBarItem = Items[4] });

            Items.Add(new NavBarItem
            {
                Text = Data.Properties.Resources.Plurals_User_groups,
                ImageType = ImageType.UserGroup,
                IsVisible = Context.MigrationData.GetMigrations<UserGroupMigration>().Any(),
                Group = Groups[0],
                Value = 5
            });

            Pages.Add(new UserGroupPageViewModel(context) { NavBarItem = Items[5] });

            // The view always reports itself as changed, whatever the pages hold.
            RegisterGetIsChangedDelegate(() => true);
        }

        public async Task<bool> ApplyChanges()
        {
            // Refresh and then Update run before the messages are read, so the confirmation
            // reflects the context after both calls.
            Context.Refresh();
            Context.Update();
            // The context's messages are joined one per line and placed into the resource format
            // string.
            var messages = string.Format(Resources.MigrationViewModel_ApplyChanges_Message_Format, string.Join(Environment.NewLine, Context.GetMessages()));
            if (DialogUtils.ShowConfirmation(Resources.MigrationViewModel_ApplyChanges_Proceed_Question, messages, Resources.MigrationViewModel_ApplyChanges_Proceed_Caption, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    await Context.MigrateSimpleAsync();
                    // True only when the user confirmed and the migration finished without
                    // throwing.
                    return true;
                }
                catch (GarvanexException ex)
                {
                    // Application errors show only their message, while any other exception gets
                    // the full exception dialog.
                    DialogUtils.ShowError(ex.Message, Resources.Utils_UpdateObjects_Server_Error, Resources.Error);
                }
                catch (Exception ex)
                {
                    DialogUtils.ShowExceptionDialog(ex, Resources.Utils_UpdateObjects_Server_Error);
                }
            }

            // Reached when the user does not answer Yes or when either catch block has run.
            return false;
        }

    }
}
