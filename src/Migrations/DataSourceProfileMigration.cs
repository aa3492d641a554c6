/*
 * Migrates data source profiles matched by title; the one registered dependency follows
 * DatabaseId, flagged mandatory for the target only, and no parent is registered.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class DataSourceProfileMigration : ResourceMigration<DataSourceProfile>
    {
        static DataSourceProfileMigration()
        {
            RegisterDependency(x => x.DatabaseId, typeof(IResource), isSourceMandatory: false, isTargetMandatory: true);
        }

        public DataSourceProfileMigration(DataSourceProfile source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
