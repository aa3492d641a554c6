/*
 * Migrates GSM modems, registering ServerId once as the parent link and as a dependency mandatory
 * on both sides, and matching existing modems by title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class GsmModemMigration : ResourceMigration<GsmModem>
    {
        static GsmModemMigration()
        {
            RegisterParent(x => x.ServerId, typeof(IResource));

            RegisterDependency(x => x.ServerId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }

        public GsmModemMigration(GsmModem source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
