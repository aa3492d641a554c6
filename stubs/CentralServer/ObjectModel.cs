// Stand-in for the central server's object model (CentralServer): base types, object kinds and value enums.
using System;
using System.ComponentModel.DataAnnotations;

namespace CentralServer
{
    /// <summary>
    /// An object stored by the central server. Clone gives a shallow copy of the same type.
    /// </summary>
    public interface ICSObject : ICloneable
    {
        int Id { get; set; }

        CSObjectTypes ObjectType { get; }
    }

    /// <summary>
    /// A named object kept in a folder; all resources share one id space.
    /// </summary>
    public interface IResource : ICSObject
    {
        string Title { get; set; }

        int FolderId { get; set; }
    }

    public abstract class CSObject : ICSObject
    {
        public int Id { get; set; }

        public abstract CSObjectTypes ObjectType { get; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public abstract class Resource : CSObject, IResource
    {
        public string Title { get; set; }

        public int FolderId { get; set; }
    }

    /// <summary>
    /// A resource that permissions can be granted to (users and user groups).
    /// </summary>
    public abstract class Recipient : Resource
    {
    }

    /// <summary>
    /// One value per object type the server stores; the names equal the CLR type names.
    /// </summary>
    public enum CSObjectTypes
    {
        User,
        UserGroup,
        UserGroupLdap,
        Server,
        Device,
        DeviceGroup,
        DeviceChannel,
        DeviceChannelGroup,
        Relation,
        Permission,
        RecordingProfile,
        RecordingConfig,
        RecordingSchedule,
        RecordingScheduleItem,
        Event,
        Action,
        EventActionRule,
        Map,
        GeoMap,
        MapGroup,
        MapItem,
        BinaryData,
        GlobalEvent,
        EventCondition,
        EventSchedule,
        EventScheduleItem,
        MailServer,
        LayoutTemplate,
        VisualGroup,
        Layout,
        LayoutGroup,
        VideoWall,
        UserButton,
        VideoWallGroup,
        UserButtonGroup,
        ExternalService,
        ExternalServiceGroup,
        SharedChannel,
        DataSource,
        DataSourceProfile,
        UserProfile,
        SoftwareCounter,
        VcaCounter,
        ReportConfig,
        DoorConfig,
        SecurityZoneConfig,
        SecurityPartitionConfig,
        SecurityOutputConfig,
        AccessControlConfig,
        BolidOrionConfig,
        OpcClientConfig,
        UserCalendar,
        GsmModem,
        TimeSeriesDatabase,
        DataChannel,
        ClientUnit,
        MqttClient,
        ModbusClient,
        QuickAccessItem,
        Indicator,
        Variable,
        ControlPanel,
        ControlPanelItem,
        ControlPanelGroup
    }

    /// <summary>
    /// What a device (or a device model) can do; a device's ConfigFlags take its model's capabilities.
    /// </summary>
    [Flags]
    public enum DeviceCapabilities
    {
        None = 0,
        Video = 1,
        Audio = 2,
        Ptz = 4,
        Inputs = 8,
        Outputs = 16
    }

    /// <summary>
    /// Rights a permission grants on a resource.
    /// </summary>
    [Flags]
    public enum PermissionFlags
    {
        None = 0,
        [Display(Name = "Просмотр")]
        View = 1,
        [Display(Name = "Управление")]
        Control = 2,
        [Display(Name = "Архив")]
        Archive = 4,
        [Display(Name = "Настройка")]
        Configure = 8
    }

    public enum SharedChannelType
    {
        [Display(Name = "Основной поток")]
        MainStream,
        [Display(Name = "Дополнительный поток")]
        SubStream,
        [Display(Name = "Архив")]
        Archive
    }

    /// <summary>
    /// A device model the server knows; not an object of the configuration itself.
    /// </summary>
    public class DeviceModel
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Vendor { get; set; }

        public string DriverData { get; set; }

        public DeviceCapabilities Capabilities { get; set; }

        internal DeviceModel Clone()
        {
            return (DeviceModel)MemberwiseClone();
        }
    }
}
