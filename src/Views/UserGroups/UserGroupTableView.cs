/*
 * Configures a read-only, single-select grid of UserGroupMigration rows. After the designer
 * settings are applied, the constructor applies the default grid UI and adds four columns in
 * display order. These are an icon, a checkbox image, the action, and a checked column bound to
 * IsSelected.
 */
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;
using Garvanex.Views.Grids;

namespace Garvanex.Migration.Views.UserGroups
{
    public partial class UserGroupTableView : TableView
    {
        public UserGroupTableView()
        {
            // Designer settings come first so the calls below work on an already-configured grid.
            InitializeComponent();

            _gridView.DefaultUi();

            // The icon column is 30 wide and fixed. Its ImageType value is formatted to an HTML
            // string drawn with the image collection, and it is excluded from search and sorting.
            GridViewBinder
                .AddColumn(c => c.NewColumn<UserGroupMigration, ImageType>(Garvanex.Controls.Grids.Helpers.GridColumnType.ImageConverter, width: 30, property: x => x.ImageType)
                                     .FormatWith(Garvanex.Controls.UiGlobals.FormaterCollection.ImageTypeToHtmlStringFormatter)
                                     .AllowHtmlDraw(Garvanex.Controls.UiGlobals.ImageStore16.ImageCollection)
                                     .SetFixedWidth()
                                     .Search(false).Sort(false)
                ).AddColumn(c => c.NewCheckboxImageColumn())
                .AddColumn(c => c.NewTextColumn<UserGroupMigration, MigrationAction>(Resources.UserGroupTableView_Action_ColumnCaption, 100, x => x.MigrationAction).FormatWith(Garvanex.Controls.UiGlobals.FormaterCollection.EnumDisplayNameFormatter))
                .AddColumn(c => c.NewCheckedColumn<UserGroupMigration, bool>(x => x.IsSelected));

            // The fluent chain returns the view, so these settings apply to the same grid.
            _gridView.SingleSelect()
                     .Readonly()
                     .ColumnAutoWidth(true)
                     .CapitalizeColumnCaptions();
        }
    }
}
