// Stand-in for the client's table layout (Garvanex.Controls.Layouts.GarvanexTableLayoutPanel), on a plain WinForms TableLayoutPanel.
using System.Windows.Forms;

namespace Garvanex.Controls.Layouts
{
    /// <summary>
    /// A table layout that accepts a transparent back color.
    /// </summary>
    public class GarvanexTableLayoutPanel : TableLayoutPanel
    {
        public GarvanexTableLayoutPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
