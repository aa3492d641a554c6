// Stand-in for the client's scrollable container (Garvanex.Controls.Controls.GarvanexScrollableControl).
using System;
using System.Windows.Forms;

namespace Garvanex.Controls.Controls
{
    /// <summary>
    /// A container whose content goes into Panel. Panel is as wide as the container and as tall
    /// as its content (at least as tall as the container); when the content is taller, a vertical
    /// scroll bar (and the mouse wheel) scrolls it.
    /// </summary>
    /// <remarks>
    /// Scrolling is done here rather than with AutoScroll, which fails under Mono when a hidden
    /// page with docked content is first shown.
    /// </remarks>
    public class GarvanexScrollableControl : Control
    {
        private readonly VScrollBar _scrollBar;
        private bool _arranging;

        public GarvanexScrollableControl()
        {
            Panel = new System.Windows.Forms.Panel { Name = "Panel" };
            _scrollBar = new VScrollBar { Visible = false, Minimum = 0 };
            _scrollBar.ValueChanged += (s, e) => Arrange();
            Panel.ControlAdded += Panel_ContentChanged;
            Panel.ControlRemoved += Panel_ContentChanged;
            Controls.Add(Panel);
            Controls.Add(_scrollBar);
        }

        public System.Windows.Forms.Panel Panel { get; }

        private void Panel_ContentChanged(object sender, ControlEventArgs e)
        {
            if (e.Control == null)
                return;
            if (sender == Panel && e.Control.Parent == Panel)
            {
                e.Control.SizeChanged += Content_SizeChanged;
                e.Control.VisibleChanged += Content_SizeChanged;
            }
            else
            {
                e.Control.SizeChanged -= Content_SizeChanged;
                e.Control.VisibleChanged -= Content_SizeChanged;
            }
            Arrange();
        }

        private void Content_SizeChanged(object sender, EventArgs e)
        {
            Arrange();
        }

        /// <summary>
        /// Height the content needs: docked top and bottom children stacked, or the lowest edge of
        /// an undocked child, whichever is larger.
        /// </summary>
        private int ContentHeight
        {
            get
            {
                int stacked = 0;
                int lowest = 0;
                foreach (Control child in Panel.Controls)
                {
                    // Visible reads false for every child while the container is hidden, so it
                    // is trusted only while Panel itself is shown.
                    if (!child.Visible && Panel.Visible)
                        continue;
                    if (child.Dock == DockStyle.Top || child.Dock == DockStyle.Bottom)
                        stacked += child.Height;
                    else if (child.Dock == DockStyle.None)
                        lowest = Math.Max(lowest, child.Bottom);
                }
                return Math.Max(stacked, lowest);
            }
        }

        private void Arrange()
        {
            if (_arranging)
                return;
            _arranging = true;
            try
            {
                int viewHeight = ClientSize.Height;
                int content = ContentHeight;
                bool scroll = content > viewHeight && viewHeight > 0;
                int width = ClientSize.Width - (scroll ? _scrollBar.Width : 0);
                if (scroll)
                {
                    _scrollBar.SetBounds(ClientSize.Width - _scrollBar.Width, 0, _scrollBar.Width, viewHeight);
                    _scrollBar.LargeChange = Math.Max(1, viewHeight);
                    _scrollBar.SmallChange = 16;
                    _scrollBar.Maximum = content - 1;
                    int maxValue = Math.Max(0, content - viewHeight);
                    if (_scrollBar.Value > maxValue)
                        _scrollBar.Value = maxValue;
                }
                else if (_scrollBar.Value != 0)
                {
                    _scrollBar.Value = 0;
                }
                _scrollBar.Visible = scroll;
                Panel.SetBounds(0, -_scrollBar.Value, Math.Max(0, width), Math.Max(viewHeight, content));
            }
            finally
            {
                _arranging = false;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Arrange();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Arrange();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!_scrollBar.Visible)
                return;
            int maxValue = _scrollBar.Maximum - _scrollBar.LargeChange + 1;
            _scrollBar.Value = Math.Max(0, Math.Min(maxValue, _scrollBar.Value - e.Delta / 120 * _scrollBar.SmallChange * 3));
        }
    }
}
