// Stand-in for the client's split container (Garvanex.Controls.Controls.GarvanexSplitContainer).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Garvanex.Controls.Controls
{
    /// <summary>
    /// Two panels with a draggable splitter between them: Panel1 left and Panel2 right (or Panel1
    /// above Panel2 when Horizontal is false). SplitterPosition is the size of Panel1; on resize
    /// both panels keep their proportion. A panel with no content (none, or only empty split
    /// containers) gives all the room to the other one.
    /// </summary>
    public class GarvanexSplitContainer : Control, ISupportInitialize
    {
        private const int SplitterSize = 5;

        private int _position = 200;
        private double _ratio = -1;
        private bool _horizontal = true;
        private bool _dragging;
        private int _initCount;

        public GarvanexSplitContainer()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Panel1 = new System.Windows.Forms.Panel { Name = "Panel1" };
            Panel2 = new System.Windows.Forms.Panel { Name = "Panel2" };
            foreach (var panel in new[] { Panel1, Panel2 })
            {
                panel.ControlAdded += Panel_ContentChanged;
                panel.ControlRemoved += Panel_ContentChanged;
                Controls.Add(panel);
            }
        }

        public System.Windows.Forms.Panel Panel1 { get; }

        public System.Windows.Forms.Panel Panel2 { get; }

        public SplitFixedPanel FixedPanel { get; set; } = SplitFixedPanel.None;

        /// <summary>
        /// True puts the panels side by side (a vertical splitter bar); false stacks them.
        /// </summary>
        public bool Horizontal
        {
            get { return _horizontal; }
            set
            {
                if (_horizontal == value)
                    return;
                _horizontal = value;
                RememberRatio();
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>
        /// Size of Panel1 in pixels along the split direction.
        /// </summary>
        public int SplitterPosition
        {
            get { return _position; }
            set
            {
                _position = Math.Max(0, value);
                RememberRatio();
                PerformLayout();
            }
        }

        protected override Size DefaultSize => new Size(600, 400);

        private int Extent => _horizontal ? ClientSize.Width : ClientSize.Height;

        /// <summary>
        /// True when neither panel holds anything but empty split containers.
        /// </summary>
        internal bool IsEmpty => IsPanelEmpty(Panel1) && IsPanelEmpty(Panel2);

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
                PerformLayout();
        }

        private static bool IsPanelEmpty(System.Windows.Forms.Panel panel)
        {
            foreach (Control child in panel.Controls)
            {
                var split = child as GarvanexSplitContainer;
                if (split == null || !split.IsEmpty)
                    return false;
            }
            return true;
        }

        private void RememberRatio()
        {
            _ratio = Extent > 0 ? (double)_position / Extent : -1;
        }

        private void Panel_ContentChanged(object sender, ControlEventArgs e)
        {
            // Emptiness of this container can change the layout of the containers around it.
            for (Control c = this; c != null; c = c.Parent)
            {
                if (c is GarvanexSplitContainer)
                    c.PerformLayout();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (FixedPanel == SplitFixedPanel.None && _ratio >= 0 && !_dragging && Extent > 0)
                _position = (int)Math.Round(_ratio * Extent);
            base.OnSizeChanged(e);
        }

        private Rectangle SplitterBounds
        {
            get
            {
                int pos = Math.Max(0, Math.Min(_position, Extent - SplitterSize));
                return _horizontal
                    ? new Rectangle(pos, 0, SplitterSize, ClientSize.Height)
                    : new Rectangle(0, pos, ClientSize.Width, SplitterSize);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_initCount > 0)
                return;
            var all = ClientRectangle;
            bool empty1 = IsPanelEmpty(Panel1);
            bool empty2 = IsPanelEmpty(Panel2);
            if (empty2 && !empty1 || empty1 && !empty2)
            {
                var full = empty2 ? Panel1 : Panel2;
                var none = empty2 ? Panel2 : Panel1;
                full.Bounds = all;
                full.Visible = true;
                none.Visible = false;
                return;
            }
            Panel1.Visible = true;
            Panel2.Visible = true;
            var bar = SplitterBounds;
            if (_horizontal)
            {
                Panel1.Bounds = new Rectangle(0, 0, bar.Left, all.Height);
                Panel2.Bounds = new Rectangle(bar.Right, 0, Math.Max(0, all.Width - bar.Right), all.Height);
            }
            else
            {
                Panel1.Bounds = new Rectangle(0, 0, all.Width, bar.Top);
                Panel2.Bounds = new Rectangle(0, bar.Bottom, all.Width, Math.Max(0, all.Height - bar.Bottom));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Panel1.Visible || !Panel2.Visible)
                return;
            var bar = SplitterBounds;
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                if (_horizontal)
                    e.Graphics.DrawLine(pen, bar.Left + SplitterSize / 2, bar.Top, bar.Left + SplitterSize / 2, bar.Bottom);
                else
                    e.Graphics.DrawLine(pen, bar.Left, bar.Top + SplitterSize / 2, bar.Right, bar.Top + SplitterSize / 2);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && Panel1.Visible && Panel2.Visible && SplitterBounds.Contains(e.Location))
            {
                _dragging = true;
                Capture = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging)
            {
                int pos = (_horizontal ? e.X : e.Y) - SplitterSize / 2;
                _position = Math.Max(0, Math.Min(pos, Extent - SplitterSize));
                RememberRatio();
                PerformLayout();
                Invalidate();
            }
            else
            {
                Cursor = SplitterBounds.Contains(e.Location)
                    ? (_horizontal ? Cursors.VSplit : Cursors.HSplit)
                    : Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
            Capture = false;
        }
    }
}
