// Stand-in for the client's panel control (Garvanex.Controls.Controls.GarvanexPanel), on a plain WinForms Panel.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace Garvanex.Controls.Controls
{
    /// <summary>
    /// A panel with a suite-style border setting. Between BeginInit and EndInit its layout waits.
    /// </summary>
    public class GarvanexPanel : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;

        public GarvanexPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BorderStyle = BorderStyles.Default;
        }

        /// <summary>
        /// Default draws a thin single line around the panel; NoBorder draws none.
        /// </summary>
        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// Offset of a content image; the stand-in draws no content image and only keeps the value.
        /// </summary>
        public Point ContentImageOffset { get; set; }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(true);
        }
    }
}
