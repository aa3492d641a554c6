// Stand-in for the client's command types (Garvanex.Infrastructure.Bindings.Commands).
using System;

namespace Garvanex.Infrastructure.Bindings.Commands
{
    /// <summary>
    /// An action a button can run, with its availability.
    /// </summary>
    public interface ICommand
    {
        event EventHandler CanExecuteChanged;

        bool CanExecute();

        void Execute();

        /// <summary>
        /// Tells bound buttons to read CanExecute again.
        /// </summary>
        void RaiseCanExecuteChanged();
    }

    /// <summary>
    /// A command built from two delegates.
    /// </summary>
    public class HardCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public HardCommand(Action execute, Func<bool> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute()
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute()
        {
            _execute();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// How a button shows that its command cannot run: disabled (None) or hidden (HideOnExecute).
    /// </summary>
    public enum BindingOptions
    {
        None,
        HideOnExecute
    }
}
