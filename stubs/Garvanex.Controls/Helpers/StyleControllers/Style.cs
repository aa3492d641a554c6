// Stand-in for the client's style-controller styles (Garvanex.Controls.Helpers.StyleControllers.Style).
namespace Garvanex.Controls.Helpers.StyleControllers
{
    /// <summary>
    /// A named look from the shared style controller. Caption and caption are two distinct styles.
    /// </summary>
    public enum Style
    {
        Highlight,
        DialogButton,
        FormLabel,
        Default,
        NoBorder,
        ControlBase,
        Readonly,
        Label,
        Caption,
        ReadOnlyEditor,
        Dark,
        MainCaptionBackColorController,
        DetailsFormDisabledItemController,
        caption,
        rowControl
    }
}
