/*
 * Migrates an event condition as a resource under its server, whose reference must be non-zero in
 * the source and resolve to a selected migration for the condition to be valid.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class EventConditionMigration : ResourceMigration<EventCondition>
    {
        static EventConditionMigration()
        {
            // parent
            RegisterParent<int>(x => x.ServerId, typeof(Server));

            // dependencies
            RegisterDependency<int>(x => x.ServerId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true); // Server
        }

        public EventConditionMigration(EventCondition source)
            : base(source)
        {
        }
    }
}
