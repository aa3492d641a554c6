// Stand-in for the client's view-model base (Garvanex.Infrastructure.Bindings.ValidatableViewModel).
using System.ComponentModel;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// A view model that can tell whether its state is valid, and raises PropertyChanged.
    /// </summary>
    public abstract class ValidatableViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool Validate()
        {
            return GetIsValid();
        }

        protected virtual bool GetIsValid()
        {
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
