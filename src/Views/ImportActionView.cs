/*
 * Shows a choice between two migration actions, add or merge, as a pair of circle-style check
 * edits kept in step with the detail view model's MigrationAction. The constructor groups the
 * check edits so that each maps to one enum value. BindViewModel then ties the group to the view
 * model and watches the list of available actions, and UnbindViewModel undoes both. The option
 * panel stays disabled unless more than one action is offered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garvanex.Controls.Controls;
using Garvanex.Controls.Helpers;
using Garvanex.Controls.Layouts;
using Garvanex.Infrastructure.Annotations;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;

namespace Garvanex.Migration.Views {
    public partial class ImportActionView : GarvanexXtraView, IXtraResizableControl {

        public ImportActionView() {
            InitializeComponent();

            // Each check edit is registered with the action it stands for. The group's Value is
            // the property that BindViewModel binds to MigrationAction.
            _radioEditGroup = new CheckEditGroup<MigrationAction>();
            _radioEditGroup.Add(_add, MigrationAction.Add);
            _radioEditGroup.Add(_merge, MigrationAction.Merge);
        }

        [UsedImplicitly]
        private readonly CheckEditGroup<MigrationAction> _radioEditGroup;

        /// <summary>
        /// The cast runs on every access, so a ViewModel that does not implement
        /// IMigrationDetailViewModel throws InvalidCastException here.
        /// </summary>
        private IMigrationDetailViewModel DetailViewModel {
            get { return (IMigrationDetailViewModel) ViewModel; }
        }

        protected override void BindViewModel() {
            ControlBindings.AddNotifyPropertyChangedBinding(_radioEditGroup, x => x.Value, DetailViewModel, x => x.MigrationAction);

            // UnbindViewModel must remove this same handler, otherwise a later bind would attach
            // it a second time.
            DetailViewModel.MigrationActions.ListChanged += MigrationActions_ListChanged;

            UpdateEnabled();
        }

        private void UpdateEnabled() {
            // With 0 or 1 available actions there is nothing to choose, so the panel is disabled;
            // with 2 it is enabled.
            _flowLayout.Enabled = DetailViewModel.MigrationActions.Count > 1;
        }

        private void MigrationActions_ListChanged(object sender, ListChangedEventArgs e) {
            UpdateEnabled();
        }

        protected override void UnbindViewModel() {
            ControlBindings.Clear();
            DetailViewModel.MigrationActions.ListChanged -= MigrationActions_ListChanged;
        }

        /// <summary>
        /// MinSize and MaxSize both return the table's current height, so the minimum and maximum
        /// heights are equal.
        /// </summary>
        public Size MinSize {
            get { return new Size(0, _table.Height); }
        }

        public Size MaxSize {
            get { return new Size(0, _table.Height); }
        }

        public bool IsCaptionVisible {
            get { return false; }
        }

        public event EventHandler Changed;
        
        protected virtual void OnChanged() {
            var handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
