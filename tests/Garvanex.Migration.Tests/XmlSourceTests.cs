/*
 * Tests for reading an exported configuration: text is deserialized with XmlSerializer into a
 * Configuration, then XmlSourceDataProvider fills a TestHost context from it. The end-to-end test
 * checks the source side after Fill and the chosen actions only after Initialize. The other tests
 * cover the parsing rules for flags, GUIDs, group member lists and permission verbs.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CentralServer;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.SourceDataProviders.Xml;
using Xunit;

namespace Garvanex.Migration.Tests
{
    /// <summary>
    /// Reading an exported configuration file.
    /// </summary>
    public class XmlSourceTests
    {
        /// <summary>
        /// Deserializes from a string, so tests can inline small configurations as well as read the
        /// data file.
        /// </summary>
        private static Configuration Read(string xml)
        {
            return (Configuration)new XmlSerializer(typeof(Configuration)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void TheExampleFileGivesMigrationsForItsObjectsGroupMembersAndWarnings()
        {
            using (var host = new TestHost())
            {
                var configuration = Read(File.ReadAllText(TestHost.DataPath("configuration.xml")));
                var provider = new XmlSourceDataProvider(host.Context, configuration);

                // Fill alone builds the source migrations and the target server map; Initialize is
                // deferred so the checks before it see the source data before any action is
                // chosen.
                host.Context.Fill(provider);

                Assert.True(provider.HasResources());
                // The expected order puts the fixed notice about ignored permissions before the
                // warning that comes from the file.
                Assert.Equal(new[] { "All user permissions will be ignored during the import. You will have to setup all permissions after the import.", "Пароль устройства «Склад» не экспортирован" }, provider.GetWarnings().Select(x => x.Text));
                Assert.Equal("Объект Север", host.Context.MigrationData.SourceServer.Title);
                var second = host.Migration<ChannelMigration>("Проходная, канал 2").Source;
                Assert.False(second.IsEnabled);
                Assert.Equal(102, host.Migration<ChannelMigration>("Купол, канал 1").Source.ParentId);
                // A channel with no parent device reads back with ParentId 0.
                Assert.Equal(0, host.Migration<ChannelMigration>("Внешний поток").Source.ParentId);
                Assert.Equal(new[] { 101, 102 }, host.Context.MigrationData.GetMigrations<RelationMigration>().Where(x => x.Source.ParentId == 201).Select(x => x.Source.ChildId));
                Assert.Empty(host.Context.MigrationData.GetMigrations<PermissionMigration>());
                // Every device hangs under the placeholder server, which merges with the session's server.
                var placeholder = host.Context.MigrationData.GetMigrations<ServerMigration>().Single().Source;
                Assert.All(host.Context.MigrationData.GetMigrations<DeviceMigration>(), x => Assert.Equal(placeholder.Id, x.Source.ParentId));
                // The placeholder server is mapped to target id 1, which Initialize then turns
                // into a Merge with that same target.
                Assert.Equal(1, host.Context.TargetServerMap[placeholder.Id]);
                host.Context.Initialize();
                var server = host.Context.MigrationData.GetMigrations<ServerMigration>().Single();
                Assert.Equal(MigrationAction.Merge, server.MigrationAction);
                Assert.Equal(1, server.Target.Id);
            }
        }

        [Fact]
        public void ChannelFlagsAndGuidsAcceptEveryWrittenForm()
        {
            // One channel uses a word and the other a nonzero integer for Enabled; the second also
            // carries a GUID that cannot be parsed.
            var configuration = Read("<Configuration><OrphanChannels>"
                + "<Channel Id=\"1\" Enabled=\"TRUE\" SourceGuid=\"6d1f0a3e-52b4-4c1e-9a77-0c3e5b9d2a01\" />"
                + "<Channel Id=\"2\" Enabled=\"7\" SourceGuid=\"not a guid\" />"
                + "</OrphanChannels></Configuration>");

            var channels = configuration.OrphanChannels;
            Assert.Equal(new[] { true, true }, channels.Select(x => x.Enabled));
            // SourceGuidString is expected in upper case.
            Assert.Equal("6D1F0A3E-52B4-4C1E-9A77-0C3E5B9D2A01", channels[0].SourceGuidString);
            // An unparseable GUID is expected to yield Guid.Empty rather than throw.
            Assert.Equal(System.Guid.Empty, channels[1].SourceGuid);
        }

        /// <summary>
        /// Any nonzero integer counts as true, negatives included; blank text and unknown words
        /// give false.
        /// </summary>
        [Theory]
        [InlineData("False", false)]
        [InlineData("-2", true)]
        [InlineData("0", false)]
        [InlineData(" ", false)]
        [InlineData("yes", false)]
        public void ParseBoolTakesWordsAndIntegers(string text, bool expected)
        {
            Assert.Equal(expected, XmlHelper.ParseBool(text));
        }

        [Fact]
        public void GroupMembersAreSpaceSeparatedIds()
        {
            // Leading, trailing and repeated spaces are dropped, and the string is expected to
            // read back single-spaced.
            var group = new Group { MemberString = " 3  7 " };
            Assert.Equal(new[] { 3, 7 }, group.MemberList);
            Assert.Equal("3 7", group.MemberString);
            Assert.Equal(string.Empty, new Group().MemberString);
            // A non-numeric member is expected to throw FormatException when the string is
            // assigned.
            Assert.Throws<System.FormatException>(() => new Group { MemberString = "3 x" });
            // The element's text content binds to the member list.
            Assert.Equal(new[] { 4, 5 }, Read("<Configuration><UserGroups><Group Id=\"1\">4 5</Group></UserGroups></Configuration>").UserGroups[0].MemberList);
        }

        [Fact]
        public void PermissionsAndWarningsAloneAreNothingToImport()
        {
            // An unknown verb is expected to read as Verbs.Invalid, and a file with only warnings
            // and permissions is expected to have nothing to import.
            var configuration = Read("<Configuration><Warning>w</Warning><Permissions><Permission Id=\"1\" Verb=\"invalid\" /></Permissions></Configuration>");
            using (var host = new TestHost())
            {
                var provider = new XmlSourceDataProvider(host.Context, configuration);
                Assert.False(provider.HasResources());
                Assert.True(provider.HasWarnings());
                Assert.Equal(Verbs.Invalid, configuration.Permissions[0].Verb);
            }
        }
    }
}
