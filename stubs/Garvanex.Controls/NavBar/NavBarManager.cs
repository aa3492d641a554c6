// Stand-in for the client's navigation manager (Garvanex.Controls.NavBar.NavBarManager).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Garvanex.Controls.NavBar
{
    /// <summary>
    /// Holds the navigation groups and items and the selected item. Value is the selected item's
    /// own Value object (null with no selection); setting it selects the item holding that object.
    /// Between SuspendBind and ResumeBind, changes to the lists are collected and reported once.
    /// </summary>
    public class NavBarManager : INotifyPropertyChanged
    {
        private int _suspendCount;
        private bool _isDirty;

        public NavBarManager()
        {
            NavigationGroups = new NotifyingCollection<NavBarGroup>(this);
            NavigationItems = new NotifyingCollection<NavBarItem>(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when the groups or items changed, so a display can rebuild its list.
        /// </summary>
        public event EventHandler NavigationChanged;

        public Collection<NavBarGroup> NavigationGroups { get; }

        public Collection<NavBarItem> NavigationItems { get; }

        /// <summary>
        /// The selected item, or null.
        /// </summary>
        public NavBarItem SelectedItem { get; private set; }

        public object Value
        {
            get { return SelectedItem?.Value; }
            set { Select(FindItem(value), true); }
        }

        public void SuspendBind()
        {
            _suspendCount++;
        }

        /// <summary>
        /// Ends a SuspendBind. When the last one ends, the display rebuilds its list and a selected
        /// item that was removed is dropped; PropertyChanged for Value is raised only when
        /// <paramref name="notify"/> is true.
        /// </summary>
        public void ResumeBind(bool notify)
        {
            if (_suspendCount == 0 || --_suspendCount > 0)
                return;
            if (_isDirty)
                OnNavigationChanged(notify);
        }

        /// <summary>
        /// Selects the first visible item, or nothing when no item is visible.
        /// </summary>
        public void SelectFirst()
        {
            Select(NavigationItems.FirstOrDefault(i => i.IsVisible), true);
        }

        private NavBarItem FindItem(object value)
        {
            if (value == null)
                return null;
            return NavigationItems.FirstOrDefault(i => ReferenceEquals(i.Value, value))
                ?? NavigationItems.FirstOrDefault(i => Equals(i.Value, value));
        }

        private void Select(NavBarItem item, bool notify)
        {
            if (ReferenceEquals(SelectedItem, item))
                return;
            SelectedItem = item;
            if (notify)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
        }

        private void OnListChanged()
        {
            _isDirty = true;
            if (_suspendCount == 0)
                OnNavigationChanged(true);
        }

        private void OnNavigationChanged(bool notify)
        {
            _isDirty = false;
            if (SelectedItem != null && !NavigationItems.Contains(SelectedItem))
                Select(null, notify);
            NavigationChanged?.Invoke(this, EventArgs.Empty);
        }

        private sealed class NotifyingCollection<T> : Collection<T>
        {
            private readonly NavBarManager _owner;

            public NotifyingCollection(NavBarManager owner)
            {
                _owner = owner;
            }

            protected override void InsertItem(int index, T item)
            {
                base.InsertItem(index, item);
                _owner.OnListChanged();
            }

            protected override void SetItem(int index, T item)
            {
                base.SetItem(index, item);
                _owner.OnListChanged();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                _owner.OnListChanged();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                _owner.OnListChanged();
            }
        }
    }
}
