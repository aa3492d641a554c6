/*
 * Migrates indicators under their server via ServerId; unlike the GSM modem or OPC client
 * migrations it keeps the inherited merge target lookup.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class IndicatorMigration : ResourceMigration<Indicator>
    {
        static IndicatorMigration()
        {
            RegisterParent(x => x.ServerId, typeof(IResource));
            RegisterDependency(x => x.ServerId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }
        public IndicatorMigration(Indicator source) : base(source) { }
    }
}
