/*
 * Keeps migrations in one map per migration type, each keyed by source object id. The set of types
 * is fixed at construction from the factory's supported object types. Add files a migration under
 * its runtime type and also records resource migrations in MigrationResourceMap. The GetMigrations
 * overloads walk either all the maps or a single one.
 */
using System;
using System.Collections.Generic;
using CentralServer;
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration
{
	public class MigrationData
	{
		private readonly IDictionary<Type, IDictionary<int, Migrations.Migration>> _maps = new Dictionary<Type, IDictionary<int, Migrations.Migration>>();

		public MigrationData()
		{
			MigrationResourceMap = new Dictionary<int, Migrations.Migration>();
			foreach (var type in MigrationFactory.Instance.GetSupportedObjectTypes())
			{
				var migrationType = MigrationFactory.Instance.GetMigrationType(type);
				_maps.Add(migrationType, new Dictionary<int, Migrations.Migration>());
			}
		}

		public IDictionary<int, Migrations.Migration> MigrationResourceMap { get; private set; }
		public Server SourceServer { get; set; }

		public bool Add(Migrations.Migration migration)
		{
			IDictionary<int, Migrations.Migration> map;
			// The match is on the exact runtime type, so a migration whose type has no map is not
			// stored and Add returns false.
			if (!_maps.TryGetValue(migration.GetType(), out map))
				return false;

			// Dictionary.Add throws on a second migration with the same Source.Id in one map. The
			// resource map is shared across types, so a repeated id there throws after the type
			// map has already taken the migration.
			map.Add(migration.Source.Id, migration);
			if (migration is IResourceMigration)
				MigrationResourceMap.Add(migration.Source.Id, migration);
			return true;
		}

		public IEnumerable<T> GetMigrations<T>() where T : Migrations.Migration
		{
			// The indexer throws if T has no map.
			foreach (var item in _maps[typeof(T)])
				yield return (T)item.Value;
		}

		public IDictionary<Type, IDictionary<int, Migrations.Migration>> Maps => _maps;

		public IEnumerable<Migrations.Migration> GetMigrations()
		{
			foreach (var pair in _maps)
			foreach (var item in pair.Value)
				yield return item.Value;
		}

		public IEnumerable<Migrations.Migration> GetMigrations(Type type)
		{
			foreach (var item in _maps[type])
				yield return item.Value;
		}
	}
}
