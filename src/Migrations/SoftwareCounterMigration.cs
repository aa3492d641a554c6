/*
 * Migrates a software counter resource under its server; the server reference is mandatory on both
 * sides, so a missing or unselected server makes the counter invalid.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class SoftwareCounterMigration : ResourceMigration<SoftwareCounter>
    {
        static SoftwareCounterMigration()
        {
            // parent
            RegisterParent<int>(x => x.ServerId, typeof(Server));

            // dependencies
            RegisterDependency<int>(x => x.ServerId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }

        public SoftwareCounterMigration(SoftwareCounter source)
            : base(source)
        {
        }
    }
}
