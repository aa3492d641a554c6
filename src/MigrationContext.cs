/*
 * Holds the shared state of one migration run: server-side entity maps, an empty local map for
 * each supported object type, the set of migrations, and the naming helpers. A caller sets Session
 * and UpdateObjectsAsync, calls Fill to load server objects and let a source provider load its
 * data, and then calls Initialize. Initialize prepares every migration, reads its dependencies,
 * refreshes and updates. MigrateAsync sends the migratable migrations to the server one phase at a
 * time, in ascending order. Each phase's result is passed on to the migrations of later phases so
 * they can refresh their targets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CentralServer;
using Garvanex.Controls;
using Garvanex.Data;
using Garvanex.Infrastructure.Tools.Formatters;
using Garvanex.Infrastructure.Utililities.CollectionHelpers;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;

namespace Garvanex.Migration
{
	public class MigrationContext
	{
		public MigrationContext(EntitySet serverData)
		{
			// initialize
			MigrationData = new MigrationData();
			TargetServerMap = new Dictionary<int, int>();
			ServerData = serverData;
			LocalData = new EntitySet();
			// LocalData gets one empty map for each supported type, keyed by that type's info
			// Type, so a later lookup finds a map for every type the factory reports.
			foreach (var type in MigrationFactory.Instance.GetSupportedObjectTypes())
				LocalData.Add(type.GetCsObjectInfo().Type, type.GetCsObjectInfo().CreateEntityMap());
			foreach (var map in ServerData.Values)
				map.CreateIndices();
			foreach (var map in LocalData.Values)
				map.CreateIndices();
			ResourceNamingStrategy = new ResourceNamingStrategy();
			// The unique-strings manager shares this naming strategy instance, so the server name
			// that Fill sets later also reaches the titles the manager generates.
			ResourceUniqueStringsManager = new ResourceUniqueStringsManager { ResourceTitleUniquenssStrategy = ResourceNamingStrategy };
			Formatters = new FormatterCollection();
		}

		public MigrationData MigrationData { get; private set; }

		public IdGenerator IdGenerator { get; set; }
		public Session Session { get; set; }
		public UpdateObjectsAsync UpdateObjectsAsync { get; set; }

		public EntitySet ServerData { get; private set; }
		public EntitySet LocalData { get; private set; }
		public Dictionary<int, int> TargetServerMap { get; private set; }
		public int TargetFolderId { get; set; } = 2;

		public IFormatterCollection Formatters { get; set; }
		public ResourceUniqueStringsManager ResourceUniqueStringsManager { get; private set; }
		public ResourceNamingStrategy ResourceNamingStrategy { get; private set; }

		public event EventHandler<ResourceEventArgs> InitializingResource;

		/// <summary>
		/// Wraps the resource in event args and raises InitializingResource; with no subscribers,
		/// nothing happens.
		/// </summary>
		public void RaiseInitializingResource(IResource resource)
		{
			var eventArgs = new ResourceEventArgs(resource);
			OnInitializingResource(eventArgs);
		}

		protected virtual void OnInitializingResource(ResourceEventArgs e)
		{
			InitializingResource?.Invoke(this, e);
		}

		#region Method

		/// <summary>
		/// Server data is loaded and the server name is set before dataProvider.Fill runs, so both
		/// are in place while the provider fills. A null SourceServer leaves ServerName null, and
		/// naming then uses the format without a server name.
		/// </summary>
		public void Fill(ISourceDataProvider dataProvider)
		{
			// fill source server objects
			FillServerData();

			// set server title
			ResourceNamingStrategy.ServerName = MigrationData?.SourceServer?.Title;
			dataProvider.Fill();
		}

		private void FillServerData()
		{
			// Device models are cleared and reloaded in full on each call, keyed by model id.
			var deviceModels = ServerData.GetEntityMap<DeviceModelWrapper>();
			deviceModels.Clear();
			foreach (var deviceModel in Session.DataManager.Do(x => x.GetDeviceModels()))
				deviceModels.Add(deviceModel.Id, new DeviceModelWrapper(deviceModel));

			// One request names each config-db type that supports requests, paired with the
			// version currently held in its server map; types failing either test are left out.
			var objectRequest = new ObjectRequest();
			foreach (var type in MigrationFactory.Instance.GetSupportedObjectTypes())
			{
				var info = type.GetCsObjectInfo();
				if (!info.IsConfigDb || !info.IsRequestSupported)
					continue;

				objectRequest.Add(info.CsObjectType, ServerData[info.Type].Version);
			}
			var objectResult = Session.DataManager.GetObjects(objectRequest);

			// This loop updates every config-db type's map from the result, including types that
			// were kept out of the request because IsRequestSupported is false.
			foreach (var type in MigrationFactory.Instance.GetSupportedObjectTypes())
			{
				var info = type.GetCsObjectInfo();
				if (!info.IsConfigDb)
					continue;

				ServerData[info.Type].Update(info.CsObjectType, objectResult);
			}
		}

		/// <summary>
		/// Every migration is initialized before any of them reads dependencies, so dependency
		/// reading sees all migrations already initialized. After that come Refresh and Update.
		/// </summary>
		public void Initialize()
		{
			foreach (var migration in MigrationData.GetMigrations())
				migration.Initialize();
			foreach (var migration in MigrationData.GetMigrations())
				migration.ReadDependencies();
			Refresh();
			Update();
		}

		/// <summary>
		/// The selection flag is set first, and then Refresh and Update run so that state derived
		/// from it follows.
		/// </summary>
		public void SelectAll()
		{
			foreach (var migration in MigrationData.GetMigrations())
				migration.IsUserSelected = true;
			Refresh();
			Update();
		}

		public void ClearAll()
		{
			foreach (var migration in MigrationData.GetMigrations())
				migration.IsUserSelected = false;
			Refresh();
			Update();
		}

		/// <summary>
		/// All migratable migrations go in one request, with no phase order and no
		/// BeforeDatabaseUpdate calls, and the result is not used.
		/// </summary>
		public async Task MigrateSimpleAsync()
		{
			var request = new UpdateRequest();
			foreach (var migration in MigrationData.GetMigrations().Where(x => x.IsMigratable))
				request.UpdateRequestObjects.Add(migration.GetUpdateRequestObject());

			await UpdateObjectsAsync(request, default(CancellationToken));
		}

		public async Task MigrateAsync()
		{
			// Example: migrations with phases 2, 0, 2 and 1 run as phases 0, 1, 2, each awaited
			// before the next starts.
			var phases = MigrationData.GetMigrations().Select(x => x.Phase).Distinct().OrderBy(x => x).ToArray();
			foreach (var phase in phases)
			{
				var result = await MigratePhaseAsync(phase);
				UpdatePhase(phase, result);
			}
		}

		private void UpdatePhase(int phase, UpdateResult updateResult)
		{
			// Only migrations with a higher phase refresh from the result; the current and earlier
			// phases are left as they are.
			foreach (var migration in MigrationData.GetMigrations().Where(x => x.Phase > phase))
				migration.RefreshTarget(updateResult);
		}

		private async Task<UpdateResult> MigratePhaseAsync(int phase)
		{
			var request = new UpdateRequest();
			// BeforeDatabaseUpdate runs on each migration just before its request object is taken;
			// a phase with no migratable migrations still sends an empty request.
			foreach (var migration in MigrationData.GetMigrations().Where(x => x.Phase == phase && x.IsMigratable))
			{
				migration.BeforeDatabaseUpdate();
				request.UpdateRequestObjects.Add(migration.GetUpdateRequestObject());
			}
			return await UpdateObjectsAsync(request, default(CancellationToken));
		}

		public void Refresh()
		{
			foreach (var migration in MigrationData.GetMigrations())
				migration.Refresh();
			OnRefreshed();
		}

		public event EventHandler Refreshed;
		/// <summary>
		/// Update walks all migrations without raising Refreshed.
		/// </summary>
		public void Update()
		{
			foreach (var migration in MigrationData.GetMigrations())
				migration.Update();
		}

		/// <summary>
		/// Lazily yields one message for each supported type that has at least one migration; types
		/// with none are skipped.
		/// </summary>
		public IEnumerable<string> GetMessages()
		{
			foreach (var type in MigrationFactory.Instance.GetSupportedObjectTypes())
			{
				var info = type.GetCsObjectInfo();
				var migrationType = MigrationFactory.Instance.GetMigrationType(type);

				string message;
				if (GetMessage(info.CsObjectType, MigrationData.GetMigrations(migrationType), out message))
					yield return message;
			}
		}

		private bool GetMessage(CSObjectTypes csObjectType, IEnumerable<Migrations.Migration> items, out string message)
		{
			var typeName = csObjectType.GetCsObjectInfo().TableName;
			// An items value that is already a list is reused, so the sequence is not enumerated
			// more than once.
			var list = items as IList<Migrations.Migration> ?? items.ToList();
			if (!list.Any())
			{
				message = null;
				return false;
			}

			// Fills the format with the table name, the selected Add count, the selected Merge
			// count and the total. Example: 5 migrations, 2 selected as Add and 1 as Merge give
			// typeName, 2, 1, 5.
			message = String.Format(
				Resources.MigrationViewModel_GetMessage_Format,
				typeName,
				list.Count(x => x.IsSelected && x.MigrationAction == MigrationAction.Add),
				list.Count(x => x.IsSelected && x.MigrationAction == MigrationAction.Merge),
				list.Count
				);
			return true;
		}

		/// <summary>
		/// Raised once, after every migration has refreshed.
		/// </summary>
		protected virtual void OnRefreshed()
		{
			Refreshed?.Invoke(this, EventArgs.Empty);
		}

		#endregion
	}
}
