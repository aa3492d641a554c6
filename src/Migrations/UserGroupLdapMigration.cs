/*
 * Migrates an LDAP user group resource; a non-null result from GetMergeTargetByTitle lets it be
 * merged instead of added.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class UserGroupLdapMigration : ResourceMigration<UserGroupLdap>
    {

        public UserGroupLdapMigration(UserGroupLdap source) : base(source)
        {

        }

        protected override ICSObject GetMergeTarget()
        {
            return GetMergeTargetByTitle();
        }
    }
}
