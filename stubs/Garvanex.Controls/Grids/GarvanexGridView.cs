// Stand-in for the client's grid view (Garvanex.Controls.Grids.GarvanexGridView), with its house-style setup calls.
using System.Drawing;
using System.Globalization;
using DevExpress.XtraGrid.Views.Grid;

namespace Garvanex.Controls.Grids
{
    /// <summary>
    /// A grid view with a hot-track color, a minimum row height and fluent setup methods.
    /// </summary>
    public class GarvanexGridView : GridView
    {
        private int _minRowHeight;

        /// <summary>
        /// Back color of the row under the mouse; Empty turns hot tracking off.
        /// </summary>
        public Color HotTrackBackColor
        {
            get { return Appearance.HotTrackedRow.BackColor; }
            set
            {
                Appearance.HotTrackedRow.BackColor = value;
                Appearance.HotTrackedRow.Options.UseBackColor = !value.IsEmpty;
            }
        }

        /// <summary>
        /// Rows are at least this high; 0 leaves the height to the row font.
        /// </summary>
        public int MinRowHeight
        {
            get { return _minRowHeight; }
            set
            {
                _minRowHeight = value;
                LayoutChanged();
            }
        }

        /// <summary>
        /// The house look: a plain flat table without indicator, group panel, grouping, filtering,
        /// find panel or focused-cell highlight.
        /// </summary>
        public GarvanexGridView DefaultUi()
        {
            OptionsView.ShowIndicator = false;
            OptionsView.ShowGroupPanel = false;
            OptionsView.ShowGroupExpandCollapseButtons = false;
            OptionsCustomization.AllowGroup = false;
            OptionsCustomization.AllowFilter = false;
            OptionsFilter.AllowFilterEditor = false;
            OptionsFind.AllowFindPanel = false;
            OptionsDetail.EnableMasterViewMode = false;
            OptionsSelection.EnableAppearanceFocusedCell = false;
            LayoutChanged();
            return this;
        }

        public GarvanexGridView SingleSelect()
        {
            OptionsSelection.MultiSelect = false;
            LayoutChanged();
            return this;
        }

        public GarvanexGridView Readonly()
        {
            OptionsBehavior.Editable = false;
            OptionsBehavior.ReadOnly = true;
            return this;
        }

        /// <summary>
        /// With auto width the columns that are not fixed stretch to fill the grid's width.
        /// </summary>
        public GarvanexGridView ColumnAutoWidth(bool value = true)
        {
            OptionsView.ColumnAutoWidth = value;
            LayoutChanged();
            return this;
        }

        /// <summary>
        /// Upper-cases the first letter of each column caption.
        /// </summary>
        public GarvanexGridView CapitalizeColumnCaptions()
        {
            foreach (var column in Columns)
            {
                if (!string.IsNullOrEmpty(column.Caption))
                    column.Caption = char.ToUpper(column.Caption[0], CultureInfo.CurrentCulture) + column.Caption.Substring(1);
            }
            LayoutChanged();
            return this;
        }

        protected override int CalcRowHeight(int fontHeight)
        {
            return System.Math.Max(base.CalcRowHeight(fontHeight), _minRowHeight);
        }
    }
}
