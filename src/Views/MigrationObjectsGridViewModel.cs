/*
 * Holds the migration grid rows and refreshes the grid whenever its MigrationContext raises
 * Refreshed. The grid counts as valid when every selected row passes validation.
 */
using System.ComponentModel;
using System.Linq;
using Garvanex.Views.Grids;

namespace Garvanex.Migration.Views
{
    public class MigrationObjectsGridViewModel : GridViewModel<MigrationObjectGridItem>
    {
        public readonly MigrationContext MigrationContext;

        public MigrationObjectsGridViewModel(BindingList<MigrationObjectGridItem> items, MigrationContext context)
            : base(items)
        {
            MigrationContext = context;

            context.Refreshed += context_Refreshed;
        }

        
        private void context_Refreshed(object sender, System.EventArgs e)
        {
            Refresh();
        }

        protected override bool GetIsValid()
        {
            // Unselected rows never make the grid invalid. Validate runs before the selection
            // check, for each row until the first selected row that fails.
            return Items.All(x => x.Validate() || !x.IsSelected);
        }
    }
}
