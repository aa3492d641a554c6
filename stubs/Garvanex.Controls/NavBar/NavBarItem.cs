// Stand-in for the client's navigation item (Garvanex.Controls.NavBar.NavBarItem).
namespace Garvanex.Controls.NavBar
{
    /// <summary>
    /// One entry of a navigation list. Value is what the navigation manager reports (the very same
    /// object) while this item is selected; IsVisible false keeps the item out of the list.
    /// </summary>
    public class NavBarItem
    {
        public string Text { get; set; }

        public ImageType ImageType { get; set; }

        public NavBarGroup Group { get; set; }

        public bool IsVisible { get; set; } = true;

        public object Value { get; set; }
    }
}
