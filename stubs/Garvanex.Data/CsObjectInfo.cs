// Stand-in for the client's object-type metadata (Garvanex.Data): names, icons and map factories per object type.
using System;
using System.Collections.Generic;
using CentralServer;
using Action = CentralServer.Action;

namespace Garvanex.Data
{
    /// <summary>
    /// What the client knows about one object type: its CLR type, enum value, display names and icon.
    /// </summary>
    public class CsObjectInfo
    {
        private readonly Func<EntityMap> _createEntityMap;

        internal CsObjectInfo(Type type, CSObjectTypes csObjectType, string name, string tableName, ImageType imageType, Func<EntityMap> createEntityMap)
        {
            Type = type;
            CsObjectType = csObjectType;
            Name = name;
            TableName = tableName;
            ImageType = imageType;
            _createEntityMap = createEntityMap;
        }

        public Type Type { get; }

        public CSObjectTypes CsObjectType { get; }

        /// <summary>
        /// Singular display name, e.g. "Устройство".
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Plural display name, e.g. "Устройства".
        /// </summary>
        public string TableName { get; }

        public ImageType ImageType { get; }

        /// <summary>
        /// Stored in the server's configuration database, so the client keeps a map of it.
        /// </summary>
        public bool IsConfigDb => true;

        /// <summary>
        /// Can be asked for with an ObjectRequest.
        /// </summary>
        public bool IsRequestSupported => true;

        /// <summary>
        /// A new empty map for objects of this type.
        /// </summary>
        public EntityMap CreateEntityMap()
        {
            return _createEntityMap();
        }
    }

    public static class ServerDataExtensions
    {
        private static readonly Dictionary<Type, CsObjectInfo> ByType = new Dictionary<Type, CsObjectInfo>();
        private static readonly Dictionary<CSObjectTypes, CsObjectInfo> ByEnum = new Dictionary<CSObjectTypes, CsObjectInfo>();

        static ServerDataExtensions()
        {
            Register<User>(CSObjectTypes.User, "Пользователь", "Пользователи", ImageType.User);
            Register<UserGroup>(CSObjectTypes.UserGroup, "Группа пользователей", "Группы пользователей", ImageType.UserGroup);
            Register<UserGroupLdap>(CSObjectTypes.UserGroupLdap, "Группа каталога LDAP", "Группы каталога LDAP", ImageType.None);
            Register<Server>(CSObjectTypes.Server, "Сервер", "Серверы", ImageType.None);
            Register<Device>(CSObjectTypes.Device, "Устройство", "Устройства", ImageType.Device);
            Register<DeviceGroup>(CSObjectTypes.DeviceGroup, "Группа устройств", "Группы устройств", ImageType.DeviceGroup);
            Register<DeviceChannel>(CSObjectTypes.DeviceChannel, "Канал", "Каналы", ImageType.Channel);
            Register<DeviceChannelGroup>(CSObjectTypes.DeviceChannelGroup, "Группа каналов", "Группы каналов", ImageType.ChannelGroup);
            Register<Relation>(CSObjectTypes.Relation, "Связь", "Связи", ImageType.None);
            Register<Permission>(CSObjectTypes.Permission, "Право доступа", "Права доступа", ImageType.None);
            Register<RecordingProfile>(CSObjectTypes.RecordingProfile, "Профиль записи", "Профили записи", ImageType.None);
            Register<RecordingConfig>(CSObjectTypes.RecordingConfig, "Настройка записи", "Настройки записи", ImageType.None);
            Register<RecordingSchedule>(CSObjectTypes.RecordingSchedule, "Расписание записи", "Расписания записи", ImageType.None);
            Register<RecordingScheduleItem>(CSObjectTypes.RecordingScheduleItem, "Элемент расписания записи", "Элементы расписаний записи", ImageType.None);
            Register<Event>(CSObjectTypes.Event, "Событие", "События", ImageType.None);
            Register<Action>(CSObjectTypes.Action, "Действие", "Действия", ImageType.None);
            Register<EventActionRule>(CSObjectTypes.EventActionRule, "Правило событие-действие", "Правила событие-действие", ImageType.None);
            Register<Map>(CSObjectTypes.Map, "Карта", "Карты", ImageType.None);
            Register<GeoMap>(CSObjectTypes.GeoMap, "Географическая карта", "Географические карты", ImageType.None);
            Register<MapGroup>(CSObjectTypes.MapGroup, "Группа карт", "Группы карт", ImageType.None);
            Register<MapItem>(CSObjectTypes.MapItem, "Элемент карты", "Элементы карт", ImageType.None);
            Register<BinaryData>(CSObjectTypes.BinaryData, "Двоичные данные", "Двоичные данные", ImageType.None);
            Register<GlobalEvent>(CSObjectTypes.GlobalEvent, "Глобальное событие", "Глобальные события", ImageType.None);
            Register<EventCondition>(CSObjectTypes.EventCondition, "Условие события", "Условия событий", ImageType.None);
            Register<EventSchedule>(CSObjectTypes.EventSchedule, "Расписание событий", "Расписания событий", ImageType.None);
            Register<EventScheduleItem>(CSObjectTypes.EventScheduleItem, "Элемент расписания событий", "Элементы расписаний событий", ImageType.None);
            Register<MailServer>(CSObjectTypes.MailServer, "Почтовый сервер", "Почтовые серверы", ImageType.None);
            Register<LayoutTemplate>(CSObjectTypes.LayoutTemplate, "Шаблон раскладки", "Шаблоны раскладок", ImageType.None);
            Register<VisualGroup>(CSObjectTypes.VisualGroup, "Визуальная группа", "Визуальные группы", ImageType.None);
            Register<Layout>(CSObjectTypes.Layout, "Раскладка", "Раскладки", ImageType.None);
            Register<LayoutGroup>(CSObjectTypes.LayoutGroup, "Группа раскладок", "Группы раскладок", ImageType.None);
            Register<VideoWall>(CSObjectTypes.VideoWall, "Видеостена", "Видеостены", ImageType.None);
            Register<UserButton>(CSObjectTypes.UserButton, "Пользовательская кнопка", "Пользовательские кнопки", ImageType.None);
            Register<VideoWallGroup>(CSObjectTypes.VideoWallGroup, "Группа видеостен", "Группы видеостен", ImageType.None);
            Register<UserButtonGroup>(CSObjectTypes.UserButtonGroup, "Группа пользовательских кнопок", "Группы пользовательских кнопок", ImageType.None);
            Register<ExternalService>(CSObjectTypes.ExternalService, "Внешний сервис", "Внешние сервисы", ImageType.None);
            Register<ExternalServiceGroup>(CSObjectTypes.ExternalServiceGroup, "Группа внешних сервисов", "Группы внешних сервисов", ImageType.None);
            Register<SharedChannel>(CSObjectTypes.SharedChannel, "Общий канал", "Общие каналы", ImageType.None);
            Register<DataSource>(CSObjectTypes.DataSource, "Источник данных", "Источники данных", ImageType.None);
            Register<DataSourceProfile>(CSObjectTypes.DataSourceProfile, "Профиль источника данных", "Профили источников данных", ImageType.None);
            Register<UserProfile>(CSObjectTypes.UserProfile, "Профиль пользователя", "Профили пользователей", ImageType.None);
            Register<SoftwareCounter>(CSObjectTypes.SoftwareCounter, "Программный счётчик", "Программные счётчики", ImageType.None);
            Register<VcaCounter>(CSObjectTypes.VcaCounter, "Счётчик видеоаналитики", "Счётчики видеоаналитики", ImageType.None);
            Register<ReportConfig>(CSObjectTypes.ReportConfig, "Отчёт", "Отчёты", ImageType.None);
            Register<DoorConfig>(CSObjectTypes.DoorConfig, "Дверь", "Двери", ImageType.None);
            Register<SecurityZoneConfig>(CSObjectTypes.SecurityZoneConfig, "Охранная зона", "Охранные зоны", ImageType.None);
            Register<SecurityPartitionConfig>(CSObjectTypes.SecurityPartitionConfig, "Охранный раздел", "Охранные разделы", ImageType.None);
            Register<SecurityOutputConfig>(CSObjectTypes.SecurityOutputConfig, "Охранный выход", "Охранные выходы", ImageType.None);
            Register<AccessControlConfig>(CSObjectTypes.AccessControlConfig, "Система контроля доступа", "Системы контроля доступа", ImageType.None);
            Register<BolidOrionConfig>(CSObjectTypes.BolidOrionConfig, "Охранная панель", "Охранные панели", ImageType.None);
            Register<OpcClientConfig>(CSObjectTypes.OpcClientConfig, "Клиент OPC", "Клиенты OPC", ImageType.None);
            Register<UserCalendar>(CSObjectTypes.UserCalendar, "Календарь", "Календари", ImageType.None);
            Register<GsmModem>(CSObjectTypes.GsmModem, "GSM-модем", "GSM-модемы", ImageType.None);
            Register<TimeSeriesDatabase>(CSObjectTypes.TimeSeriesDatabase, "База временных рядов", "Базы временных рядов", ImageType.None);
            Register<DataChannel>(CSObjectTypes.DataChannel, "Канал данных", "Каналы данных", ImageType.None);
            Register<ClientUnit>(CSObjectTypes.ClientUnit, "Клиентское место", "Клиентские места", ImageType.None);
            Register<MqttClient>(CSObjectTypes.MqttClient, "Клиент MQTT", "Клиенты MQTT", ImageType.None);
            Register<ModbusClient>(CSObjectTypes.ModbusClient, "Клиент Modbus", "Клиенты Modbus", ImageType.None);
            Register<QuickAccessItem>(CSObjectTypes.QuickAccessItem, "Элемент быстрого доступа", "Элементы быстрого доступа", ImageType.None);
            Register<Indicator>(CSObjectTypes.Indicator, "Индикатор", "Индикаторы", ImageType.None);
            Register<Variable>(CSObjectTypes.Variable, "Переменная", "Переменные", ImageType.None);
            Register<ControlPanel>(CSObjectTypes.ControlPanel, "Панель управления", "Панели управления", ImageType.None);
            Register<ControlPanelItem>(CSObjectTypes.ControlPanelItem, "Элемент панели управления", "Элементы панелей управления", ImageType.None);
            Register<ControlPanelGroup>(CSObjectTypes.ControlPanelGroup, "Группа панелей управления", "Группы панелей управления", ImageType.None);
        }

        public static CSObjectTypes GetCsObjectType<T>() where T : ICSObject
        {
            return typeof(T).GetCsObjectInfo().CsObjectType;
        }

        /// <summary>
        /// Throws NotSupportedException for a type that is not an object type of the server.
        /// </summary>
        public static CsObjectInfo GetCsObjectInfo(this Type type)
        {
            if (type == null || !ByType.TryGetValue(type, out var info))
                throw new NotSupportedException("Not a central server object type: " + type?.FullName);
            return info;
        }

        public static CsObjectInfo GetCsObjectInfo(this CSObjectTypes type)
        {
            if (!ByEnum.TryGetValue(type, out var info))
                throw new NotSupportedException("Unknown central server object type: " + type);
            return info;
        }

        /// <summary>
        /// A request entry carrying a copy of the object; a negative id asks the server to create it.
        /// </summary>
        public static UpdateRequestObject ToUpdateRequestObject(this ICSObject obj)
        {
            return new UpdateRequestObject(obj);
        }

        /// <summary>
        /// Created locally and not yet on the server (negative temporary id).
        /// </summary>
        public static bool IsNew(this ICSObject obj)
        {
            return obj != null && obj.Id < 0;
        }

        private static void Register<T>(CSObjectTypes csObjectType, string name, string tableName, ImageType imageType) where T : class, ICSObject
        {
            var info = new CsObjectInfo(typeof(T), csObjectType, name, tableName, imageType, () => new EntityMap<T>());
            ByType.Add(typeof(T), info);
            ByEnum.Add(csObjectType, info);
        }
    }
}
