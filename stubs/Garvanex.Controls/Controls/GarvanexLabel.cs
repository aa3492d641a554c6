// Stand-in for the client's label (Garvanex.Controls.Controls.GarvanexLabel), on a plain WinForms Label.
using System.Windows.Forms;
using Garvanex.Controls.Helpers;

namespace Garvanex.Controls.Controls
{
    /// <summary>
    /// A text label with style settings.
    /// </summary>
    public class GarvanexLabel : Label
    {
        public GarvanexLabel()
        {
            GarvanexControlProperties = new GarvanexControlProperties(this);
        }

        public GarvanexControlProperties GarvanexControlProperties { get; }
    }
}
