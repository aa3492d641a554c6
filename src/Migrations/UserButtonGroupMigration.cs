/*
 * Migrates user button groups; a merge target is the first server group whose title equals the
 * source title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class UserButtonGroupMigration : ResourceMigration<UserButtonGroup>
    {
        public UserButtonGroupMigration(UserButtonGroup source) : base(source) { }

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }
    }
}
