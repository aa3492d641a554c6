/*
 * Shows the current device migration's target in read-only text boxes and refreshes them whenever
 * the view model raises StateChanged. BindViewModel subscribes and fills the boxes at once, and
 * UnbindViewModel unsubscribes and clears the control bindings, so the two calls come in pairs.
 * The layout host gets a fixed height taken from the field table.
 */
using System;
using System.Windows.Forms;
using Garvanex.Controls.Controls;
using Garvanex.Migration.Migrations;
using DevExpress.Utils.Controls;
using Garvanex.Controls.Helpers;
using System.Drawing;

namespace Garvanex.Migration.Views.Devices
{
    public partial class DeviceDetailView : GarvanexXtraView, IXtraResizableControl
    {
        public DeviceDetailView()
        {
            InitializeComponent();
        }

        private DeviceDetailViewModel DetailViewModel =>
            (DeviceDetailViewModel)base.ViewModel;

        protected override void BindViewModel()
        {
            DetailViewModel.StateChanged += DetailViewModel_StateChanged;
            // StateChanged only covers later changes, so the boxes are filled once here at bind
            // time.
            UpdateInfo();
        }

        private void DetailViewModel_StateChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        protected override void UnbindViewModel()
        {
            DetailViewModel.StateChanged -= DetailViewModel_StateChanged;
            base.ControlBindings.Clear();
        }

        private void UpdateInfo()
        {
            // Each null-conditional chain yields null instead of throwing when there is no current
            // migration or no target. Port gives null in that case rather than a number string.
            _title.Text = DetailViewModel.Current?.Target?.Title;
            _ipAddress.Text = DetailViewModel.Current?.Target?.Host;
            _port.Text = DetailViewModel.Current?.Target?.Port.ToString();
            _model.Text = DetailViewModel.Current?.TargetModelDisplayTitle;
            _user.Text = DetailViewModel.Current?.Target?.Username;
            _pass.Text = DetailViewModel.Current?.Target?.Password;
        }

        public event EventHandler Changed;

        protected virtual void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Min and max share the table's height, which pins the view to the height of its fields.
        /// </summary>
        public Size MinSize => new Size(0, _table.Height);
        public Size MaxSize => new Size(0, _table.Height);
        public bool IsCaptionVisible => false;
    }
}
