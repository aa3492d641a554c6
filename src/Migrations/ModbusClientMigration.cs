/*
 * Migrates Modbus clients, tying each to its server through ServerId as parent and as a dependency
 * mandatory on source and target, and matching by title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class ModbusClientMigration : ResourceMigration<ModbusClient>
    {
        static ModbusClientMigration()
        {
            RegisterParent(x => x.ServerId, typeof(IResource));

            RegisterDependency(x => x.ServerId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }
        public ModbusClientMigration(ModbusClient source)
            : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
