/*
 * Turns a read-only entity set from a central server configuration into migration objects and
 * hands them to a shared migration context. Fill first stores a cloned copy of the first server
 * entity as the context's source server. It then asks the MigrationFactory singleton for one
 * migration per entity, across a fixed list of entity types. Finally it attaches each migration to
 * the context and adds it to MigrationData, ordered by the source object type. EntitySet must be
 * assigned before Fill runs, because every step reads it and a null value throws a
 * NullReferenceException.
 */
using System.Collections.Generic;
using System.Linq;
using Action = CentralServer.Action;

namespace Garvanex.Migration.SourceDataProviders.Db
{
    /// <summary>
    /// A source data provider that reads its entities only through the EntitySet property and
    /// writes its results only into the context it was built with.
    /// </summary>
    public class StandaloneConfigurationDataProvider : ISourceDataProvider
    {
        /// <summary>
        /// Shared with the caller: Fill writes the source server and every created migration into
        /// its MigrationData, and each migration gets this same instance as its Context.
        /// </summary>
        private readonly MigrationContext _migrationContext;

        /// <summary>
        /// Only stores the context; EntitySet is set separately, and the provider can do nothing
        /// useful until both are present.
        /// </summary>
        public StandaloneConfigurationDataProvider(MigrationContext migrationContext)
        {
            _migrationContext = migrationContext;
        }

        /// <summary>
        /// Read-only view of the loaded configuration; every GetReadOnlyEntityMap call in this
        /// class reads from it, and none of them change it.
        /// </summary>
        public Data.IReadOnlyEntitySet EntitySet { get; set; }

        /// <summary>
        /// Does its work in three steps: pick the source server, build migrations for each listed
        /// type, then register them in sorted order. Calling it twice adds a second set of
        /// migrations, since nothing here clears MigrationData first.
        /// </summary>
        public void Fill()
        {
            // ToList forces the lazy GetSourceObjects sequence to run once, so every server is
            // cloned here and not again on later reads.
            var servers = GetSourceObjects<CentralServer.Server>().ToList();

            // Uses the first server in the map's enumeration order, and drops any others here. An
            // empty map yields the default value of the type. This is a clone, while the Server
            // migrations built below wrap the map's own instances.
            _migrationContext.MigrationData.SourceServer = servers.FirstOrDefault();

            // Collects migrations in the order of the AddRange calls that follow. That order
            // matters only as a tie-break in the sort at the end of the method.
            var objects = new List<Migrations.Migration>();
            // Each line maps every value of one entity type's map to a migration through the
            // factory singleton. An entity type that has no line here gets no migration at all, so
            // adding a new type means adding a line.
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.Server>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.UserGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.UserGroupLdap>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.User>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.Device>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.DeviceGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.DeviceChannel>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.DeviceChannelGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.Relation>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.Permission>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.RecordingProfile>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.RecordingConfig>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.RecordingSchedule>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.RecordingScheduleItem>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.Event>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            // Action here is the aliased CentralServer.Action entity type.
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<Action>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.EventActionRule>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.Map>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.GeoMap>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.MapGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.MapItem>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.BinaryData>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.GlobalEvent>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.EventCondition>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.EventSchedule>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.EventScheduleItem>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.MailServer>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.LayoutTemplate>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.VisualGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.Layout>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.LayoutGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.VideoWall>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.UserButton>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.VideoWallGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.UserButtonGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.ExternalService>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.ExternalServiceGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.SharedChannel>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.DataSource>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.DataSourceProfile>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.UserProfile>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.SoftwareCounter>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.VcaCounter>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.ReportConfig>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.DoorConfig>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.SecurityZoneConfig>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.SecurityPartitionConfig>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.SecurityOutputConfig>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.AccessControlConfig>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.BolidOrionConfig>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.OpcClientConfig>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.UserCalendar>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.GsmModem>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.TimeSeriesDatabase>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.DataChannel>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.ClientUnit>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.MqttClient>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.ModbusClient>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.QuickAccessItem>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.Indicator>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.Variable>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.ControlPanel>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.ControlPanelItem>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));
            // This is the last type collected. Its position only decides ties among migrations
            // that share an ObjectType in the sort below.
            objects.AddRange(EntitySet.GetReadOnlyEntityMap<CentralServer.ControlPanelGroup>().Values.Select(x => Migrations.MigrationFactory.Instance.CreateMigration(x)));

            // OrderBy is a stable sort, so migrations with equal ObjectType keep the order in
            // which they were added above. For example, if a Server migration and a Device
            // migration shared an ObjectType, the Server one would stay first. A migration with no
            // Source yields a null key, which the default comparer places ahead of non-null keys.
            foreach (var migration in objects.OrderBy(x => x.Source?.ObjectType))
            {
                // The context is set before the migration is added, so it is already in place when
                // MigrationData receives the migration.
                migration.Context = _migrationContext;
                _migrationContext.MigrationData.Add(migration);
            }
        }
  
        /// <summary>
        /// Lazily yields a clone of each value in the type's map, cast to T. Every enumeration
        /// clones afresh, so callers should materialize the result once. If Clone returns an object
        /// that is not a T, the cast throws InvalidCastException. Changes to the clones never reach
        /// EntitySet.
        /// </summary>
        private IEnumerable<T> GetSourceObjects<T>() where T : CentralServer.ICSObject
        {
            return EntitySet.GetReadOnlyEntityMap<T>().Select(keyValuePair => (T)keyValuePair.Value.Clone());
        }
    }
}
