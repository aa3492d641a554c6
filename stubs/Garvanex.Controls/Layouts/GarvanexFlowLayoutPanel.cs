// Stand-in for the client's flow layout (Garvanex.Controls.Layouts.GarvanexFlowLayoutPanel), on a plain WinForms FlowLayoutPanel.
using System.Windows.Forms;
using Garvanex.Controls.Helpers;

namespace Garvanex.Controls.Layouts
{
    /// <summary>
    /// A flow layout with style settings; it accepts a transparent back color.
    /// </summary>
    public class GarvanexFlowLayoutPanel : FlowLayoutPanel
    {
        public GarvanexFlowLayoutPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            GarvanexControlProperties = new GarvanexControlProperties(this);
        }

        public GarvanexControlProperties GarvanexControlProperties { get; }
    }
}
