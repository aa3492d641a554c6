/*
 * End-to-end tests of Tools.ImportConfigurationFromXml against a TestHost. The host answers every
 * dialog with a fixed result and may run a callback that drives the migration dialog's view model;
 * the tests then check the recorded dialogs, the objects created on the host and the update
 * requests sent. The cases are a full import, browsing and editing pages, a page hidden by missing
 * data, No and Cancel, server errors, an unreadable file and a file with nothing to import.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CentralServer;
using Garvanex.Infrastructure.Exceptions;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Views;
using Garvanex.Migration.Views.DeviceGroups;
using Garvanex.Migration.Views.Devices;
using Garvanex.Views;
using Xunit;

namespace Garvanex.Migration.Tests
{
    /// <summary>
    /// An exported configuration file is imported through the migration dialog.
    /// </summary>
    public class ImportJobTests
    {
        /// <summary>
        /// Example is the shared data file; tests that need a variant copy it to a temporary file
        /// and edit the copy.
        /// </summary>
        private static readonly string Example = TestHost.DataPath("configuration.xml");

        /// <summary>
        /// Reaches the migration dialog's view model through the view recorded for the call; the
        /// casts throw if the dialog shown is a different view.
        /// </summary>
        private static MigrationDialogViewModel DialogOf(DialogCall call)
        {
            return (MigrationDialogViewModel)((MigrationView)call.View).ViewModel;
        }

        [Fact]
        public void OkAndYesCreateTheFileObjectsWithReferencesToTheirNewIds()
        {
            using (var host = new TestHost())
            {
                // Boxes get the Yes answer, and when the migration dialog opens the callback
                // presses OK in it, which leads to the confirmation.
                host.AnswerDialogs(DialogResult.Yes, call => DialogOf(call).OkCommand.Execute());

                Tools.ImportConfigurationFromXml(Example, host.Context);

                // The warnings come first, the permission warning at their head, then the dialog.
                Assert.Equal(new[] { "MessageBox2", "DialogView", "Confirmation" }, host.Dialogs.Select(x => x.Kind));
                Assert.StartsWith("All user permissions will be ignored", host.Dialogs[0].Details);
                // The migration dialog closed with a true result.
                Assert.True(host.Dialogs[1].CloseResult);

                // References are rewritten to the new ids: the device's parent is host server 1,
                // its model resolves to 501, and each of its channels points at the device's
                // created id.
                var device = host.Created<Device>().Single(x => x.Title == "Проходная");
                Assert.Equal(1, device.ParentId);
                Assert.Equal(501, device.ModelId);
                Assert.All(host.Created<DeviceChannel>().Where(x => x.Title.StartsWith("Проходная")), x => Assert.Equal(device.Id, x.ParentId));
                // The file's group "Вход" merges with the server's group 3, which gets the new device.
                Assert.Contains(host.Created<Relation>(), x => x.ParentId == 3 && x.ChildId == device.Id);
                Assert.Single(host.Created<User>(), x => x.Title == "operator");
                // The whole import goes out in a single request.
                Assert.Single(host.Requests);
            }
        }

        [Fact]
        public void ThePagesFollowTheFileAndTickingOrSwitchingRefreshesTheTargets()
        {
            using (var host = new TestHost())
            {
                // All the checks run inside the callback while the dialog is open. The callback
                // never presses OK, so nothing is sent, which the final assertion confirms.
                host.AnswerDialogs(DialogResult.OK, call =>
                {
                    var viewModel = DialogOf(call).MigrationViewModel;
                    // Every kind in the file has a page; the first one is shown.
                    Assert.All(viewModel.Items, x => Assert.True(x.IsVisible));
                    Assert.Equal(0, viewModel.ActivePageIndex);

                    // The page order follows the kinds in the file: devices first, then device
                    // groups.
                    var devices = (DevicePageViewModel)viewModel.Pages[0];
                    var device = devices.TableViewModel.Items.Single(x => x.Source.Title == "Проходная");
                    // Setting Current on the table drives the detail view model, which then offers
                    // the device a single action.
                    devices.TableViewModel.Current = device;
                    Assert.Same(device, devices.DetailViewModel.Current);
                    Assert.Single(devices.DetailViewModel.MigrationActions);

                    // Unticking the device in the grid cascades: its channel loses its parent
                    // (ParentId 0) and the relation that names it as child becomes invalid.
                    device.IsSelected = false;
                    var channel = host.Migration<ChannelMigration>("Проходная, канал 1");
                    Assert.Equal(0, channel.Target.ParentId);
                    var relation = host.Context.MigrationData.GetMigrations<RelationMigration>().Single(x => x.Source.ChildId == device.Source.Id);
                    Assert.False(relation.IsValid);

                    var groups = (DeviceGroupPageViewModel)viewModel.Pages[1];
                    groups.TableViewModel.Current = groups.TableViewModel.Items.Single(x => x.Source.Title == "Вход");
                    // The group matches a host group by title, so Merge is the current action and
                    // two actions are offered; this is checked after the device above was
                    // unticked.
                    Assert.Equal(MigrationAction.Merge, groups.DetailViewModel.MigrationAction);
                    Assert.Equal(2, groups.DetailViewModel.MigrationActions.Count);
                    Assert.Single(groups.MembersTableViewModel.Items, x => x.IsChildSelected);

                    // Switching to Add gives the group a negative id and the suffixed title,
                    // because the host already has a group with that title.
                    groups.DetailViewModel.MigrationAction = MigrationAction.Add;
                    var group = groups.DetailViewModel.Current;
                    Assert.True(group.Target.Id < 0);
                    Assert.Equal("Вход (1)", group.Target.Title);

                    // The user details show the login beside its label.
                    var login = ((Control)call.View).Controls.Find("_login", true).Single();
                    Assert.Equal(1, ((TableLayoutPanel)login.Parent).GetColumn(login));
                });

                Tools.ImportConfigurationFromXml(TestHost.DataPath("configuration.xml"), host.Context);

                Assert.Empty(host.Requests);
            }
        }

        [Fact]
        public void AFileWithoutChannelGroupsHidesThatPage()
        {
            // The copy drops the Group 301 element; in the expected visibility below, only the
            // fourth navigation item is then hidden.
            var path = Path.GetTempFileName();
            File.WriteAllText(path, File.ReadAllText(Example).Replace("<Group Id=\"301\" Title=\"Обзорные\">111 121</Group>", ""));
            using (var host = new TestHost())
            {
                bool[] visible = null;
                host.AnswerDialogs(DialogResult.OK, call => visible = DialogOf(call).MigrationViewModel.Items.Select(x => x.IsVisible).ToArray());

                Tools.ImportConfigurationFromXml(path, host.Context);

                Assert.Equal(new[] { true, true, true, false, true, true }, visible);
            }
            File.Delete(path);
        }

        [Theory]
        [InlineData(DialogResult.No)]
        [InlineData(DialogResult.Cancel)]
        public void NoKeepsTheDialogOpenAndCancelClosesItWithNothingSent(DialogResult answer)
        {
            using (var host = new TestHost())
            {
                // Boxes are answered No. With OK, the declined confirmation leaves the dialog open
                // (CloseResult null); with Cancel, the dialog closes with false. Neither sends a
                // request.
                host.AnswerDialogs(DialogResult.No, call =>
                {
                    if (answer == DialogResult.Cancel)
                        DialogOf(call).CancelCommand.Execute();
                    else
                        DialogOf(call).OkCommand.Execute();
                });

                Tools.ImportConfigurationFromXml(Example, host.Context);

                var dialog = host.Dialogs.Single(x => x.Kind == "DialogView");
                Assert.Equal(answer == DialogResult.Cancel ? false : (bool?)null, dialog.CloseResult);
                Assert.Empty(host.Requests);
            }
        }

        [Theory]
        [InlineData(typeof(GarvanexException), "Error")]
        [InlineData(typeof(InvalidOperationException), "Exception")]
        public void AServerErrorShowsTheErrorBoxAndKeepsTheDialogOpen(Type error, string box)
        {
            using (var host = new TestHost())
            {
                // The update call now fails with an exception of the given type; Activator uses
                // its constructor that takes the message "refused".
                host.Context.UpdateObjectsAsync = (request, token) => Task.FromException<UpdateResult>((Exception)Activator.CreateInstance(error, "refused"));
                host.AnswerDialogs(DialogResult.Yes, call => DialogOf(call).OkCommand.Execute());

                Tools.ImportConfigurationFromXml(Example, host.Context);

                // GarvanexException leads to the "Error" box and the other exception to the
                // "Exception" box; either way the migration dialog is left open.
                Assert.Equal(box, host.Dialogs.Last().Kind);
                Assert.Null(host.Dialogs.Single(x => x.Kind == "DialogView").CloseResult);
            }
        }

        [Fact]
        public void AnUnreadableFileShowsTheErrorBoxAndStops()
        {
            var path = Path.GetTempFileName();
            // The file is cut off after its opening tags, so it cannot be read.
            File.WriteAllText(path, "<Configuration><Devices>");
            using (var host = new TestHost())
            {
                host.AnswerDialogs(DialogResult.OK);

                Tools.ImportConfigurationFromXml(path, host.Context);

                // Only the error box is shown, with the import error caption, and no migrations
                // are created.
                var box = host.Dialogs.Single();
                Assert.Equal(Properties.Resources.Tools_ImportConfgigurationFromXml_Error_Caption, box.Caption);
                Assert.Equal(MessageBoxIcon.Error, box.Icon);
                Assert.Empty(host.Context.MigrationData.GetMigrations());
            }
            File.Delete(path);
        }

        [Fact]
        public void AFileWithNothingImportableShowsTheNoDataWarningAndStops()
        {
            var path = Path.GetTempFileName();
            // The file holds only a source server and permissions, which yield no migrations, so
            // only the no-data warning is shown.
            File.WriteAllText(path, "<Configuration><SourceServer Id=\"1\" Title=\"Пусто\" /><Permissions><Permission Id=\"1\" /></Permissions></Configuration>");
            using (var host = new TestHost())
            {
                host.AnswerDialogs(DialogResult.OK);

                Tools.ImportConfigurationFromXml(path, host.Context);

                var box = host.Dialogs.Single();
                Assert.Equal("Warning", box.Kind);
                Assert.Equal(Properties.Resources.Tools_ImportConfgigurationFromXml_NoData, box.Text);
                Assert.Empty(host.Context.MigrationData.GetMigrations());
            }
            File.Delete(path);
        }
    }
}
