// Stand-in for the central server's resource types (CentralServer): named objects with a title and a folder.
using System;

namespace CentralServer
{
    public class AccessControlConfig : Resource
    {
        public int ServerId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.AccessControlConfig;
    }

    public class Action : Resource
    {
        public int TargetId { get; set; }

        public int ResourceParameterId { get; set; }

        public bool IsSystemObject { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.Action;
    }

    public class BolidOrionConfig : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.BolidOrionConfig;
    }

    public class ClientUnit : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.ClientUnit;
    }

    public class ControlPanel : Resource
    {
        public int ServerId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.ControlPanel;
    }

    public class ControlPanelGroup : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.ControlPanelGroup;
    }

    public class DataChannel : Resource
    {
        public int MainStorageId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.DataChannel;
    }

    public class DataSource : Resource
    {
        public int ServerId { get; set; }

        public int ProfileId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.DataSource;
    }

    public class DataSourceProfile : Resource
    {
        public int DatabaseId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.DataSourceProfile;
    }

    public class Device : Resource
    {
        public int ParentId { get; set; }

        public int ModelId { get; set; }

        public DeviceCapabilities ConfigFlags { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.Device;
    }

    public class DeviceChannel : Resource
    {
        public int ParentId { get; set; }

        public int Index { get; set; }

        public bool IsEnabled { get; set; }

        public Guid SourceGuid { get; set; }

        public int MainStorageId { get; set; }

        public int SubStreamStorageId { get; set; }

        public int EdgeStreamStorageId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.DeviceChannel;
    }

    public class DeviceChannelGroup : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.DeviceChannelGroup;
    }

    public class DeviceGroup : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.DeviceGroup;
    }

    public class DoorConfig : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.DoorConfig;
    }

    public class Event : Resource
    {
        public int SourceId { get; set; }

        public int ResourceParameterId { get; set; }

        public bool IsSystemObject { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.Event;
    }

    public class EventCondition : Resource
    {
        public int ServerId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.EventCondition;
    }

    public class EventSchedule : Resource
    {
        public int UserCalendarId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.EventSchedule;
    }

    public class ExternalService : Resource
    {
        public int ParentId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.ExternalService;
    }

    public class ExternalServiceGroup : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.ExternalServiceGroup;
    }

    public class GeoMap : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.GeoMap;
    }

    public class GlobalEvent : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.GlobalEvent;
    }

    public class GsmModem : Resource
    {
        public int ServerId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.GsmModem;
    }

    public class Indicator : Resource
    {
        public int ServerId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.Indicator;
    }

    public class Layout : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.Layout;
    }

    public class LayoutGroup : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.LayoutGroup;
    }

    public class LayoutTemplate : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.LayoutTemplate;
    }

    public class MailServer : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.MailServer;
    }

    public class Map : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.Map;
    }

    public class MapGroup : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.MapGroup;
    }

    public class ModbusClient : Resource
    {
        public int ServerId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.ModbusClient;
    }

    public class MqttClient : Resource
    {
        public int ServerId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.MqttClient;
    }

    public class OpcClientConfig : Resource
    {
        public int ServerId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.OpcClientConfig;
    }

    public class RecordingConfig : Resource
    {
        public int RecordingProfileId { get; set; }

        public int ScheduleId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.RecordingConfig;
    }

    public class RecordingProfile : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.RecordingProfile;
    }

    public class RecordingSchedule : Resource
    {
        public int UserCalendarId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.RecordingSchedule;
    }

    public class ReportConfig : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.ReportConfig;
    }

    public class SecurityOutputConfig : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.SecurityOutputConfig;
    }

    public class SecurityPartitionConfig : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.SecurityPartitionConfig;
    }

    public class SecurityZoneConfig : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.SecurityZoneConfig;
    }

    public class Server : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.Server;
    }

    public class SoftwareCounter : Resource
    {
        public int ServerId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.SoftwareCounter;
    }

    public class TimeSeriesDatabase : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.TimeSeriesDatabase;
    }

    public class User : Recipient
    {
        public string FullName { get; set; }

        public string EMail { get; set; }

        public bool Enabled { get; set; }

        public string Password { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.User;
    }

    public class UserButton : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.UserButton;
    }

    public class UserButtonGroup : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.UserButtonGroup;
    }

    public class UserCalendar : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.UserCalendar;
    }

    public class UserGroup : Recipient
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.UserGroup;
    }

    public class UserGroupLdap : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.UserGroupLdap;
    }

    public class Variable : Resource
    {
        public int ParentId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.Variable;
    }

    public class VcaCounter : Resource
    {
        public int ParentId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.VcaCounter;
    }

    public class VideoWall : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.VideoWall;
    }

    public class VideoWallGroup : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.VideoWallGroup;
    }

    public class VisualGroup : Resource
    {
        public override CSObjectTypes ObjectType => CSObjectTypes.VisualGroup;
    }
}
