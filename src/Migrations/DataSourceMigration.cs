/*
 * Migrates data sources, parenting each under its server via ServerId and matching existing
 * targets by title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class DataSourceMigration : ResourceMigration<DataSource>
    {
        static DataSourceMigration()
        {
            RegisterParent(x => x.ServerId, typeof(IResource));

            RegisterDependency(x => x.ServerId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
            // ProfileId is registered with only the target flagged mandatory, while ServerId is
            // mandatory on both sides.
            RegisterDependency(x => x.ProfileId, typeof(IResource), isSourceMandatory: false, isTargetMandatory: true);
        }

        public DataSourceMigration(DataSource source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
