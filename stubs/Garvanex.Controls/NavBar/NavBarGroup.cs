// Stand-in for the client's navigation group (Garvanex.Controls.NavBar.NavBarGroup).
namespace Garvanex.Controls.NavBar
{
    /// <summary>
    /// A heading under which navigation items are listed.
    /// </summary>
    public class NavBarGroup
    {
        public ImageType ImageType { get; set; }

        public string Text { get; set; }
    }
}
