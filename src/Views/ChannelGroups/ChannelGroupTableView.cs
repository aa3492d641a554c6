/*
 * Sets up a read-only, single-select grid of channel group migrations. It has an image column, a
 * title, a migration action and a selection checkbox.
 */
using Garvanex.Controls;
using Garvanex.Controls.Grids.Helpers;
using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;
using Garvanex.Views.Grids;

namespace Garvanex.Migration.Views.ChannelGroups
{
	public partial class ChannelGroupTableView : TableView
	{
		public ChannelGroupTableView()
		{
			InitializeComponent();
			_gridView.DefaultUi();
			// The image column is 30 wide and fixed, and it is left out of search and sort. It
			// draws the formatted image type as HTML from the ImageStore16 collection. The action
			// column is 100 wide and shows the enum's display name.
			GridViewBinder
			.AddColumn(c => c.NewColumn<ChannelGroupMigration, ImageType>(GridColumnType.SizedImageText, null, 30, x => x.ImageType)
				.FormatWith(UiGlobals.FormaterCollection.ImageTypeToHtmlStringFormatter)
				.AllowHtmlDraw(UiGlobals.ImageStore16.ImageCollection)
				.SetFixedWidth()
				.Search(false)
				.Sort(false)
			)
			.AddColumn(c => c.NewTextColumn<ChannelGroupMigration>(Resources.ChannelGroupTableView_Title_ColumnCaption, x => x.Title))
			.AddColumn(c => c.NewTextColumn<ChannelGroupMigration, MigrationAction>(Resources.ChannelGroupTableView_Action_ColumnCaption, 100, x => x.MigrationAction).FormatWith(UiGlobals.FormaterCollection.EnumDisplayNameFormatter))
			.AddColumn(c => c.NewCheckedColumn<ChannelGroupMigration, bool>(x => x.IsSelected));

			_gridView.SingleSelect().Readonly().ColumnAutoWidth(true).CapitalizeColumnCaptions();
		}
	}
}
