// Stand-in for the client's view footer (Garvanex.Controls.UserControls.GarvanexViewFooterControl).
using System.Drawing;
using System.Windows.Forms;

namespace Garvanex.Controls.UserControls
{
    /// <summary>
    /// A footer strip whose content goes into Panel, which fills it.
    /// </summary>
    public class GarvanexViewFooterControl : Control
    {
        public GarvanexViewFooterControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            Panel = new System.Windows.Forms.Panel { Name = "Panel", Dock = DockStyle.Fill };
            Controls.Add(Panel);
        }

        public System.Windows.Forms.Panel Panel { get; }

        protected override Size DefaultSize => new Size(300, 44);
    }
}
