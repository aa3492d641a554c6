// Stand-in for the client's grid view model (Garvanex.Views.Grids.GridViewModel).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garvanex.Infrastructure.Bindings;

namespace Garvanex.Views.Grids
{
    /// <summary>
    /// What a TableView binds to, whatever the item type.
    /// </summary>
    public interface IGridViewModel
    {
        BindingSource ItemsSource { get; }

        object CurrentItem { get; set; }

        event EventHandler CurrentChanged;

        /// <summary>
        /// Raised when the view should bring the current row, an invalid one, to the user.
        /// </summary>
        event EventHandler ErrorActivated;
    }

    /// <summary>
    /// The rows of a grid and its current row.
    /// </summary>
    public class GridViewModel<T> : ValidatableViewModel, IGridViewModel
        where T : IValidatableGridItem
    {
        private readonly BindingList<T> _items;
        private T _current;

        public GridViewModel(BindingList<T> itemsSource)
        {
            _items = itemsSource;
            ItemsSource = new BindingSource { DataSource = itemsSource };
        }

        public event EventHandler CurrentChanged;

        public event EventHandler ErrorActivated;

        /// <summary>
        /// The list the grid shows; its ListChanged events make the grid re-read the rows.
        /// </summary>
        public BindingSource ItemsSource { get; }

        public IEnumerable<T> Items
        {
            get { return _items; }
        }

        public virtual T Current
        {
            get { return _current; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(_current, value))
                    return;
                _current = value;
                OnPropertyChanged(nameof(Current));
                CurrentChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        object IGridViewModel.CurrentItem
        {
            get { return Current; }
            set { Current = value is T item ? item : default(T); }
        }

        /// <summary>
        /// Makes the grid re-read its rows.
        /// </summary>
        public void Refresh()
        {
            OnRefreshed();
        }

        /// <summary>
        /// Makes the first selected row that fails validation the current row and asks the view to
        /// show it. A row counts as selected when it has no IsSelected property or it reads true.
        /// </summary>
        public void ActivateError()
        {
            var error = _items.FirstOrDefault(x => IsSelected(x) && !x.Validate());
            if (error == null)
                return;
            Current = error;
            ErrorActivated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Whether the item passes the grid's filter; there is no filter, so always true.
        /// </summary>
        protected bool GetIsItemVisible(T item)
        {
            return true;
        }

        protected virtual void OnRefreshed()
        {
            ItemsSource.ResetBindings(false);
        }

        protected override bool GetIsValid()
        {
            return true;
        }

        private static bool IsSelected(T item)
        {
            var property = item?.GetType().GetProperty("IsSelected", typeof(bool));
            return property == null || (bool)property.GetValue(item);
        }
    }
}
