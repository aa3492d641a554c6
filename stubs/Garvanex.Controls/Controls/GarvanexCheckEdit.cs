// Stand-in for the client's check editor (Garvanex.Controls.Controls.GarvanexCheckEdit), on a plain WinForms CheckBox.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraEditors.Controls;
using Garvanex.Controls.Helpers;

namespace Garvanex.Controls.Controls
{
    /// <summary>
    /// A check editor. With CheckStyles.Circle5 it looks and acts like a radio button: a click
    /// checks it and never unchecks it (a CheckEditGroup unchecks the others).
    /// </summary>
    public class GarvanexCheckEdit : CheckBox
    {
        public GarvanexCheckEdit()
        {
            AutoCheck = false;
            Properties = new CheckEditProperties(this);
            GarvanexControlProperties = new GarvanexControlProperties(this);
        }

        public CheckEditProperties Properties { get; }

        public GarvanexControlProperties GarvanexControlProperties { get; }

        private bool IsRadio => Properties.CheckStyle == CheckStyles.Circle5;

        protected override void OnClick(EventArgs e)
        {
            Checked = IsRadio || !Checked;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsRadio)
            {
                base.OnPaint(e);
                return;
            }
            var g = e.Graphics;
            using (var background = new SolidBrush(BackColor.A == 255 ? BackColor : Parent?.BackColor ?? SystemColors.Control))
            {
                g.FillRectangle(background, ClientRectangle);
            }
            var state = Checked
                ? (Enabled ? RadioButtonState.CheckedNormal : RadioButtonState.CheckedDisabled)
                : (Enabled ? RadioButtonState.UncheckedNormal : RadioButtonState.UncheckedDisabled);
            var glyph = RadioButtonRenderer.GetGlyphSize(g, state);
            var glyphLocation = new Point(Padding.Left, (ClientSize.Height - glyph.Height) / 2);
            int textLeft = glyphLocation.X + glyph.Width + 3;
            var textBounds = new Rectangle(textLeft, 0, Math.Max(0, ClientSize.Width - textLeft), ClientSize.Height);
            RadioButtonRenderer.DrawRadioButton(g, glyphLocation, textBounds, Text, Font,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine,
                Focused && ShowFocusCues, state);
        }

        /// <summary>
        /// Editor settings; each one applies to the editor at once.
        /// </summary>
        public sealed class CheckEditProperties : ISupportInitialize
        {
            private readonly GarvanexCheckEdit _owner;
            private bool _autoHeight;
            private bool _autoWidth;
            private CheckStyles _checkStyle = CheckStyles.Standard;

            internal CheckEditProperties(GarvanexCheckEdit owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// With AutoHeight or AutoWidth the editor sizes itself to its caption.
            /// </summary>
            public bool AutoHeight
            {
                get { return _autoHeight; }
                set
                {
                    _autoHeight = value;
                    _owner.AutoSize = _autoHeight || _autoWidth;
                }
            }

            public bool AutoWidth
            {
                get { return _autoWidth; }
                set
                {
                    _autoWidth = value;
                    _owner.AutoSize = _autoHeight || _autoWidth;
                }
            }

            /// <summary>
            /// The text shown beside the glyph.
            /// </summary>
            public string Caption
            {
                get { return _owner.Text; }
                set { _owner.Text = value; }
            }

            public CheckStyles CheckStyle
            {
                get { return _checkStyle; }
                set
                {
                    _checkStyle = value;
                    _owner.Invalidate();
                }
            }

            public void BeginInit()
            {
                _owner.SuspendLayout();
            }

            public void EndInit()
            {
                _owner.ResumeLayout(true);
            }
        }
    }
}
