/*
 * Shows the title of the current device group's target in a read-only text box, and keeps its own
 * height fixed to the height of the inner table. When a view model is bound, it subscribes to
 * StateChanged and refreshes the title at once, so the box is filled before the first change.
 * Unbinding removes that handler and clears the control bindings.
 */
namespace Garvanex.Migration.Views.DeviceGroups
{
    using System;
    using System.Drawing;
    using Garvanex.Controls.Controls;
    using DevExpress.Utils.Controls;

    public partial class DeviceGroupDetailView : GarvanexXtraView, IXtraResizableControl
    {
        #region Constructors and destructors

        public DeviceGroupDetailView()
        {
            this.InitializeComponent();
        }

        #endregion

        public event EventHandler Changed;

        /// <summary>
        /// MinSize and MaxSize both report width 0 and the table's current height. A layout host
        /// that sizes this control therefore keeps it at exactly the table's height.
        /// </summary>
        public Size MinSize
        {
            get
            {
                return new Size(0, this._table.Height);
            }
        }

        public Size MaxSize
        {
            get
            {
                return new Size(0, this._table.Height);
            }
        }

        public bool IsCaptionVisible
        {
            get
            {
                return false;
            }
        }

        private DeviceGroupDetailViewModel DetailViewModel
        {
            get
            {
                // Throws InvalidCastException if the bound view model is not a
                // DeviceGroupDetailViewModel.
                return (DeviceGroupDetailViewModel)this.ViewModel;
            }
        }

        protected override void BindViewModel()
        {
            this.DetailViewModel.StateChanged += this.DetailViewModel_StateChanged;
            this.UpdateInfo();
        }

        protected override void UnbindViewModel()
        {
            this.DetailViewModel.StateChanged -= this.DetailViewModel_StateChanged;
            this.ControlBindings.Clear();
        }

        protected virtual void OnChanged()
        {
            var handler = this.Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void DetailViewModel_StateChanged(object sender, EventArgs e)
        {
            this.UpdateInfo();
        }

        private void UpdateInfo()
        {
            // If there is no current item, or it has no target, the box is set to null and shows
            // nothing.
            this._title.Text = this.DetailViewModel.Current?.Target?.Title;
        }
    }
}
