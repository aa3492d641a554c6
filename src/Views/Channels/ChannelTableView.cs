/*
 * Lists channel migrations in a single-select, read-only grid and greys the device title of any
 * row whose device migration is not selected.
 */
using System.Drawing;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Garvanex.Controls.Grids.Helpers;
using Garvanex.Controls;
using static Garvanex.Controls.UiGlobals;

namespace Garvanex.Migration.Views.Channels
{
	public partial class ChannelTableView : Garvanex.Views.Grids.TableView
	{
		/// <summary>
		/// Kept from the column setup so the cell-style handler can recognise the device column by
		/// reference.
		/// </summary>
		GridColumnBinder _deviceTitleBinder;

		public ChannelTableView()
		{
			InitializeComponent();

			_gridView.DefaultUi();

			// The image column is 30 wide, fixed, and drawn as HTML from ImageStore16's images. It
			// is left out of search and sorting. Device titles sort by their displayed text.
			GridViewBinder
			.AddColumn(c => c.NewColumn<ChannelMigration, ImageType>(GridColumnType.Image, null, 30, x => x.ImageType)
			                 .FormatWith(FormaterCollection.ImageTypeToHtmlStringFormatter)
			                 .AllowHtmlDraw(ImageStore16.ImageCollection)
			                 .SetFixedWidth()
			                 .Search(false)
			                 .Sort(false))
			.AddHideableColumn(x => x.Title)

			.AddColumn(c => _deviceTitleBinder = c.NewColumn<ChannelMigration, string>(Resources.ChannelTableView_DeviceTitle_ColumnCaption, 200, x => x.DeviceTitle)
			                 .CompareWith(Comparers.DefaultStringComparer, DevExpress.XtraGrid.ColumnSortMode.DisplayText))

			.AddColumn(c => c.NewTextColumn<ChannelMigration, MigrationAction>(Resources.ChannelTableView_Action_ColumnCaption, 100, x => x.MigrationAction)
			                 .FormatWith(FormaterCollection.EnumDisplayNameFormatter))

			.AddColumn(c => c.NewCheckedColumn<ChannelMigration, bool>(x => x.IsSelected));

			_gridView.SingleSelect()
			         .Readonly()
			         .ColumnAutoWidth(true)
			         .CapitalizeColumnCaptions();

			_gridView.RowCellStyle += _gridView_RowCellStyle;
		}

		void _gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			// Only device-title cells are restyled; all other cells keep the grid defaults.
			if (e.Column == _deviceTitleBinder.GridColumn)
			{
				var row = _gridView.GetRow(e.RowHandle) as ChannelMigration;
				if (row != null)
				{
					// A null device migration and an unselected one both grey the text, since only
					// true skips it.
					if (row.DeviceMigration?.IsSelected != true)
					{
						e.Appearance.ForeColor = UiGlobals.DisabledTextColor;
					}
				}
			}
		}
	}
}
