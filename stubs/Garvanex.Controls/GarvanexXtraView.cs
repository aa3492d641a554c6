// Stand-in for the client's base view control (Garvanex.Controls.Controls.GarvanexXtraView), on a plain WinForms UserControl.
using System;
using System.Windows.Forms;
using Garvanex.Infrastructure.Bindings;
using Garvanex.Views;

namespace Garvanex.Controls.Controls
{
    /// <summary>
    /// A view bound to one view model at a time. Setting ViewModel first unbinds the old one while
    /// it is still set, then stores the new one and binds it; a null view model is never bound.
    /// </summary>
    public class GarvanexXtraView : UserControl, IView
    {
        private object _viewModel;

        public GarvanexXtraView()
        {
            ControlBindings = new ControlBindingCollection();
        }

        /// <summary>
        /// The type of view model this view expects; informative only.
        /// </summary>
        public Type ViewModelType { get; set; }

        public ControlBindingCollection ControlBindings { get; }

        public event EventHandler ViewModelBinding;

        public event EventHandler ViewModelUnbinding;

        public object ViewModel
        {
            get { return _viewModel; }
            set
            {
                if (ReferenceEquals(_viewModel, value))
                    return;
                if (_viewModel != null)
                {
                    ViewModelUnbinding?.Invoke(this, EventArgs.Empty);
                    UnbindViewModel();
                }
                _viewModel = value;
                if (_viewModel != null)
                {
                    BindViewModel();
                    ViewModelBinding?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        protected virtual void BindViewModel() { }

        protected virtual void UnbindViewModel() { }
    }
}
