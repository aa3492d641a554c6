// Stand-in for the client's view contract (Garvanex.Views.IView).
namespace Garvanex.Views
{
    /// <summary>
    /// A control that shows one view model.
    /// </summary>
    public interface IView
    {
        object ViewModel { get; set; }
    }
}
