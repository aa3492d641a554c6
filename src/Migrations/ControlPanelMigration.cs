/*
 * Migrates control panels as resources parented by their server, and before the database update
 * renumbers the panel's item migrations so their indexes run without gaps.
 */
using System;
using System.Linq;
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class ControlPanelMigration : ResourceMigration<ControlPanel>
    {
        static ControlPanelMigration()
        {
            RegisterParent(x => x.ServerId, typeof(IResource));

            RegisterDependency(x => x.ServerId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }

        public ControlPanelMigration(ControlPanel source)
            : base(source)
        {

        }

        public override void BeforeDatabaseUpdate()
        {
            base.BeforeDatabaseUpdate();

            // Only migratable items count; sorting by current Index keeps their relative order, so
            // indexes 2, 5, 9 become 0, 1, 2.
            var controlPanelItems = Dependencies.OfType<ControlPanelItemMigration>().Where(x => x.IsMigratable).OrderBy(x => x.Target.Index).ToList();

            for (var i = 0; i < controlPanelItems.Count; i++)
            {
                controlPanelItems[i].Target.Index = i;
            }
        }
    }
}
