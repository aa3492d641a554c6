/*
 * Shows migration objects in a dialog with a grid and an OK/Cancel footer. Binding a
 * MigrationObjectsViewModel links each button to its command with HideOnExecute. It also hands the
 * nested grid view model to the grid and fits its columns. Unbinding detaches the grid first and
 * then clears the command bindings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garvanex.Controls.Controls;
using Garvanex.Controls.Helpers;
using Garvanex.Controls.Helpers.StyleControllers;
using Garvanex.Controls.Layouts;
using Garvanex.Controls.UserControls;
using Garvanex.Infrastructure.Bindings;
using DevExpress.XtraGrid;

namespace Garvanex.Migration.Views
{
	/// <summary>
	/// Представление окна списка выбранных объектов MigrationObjectsView
	/// </summary>
	public class MigrationObjectsView : GarvanexXtraView, IDialogView
	{
		#region Поля
		private IContainer components;
		private GarvanexViewFooterControl _footer;
		private GarvanexFlowLayoutPanel _flowLayout;
		private GarvanexSimpleButton _cancel;
		private GarvanexSimpleButton _ok;
		/// <summary>
		/// A MigrationObjecstGridView, which is a grid and not a tree.
		/// </summary>
		private MigrationObjecstGridView _treeList;
		#endregion

		#region Конструкторы
		/// <summary>
		/// Конструктор
		/// </summary>
		public MigrationObjectsView()
		{
			//Метод, необходимый для поддержки конструктора
			InitializeComponent();

			ViewModelType = typeof( MigrationObjectsViewModel );
			// These handlers fire when ViewModel is set or cleared, and they keep the child grid
			// and the button commands in step with it.
			ViewModelBinding += MigrationObjectsView_ViewModelBinding;
			ViewModelUnbinding += MigrationObjectsView_ViewModelUnbinding;
		}
		#endregion

		#region Свойства
		/// <summary>
		/// ViewModel
		/// </summary>
		private MigrationObjectsViewModel MigrationObjectsViewModel
		{
			// The cast throws InvalidCastException if ViewModel is of another type, and it yields
			// null when no view model is set.
			get{ return (MigrationObjectsViewModel)ViewModel; }
		}

		/// <summary>
		/// Dialog ViewModel
		/// </summary>
		public IDialogViewModel DialogViewModel
		{
			get { return (IDialogViewModel)ViewModel; }
		}

		/// <summary>
		/// IButtonControl для подтверждения ввода(по умолчанию)
		/// </summary>
		public System.Windows.Forms.IButtonControl AcceptButton
		{
			// Returns null, so this view does not supply a default accept button through this
			// property.
			get { return null; }
		}

		/// <summary>
		/// IButtonControl для отмены ввода
		/// </summary>
		public System.Windows.Forms.IButtonControl CancelButton
		{
			// Returns null for the cancel button as well.
			get { return null; }
		}
		#endregion

		/// <summary>
		/// Связывание ViewModel при инициализации
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MigrationObjectsView_ViewModelBinding( object sender, EventArgs e )
		{
			// Контроли
			ControlBindings.AddCommandBinding( _ok, MigrationObjectsViewModel.OkCommand, Garvanex.Infrastructure.Bindings.Commands.BindingOptions.HideOnExecute );
			ControlBindings.AddCommandBinding( _cancel, MigrationObjectsViewModel.CancelCommand, Garvanex.Infrastructure.Bindings.Commands.BindingOptions.HideOnExecute );
			
			// The grid is bound to the nested view model instead of this view's own model.
			_treeList.ViewModel = MigrationObjectsViewModel.MigrationObjectsGridViewModel;
			// Fits the columns again once the grid has its view model.
			_treeList.Tree.AutoFit();
		}

		/// <summary>
		/// Развязывание ViewModel При Очистке
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MigrationObjectsView_ViewModelUnbinding( object sender, EventArgs e )
		{
			// Отвязка
			_treeList.ViewModel = null;
			// Runs after the grid is detached, which is the reverse of the binding order.
			ControlBindings.Clear();
		}

		#region Освобождение ресурсов

		/// <summary>
		/// Освобождение занятых ресурсов
		/// </summary>
		/// <param name="disposing">признак того, что метод был вызван из Dispose пользователем</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
				components.Dispose();

			base.Dispose( disposing );
		}
		#endregion

		#region Инициализация компонентов

		/// <summary>
		/// Places _cancel before _ok in the footer's flow panel and applies the footer-panel and
		/// dialog-button styles.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager( typeof( MigrationObjectsView ) );
			_footer = new GarvanexViewFooterControl();
			_flowLayout = new GarvanexFlowLayoutPanel();
			_cancel = new GarvanexSimpleButton();
			_ok = new GarvanexSimpleButton();
			_treeList = new MigrationObjecstGridView();
			_footer.Panel.SuspendLayout();
			_footer.SuspendLayout();
			_flowLayout.SuspendLayout();
			SuspendLayout();
			// 
			// _footer
			// 
			resources.ApplyResources( _footer, "_footer" );
			_footer.Name = "_footer";
			// 
			// _footer.Panel
			// 
			resources.ApplyResources( _footer.Panel, "_footer.Panel" );
			_footer.Panel.BackColor = System.Drawing.Color.WhiteSmoke;
			_footer.Panel.Controls.Add( _flowLayout );
			_footer.Panel.Name = "Panel";
			// 
			// _flowLayout
			// 
			resources.ApplyResources( _flowLayout, "_flowLayout" );
			_flowLayout.Controls.Add( _cancel );
			_flowLayout.Controls.Add( _ok );
			_flowLayout.GarvanexControlProperties.ControlStyle = ControlStyleKind.FooterPanel;
			_flowLayout.Name = "_flowLayout";
			// 
			// _cancel
			// 
			( (GarvanexControlProperties)_cancel.GarvanexControlProperties ).ControlStyle = ControlStyleKind.FooterButton;
			_cancel.GarvanexControlProperties.UiStyleConrtollerStyle = Style.DialogButton;
			resources.ApplyResources( _cancel, "_cancel" );
			_cancel.Name = "_cancel";
			// 
			// _ok
			// 
			( (GarvanexControlProperties)_ok.GarvanexControlProperties ).ControlStyle = ControlStyleKind.FooterButton;
			_ok.GarvanexControlProperties.UiStyleConrtollerStyle = Style.DialogButton;
			resources.ApplyResources( _ok, "_ok" );
			_ok.Name = "_ok";
			// 
			// _treeList
			// 
			resources.ApplyResources( _treeList, "_treeList" );
			_treeList.Name = "_treeList";
			// 
			// MigrationObjectsView
			// 
			resources.ApplyResources( this, "$this" );
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add( _treeList );
			Controls.Add( _footer );
			Name = "MigrationObjectsView";
			_footer.Panel.ResumeLayout( false );
			_footer.Panel.PerformLayout();
			_footer.ResumeLayout( false );
			_footer.PerformLayout();
			_flowLayout.ResumeLayout( false );
			ResumeLayout( false );
			PerformLayout();
		}

		#endregion

	}
}
