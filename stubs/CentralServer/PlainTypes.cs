// Stand-in for the central server's plain object types (CentralServer): items, links and permissions.
using System;
using System.Collections.Generic;

namespace CentralServer
{
    public class BinaryData : CSObject
    {
        public int ResourceId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.BinaryData;
    }

    public class ControlPanelItem : CSObject
    {
        public int ControlPanelId { get; set; }

        public int ResourceId { get; set; }

        public string ItemId { get; set; }

        public int Index { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.ControlPanelItem;
    }

    public class EventActionRule : CSObject
    {
        public int ServerId { get; set; }

        public int SourceId { get; set; }

        public int EventId { get; set; }

        public int TargetId { get; set; }

        public int ActionId { get; set; }

        public int ConditionId { get; set; }

        public int ScheduleId { get; set; }

        public int ActionParameterId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.EventActionRule;
    }

    public class EventScheduleItem : CSObject
    {
        public int ResourceId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.EventScheduleItem;
    }

    public class MapItem : CSObject
    {
        public int ResourceId { get; set; }

        public int LinkedResourceId { get; set; }

        public int LinkedResourceId2 { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.MapItem;
    }

    /// <summary>
    /// Rights of a recipient (user or user group) on a resource. A permission sent to the server
    /// carries the rights to grant as AddedFlags; the server adds them to Flags when it stores it.
    /// </summary>
    public class Permission : CSObject
    {
        public int ResourceId { get; set; }

        public int RecipientId { get; set; }

        public PermissionFlags Flags { get; set; }

        public PermissionFlags AddedFlags { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.Permission;

        /// <summary>
        /// Each granted right on its own, e.g. View and Archive for Flags = View | Archive.
        /// </summary>
        public IEnumerable<PermissionFlags> GetUserPermissions()
        {
            foreach (PermissionFlags flag in Enum.GetValues(typeof(PermissionFlags)))
            {
                if (flag != PermissionFlags.None && (Flags & flag) == flag)
                    yield return flag;
            }
        }

        public PermissionFlags GetFlags()
        {
            return Flags;
        }

        public void SetAddedFlags(PermissionFlags flags)
        {
            AddedFlags = flags;
        }

        /// <summary>
        /// What the server does on store: the added rights become granted ones.
        /// </summary>
        internal void ApplyAddedFlags()
        {
            Flags |= AddedFlags;
            AddedFlags = PermissionFlags.None;
        }
    }

    public class QuickAccessItem : CSObject
    {
        public int ResourceId { get; set; }

        public string QuickAccessId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.QuickAccessItem;
    }

    public class RecordingScheduleItem : CSObject
    {
        public int ResourceId { get; set; }

        public int RecordingProfileResourceId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.RecordingScheduleItem;
    }

    public class Relation : CSObject
    {
        public int ParentId { get; set; }

        public int ChildId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.Relation;
    }

    public class SharedChannel : CSObject
    {
        public int SourceId { get; set; }

        public SharedChannelType Type { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.SharedChannel;
    }

    public class UserProfile : CSObject
    {
        public int ResourceId { get; set; }

        public int ScheduleId { get; set; }

        public override CSObjectTypes ObjectType => CSObjectTypes.UserProfile;
    }
}
