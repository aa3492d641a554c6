/*
 * Lays out the channel group page: a title header above nested splitters that hold the group table
 * with its import action, the detail view and the member table. Binding gives each child its part
 * of the page view model. The import action shares the detail view model with the detail view.
 * Unbinding sets each child's view model back to null.
 */
using Garvanex.Controls.Controls;
using Garvanex.Controls.UserControls;

namespace Garvanex.Migration.Views.ChannelGroups
{
	public class ChannelGroupPageView : GarvanexXtraView
	{
		private System.ComponentModel.IContainer components;
		private GarvanexSplitContainer garvanexSplitContainer1;
		private GarvanexSplitContainer garvanexSplitContainer2;
		private GarvanexSplitContainer garvanexSplitContainer3;
		private GarvanexViewHeaderControl _header;
		private ImportActionView _importAction;
		private GarvanexLine garvanexLine1;
		private ChannelGroupTableView _table;
		private RelationTableView _members;
		private ChannelGroupDetailView _detail;

		public ChannelGroupPageView()
		{
			InitializeComponent();
		}

		protected override void BindViewModel()
		{
			_table.ViewModel = PageViewModel.TableViewModel;
			_detail.ViewModel = PageViewModel.DetailViewModel;
			_importAction.ViewModel = PageViewModel.DetailViewModel;
			_members.ViewModel = PageViewModel.MembersTableViewModel;
		}

		protected override void UnbindViewModel()
		{
			_table.ViewModel = null;
			_detail.ViewModel = null;
			_importAction.ViewModel = null;
			_members.ViewModel = null;
		}

		/// <summary>
		/// Throws InvalidCastException if ViewModel holds any other type.
		/// </summary>
		private ChannelGroupPageViewModel PageViewModel => (ChannelGroupPageViewModel)ViewModel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The splitters nest. The first has the table, line and import action in one panel and the
		/// second splitter in the other. The second has the detail view beside the third. The third
		/// has the members table, with its second panel empty.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelGroupPageView));
			garvanexSplitContainer1 = new GarvanexSplitContainer();
			garvanexLine1 = new GarvanexLine();
			_importAction = new ImportActionView();
			garvanexSplitContainer2 = new GarvanexSplitContainer();
			garvanexSplitContainer3 = new GarvanexSplitContainer();
			_header = new GarvanexViewHeaderControl();
			_table = new ChannelGroupTableView();
			_members = new RelationTableView();
			_detail = new ChannelGroupDetailView();
			((System.ComponentModel.ISupportInitialize)garvanexSplitContainer1).BeginInit();
			garvanexSplitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)garvanexSplitContainer2).BeginInit();
			garvanexSplitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)garvanexSplitContainer3).BeginInit();
			garvanexSplitContainer3.SuspendLayout();
			SuspendLayout();
			// 
			// garvanexSplitContainer1
			// 
			resources.ApplyResources(garvanexSplitContainer1, "garvanexSplitContainer1");
			garvanexSplitContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			garvanexSplitContainer1.Name = "garvanexSplitContainer1";
			garvanexSplitContainer1.Panel1.Controls.Add(_table);
			garvanexSplitContainer1.Panel1.Controls.Add(garvanexLine1);
			garvanexSplitContainer1.Panel1.Controls.Add(_importAction);
			resources.ApplyResources(garvanexSplitContainer1.Panel1, "garvanexSplitContainer1.Panel1");
			garvanexSplitContainer1.Panel2.Controls.Add(garvanexSplitContainer2);
			resources.ApplyResources(garvanexSplitContainer1.Panel2, "garvanexSplitContainer1.Panel2");
			garvanexSplitContainer1.SplitterPosition = 207;
			// 
			// garvanexLine1
			// 
			resources.ApplyResources(garvanexLine1, "garvanexLine1");
			garvanexLine1.LineWidth = 1;
			garvanexLine1.Name = "garvanexLine1";
			garvanexLine1.Orientation = Garvanex.Controls.Editors.Orientation.Horizontal;
			// 
			// _importAction
			// 
			resources.ApplyResources(_importAction, "_importAction");
			_importAction.Name = "_importAction";
			// 
			// garvanexSplitContainer2
			// 
			resources.ApplyResources(garvanexSplitContainer2, "garvanexSplitContainer2");
			garvanexSplitContainer2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			garvanexSplitContainer2.Name = "garvanexSplitContainer2";
			garvanexSplitContainer2.Panel1.Controls.Add(_detail);
			resources.ApplyResources(garvanexSplitContainer2.Panel1, "garvanexSplitContainer2.Panel1");
			garvanexSplitContainer2.Panel2.Controls.Add(garvanexSplitContainer3);
			resources.ApplyResources(garvanexSplitContainer2.Panel2, "garvanexSplitContainer2.Panel2");
			garvanexSplitContainer2.SplitterPosition = 208;
			// 
			// garvanexSplitContainer3
			// 
			resources.ApplyResources(garvanexSplitContainer3, "garvanexSplitContainer3");
			garvanexSplitContainer3.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			garvanexSplitContainer3.Name = "garvanexSplitContainer3";
			garvanexSplitContainer3.Panel1.Controls.Add(_members);
			resources.ApplyResources(garvanexSplitContainer3.Panel1, "garvanexSplitContainer3.Panel1");
			resources.ApplyResources(garvanexSplitContainer3.Panel2, "garvanexSplitContainer3.Panel2");
			garvanexSplitContainer3.SplitterPosition = 209;
			// 
			// _header
			// 
			resources.ApplyResources(_header, "_header");
			_header.HeaderMode = GarvanexViewHeaderControl.ViewHeaderControlMode.Title;
			_header.IsFormHeader = true;
			_header.Name = "_header";
			// 
			// _table
			// 
			resources.ApplyResources(_table, "_table");
			_table.Name = "_table";
			// 
			// _members
			// 
			resources.ApplyResources(_members, "_members");
			_members.Name = "_members";
			// 
			// _detail
			// 
			resources.ApplyResources(_detail, "_detail");
			_detail.Name = "_detail";
			// 
			// ChannelGroupPageView
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(garvanexSplitContainer1);
			Controls.Add(_header);
			Name = "ChannelPageView";
			((System.ComponentModel.ISupportInitialize)garvanexSplitContainer1).EndInit();
			garvanexSplitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)garvanexSplitContainer2).EndInit();
			garvanexSplitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)garvanexSplitContainer3).EndInit();
			garvanexSplitContainer3.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
