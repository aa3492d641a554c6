/*
 * Migrates user groups; a merge target is the first server user group with an equal title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class UserGroupMigration : ResourceMigration<UserGroup>
    {
        public UserGroupMigration(UserGroup source) : base(source) { }

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }
    }
}
