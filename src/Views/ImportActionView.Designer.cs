namespace Garvanex.Migration.Views {
    partial class ImportActionView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportActionView));
            this._table = new Garvanex.Controls.Layouts.GarvanexTableLayoutPanel();
            this.garvanexLabel1 = new Garvanex.Controls.Controls.GarvanexLabel();
            this._flowLayout = new Garvanex.Controls.Layouts.GarvanexFlowLayoutPanel();
            this._add = new Garvanex.Controls.Controls.GarvanexCheckEdit();
            this._merge = new Garvanex.Controls.Controls.GarvanexCheckEdit();
            this._table.SuspendLayout();
            this._flowLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._add.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._merge.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _table
            // 
            resources.ApplyResources(this._table, "_table");
            this._table.Controls.Add(this.garvanexLabel1, 0, 0);
            this._table.Controls.Add(this._flowLayout, 0, 1);
            this._table.Name = "_table";
            // 
            // garvanexLabel1
            // 
            this.garvanexLabel1.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.Label;
            this.garvanexLabel1.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.FormLabel;
            resources.ApplyResources(this.garvanexLabel1, "garvanexLabel1");
            this.garvanexLabel1.Name = "garvanexLabel1";
            // 
            // _flowLayout
            // 
            resources.ApplyResources(this._flowLayout, "_flowLayout");
            this._flowLayout.Controls.Add(this._add);
            this._flowLayout.Controls.Add(this._merge);
            this._flowLayout.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.Label;
            this._flowLayout.Name = "_flowLayout";
            // 
            // _add
            // 
            this._add.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.Label;
            this._add.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Default;
            resources.ApplyResources(this._add, "_add");
            this._add.Name = "_add";
            this._add.Properties.AutoHeight = ((bool)(resources.GetObject("_add.Properties.AutoHeight")));
            this._add.Properties.AutoWidth = true;
            this._add.Properties.Caption = resources.GetString("_add.Properties.Caption");
            this._add.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Circle5;
            this._add.TabStop = false;
            // 
            // _merge
            // 
            this._merge.GarvanexControlProperties.ControlStyle = Garvanex.Controls.Helpers.ControlStyleKind.Label;
            this._merge.GarvanexControlProperties.UiStyleConrtollerStyle = Garvanex.Controls.Helpers.StyleControllers.Style.Default;
            resources.ApplyResources(this._merge, "_merge");
            this._merge.Name = "_merge";
            this._merge.Properties.AutoHeight = ((bool)(resources.GetObject("_merge.Properties.AutoHeight")));
            this._merge.Properties.AutoWidth = true;
            this._merge.Properties.Caption = resources.GetString("_merge.Properties.Caption");
            this._merge.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Circle5;
            this._merge.TabStop = false;
            // 
            // ImportActionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._table);
            this.Name = "ImportActionView";
            this._table.ResumeLayout(false);
            this._table.PerformLayout();
            this._flowLayout.ResumeLayout(false);
            this._flowLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._add.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._merge.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Garvanex.Controls.Layouts.GarvanexTableLayoutPanel _table;
        private Garvanex.Controls.Controls.GarvanexLabel garvanexLabel1;
        private Garvanex.Controls.Layouts.GarvanexFlowLayoutPanel _flowLayout;
        private Garvanex.Controls.Controls.GarvanexCheckEdit _add;
        private Garvanex.Controls.Controls.GarvanexCheckEdit _merge;
    }
}
