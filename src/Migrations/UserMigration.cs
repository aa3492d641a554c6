/*
 * Migrates users, matching a merge target by title.
 */
using CentralServer;
using System.Collections.Generic;

namespace Garvanex.Migration.Migrations
{
    public class UserMigration : ResourceMigration<User>
    {
        public UserMigration(User source) : base(source) { }

        public string SourceFullName => Source.FullName;

        protected override ICSObject GetMergeTarget()
        {
            return base.GetMergeTargetByTitle();
        }

        /// <summary>
        /// Offers exactly one action: Merge when a title match exists, otherwise Add, so no choice
        /// between the two is given.
        /// </summary>
        protected override IList<MigrationAction> GetMigrationActions(ICSObject mergeTarget)
        {
            return mergeTarget != null
                ? new[] { MigrationAction.Merge }
                : new[] { MigrationAction.Add };
        }
    }
}
