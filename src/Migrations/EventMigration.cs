/*
 * Migrates an event resource linked under its source resource, depending on that source and on a
 * resource parameter; system events get GetServerResource's result as their merge target, and
 * others can only be added.
 */
using CentralServer;
using Garvanex.Data;

namespace Garvanex.Migration.Migrations
{
    public class EventMigration : ResourceMigration<Event>
    {
        static EventMigration()
        {
            // parent
            RegisterParent<int>(x => x.SourceId, typeof(IResource));

            // dependencies
            RegisterDependency<int>(x => x.SourceId, typeof(IResource));
            RegisterDependency<int>(x => x.ResourceParameterId, typeof(IResource));
        }

        public EventMigration(Event source)
            : base(source)
        {
        }

        protected override ICSObject GetMergeTarget()
        {
            return Source.IsSystemObject ? GetServerResource() : null;
        }
    }
}
