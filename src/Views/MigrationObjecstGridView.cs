/*
 * Shows a read-only grid of migration objects where invalid rows are drawn in gray and their check
 * boxes cannot be ticked. The constructor lays out columns over MigrationObjectGridItem. It then
 * wires two handlers: _gridView_RowStyle colors each invalid row, and
 * CheckMarkColumnBinderRowStateRequested disables that row's check box. Column widths are fitted
 * to content after view model binding and again when an owner calls AutoFit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Garvanex.Controls;
using Garvanex.Controls.Grids.Helpers;
using Garvanex.Controls.UserControls;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Garvanex.Migration.Views
{
	/// <summary>
	/// представление просмотра гридконтрола MigrationObjecstGridView
	/// </summary>
	public class MigrationObjecstGridView : Garvanex.Views.Grids.TableView
	{
		#region Поля

		// выделение текущей строки
		private GridCheckMarkColumnBinder _checkMarkColumnBinder;

		private IContainer components;

		#endregion

		#region Конструкторы

		/// <summary>
		///  Конструктор
		/// </summary>
		public MigrationObjecstGridView()
		{
			// Designer appearance and options are applied first, and the calls below then run on
			// top of them.
			InitializeComponent();

			// MigrationObjectsView assigns its view model's MigrationObjectsGridViewModel to this
			// view's ViewModel.
			ViewModelType = typeof( MigrationObjectsGridViewModel );

			// The columns are: a fixed 30-pixel image column drawn as HTML from the 16-pixel image
			// store, excluded from search and sorting; three text columns sorted by display text
			// with the default string comparer; the action column shown through the enum
			// display-name formatter; and a check column bound to IsSelected, whose binder is kept
			// in _checkMarkColumnBinder.
			_gridView.DefaultUi();
			// свойства колонок
			GridViewBinder
				.AddColumn( c => c.NewColumn<MigrationObjectGridItem, ImageType>( GridColumnType.Image, null, 30, x => x.ImageType )
					.FormatWith( UiGlobals.FormaterCollection.ImageTypeToHtmlStringFormatter )
					.AllowHtmlDraw( UiGlobals.ImageStore16.ImageCollection )
					.SetFixedWidth()
					.Search( false )
					.Sort( false ) )
				.AddColumn( c => c.NewTextColumn<MigrationObjectGridItem, string>( Garvanex.Data.Properties.Resources.MigrationObjecstGridView_Type_Column, 200, x => x.ObjectTypeName ).CompareWith( UiGlobals.Comparers.DefaultStringComparer, ColumnSortMode.DisplayText ) )
				.AddColumn( c => c.NewTextColumn<MigrationObjectGridItem, string>( Garvanex.Data.Properties.Resources.MigrationObjecstGridView_Source_title_Column, 100, x => x.SourceText ).CompareWith( UiGlobals.Comparers.DefaultStringComparer, ColumnSortMode.DisplayText ) )
				.AddColumn( c => c.NewTextColumn<MigrationObjectGridItem, string>( Garvanex.Data.Properties.Resources.MigrationObjecstGridView_Target_title_Column, 100, x => x.TargetText ).CompareWith( UiGlobals.Comparers.DefaultStringComparer, ColumnSortMode.DisplayText ) )
				.AddColumn( c => c.NewTextColumn<MigrationObjectGridItem, MigrationAction?>( Garvanex.Data.Properties.Resources.MigrationObjecstGridView_Action_Column, 100, x => x.MigrationAction )
					.FormatWith( UiGlobals.FormaterCollection.EnumDisplayNameFormatter ) )
				.AddColumn( c => _checkMarkColumnBinder = c.NewCheckedColumn<MigrationObjectGridItem, Boolean>( x => x.IsSelected ) );
			// Allows one selected row, makes the grid read-only, stretches columns to the grid
			// width and capitalizes captions.
			_gridView.SingleSelect().Readonly().ColumnAutoWidth( true ).CapitalizeColumnCaptions();

			_gridView.RowStyle += new RowStyleEventHandler( _gridView_RowStyle );
			// _checkMarkColumnBinder is set only inside the AddColumn lambda, so this check skips
			// the wiring if that lambda has not run.
			if( _checkMarkColumnBinder != null )
			{
				_checkMarkColumnBinder.DisabledItemDrawMode = DisabledItemDrawMode.NotChangingDrawMode;
				// The binder raises this event for each row to ask whether its check box is
				// enabled.
				_checkMarkColumnBinder.RowStateRequested += CheckMarkColumnBinderRowStateRequested;
			}
		}
		
		/// <summary>
		/// привязка к VM
		/// </summary>
		protected override void BindViewModel()
		{
			// Best fit runs after the base binding so that widths are measured on the bound rows.
			base.BindViewModel();

			_gridView.BestFitColumns();
		}

		/// <summary>
		/// Список объектов, колонки которого MigrationObjectsView подгоняет после привязки
		/// </summary>
		public MigrationObjecstGridView Tree
		{
			// Returns this same instance, so Tree.AutoFit() and AutoFit() do the same thing.
			get { return this; }
		}

		/// <summary>
		/// подгонка ширины колонок под содержимое
		/// </summary>
		public void AutoFit()
		{
			_gridView.BestFitColumns();
		}

		//-----------------------------------------------------------------------------
		private void _gridView_RowStyle( object sender, RowStyleEventArgs e )
		{
			// The as cast gives null both for a missing row and for an item of another type, and
			// such rows keep their default style.
			MigrationObjectGridItem row = _gridView.GetRow( e.RowHandle ) as MigrationObjectGridItem;
			if( row == null )
				return;

			if( !row.IsValid )
			{
				// вывод шрифтом серого цвета
				e.Appearance.ForeColor = UiGlobals.DisabledTextColor;
				// HighPriority lets the gray text color override the selected and focused row
				// appearances.
				e.HighPriority = true;
			}
		}

		// исключение из выбора недопустимых строк
		private void CheckMarkColumnBinderRowStateRequested( object sender, GridCheckMarkColumnBinder.RowStateEventArgs e )
		{
			// A null row counts as invalid and disables the check box. A row of another type
			// throws InvalidCastException. Only ever disables a row and never re-enables one, so
			// other handlers can still disable rows too.
			if( ( (MigrationObjectGridItem)e.Row )?.IsValid != true )
				e.IsEnabled = false;
		}

		/// <summary>
		/// Освобождение занятых ресурсов
		/// </summary>
		/// <param name="disposing">признак того, что метод был вызван из Dispose пользователем </param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Инициализация компонентов

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager( typeof( MigrationObjecstGridView ) );
			( (ISupportInitialize)_grid ).BeginInit();
			( (ISupportInitialize)_gridView ).BeginInit();
			SuspendLayout();
			// 
			// _grid
			// 
			resources.ApplyResources( _grid, "_grid" );
			// 
			// _gridView
			// 
			_gridView.Appearance.FocusedRow.BackColor = (Color)resources.GetObject( "_gridView.Appearance.FocusedRow.BackColor" );
			_gridView.Appearance.FocusedRow.Options.UseBackColor = true;
			_gridView.Appearance.HeaderPanel.Font = (Font)resources.GetObject( "_gridView.Appearance.HeaderPanel.Font" );
			_gridView.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject( "_gridView.Appearance.HeaderPanel.ForeColor" );
			_gridView.Appearance.HeaderPanel.Options.UseFont = true;
			_gridView.Appearance.HeaderPanel.Options.UseForeColor = true;
			_gridView.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject( "_gridView.Appearance.HideSelectionRow.BackColor" );
			_gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
			_gridView.Appearance.Row.Font = (Font)resources.GetObject( "_gridView.Appearance.Row.Font" );
			_gridView.Appearance.Row.Options.UseFont = true;
			_gridView.Appearance.SelectedRow.BackColor = (Color)resources.GetObject( "_gridView.Appearance.SelectedRow.BackColor" );
			_gridView.Appearance.SelectedRow.Options.UseBackColor = true;
			_gridView.OptionsBehavior.Editable = false;
			_gridView.OptionsBehavior.ReadOnly = true;
			_gridView.OptionsCustomization.AllowColumnMoving = false;
			_gridView.OptionsCustomization.AllowFilter = false;
			_gridView.OptionsCustomization.AllowGroup = false;
			_gridView.OptionsCustomization.AllowQuickHideColumns = false;
			_gridView.OptionsDetail.EnableMasterViewMode = false;
			_gridView.OptionsFilter.AllowFilterEditor = false;
			_gridView.OptionsFind.AllowFindPanel = false;
			_gridView.OptionsMenu.EnableFooterMenu = false;
			_gridView.OptionsMenu.EnableGroupPanelMenu = false;
			_gridView.OptionsMenu.ShowSplitItem = false;
			_gridView.OptionsNavigation.UseTabKey = false;
			_gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			_gridView.OptionsSelection.EnableAppearanceHideSelection = false;
			_gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
			_gridView.OptionsView.ShowGroupPanel = false;
			_gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			_gridView.OptionsView.ShowIndicator = false;
			_gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			// 
			// _header
			// 
			_header.HeaderMode = GarvanexViewHeaderControl.ViewHeaderControlMode.FormHeader;
			_header.IsButtonPanelVisible = false;
			_header.IsFormHeader = true;
			resources.ApplyResources( _header, "_header" );
			// 
			// MigrationObjecstGridView
			// 
			resources.ApplyResources( this, "$this" );
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Name = "MigrationObjecstGridView";
			( (ISupportInitialize)_grid ).EndInit();
			( (ISupportInitialize)_gridView ).EndInit();
			ResumeLayout( false );
			PerformLayout();
		}

		#endregion
	}
}
