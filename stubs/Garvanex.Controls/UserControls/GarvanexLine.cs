// Stand-in for the client's separator line (Garvanex.Controls.UserControls.GarvanexLine).
using System.Drawing;
using System.Windows.Forms;

namespace Garvanex.Controls.UserControls
{
    /// <summary>
    /// A separator: a line of LineWidth pixels, centred in the control, running across it
    /// (Horizontal) or down it (Vertical).
    /// </summary>
    public class GarvanexLine : Control
    {
        private int _lineWidth = 1;
        private Garvanex.Controls.Editors.Orientation _orientation = Garvanex.Controls.Editors.Orientation.Horizontal;

        public GarvanexLine()
        {
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            TabStop = false;
        }

        public int LineWidth
        {
            get { return _lineWidth; }
            set
            {
                _lineWidth = value;
                Invalidate();
            }
        }

        public Garvanex.Controls.Editors.Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                _orientation = value;
                Invalidate();
            }
        }

        protected override Size DefaultSize => new Size(100, 3);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_lineWidth <= 0)
                return;
            using (var brush = new SolidBrush(SystemColors.ControlDark))
            {
                var r = ClientRectangle;
                var line = _orientation == Garvanex.Controls.Editors.Orientation.Horizontal
                    ? new Rectangle(r.Left, r.Top + (r.Height - _lineWidth) / 2, r.Width, _lineWidth)
                    : new Rectangle(r.Left + (r.Width - _lineWidth) / 2, r.Top, _lineWidth, r.Height);
                e.Graphics.FillRectangle(brush, line);
            }
        }
    }
}
