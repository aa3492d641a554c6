/*
 * Lists permission migrations in a read-only, single-select grid with three columns: an icon, the
 * resource title and the verb. Rows whose resource is not selected are drawn in the disabled text
 * color.
 */
using System;
using System.Drawing;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;
using Garvanex.Views.Grids;
using DevExpress.XtraGrid.Views.Grid;
using Garvanex.Controls.Grids.Helpers;
using DevExpress.XtraGrid;
using Garvanex.Controls;
using DevExpress.Utils;

namespace Garvanex.Migration.Views {
    public partial class PermissionTableView : TableView {

        public PermissionTableView() {
            InitializeComponent();

            _gridView.DefaultUi();
            _gridView.OptionsView.AllowGlyphSkinning = true;
            
            // The 30-pixel icon column formats ImageType as an HTML string that draws images from
            // the 16-pixel image store. It keeps a fixed width and takes no part in search or
            // sort.
            GridViewBinder.AddColumn(c => c.NewColumn<PermissionMigration, ImageType>(GridColumnType.Image, null, 30, x => x.ImageType, null)
                .FormatWith(Garvanex.Controls.UiGlobals.FormaterCollection.ImageTypeToHtmlStringFormatter)
                .AllowHtmlDraw(UiGlobals.ImageStore16.ImageCollection)
                .SetFixedWidth()
                .Search(false)
                .Sort(false)
            );

            // Titles sort by their displayed text through the shared default string comparer.
            GridViewBinder.AddColumn(c => c.NewColumn<PermissionMigration, String>(
                    Resources.PermissionTableView_Title_ColumnCaption, 200, x => x.ResourceTitle)
                .CompareWith(Garvanex.Controls.UiGlobals.Comparers.DefaultStringComparer, ColumnSortMode.DisplayText)
            );

            GridViewBinder.AddColumn(c => c.NewColumn<PermissionMigration, String>(
                    Resources.PermissionTableView_Verb_ColumnCaption, 100, x => x.Verb)
            );
            
            _gridView.SingleSelect()
                .Readonly()
                .ColumnAutoWidth(true)
                .CapitalizeColumnCaptions();

            _gridView.RowStyle += _gridView_RowStyle;
        }

        /// <summary>
        /// When the row is not a PermissionMigration, the cast yields null and the row keeps its
        /// normal look. HighPriority lets the disabled color take precedence over the grid's other
        /// row appearances.
        /// </summary>
        private void _gridView_RowStyle(object sender, RowStyleEventArgs e) {
            var migration = _gridView.GetRow(e.RowHandle) as PermissionMigration;
            if(migration != null && !migration.IsResourceSelected) {
                e.Appearance.ForeColor = UiGlobals.DisabledTextColor;
                e.HighPriority = true;
            }
        }
    }
}
