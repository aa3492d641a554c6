namespace Garvanex.Migration.Views.DeviceGroups
{
    using Garvanex.Controls.Controls;
    using Garvanex.Controls.Helpers.StyleControllers;
    using Garvanex.Controls.Layouts;
    using Garvanex.Controls.UserControls;
    using Garvanex.Migration.Properties;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    partial class DeviceGroupDetailView
    {
        private System.ComponentModel.IContainer components = null;

        [DebuggerNonUserCode]
        [ExcludeFromCodeCoverage]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceGroupDetailView));
            this._scrollable = new Garvanex.Controls.Controls.GarvanexScrollableControl();
            this._table = new Garvanex.Controls.Layouts.GarvanexTableLayoutPanel();
            this.garvanexLabel7 = new Garvanex.Controls.Controls.GarvanexLabel();
            this._title = new Garvanex.Controls.Controls.GarvanexTextEdit();
            this._detailsHeader = new Garvanex.Controls.UserControls.GarvanexViewHeaderControl();
            this._line = new Garvanex.Controls.UserControls.GarvanexLine();
            this._scrollable.SuspendLayout();
            this._table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._title.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _scrollable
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
            this._table.Controls.Add(this.garvanexLabel7, 0, 0);
            this._table.Controls.Add(this._title, 1, 0);
            this._table.Name = "_table";
            // 
            // garvanexLabel7
            // 
            this.garvanexLabel7.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.Label;
            this.garvanexLabel7.GarvanexControlProperties.UiStyleConrtollerStyle = Style.Label;
            resources.ApplyResources(this.garvanexLabel7, "garvanexLabel7");
            this.garvanexLabel7.Name = "garvanexLabel7";
            // 
            // _title
            // 
            this._title.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.TextEdit;
            this._title.GarvanexControlProperties.UiStyleConrtollerStyle = Style.Dark;
            resources.ApplyResources(this._title, "_title");
            this._title.Name = "_title";
            this._title.Properties.ReadOnly = true;
            // 
            // _detailsHeader
            // 
            resources.ApplyResources(this._detailsHeader, "_detailsHeader");
            this._detailsHeader.HeaderMode = Garvanex.Controls.UserControls.GarvanexViewHeaderControl.ViewHeaderControlMode.Caption;
            this._detailsHeader.IsFormHeader = false;
            this._detailsHeader.Name = "_detailsHeader";
            // 
            // _line
            // 
            resources.ApplyResources(this._line, "_line");
            this._line.LineWidth = 1;
            this._line.Name = "_line";
            this._line.Orientation = Garvanex.Controls.Editors.Orientation.Horizontal;
            // 
            // DeviceGroupDetailView
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._scrollable);
            this.Name = "DeviceGroupDetailView";
            this._scrollable.ResumeLayout(false);
            this._scrollable.PerformLayout();
            this._table.ResumeLayout(false);
            this._table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._title.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private GarvanexScrollableControl _scrollable;
        private GarvanexTableLayoutPanel _table;
        private GarvanexLabel garvanexLabel7;
        private GarvanexTextEdit _title;
        private GarvanexViewHeaderControl _detailsHeader;
        private GarvanexLine _line;
    }
}
