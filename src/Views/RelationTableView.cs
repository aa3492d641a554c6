/*
 * Shows relation migrations as a read-only, single-select grid with two columns: an image-type
 * glyph and a sortable child title. The constructor applies the shared grid defaults and adds the
 * columns, then hooks RowStyle so that rows whose child is not selected are drawn in grey.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Garvanex.Controls;
using Garvanex.Controls.Grids.Helpers;
using static Garvanex.Controls.UiGlobals;

using Garvanex.Migration.Migrations;
using Garvanex.Migration.Properties;
using Garvanex.Views.Grids;

namespace Garvanex.Migration.Views {
	public class RelationTableView : TableView {
		private IContainer components;

		/// <summary>
		/// Initializes a new instance of the <see cref="RelationTableView"/> class.
		/// </summary>
		public RelationTableView() {
			InitializeComponent();			
			
			_gridView.DefaultUi();
			_gridView.OptionsView.AllowGlyphSkinning = true;
			
			// The glyph column is a fixed 30-pixel column with no caption, drawn as HTML using the
			// 16-pixel image collection, with searching and sorting turned off; the title column
			// starts 200 wide and sorts by its displayed text using the shared string comparer.
			GridViewBinder.AddColumn(c => c.NewColumn<RelationMigration, ImageType>(GridColumnType.ImageTypeFormType, null, 30, x => x.ImageType)
					.FormatWith(FormaterCollection.ImageTypeToHtmlStringFormatter)
					.AllowHtmlDraw(ImageStore16.ImageCollection)
					.SetFixedWidth()
					.Search(false)
					.Sort(false))
					.AddColumn(c => c.NewColumn<RelationMigration, string>(Properties.Resources.RelationTableView_Title_ColumnCaption, 200, x => x.ChildTitle)
					.CompareWith(Comparers.DefaultStringComparer, ColumnSortMode.DisplayText));
			// Runs after the columns exist, so that auto-width and caption capitalization apply to
			// both of them.
			_gridView.SingleSelect().Readonly().ColumnAutoWidth(true).CapitalizeColumnCaptions();
			_gridView.RowStyle += _gridView_RowStyle;
		}

		/// <summary>
		/// Обработа события RowStyle. Делаем цвет невыделенной строки серым.
		/// </summary>
		/// <param name="sender">Отправитель события.</param>
		/// <param name="e">Параметры события.</param>
		private void _gridView_RowStyle(object sender, RowStyleEventArgs e) {
			// Rows that are not RelationMigration objects keep the default look, and so do
			// relations whose child is selected; only an unselected child is greyed.
			if (!(_gridView.GetRow(e.RowHandle) is RelationMigration relation) || relation.IsChildSelected) return;

			e.Appearance.ForeColor = UiGlobals.DisabledTextColor;
			// High priority lets this colour win over the selected-row and focused-row appearances
			// set in InitializeComponent.
			e.HighPriority = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// Only the designer container is disposed here; the base class handles the rest.
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelationTableView));
			((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// _grid
			// 
			resources.ApplyResources(this._grid, "_grid");
			// 
			// _gridView
			// 
			this._gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_gridView.Appearance.FocusedRow.BackColor")));
			this._gridView.Appearance.FocusedRow.Options.UseBackColor = true;
			this._gridView.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("_gridView.Appearance.HeaderPanel.Font")));
			this._gridView.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("_gridView.Appearance.HeaderPanel.ForeColor")));
			this._gridView.Appearance.HeaderPanel.Options.UseFont = true;
			this._gridView.Appearance.HeaderPanel.Options.UseForeColor = true;
			this._gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_gridView.Appearance.HideSelectionRow.BackColor")));
			this._gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this._gridView.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("_gridView.Appearance.Row.Font")));
			this._gridView.Appearance.Row.Options.UseFont = true;
			this._gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("_gridView.Appearance.SelectedRow.BackColor")));
			this._gridView.Appearance.SelectedRow.Options.UseBackColor = true;
			this._gridView.HotTrackBackColor = System.Drawing.Color.Empty;
			this._gridView.MinRowHeight = 0;
			this._gridView.OptionsBehavior.Editable = false;
			this._gridView.OptionsBehavior.ReadOnly = true;
			this._gridView.OptionsCustomization.AllowColumnMoving = false;
			this._gridView.OptionsCustomization.AllowFilter = false;
			this._gridView.OptionsCustomization.AllowGroup = false;
			this._gridView.OptionsCustomization.AllowQuickHideColumns = false;
			this._gridView.OptionsDetail.EnableMasterViewMode = false;
			this._gridView.OptionsFilter.AllowFilterEditor = false;
			this._gridView.OptionsFind.AllowFindPanel = false;
			this._gridView.OptionsNavigation.UseTabKey = false;
			this._gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gridView.OptionsSelection.EnableAppearanceHideSelection = false;
			this._gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
			this._gridView.OptionsView.ShowGroupPanel = false;
			this._gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
			this._gridView.OptionsView.ShowIndicator = false;
			this._gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
			// 
			// _header
			// 
			resources.ApplyResources(this._header, "_header");
			// 
			// RelationTableView
			// 
			this.Name = "RelationTableView";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridView)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}	
}
