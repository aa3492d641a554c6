/*
 * Defines the read-only, single-select grid that lists DeviceGroupMigration rows. The constructor
 * runs the designer setup, applies default grid styling, declares the columns, and then sets
 * selection and sizing options.
 */
namespace Garvanex.Migration.Views.DeviceGroups
{
    using Garvanex.Controls.Helpers;
    using Garvanex.Migration.Migrations;
    using Garvanex.Views.Grids;
    using DevExpress.XtraEditors;
    using ReS = Garvanex.Migration.Properties.Resources;

    public partial class DeviceGroupTableView : TableView
    {
        #region Constructors and destructors

        public DeviceGroupTableView()
        {
            this.InitializeComponent();
            this._gridView.DefaultUi();

            // Columns, in order: a fixed 30-wide image column drawn as HTML from ImageStore16 and
            // left out of search and sort; the title at 150; the migration action at 100, shown by
            // its enum display name; and a check box bound to IsSelected.
            this.GridViewBinder

                .AddColumn(x => x.NewColumn<DeviceGroupMigration, ImageType>(Garvanex.Controls.Grids.Helpers.GridColumnType.Image, null, 30, p => p.ImageType, null).FormatWith(Garvanex.Controls.UiGlobals.FormaterCollection.ImageTypeToHtmlStringFormatter).AllowHtmlDraw(Garvanex.Controls.UiGlobals.ImageStore16.ImageCollection).SetFixedWidth().Search(false).Sort(false))
                .AddColumn(x => x.NewTextColumn<DeviceGroupMigration, string>(Properties.Resources.DeviceGroupTableView_Title_ColumnCaption, 150, p => p.Title, null))
                .AddColumn(x => x.NewTextColumn<DeviceGroupMigration, MigrationAction>(ReS.DeviceGroupTableView_Action_ColumnCaption, 100, p => p.MigrationAction, null).FormatWith(Garvanex.Controls.UiGlobals.FormaterCollection.EnumDisplayNameFormatter))
                .AddColumn(x => x.NewCheckedColumn<DeviceGroupMigration, bool>(p => p.IsSelected));

            _gridView.SingleSelect().Readonly().ColumnAutoWidth(true).CapitalizeColumnCaptions();
        }

        #endregion
    }
}
