/*
 * Configures a read-only, single-select grid of UserMigration rows. After the designer settings
 * are applied, the constructor applies the default grid UI and adds five columns in display order.
 * These are an icon, a checkbox image, the source full name, the action, and a checked column
 * bound to IsSelected.
 */
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;
using Garvanex.Views.Grids;

namespace Garvanex.Migration.Views.Users
{
    public partial class UserTableView : TableView
    {
        public UserTableView()
        {
            // Designer settings come first so the calls below work on an already-configured grid.
            InitializeComponent();

            _gridView.DefaultUi();

            // The icon column is 30 wide, fixed and not searchable or sortable. The name column is
            // 200 wide and uses the default string comparer. The action column is 100 wide and
            // shows the MigrationAction enum through its display-name formatter.
            GridViewBinder
                .AddColumn(c => c.NewColumn<UserMigration, ImageType>(Garvanex.Controls.Grids.Helpers.GridColumnType.ImageConverter, width: 30, property: x => x.ImageType)
                                     .FormatWith(Garvanex.Controls.UiGlobals.FormaterCollection.ImageTypeToHtmlStringFormatter)
                                     .AllowHtmlDraw(Garvanex.Controls.UiGlobals.ImageStore16.ImageCollection)
                                     .SetFixedWidth()
                                     .Search(false).Sort(false)
                ).AddColumn(c => c.NewCheckboxImageColumn())
                .AddColumn(c => c.NewColumn<UserMigration, string>(
                                     caption: Resources.UserTableView_Name_ColumnCaption,
                                     width: 200,
                                     property: x => x.SourceFullName).CompareWith(Garvanex.Controls.UiGlobals.Comparers.DefaultStringComparer))
                .AddColumn(c => c.NewTextColumn<UserMigration, MigrationAction>(Resources.UserTableView_Action_ColumnCaption, 100, x => x.MigrationAction).FormatWith(Garvanex.Controls.UiGlobals.FormaterCollection.EnumDisplayNameFormatter))
                .AddColumn(c => c.NewCheckedColumn<UserMigration, bool>(x => x.IsSelected));

            // These calls chain on the same grid view, ending with capitalized column captions.
            _gridView.SingleSelect()
                     .Readonly()
                     .ColumnAutoWidth(true)
                     .CapitalizeColumnCaptions();
        }
    }
}
