// Stand-in for the grid suite's grid control and columns (DevExpress.XtraGrid, DevExpress.XtraGrid.Columns), hosting a plain WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// What a column sorts by: its values (Default, Value) or the text it shows (DisplayText).
    /// </summary>
    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText
    }

    /// <summary>
    /// Shows the rows of DataSource (a list, binding list or BindingSource) through its MainView.
    /// The view is set once; the control then draws it on an inner DataGridView.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// The handle of no row.
        /// </summary>
        public const int InvalidRowHandle = int.MinValue;

        private object _dataSource;
        private GridView _mainView;

        public GridControl()
        {
            Table = new GridTable();
            Controls.Add(Table);
            ActiveControl = Table;
        }

        internal DataGridView Table { get; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (ReferenceEquals(_dataSource, value))
                    return;
                _dataSource = value;
                _mainView?.OnDataSourceChanged();
            }
        }

        public GridView MainView
        {
            get { return _mainView; }
            set
            {
                if (_mainView != null)
                    throw new InvalidOperationException("The main view of a grid is set once.");
                _mainView = value;
                _mainView?.Attach(this);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            _mainView?.LayoutChanged();
        }

        private sealed class GridTable : DataGridView
        {
            public GridTable()
            {
                DoubleBuffered = true;
                Dock = DockStyle.Fill;
                VirtualMode = true;
                ReadOnly = true;
                EditMode = DataGridViewEditMode.EditProgrammatically;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                AllowUserToResizeRows = false;
                SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                CellBorderStyle = DataGridViewCellBorderStyle.None;
                BorderStyle = BorderStyle.None;
                BackgroundColor = System.Drawing.SystemColors.Window;
                EnableHeadersVisualStyles = false;
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                ShowCellToolTips = false;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// How a column's cells are drawn.
    /// </summary>
    internal enum GridCellKind
    {
        Text,
        Image,
        CheckBox,
        CheckImage
    }

    /// <summary>
    /// One column of a grid view. Its cells show the member named by FieldName (a dotted path is
    /// allowed) read from each row object by name, whatever the row's type.
    /// </summary>
    public class GridColumn
    {
        private bool _visible = true;

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; } = 75;

        public ColumnSortMode SortMode { get; set; }

        public object Tag { get; set; }

        public GridColumnOptions OptionsColumn { get; } = new GridColumnOptions();

        public GridView View { get; internal set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value)
                    return;
                _visible = value;
                View?.LayoutChanged();
            }
        }

        // Set by the column binders of these stand-ins.
        internal GridCellKind CellKind;
        internal Func<object, string> DisplayTextFormatter;
        /// <summary>
        /// When set, "&lt;image=Key&gt;" in the cell text draws that image of the collection.
        /// </summary>
        internal ImageCollection HtmlImages;
        internal IComparer Comparer;
        /// <summary>
        /// For a check box column: whether the row's box may change.
        /// </summary>
        internal Func<object, bool> IsRowEnabled;
        internal bool DisabledDrawsEmpty;
    }

    public class GridColumnOptions
    {
        public bool AllowSort { get; set; } = true;

        public bool FixedWidth { get; set; }

        /// <summary>
        /// Whether typing in the grid finds rows by this column's text.
        /// </summary>
        public bool AllowSearch { get; set; } = true;

        /// <summary>
        /// Whether the column is listed in the header's right-click menu, which hides and shows it.
        /// </summary>
        public bool AllowHide { get; set; }
    }

    /// <summary>
    /// The columns of a view, in display order; any change re-lays the view out.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view)
        {
            _view = view;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = _view;
            base.InsertItem(index, item);
            _view.LayoutChanged();
        }

        protected override void SetItem(int index, GridColumn item)
        {
            item.View = _view;
            base.SetItem(index, item);
            _view.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            _view.LayoutChanged();
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
                column.View = null;
            base.ClearItems();
            _view.LayoutChanged();
        }
    }
}
