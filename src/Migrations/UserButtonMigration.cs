/*
 * Migrates user buttons; a merge target is the first server button whose title equals the source
 * title.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class UserButtonMigration : ResourceMigration<UserButton>
    {
        public UserButtonMigration(UserButton source) : base(source) { }

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }
    }
}
