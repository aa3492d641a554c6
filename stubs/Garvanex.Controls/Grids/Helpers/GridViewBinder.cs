// Stand-in for the client's grid column binding helpers (Garvanex.Controls.Grids.Helpers).
using System;
using System.Collections;
using System.Dynamic;
using System.Globalization;
using System.Linq.Expressions;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Garvanex.Infrastructure.Tools.Formatters;

namespace Garvanex.Controls.Grids.Helpers
{
    /// <summary>
    /// What a column shows. The image kinds draw the images their text names (see
    /// GridColumnBinder.AllowHtmlDraw), centered in the cell.
    /// </summary>
    public enum GridColumnType
    {
        Text,
        Image,
        ImageOnly,
        ImageConverter,
        ImageTypeFormType,
        SizedImageText
    }

    /// <summary>
    /// How a tick box that its row disables is drawn: as it is but greyed, or empty and greyed.
    /// </summary>
    public enum DisabledItemDrawMode
    {
        NotChangingDrawMode,
        Empty
    }

    /// <summary>
    /// Adds columns to a grid view, in call order.
    /// </summary>
    public class GridViewBinder
    {
        private readonly GridView _view;
        private readonly GridColumnFactory _factory = new GridColumnFactory();

        public GridViewBinder(GridView view)
        {
            _view = view;
        }

        /// <summary>
        /// Runs the callback at once and adds the column it builds.
        /// </summary>
        public GridViewBinder AddColumn(Func<GridColumnFactory, GridColumnBinder> createColumn)
        {
            _view.Columns.Add(createColumn(_factory).GridColumn);
            return this;
        }

        private const string TitleMember = "Title";
        private const string TitleCaption = "Название";

        /// <summary>
        /// The default title column: member "Title", caption "Название".
        /// </summary>
        public GridColumnBinder InitColumn(GridColumnFactory factory)
        {
            return factory.Create(GridColumnType.Text, TitleCaption, 200, TitleMember);
        }

        /// <summary>
        /// Adds a text column for the member the lambda reads (x => x.Name), captioned with the
        /// member's name (the title member gets the default title caption), that the user can hide
        /// and show from the header's right-click menu.
        /// </summary>
        public GridViewBinder AddHideableColumn(Func<dynamic, object> property)
        {
            var recorder = new MemberRecorder();
            property(recorder);
            var caption = recorder.Path == TitleMember ? TitleCaption : recorder.Path;
            var binder = _factory.Create(GridColumnType.Text, caption, 200, recorder.Path);
            binder.GridColumn.OptionsColumn.AllowHide = true;
            _view.Columns.Add(binder.GridColumn);
            return this;
        }

        /// <summary>
        /// Stands in for a row and records the member path read from it.
        /// </summary>
        private sealed class MemberRecorder : DynamicObject
        {
            public string Path { get; private set; }

            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                Path = Path == null ? binder.Name : Path + "." + binder.Name;
                result = this;
                return true;
            }
        }
    }

    /// <summary>
    /// Builds columns. A column reads the member its lambda names from whatever row it is shown
    /// for, so the lambda's item type need not be the row's type.
    /// </summary>
    public class GridColumnFactory
    {
        private const int DefaultWidth = 100;

        internal GridColumnFactory()
        {
        }

        /// <param name="tag">Kept on the column as GridColumn.Tag.</param>
        public GridColumnBinder NewColumn<TItem, TValue>(GridColumnType type, string caption = null, int width = DefaultWidth, Expression<Func<TItem, TValue>> property = null, object tag = null)
        {
            var binder = Create(type, caption, width, MemberPath(property));
            binder.GridColumn.Tag = tag;
            return binder;
        }

        public GridColumnBinder NewColumn<TItem, TValue>(string caption, int width, Expression<Func<TItem, TValue>> property)
        {
            return Create(GridColumnType.Text, caption, width, MemberPath(property));
        }

        /// <param name="tag">Kept on the column as GridColumn.Tag.</param>
        public GridColumnBinder NewTextColumn<TItem, TValue>(string caption, int width, Expression<Func<TItem, TValue>> property, object tag = null)
        {
            return NewColumn(GridColumnType.Text, caption, width, property, tag);
        }

        public GridColumnBinder NewTextColumn<TItem>(string caption, Expression<Func<TItem, object>> property)
        {
            return Create(GridColumnType.Text, caption, DefaultWidth, MemberPath(property));
        }

        /// <summary>
        /// A fixed tick-box column over a bool member; a click or Space flips it on rows that
        /// RowStateRequested leaves enabled, though the grid is read-only.
        /// </summary>
        public GridCheckMarkColumnBinder NewCheckedColumn<TItem, TValue>(Expression<Func<TItem, TValue>> property)
        {
            return new GridCheckMarkColumnBinder(NewGlyphColumn(MemberPath(property)));
        }

        /// <summary>
        /// A fixed column that shows a check image on rows whose IsValid is true.
        /// </summary>
        public GridColumnBinder NewCheckboxImageColumn()
        {
            var column = NewGlyphColumn("IsValid");
            column.CellKind = GridCellKind.CheckImage;
            return new GridColumnBinder(column);
        }

        internal GridColumnBinder Create(GridColumnType type, string caption, int width, string fieldName)
        {
            var column = new GridColumn { Caption = caption ?? string.Empty, Width = width, FieldName = fieldName };
            if (type != GridColumnType.Text)
                column.CellKind = GridCellKind.Image;
            return new GridColumnBinder(column);
        }

        /// <summary>
        /// A captionless 30-pixel column that is fixed and left out of sort and search.
        /// </summary>
        private static GridColumn NewGlyphColumn(string fieldName)
        {
            var column = new GridColumn { Caption = string.Empty, Width = 30, FieldName = fieldName };
            column.OptionsColumn.FixedWidth = true;
            column.OptionsColumn.AllowSort = false;
            column.OptionsColumn.AllowSearch = false;
            return column;
        }

        /// <summary>
        /// "A.B" for x => x.A.B; conversions (to object, to a nullable) are looked through.
        /// </summary>
        private static string MemberPath(LambdaExpression property)
        {
            var body = property?.Body;
            while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;
            var names = new Stack<string>();
            while (body is MemberExpression member)
            {
                names.Push(member.Member.Name);
                body = member.Expression;
            }
            return names.Count == 0 ? null : string.Join(".", names);
        }
    }

    /// <summary>
    /// Configures one column; every method returns the binder for chaining.
    /// </summary>
    public class GridColumnBinder
    {
        internal GridColumnBinder(GridColumn column)
        {
            GridColumn = column;
        }

        public GridColumn GridColumn { get; }

        /// <summary>
        /// Shows the formatter's text for each value (current culture).
        /// </summary>
        public GridColumnBinder FormatWith(IValueFormatter formatter)
        {
            GridColumn.DisplayTextFormatter = value => formatter.Format(value, CultureInfo.CurrentCulture);
            return Changed();
        }

        /// <summary>
        /// Draws "&lt;image=Key&gt;" in the cell text as that image of the collection.
        /// </summary>
        public GridColumnBinder AllowHtmlDraw(ImageCollection images)
        {
            GridColumn.HtmlImages = images;
            return Changed();
        }

        /// <summary>
        /// Keeps the column at its width: it neither stretches nor can be resized or best-fitted.
        /// </summary>
        public GridColumnBinder SetFixedWidth()
        {
            GridColumn.OptionsColumn.FixedWidth = true;
            return Changed();
        }

        public GridColumnBinder Search(bool value)
        {
            GridColumn.OptionsColumn.AllowSearch = value;
            return this;
        }

        public GridColumnBinder Sort(bool value)
        {
            GridColumn.OptionsColumn.AllowSort = value;
            return this;
        }

        /// <summary>
        /// Sorts with the comparer, over the values or (DisplayText) over the shown texts.
        /// </summary>
        public GridColumnBinder CompareWith(IComparer comparer, ColumnSortMode sortMode = ColumnSortMode.Default)
        {
            GridColumn.Comparer = comparer;
            GridColumn.SortMode = sortMode;
            return this;
        }

        private GridColumnBinder Changed()
        {
            GridColumn.View?.LayoutChanged();
            return this;
        }
    }

    /// <summary>
    /// A tick-box column. Before a row's box is drawn or clicked, RowStateRequested asks whether
    /// it is enabled (default yes); a disabled box cannot be ticked.
    /// </summary>
    public class GridCheckMarkColumnBinder : GridColumnBinder
    {
        private DisabledItemDrawMode _disabledItemDrawMode;

        internal GridCheckMarkColumnBinder(GridColumn column)
            : base(column)
        {
            column.CellKind = GridCellKind.CheckBox;
            column.IsRowEnabled = GetIsRowEnabled;
        }

        public event EventHandler<RowStateEventArgs> RowStateRequested;

        public DisabledItemDrawMode DisabledItemDrawMode
        {
            get { return _disabledItemDrawMode; }
            set
            {
                _disabledItemDrawMode = value;
                GridColumn.DisabledDrawsEmpty = value == DisabledItemDrawMode.Empty;
                GridColumn.View?.GridControl?.Invalidate(true);
            }
        }

        private bool GetIsRowEnabled(object row)
        {
            var e = new RowStateEventArgs(row);
            RowStateRequested?.Invoke(this, e);
            return e.IsEnabled;
        }

        public class RowStateEventArgs : EventArgs
        {
            public RowStateEventArgs(object row)
            {
                Row = row;
            }

            public object Row { get; }

            public bool IsEnabled { get; set; } = true;
        }
    }
}
