// Stand-in for the client's editor orientation (Garvanex.Controls.Editors.Orientation).
namespace Garvanex.Controls.Editors
{
    /// <summary>
    /// Direction in which a line runs.
    /// </summary>
    public enum Orientation
    {
        Horizontal,
        Vertical
    }
}
