/*
 * Shows the read-only title of the channel group held by a detail view model, and refreshes it
 * whenever that view model raises StateChanged. Binding subscribes to the event and fills the
 * title at once. Unbinding unsubscribes and clears the control bindings, so binds and unbinds must
 * pair. For a resizable layout host, the view reports the table's height as its size.
 */
using Garvanex.Controls.Controls;
using DevExpress.Utils.Controls;
using System;

namespace Garvanex.Migration.Views.ChannelGroups
{
	public partial class ChannelGroupDetailView : GarvanexXtraView, IXtraResizableControl
	{
		public ChannelGroupDetailView()
		{
			InitializeComponent();
		}

		private ChannelGroupDetailViewModel DetailViewModel => (ChannelGroupDetailViewModel)ViewModel;

		protected override void BindViewModel()
		{
			DetailViewModel.StateChanged += DetailViewModel_StateChanged;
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
			// If Current or Target is null, the text becomes null and the editor shows nothing.
			_title.Text = DetailViewModel.Current?.Target?.Title;
		}

		#region IXtraResizableControl

		public System.Drawing.Size MinSize => new System.Drawing.Size(0, _table.Height);
		public System.Drawing.Size MaxSize => new System.Drawing.Size(0, _table.Height);

		public bool IsCaptionVisible => false;

		public event EventHandler Changed;
		protected virtual void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

		#endregion IXtraResizableControl
	}
}
