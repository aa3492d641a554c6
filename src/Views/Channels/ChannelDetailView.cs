/*
 * Shows the title, yes/no enabled state and device title of the view model's current channel
 * migration in read-only fields, and refreshes them whenever the view model raises StateChanged.
 */
using System;
using System.Globalization;
using DevExpress.Utils.Controls;
using static Garvanex.Controls.UiGlobals;
using Garvanex.Infrastructure.Utililities;

namespace Garvanex.Migration.Views.Channels
{
	public partial class ChannelDetailView : Garvanex.Controls.Controls.GarvanexXtraView, IXtraResizableControl
	{
		public ChannelDetailView()
		{
			InitializeComponent();
		}

		ChannelDetailViewModel DetailViewModel
		{
			get { return (ChannelDetailViewModel) ViewModel; }
		}

		protected override void BindViewModel()
		{
			// Subscribing before the first refresh keeps the fields in step with any later change;
			// UpdateInfo then fills them for the item already current.
			DetailViewModel.StateChanged += DetailViewModel_StateChanged;

			UpdateInfo();
		}

		void DetailViewModel_StateChanged(object sender, EventArgs e)
		{
			UpdateInfo();
		}

		protected override void UnbindViewModel()
		{
			DetailViewModel.StateChanged -= DetailViewModel_StateChanged;
			ControlBindings.Clear();
		}

		void UpdateInfo()
		{
			// A null Current or Target gives null, which clears the field instead of throwing.
			_title.Text = DetailViewModel.Current?.Target?.Title;
			_enabled.Text = DetailViewModel.Current?.Target?.IsEnabled.FormatWith(FormaterCollection.YesNoFormatter, CultureInfo.CurrentCulture);
			_device.Text = DetailViewModel.Current?.DeviceTitle;
		}

		/// <summary>
		/// Minimum and maximum heights both equal the table's height, so the hosting layout keeps
		/// this view at exactly that height.
		/// </summary>
		public System.Drawing.Size MinSize
		{
			get { return new System.Drawing.Size(0, _table.Height); }
		}

		public System.Drawing.Size MaxSize
		{
			get { return new System.Drawing.Size(0, _table.Height); }
		}

		public bool IsCaptionVisible
		{
			get { return false; }
		}

		public event EventHandler Changed;

		protected virtual void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}
}
