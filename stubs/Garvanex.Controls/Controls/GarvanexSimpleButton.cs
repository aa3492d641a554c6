// Stand-in for the client's push button (Garvanex.Controls.Controls.GarvanexSimpleButton), on a plain WinForms Button.
using System.Windows.Forms;
using DevExpress.Utils;
using Garvanex.Controls.Helpers;

namespace Garvanex.Controls.Controls
{
    /// <summary>
    /// A push button with style settings and a switch for its focus rectangle.
    /// </summary>
    public class GarvanexSimpleButton : Button
    {
        public GarvanexSimpleButton()
        {
            UseVisualStyleBackColor = true;
            GarvanexControlProperties = new GarvanexControlProperties(this);
        }

        public GarvanexControlProperties GarvanexControlProperties { get; }

        /// <summary>
        /// True always draws the focus rectangle when focused, False never does, Default follows
        /// the system setting.
        /// </summary>
        public DefaultBoolean ShowFocusRectangle { get; set; } = DefaultBoolean.Default;

        protected override bool ShowFocusCues
        {
            get
            {
                if (ShowFocusRectangle == DefaultBoolean.True)
                    return true;
                if (ShowFocusRectangle == DefaultBoolean.False)
                    return false;
                return base.ShowFocusCues;
            }
        }
    }
}
