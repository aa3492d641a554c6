/*
 * Sets up the device migration grid: an image column, the binder's InitColumn, model title,
 * action, and a check-mark column bound to IsSelected. The grid itself is single-select and
 * read-only, so the check box is handled by the check-mark binder. That binder asks per row
 * through RowStateRequested whether the box is enabled, and invalid rows get a disabled box drawn
 * empty.
 */
using Garvanex.Controls.Grids.Helpers;
using Garvanex.Controls.Helpers;
using static Garvanex.Controls.UiGlobals;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;
using Garvanex.Views.Grids;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace Garvanex.Migration.Views.Devices
{
    public partial class DeviceTableView : TableView
    {
        private GridCheckMarkColumnBinder _checkMarkColumnBinder;

        public DeviceTableView()
        {
            InitializeComponent();
            _gridView.DefaultUi();

            // Columns appear in the order added. The image column stays 30 wide and is left out of
            // search and sort.
            GridViewBinder
                .AddColumn(c => c.NewColumn<DeviceMigration, ImageType>(
                        GridColumnType.ImageOnly, null, 30, x => x.ImageType)
                    .FormatWith(FormaterCollection.ImageTypeToHtmlStringFormatter)
                    .AllowHtmlDraw(ImageStore16.ImageCollection)
                    .SetFixedWidth()
                    .Search(false)
                    .Sort(false))
                .AddColumn(GridViewBinder.InitColumn)
                .AddColumn(c => c.NewColumn<DeviceMigration, string>(
                        Resources.DeviceTableView_Model_ColumnCaption, 200, x => x.TargetModelDisplayTitle)
                    .CompareWith(Comparers.DefaultStringComparer))
                .AddColumn(c => c.NewTextColumn<DeviceMigration, MigrationAction>(
                        Resources.DeviceTableView_Action_ColumnCaption, 100, x => x.MigrationAction)
                    .FormatWith(FormaterCollection.EnumDisplayNameFormatter))
                .AddColumn(c => _checkMarkColumnBinder = c.NewCheckedColumn<DeviceMigration, bool>(x => x.IsSelected));

            _gridView.SingleSelect()
                .Readonly()
                .ColumnAutoWidth()
                .CapitalizeColumnCaptions();
            // A disabled row's check box is drawn empty rather than greyed.
            _checkMarkColumnBinder.DisabledItemDrawMode = DisabledItemDrawMode.Empty;
            _checkMarkColumnBinder.RowStateRequested += CheckMarkColumnBinderRowStateRequested;
        }

        private void CheckMarkColumnBinderRowStateRequested(object sender, GridCheckMarkColumnBinder.RowStateEventArgs e)
        {
            var dm = (DeviceMigration)e.Row;
            // A null row and a null or false IsValid are handled the same way and disable the box.
            // Valid rows leave IsEnabled as the binder supplied it.
            if (dm?.IsValid != true)
                e.IsEnabled = false;
        }
    }
}
