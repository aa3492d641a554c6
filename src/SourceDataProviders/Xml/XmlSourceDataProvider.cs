/*
 * Converts a parsed XML configuration into migration objects and loads them into the shared
 * migration context. Fill first stores the source server, then adds each migration that ReadSource
 * builds, attaching the context to each one. ReadSource creates a temporary server and maps it to
 * the session's server. It then appends migrations in a fixed order: devices, channels, device
 * groups, channel groups, users, user groups, membership relations and permissions. The remaining
 * public methods report import warnings and whether the configuration holds any resources.
 */
using System.Collections.Generic;
using System.Linq;
using CentralServer;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.SourceObjects;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
	public class XmlSourceDataProvider : ISourceDataProvider
	{
		private readonly Configuration _configuration;
		private readonly MigrationContext _migrationContext;

		public XmlSourceDataProvider(MigrationContext migrationContext, Configuration configuration)
		{
			_migrationContext = migrationContext;
			_configuration = configuration;
		}

		public void Fill()
		{
			// The source server is stored before any migration is added, and it may be null when
			// the configuration names none.
			_migrationContext.MigrationData.SourceServer = GetSourceServer();

			foreach (Migrations.Migration migration in ReadSource())
			{
				// The context is set before the migration is added to MigrationData.
				migration.Context = _migrationContext;
				_migrationContext.MigrationData.Add(migration);
			}
		}

		private IEnumerable<Migrations.Migration> ReadSource()
		{
			List<Migrations.Migration> result = new List<Migrations.Migration>();

			// The temporary server takes a fresh id from the shared IdGenerator, so it does not
			// reuse an id from the configuration.
			CentralServer.Server server = new CentralServer.Server
			                {
			                	Id = _migrationContext.IdGenerator.GetNextId(),
			                	Title = "Temp server"
			                };

			// Maps the temporary id to the session's server id. The indexer overwrites any earlier
			// entry for that id.
			_migrationContext.TargetServerMap[server.Id] = _migrationContext.Session.Server.Id;

			// The server migration goes into the list first, ahead of every device that points to
			// it.
			ServerMigration serverMigration = MigrationFactory.Instance.CreateMigration(server);
			result.Add(serverMigration);

			// Fill devices
			foreach (SourceDevice sourceDevice in GetDevices())
			{
				// Each device gets the temporary server as its parent, and this replaces any
				// ParentId it already had.
				sourceDevice.Device.ParentId = server.Id;
				DeviceMigration deviceMigration = MigrationFactory.Instance.CreateMigration(sourceDevice.Device, sourceDevice.Model);
				result.Add(deviceMigration);
			}

			// Fill channels
			result.AddRange(GetChannels().Select(x => MigrationFactory.Instance.CreateMigration(x)));

			// Fill device groups
			result.AddRange(GetDeviceGroups().Select(x => MigrationFactory.Instance.CreateMigration(x)));

			// Fill channel groups
			result.AddRange(GetChannelGroups().Select(x => MigrationFactory.Instance.CreateMigration(x)));

			// Fill users
			result.AddRange(GetUsers().Select(x => MigrationFactory.Instance.CreateMigration(x)));

			// Fill user groups
			result.AddRange(GetUserGroups().Select(x => MigrationFactory.Instance.CreateMigration(x)));

			// Fill relations
			result.AddRange(GetRelations().Select(x => MigrationFactory.Instance.CreateMigration(x)));

			// Fill permissions
			result.AddRange(GetPermissions().Select(x => MigrationFactory.Instance.CreateMigration(x)));

			return result;
		}

		public CentralServer.Server GetSourceServer()
		{
			// Only Id and Title are copied into a new CentralServer.Server.
			Server server = _configuration.SourceServer;
			if (server == null)
				return null;
			
			return new CentralServer.Server
				   {
					   Id = server.Id,
					   Title = server.Title
				   };
		}

		/// <summary>
		/// Yields lazily, one device and model pair per configured device. source.Model is
		/// dereferenced, so every device needs a model.
		/// </summary>
		private IEnumerable<SourceDevice> GetDevices()
		{
			foreach (Device source in _configuration.Devices)
			{
				SourceDevice device = new SourceDevice
				                      {
				                      	Device = new CentralServer.Device
				                      	         {
				                      	         	Id = source.Id,
				                      	         	Title = source.Title,
				                      	         	Host = source.Host,
				                      	         	Port = source.Port,
				                      	         	Username = source.Username,
				                      	         	Password = source.Password
				                      	         },
				                      	Model = new CentralServer.DeviceModel
				                      	        {
				                      	        	Id = source.Model.Id,
				                      	        	Title = source.Model.Title,
				                      	        	DriverData = source.Model.Driver,
				                      	        	Vendor = source.Model.Vendor
				                      	        }
				                      };

				yield return device;
			}
		}

		/// <summary>
		/// Channels nested under a device take that device's id as ParentId. Orphan channels,
		/// yielded afterwards, keep the default ParentId.
		/// </summary>
		private IEnumerable<DeviceChannel> GetChannels()
		{
			foreach (Device device in _configuration.Devices)
			{
				foreach (Channel source in device.Channels)
				{
					yield return new DeviceChannel
					             {
					             	Id = source.Id,
					             	Title = source.Title,
					             	Index = source.Index,
					             	ParentId = device.Id,
					             	IsEnabled = source.Enabled,
					             	SourceGuid = source.SourceGuid
					             };
				}
			}

			foreach (Channel source in _configuration.OrphanChannels)
			{
				yield return new DeviceChannel
				             {
				             	Id = source.Id,
				             	Title = source.Title,
				             	Index = source.Index,
				             	IsEnabled = source.Enabled,
				             	SourceGuid = source.SourceGuid
				             };
			}
		}

		private IEnumerable<DeviceGroup> GetDeviceGroups()
		{
			foreach (Group source in _configuration.DeviceGroups)
			{
				yield return new DeviceGroup
				             {
				             	Id = source.Id,
				             	Title = source.Title
				             };
			}
		}

		private IEnumerable<DeviceChannelGroup> GetChannelGroups()
		{
			// Copies only Id and Title. Group members become relations in GetRelations.
			return _configuration.ChannelGroups.Select(group => new DeviceChannelGroup { Id = group.Id, Title = group.Title });
		}

		private IEnumerable<CentralServer.User> GetUsers()
		{
			// The user's LoginName becomes the Title.
			return _configuration.Users.Select(user => new CentralServer.User { Id = user.Id, Title = user.LoginName, EMail = user.Email, Enabled = user.Enabled, FullName = user.FullName, Password = user.Password });
		}

		private IEnumerable<UserGroup> GetUserGroups()
		{
			return _configuration.UserGroups.Select(group => new UserGroup { Id = group.Id, Title = group.Title });
		}

		/// <summary>
		/// Yields device-group relations, then channel-group relations, then user-group relations.
		/// ReadSource enumerates this sequence once, so each relation draws its generated id only
		/// once.
		/// </summary>
		private IEnumerable<CentralServer.Relation> GetRelations()
		{
			foreach (CentralServer.Relation deviceGroupRelation in _configuration.DeviceGroups.SelectMany(GetRelations))
			{
				yield return deviceGroupRelation;
			}
			foreach (CentralServer.Relation channelGroupRelation in _configuration.ChannelGroups.SelectMany(GetRelations))
			{
				yield return channelGroupRelation;
			}
			foreach (CentralServer.Relation userGroupRelation in _configuration.UserGroups.SelectMany(GetRelations))
			{
				yield return userGroupRelation;
			}
		}

		/// <summary>
		/// Yields nothing, so the permissions step in ReadSource adds no migrations. GetWarnings
		/// tells the user about this whenever the configuration contains permissions.
		/// </summary>
		private IEnumerable<CentralServer.Permission> GetPermissions()
		{
			yield break;
		}

		/// <summary>
		/// Builds one relation per member, drawing each relation's id from the IdGenerator during
		/// enumeration. For example, group 5 with MemberList [7, 9] yields 5→7 and 5→9 with two new
		/// ids. A null MemberList yields nothing.
		/// </summary>
		private IEnumerable<CentralServer.Relation> GetRelations(Group group)
		{
			if (group.MemberList == null)
				yield break;
			
			foreach (int memberId in group.MemberList)
			{
				yield return new CentralServer.Relation
				             {
				             	ParentId = group.Id,
				             	ChildId = memberId,
				             	Id = _migrationContext.IdGenerator.GetNextId()
				             };
			}
		}

		public IEnumerable<SourceWarning> GetWarnings()
		{
			// This fixed notice comes first, followed by each warning text from the configuration
			// in order.
			if (_configuration.Permissions.Any())
				yield return new SourceWarning
				             {
				             	Text = "All user permissions will be ignored during the import. You will have to setup all permissions after the import."
				             };
			
			foreach (Warning warning in _configuration.Warnings)
			{
				yield return new SourceWarning
				             {
				             	Text = warning.Text
				             };
			}
		}

		public bool HasWarnings()
		{
			// Any stops after the first warning it finds.
			return GetWarnings().Any();
		}

		/// <summary>
		/// Returns true as soon as one of the six collections is non-empty. Permissions and
		/// warnings are not counted as resources.
		/// </summary>
		public bool HasResources()
		{
			if (_configuration.Devices.Any())
				return true;
			if (_configuration.DeviceGroups.Any())
				return true;
			if (_configuration.OrphanChannels.Any())
				return true;
			if (_configuration.ChannelGroups.Any())
				return true;
			if (_configuration.Users.Any())
				return true;
			if (_configuration.UserGroups.Any())
				return true;

			return false;
		}
	}
}
