// Stand-in for the grid suite's grid view (DevExpress.XtraGrid.Views.Grid), drawn on the DataGridView of its GridControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>
    /// Lets a handler restyle one row as it is drawn. The style gives way to the focused and
    /// selected row appearances unless HighPriority is set.
    /// </summary>
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool HighPriority { get; set; }
    }

    /// <summary>
    /// Lets a handler restyle one cell as it is drawn; the cell style wins over every row style.
    /// </summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }

        public int FocusedRowHandle { get; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        /// <summary>
        /// The selected row while the grid has no focus, when EnableAppearanceHideSelection is on.
        /// </summary>
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HotTrackedRow { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Cells are never edited in place; a check box column still changes on click (see GridColumn).
    /// </summary>
    public class GridOptionsBehavior
    {
        /// <summary>
        /// This stub never reads Editable or ReadOnly, so a check box column still toggles on click
        /// or Space when Editable is false or ReadOnly is true. In the grid suite, either setting
        /// stops in-place edits, check boxes included.
        /// </summary>
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>
    /// Only AllowColumnMoving has an effect: this grid has no filtering, grouping or quick hiding.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    /// <summary>
    /// Kept for the designer code; this grid has no detail views.
    /// </summary>
    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }

    /// <summary>
    /// Kept for the designer code; this grid has no filter editor.
    /// </summary>
    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
    }

    /// <summary>
    /// Kept for the designer code; this grid has no find panel (typing finds rows instead).
    /// </summary>
    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    /// <summary>
    /// Kept for the designer code; this grid has no footer or group panel menus.
    /// </summary>
    public class GridOptionsMenu
    {
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowSplitItem { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        /// <summary>
        /// Whether Tab moves between cells rather than to the next control.
        /// </summary>
        public bool UseTabKey { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        /// <summary>
        /// Kept for the designer code; the focused cell is always drawn like its row.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        /// <summary>
        /// The row indicator column at the left.
        /// </summary>
        public bool ShowIndicator { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        /// <summary>
        /// Kept for the designer code; this grid has no group panel or grouping.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        /// <summary>
        /// Kept for the callers; images are drawn in their own colors.
        /// </summary>
        public bool AllowGlyphSkinning { get; set; }
    }

    /// <summary>
    /// A flat table view over the rows of its GridControl's DataSource. Row handles number the rows
    /// as shown (after sorting) from 0; a list change is applied on the next message loop turn,
    /// or at once when the grid has no window yet or something reads the rows. The focused row
    /// stays on the same row object across changes when it is still there.
    /// </summary>
    public class GridView : Component, ISupportInitialize
    {
        private static readonly Color LineColor = Color.FromArgb(224, 224, 224);
        private static readonly Dictionary<Tuple<Type, string>, MemberInfo> MemberCache = new Dictionary<Tuple<Type, string>, MemberInfo>();
        private static readonly Regex ImageTag = new Regex("<image=([^>]*)>", RegexOptions.Compiled);
        private const TextFormatFlags TextFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding;

        private IList _list;
        private IBindingList _notifyingList;
        /// <summary>
        /// Row handle to list index while sorted; null while unsorted (handle = index).
        /// </summary>
        private int[] _order;
        private bool _dataDirty;
        private bool _orderDirty;
        private bool _syncPosted;
        private bool _syncing;
        private bool _painting;
        private int _initCount;
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private object _focusedRow;
        private int _hotRowHandle = GridControl.InvalidRowHandle;
        private GridColumn _sortColumn;
        private bool _sortDescending;
        private string _searchText = string.Empty;
        private DateTime _lastSearchKey;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public event RowStyleEventHandler RowStyle;

        public event RowCellStyleEventHandler RowCellStyle;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public GridControl GridControl { get; private set; }

        public GridColumnCollection Columns { get; }

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();

        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public int RowCount
        {
            get
            {
                EnsureData();
                return _list?.Count ?? 0;
            }
        }

        public int FocusedRowHandle
        {
            get
            {
                EnsureData();
                return _focusedRowHandle;
            }
            set
            {
                EnsureData();
                FocusRow(value);
            }
        }

        /// <summary>
        /// The row object shown at the handle, or null for a handle that is not a data row.
        /// </summary>
        public object GetRow(int rowHandle)
        {
            EnsureData();
            return RowAt(rowHandle);
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        /// <summary>
        /// The handle of the row object, or InvalidRowHandle when it is not shown.
        /// </summary>
        public int FindRow(object row)
        {
            EnsureData();
            var index = _list == null || row == null ? -1 : _list.IndexOf(row);
            if (index < 0)
                return GridControl.InvalidRowHandle;
            return _order == null ? index : Array.IndexOf(_order, index);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return GetDisplayText(GetRow(rowHandle), column);
        }

        /// <summary>
        /// Re-reads the rows from the data source.
        /// </summary>
        public void RefreshData()
        {
            _dataDirty = true;
            EnsureData();
            GridControl?.Table.Invalidate();
        }

        /// <summary>
        /// Sizes each visible, not fixed-width column to its caption and widest cell text (the
        /// first 1000 rows are measured). With ColumnAutoWidth the widths become fill proportions.
        /// </summary>
        public void BestFitColumns()
        {
            var table = GridControl?.Table;
            if (table == null)
                return;
            EnsureData();
            var headerFont = table.ColumnHeadersDefaultCellStyle.Font ?? table.Font;
            var rowFont = Appearance.Row.Options.UseFont ? Appearance.Row.Font : table.Font;
            var count = Math.Min(_list?.Count ?? 0, 1000);
            foreach (var column in Columns.Where(c => c.Visible && !c.OptionsColumn.FixedWidth && c.CellKind == GridCellKind.Text))
            {
                var width = TextRenderer.MeasureText(column.Caption ?? string.Empty, headerFont).Width + 24;
                for (var handle = 0; handle < count; handle++)
                    width = Math.Max(width, MeasureCell(GetDisplayText(RowAt(handle), column), column, rowFont) + 12);
                column.Width = width;
            }
            LayoutChanged();
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
                LayoutChanged();
        }

        /// <summary>
        /// Applies the options, appearances and columns to the grid; rows are re-created.
        /// </summary>
        public void LayoutChanged()
        {
            var table = GridControl?.Table;
            if (table == null || _initCount > 0)
                return;
            var wasSyncing = _syncing;
            _syncing = true;
            try
            {
                table.RowHeadersVisible = OptionsView.ShowIndicator;
                table.MultiSelect = OptionsSelection.MultiSelect;
                table.StandardTab = !OptionsNavigation.UseTabKey;
                table.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
                var header = Appearance.HeaderPanel;
                var headerStyle = table.ColumnHeadersDefaultCellStyle;
                headerStyle.Font = header.Options.UseFont ? header.Font : table.Font;
                if (header.Options.UseForeColor)
                    headerStyle.ForeColor = header.ForeColor;
                if (header.Options.UseBackColor)
                    headerStyle.BackColor = header.BackColor;
                table.ColumnHeadersHeight = headerStyle.Font.Height + 10;
                table.RowTemplate.Height = CalcRowHeight((Appearance.Row.Options.UseFont ? Appearance.Row.Font : table.Font).Height);
                // Rows take the template's height only when created.
                table.RowCount = 0;
                table.Columns.Clear();
                foreach (var column in Columns.Where(c => c.Visible))
                {
                    var fixedWidth = column.OptionsColumn.FixedWidth || !OptionsView.ColumnAutoWidth;
                    table.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Tag = column,
                        HeaderText = column.Caption ?? string.Empty,
                        SortMode = DataGridViewColumnSortMode.Programmatic,
                        AutoSizeMode = fixedWidth ? DataGridViewAutoSizeColumnMode.None : DataGridViewAutoSizeColumnMode.Fill,
                        FillWeight = Math.Max(1, Math.Min(column.Width, 5000)),
                        MinimumWidth = column.OptionsColumn.FixedWidth ? Math.Max(2, column.Width) : 20,
                        Width = Math.Max(2, column.Width),
                        Resizable = column.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True
                    });
                }
                foreach (DataGridViewColumn gridColumn in table.Columns)
                {
                    gridColumn.HeaderCell.SortGlyphDirection = gridColumn.Tag != _sortColumn ? SortOrder.None
                        : _sortDescending ? SortOrder.Descending : SortOrder.Ascending;
                }
            }
            finally
            {
                _syncing = wasSyncing;
            }
            _dataDirty = true;
            EnsureData();
            table.Invalidate();
        }

        protected virtual int CalcRowHeight(int fontHeight)
        {
            return fontHeight + 8;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _notifyingList != null)
                _notifyingList.ListChanged -= OnListChanged;
            base.Dispose(disposing);
        }

        internal void Attach(GridControl grid)
        {
            GridControl = grid;
            var table = grid.Table;
            table.CellPainting += OnCellPainting;
            table.CurrentCellChanged += OnTableCurrentCellChanged;
            table.CellMouseClick += OnCellMouseClick;
            table.CellMouseEnter += OnCellMouseEnter;
            table.MouseLeave += (s, e) => SetHotRow(GridControl.InvalidRowHandle);
            table.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            table.KeyDown += OnTableKeyDown;
            table.KeyPress += OnTableKeyPress;
            table.Enter += (s, e) => table.Invalidate();
            table.Leave += (s, e) => table.Invalidate();
            OnDataSourceChanged();
            LayoutChanged();
        }

        internal void OnDataSourceChanged()
        {
            if (_notifyingList != null)
                _notifyingList.ListChanged -= OnListChanged;
            var dataSource = GridControl?.DataSource;
            _list = dataSource as IList ?? (dataSource as IListSource)?.GetList();
            _notifyingList = _list as IBindingList;
            if (_notifyingList != null)
                _notifyingList.ListChanged += OnListChanged;
            _focusedRow = null;
            RefreshData();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    // Values changed: rows stay, but a sorted view may reorder them.
                    if (_sortColumn != null)
                        _orderDirty = true;
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorChanged:
                case ListChangedType.PropertyDescriptorDeleted:
                    break;
                default:
                    _dataDirty = true;
                    break;
            }
            var table = GridControl?.Table;
            if (table == null || !table.IsHandleCreated)
            {
                EnsureData();
                return;
            }
            table.Invalidate();
            if (_syncPosted)
                return;
            _syncPosted = true;
            table.BeginInvoke((Action)(() =>
            {
                _syncPosted = false;
                EnsureData();
            }));
        }

        /// <summary>
        /// Applies pending list changes: re-sorts, matches the grid's row count and focuses the
        /// same row object again, else the nearest row.
        /// </summary>
        private void EnsureData()
        {
            if (_painting || _syncing || !(_dataDirty || _orderDirty))
                return;
            int handle;
            _syncing = true;
            try
            {
                _dataDirty = _orderDirty = false;
                BuildOrder();
                var count = _list?.Count ?? 0;
                var table = GridControl?.Table;
                if (table != null && table.Columns.Count > 0 && table.RowCount != count)
                    table.RowCount = count;
                if (_focusedRow != null && ReferenceEquals(RowAt(_focusedRowHandle), _focusedRow))
                    handle = _focusedRowHandle;
                else if (_focusedRow != null && _list.IndexOf(_focusedRow) is var index && index >= 0)
                    handle = _order == null ? index : Array.IndexOf(_order, index);
                else
                    handle = count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(_focusedRowHandle, count - 1));
            }
            finally
            {
                _syncing = false;
            }
            FocusRow(handle);
        }

        private void BuildOrder()
        {
            var count = _list?.Count ?? 0;
            var column = _sortColumn;
            if (column == null || count == 0 || !Columns.Contains(column))
            {
                _order = null;
                return;
            }
            var byText = column.SortMode == ColumnSortMode.DisplayText;
            var keys = new object[count];
            for (var i = 0; i < count; i++)
                keys[i] = byText ? GetDisplayText(_list[i], column) : ReadMember(_list[i], column.FieldName);
            var comparer = column.Comparer ?? (byText ? StringComparer.CurrentCultureIgnoreCase : (IComparer)Comparer.Default);
            var keyComparer = Comparer<object>.Create((a, b) =>
            {
                try
                {
                    return comparer.Compare(a, b);
                }
                catch (ArgumentException)
                {
                    return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
                }
            });
            var indices = Enumerable.Range(0, count);
            _order = (_sortDescending ? indices.OrderByDescending(i => keys[i], keyComparer) : indices.OrderBy(i => keys[i], keyComparer)).ToArray();
        }

        private int IndexAt(int rowHandle)
        {
            var count = _list?.Count ?? 0;
            if (rowHandle < 0 || rowHandle >= count)
                return -1;
            if (_order == null)
                return rowHandle;
            return rowHandle < _order.Length && _order[rowHandle] < count ? _order[rowHandle] : -1;
        }

        private object RowAt(int rowHandle)
        {
            var index = IndexAt(rowHandle);
            return index < 0 ? null : _list[index];
        }

        /// <summary>
        /// Moves the focus (and the grid's current row) to the handle; raises FocusedRowChanged
        /// when the handle or the row object there changed.
        /// </summary>
        private void FocusRow(int handle)
        {
            var count = _list?.Count ?? 0;
            if (handle < 0 || handle >= count)
                handle = GridControl.InvalidRowHandle;
            var table = GridControl?.Table;
            if (table != null && table.Columns.Count > 0 && table.RowCount == count)
            {
                var wasSyncing = _syncing;
                _syncing = true;
                try
                {
                    if (handle >= 0)
                    {
                        if (table.CurrentCellAddress.Y != handle)
                            table.CurrentCell = table[0, handle];
                        if (!table.Rows[handle].Selected)
                        {
                            table.ClearSelection();
                            table.Rows[handle].Selected = true;
                        }
                    }
                    else
                    {
                        table.ClearSelection();
                        table.CurrentCell = null;
                    }
                }
                finally
                {
                    _syncing = wasSyncing;
                }
            }
            SetFocused(handle);
        }

        private void SetFocused(int handle)
        {
            var row = RowAt(handle);
            var previous = _focusedRowHandle;
            var previousRow = _focusedRow;
            _focusedRowHandle = handle;
            _focusedRow = row;
            if (previous == handle && ReferenceEquals(previousRow, row))
                return;
            GridControl?.Table.Invalidate();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        private void OnTableCurrentCellChanged(object sender, EventArgs e)
        {
            if (_syncing)
                return;
            var handle = GridControl.Table.CurrentCellAddress.Y;
            SetFocused(handle < 0 ? GridControl.InvalidRowHandle : handle);
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (GridControl.Table.Columns[e.ColumnIndex].Tag is GridColumn column && column.CellKind == GridCellKind.CheckBox)
                ToggleCheck(e.RowIndex, column);
        }

        /// <summary>
        /// Flips the bool member of a check box column on the row, unless the column disables the
        /// row; this works although the grid is read-only.
        /// </summary>
        private void ToggleCheck(int rowHandle, GridColumn column)
        {
            var row = GetRow(rowHandle);
            if (row == null || !(column.IsRowEnabled?.Invoke(row) ?? true))
                return;
            WriteMember(row, column.FieldName, !(ReadMember(row, column.FieldName) is bool value && value));
            GridControl.Table.Invalidate();
        }

        private void OnCellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            SetHotRow(e.RowIndex < 0 ? GridControl.InvalidRowHandle : e.RowIndex);
        }

        private void SetHotRow(int handle)
        {
            if (_hotRowHandle == handle)
                return;
            _hotRowHandle = handle;
            if (Appearance.HotTrackedRow.Options.UseBackColor)
                GridControl.Table.Invalidate();
        }

        /// <summary>
        /// A left click sorts by the column (again: the other way); a right click lists the
        /// hideable columns.
        /// </summary>
        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var table = GridControl.Table;
            // In the grid suite, right-clicking a header opens a column menu with sorting and
            // other items. This stub lists only the columns whose AllowHide is set, and shows no
            // menu when there are none.
            if (e.Button == MouseButtons.Right)
            {
                ShowColumnMenu();
                return;
            }
            if (e.Button != MouseButtons.Left || !(table.Columns[e.ColumnIndex].Tag is GridColumn column) || !column.OptionsColumn.AllowSort)
                return;
            _sortDescending = _sortColumn == column && !_sortDescending;
            _sortColumn = column;
            foreach (DataGridViewColumn gridColumn in table.Columns)
                gridColumn.HeaderCell.SortGlyphDirection = gridColumn.Tag != column ? SortOrder.None : _sortDescending ? SortOrder.Descending : SortOrder.Ascending;
            _orderDirty = true;
            EnsureData();
            table.Invalidate();
        }

        private void ShowColumnMenu()
        {
            var hideable = Columns.Where(c => c.OptionsColumn.AllowHide).ToList();
            if (hideable.Count == 0)
                return;
            var table = GridControl.Table;
            var menu = new ContextMenuStrip();
            foreach (var column in hideable)
            {
                var item = new ToolStripMenuItem(column.Caption) { Checked = column.Visible };
                item.Click += (s, e) => column.Visible = !column.Visible;
                menu.Items.Add(item);
            }
            menu.Closed += (s, e) => table.BeginInvoke((Action)menu.Dispose);
            menu.Show(table, table.PointToClient(Cursor.Position));
        }

        private void OnTableKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Space || e.Modifiers != Keys.None)
                return;
            var column = Columns.FirstOrDefault(c => c.Visible && c.CellKind == GridCellKind.CheckBox);
            if (column == null)
                return;
            ToggleCheck(FocusedRowHandle, column);
            e.Handled = e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Typing finds the next row whose text in a searchable text column starts with what was
        /// typed; keys less than a second apart extend the text.
        /// </summary>
        private void OnTableKeyPress(object sender, KeyPressEventArgs e)
        {
            // This search runs on every printable key. In the grid suite, typing finds rows only
            // when OptionsBehavior.AllowIncrementalSearch is turned on, and it is off by default.
            if (char.IsControl(e.KeyChar))
                return;
            var now = DateTime.Now;
            var extending = (now - _lastSearchKey).TotalSeconds < 1;
            _lastSearchKey = now;
            _searchText = extending ? _searchText + e.KeyChar : e.KeyChar.ToString();
            var columns = Columns.Where(c => c.Visible && c.OptionsColumn.AllowSearch && c.CellKind == GridCellKind.Text).ToList();
            var count = RowCount;
            var start = Math.Max(0, _focusedRowHandle) + (extending ? 0 : 1);
            for (var n = 0; n < count; n++)
            {
                var handle = (start + n) % count;
                var row = RowAt(handle);
                if (columns.Any(c => GetDisplayText(row, c).StartsWith(_searchText, StringComparison.CurrentCultureIgnoreCase)))
                {
                    FocusRow(handle);
                    break;
                }
            }
            e.Handled = true;
        }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(GridControl.Table.Columns[e.ColumnIndex].Tag is GridColumn column))
                return;
            _painting = true;
            try
            {
                PaintCell(e.Graphics, e.CellBounds, e.RowIndex, column);
            }
            finally
            {
                _painting = false;
            }
            e.Handled = true;
        }

        private void PaintCell(Graphics g, Rectangle bounds, int rowHandle, GridColumn column)
        {
            var row = RowAt(rowHandle);
            GetCellAppearance(rowHandle, column, out var back, out var fore, out var font);
            using (var brush = new SolidBrush(back))
                g.FillRectangle(brush, bounds);
            using (var pen = new Pen(LineColor))
            {
                if (OptionsView.ShowHorizontalLines != DefaultBoolean.False)
                    g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                if (OptionsView.ShowVerticalLines != DefaultBoolean.False)
                    g.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            }
            if (row == null)
                return;
            var content = Rectangle.FromLTRB(bounds.Left + 4, bounds.Top, bounds.Right - 4, bounds.Bottom - 1);
            switch (column.CellKind)
            {
                case GridCellKind.CheckBox:
                    var enabled = column.IsRowEnabled?.Invoke(row) ?? true;
                    var isChecked = ReadMember(row, column.FieldName) is bool value && value && (enabled || !column.DisabledDrawsEmpty);
                    DrawCheckBox(g, content, isChecked, enabled);
                    break;
                case GridCellKind.CheckImage:
                    if (ReadMember(row, column.FieldName) is bool shown && shown)
                        DrawCheckMark(g, CenteredSquare(content, 12), Color.ForestGreen);
                    break;
                default:
                    DrawText(g, content, GetDisplayText(row, column), column, font, fore);
                    break;
            }
        }

        /// <summary>
        /// Row appearance, then hot tracking, the row style, the focused or selected appearance,
        /// a high-priority row style, and last the cell style.
        /// </summary>
        private void GetCellAppearance(int rowHandle, GridColumn column, out Color back, out Color fore, out Font font)
        {
            var table = GridControl.Table;
            var rowAppearance = Appearance.Row;
            back = rowAppearance.Options.UseBackColor ? rowAppearance.BackColor : table.DefaultCellStyle.BackColor;
            fore = rowAppearance.Options.UseForeColor ? rowAppearance.ForeColor : table.DefaultCellStyle.ForeColor;
            font = rowAppearance.Options.UseFont ? rowAppearance.Font : table.Font;
            var focused = rowHandle == _focusedRowHandle;
            var selected = focused || (OptionsSelection.MultiSelect && (table.Rows.GetRowState(rowHandle) & DataGridViewElementStates.Selected) != 0);
            if (!selected && rowHandle == _hotRowHandle)
                Apply(Appearance.HotTrackedRow, ref back, ref fore, ref font);
            var rowStyle = new RowStyleEventArgs(rowHandle);
            RowStyle?.Invoke(this, rowStyle);
            if (!rowStyle.HighPriority)
                Apply(rowStyle.Appearance, ref back, ref fore, ref font);
            if (selected)
            {
                var selection = !table.ContainsFocus && OptionsSelection.EnableAppearanceHideSelection ? Appearance.HideSelectionRow
                    : focused ? Appearance.FocusedRow : Appearance.SelectedRow;
                if (!selection.Options.UseBackColor)
                {
                    back = SystemColors.Highlight;
                    fore = SystemColors.HighlightText;
                }
                Apply(selection, ref back, ref fore, ref font);
            }
            if (rowStyle.HighPriority)
                Apply(rowStyle.Appearance, ref back, ref fore, ref font);
            var cellStyle = new RowCellStyleEventArgs(rowHandle, column);
            RowCellStyle?.Invoke(this, cellStyle);
            Apply(cellStyle.Appearance, ref back, ref fore, ref font);
        }

        private static void Apply(AppearanceObject appearance, ref Color back, ref Color fore, ref Font font)
        {
            if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty)
                back = appearance.BackColor;
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty)
                fore = appearance.ForeColor;
            if (appearance.Options.UseFont && appearance.Font != null)
                font = appearance.Font;
        }

        private static void DrawText(Graphics g, Rectangle bounds, string text, GridColumn column, Font font, Color fore)
        {
            if (column.HtmlImages == null)
            {
                TextRenderer.DrawText(g, text, font, bounds, fore, TextFlags);
                return;
            }
            var x = bounds.Left;
            if (column.CellKind == GridCellKind.Image)
                x += Math.Max(0, (bounds.Width - MeasureCell(text, column, font)) / 2);
            foreach (var part in HtmlParts(text, column.HtmlImages))
            {
                if (part is Image image)
                {
                    g.DrawImage(image, x, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                    x += image.Width + 2;
                }
                else
                {
                    TextRenderer.DrawText(g, (string)part, font, Rectangle.FromLTRB(x, bounds.Top, bounds.Right, bounds.Bottom), fore, TextFlags);
                    x += TextRenderer.MeasureText((string)part, font, Size.Empty, TextFlags).Width;
                }
            }
        }

        private static int MeasureCell(string text, GridColumn column, Font font)
        {
            if (column.HtmlImages == null)
                return TextRenderer.MeasureText(text, font, Size.Empty, TextFlags).Width;
            return HtmlParts(text, column.HtmlImages).Sum(p => p is Image image ? image.Width + 2 : TextRenderer.MeasureText((string)p, font, Size.Empty, TextFlags).Width);
        }

        /// <summary>
        /// Splits cell text into images (for "&lt;image=Key&gt;" tags of known keys) and plain text.
        /// </summary>
        private static IEnumerable<object> HtmlParts(string text, ImageCollection images)
        {
            var start = 0;
            for (var match = ImageTag.Match(text); match.Success; match = match.NextMatch())
            {
                if (match.Index > start)
                    yield return text.Substring(start, match.Index - start);
                var image = images.GetImage(match.Groups[1].Value);
                if (image != null)
                    yield return image;
                start = match.Index + match.Length;
            }
            if (start < text.Length)
                yield return text.Substring(start);
        }

        private static Rectangle CenteredSquare(Rectangle bounds, int size)
        {
            return new Rectangle(bounds.Left + (bounds.Width - size) / 2, bounds.Top + (bounds.Height - size) / 2, size, size);
        }

        /// <summary>
        /// A flat 13-pixel tick box; a disabled one is greyed.
        /// </summary>
        private static void DrawCheckBox(Graphics g, Rectangle bounds, bool isChecked, bool enabled)
        {
            var box = CenteredSquare(bounds, 13);
            using (var fill = new SolidBrush(enabled ? Color.White : Color.FromArgb(240, 240, 240)))
                g.FillRectangle(fill, box);
            using (var border = new Pen(enabled ? Color.FromArgb(90, 90, 90) : Color.FromArgb(190, 190, 190)))
                g.DrawRectangle(border, box.X, box.Y, box.Width - 1, box.Height - 1);
            if (isChecked)
                DrawCheckMark(g, Rectangle.Inflate(box, -2, -2), enabled ? Color.Black : Color.FromArgb(170, 170, 170));
        }

        private static void DrawCheckMark(Graphics g, Rectangle r, Color color)
        {
            using (var pen = new Pen(color, 2f))
            {
                g.DrawLines(pen, new[]
                {
                    new Point(r.Left, r.Top + r.Height / 2),
                    new Point(r.Left + r.Width / 3, r.Bottom - 1),
                    new Point(r.Right - 1, r.Top)
                });
            }
        }

        private string GetDisplayText(object row, GridColumn column)
        {
            if (row == null)
                return string.Empty;
            var value = ReadMember(row, column.FieldName);
            return (column.DisplayTextFormatter != null ? column.DisplayTextFormatter(value) : Convert.ToString(value, CultureInfo.CurrentCulture)) ?? string.Empty;
        }

        /// <summary>
        /// Reads the public property or field that the dotted path names; null when the row has
        /// no such member.
        /// </summary>
        private static object ReadMember(object row, string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            foreach (var name in path.Split('.'))
            {
                var member = row == null ? null : FindMember(row.GetType(), name);
                if (member == null)
                    return null;
                row = member is PropertyInfo property ? property.GetValue(row) : ((FieldInfo)member).GetValue(row);
            }
            return row;
        }

        private static void WriteMember(object row, string path, object value)
        {
            if (row == null || string.IsNullOrEmpty(path))
                return;
            var dot = path.LastIndexOf('.');
            var owner = dot < 0 ? row : ReadMember(row, path.Substring(0, dot));
            var member = owner == null ? null : FindMember(owner.GetType(), path.Substring(dot + 1));
            if (member is PropertyInfo property && property.CanWrite)
                property.SetValue(owner, value);
            else if (member is FieldInfo field)
                field.SetValue(owner, value);
        }

        /// <summary>
        /// The most derived public member of that name (so one hidden with "new" is not ambiguous).
        /// </summary>
        private static MemberInfo FindMember(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            lock (MemberCache)
            {
                if (MemberCache.TryGetValue(key, out var member))
                    return member;
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                for (var t = type; t != null && member == null; t = t.BaseType)
                    member = (MemberInfo)t.GetProperty(name, flags) ?? t.GetField(name, flags);
                MemberCache[key] = member;
                return member;
            }
        }
    }
}
