// Stand-in for the client's control style kinds (Garvanex.Controls.Helpers.ControlStyleKind).
namespace Garvanex.Controls.Helpers
{
    /// <summary>
    /// The role a control plays in a form, which picks its look.
    /// </summary>
    public enum ControlStyleKind
    {
        BarButton,
        BarPanel,
        FooterButton,
        FooterPanel,
        Label,
        NoEditMask,
        NormalLabel,
        Detailed,
        DetailedLabel,
        Caption,
        Editor,
        TextEdit,
        FormCaption,
        FormCaptionDisabled,
        LabelStyle,
        TextEditStyle
    }
}
