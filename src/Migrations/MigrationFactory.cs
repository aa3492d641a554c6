/*
 * Maps each supported object type to the migration class that handles it and builds those
 * migrations. Two parallel paths exist: typed CreateMigration overloads, chosen at compile time
 * from the argument's static type, and the MigrationTypeMap lookup through
 * GetSupportedObjectTypes, GetMigrationType and TryGetMigrationType for callers that only hold a
 * Type. The map and the overloads cover the same 64 object types, so a new migration needs an
 * entry in both. The factory keeps no per-instance state, and Instance is the shared entry point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class MigrationFactory
    {
        /// <summary>
        /// Static initializers run in textual order, so Instance is built before MigrationTypeMap
        /// exists; this works because the constructor never touches the map.
        /// </summary>
        public readonly static MigrationFactory Instance = new MigrationFactory();

        /// <summary>
        /// Keys are matched by exact type, so a subclass of a listed type is not found, and the
        /// grouping of entries has no effect on lookup. Values are the migration classes, whose
        /// names need not match the key, as DeviceChannel maps to ChannelMigration. The map is
        /// static and only read in this class, so every factory instance shares it.
        /// </summary>
        private readonly static Dictionary<Type, Type> MigrationTypeMap = new Dictionary<Type, Type>()
        {
            { typeof(User), typeof(UserMigration) },
            { typeof(UserGroup), typeof(UserGroupMigration) },
            { typeof(UserGroupLdap), typeof(UserGroupLdapMigration) },

            { typeof(Server), typeof(ServerMigration) },
            { typeof(Device), typeof(DeviceMigration) },
            { typeof(DeviceGroup), typeof(DeviceGroupMigration) },
            { typeof(DeviceChannel), typeof(ChannelMigration) },
            { typeof(DeviceChannelGroup), typeof(ChannelGroupMigration) },

            { typeof(Relation), typeof(RelationMigration) },
            { typeof(Permission), typeof(PermissionMigration) },

            { typeof(RecordingProfile), typeof(RecordingProfileMigration) },
            { typeof(RecordingConfig), typeof(RecordingConfigMigration) },
            { typeof(RecordingSchedule), typeof(RecordingScheduleMigration) },
            { typeof(RecordingScheduleItem), typeof(RecordingScheduleItemMigration) },

            { typeof(Event), typeof(EventMigration) },
            { typeof(CentralServer.Action), typeof(ActionMigration) },
            { typeof(EventActionRule), typeof(EventActionRuleMigration) },

            { typeof(Map), typeof(MapMigration) },
            { typeof(GeoMap), typeof(GeoMapMigration) },
            { typeof(MapGroup), typeof(MapGroupMigration) },
            { typeof(MapItem), typeof(MapItemMigration) },
            { typeof(BinaryData), typeof(BinaryDataMigration) },

            { typeof(GlobalEvent), typeof(GlobalEventMigration) },
            { typeof(EventCondition), typeof(EventConditionMigration) },
            { typeof(EventSchedule), typeof(EventScheduleMigration) },
            { typeof(EventScheduleItem), typeof(EventScheduleItemMigration) },

            { typeof(MailServer), typeof(MailServerMigration) },

            { typeof(LayoutTemplate), typeof(LayoutTemplateMigration) },
            { typeof(VisualGroup), typeof(VisualGroupMigration) },
            { typeof(Layout), typeof(LayoutMigration) },
            { typeof(LayoutGroup), typeof(LayoutGroupMigration) },

            { typeof(VideoWall), typeof(VideoWallMigration) },
            { typeof(UserButton), typeof(UserButtonMigration) },
            { typeof(VideoWallGroup), typeof(VideoWallGroupMigration) },
            { typeof(UserButtonGroup), typeof(UserButtonGroupMigration) },

            { typeof(ExternalService), typeof(ExternalServiceMigration) },
            { typeof(ExternalServiceGroup), typeof(ExternalServiceGroupMigration) },

            { typeof(SharedChannel), typeof(SharedChannelMigration) },

            { typeof(DataSource), typeof(DataSourceMigration) },
            { typeof(DataSourceProfile), typeof(DataSourceProfileMigration) },

            { typeof(UserProfile), typeof(UserProfileMigration) },

            { typeof(SoftwareCounter),  typeof(SoftwareCounterMigration) },
            { typeof(VcaCounter),  typeof(VcaCounterMigration) },

            { typeof(ReportConfig), typeof(ReportConfigMigration) },
            { typeof(DoorConfig), typeof(DoorConfigMigration) },
            { typeof(SecurityZoneConfig), typeof(SecurityZoneConfigMigration) },
            { typeof(SecurityPartitionConfig), typeof(SecurityPartitionConfigMigration) },
            { typeof(SecurityOutputConfig), typeof(SecurityOutputConfigMigration) },
            { typeof(AccessControlConfig), typeof(AccessControlConfigMigration) },
            { typeof(BolidOrionConfig), typeof(BolidOrionConfigMigration) },
            { typeof(OpcClientConfig), typeof(OpcClientConfigMigration) },
            { typeof(UserCalendar), typeof(UserCalendarMigration) },
            { typeof(GsmModem), typeof(GsmModemMigration) },

            { typeof(TimeSeriesDatabase), typeof(TimeSeriesDatabaseMigration) },
            { typeof(DataChannel), typeof(DataChannelMigration) },

            { typeof(ClientUnit), typeof(ClientUnitMigration) },
            { typeof(MqttClient), typeof(MqttClientMigration) },
            { typeof(ModbusClient), typeof(ModbusClientMigration) },

            { typeof(QuickAccessItem), typeof(QuickAccessItemMigration) },

            { typeof(Indicator), typeof(IndicatorMigration) },
            { typeof(Variable), typeof(VariableMigration) },
            { typeof(ControlPanel), typeof(ControlPanelMigration) },
            { typeof(ControlPanelItem), typeof(ControlPanelItemMigration) },
            { typeof(ControlPanelGroup), typeof(ControlPanelGroupMigration) },
        };

        /// <summary>
        /// Each overload wraps its argument in a new migration without any check, so a null
        /// argument reaches the migration constructor unchanged. The overload is picked from the
        /// argument's compile-time type, so a value typed as a base type cannot reach it. The first
        /// call for a given migration class also runs that class's static constructor, where
        /// migrations such as GsmModemMigration register their parent and dependencies.
        /// </summary>
        public UserMigration CreateMigration(User user)
        {
            return new UserMigration(user);
        }

        public UserGroupMigration CreateMigration(UserGroup userGroup)
        {
            return new UserGroupMigration(userGroup);
        }

        public UserGroupLdapMigration CreateMigration(UserGroupLdap userGroupLdap)
        {
            return new UserGroupLdapMigration(userGroupLdap);
        }

        public ServerMigration CreateMigration(Server server)
        {
            return new ServerMigration(server);
        }

        /// <summary>
        /// model defaults to null and is passed straight to DeviceMigration, so callers may omit
        /// it.
        /// </summary>
        public DeviceMigration CreateMigration(Device device, DeviceModel model = null)
        {
            return new DeviceMigration(device, model);
        }

        public DeviceGroupMigration CreateMigration(DeviceGroup deviceGroup)
        {
            return new DeviceGroupMigration(deviceGroup);
        }

        /// <summary>
        /// DeviceChannel and DeviceChannelGroup produce ChannelMigration and ChannelGroupMigration,
        /// matching their map entries.
        /// </summary>
        public ChannelMigration CreateMigration(DeviceChannel channel)
        {
            return new ChannelMigration(channel);
        }

        public ChannelGroupMigration CreateMigration(DeviceChannelGroup channelGroup)
        {
            return new ChannelGroupMigration(channelGroup);
        }

        public RelationMigration CreateMigration(Relation relation)
        {
            return new RelationMigration(relation);
        }

        public PermissionMigration CreateMigration(Permission permission)
        {
            return new PermissionMigration(permission);
        }

        public RecordingProfileMigration CreateMigration(RecordingProfile recordingProfile)
        {
            return new RecordingProfileMigration(recordingProfile);
        }

        public RecordingConfigMigration CreateMigration(RecordingConfig recordingConfig)
        {
            return new RecordingConfigMigration(recordingConfig);
        }

        public RecordingScheduleMigration CreateMigration(RecordingSchedule recordingSchedule)
        {
            return new RecordingScheduleMigration(recordingSchedule);
        }

        public RecordingScheduleItemMigration CreateMigration(RecordingScheduleItem recordingScheduleItem)
        {
            return new RecordingScheduleItemMigration(recordingScheduleItem);
        }

        public EventMigration CreateMigration(Event @event)
        {
            return new EventMigration(@event);
        }

        /// <summary>
        /// The parameter is qualified as CentralServer.Action because the file also imports System,
        /// where Action names a delegate type.
        /// </summary>
        public ActionMigration CreateMigration(CentralServer.Action action)
        {
            return new ActionMigration(action);
        }

        public EventActionRuleMigration CreateMigration(EventActionRule eventActionRule)
        {
            return new EventActionRuleMigration(eventActionRule);
        }

        public MapMigration CreateMigration(Map map)
        {
            return new MapMigration(map);
        }

        public GeoMapMigration CreateMigration(GeoMap geoMap)
        {
            return new GeoMapMigration(geoMap);
        }

        public MapGroupMigration CreateMigration(MapGroup mapGroup)
        {
            return new MapGroupMigration(mapGroup);
        }

        public MapItemMigration CreateMigration(MapItem mapItem)
        {
            return new MapItemMigration(mapItem);
        }

        public BinaryDataMigration CreateMigration(BinaryData binaryData)
        {
            return new BinaryDataMigration(binaryData);
        }

        public GlobalEventMigration CreateMigration(GlobalEvent globalEvent)
        {
            return new GlobalEventMigration(globalEvent);
        }

        public EventConditionMigration CreateMigration(EventCondition eventCondition)
        {
            return new EventConditionMigration(eventCondition);
        }

        public EventScheduleMigration CreateMigration(EventSchedule eventSchedule)
        {
            return new EventScheduleMigration(eventSchedule);
        }

        public EventScheduleItemMigration CreateMigration(EventScheduleItem eventScheduleItem)
        {
            return new EventScheduleItemMigration(eventScheduleItem);
        }

        public MailServerMigration CreateMigration(MailServer mailServer)
        {
            return new MailServerMigration(mailServer);
        }

        public LayoutTemplateMigration CreateMigration(LayoutTemplate layoutTemplate)
        {
            return new LayoutTemplateMigration(layoutTemplate);
        }

        public VisualGroupMigration CreateMigration(VisualGroup visualGroup)
        {
            return new VisualGroupMigration(visualGroup);
        }

        public LayoutMigration CreateMigration(Layout layout)
        {
            return new LayoutMigration(layout);
        }

        public LayoutGroupMigration CreateMigration(LayoutGroup layoutGroup)
        {
            return new LayoutGroupMigration(layoutGroup);
        }

        public VideoWallMigration CreateMigration(VideoWall videoWall)
        {
            return new VideoWallMigration(videoWall);
        }

        public UserButtonMigration CreateMigration(UserButton userButton)
        {
            return new UserButtonMigration(userButton);
        }

        public VideoWallGroupMigration CreateMigration(VideoWallGroup videoWallGroup)
        {
            return new VideoWallGroupMigration(videoWallGroup);
        }

        public UserButtonGroupMigration CreateMigration(UserButtonGroup userButtonGroup)
        {
            return new UserButtonGroupMigration(userButtonGroup);
        }

        public ExternalServiceMigration CreateMigration(ExternalService externalService)
        {
            return new ExternalServiceMigration(externalService);
        }

        public ExternalServiceGroupMigration CreateMigration(ExternalServiceGroup externalServiceGroup)
        {
            return new ExternalServiceGroupMigration(externalServiceGroup);
        }

        public SharedChannelMigration CreateMigration(SharedChannel sharedChannel)
        {
            return new SharedChannelMigration(sharedChannel);
        }

        public DataSourceMigration CreateMigration(DataSource dataSource)
        {
            return new DataSourceMigration(dataSource);
        }

        public DataSourceProfileMigration CreateMigration(DataSourceProfile dataSourceProfile)
        {
            return new DataSourceProfileMigration(dataSourceProfile);
        }

        public UserProfileMigration CreateMigration(UserProfile userProfile)
        {
            return new UserProfileMigration(userProfile);
        }

        public SoftwareCounterMigration CreateMigration(SoftwareCounter counter)
        {
            return new SoftwareCounterMigration(counter);
        }

        public VcaCounterMigration CreateMigration(VcaCounter vcaCounter)
        {
            return new VcaCounterMigration(vcaCounter);
        }

        /// <summary>
        /// ReportConfig, DoorConfig and the three Security*Config migrations built from here on add
        /// nothing to ResourceMigration except a constructor.
        /// </summary>
        public ReportConfigMigration CreateMigration(ReportConfig report)
        {
            return new ReportConfigMigration(report);
        }

        public DoorConfigMigration CreateMigration(DoorConfig door)
        {
            return new DoorConfigMigration(door);
        }

        public SecurityZoneConfigMigration CreateMigration(SecurityZoneConfig zone)
        {
            return new SecurityZoneConfigMigration(zone);
        }

        public SecurityPartitionConfigMigration CreateMigration(SecurityPartitionConfig partition)
        {
            return new SecurityPartitionConfigMigration(partition);
        }

        public SecurityOutputConfigMigration CreateMigration(SecurityOutputConfig output)
        {
            return new SecurityOutputConfigMigration(output);
        }

        public AccessControlConfigMigration CreateMigration(AccessControlConfig accessControl)
        {
            return new AccessControlConfigMigration(accessControl);
        }

        public BolidOrionConfigMigration CreateMigration(BolidOrionConfig bolidOrion)
        {
            return new BolidOrionConfigMigration(bolidOrion);
        }

        public OpcClientConfigMigration CreateMigration(OpcClientConfig opcClient)
        {
            return new OpcClientConfigMigration(opcClient);
        }

        public UserCalendarMigration CreateMigration(UserCalendar userCalendar)
        {
            return new UserCalendarMigration(userCalendar);
        }

        public GsmModemMigration CreateMigration(GsmModem gsmModem)
        {
            return new GsmModemMigration(gsmModem);
        }

        public TimeSeriesDatabaseMigration CreateMigration(TimeSeriesDatabase timeSeriesDatabase)
        {
            return new TimeSeriesDatabaseMigration(timeSeriesDatabase);
        }
        /// <summary>
        /// The returned DataChannelMigration clears MainStorageId only when it creates a new
        /// target, not at construction.
        /// </summary>
        public DataChannelMigration CreateMigration(DataChannel dataChannel)
        {
            return new DataChannelMigration(dataChannel);
        }

        public ClientUnitMigration CreateMigration(ClientUnit clientUnit)
        {
            return new ClientUnitMigration(clientUnit);
        }

        /// <summary>
        /// MqttClientMigration registers its parent as Server while ModbusClientMigration uses
        /// IResource, although both follow ServerId.
        /// </summary>
        public MqttClientMigration CreateMigration(MqttClient mqttClient)
        {
            return new MqttClientMigration(mqttClient);
        }
        public ModbusClientMigration CreateMigration(ModbusClient modbusClient)
        {
            return new ModbusClientMigration(modbusClient);
        }
        /// <summary>
        /// The returned migration is already marked visible by its constructor.
        /// </summary>
        public QuickAccessItemMigration CreateMigration(QuickAccessItem quickAccessItem)
        {
            return new QuickAccessItemMigration(quickAccessItem);
        }
        public IndicatorMigration CreateMigration(Indicator indicator)
        {
            return new IndicatorMigration(indicator);
        }
        public VariableMigration CreateMigration(Variable variable)
        {
            return new VariableMigration(variable);
        }

        public ControlPanelMigration CreateMigration(ControlPanel controlPanel)
        {
            return new ControlPanelMigration(controlPanel);
        }
        /// <summary>
        /// The returned migration is non-selectable and in the Item phase, as set by its
        /// constructor; ControlPanelMigration later renumbers such item migrations found among its
        /// Dependencies.
        /// </summary>
        public ControlPanelItemMigration CreateMigration(ControlPanelItem controlPanelItem)
        {
            return new ControlPanelItemMigration(controlPanelItem);
        }
        public ControlPanelGroupMigration CreateMigration(ControlPanelGroup controlPanelGroup)
        {
            return new ControlPanelGroupMigration(controlPanelGroup);
        }

        /// <summary>
        /// Returns a fresh array of the map keys, so callers may change it without affecting the
        /// map; its order follows Dictionary enumeration, which is not guaranteed to match the
        /// listing above.
        /// </summary>
        public Type[] GetSupportedObjectTypes()
        {
            return MigrationTypeMap.Keys.ToArray();
        }

        /// <summary>
        /// Throwing counterpart of TryGetMigrationType: typeof(DataChannel) yields
        /// typeof(DataChannelMigration), while an unregistered type raises NotSupportedException
        /// naming the type's full name.
        /// </summary>
        public Type GetMigrationType(Type objectType)
        {
            Type result;

            if (TryGetMigrationType(objectType, out result))
            {
                return result;
            }

            // objectType is non-null here, since a null key would already have made
            // Dictionary.TryGetValue throw ArgumentNullException.
            throw new NotSupportedException("No migration type registered for " + objectType.FullName);
        }

        /// <summary>
        /// Returns false and sets migrationType to null for any type not listed, including
        /// subclasses of listed types; a null objectType throws ArgumentNullException from the
        /// dictionary.
        /// </summary>
        public bool TryGetMigrationType(Type objectType, out Type migrationType)
        {
            return MigrationTypeMap.TryGetValue(objectType, out migrationType);
        }
    }
}
