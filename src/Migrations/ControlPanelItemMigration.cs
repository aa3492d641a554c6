/*
 * Migrates control panel items, which hang off a control panel and point at a resource. Whichever
 * RefreshTarget overload runs, the resource id inside ItemId is rewritten afterwards to match
 * Target.ResourceId.
 */
using System;
using System.Linq;
using CentralServer;

namespace Garvanex.Migration.Migrations
{
    public class ControlPanelItemMigration : Migration<ControlPanelItem>
    {
        static ControlPanelItemMigration()
        {
            RegisterParent(x => x.ControlPanelId, typeof(IResource));

            // The panel dependency only counts for migrations whose action is Add, as the
            // predicate checks.
            RegisterDependency(x => x.ControlPanelId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true,
                predicate: m => m.MigrationAction == MigrationAction.Add);
            RegisterDependency(x => x.ResourceId, typeof(IResource), isSourceMandatory: true, isTargetMandatory: true);
        }

        public ControlPanelItemMigration(ControlPanelItem source)
            : base(source)
        {
            IsSelectable = false;

            Phase = (int)MigrationPhase.Item;
        }

        protected override void RefreshTarget()
        {
            base.RefreshTarget();

            Target.ItemId = ComposeItemId(Target.ItemId, Target.ResourceId);
        }

        public override void RefreshTarget(UpdateResult updateResult)
        {
            base.RefreshTarget(updateResult);

            Target.ItemId = ComposeItemId(Target.ItemId, Target.ResourceId);
        }

        /// <summary>
        /// Replaces the third slash-separated segment with resourceId, so "a/b/17/c" with 42
        /// becomes "a/b/42/c"; input needs at least three segments, otherwise indexing parts[2]
        /// throws.
        /// </summary>
        private string ComposeItemId(string input, int resourceId)
        {
            var parts = input.Split('/');

            parts[2] = $"{resourceId}";

            return string.Join("/", parts);
        }
    }
}
