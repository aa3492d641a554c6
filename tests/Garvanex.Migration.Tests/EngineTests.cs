/*
 * Tests of the migration engine's rules. Each test builds a TestHost, fills it with source objects
 * through FillStandalone or FillXml, and asserts on the migrations that result: validity from
 * mandatory references, cascading selection, merge-target lookup and unique titles, device model
 * matching with duplicate channels, and the per-kind confirmation messages. Every host lives in
 * its own using block, so the tests share no state.
 */
using System;
using System.Linq;
using CentralServer;
using Garvanex.Migration.Migrations;
using Xunit;

namespace Garvanex.Migration.Tests
{
    /// <summary>
    /// The rules the jobs rest on: references, selection, targets and the confirmation summary.
    /// </summary>
    public class EngineTests
    {
        [Fact]
        public void AMissingOrUntickedMandatoryReferenceMakesTheMigrationInvalid()
        {
            using (var host = new TestHost())
            {
                // Device 12 has no ParentId and service 13 points at id 99, which is not in this
                // data, so both lack their mandatory reference; service 14 has no parent to lack.
                host.FillStandalone(
                    new Server { Id = 10, Title = "S" },
                    new Device { Id = 11, Title = "D", ParentId = 10 },
                    new Device { Id = 12, Title = "No server" },
                    new ExternalService { Id = 13, Title = "Lost", ParentId = 99 },
                    new ExternalService { Id = 14, Title = "Free" });
                var device = host.Migration<DeviceMigration>("D");

                Assert.True(device.IsValid);
                // ParentId is mandatory on the source; an ExternalService parent only on the target.
                Assert.False(host.Migration<DeviceMigration>("No server").IsValid);
                Assert.False(host.Migration<ExternalServiceMigration>("Lost").IsValid);
                Assert.True(host.Migration<ExternalServiceMigration>("Free").IsValid);

                // Unticking the server is the second way a device can lose its mandatory
                // reference: the device keeps its own tick (IsUserSelected) but is no longer
                // selected, its target ParentId falls back to 0 and it turns invalid.
                host.Migration<ServerMigration>("S").IsSelected = false;

                Assert.False(device.IsValid);
                Assert.True(device.IsUserSelected);
                Assert.False(device.IsSelected);
                Assert.Equal(0, device.Target.ParentId);
            }
        }

        [Fact]
        public void SelectWalksReferencedParentsAndOwnedChildren()
        {
            using (var host = new TestHost())
            {
                host.FillStandalone(
                    new Server { Id = 10, Title = "S" },
                    new Device { Id = 11, Title = "D", ParentId = 10 },
                    new DeviceChannel { Id = 12, Title = "C", ParentId = 11 },
                    new Event { Id = 13, Title = "E", SourceId = 11 });
                var server = host.Migration<ServerMigration>("S");
                var device = host.Migration<DeviceMigration>("D");
                var channel = host.Migration<ChannelMigration>("C");
                var @event = host.Migration<EventMigration>("E");
                // ClearAll is expected to untick every migration first, so the assertions below
                // see only what Select itself ticks.
                host.Context.ClearAll();

                // With these arguments the call ticks the channel and, following its references
                // upward, its device and server; the event that refers to the device stays
                // unticked.
                channel.Select(true, true, false);

                Assert.True(server.IsSelected && device.IsSelected && channel.IsSelected);
                Assert.False(@event.IsSelected);
                // Once selected, the channel's target refers to the device's target id rather than
                // the source id.
                Assert.Equal(device.Target.Id, channel.Target.ParentId);

                // The event is ticked first so the next call can show that unticking the device
                // with these arguments also unticks the channel and the event below it, while its
                // server stays ticked.
                @event.Select(true, false, false);
                device.Select(false, false, true);

                Assert.False(device.IsSelected || channel.IsSelected || @event.IsSelected);
                Assert.True(server.IsSelected);
            }
        }

        [Fact]
        public void MergeTargetsAreFoundByTitleByIdForSystemObjectsAndThroughTheServerMap()
        {
            using (var host = new TestHost())
            {
                host.FillStandalone(
                    new Server { Id = 10, Title = "S" },
                    new DeviceGroup { Id = 20, Title = "Вход" },
                    new DeviceGroup { Id = 21, Title = "Вход" },
                    new CentralServer.Action { Id = 7, Title = "Своё имя", IsSystemObject = true },
                    new CentralServer.Action { Id = 30, Title = "Запись по тревоге" });
                // first and second are the groups with Id 20 and 21 only if GetMigrations keeps
                // the order in which the objects were filled.
                var first = host.Context.MigrationData.GetMigrations<DeviceGroupMigration>().First();
                var second = host.Context.MigrationData.GetMigrations<DeviceGroupMigration>().Last();

                // A title match offers Merge ahead of Add and points the target at host group 3.
                // The system action is matched by its id 7 whatever its title, and an action with
                // no match offers only Add.
                Assert.Equal(new[] { MigrationAction.Merge, MigrationAction.Add }, first.MigrationActions);
                Assert.Equal(3, first.Target.Id);
                Assert.Equal(7, host.Migration<ActionMigration>("Своё имя").Target.Id);
                Assert.Equal(new[] { MigrationAction.Add }, host.Migration<ActionMigration>("Запись по тревоге").MigrationActions);

                // Added copies get new ids, the target folder and titles unique over both servers.
                first.MigrationAction = MigrationAction.Add;
                second.MigrationAction = MigrationAction.Add;
                // An added copy is expected to get a negative id instead of the merged group's 3.
                Assert.True(first.Target.Id < 0);
                Assert.Equal(2, ((IResource)first.Target).FolderId);
                // The host already holds a group with this title (the merge target), so each added
                // copy takes the next free numbered suffix in the order it was switched to Add.
                Assert.Equal(new[] { "Вход (1)", "Вход (2)" }, new[] { first, second }.Select(x => ((IResource)x.Target).Title));
                // Switching back to Merge gives the host group's id again, and LocalData still
                // holds a single DeviceGroup afterwards.
                first.MigrationAction = MigrationAction.Merge;
                Assert.Equal(3, first.Target.Id);
                Assert.Single(host.Context.LocalData[typeof(DeviceGroup)].Values.Cast<object>());

                // A server has no merge target unless the host maps it, which only warns.
                var server = host.Migration<ServerMigration>("S");
                Assert.Equal(MigrationAction.Add, server.MigrationAction);
                // The missing map shows up as a validation message, yet IsValid stays true.
                Assert.True(server.IsValid);
                Assert.Equal(Properties.Resources.MigrationObjectServer_NoMergeTarget, server.GetValidator().Validate(server).ValidationErrors.Single().Message);
            }
        }

        [Fact]
        public void DeviceModelsMatchByDriverThenVendorAndTitleThenModelIdAndWarnOtherwise()
        {
            using (var host = new TestHost())
            {
                // Three devices share title and vendor but differ in driver: device 1 has a known
                // driver, device 2 an empty one and device 3 an unknown one. They are expected to
                // resolve to models 501 (driver), 503 (vendor and title) and 0 (no match).
                host.FillXml("<Configuration><SourceServer Id=\"1\" Title=\"Источник\" /><Devices>"
                    + "<Device Id=\"1\" Title=\"DO Dome 4\"><Model Vendor=\"DemoOptics\" Title=\"Any\" Driver=\"examplevision.ev200\" />"
                    + "<Channel Id=\"11\" SourceGuid=\"2f6c1a52-9d0b-4c57-8f4e-3b1d6a0c7e11\" /></Device>"
                    + "<Device Id=\"2\" Title=\"DO Dome 4\"><Model Vendor=\"DemoOptics\" Driver=\"\" /><Channel Id=\"12\" /></Device>"
                    + "<Device Id=\"3\" Title=\"DO Dome 4\"><Model Vendor=\"DemoOptics\" Driver=\"unknown.driver\" /></Device>"
                    + "</Devices></Configuration>");
                var devices = host.Context.MigrationData.GetMigrations<DeviceMigration>().ToDictionary(x => x.Source.Id);

                Assert.Equal(new[] { 501, 503, 0 }, devices.Values.Select(x => x.Target.ModelId));
                // Channel 11, which carries a SourceGuid, is expected to count as a duplicate;
                // channel 12, without one, is not.
                Assert.Equal(new[] { true, false }, host.Context.MigrationData.GetMigrations<ChannelMigration>().Select(x => x.IsDuplicate));

                string[] Warnings(DeviceMigration device) => device.GetValidator().Validate(device).ValidationErrors.Select(x => x.Message).ToArray();
                // Device 1's only channel is a duplicate, so it warns that all its channels are
                // duplicates. Device 2 has a matched model and a channel that is not a duplicate,
                // so it has no warnings.
                Assert.Equal(new[] { Properties.Resources.MigrationObjectDevice_AllChannelsDuplicates }, Warnings(devices[1]));
                Assert.Empty(Warnings(devices[2]));
                // A device without channels only warns of its unknown model; warnings leave it valid.
                Assert.Equal(new[] { string.Format(Properties.Resources.MigrationObjectDevice_Unknown_model, devices[3].SourceDeviceDisplayTitle) }, Warnings(devices[3]));
                Assert.True(devices[3].IsValid);
            }

            using (var host = new TestHost())
            {
                // A standalone source device that already carries ModelId 502 keeps it on its
                // target; this is the model-id step of the matching.
                host.FillStandalone(new Server { Id = 10, Title = "S" }, new Device { Id = 11, Title = "D", ParentId = 10, ModelId = 502 });
                Assert.Equal(502, host.Migration<DeviceMigration>("D").Target.ModelId);
            }
        }

        [Fact]
        public void TheSummaryCountsSelectedAddsAndMergesPerKindWithItems()
        {
            using (var host = new TestHost())
            {
                // The host's default standalone data is used; unticking one of its devices should
                // change the counts in the devices line of the summary.
                host.FillStandalone();
                host.Migration<DeviceMigration>("Камера склада").IsSelected = false;

                var messages = host.Context.GetMessages().ToList();

                Assert.Contains(string.Format(Properties.Resources.MigrationViewModel_GetMessage_Format, "Устройства", 1, 0, 2), messages);
                // There is exactly one message per distinct source object kind among the
                // migrations.
                Assert.Equal(host.Context.MigrationData.GetMigrations().Select(x => x.Source.ObjectType).Distinct().Count(), messages.Count);
            }
        }
    }
}
