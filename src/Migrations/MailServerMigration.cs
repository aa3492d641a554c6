/*
 * Migrates a mail server resource; when GetMergeTargetByTitle returns an object, Merge is offered
 * first, otherwise only Add.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class MailServerMigration : ResourceMigration<CentralServer.MailServer>
    {
        public MailServerMigration(CentralServer.MailServer source) : base(source)
        {
        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
