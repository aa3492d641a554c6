/*
 * Migrates a permission that links a resource to a recipient. It cannot be selected on its own and
 * takes its icon, selection state and title from the migration of the resource it applies to.
 */
using CentralServer;
using Garvanex.Data;
using Garvanex.Infrastructure.Utililities;
using System.Linq;

namespace Garvanex.Migration.Migrations
{
    public class PermissionMigration : Migration<Permission>
    {
        static PermissionMigration()
        {
            RegisterParent(x => x.ResourceId, typeof(IResource));
            RegisterDependency(x => x.ResourceId, typeof(IResource), true, true);
            RegisterDependency(x => x.RecipientId, typeof(IResource), true, true);
        }

        public PermissionMigration(Permission source) : base(source)
        {
            IsSelectable = false;
        }

        /// <summary>
        /// Indexes MigrationResourceMap by ResourceId, so the resource's migration must already be
        /// in that map.
        /// </summary>
        public override ImageType ImageType => Context.MigrationData.MigrationResourceMap[Source.ResourceId].ImageType;

        public bool IsResourceSelected => Context.MigrationData.MigrationResourceMap[Source.ResourceId].IsSelected;

        public string ResourceTitle => ((IResourceMigration)Context.MigrationData.MigrationResourceMap[Source.ResourceId]).Source.Title;

        public string Verb => GetTargetText();

        public override string GetTargetText()
        {
            return string.Join(", ", Source.GetUserPermissions().Select(x => x.FormatWith(Context.Formatters.EnumDisplayNameFormatter)));
        }

        public override UpdateRequestObject GetUpdateRequestObject()
        {
            // Builds a new permission holding only the recipient, the resource, and the target's
            // flags marked as added.
            var permission = new Permission() { RecipientId = Target.RecipientId, ResourceId = Target.ResourceId };

            permission.SetAddedFlags(Target.GetFlags());

            return permission.ToUpdateRequestObject();
        }
    }
}
