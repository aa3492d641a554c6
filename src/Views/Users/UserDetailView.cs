/*
 * Shows the full name and login of the user held by a UserDetailViewModel in two read-only,
 * borderless text boxes inside a table layout. BindViewModel subscribes to the view model's
 * StateChanged event and fills the boxes at once, and each later state change refills them.
 * UnbindViewModel removes that handler and clears the control bindings, so the two methods must
 * stay paired. The view reports its minimum and maximum size through IXtraResizableControl, with
 * both heights pinned to the table's height and no caption shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garvanex.Controls.Controls;
using Garvanex.Controls.Editors;
using Garvanex.Controls.Grids;
using Garvanex.Controls.Helpers;
using Garvanex.Controls.Helpers.StyleControllers;
using Garvanex.Migration.Views.Users;

namespace Garvanex.Migration.Views.Users {
	/// <summary>
	/// Представление области детальной информации - информация о пользователе
	/// </summary>
	public class UserDetailView : GarvanexXtraView, DevExpress.Utils.Controls.IXtraResizableControl {

		/// <summary>
		/// Initializes a new instance of the <see cref="UserDetailView"/> class.
		/// </summary>
		public UserDetailView() {
			InitializeComponent();
		}

		/// <summary>
		/// Casts on every access, so it throws InvalidCastException if the bound ViewModel is not a
		/// UserDetailViewModel.
		/// </summary>
		private UserDetailViewModel DetailViewModel {
			get { return (UserDetailViewModel) ViewModel; }
		}

		/// <summary>
		/// Override this method to perform control actions needed after binding the control for the specified instance.
		/// </summary>
		protected override void BindViewModel() {
			// Subscribes before the first fill, so a state change arriving after binding is not
			// missed.
			DetailViewModel.StateChanged += UserDetailViewModel_StateChanged;
			UpdateInfo();
		}

		private void UserDetailViewModel_StateChanged(object sender, EventArgs e) {
			UpdateInfo();
		}

		/// <summary>
		/// Override this method to prepare a control for binding to another instance.
		/// </summary>
		protected override void UnbindViewModel() {
			// Detaches from the same view model instance that BindViewModel subscribed to; without
			// this, a view model that outlives the view keeps updating it.
			DetailViewModel.StateChanged -= UserDetailViewModel_StateChanged;
			ControlBindings.Clear();
		}

		private void UpdateInfo() {
			// If Current or its Target is null, both boxes get a null Text instead of throwing,
			// which covers the case where no user is chosen.
			_fullname.Text = DetailViewModel.Current?.Target?.FullName;
			_login.Text = DetailViewModel.Current?.Target?.Title;
		}

		#region IXtraResizableControl Members

		/// <summary>
		/// Event.
		/// </summary>
		public event EventHandler Changed;

		protected virtual void OnChanged() {
			Changed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Minimum size.
		/// </summary>
		public Size MinSize {
			// Minimum and maximum return the same height, so a layout host cannot stretch or
			// shrink the view vertically beyond the table.
			get { return new Size(0, _table.Height); }
		}

		/// <summary>
		/// Maximum size.
		/// </summary>
		public Size MaxSize {
			get { return new Size(0, _table.Height); }
		}

		/// <summary>
		/// Tells the layout host not to draw a caption for this control.
		/// </summary>
		public bool IsCaptionVisible {
			get { return false; }
		}

		#endregion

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDetailView));
			this._scrollable = new global::Garvanex.Controls.Controls.GarvanexScrollableControl();
			this._table = new global::Garvanex.Controls.Layouts.GarvanexTableLayoutPanel();
			this._login = new global::Garvanex.Controls.Controls.GarvanexTextEdit();
			this.garvanexLabel7 = new global::Garvanex.Controls.Controls.GarvanexLabel();
			this._fullname = new global::Garvanex.Controls.Controls.GarvanexTextEdit();
			this.garvanexLabel1 = new global::Garvanex.Controls.Controls.GarvanexLabel();
			this._line = new global::Garvanex.Controls.UserControls.GarvanexLine();
			this._detailsHeader = new global::Garvanex.Controls.UserControls.GarvanexViewHeaderControl();
			this._scrollable.SuspendLayout();
			this._table.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._login.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._fullname.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _scrollable.Panel
			// 
			this._scrollable.Panel.Controls.Add(this._table);
			this._scrollable.Panel.Controls.Add(this._line);
			this._scrollable.Panel.Controls.Add(this._detailsHeader);
			resources.ApplyResources(this._scrollable, "_scrollable");
			this._scrollable.Name = "_scrollable";
			this._scrollable.TabStop = false;
			// 
			// _table
			// 
			resources.ApplyResources(this._table, "_table");
			this._table.Controls.Add(this._login, 1, 0);
			this._table.Controls.Add(this.garvanexLabel7, 0, 1);
			this._table.Controls.Add(this._fullname, 1, 1);
			this._table.Controls.Add(this.garvanexLabel1, 0, 0);
			this._table.Name = "_table";
			// 
			// _login
			// 
			this._login.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.NoEditMask;
			this._login.GarvanexControlProperties.UiStyleConrtollerStyle = Style.NoBorder;
			resources.ApplyResources(this._login, "_login");
			this._login.Name = "_login";
			this._login.Properties.ReadOnly = true;
			// 
			// garvanexLabel7
			// 
			this.garvanexLabel7.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.NormalLabel;
			this.garvanexLabel7.GarvanexControlProperties.UiStyleConrtollerStyle = Style.ControlBase;
			resources.ApplyResources(this.garvanexLabel7, "garvanexLabel7");
			this.garvanexLabel7.Name = "garvanexLabel7";
			// 
			// _fullname
			// 
			this._fullname.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.NoEditMask;
			this._fullname.GarvanexControlProperties.UiStyleConrtollerStyle = Style.NoBorder;
			resources.ApplyResources(this._fullname, "_fullname");
			this._fullname.Name = "_fullname";
			this._fullname.Properties.ReadOnly = true;
			// 
			// garvanexLabel1
			// 
			this.garvanexLabel1.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.NormalLabel;
			this.garvanexLabel1.GarvanexControlProperties.UiStyleConrtollerStyle = Style.ControlBase;
			resources.ApplyResources(this.garvanexLabel1, "garvanexLabel1");
			this.garvanexLabel1.Name = "garvanexLabel1";
			// 
			// _line
			// 
			resources.ApplyResources(this._line, "_line");
			this._line.LineWidth = 1;
			this._line.Name = "_line";
			this._line.Orientation = Garvanex.Controls.Editors.Orientation.Vertical;
			// 
			// _detailsHeader
			// 
			resources.ApplyResources(this._detailsHeader, "_detailsHeader");
			resources.ApplyResources(this._detailsHeader.ControlPanel, "_detailsHeader.Panel");
			this._detailsHeader.ControlPanel.Name = "Panel";
			this._detailsHeader.HeaderMode = global::Garvanex.Controls.UserControls.GarvanexViewHeaderControl.ViewHeaderControlMode.FormHeaderMinimized;
			this._detailsHeader.IsFormHeader = false;
			this._detailsHeader.Name = "_detailsHeader";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._scrollable);
			this.Name = "UserDetailView";
			this._scrollable.ResumeLayout(false);
			this._scrollable.PerformLayout();
			this._table.ResumeLayout(false);
			this._table.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._login.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._fullname.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private global::Garvanex.Controls.Controls.GarvanexScrollableControl _scrollable;
		private global::Garvanex.Controls.Layouts.GarvanexTableLayoutPanel _table;
		private global::Garvanex.Controls.Controls.GarvanexTextEdit _login;
		private global::Garvanex.Controls.Controls.GarvanexLabel garvanexLabel7;
		private global::Garvanex.Controls.Controls.GarvanexTextEdit _fullname;
		private global::Garvanex.Controls.Controls.GarvanexLabel garvanexLabel1;
		private global::Garvanex.Controls.UserControls.GarvanexLine _line;
		private global::Garvanex.Controls.UserControls.GarvanexViewHeaderControl _detailsHeader;
	}
}
