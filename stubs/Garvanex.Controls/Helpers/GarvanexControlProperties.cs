// Stand-in for the client's per-control style settings (Garvanex.Controls.Helpers.GarvanexControlProperties).
using System.Drawing;
using System.Windows.Forms;
using Garvanex.Controls.Helpers.StyleControllers;

namespace Garvanex.Controls.Helpers
{
    /// <summary>
    /// Style settings of one control. Highlighted and caption styles show the owner's text in bold;
    /// the other styles keep the owner's own look.
    /// </summary>
    public class GarvanexControlProperties
    {
        private readonly Control _owner;
        private Font _fontBeforeBold;
        private bool _isBold;
        private ControlStyleKind _controlStyle;
        private Style _style = Style.Default;

        public GarvanexControlProperties(Control owner)
        {
            _owner = owner;
        }

        public ControlStyleKind ControlStyle
        {
            get { return _controlStyle; }
            set
            {
                _controlStyle = value;
                Apply();
            }
        }

        public Style UiStyleConrtollerStyle
        {
            get { return _style; }
            set
            {
                _style = value;
                Apply();
            }
        }

        private void Apply()
        {
            bool bold = _style == Style.Highlight
                || _style == Style.Caption
                || _style == Style.caption
                || _controlStyle == ControlStyleKind.Caption
                || _controlStyle == ControlStyleKind.FormCaption;
            if (bold == _isBold)
                return;
            if (bold)
            {
                _fontBeforeBold = _owner.Font;
                _owner.Font = new Font(_owner.Font, _owner.Font.Style | FontStyle.Bold);
            }
            else
            {
                _owner.Font = _fontBeforeBold;
            }
            _isBold = bold;
        }
    }
}
