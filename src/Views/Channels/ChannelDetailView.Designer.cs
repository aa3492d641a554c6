namespace Garvanex.Migration.Views.Channels
{
	partial class ChannelDetailView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelDetailView));
			this._scrollable = new Garvanex.Controls.Controls.GarvanexScrollableControl();
			this._table = new Garvanex.Controls.Layouts.GarvanexTableLayoutPanel();
			this._device = new Garvanex.Controls.Controls.GarvanexTextEdit();
			this._enabled = new Garvanex.Controls.Controls.GarvanexTextEdit();
			this.garvanexLabel7 = new Garvanex.Controls.Controls.GarvanexLabel();
			this._title = new Garvanex.Controls.Controls.GarvanexTextEdit();
			this.garvanexLabel1 = new Garvanex.Controls.Controls.GarvanexLabel();
			this.garvanexLabel2 = new Garvanex.Controls.Controls.GarvanexLabel();
			this._detailsHeader = new Garvanex.Controls.UserControls.GarvanexViewHeaderControl();
			this._line = new Garvanex.Controls.UserControls.GarvanexLine();
			this._scrollable.SuspendLayout();
			this._table.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._device.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._enabled.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._title.Properties)).BeginInit();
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
			this._table.Controls.Add(this._device, 1, 2);
			this._table.Controls.Add(this._enabled, 1, 1);
			this._table.Controls.Add(this.garvanexLabel7, 0, 0);
			this._table.Controls.Add(this._title, 1, 0);
			this._table.Controls.Add(this.garvanexLabel1, 0, 1);
			this._table.Controls.Add(this.garvanexLabel2, 0, 2);
			this._table.Name = "_table";
			// 
			// _device
			// 
			this._device.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.Detailed;
			this._device.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Readonly;
			resources.ApplyResources(this._device, "_device");
			this._device.Name = "_device";
			this._device.Properties.ReadOnly = true;
			// 
			// _enabled
			// 
			this._enabled.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.Detailed;
			this._enabled.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Readonly;
			resources.ApplyResources(this._enabled, "_enabled");
			this._enabled.Name = "_enabled";
			this._enabled.Properties.ReadOnly = true;
			// 
			// garvanexLabel7
			// 
			this.garvanexLabel7.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.DetailedLabel;
			this.garvanexLabel7.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Label;
			resources.ApplyResources(this.garvanexLabel7, "garvanexLabel7");
			this.garvanexLabel7.Name = "garvanexLabel7";
			// 
			// _title
			// 
			this._title.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.Detailed;
			this._title.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Readonly;
			resources.ApplyResources(this._title, "_title");
			this._title.Name = "_title";
			this._title.Properties.ReadOnly = true;
			// 
			// garvanexLabel1
			// 
			this.garvanexLabel1.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.DetailedLabel;
			this.garvanexLabel1.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Label;
			resources.ApplyResources(this.garvanexLabel1, "garvanexLabel1");
			this.garvanexLabel1.Name = "garvanexLabel1";
			// 
			// garvanexLabel2
			// 
			this.garvanexLabel2.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.DetailedLabel;
			this.garvanexLabel2.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Label;
			resources.ApplyResources(this.garvanexLabel2, "garvanexLabel2");
			this.garvanexLabel2.Name = "garvanexLabel2";
			// 
			// _detailsHeader
			// 
			this._detailsHeader.HeaderMode = Garvanex.Controls.UserControls.GarvanexViewHeaderControl.ViewHeaderControlMode.CaptionOnly;
			this._detailsHeader.IsFormHeader = false;
			resources.ApplyResources(this._detailsHeader, "_detailsHeader");
			this._detailsHeader.Name = "_detailsHeader";
			// 
			// _line
			// 
			this._line.LineWidth = 1;
			resources.ApplyResources(this._line, "_line");
			this._line.Name = "_line";
			this._line.Orientation = Garvanex.Controls.Editors.Orientation.Horizontal;
			// 
			// ChannelDetailView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._scrollable);
			this.Name = "ChannelDetailView";
			this._scrollable.ResumeLayout(false);
			this._scrollable.PerformLayout();
			this._table.ResumeLayout(false);
			this._table.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._device.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._enabled.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._title.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private Garvanex.Controls.Controls.GarvanexScrollableControl _scrollable;
		private Garvanex.Controls.Layouts.GarvanexTableLayoutPanel _table;
		private Garvanex.Controls.Controls.GarvanexTextEdit _device;
		private Garvanex.Controls.Controls.GarvanexTextEdit _enabled;
		private Garvanex.Controls.Controls.GarvanexLabel garvanexLabel7;
		private Garvanex.Controls.Controls.GarvanexTextEdit _title;
		private Garvanex.Controls.Controls.GarvanexLabel garvanexLabel1;
		private Garvanex.Controls.Controls.GarvanexLabel garvanexLabel2;
		private Garvanex.Controls.UserControls.GarvanexViewHeaderControl _detailsHeader;
		private Garvanex.Controls.UserControls.GarvanexLine _line;
	}
}
