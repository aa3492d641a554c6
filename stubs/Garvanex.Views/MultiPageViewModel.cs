// Stand-in for the client's multi-page view model (Garvanex.Views.MultiPageViewModel).
using System;
using System.Collections.Generic;
using System.Linq;
using Garvanex.Controls.NavBar;
using Garvanex.Infrastructure.Bindings;

namespace Garvanex.Views
{
    /// <summary>
    /// Navigation groups and items and the pages they lead to; Items[n] goes with Pages[n].
    /// ActivePageIndex is the shown page, -1 for none. It is valid when every page is valid.
    /// </summary>
    public class MultiPageViewModel : ValidatableViewModel
    {
        private readonly List<Func<bool>> _isChangedDelegates = new List<Func<bool>>();
        private int _activePageIndex = -1;

        public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();

        public List<NavBarItem> Items { get; } = new List<NavBarItem>();

        public List<PageViewModel> Pages { get; } = new List<PageViewModel>();

        public int ActivePageIndex
        {
            get { return _activePageIndex; }
            set
            {
                if (_activePageIndex == value)
                    return;
                _activePageIndex = value;
                OnPropertyChanged(nameof(ActivePageIndex));
            }
        }

        /// <summary>
        /// True when any registered delegate reports a change.
        /// </summary>
        public bool IsChanged => _isChangedDelegates.Any(isChanged => isChanged());

        protected void RegisterGetIsChangedDelegate(Func<bool> getIsChanged)
        {
            _isChangedDelegates.Add(getIsChanged ?? throw new ArgumentNullException(nameof(getIsChanged)));
        }

        protected override bool GetIsValid()
        {
            // Every page is validated, so each can mark its own errors.
            return Pages.Aggregate(true, (valid, page) => page.Validate() && valid);
        }

        /// <summary>
        /// Shows the first page that is not valid.
        /// </summary>
        public void RaiseValidationError()
        {
            int index = Pages.FindIndex(page => !page.Validate());
            if (index >= 0)
                ActivePageIndex = index;
        }
    }
}
