// Stand-in for the client's view-model base with state notification (Garvanex.Infrastructure.Bindings.CommandViewModel).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// A view model whose state is refreshed as a whole: UpdateState raises StateChanged and
    /// PropertyChanged for every registered property.
    /// </summary>
    public class CommandViewModel : INotifyPropertyChanged
    {
        private readonly List<string> _properties = new List<string>();

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler StateChanged;

        /// <summary>
        /// Registers the property the lambda names (e.g. x => x.MigrationAction) for UpdateState.
        /// </summary>
        protected void RegisterProperty<TViewModel, TProperty>(Expression<Func<TViewModel, TProperty>> property)
        {
            var name = BindingExpressions.GetMemberName(property);
            if (!_properties.Contains(name))
                _properties.Add(name);
        }

        public void UpdateState()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
            foreach (var name in _properties.ToArray())
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
