/*
 * Migrates data channels as resources matched by title, and clears MainStorageId on any newly
 * created target.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class DataChannelMigration : ResourceMigration<DataChannel>
    {
        public DataChannelMigration(DataChannel source)
            : base(source)
        {

        }

        protected override ICSObject CreateTarget()
        {
            var result = (DataChannel)base.CreateTarget();

            // Runs after base.CreateTarget, overwriting whatever value it left in MainStorageId.
            result.MainStorageId = 0;

            return result;
        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
