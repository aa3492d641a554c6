// Stand-in for the client's refillable binding list (Garvanex.Infrastructure.Bindings.UiBindingList<T>).
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// A binding list that can be refilled in place, so whatever is bound to it stays bound.
    /// </summary>
    public class UiBindingList<T> : BindingList<T>
    {
        /// <summary>
        /// Replaces the content with <paramref name="items"/> and raises a single ListChanged Reset.
        /// </summary>
        public void Reset(IEnumerable<T> items)
        {
            // Read the new items first: they may be computed from this very list.
            var newItems = items?.ToList() ?? new List<T>();
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                ClearItems();
                foreach (var item in newItems)
                    Add(item);
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
            if (raise)
                ResetBindings();
        }
    }
}
