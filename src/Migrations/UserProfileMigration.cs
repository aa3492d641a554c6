/*
 * Migrates a user profile tied to a resource, which must be present, selected and being added; it
 * also holds an optional event-schedule reference, and the user cannot toggle it.
 */
using CentralServer;
using Garvanex.Data;

namespace Garvanex.Migration.Migrations
{
    public class UserProfileMigration : Migration<UserProfile>
    {
        static UserProfileMigration()
        {
            RegisterParent<int>(x => x.ResourceId, typeof(IResource));

            // dependencies
            RegisterDependency<int>(x => x.ResourceId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true, predicate: x => x.MigrationAction == MigrationAction.Add); // Identity
            RegisterDependency<int>(x => x.ScheduleId, typeof(EventSchedule)); // ScheduleId
        }

        public UserProfileMigration(UserProfile source)
            : base(source)
        {
            IsSelectable = false;
        }

        public override bool IsMigratable
        {
            // Also requires the owning resource's migration to be migratable; thanks to
            // short-circuiting, that lookup runs only after the base check passes.
            get { return base.IsMigratable && Context.MigrationData.MigrationResourceMap[Source.ResourceId].IsMigratable; }
        }
    }
}
