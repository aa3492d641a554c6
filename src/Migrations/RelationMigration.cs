/*
 * Migrates a parent-child link between two resources. The parent is its parent dependency and both
 * ends are mandatory. Its icon, child title and selection state come from the child's migration.
 */
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class RelationMigration : Migration<Relation>
    {
        static RelationMigration()
        {
            RegisterParent(x => x.ParentId, typeof(IResource));
            RegisterDependency(x => x.ParentId, typeof(IResource), true, true);
            RegisterDependency(x => x.ChildId, typeof(IResource), true, true);
        }

        public RelationMigration(Relation source) : base(source) { IsSelectable = false; }

        /// <summary>
        /// Casts the child's migration to IResourceMigration to read its source title.
        /// </summary>
        public string ChildTitle => ((IResourceMigration)Context.MigrationData.MigrationResourceMap[Source.ChildId]).Source.Title;

        public override ImageType ImageType => Context.MigrationData.MigrationResourceMap[Source.ChildId].ImageType;

        public bool IsChildSelected => Context.MigrationData.MigrationResourceMap[Source.ChildId].IsSelected;
    }
}
