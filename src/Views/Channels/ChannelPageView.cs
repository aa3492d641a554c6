/*
 * Hosts the channel table, the detail panel and the import action, giving each its child view
 * model on bind and setting all three to null on unbind.
 */
using System.Windows.Forms;

namespace Garvanex.Migration.Views.Channels
{
	public partial class ChannelPageView : Garvanex.Controls.Controls.GarvanexXtraView
	{
		public ChannelPageView()
		{
			InitializeComponent();
		}

		ChannelPageViewModel PageViewModel
		{
			get { return (ChannelPageViewModel) ViewModel; }
		}

		protected override void BindViewModel()
		{
			_table.ViewModel = PageViewModel.TableViewModel;
			_detail.ViewModel = PageViewModel.DetailViewModel;
			// The import action is bound to the same detail view model as the detail panel.
			_importAction.ViewModel = PageViewModel.DetailViewModel;
		}

		protected override void UnbindViewModel()
		{
			_table.ViewModel = null;
			_detail.ViewModel = null;
			_importAction.ViewModel = null;
		}
	}
}
