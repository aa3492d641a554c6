namespace Garvanex.Migration.Views.DeviceGroups
{
    using Garvanex.Controls.Controls;
    using Garvanex.Controls.UserControls;
    using Garvanex.Migration.Properties;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    partial class DeviceGroupPageView
    {
        private System.ComponentModel.IContainer components = null;

        [DebuggerNonUserCode]
        [ExcludeFromCodeCoverage]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceGroupPageView));
            this.garvanexSplitContainer1 = new Garvanex.Controls.Controls.GarvanexSplitContainer();
            this.garvanexLine1 = new Garvanex.Controls.UserControls.GarvanexLine();
            this._importAction = new Garvanex.Migration.Views.ImportActionView();
            this.garvanexSplitContainer2 = new Garvanex.Controls.Controls.GarvanexSplitContainer();
            this.garvanexSplitContainer3 = new Garvanex.Controls.Controls.GarvanexSplitContainer();
            this._header = new Garvanex.Controls.UserControls.GarvanexViewHeaderControl();
            this._table = new Garvanex.Migration.Views.DeviceGroups.DeviceGroupTableView();
            this._detail = new Garvanex.Migration.Views.DeviceGroups.DeviceGroupDetailView();
            this._members = new Garvanex.Migration.Views.RelationTableView();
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
            // garvanexLine1
            // 
            resources.ApplyResources(this.garvanexLine1, "garvanexLine1");
            this.garvanexLine1.LineWidth = 1;
            this.garvanexLine1.Name = "garvanexLine1";
            this.garvanexLine1.Orientation = Garvanex.Controls.Editors.Orientation.Horizontal;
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
            // garvanexSplitContainer3
            // 
            resources.ApplyResources(this.garvanexSplitContainer3, "garvanexSplitContainer3");
            this.garvanexSplitContainer3.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.garvanexSplitContainer3.Name = "garvanexSplitContainer3";
            // 
            // garvanexSplitContainer3.Panel1
            // 
            this.garvanexSplitContainer3.Panel1.Controls.Add(this._members);
            resources.ApplyResources(this.garvanexSplitContainer3.Panel1, "garvanexSplitContainer3.Panel1");
            // 
            // garvanexSplitContainer3.Panel2
            // 
            resources.ApplyResources(this.garvanexSplitContainer3.Panel2, "garvanexSplitContainer3.Panel2");
            this.garvanexSplitContainer3.SplitterPosition = 209;
            // 
            // _header
            // 
            resources.ApplyResources(this._header, "_header");
            this._header.HeaderMode = Garvanex.Controls.UserControls.GarvanexViewHeaderControl.ViewHeaderControlMode.IconedWithCaption;
            this._header.IsFormHeader = true;
            this._header.Name = "_header";
            // 
            // _table
            // 
            resources.ApplyResources(this._table, "_table");
            this._table.Name = "_table";
            // 
            // _detail
            // 
            resources.ApplyResources(this._detail, "_detail");
            this._detail.Name = "_detail";
            // 
            // _members
            // 
            resources.ApplyResources(this._members, "_members");
            this._members.Name = "_members";
            // 
            // UserGroupPageView
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.garvanexSplitContainer1);
            this.Controls.Add(this._header);
            this.Name = "UserGroupPageView";
            ((System.ComponentModel.ISupportInitialize)(this.garvanexSplitContainer1)).EndInit();
            this.garvanexSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.garvanexSplitContainer2)).EndInit();
            this.garvanexSplitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.garvanexSplitContainer3)).EndInit();
            this.garvanexSplitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private GarvanexSplitContainer garvanexSplitContainer1;
        private GarvanexViewHeaderControl _header;
        private DeviceGroupTableView _table;
        private ImportActionView _importAction;
        private GarvanexLine garvanexLine1;
        private GarvanexSplitContainer garvanexSplitContainer2;
        private DeviceGroupDetailView _detail;
        private GarvanexSplitContainer garvanexSplitContainer3;
        private RelationTableView _members;
    }
}
