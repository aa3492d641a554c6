// Stand-in for the client's validatable grid row base (Garvanex.Views.Grids.ValidatableGridItem).
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Garvanex.Infrastructure.Validation;

namespace Garvanex.Views.Grids
{
    public interface IValidatableGridItem
    {
        bool Validate();
    }

    /// <summary>
    /// A grid row that checks itself with an optional validator and reports property changes.
    /// </summary>
    public abstract class ValidatableGridItem : IValidatableGridItem, INotifyPropertyChanged
    {
        protected ValidatableGridItem(IValidator validator)
        {
            Validator = validator;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected IValidator Validator { get; }

        /// <summary>
        /// True without a validator, else whether the validator finds no error.
        /// </summary>
        public virtual bool Validate()
        {
            return Validator == null || Validator.Validate(this).IsValid;
        }

        /// <summary>
        /// Tells listeners that every property may have changed.
        /// </summary>
        public void Update()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged; false (and nothing raised) when unchanged.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
