/*
 * Tests of a standalone migration driven through MigrationObjectsViewModel. ObjectList wraps every
 * migration in a grid row, wires OK to Context.MigrateAsync, presses OK and reports how the dialog
 * asked to close. The tests check that the objects go out in two requests, the second holding only
 * control panel items that refer to ids created by the first, and that unticking a device unticks
 * its channel and keeps it out of the created objects.
 */
using System.ComponentModel;
using System.Linq;
using CentralServer;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Views;
using Xunit;

namespace Garvanex.Migration.Tests
{
    /// <summary>
    /// A standalone server's configuration is migrated through the object list, in phases.
    /// </summary>
    public class StandaloneJobTests
    {
        /// <summary>
        /// The object list as the host builds it: one row per migration, OK awaiting MigrateAsync.
        /// </summary>
        private static MigrationObjectsViewModel ObjectList(TestHost host, out bool? closed)
        {
            // One grid row per migration, in GetMigrations order.
            var items = new BindingList<MigrationObjectGridItem>(host.Context.MigrationData.GetMigrations().Select(x => new MigrationObjectGridItem(x)).ToList());
            var viewModel = new MigrationObjectsViewModel(new MigrationObjectsGridViewModel(items, host.Context))
            {
                OkDelegate = async () =>
                {
                    await host.Context.MigrateAsync();
                    return true;
                }
            };
            // The handler is attached before OkCommand runs so the close result is captured.
            // closed is read right after Execute, so it is set only if the command has reached the
            // close request by then; otherwise it stays null.
            bool? result = null;
            ((IDialogViewModel)viewModel).CloseRequested += (sender, e) => result = e.Result;
            viewModel.OkCommand.Execute();
            closed = result;
            return viewModel;
        }

        [Fact]
        public void OkMigratesPhaseByPhaseWithLaterPhasesPointingAtTheNewIds()
        {
            using (var host = new TestHost())
            {
                host.FillStandalone();

                ObjectList(host, out var closed);

                Assert.True(closed);
                // Control panel items travel in a second request of their own, after the first
                // request has created the objects they refer to.
                Assert.Equal(2, host.Requests.Count);
                Assert.DoesNotContain(host.Requests[0].UpdateRequestObjects, x => x.Object is ControlPanelItem);
                Assert.All(host.Requests[1].UpdateRequestObjects, x => Assert.IsType<ControlPanelItem>(x.Object));

                var server = host.Created<Server>().Single(x => x.Title == "Сервер филиала");
                var parking = host.Created<Device>().Single(x => x.Title == "Камера парковки");
                Assert.Equal(server.Id, parking.ParentId);
                var overview = host.Created<DeviceChannel>().Single(x => x.Title == "Парковка, обзор");
                Assert.Equal(parking.Id, overview.ParentId);
                var panel = host.Created<ControlPanel>().Single();
                var item = host.Created<ControlPanelItem>().Single(x => x.ResourceId == overview.Id);
                Assert.Equal(panel.Id, item.ControlPanelId);
                // The item's ItemId embeds the channel's new id and the item index 0.
                Assert.Equal("panel/item/" + overview.Id + "/0", item.ItemId);
            }
        }

        [Fact]
        public void UntickingAParentUnticksItsChildrenAndOkLeavesThemOut()
        {
            using (var host = new TestHost())
            {
                host.FillStandalone();
                // These rows are separate from the ones ObjectList builds but wrap the same
                // migrations, so the unticking below carries over to the OK run.
                var items = new BindingList<MigrationObjectGridItem>(host.Context.MigrationData.GetMigrations().Select(x => new MigrationObjectGridItem(x)).ToList());
                var device = items.Single(x => x.SourceText == "Камера парковки");

                device.IsSelected = false;

                Assert.False(items.Single(x => x.SourceText == "Парковка, обзор").IsSelected);
                // The item on the unticked channel has lost its mandatory resource.
                var item = items.Single(x => x.Migration is ControlPanelItemMigration m && m.Source.ResourceId == 1004);
                Assert.False(item.IsValid);

                ObjectList(host, out var closed);

                Assert.True(closed);
                Assert.DoesNotContain(host.Created<Device>(), x => x.Title == "Камера парковки");
                Assert.Single(host.Created<ControlPanelItem>(), x => x.Index == 0);
            }
        }
    }
}
