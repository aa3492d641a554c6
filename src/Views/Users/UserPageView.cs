/*
 * Composes the user page from four child views arranged in three nested split containers under a
 * form header: the user table with an import-action view, the user details, and the permissions
 * table. BindViewModel hands each child its part of the UserPageViewModel, and UnbindViewModel
 * sets each back to null. Both the details view and the import-action view are given the same
 * detail view model, so they share its state.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garvanex.Controls.Controls;
using Garvanex.Controls.Editors;
using Garvanex.Controls.Helpers;
using Garvanex.Controls.Helpers.StyleControllers;
using Garvanex.Controls.UserControls;
using Garvanex.Migration.Properties;

namespace Garvanex.Migration.Views.Users {
	/// <summary>
	/// UserPageView.
	/// </summary>
	public class UserPageView : GarvanexXtraView {

		/// <summary>
		/// Initializes a new instance of the <see cref="UserPageView"/> class.
		/// </summary>
		public UserPageView() {
			InitializeComponent();
		}

		/// <summary>
		/// Представление модели страницы пользователей.
		/// </summary>
		private UserPageViewModel PageViewModel {
			// The cast runs on every access and throws if the bound ViewModel is not a
			// UserPageViewModel.
			get { return (UserPageViewModel) ViewModel; }
		}

		/// <summary>
		/// Override this method to perform control actions needed after binding the control for the specified instance.
		/// </summary>
		protected override void BindViewModel() {
			_table.ViewModel = PageViewModel.TableViewModel;
			_detail.ViewModel = PageViewModel.DetailViewModel;
			// Import actions work on the detail view model, not the table's, so they act on the
			// user that the details pane shows.
			_importAction.ViewModel = PageViewModel.DetailViewModel;
			_permissions.ViewModel = PageViewModel.PermissionTableViewModel;
		}

		/// <summary>
		/// Override this method to prepare a control for binding to another instance.
		/// </summary>
		protected override void UnbindViewModel() {
			// Setting each child's ViewModel to null lets it run its own unbind logic, such as the
			// handler removal in UserDetailView.
			_table.ViewModel = null;
			_detail.ViewModel = null;
			_importAction.ViewModel = null;
			_permissions.ViewModel = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPageView));
			this.garvanexSplitContainer1 = new GarvanexSplitContainer();
			this._table = new UserTableView();
			this.garvanexLine1 = new GarvanexLine();
			this._importAction = new ImportActionView();
			this.garvanexSplitContainer2 = new GarvanexSplitContainer();
			this._detail = new UserDetailView();
			this.garvanexSplitContainer3 = new GarvanexSplitContainer();
			this._permissions = new PermissionTableView();
			this._header = new GarvanexViewHeaderControl();
			((System.ComponentModel.ISupportInitialize)(this.garvanexSplitContainer1)).BeginInit();
			this.garvanexSplitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.garvanexSplitContainer2)).BeginInit();
			this.garvanexSplitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.garvanexSplitContainer3)).BeginInit();
			this.garvanexSplitContainer3.SuspendLayout();
			this.SuspendLayout();
			// 
			// garvanexSplitContainer1
			// 
			resources.ApplyResources(this.garvanexSplitContainer1, "garvanexSplitContainer1");
			this.garvanexSplitContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.garvanexSplitContainer1.Name = "garvanexSplitContainer1";
			// 
			// garvanexSplitContainer1.Panel1
			// 
			this.garvanexSplitContainer1.Panel1.Controls.Add(this._table);
			this.garvanexSplitContainer1.Panel1.Controls.Add(this.garvanexLine1);
			this.garvanexSplitContainer1.Panel1.Controls.Add(this._importAction);
			resources.ApplyResources(this.garvanexSplitContainer1.Panel1, "garvanexSplitContainer1.Panel1");
			// 
			// garvanexSplitContainer1.Panel2
			// 
			this.garvanexSplitContainer1.Panel2.Controls.Add(this.garvanexSplitContainer2);
			resources.ApplyResources(this.garvanexSplitContainer1.Panel2, "garvanexSplitContainer1.Panel2");
			this.garvanexSplitContainer1.SplitterPosition = 207;
			// 
			// _table
			// 
			resources.ApplyResources(this._table, "_table");
			this._table.Name = "_table";
			// 
			// garvanexLine1
			// 
			resources.ApplyResources(this.garvanexLine1, "garvanexLine1");
			this.garvanexLine1.LineWidth = 1;
			this.garvanexLine1.Name = "garvanexLine1";
			this.garvanexLine1.Orientation = Garvanex.Controls.Editors.Orientation.Vertical;
			// 
			// _importAction
			// 
			resources.ApplyResources(this._importAction, "_importAction");
			this._importAction.Name = "_importAction";
			// 
			// garvanexSplitContainer2
			// 
			resources.ApplyResources(this.garvanexSplitContainer2, "garvanexSplitContainer2");
			this.garvanexSplitContainer2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.garvanexSplitContainer2.Name = "garvanexSplitContainer2";
			// 
			// garvanexSplitContainer2.Panel1
			// 
			this.garvanexSplitContainer2.Panel1.Controls.Add(this._detail);
			resources.ApplyResources(this.garvanexSplitContainer2.Panel1, "garvanexSplitContainer2.Panel1");
			// 
			// garvanexSplitContainer2.Panel2
			// 
			this.garvanexSplitContainer2.Panel2.Controls.Add(this.garvanexSplitContainer3);
			resources.ApplyResources(this.garvanexSplitContainer2.Panel2, "garvanexSplitContainer2.Panel2");
			this.garvanexSplitContainer2.SplitterPosition = 208;
			// 
			// _detail
			// 
			resources.ApplyResources(this._detail, "_detail");
			this._detail.Name = "_detail";
			// 
			// garvanexSplitContainer3
			// 
			resources.ApplyResources(this.garvanexSplitContainer3, "garvanexSplitContainer3");
			this.garvanexSplitContainer3.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.garvanexSplitContainer3.Name = "garvanexSplitContainer3";
			// 
			// garvanexSplitContainer3.Panel1
			// 
			this.garvanexSplitContainer3.Panel1.Controls.Add(this._permissions);
			resources.ApplyResources(this.garvanexSplitContainer3.Panel1, "garvanexSplitContainer3.Panel1");
			// 
			// garvanexSplitContainer3.Panel2
			// 
			resources.ApplyResources(this.garvanexSplitContainer3.Panel2, "garvanexSplitContainer3.Panel2");
			this.garvanexSplitContainer3.SplitterPosition = 209;
			// 
			// _permissions
			// 
			resources.ApplyResources(this._permissions, "_permissions");
			this._permissions.Name = "_permissions";
			// 
			// _header
			// 
			resources.ApplyResources(this._header, "_header");
			this._header.HeaderMode = Garvanex.Controls.UserControls.GarvanexViewHeaderControl.ViewHeaderControlMode.NormalMaximized;
			this._header.IsFormHeader = true;
			this._header.Name = "_header";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.garvanexSplitContainer1);
			this.Controls.Add(this._header);
			this.Name = "UserPageView";
			((System.ComponentModel.ISupportInitialize)(this.garvanexSplitContainer1)).EndInit();
			this.garvanexSplitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.garvanexSplitContainer2)).EndInit();
			this.garvanexSplitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.garvanexSplitContainer3)).EndInit();
			this.garvanexSplitContainer3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private IContainer components;
		private GarvanexSplitContainer garvanexSplitContainer1;
		private GarvanexSplitContainer garvanexSplitContainer2;
		private GarvanexSplitContainer garvanexSplitContainer3;
		private GarvanexViewHeaderControl _header;
		private UserTableView _table;
		private ImportActionView _importAction;
		private GarvanexLine garvanexLine1;
		private PermissionTableView _permissions;
		private UserDetailView _detail;
	}
}
