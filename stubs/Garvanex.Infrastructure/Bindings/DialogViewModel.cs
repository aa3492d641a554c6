// Stand-in for the client's dialog contracts and dialog view-model base (Garvanex.Infrastructure.Bindings).
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// The view model of a dialog: its caption, and the request to close it.
    /// </summary>
    public interface IDialogViewModel
    {
        string Caption { get; }

        /// <summary>
        /// Raised by the view model when the dialog should close; the hosting form closes.
        /// </summary>
        event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
    }

    /// <summary>
    /// Result of a close request: true for OK, false for Cancel.
    /// </summary>
    public class DialogCloseRequestedEventArgs : EventArgs
    {
        public DialogCloseRequestedEventArgs(bool result)
        {
            Result = result;
        }

        public bool Result { get; }
    }

    /// <summary>
    /// A view shown as a dialog. A null AcceptButton or CancelButton leaves Enter or Escape unmapped.
    /// </summary>
    public interface IDialogView
    {
        IDialogViewModel DialogViewModel { get; }

        IButtonControl AcceptButton { get; }

        IButtonControl CancelButton { get; }
    }

    /// <summary>
    /// Base of dialog view models.
    /// </summary>
    public class DialogViewModel : IDialogViewModel, INotifyPropertyChanged
    {
        private string _caption;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public string Caption
        {
            get { return _caption; }
            set
            {
                if (_caption == value)
                    return;
                _caption = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Caption)));
            }
        }

        /// <summary>
        /// Asks the hosting dialog to close, with OK (true) or Cancel (false).
        /// </summary>
        public void Close(bool result)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(result));
        }

        /// <summary>
        /// Makes bound buttons re-read the availability of every command property of this view model.
        /// </summary>
        public void Update()
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var type = GetType(); type != null; type = type.BaseType)
            {
                foreach (var property in type.GetProperties(flags | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Commands.ICommand).IsAssignableFrom(property.PropertyType)
                        && property.GetIndexParameters().Length == 0)
                    {
                        (property.GetValue(this) as Commands.ICommand)?.RaiseCanExecuteChanged();
                    }
                }
            }
        }
    }
}
