/*
 * Migrates one device channel, links it to the migration of its parent device, and flags it when
 * the server already holds a channel with the same source GUID. Initialize looks the device
 * migration up in the context and adds itself to that device's channel list, which the device
 * validator reads. So device migrations must already be in the migration data when this runs, or
 * DeviceMigration stays null.
 */
using CentralServer;
using Garvanex.Data;
using Garvanex.Infrastructure.Utililities;
using Garvanex.Infrastructure.Validation;
using Garvanex.Infrastructure.Validation.Generic;
using Garvanex.Migration.Properties;
using System;
using System.Linq;

namespace Garvanex.Migration.Migrations
{
    public class ChannelMigration : ResourceMigration<DeviceChannel>
    {
        private static readonly Validator<ChannelMigration> ChannelMigrationValidator = new Validator<ChannelMigration>();

        static ChannelMigration()
        {
            // The new channel points at its device's target; an orphan channel, or one whose
            // device is not migrated, keeps ParentId 0.
            RegisterParent(x => x.ParentId, typeof(Device));
            RegisterDependency(x => x.ParentId, typeof(IResource));
        }

        public ChannelMigration(DeviceChannel source) : base(source, ChannelMigrationValidator) { }

        public DeviceMigration DeviceMigration { get; private set; }

        public string DeviceTitle => DeviceMigration?.Source.Title;

        public bool IsDuplicate { get; private set; }

        public override void Initialize()
        {
            base.Initialize();

            if (Source.ParentId != 0)
            {
                DeviceMigration = Context.MigrationData.GetMigrations<DeviceMigration>().FirstOrDefault(x => x.Source.Id == Source.ParentId);
            }

            if (DeviceMigration != null)
            {
                DeviceMigration.ChannelMigrations.Add(this);
            }

            // A channel with an empty SourceGuid is never a duplicate; otherwise any server
            // channel sharing the GUID makes it one.
            IsDuplicate = Source.SourceGuid != Guid.Empty && Context.ServerData[typeof(DeviceChannel)].Values.Cast<DeviceChannel>().Any(c => c.SourceGuid == Source.SourceGuid);
        }

        protected override ICSObject CreateTarget()
        {
            // The storage ids are cleared to 0 so the new channel refers to no storage.
            var channel = (DeviceChannel)base.CreateTarget();
            channel.EdgeStreamStorageId = 0;
            channel.MainStorageId = 0;
            channel.SubStreamStorageId = 0;
            return channel;
        }
    }
}
