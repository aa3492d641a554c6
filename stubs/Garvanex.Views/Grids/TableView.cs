// Stand-in for the client's grid view base (Garvanex.Views.Grids.TableView).
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Garvanex.Controls.Controls;
using Garvanex.Controls.Grids;
using Garvanex.Controls.Grids.Helpers;
using Garvanex.Controls.UserControls;

namespace Garvanex.Views.Grids
{
    /// <summary>
    /// A header over a grid. Bound to a GridViewModel, the grid shows its ItemsSource and the
    /// focused row and the view model's Current follow each other.
    /// </summary>
    public class TableView : GarvanexXtraView
    {
        protected GridControl _grid;
        protected GarvanexGridView _gridView;
        protected GarvanexViewHeaderControl _header;
        private IGridViewModel _boundViewModel;

        /// <summary>
        /// Creates and docks the grid and header, so the subclass's designer code only configures
        /// them.
        /// </summary>
        public TableView()
        {
            SuspendLayout();
            _grid = new GridControl { Name = "_grid", Dock = DockStyle.Fill };
            _gridView = new GarvanexGridView();
            _grid.MainView = _gridView;
            _header = new GarvanexViewHeaderControl { Name = "_header", Dock = DockStyle.Top };
            // The last added control docks first, so the header takes the top and the grid the rest.
            Controls.Add(_grid);
            Controls.Add(_header);
            GridViewBinder = new GridViewBinder(_gridView);
            ResumeLayout(false);
        }

        public GridViewBinder GridViewBinder { get; }

        /// <summary>
        /// Shows the view model's rows and focuses its Current row, or makes the focused (first)
        /// row Current when it has none.
        /// </summary>
        protected override void BindViewModel()
        {
            _boundViewModel = ViewModel as IGridViewModel;
            if (_boundViewModel == null)
                return;
            var current = _boundViewModel.CurrentItem;
            _grid.DataSource = _boundViewModel.ItemsSource;
            if (current != null)
                FocusItem(current);
            _gridView.FocusedRowChanged += GridViewFocusedRowChanged;
            _boundViewModel.CurrentChanged += ViewModelCurrentChanged;
            _boundViewModel.ErrorActivated += ViewModelErrorActivated;
            _boundViewModel.CurrentItem = _gridView.GetFocusedRow();
        }

        protected override void UnbindViewModel()
        {
            if (_boundViewModel == null)
                return;
            _gridView.FocusedRowChanged -= GridViewFocusedRowChanged;
            _boundViewModel.CurrentChanged -= ViewModelCurrentChanged;
            _boundViewModel.ErrorActivated -= ViewModelErrorActivated;
            _grid.DataSource = null;
            _boundViewModel = null;
        }

        private void GridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            _boundViewModel.CurrentItem = _gridView.GetRow(e.FocusedRowHandle);
        }

        private void ViewModelCurrentChanged(object sender, EventArgs e)
        {
            FocusItem(_boundViewModel.CurrentItem);
        }

        private void ViewModelErrorActivated(object sender, EventArgs e)
        {
            FocusItem(_boundViewModel.CurrentItem);
            _grid.Focus();
        }

        private void FocusItem(object item)
        {
            var handle = item == null ? GridControl.InvalidRowHandle : _gridView.FindRow(item);
            if (handle != _gridView.FocusedRowHandle)
                _gridView.FocusedRowHandle = handle;
        }
    }
}
