/*
 * Fills a read-only text box with the title of the view model's current item's target and reports
 * a fixed height to the layout host. BindViewModel subscribes to the view model's StateChanged and
 * fills the box once. Every later state change refills it. UnbindViewModel removes that handler
 * and clears the control bindings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garvanex.Controls.Controls;
using Garvanex.Infrastructure;
using DevExpress.Utils.Controls;
using Garvanex.Migration.Migrations;

namespace Garvanex.Migration.Views.UserGroups
{
    public partial class UserGroupDetailView : GarvanexXtraView, IXtraResizableControl
    {
        public UserGroupDetailView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is a direct cast, so a ViewModel of any other type throws InvalidCastException on
        /// first use.
        /// </summary>
        private UserGroupDetailViewModel DetailViewModel => (UserGroupDetailViewModel)ViewModel;

        protected override void BindViewModel()
        {
            DetailViewModel.StateChanged += DetailViewModel_StateChanged;

            // Fill the box now so it shows the current title before any StateChanged arrives.
            UpdateInfo();
        }

        private void DetailViewModel_StateChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        protected override void UnbindViewModel()
        {
            DetailViewModel.StateChanged -= DetailViewModel_StateChanged;

            ControlBindings.Clear();
        }

        private void UpdateInfo()
        {
            // If Current or Target is null, Text is set to null rather than throwing.
            _title.Text = DetailViewModel.Current?.Target?.Title;
        }

        /// <summary>
        /// The minimum and maximum heights both equal the table's current height, so the host sees
        /// a fixed height. Width is 0 in both.
        /// </summary>
        public Size MinSize => new Size(0, _table.Height);

        public Size MaxSize => new Size(0, _table.Height);

        public event EventHandler Changed;

        /// <summary>
        /// The null-conditional invoke does nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public bool IsCaptionVisible => false;
    }
}
