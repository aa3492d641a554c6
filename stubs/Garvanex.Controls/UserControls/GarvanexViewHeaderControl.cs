// Stand-in for the client's view header (Garvanex.Controls.UserControls.GarvanexViewHeaderControl).
using System.Drawing;
using System.Windows.Forms;

namespace Garvanex.Controls.UserControls
{
    /// <summary>
    /// A thin header strip: the control's Text on the left (bold for a form header) and
    /// ControlPanel, a place for header buttons, on the right.
    /// </summary>
    public class GarvanexViewHeaderControl : Control
    {
        private bool _isFormHeader;

        public GarvanexViewHeaderControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            BackColor = SystemColors.ControlLight;
            ControlPanel = new System.Windows.Forms.Panel
            {
                Name = "ControlPanel",
                Dock = DockStyle.Right,
                Width = 0,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                BackColor = Color.Transparent
            };
            Controls.Add(ControlPanel);
        }

        /// <summary>
        /// The kind of header; the stand-in draws every kind the same way.
        /// </summary>
        public ViewHeaderControlMode HeaderMode { get; set; }

        /// <summary>
        /// A form header shows its text in bold.
        /// </summary>
        public bool IsFormHeader
        {
            get { return _isFormHeader; }
            set
            {
                _isFormHeader = value;
                Invalidate();
            }
        }

        public bool IsButtonPanelVisible
        {
            get { return ControlPanel.Visible; }
            set { ControlPanel.Visible = value; }
        }

        public Control ControlPanel { get; }

        protected override Size DefaultSize => new Size(300, 26);

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var textBounds = new Rectangle(6, 0, ClientSize.Width - 6 - (ControlPanel.Visible ? ControlPanel.Width : 0), ClientSize.Height);
            using (var font = new Font(Font, _isFormHeader ? FontStyle.Bold : FontStyle.Regular))
            {
                TextRenderer.DrawText(e.Graphics, Text, font, textBounds, ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                e.Graphics.DrawLine(pen, 0, ClientSize.Height - 1, ClientSize.Width, ClientSize.Height - 1);
            }
        }

        /// <summary>
        /// Kinds of header.
        /// </summary>
        public enum ViewHeaderControlMode
        {
            FormHeader,
            Detail,
            NormalMaximized,
            CaptionWithPopupButton,
            Title,
            IconedWithCaption,
            FormHeaderMinimized,
            CaptionOnly,
            Section,
            Caption,
            DetailsView,
            RowHeader
        }
    }
}
