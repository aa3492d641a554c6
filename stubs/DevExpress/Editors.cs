// Stand-in for the grid suite's non-grid editor types (DevExpress.Utils.Controls, DevExpress.XtraEditors, DevExpress.XtraEditors.Controls).
using System;
using System.Drawing;

namespace DevExpress.Utils.Controls
{
    /// <summary>
    /// A control that tells a layout host its size limits; the host re-reads them when Changed fires.
    /// </summary>
    public interface IXtraResizableControl
    {
        event EventHandler Changed;

        Size MinSize { get; }

        Size MaxSize { get; }

        bool IsCaptionVisible { get; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Which panel of a split container keeps its size on resize; None keeps their proportion.
    /// </summary>
    public enum SplitFixedPanel
    {
        None
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Border of a panel: Default draws a thin line, NoBorder draws none.
    /// </summary>
    public enum BorderStyles
    {
        Default,
        NoBorder
    }

    /// <summary>
    /// Glyph of a check editor: Standard is a check box, Circle5 a radio circle.
    /// </summary>
    public enum CheckStyles
    {
        Standard,
        Circle5
    }
}
