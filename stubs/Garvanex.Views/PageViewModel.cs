// Stand-in for the client's navigation page view model (Garvanex.Views.PageViewModel).
using Garvanex.Controls.NavBar;
using Garvanex.Infrastructure.Bindings;

namespace Garvanex.Views
{
    /// <summary>
    /// One page of a multi-page view, reached through its navigation item. A page is valid unless
    /// a subclass overrides GetIsValid.
    /// </summary>
    public class PageViewModel : ValidatableViewModel
    {
        public NavBarItem NavBarItem { get; set; }
    }
}
